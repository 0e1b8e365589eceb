/*
 * Copies the summary rows at the foot of the invoice grid into ObjInvoice and handles several form
 * events: cancel, invoice-number entry, grid recalculation and loading an item row back into the
 * entry controls. SetChargesAndTotal reads fixed offsets counted back from the end of
 * dataGridView1. For each charge or tax row it calls SetChargesPerc, which packs that row's cells
 * into one comma-separated string. The grid is the shared state: CurrentCellChanged reruns
 * AmiGridView.InvoiceGridCalculate over it and copies its last row into two text boxes, while a
 * double-click loads the current item row through Fill_Controls_From_GridView and marks edit mode
 * in Flag. Each method catches its own exceptions, shows the message and writes it to the
 * exception log.
 */
namespace ABM_6.Forms.Invoice
{
    using ObbeNix;
    using Weldano;
    using ClassLibrary1;
    using System;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class frmInvoiceMATNew : Form
    {
        /// <summary>
        /// Assumes the last 33 grid rows are summary rows in a fixed order and maps each to an
        /// ObjInvoice field by its distance from Rows.Count. From each row, column 3 goes to a Desc
        /// field, column 35 to an Amt or Total field, and SetChargesPerc's string to a Perc field.
        /// For example, with 40 rows, row 7 (40 - 0x21) feeds TotalAmt01 and row 39 feeds BillAmt.
        /// Adding or removing a summary row in the grid shifts every offset below.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                if (this.dataGridView1[35, (this.dataGridView1.Rows.Count - 0x21)].Value == null)
                {
                    this.ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0.0;
                }
                else
                {
                    this.ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 0x21)].Value.ToString());
                }
                // Charges 01 to 05 come from rows Count - 32 to Count - 28. Where column 35 is not
                // null-checked, a null cell throws, control jumps to the catch, and every field
                // after that point keeps its previous value.
                this.ObjInvoice.Charges01Desc__IM_Charges01Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 0x20)].Value.ToString();
                this.ObjInvoice.Charges01Perc__IM_Charges01Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 0x20);
                this.ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 0x20)].Value.ToString());
                this.ObjInvoice.Charges02Desc__IM_Charges02Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 0x1f)].Value.ToString();
                this.ObjInvoice.Charges02Perc__IM_Charges02Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 0x1f);
                if (this.dataGridView1[35, (this.dataGridView1.Rows.Count - 0x1f)].Value == null)
                {
                    this.ObjInvoice.Charges02Amt__IM_Charges02Amt = 0.0;
                }
                else
                {
                    this.ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 0x1f)].Value.ToString());
                }
                this.ObjInvoice.Charges03Desc__IM_Charges03Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 30)].Value.ToString();
                this.ObjInvoice.Charges03Perc__IM_Charges03Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 30);
                if (this.dataGridView1[35, (this.dataGridView1.Rows.Count - 30)].Value == null)
                {
                    this.ObjInvoice.Charges03Amt__IM_Charges03Amt = 0.0;
                }
                else
                {
                    this.ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 30)].Value.ToString());
                }
                this.ObjInvoice.Charges04Desc__IM_Charges04Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 0x1d)].Value.ToString();
                this.ObjInvoice.Charges04Perc__IM_Charges04Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 0x1d);
                if (this.dataGridView1[35, (this.dataGridView1.Rows.Count - 0x1d)].Value == null)
                {
                    this.ObjInvoice.Charges04Amt__IM_Charges04Amt = 0.0;
                }
                else
                {
                    this.ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 0x1d)].Value.ToString());
                }
                this.ObjInvoice.Charges05Desc__IM_Charges05Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 0x1c)].Value.ToString();
                this.ObjInvoice.Charges05Perc__IM_Charges05Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 0x1c);
                if (this.dataGridView1[35, (this.dataGridView1.Rows.Count - 0x1c)].Value == null)
                {
                    this.ObjInvoice.Charges05Amt__IM_Charges05Amt = 0.0;
                }
                else
                {
                    this.ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 0x1c)].Value.ToString());
                }
                // Row Count - 27 holds the subtotal after the first five charges.
                this.ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 0x1b)].Value.ToString());
                // Taxes 01 to 05 come from rows Count - 26 to Count - 22. Only Tax01 to Tax03 map
                // a null amount to 0.0.
                this.ObjInvoice.Tax01Desc__IM_Tax01Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 0x1a)].Value.ToString();
                this.ObjInvoice.Tax01Perc__IM_Tax01Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 0x1a);
                if (this.dataGridView1[35, (this.dataGridView1.Rows.Count - 0x1a)].Value == null)
                {
                    this.ObjInvoice.Tax01Amt__IM_Tax01Amt = 0.0;
                }
                else
                {
                    this.ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 0x1a)].Value.ToString());
                }
                this.ObjInvoice.Tax02Desc__IM_Tax02Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 0x19)].Value.ToString();
                this.ObjInvoice.Tax02Perc__IM_Tax02Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 0x19);
                if (this.dataGridView1[35, (this.dataGridView1.Rows.Count - 0x19)].Value == null)
                {
                    this.ObjInvoice.Tax02Amt__IM_Tax02Amt = 0.0;
                }
                else
                {
                    this.ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 0x19)].Value.ToString());
                }
                this.ObjInvoice.Tax03Des__IM_Tax03Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 0x18)].Value.ToString();
                this.ObjInvoice.Tax03Perc__IM_Tax03Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 0x18);
                if (this.dataGridView1[35, (this.dataGridView1.Rows.Count - 0x18)].Value == null)
                {
                    this.ObjInvoice.Tax03Amt__IM_Tax03Amt = 0.0;
                }
                else
                {
                    this.ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 0x18)].Value.ToString());
                }
                this.ObjInvoice.Tax04Desc__IM_Tax04Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 0x17)].Value.ToString();
                this.ObjInvoice.Tax04Perc__IM_Tax04Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 0x17);
                this.ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 0x17)].Value.ToString());
                this.ObjInvoice.Tax05Desc__IM_Tax05Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 0x16)].Value.ToString();
                this.ObjInvoice.Tax05Perc__IM_Tax05Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 0x16);
                this.ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 0x16)].Value.ToString());
                // Row Count - 21 holds the subtotal after the first five taxes. Charges 06 to 10
                // follow in rows Count - 20 to Count - 16.
                this.ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 0x15)].Value.ToString());
                this.ObjInvoice.Charges06Desc__IM_Charges06Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 20)].Value.ToString();
                this.ObjInvoice.Charges06Perc__IM_Charges06Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 20);
                this.ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 20)].Value.ToString());
                this.ObjInvoice.Charges07Desc__IM_Charges07Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 0x13)].Value.ToString();
                this.ObjInvoice.Charges07Perc__IM_Charges07Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 0x13);
                this.ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 0x13)].Value.ToString());
                this.ObjInvoice.Charges08Desc__IM_Charges08Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 0x12)].Value.ToString();
                this.ObjInvoice.Charges08Perc__IM_Charges08Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 0x12);
                this.ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 0x12)].Value.ToString());
                this.ObjInvoice.Charges09Desc__IM_Charges09Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 0x11)].Value.ToString();
                this.ObjInvoice.Charges09Perc__IM_Charges09Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 0x11);
                this.ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 0x11)].Value.ToString());
                this.ObjInvoice.Charges10Desc__IM_Charges10Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 0x10)].Value.ToString();
                this.ObjInvoice.Charges10Perc__IM_Charges10Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 0x10);
                this.ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 0x10)].Value.ToString());
                // Row Count - 15 holds the next subtotal. Taxes 06 to 10 follow in rows Count - 14
                // to Count - 10, and their Desc fields use the lower-case tax prefix as the
                // ObjInvoice members are named.
                this.ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 15)].Value.ToString());
                this.ObjInvoice.tax06Desc__IM_Tax06Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 14)].Value.ToString();
                this.ObjInvoice.Tax06Perc__IM_Tax06Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 14);
                this.ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 14)].Value.ToString());
                this.ObjInvoice.tax07Desc__IM_Tax07Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 13)].Value.ToString();
                this.ObjInvoice.Tax07Perc__IM_Tax07Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 13);
                this.ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 13)].Value.ToString());
                this.ObjInvoice.tax08Desc__IM_Tax08Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 12)].Value.ToString();
                this.ObjInvoice.Tax08Perc__IM_Tax08Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 12);
                this.ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 12)].Value.ToString());
                this.ObjInvoice.tax09Desc__IM_Tax09Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 11)].Value.ToString();
                this.ObjInvoice.Tax09Perc__IM_Tax09Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 11);
                this.ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 11)].Value.ToString());
                this.ObjInvoice.tax10Desc__IM_Tax10Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 10)].Value.ToString();
                this.ObjInvoice.Tax10Perc__IM_Tax10Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 10);
                this.ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 10)].Value.ToString());
                // Row Count - 9 holds the next subtotal. Charges 11 to 15 follow in rows Count - 8
                // to Count - 4.
                this.ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 9)].Value.ToString());
                this.ObjInvoice.Charges11Desc__IM_Charges11Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 8)].Value.ToString();
                this.ObjInvoice.Charges11Perc__IM_Charges11Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 8);
                this.ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 8)].Value.ToString());
                this.ObjInvoice.Charges12Desc__IM_Charges12Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 7)].Value.ToString();
                this.ObjInvoice.Charges12Perc__IM_Charges12Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 7);
                this.ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 7)].Value.ToString());
                this.ObjInvoice.Charges13Desc__IM_Charges13Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 6)].Value.ToString();
                this.ObjInvoice.Charges13Perc__IM_Charges13Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 6);
                this.ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 6)].Value.ToString());
                this.ObjInvoice.Charges14Desc__IM_Charges14Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 5)].Value.ToString();
                this.ObjInvoice.Charges14Perc__IM_Charges14Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 5);
                this.ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 5)].Value.ToString());
                this.ObjInvoice.Charges15Desc__IM_Charges15Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 4)].Value.ToString();
                this.ObjInvoice.Charges15Perc__IM_Charges15Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 4);
                this.ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 4)].Value.ToString());
                // The last three rows are read in order: the final subtotal, the round-off at
                // Count - 2, and the bill amount in the very last row.
                this.ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 3)].Value.ToString());
                this.ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 2)].Value.ToString());
                this.ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 1)].Value.ToString());
            }
            catch (Exception exception)
            {
                // Builds the log text from the form name, the running method's name taken through
                // reflection, and the exception's message and source. It shows the text, then logs
                // it, and the method returns normally with whatever fields were assigned before
                // the failure.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Returns "col31,col5,number,col2,symbol" for the given row. The number and symbol come
        /// from splitting column 34: a trailing *, x, X, % or = is peeled off as the symbol and the
        /// rest is parsed, so "18%" gives 18 and "%". Any other text is parsed whole with symbol
        /// "#", so "250" gives 250 and "#". An empty or null cell gives 0 and "#".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                string str = this.dataGridView1[0x1f, intRow].Value.ToString();
                // A null column 5 becomes 0.0. Columns 31 and 2 have no null check, so a null
                // there throws into the catch.
                double num = (this.dataGridView1[5, intRow].Value == null) ? 0.0 : Convert.ToDouble(this.dataGridView1[5, intRow].Value.ToString());
                string str2 = (this.dataGridView1[0x22, intRow].Value == null) ? "" : this.dataGridView1[0x22, intRow].Value.ToString();
                string str3 = this.dataGridView1[2, intRow].Value.ToString();
                // The initial space is never returned, because every branch below overwrites it.
                string str4 = " ";
                double num2 = 0.0;
                // The symbol check needs at least two characters so something is left to parse
                // once the last character is removed.
                if (str2.Length > 1)
                {
                    string str5 = str2.Substring(str2.Length - 1, 1);
                    if ((((str5 == "*") || (str5 == "x")) || ((str5 == "X") || (str5 == "%"))) || (str5 == "="))
                    {
                        str4 = str5;
                        num2 = double.Parse(str2.Substring(0, str2.Length - 1));
                    }
                    else
                    {
                        str4 = "#";
                        num2 = double.Parse(str2.ToString());
                    }
                }
                else if (str2.Length == 1)
                {
                    num2 = double.Parse(str2);
                    str4 = "#";
                }
                else
                {
                    num2 = 0.0;
                    str4 = "#";
                }
                // num and num2 are turned into text with the current culture's formatting when
                // they are concatenated.
                return (str + "," + num + "," + num2.ToString() + "," + str3 + "," + str4);
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                // Because failures end here, SetChargesAndTotal keeps going and stores null in
                // that row's Perc field instead of stopping.
                return null;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The confirmation prompt appears only when the CloseWindowProbing value in the
                // Common section of the company INI reads "T", with "T" passed as the last
                // argument. Any other value closes the form straight away.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult result = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Only a No answer keeps the form open; Yes falls through to Close.
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }
                this.Close();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // An empty box is treated as invoice 0. Non-numeric text makes Convert.ToInt32
                // throw, and the catch reports it without touching the three target boxes.
                int num = 0;
                if (this.txtInvNo.Text.Length > 0)
                {
                    num = Convert.ToInt32(this.txtInvNo.Text);
                }
                // The data layer returns the invoice number text for the numeric entry. The bale
                // number box always mirrors that text.
                this.txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber((long) num);
                this.txtBaleNo.Text = this.txtInvoiceNo.Text.ToString();
                // The challan box gets the parsed integer, not the raw text, so an entry of "007"
                // shows as "7". Setting it raises txtChallanNo_TextChanged.
                this.txtChallanNo.Text = num.ToString();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // Recalculation runs only while blnGridChanged is set, so cell moves at other
                // times leave the grid and the summary boxes untouched.
                if (this.blnGridChanged)
                {
                    // The bale count is pushed into AmiGridView.BaleNo before the calculation
                    // runs. A blank box leaves the previous BaleNo in place, and non-numeric text
                    // throws before any recalculation.
                    if ((this.txtNoOfBales.Text != null) && (this.txtNoOfBales.Text.ToString() != ""))
                    {
                        AmiGridView.BaleNo = int.Parse(this.txtNoOfBales.Text.ToString());
                    }
                    // In Edit mode EditDirectFlag is passed, otherwise DirectFlag. The grid goes
                    // by ref, so the calculation works on the form's own grid.
                    if (this.SaveFlag == "Edit")
                    {
                        AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, this.EditDirectFlag);
                    }
                    else
                    {
                        AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, this.DirectFlag);
                    }
                    // After recalculation the last row holds the totals: column 28 goes to txtP
                    // and column 35 to txtTotal. With no rows, index -1 throws and the catch
                    // reports it.
                    int rowIndex = this.dataGridView1.Rows.Count;
                    this.txtP.Text = this.dataGridView1[0x1c, rowIndex - 1].Value.ToString();
                    this.txtTotal.Text = this.dataGridView1[0x23, rowIndex - 1].Value.ToString();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Loads the current grid row into the entry controls, but only when column 10 holds "I".
        /// For any other row nothing changes, including Flag. With no current row, reading Index
        /// throws and the catch handles it.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = this.dataGridView1.CurrentRow;
                if ((this.dataGridView1[0x0a, currentRow.Index].Value != null) && (this.dataGridView1[0x0a, currentRow.Index].Value.ToString() != ""))
                {
                    if (this.dataGridView1[0x0a, currentRow.Index].Value.ToString() == "I")
                    {
                        // IntRow keeps the row being edited, and GrpId is parsed from column 2. A
                        // non-integer value there throws before any control is filled.
                        this.IntRow = currentRow.Index;
                        this.GrpId = int.Parse(this.dataGridView1[2, currentRow.Index].Value.ToString());
                        string text = this.dataGridView1[3, currentRow.Index].Value.ToString();
                        this.cmbGroup.Text = text.ToString();
                        // The group name and id, then the item name and id from columns 5 and 4,
                        // are set on alstItem as well as on cmbGroup, so the item list shows the
                        // same selection.
                        this.alstItem.SelGroup = text.ToString();
                        this.alstItem.SelGroupId = this.GrpId;
                        int num2 = int.Parse(this.dataGridView1[4, currentRow.Index].Value.ToString());
                        string str2 = this.dataGridView1[5, currentRow.Index].Value.ToString();
                        this.alstItem.SelText = str2.ToString();
                        this.alstItem.SelId = num2;
                        // Design, remarks and transport bale number are written only when their
                        // cells (7, 21, 23) are non-empty. Otherwise these boxes keep whatever an
                        // earlier row put there.
                        if ((this.dataGridView1[7, currentRow.Index].Value != null) && (this.dataGridView1[7, currentRow.Index].Value.ToString() != ""))
                        {
                            this.txtDesign.Text = this.dataGridView1[7, currentRow.Index].Value.ToString();
                        }
                        if ((this.dataGridView1[0x15, currentRow.Index].Value != null) && (this.dataGridView1[0x15, currentRow.Index].Value.ToString() != ""))
                        {
                            this.txtItemRemarks.Text = this.dataGridView1[0x15, currentRow.Index].Value.ToString();
                        }
                        if ((this.dataGridView1[0x17, currentRow.Index].Value != null) && (this.dataGridView1[0x17, currentRow.Index].Value.ToString() != ""))
                        {
                            this.txtTrnasBaleNo.Text = this.dataGridView1[0x17, currentRow.Index].Value.ToString();
                        }
                        // Columns 28, 29 and 34 have no null check. A null in any of them throws
                        // before Flag is set to "E".
                        this.txtPcs.Text = this.dataGridView1[0x1c, currentRow.Index].Value.ToString();
                        this.txtCut.Text = this.dataGridView1[0x1d, currentRow.Index].Value.ToString();
                        // Only the exact value "P" in column 31 selects PCS; any other value,
                        // including an empty string, selects MTRS.
                        if (this.dataGridView1[0x1f, currentRow.Index].Value.ToString() == "P")
                        {
                            this.cmbPCSMtrs.Text = "PCS";
                        }
                        else
                        {
                            this.cmbPCSMtrs.Text = "MTRS";
                        }
                        this.txtRate.Text = this.dataGridView1[0x22, currentRow.Index].Value.ToString();
                        // Flag "E" tells dataGridView1_DoubleClick that an item row was loaded.
                        this.Flag = "E";
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The button caption switches to Edit only when an item row was loaded.
                this.Fill_Controls_From_GridView();
                // Flag is not cleared before the load, so when the clicked row is not an item row,
                // this test sees whatever value an earlier load left.
                if (this.Flag == "E")
                {
                    this.btnAdd.Text = "Edit";
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Empty handler, so loading this control runs no form code.
        /// </summary>
        private void alstTrasport_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Empty handler, so the challan number written by txtInvNo_TextChanged triggers no further
        /// work.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {
        }
    }
}

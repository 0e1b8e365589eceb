/*
 * Copies the summary rows at the bottom of dataGridView1 into the charge, tax, total, round-off
 * and bill fields of ObjInvoice, and handles a few form events. SetChargesAndTotal reads the last
 * 33 grid rows by their fixed distance from the end, and for each charge or tax row calls
 * SetChargesPerc, which packs five of that row's cells into one comma-separated string. The other
 * handlers confirm and close the form, turn the number typed in txtInvNo into the invoice, bale
 * and challan boxes, refresh txtTotal from the grid's last row after a recalculation, and, on
 * double-click, load an item row's group and item into the group and item controls. Every method
 * catches its own exceptions, shows the message and writes it to the exception log, so errors
 * never reach the caller.
 */
#region USING DIRECTIVES
using System;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ClassLibrary1;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using System.Linq;
#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnInventory : Form
    {
        #region SET CHARGES & TOTAL IN INVOICE OBJECT
        /// <summary>
        /// Rows are addressed from the end of the grid, so the layout must hold exactly: Count-33
        /// is TotalAmt01, Count-32 to Count-28 are charges 1 to 5, Count-27 is TotalAmt02, Count-26
        /// to Count-22 are taxes 1 to 5, Count-21 is TotalAmt03, Count-20 to Count-16 are charges 6
        /// to 10, Count-15 is TotalAmt04, Count-14 to Count-10 are taxes 6 to 10, Count-9 is
        /// TotalAmt05, Count-8 to Count-4 are charges 11 to 15, then TotalAmt06, round-off and the
        /// bill amount in the last three rows. Column 3 holds the description and column 35 the
        /// amount.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // A grid with fewer than 33 rows gives a negative row index, and any null cell read
            // without a check throws. In both cases control jumps to the catch, so ObjInvoice
            // fields assigned before the failure keep their new values and the later ones keep
            // whatever they held before.
            try
            {
                // A null amount in the first summary row is stored as 0 instead of being
                // converted.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                // The description cell is read with Value.ToString() and has no null check, so a
                // blank description in this row ends the method through the catch.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc returns the packed "desc,amount,perc,sign,op" string for this
                // row, or null if its parsing failed.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                if (dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null)
                {
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                }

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

                // From here on, amounts and descriptions are read without null checks, except the
                // Tax02 and Tax03 amounts below, so every one of these cells must already hold a
                // value.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                // Tax rows follow the same pattern as charge rows: the description from column 3,
                // the packed percentage string, then the amount from column 35.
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
                // From Tax04 onward, amounts are converted directly with no null guard, unlike the
                // earlier charge and tax rows.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                // A subtotal row carries only an amount in column 35, with no description or
                // percentage.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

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

                // The description properties for taxes 6 to 10 begin with a lowercase "tax",
                // unlike the other tax and charge properties.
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

                // The last three rows are TotalAmt06, the round-off and the final bill amount.
                // dataGridView1_CurrentCellChanged also reads the last of these to fill txtTotal.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception exc)
            {
                // The message gives the form name and, through reflection, the current method
                // name, followed by the exception text and its source. It is shown to the user and
                // then logged, and the method returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region SET CHARGES PERCENTAGE
        /// <summary>
        /// Builds "Desc,PercAmt,Perc,TaxSign,Op" from one row, using column 31 for Desc, column 5
        /// for PercAmt, column 34 parsed into Perc and Op, and column 2 for TaxSign. The doubles
        /// are turned into text with default formatting, so 18.0 appears as "18".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // An empty description cell in column 31 is read as empty text.
                string Desc = Convert.ToString(dataGridView1[31, intRow].Value);

                double PercAmt;
                if (dataGridView1[5, intRow].Value == null)
                {
                    PercAmt = 0;
                }
                else
                {
                    PercAmt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double Perc;
                string PercText;
                // A null percentage cell is treated as empty text, which leads to the final branch
                // below, giving Perc 0 and Op "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    PercText = "";
                    Perc = 0;
                }
                else
                {
                    PercText = dataGridView1[34, intRow].Value.ToString();
                }

                string Op;
                // An empty sign cell in column 2 is likewise read as empty text.
                string TaxSign = Convert.ToString(dataGridView1[2, intRow].Value); 

                {
                    // Perc and Op are reset before the branches, and every branch assigns both, so
                    // values set earlier never reach the result.
                    Op = " ";
                    Perc = 0;
                    // When the text is longer than one character and its last character is *, x,
                    // X, % or =, that character becomes Op and the rest is parsed as the number.
                    // For example, "18%" gives Op "%" and Perc 18.
                    if (PercText.Length > 1)
                    {
                        string Sign = PercText.Substring((PercText.Length) - 1, 1);
                        if (Sign == "*" | Sign == "x" | Sign == "X" | Sign == "%" | Sign == "=")
                        {
                            Op = Sign;
                            Perc = Double.Parse(PercText.Substring(0, PercText.Length - 1));
                        }
                        else
                        {
                            // Without an operator suffix, the whole text must parse as a number
                            // and Op is "#". For example, "12.5" gives Perc 12.5. Text such as
                            // "5a" throws here, and the method returns null.
                            Op = "#";
                            Perc = Double.Parse(PercText.ToString());
                        }
                    }
                    else if (PercText == "*" | PercText == "x" | PercText == "X" | PercText == "%" | PercText == "=")
                    {
                        Perc = 0;
                        Op = PercText;
                    }
                    else if (PercText.Length == 1)
                    {
                        Perc = Double.Parse(PercText);
                        Op = "#";
                    }
                    else
                    {
                        Perc = 0;
                        Op = "#";
                    }
                }
                // Example: description "Freight", column 5 holding 100, percentage "5%" and sign
                // "+" give "Freight,100,5,+,%".
                string Descrition = Desc + "," + PercAmt + "," + Perc + "," + TaxSign + "," + Op;
                return Descrition;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null stores null in the matching Perc property of ObjInvoice, and
                // SetChargesAndTotal carries on with the next row.
                return null;
            }
        }
        #endregion

        #region CLOSING THE FORM
        /// <summary>
        /// Closes the form, asking first only if the company INI setting allows it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads the CloseWindowProbing key in the Common section, defaulting to "T" when
                // it is missing. Only the exact value "T" shows the confirmation.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult iExit;
                    iExit = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    // Choosing No leaves the form open and does nothing else.
                    if (iExit == DialogResult.No)
                    {
                        return;
                    }
                }

                // Both branches call Close, so SaveFlag does not change what happens here.
                if (SaveFlag == "Edit" || SaveFlag=="View")
                {
                    this.Close();
                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region DEVELOPER BLOCK
        /// <summary>
        /// Fills the invoice number, bale number and challan number boxes each time txtInvNo
        /// changes.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int Id=0;
                // Empty text keeps Id at 0, and the lookup then runs with 0. Non-numeric text
                // makes Convert.ToInt32 throw, so the catch shows the error and the three boxes
                // keep their previous text.
                if (txtInvNo.Text.Length > 0)
                {
                    Id = Convert.ToInt32(txtInvNo.Text);
                }
                // The bale number is copied from the looked-up invoice number, and the challan box
                // gets the numeric id. For example, typing "12" puts GetInvoiceNumber(12) into
                // both txtInvoiceNo and txtBaleNo, and "12" into txtChallanNo.
                txtInvoiceNo.Text =Program.ObjInvoiceDL.GetInvoiceNumber(Id);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                txtChallanNo.Text = Id.ToString();

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates the grid and refreshes txtTotal only while blnGridChanged is true. This
        /// handler does not reset the flag, so it recalculates on every cell move until other code
        /// clears it.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    // The grid is passed by ref and recalculated before the last row is read, so
                    // txtTotal shows the updated bill amount rather than the old one.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                    int rc = dataGridView1.Rows.Count;
                    // The last row's column 35 is the bill amount, the same cell
                    // SetChargesAndTotal stores in BillAmt. A null value there throws and is
                    // caught.
                    txtTotal.Text = dataGridView1[35, rc - 1].Value.ToString();
                }

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region FILL ITEM DETAILS FROM GRID
        /// <summary>
        /// Loads the current grid row into the group and item controls, but only for rows whose
        /// column 10 is "I" and whose column 1 has no 'T'.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                // CurrentRow is null when no cell is current. Reading dr.Index then throws, and
                // the catch reports it.
                dr = dataGridView1.CurrentRow;

                // A blank or empty column 10 skips the row. After that check, column 1 must be
                // non-null or ToString throws.
                if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() != "")
                {
                    if (!(dataGridView1[1, dr.Index].Value.ToString().Contains('T')))
                    {
                        // Only rows marked "I" in column 10 are loaded. Rows with other values are
                        // ignored.
                        if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                        {
                            // IntRow records which grid row is being edited, and Flag is set to
                            // "E" at the end. Other code can use them to tell an edit of this row
                            // from a new entry.
                            IntRow = dr.Index;
                            // Column 2 is the group id and column 3 the group name. Both are
                            // copied into cmbGroup and the item list's selected group. A
                            // non-integer id throws before any control changes.
                            GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());
                            string cmbText = dataGridView1[3, dr.Index].Value.ToString();
                            cmbGroup.Text = cmbText.ToString();
                            alstItem.SelGroup = cmbText.ToString();
                            alstItem.SelGroupId = GrpId;
                            // Column 4 is the item id and column 5 the item text, which become the
                            // item list's selected text and id.
                            int ItemId = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                            string ItemText = dataGridView1[5, dr.Index].Value.ToString();
                            alstItem.SelText = ItemText.ToString();
                            alstItem.SelId = ItemId;

                            Flag = "E";
                        }
                    }
                }

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region DATAGRIDVIEW DOUBLE CLICK EVENT
        /// <summary>
        /// Fill_Controls_From_GridView catches its own exceptions, so this outer catch only handles
        /// errors thrown from the call itself.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Fill_Controls_From_GridView();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region TRANSPORTER LIST LOAD
        /// <summary>
        /// Empty handler: loading the transporter list runs no code here.
        /// </summary>
        private void alstTrasport_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region CHALLAN NUMBER TEXT CHANGED
        /// <summary>
        /// Empty handler, so setting txtChallanNo in txtInvNo_TextChanged triggers no further work.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }
        #endregion
    }
}

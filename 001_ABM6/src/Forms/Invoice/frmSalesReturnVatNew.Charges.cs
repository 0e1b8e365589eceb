/*
 * Moves the charge, tax and total rows at the foot of the invoice grid into the invoice object,
 * and handles several editing events of the sales return form. SetChargesAndTotal reads the last
 * 33 grid rows by fixed offset from the end. For each charge and tax row it takes the description
 * from column 3, the amount from column 35 and a packed percentage string from SetChargesPerc. The
 * cell-change handler recalculates the grid and shows the last row's figures, double-clicking an
 * item row copies its cells into the entry controls, and the invoice-number box drives the
 * invoice, bale and challan number boxes. Every handler catches exceptions, shows the form and
 * method name with the error in a message box, and writes the same text to the exception log.
 */
using System;
using System.Windows.Forms;
using ObbeNix;
using CrystalDecisions.CrystalReports.Engine;
using System.Linq;
using System.Reflection;
using ABM6_Invoice.Defination;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnVatNew :  Form
    {
        #region " Charges & Total "

        /// <summary>
        /// Maps the footer block by offset from Rows.Count: Count-33 is the first subtotal, then
        /// five charges, a subtotal, five taxes, a subtotal, five charges, a subtotal, five taxes,
        /// a subtotal, five charges, a subtotal, the round-off at Count-2 and the bill amount at
        /// Count-1. The footer must therefore be exactly these 33 rows in this order. With 50 rows,
        /// for example, charge 1 is row 18 and the bill amount is row 49. Fewer than 33 rows makes
        /// the first index negative, and the catch ends the method.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // Only the first subtotal, charges 1 to 5 and taxes 1 to 3 treat an empty amount
                // cell as 0. The other rows call ToString on the value directly, so an empty
                // amount there throws, and the catch leaves every later field unset in this call.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Description cells in column 3 are read without a null check on every row, so an
                // empty description throws at that point.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc packs the row's percentage details into one comma-separated
                // string. When it fails it returns null, and that null is stored as the Perc
                // value.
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

                // Subtotal rows carry only an amount in column 35; no description or percentage is
                // read for them.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());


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
                // From tax 4 onward, amounts are converted without a null check.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());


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


                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());

                // The last two rows hold the round-off and the final bill amount. The bill amount
                // cell is the one the CurrentCellChanged handler shows in txtTotal.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception e)
            {
                // The log text has the form "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". It is shown to the user first and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region " Set Charges Perc "
        /// <summary>
        /// Builds "&lt;col31&gt;,&lt;col5 as number&gt;,&lt;parsed
        /// col34&gt;,&lt;col2&gt;,&lt;flag&gt;" for one footer row. If the column 34 text ends in
        /// *, x, X, % or =, that character is split off as the flag and the rest is parsed; any
        /// other text is parsed whole with flag #, and an empty cell gives 0 with #. Example:
        /// column 31 "P", column 5 empty, column 34 "12.5%" and column 2 "7" give "P,0,12.5,7,%".
        /// Text that double.Parse rejects, such as "abc", throws, and the catch returns null after
        /// showing the error.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                string str01, str02, str05 = " ";
                double dblPer1, dblPer2;
                string FlagPer;

                // Columns 31 and 2 are read without null checks, so if either is empty the method
                // throws and returns null.
                str01 = dataGridView1[31, intRow].Value.ToString();

                //Tax Percentage.............................................

                if (dataGridView1[5, intRow].Value == null)
                {
                    dblPer1 = 0;
                }
                else
                {
                    // Column 5 is parsed as a number here. On item rows,
                    // Fill_Controls_From_GridView reads the same column as the item name;
                    // SetChargesAndTotal passes only footer rows to this method.
                    dblPer1 = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }


                // Per Cent..................................................
                string strPerCent = null;
                if (dataGridView1[34, intRow].Value == null)
                {
                    strPerCent = "";
                    dblPer2 = 0;
                }
                else
                {
                    strPerCent = dataGridView1[34, intRow].Value.ToString();
                }

                str02 = dataGridView1[2, intRow].Value.ToString();
                FlagPer = " ";
                // These defaults are overwritten by whichever branch below runs, because each
                // branch sets both FlagPer and dblPer2.
                dblPer2 = 0;
                string strFlag;
                // A one-character entry cannot carry a flag, since stripping it would leave
                // nothing to parse, so it is taken as a bare number with flag #. A lone "%"
                // therefore reaches double.Parse and throws.
                if (strPerCent.Length > 1)
                {
                    strFlag = strPerCent.Substring(strPerCent.Length - 1, 1);
                    if (strFlag == "*" | strFlag == "x" | strFlag == "X" | strFlag == "%" | strFlag == "=")
                    {
                        FlagPer = strFlag;
                        dblPer2 = double.Parse(strPerCent.Substring(0, strPerCent.Length - 1));
                    }
                    else
                    {
                        FlagPer = "#";

                        // Text ending in a digit or any non-flag character is parsed whole; for
                        // example, "15" gives 15 with flag #.
                        dblPer2 = double.Parse(strPerCent.ToString());
                    }
                }
                else if (strPerCent.Length == 1)
                {
                    dblPer2 = double.Parse(strPerCent);
                    FlagPer = "#";
                }
                else
                {
                    dblPer2 = 0;
                    FlagPer = "#";
                }

                // The field order here is the layout every Perc property receives: column 31,
                // column 5 number, percentage, column 2, flag.
                str05 = str01 + "," + dblPer1 + "," + dblPer2 + "," + str02 + "," + FlagPer;

                return str05;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion

        #region " Close Form "

        /// <summary>
        /// If INIRead returns "T" for Common/CloseWindowProbing in the company INI file, the user
        /// must confirm before the form closes, and answering No keeps it open. Any other value
        /// closes the form without asking.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult MsgCloseProbi = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (MsgCloseProbi == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }
                // Edit and View modes and every other SaveFlag value all end in Close().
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " SetText "
        /// <summary>
        /// Runs on every change to txtInvNo. Empty text counts as 0, and GetInvoiceNumber turns the
        /// number into the displayed invoice number, which is also copied into txtBaleNo. Text that
        /// Convert.ToInt32 rejects, such as "12a" or a value beyond Int32 range, throws before any
        /// box is assigned, so all three boxes keep their old text.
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

                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intInvNo);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();

                // txtChallanNo receives the bare integer, for example "0" when txtInvNo is empty,
                // not the formatted invoice number.
                txtChallanNo.Text = intInvNo.ToString();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " Current Cell Changed "


        /// <summary>
        /// Recalculates only while blnGridChanged is true. InvoiceGridCalculate takes the grid by
        /// ref with the "F" argument, and then the last row's columns 28 and 35 are shown. Column
        /// 28 holds pieces on item rows, and column 35 of the last row is the cell
        /// SetChargesAndTotal stores as the bill amount.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int r = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, r - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, r - 1].Value.ToString();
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
        /// Copies the current row into the item entry controls only when column 10 is non-empty,
        /// column 1 does not contain "T" and column 10 equals "I". Any other row leaves the
        /// controls untouched. On success it records the row in IntRow and the group id in GrpId,
        /// and sets Flag to "E".
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                // The new row object is replaced at once by CurrentRow. When no row is current, dr
                // is null, and reading dr.Index throws into the catch.
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() != "")
                {
                    if (!dataGridView1[1, dr.Index].Value.ToString().Contains("T"))
                    {
                        if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                        {
                            IntRow = dr.Index;
                            // Columns 2 and 4 must hold integers. If int.Parse fails, IntRow has
                            // already been updated and the controls filled so far keep their new
                            // values.
                            GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());

                            string message;
                            message = dataGridView1[3, dr.Index].Value.ToString();
                            cmbGroup.Text = message.ToString();

                            // alstItem receives the group name and id first, then the item name
                            // and id, so its selection matches the row.
                            alstItem.SelGroup = message.ToString();
                            alstItem.SelGroupId = GrpId;

                            int ItemId = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                            // On item rows, column 5 is the item name and column 34 is the rate.
                            // SetChargesPerc reads those same columns as the tax percentage and
                            // the percentage text on footer rows.
                            string ItemName = dataGridView1[5, dr.Index].Value.ToString();
                            alstItem.SelText = ItemName.ToString();
                            alstItem.SelId = ItemId;

                            txtDesign.Text = dataGridView1[7, dr.Index].Value.ToString();
                            txtItemRemarks.Text = dataGridView1[21, dr.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                            // A column 31 value of "P" selects PCS; any other value, including an
                            // empty string, selects MTRS.
                            if (dataGridView1[31, dr.Index].Value.ToString() == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS";
                            }
                            txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();
                            // Flag is set to "E" only after every control is filled, so a failure
                            // part-way leaves it unchanged.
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
        /// The Add button caption becomes "Edit" before the row checks run, so it changes even when
        /// the double-clicked row is not an item row and no controls are filled.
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





        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }
    }
}

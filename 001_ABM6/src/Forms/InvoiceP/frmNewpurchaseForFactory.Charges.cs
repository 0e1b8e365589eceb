/*
 * Copies the charge, tax and total rows at the bottom of the invoice grid into ObjInvoice, and
 * handles the form's cancel, invoice-number, cell-change and double-click events.
 * SetChargesAndTotal treats the last 33 grid rows as a fixed block addressed by offset from
 * Rows.Count. From each row it takes the description in column 3 and the amount in column 35, and
 * it calls SetChargesPerc to pack columns 31, 5, 34 and 2 of that row into one comma-separated
 * string. Double-clicking a row calls Fill_Controls_From_GridView, which copies an eligible item
 * row back into the entry controls. Each method with a body catches any exception, shows it in a
 * message box and writes it to the exception log.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using  ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using Weldano;
using ObbeNix;
using System.Reflection;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmNewpurchaseForFactory : Form
    {
        /// <summary>
        /// Fixed layout read from the bottom: Count-33 is TotalAmt01, Count-32..-28 are
        /// Charges01-05, Count-27 is TotalAmt02, Count-26..-22 are Tax01-05, Count-21 is
        /// TotalAmt03, Count-20..-16 are Charges06-10, Count-15 is TotalAmt04, Count-14..-10 are
        /// Tax06-10, Count-9 is TotalAmt05, Count-8..-4 are Charges11-15, then TotalAmt06, RoundOff
        /// and BillAmt in the last three rows. For example, with 40 rows TotalAmt01 comes from row
        /// 7 and BillAmt from row 39. With fewer than 33 rows the first index is negative and the
        /// indexer throws.
        /// </summary>
        private void SetChargesAndTotal()
        {
            
            // Fields are assigned one by one, so an exception partway through leaves the earlier
            // ObjInvoice fields updated and the later ones holding whatever they held before.
            try
            {
                // An empty amount cell counts as 0 instead of throwing.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Column 3 is read with ToString and no null check, so an empty description cell
                // throws and ends the copy at this row.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc returns null after logging when it fails, so this field can
                // become null while the copy carries on.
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

                // This subtotal amount has no null guard, unlike the Charges01-05 amounts above
                // it.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                // Only Tax01 to Tax03 guard their amounts against null. From Tax04 on, every
                // amount is converted directly.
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


                // From here to the end, an empty column-35 cell throws NullReferenceException and
                // the catch stops all later assignments.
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

                // The last three rows of the block are read as TotalAmt06, the round-off and the
                // final bill amount.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception exp)
            {
                // The message is built as "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". It is shown to the user and then passed to the global exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds "col31,rate,code,col2,sign" for one charge or tax row. Rate is column 5 as a
        /// double, and code and sign are split out of the text in column 34.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {

            try
            {
                string s1 = "";
                // Column 31 is read without a null check, so an empty cell throws and the method
                // returns null.
                string strPer = dataGridView1[31, intRow].Value.ToString();
                double dblRate;
                // An empty rate cell becomes 0.
                if (dataGridView1[5, intRow].Value == null)
                {
                    dblRate = 0;
                }
                else
                {
                    dblRate = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double dblRcCode;
                string strRcPer;
                // An empty column-34 cell becomes an empty string, which later gives code 0 and
                // sign "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    strRcPer = "";
                    dblRcCode = 0;
                }
                else
                {
                    strRcPer = dataGridView1[34, intRow].Value.ToString();

                }
                string strRcSign;
                string strTot = dataGridView1[2, intRow].Value.ToString();
                // Both the sign and the code are reset here, whichever way the null check above
                // went. The 0 set in the null branch is therefore superseded, and every path below
                // sets both values again.
                strRcSign = " ";

                dblRcCode = 0;
                string strtpf;
                // When the text is longer than one character, a trailing *, x, X, % or = is split
                // off as the sign, and any other ending means the whole text is a plain number.
                if (strRcPer.Length > 1)
                {
                    strtpf = strRcPer.Substring(strRcPer.Length - 1, 1);
                    if (strtpf == "*" | strtpf == "x" | strtpf == "X" | strtpf == "%" | strtpf == "=")
                    {
                        strRcSign = strtpf;
                        // Example: "12.5%" gives sign "%" and code 12.5. "3x" gives sign "x" and
                        // code 3.
                        dblRcCode = Double.Parse(strRcPer.Substring(0, strRcPer.Length - 1));
                    }
                    else
                    {
                        // Example: "150" gives sign "#" and code 150. Text that does not parse,
                        // such as "12a", throws FormatException.
                        strRcSign = "#";
                        dblRcCode = Double.Parse(strRcPer.ToString());
                    }
                }
                else if (strRcPer.Length == 1)
                {
                    // A single character is parsed whole without checking for a sign, so "5" gives
                    // 5 with "#" while a lone "%" or "x" throws and the method returns null.
                    dblRcCode = Double.Parse(strRcPer);
                    strRcSign = "#";

                }
                else
                {
                    // Empty text gives code 0 with sign "#".
                    dblRcCode = 0;
                    strRcSign = "#";
                }

                // The doubles are formatted with the current culture. Example: col31 "A", rate
                // 100, code 12.5, col2 "3" and sign "%" give "A,100,12.5,3,%".
                s1 = strPer + "," + dblRate + "," + dblRcCode + "," + strTot + "," + strRcSign;
                return s1;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers get null instead of a packed string when any read or parse above fails.
                return null;
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {

                // The form only closes after the user confirms, and choosing No returns with
                // nothing changed.
                DialogResult diag = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (diag != DialogResult.No)
                {
                }
                else
                    return;
                // Both branches call Close, so SaveFlag does not change the outcome here.
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    Close();
                }
                else
                {
                    Close();
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Runs on every text change, so each keystroke triggers a new lookup through
        /// ObjPurchaseDL.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int ient = 0;
                // Empty text is looked up as 0 instead of being parsed.
                if (txtInvNo.Text.Length > 0)
                {
                    // Convert.ToInt32 throws on non-digit text or a value beyond Int32. The catch
                    // then shows the error, and txtInvoiceNo keeps its previous text.
                    ient = Convert.ToInt32(txtInvNo.Text);
                }
                // txtInvoiceNo shows whatever string GetInvoiceNumber returns for the entered
                // number.
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(ient);
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fires on every change of the current cell, but only recalculates while blnGridChanged is
        /// true. The flag is not reset here.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
              
                if (blnGridChanged == true)
                {
                    // The grid is passed by ref with mode "F" so InvoiceGridCalculate can update
                    // its cells before the totals are read back below.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int rc = dataGridView1.Rows.Count;
                    // The last grid row carries the totals: column 28 goes to txtP and column 35
                    // to txtTotal. A null in either cell throws, and the catch handles it.
                    txtP.Text = dataGridView1[28, rc - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rc - 1].Value.ToString();
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the current grid row back into the entry controls for editing, but only for rows
        /// that pass the three checks below. Any other row leaves every control as it was.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dgvr = new DataGridViewRow();
                // CurrentRow can be null when no row is selected, and then dgvr.Index throws into
                // the catch. The new row created above is never used.
                dgvr = dataGridView1.CurrentRow;
              // Rows whose column 10 is empty or null are skipped.
              if (dataGridView1[10, dgvr.Index].Value != null && dataGridView1[10, dgvr.Index].Value.ToString() != "")
              {
              // Rows whose column 1 text contains 'T' are skipped. Column 1 is read without a null
              // check.
              if (((dataGridView1[1, dgvr.Index].Value.ToString().Contains('T')) == false))
                {
                    // Only rows marked "I" in column 10 are loaded.
                    if (dataGridView1[10, dgvr.Index].Value.ToString() == "I")
                    {
                        // IntRow records which row is being edited, and GrpId holds the parsed
                        // column-2 id. Int32.Parse throws on non-integer text there and stops the
                        // load partway through.
                        IntRow = dgvr.Index;

                        GrpId = Int32.Parse(dataGridView1[2, dgvr.Index].Value.ToString());
                        String strgrp = dataGridView1[3, dgvr.Index].Value.ToString();
                        cmbGroup.Text = strgrp.ToString();
                        Int32 inttxt = Int32.Parse(dataGridView1[4, dgvr.Index].Value.ToString());
                        String strtxt = dataGridView1[5, dgvr.Index].Value.ToString();
                        // Column 4 is parsed as the item id and column 5 gives its text.
                        // SetChargesPerc reads column 5 of charge rows as a double rate instead.
                        alstItem.SelText = strtxt.ToString();
                        alstItem.SelId = inttxt;
                        alstBags.SelId = Int32.Parse(dataGridView1[6, dgvr.Index].Value.ToString());
                        alstBags.SelText = dataGridView1[7, dgvr.Index].Value.ToString();
                        txtBagsItem.Text = dataGridView1[8, dgvr.Index].Value.ToString();
                        cmbstck.Text = dataGridView1[9, dgvr.Index].Value.ToString();
                        txtItemRemarks.Text = dataGridView1[21, dgvr.Index].Value.ToString();
                        txtitemremarks2.Text = dataGridView1[22, dgvr.Index].Value.ToString();
                        txtPcs.Text = dataGridView1[28, dgvr.Index].Value.ToString();
                        // Column 34 fills txtRate here. On charge and tax rows, SetChargesPerc
                        // reads the same column and splits a trailing sign from it.
                        txtRate.Text = dataGridView1[34, dgvr.Index].Value.ToString();
                        // Flag is set to "E" only after every control has been filled, so a
                        // failure on any earlier column leaves Flag unchanged.
                        Flag = "E";
                    }
                }
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The button caption changes to "Edit" before the row is checked, so it reads
                // "Edit" even when the clicked row is not loaded.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The body is empty, so this event has no effect here.
        /// </summary>
        private void alstTrasport_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The body is empty, so changing the challan number text triggers no action here.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }
    }
}

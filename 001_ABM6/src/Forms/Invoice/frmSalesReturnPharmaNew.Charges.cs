/*
 * Copies the totals, charges and taxes from the footer rows at the bottom of dataGridView1 into
 * ObjInvoice, and also handles closing the form, looking up an invoice number, recalculating the
 * grid, loading an item row into the editors, and deleting item rows. The footer is found by
 * counting back from Rows.Count, so the last 33 rows must keep a fixed layout. SetChargesPerc
 * turns each footer row into a comma-joined string that SetChargesAndTotal stores in the matching
 * Perc field. Fill_Controls_From_GridView sets Flag to "E", and while Flag stays "E",
 * dataGridView1_UserDeletingRow refuses every delete. The blnGridChanged field controls whether
 * the grid-change and delete handlers recalculate the grid. Each handler catches its own
 * exceptions, shows the message, and writes it to the exception log.
 */
using System;
using System.Windows.Forms;
using System.Transactions;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Linq;
using Weldano;
using ObbeNix;
using WELLADOR.Reports;
using CrystalDecisions.Shared;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnPharmaNew : Form
    {
        /// <summary>
        /// Reads the last 33 grid rows in a fixed order and copies them into ObjInvoice.
        /// Description text comes from column 3, amounts come from column 40, and the Perc strings
        /// come from SetChargesPerc. From the bottom up, the layout is: bill amount, round-off,
        /// total 06, charges 15 to 11, total 05, tax 10 to 6, total 04, charges 10 to 6, total 03,
        /// tax 5 to 1, total 02, charges 5 to 1, and total 01. If any read throws, the catch stops
        /// the copy at that point and leaves the later fields unchanged.
        /// </summary>
        private void SetChargesAndTotal()
        {

           
            //Set Totals
            
            try
            {

                // Footer rows are counted back from the end, so the result does not depend on how
                // many item rows sit above them. For example, with 40 rows, Count - 33 is row 7
                // and Count - 1 is row 39. With fewer than 33 rows the index is out of range, and
                // the catch below handles it.
                if (dataGridView1[40, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                #region Charges 1 to 5 
                //Charges 1----------------->

                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The Perc field receives the comma-joined string built by SetChargesPerc for the
                // same row. If that method fails, it receives null.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // This amount has no null check, so an empty column 40 cell in this row throws on
                // ToString. The copy then stops here, and charges 2 onward keep their previous
                // values.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 32].Value.ToString());

                //Charges 2----------------->

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[40, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 31].Value.ToString());
                }


                //Charges 3----------------->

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


                //Charges 4----------------->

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


                //Charges 5----------------->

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

                #endregion

                //Total Amt 02==============================
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 27].Value.ToString());

                #region Tag Start Tax 1- 5

                // *** Group - Tax  ***  05**** //

                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                // The five tax rows sit at Count - 26 through Count - 22, directly below total 02
                // and above total 03.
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
                // Tax 4 and tax 5 read their amounts with no check, so an empty cell in either row
                // ends the copy at that point.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 22].Value.ToString());

                #endregion Tag End Group Tax Description

                //Total Amt 03==============================
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 21].Value.ToString());

                #region Charges 6 to 10

                //Charges 6----------------->

                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                // Charges 6 to 10 occupy Count - 20 through Count - 16, between total 03 and total
                // 04. Their amounts are read with no null check.
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 20].Value.ToString());

                //Charges 7----------------->

                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 19].Value.ToString());

                //Charges 8----------------->

                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 18].Value.ToString());

                //Charges 9----------------->

                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 17].Value.ToString());

                //Charges 10----------------->

                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 16].Value.ToString());



                #endregion

                //Total Amt 04==============================
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 15].Value.ToString());


                #region Tag Start Tax 6- 10

                //Tax 6----------------->


                // *** Group - Tax 10 **** //

                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                // Tax rows 6 to 10 sit at Count - 14 through Count - 10. The description fields in
                // this group are the lower-case tax06Desc through tax10Desc members.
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

                #endregion

                //Total Amt 05==============================
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 9].Value.ToString());

                #region Charges 11 to 15

                //Charges 11----------------->


                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                // Charges 11 to 15 occupy Count - 8 through Count - 4, directly above total 06 at
                // Count - 3.
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);

                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 8].Value.ToString());

                //Charges 12----------------->

                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);

                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 7].Value.ToString());

                //Charges 13----------------->

                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);

                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 6].Value.ToString());

                //Charges 14----------------->

                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);

                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 5].Value.ToString());

                //Charges 15----------------->

                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);

                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 4].Value.ToString());

                //Total Amt 06==============================
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 3].Value.ToString());

                #endregion

                // The round-off amount is the second-to-last row.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 2].Value.ToString());

                // The bill amount is the very last grid row, so it is the final value copied, and
                // it is reached only if every earlier read succeeded.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 1].Value.ToString());

            }
            catch (Exception Ex)
            {
                // The log text has the form "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". The same text is shown to the user and then written to the exception
                // log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Builds one comma-joined string from grid row intRow, made of column 31, the column 5
        /// amount, the rate parsed from column 39, the column 2 description, and a one-character
        /// marker. If any step throws, it shows and logs the error and returns null.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
           try
            {
                string charg, type;
                double amt;
                char ch1;
                string cnt;
                // Column 31 is read with no null check, so a null cell here throws and the method
                // returns null.
                charg = dataGridView1[31, intRow].Value.ToString();
                // A null column 5 amount is treated as 0.
                if (dataGridView1[5, intRow].Value == null)
                {
                    amt = 0;
                }
                else
                {
                    amt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                // A null column 39 becomes an empty string, which the branches below turn into a
                // rate of 0 with marker "#".
                if (dataGridView1[39, intRow].Value == null)
                {
                    type = "";
                }
                else
                {
                    type = dataGridView1[39, intRow].Value.ToString();
                }
                // The description comes from column 2 of the row, while SetChargesAndTotal takes
                // its Desc fields from column 3.
                string sChargDesc = dataGridView1[2, intRow].Value.ToString();               
                cnt = " ";

                double dblperc;
                dblperc = 0;

                String challan_charge = "";

                // Column 39 is split by length. Text of two or more characters may end in a marker
                // symbol; a single character or an empty string never carries one.
                if (type.Length > 1)
                {
                    // Only the last character is tested, so a symbol anywhere else stays in the
                    // text that goes to double.Parse.
                    ch1 = Convert.ToChar(type.Substring(type.Length - 1, 1));
                    if ((ch1 == '*') | (ch1 == 'x') | (ch1 == 'X') | (ch1 == '%') | (ch1 == '='))
                    {
                        cnt = ch1.ToString();
                        // The marker is removed before parsing. For example, "12.5%" gives a rate
                        // of 12.5 with marker "%", and "3x" gives 3 with marker "x".
                        dblperc = double.Parse(type.Substring(0, type.Length - 1));
                    }
                    else
                    {
                        cnt = "#";
                        // Text with no recognised last character is parsed whole and marked "#".
                        // For example, "18" gives 18 with "#". Text such as "18a" makes
                        // double.Parse throw, and the method returns null.
                        dblperc = double.Parse(type.ToString());
                    }
                }
                else if (type.Length == 1)
                {
                    // A single character is parsed with no marker check. For example, "5" gives 5
                    // with "#", while a lone "%" makes double.Parse throw and ends in the catch.
                    dblperc = double.Parse(type);
                    cnt = "#";
                }
                else
                {
                    // Empty text gives a rate of 0 with marker "#".
                    dblperc = 0;
                    cnt = "#";
                }


                // The numbers are joined with the current culture's formatting. For example, "A"
                // in column 31, 100 in column 5, "12.5%" in column 39 and "Freight" in column 2
                // give "A,100,12.5,Freight,%".
                challan_charge = charg + "," + amt + "," + dblperc + "," + sChargDesc + "," + cnt;
                return challan_charge;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers store this null directly in ObjInvoice, because SetChargesAndTotal does
                // no check on the result.
                return null;
            }
        }

        /// <summary>
        /// Asks the user to confirm, then closes the form. In "Edit" and "View" mode it first
        /// reopens the sales return list.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Answering No leaves the form open and unchanged.
                if (MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                // Only "Edit" and "View" mode open the list. Any other SaveFlag value closes the
                // form without opening anything.
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    frmSalesReturnPharmaList ObjfrmSalesReturnAgainstChallanList = new frmSalesReturnPharmaList();
                    // The list form is given the same MDI parent, so it opens in the same
                    // container window that this form is leaving.
                    ObjfrmSalesReturnAgainstChallanList.MdiParent = this.MdiParent;
                    ObjfrmSalesReturnAgainstChallanList.Show();

                }
                // The form closes after the list is shown, whether or not the list was opened.
                this.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every change to txtInvNo. It fetches an invoice number from the data layer and
        /// puts the same result in both the invoice and challan boxes.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
          try
            {
                int InvoiceNo = 0;
                // Empty text sends 0 to the lookup instead of failing to parse.
                if (txtInvNo.Text.Length > 0)
                {
                    // Text that is not a whole number in Int32 range throws here. The catch shows
                    // the error, and both boxes keep their previous text.
                    InvoiceNo = Convert.ToInt32(txtInvNo.Text);
                }
                // The challan number is copied from the invoice box after the lookup, so the two
                // boxes always show the same value after a successful lookup.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvoiceNo);
                txtChallanNo.Text = txtInvoiceNo.Text.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// When blnGridChanged is set, runs the VAT grid calculation and then refreshes txtP and
        /// txtTotal from the last grid row. dataGridView1_CellValueChanged repeats the same steps.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
           try
            {
                // While blnGridChanged is false, moving between cells triggers no calculation and
                // leaves both text boxes as they are.
                if (blnGridChanged)
                {

                    Weldano.AmiGridView.InvoiceGridCalculateForVat(ref dataGridView1);
                    int intRows = dataGridView1.Rows.Count;
                    // The two values are read from the last row after the calculation call, taking
                    // column 28 into txtP and column 35 into txtTotal. A null in either cell
                    // throws and is caught below.
                    txtP.Text = dataGridView1[28, intRows - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, intRows - 1].Value.ToString();
                   
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the current grid row into the entry controls for editing and sets Flag to "E".
        /// This happens only for a row whose column 10 is "I" and whose column 1 has no 'T'.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow drnow = new DataGridViewRow();
                drnow = dataGridView1.CurrentRow;
                // Rows with a null or empty column 10 are skipped, and nothing changes.
                if (dataGridView1[10, drnow.Index].Value != null && dataGridView1[10, drnow.Index].Value.ToString() != "")
                {
                    // A column 1 value that contains 'T' excludes the row, even when column 10 is
                    // "I".
                    if (!(dataGridView1[1, drnow.Index].Value.ToString().Contains('T')))
                    {
                        if (dataGridView1[10, drnow.Index].Value.ToString() == "I")
                        {
                            // IntRow keeps the index of the row being edited, while GrpId and
                            // DesginId keep its parsed ids. int.Parse throws if those columns hold
                            // anything other than whole numbers.
                            IntRow = drnow.Index;
                            GrpId = int.Parse(dataGridView1[2, drnow.Index].Value.ToString());
                            String GrpNm = dataGridView1[3, drnow.Index].Value.ToString();
                            cmbGroup.Text = GrpNm.ToString();

                            int ItemId = int.Parse(dataGridView1[4, drnow.Index].Value.ToString());
                            String lstIt = dataGridView1[5, drnow.Index].Value.ToString();
                            // The item name and item id from columns 5 and 4 go into alstItem's
                            // SelText and SelId.
                            alstItem.SelText =lstIt.ToString(); 
                            alstItem.SelId = ItemId;                            

                            DesginId = int.Parse(dataGridView1[6, drnow.Index].Value.ToString());
                            String batch = dataGridView1[7, drnow.Index].Value.ToString();
                            cmbbatch.Text = dataGridView1[7, drnow.Index].Value.ToString();

                            // Packing, expiry, MRP, PTS and PTR are each copied only when their
                            // cell holds text, so an empty cell leaves the control's previous
                            // value.
                            if (dataGridView1[8, drnow.Index].Value != null && dataGridView1[8, drnow.Index].Value.ToString() != "")
                            {
                                txtPacking.Text = dataGridView1[8, drnow.Index].Value.ToString();
                            }
                            if (dataGridView1[9, drnow.Index].Value != null && dataGridView1[9, drnow.Index].Value.ToString() != "")
                            {
                                // The expiry text is parsed with Convert.ToDateTime under the
                                // current culture, and text that does not parse throws.
                                dtpExpdate.Value = Convert.ToDateTime(dataGridView1[9, drnow.Index].Value.ToString());
                            }
                            if (dataGridView1[11, drnow.Index].Value != null && dataGridView1[11, drnow.Index].Value.ToString() != "")
                            {
                                txtmrp.Text = dataGridView1[11, drnow.Index].Value.ToString();
                            }
                            if (dataGridView1[12, drnow.Index].Value != null && dataGridView1[12, drnow.Index].Value.ToString() != "")
                            {
                                txtpts.Text = dataGridView1[12, drnow.Index].Value.ToString();
                            }
                            if (dataGridView1[13, drnow.Index].Value != null && dataGridView1[13, drnow.Index].Value.ToString() != "")
                            {
                                txtptr.Text = dataGridView1[13, drnow.Index].Value.ToString();
                            }

                            // From here on the columns are copied with no null check. A null cell
                            // throws partway through, which leaves some controls updated and Flag
                            // not set to "E".
                            txtQty.Text = dataGridView1[14, drnow.Index].Value.ToString();


                            txtFreeQty.Text = dataGridView1[16, drnow.Index].Value.ToString();
                            txtRate.Text = dataGridView1[17, drnow.Index].Value.ToString();

                            txtTotalRate1.Text = dataGridView1[23, drnow.Index].Value.ToString();
                           
                            TxtDiscPer.Text = dataGridView1[18, drnow.Index].Value.ToString();
                            txtDiscAmt.Text = dataGridView1[21, drnow.Index].Value.ToString();

                            txtTotalRate1.Text = dataGridView1[23, drnow.Index].Value.ToString(); 

                            txtVatPer.Text = dataGridView1[26, drnow.Index].Value.ToString();
                            txtVatAmt.Text = dataGridView1[27, drnow.Index].Value.ToString();
                            txtTotalRate2.Text = dataGridView1[28, drnow.Index].Value.ToString();

                            txtAddTaxper.Text = dataGridView1[30, drnow.Index].Value.ToString();
                            txtAddTaxAmt.Text = dataGridView1[32, drnow.Index].Value.ToString();
                            txtTotalRate3.Text = dataGridView1[33, drnow.Index].Value.ToString();
                            txtNetAt.Text = dataGridView1[39, drnow.Index].Value.ToString();                           

                            // Flag is set only after every copy has succeeded. From this point
                            // dataGridView1_UserDeletingRow cancels every delete.
                            Flag = "E";

                        }
                    }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Double-clicking sets the add button's caption to "Edit" and then tries to load the
        /// current row into the controls.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
           try
            {
                // The caption is changed before the row checks in Fill_Controls_From_GridView, so
                // it reads "Edit" even when the row is not loaded.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same steps as dataGridView1_CurrentCellChanged, triggered by a cell value change: when
        /// blnGridChanged is set, it recalculates for VAT and refreshes txtP and txtTotal.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
         try
            {
                    if (blnGridChanged)
                    {

                        Weldano.AmiGridView.InvoiceGridCalculateForVat(ref dataGridView1);
                        int intRows = dataGridView1.Rows.Count;
                        txtP.Text = dataGridView1[28, intRows - 1].Value.ToString();
                        txtTotal.Text = dataGridView1[35, intRows - 1].Value.ToString();
                      
                    }
                }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs before the grid removes a row the user deletes. It cancels the delete while an edit
        /// is open or when the row is not an item row; otherwise it asks for confirmation in
        /// Delete_RowFrom_ItemGridView.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // While Flag is "E", left by Fill_Controls_From_GridView, every delete is refused
                // with a warning.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    // Cancelling alone keeps the row, and the row is also made visible again so it
                    // stays shown.
                    e.Row.Visible = true;
                    return;

                }
                long intRows = dataGridView1.Rows.Count;
                string lstStatus = "";

                // The row checked is the row being deleted, e.Row, so each row of a multi-row
                // selection is judged on its own.
                int row = e.Row.Index;

                // Only item rows ("I" in column 10) may be deleted; footer and other rows, and
                // rows with an empty column 10, are always kept.
                if (Convert.ToString(dataGridView1[10, row].Value) == "I")
                {
                    // lstStatus is set to "T" only for an item row, and that value alone lets the
                    // delete go on to confirmation.
                    lstStatus = "T";
                }
                if (lstStatus == "T")
                {
                    // The logged name comes from the grid's current cell, which need not be in
                    // e.Row when several rows are being deleted.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The same event args are passed on, so the confirmation step can still cancel
                    // this deletion.
                    Delete_RowFrom_ItemGridView(sender, e);

                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The End entry is written whenever confirmation was reached, including when the
                // user then declined. The cancel paths above return without it.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks the user to confirm deleting one row. On Yes it recalculates the grid when
        /// blnGridChanged is set; on No it cancels the delete and keeps the row visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // A Yes/No box offers only those two answers, so the switch covers every result.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            // The "F" calculation runs inside the deleting event, while the
                            // confirmed row is still in the grid.
                            Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;
                    case DialogResult.No:
                        // Setting Cancel stops the grid from removing the row, and making it
                        // visible keeps it on screen.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    
    }
}

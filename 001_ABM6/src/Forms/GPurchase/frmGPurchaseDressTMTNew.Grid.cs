/*
 * Keeps the purchase form's item grid in step with its order: it copies the order's charge, tax
 * and total fields into the footer rows at the end of dataGridView1, works out per-row GST from a
 * tax-inclusive figure, and reruns the grid-wide pass in AmiGridView.PurchaseGridCalculate_GST
 * after edits and deletions. The shared flag blnGridChanged decides whether a cell change starts
 * that grid-wide pass, and Calculate clears it while it writes its own cells. Deleting a row goes
 * through a status check, a confirmation, a recalculation and then a renumbering of item rows. The
 * rest handles form activation, key filtering for two text boxes, and two keyword pick lists that
 * fill the transport and delivery boxes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Collections.Generic;

using ABM_6.MDI;
using Weldano;
using ABM6_Challan;
using ABM6_Reference;
using ABM6_Item;
using LorraTor;
using ABM6_Complaint;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseDressTMTNew : System.Windows.Forms.Form
    {
        #region Calculation_Function
        /// <summary>
        /// Writes the order's stored charges, taxes and totals into the fixed block of 33 footer
        /// rows that ends the grid. Each row is addressed by its distance from the end, so the
        /// number of item rows above it does not matter. Column 3 receives a description and column
        /// 35 an amount, and each charge or tax row also passes its row index and percentage to
        /// ReversSetChargesPerc. The grid must already hold at least 33 rows; with fewer, the first
        /// index is negative and the indexer throws.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {

            #region Fill_New_Charges
            // Layout counting back from the last row: Count-33 holds TotalAmt01, Count-32 to
            // Count-28 hold charges 01 to 05, Count-27 holds TotalAmt02, and Count-26 to Count-22
            // hold taxes 01 to 05. The same pattern then repeats for the later groups. For a grid
            // of 40 rows, TotalAmt01 lands on row index 7 and charge 01 on row 8.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();
            // Subtotal rows get only an amount in column 35, and their description cell is left as
            // it was.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();

            // The second group starts here: with 40 rows, TotalAmt03 goes to row 19 and charges 06
            // to 10 fill rows 20 to 24. Taxes 06 to 10 follow after TotalAmt04 at Count-15.
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);            
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);            
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);            
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);            
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();

            // TotalAmt05 at Count-9 is followed by the last group of five charges at Count-8 to
            // Count-4.
            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();
            // The final three rows hold TotalAmt06, the round-off and the bill amount, so the bill
            // amount always sits in column 35 of the very last grid row.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
            #endregion
        }
        
        /// <summary>
        /// This function calculates the net rate, GST amounts and total amount of an item row.
        /// </summary>
        public void Calculate(int rowindex)
        {
            // Treats the row's Amount cell as a tax-inclusive figure. It divides that figure by
            // one plus the summed SGST, CGST and IGST fractions to get NetRate, then multiplies by
            // Qty for the taxable amount. From that it derives each tax amount, their sum in
            // GSTAmt and the row total in TotalAmt, rounding every stored figure to two places
            // with midpoint away from zero. Example: Amount 118 with SGST 9, CGST 9 and IGST 0
            // gives divisor 1.18 and NetRate 100. With Qty 2 the taxable amount is 200, SGST and
            // CGST are 18 each, GSTAmt is 36 and TotalAmt is 236.
            try
            {
                if (dataGridView1[(int)ABM6_Challan.Days.TRGST.NodeStatus, rowindex].Value != null)
                {
                    if (dataGridView1[(int)ABM6_Challan.Days.TRGST.NodeStatus, rowindex].Value.ToString() == "I")
                    {
                        // Cleared before any cell is written, so the CellValueChanged handler,
                        // which checks this flag, does not start the grid-wide recalculation for
                        // each value this method sets.
                        blnGridChanged = false;

                        double dblQty = 0;   // pointer to column 'qty'.
                        double Amount = 0;   // pointer to column 'amount'.
                        double dblSGSTperc = 0;
                        double dblSGSTAmt = 0;
                        double dblCGSTperc = 0;
                        double dblCGSTAmt = 0;
                        double dblIGSTPerc = 0;
                        double dblIGSTAmt = 0;
                        double dblTaxAmt = 0;
                        double dblNetValue = 0;

                        #region compute amount

                        if (dataGridView1[(int)ABM6_Challan.Days.TRGST.Qty, rowindex].Value != null && dataGridView1[(int)ABM6_Challan.Days.TRGST.Qty, rowindex].Value.ToString() != "")
                        {
                            dblQty = Convert.ToDouble(dataGridView1[(int)ABM6_Challan.Days.TRGST.Qty, rowindex].Value.ToString());
                            if (dblQty == 0)
                            {
                                dataGridView1[(int)ABM6_Challan.Days.TRGST.Qty, rowindex].Value = "1";
                            }
                        }                       

                        // These locals hold the inputs used for the net rate. The percentages are
                        // read again further down into dblSGSTperc, dblCGSTperc and dblIGSTPerc,
                        // and those copies feed the tax amounts.
                        double dblDiscount = 0, dblSgstPerc = 0, dblCgstPerc = 0, dblIgstPerc = 0;

                       
                        // The Amount cell supplies the inclusive per-unit figure that is split
                        // back into net rate and tax.
                        if (dataGridView1[(int)ABM6_Challan.Days.TRGST.Amount, rowindex].Value != null && dataGridView1[(int)ABM6_Challan.Days.TRGST.Amount, rowindex].Value.ToString() != "")
                        {
                            dblDiscount = Convert.ToDouble(dataGridView1[(int)ABM6_Challan.Days.TRGST.Amount, rowindex].Value.ToString());
                        }


                        if (dataGridView1[(int)ABM6_Challan.Days.TRGST.SgstPerc, rowindex].Value != null && dataGridView1[(int)ABM6_Challan.Days.TRGST.SgstPerc, rowindex].Value.ToString() != "")
                        {
                            dblSgstPerc = Convert.ToDouble(dataGridView1[(int)ABM6_Challan.Days.TRGST.SgstPerc, rowindex].Value.ToString());
                        }


                        if (dataGridView1[(int)ABM6_Challan.Days.TRGST.CgstPerc, rowindex].Value != null && dataGridView1[(int)ABM6_Challan.Days.TRGST.CgstPerc, rowindex].Value.ToString() != "")
                        {
                            dblCgstPerc = Convert.ToDouble(dataGridView1[(int)ABM6_Challan.Days.TRGST.CgstPerc, rowindex].Value.ToString());
                        }


                        if (dataGridView1[(int)ABM6_Challan.Days.TRGST.IgstPerc, rowindex].Value != null && dataGridView1[(int)ABM6_Challan.Days.TRGST.IgstPerc, rowindex].Value.ToString() != "")
                        {
                            dblIgstPerc = Convert.ToDouble(dataGridView1[(int)ABM6_Challan.Days.TRGST.IgstPerc, rowindex].Value.ToString());
                        }

                        double dblSGst = dblSgstPerc / 100;
                        double dblCGst = dblCgstPerc / 100;
                        double dblIGst = dblIgstPerc / 100;
                        // The divisor is one plus each percentage taken as a fraction. With all
                        // three percentage cells empty it is exactly 1, and NetRate then equals
                        // the Amount cell.
                        double dblTotStgPer= dblSGst + dblCGst + dblIGst + 1;

                        dblNetValue = dblDiscount / dblTotStgPer;
                        // NetRate is stored rounded, but the unrounded dblNetValue is what
                        // multiplies Qty on the next line. Example: Amount 100 with 18 percent
                        // total tax gives 84.7457…, displayed as 84.75. Qty 3 then gives 254.24,
                        // not 3 × 84.75 = 254.25.
                        dataGridView1[(int)ABM6_Challan.Days.TRGST.NetRate, rowindex].Value =(Math.Round(dblNetValue,2,MidpointRounding.AwayFromZero)).ToString();

                        Amount = Math.Round(dblQty * dblNetValue,2,MidpointRounding.AwayFromZero);

                        if (dataGridView1[(int)ABM6_Challan.Days.TRGST.SgstPerc, rowindex].Value != null && dataGridView1[(int)ABM6_Challan.Days.TRGST.SgstPerc, rowindex].Value.ToString() != "")
                        {
                            dblSGSTperc = Convert.ToDouble(dataGridView1[(int)ABM6_Challan.Days.TRGST.SgstPerc, rowindex].Value.ToString());
                        }

                        // Each tax amount is taken from the already rounded taxable Amount and
                        // rounded on its own. GSTAmt is therefore the sum of rounded parts, not a
                        // rounding of the combined rate.
                        dblSGSTAmt = (Amount * dblSGSTperc) / 100;
                        dblSGSTAmt = Math.Round(dblSGSTAmt, 2, MidpointRounding.AwayFromZero);
                        dataGridView1[(int)ABM6_Challan.Days.TRGST.SgstAmt, rowindex].Value = dblSGSTAmt.ToString();


                        if (dataGridView1[(int)ABM6_Challan.Days.TRGST.CgstPerc, rowindex].Value != null && dataGridView1[(int)ABM6_Challan.Days.TRGST.CgstPerc, rowindex].Value.ToString() != "")
                        {
                            dblCGSTperc = Convert.ToDouble(dataGridView1[(int)ABM6_Challan.Days.TRGST.CgstPerc, rowindex].Value.ToString());
                        }

                        dblCGSTAmt = (Amount * dblCGSTperc) / 100;
                        dblCGSTAmt = Math.Round(dblCGSTAmt, 2, MidpointRounding.AwayFromZero);
                        dataGridView1[(int)ABM6_Challan.Days.TRGST.CgstAmt, rowindex].Value = dblCGSTAmt.ToString();

                        if (dataGridView1[(int)ABM6_Challan.Days.TRGST.IgstPerc, rowindex].Value != null && dataGridView1[(int)ABM6_Challan.Days.TRGST.IgstPerc, rowindex].Value.ToString() != "")
                        {
                            dblIGSTPerc = Convert.ToDouble(dataGridView1[(int)ABM6_Challan.Days.TRGST.IgstPerc, rowindex].Value.ToString());
                        }

                        dblIGSTAmt = (Amount * dblIGSTPerc) / 100;
                        dblIGSTAmt = Math.Round(dblIGSTAmt, 2, MidpointRounding.AwayFromZero);
                        dataGridView1[(int)ABM6_Challan.Days.TRGST.IgstAmt, rowindex].Value = dblIGSTAmt.ToString();

                        dblTaxAmt = (dblSGSTAmt + dblCGSTAmt + dblIGSTAmt);
                        dblTaxAmt = Math.Round(dblTaxAmt, 2, MidpointRounding.AwayFromZero);
                        // dblNetValue is reused here for the row total, the taxable amount plus
                        // tax; its earlier value as the net rate has already been written to the
                        // grid.
                        dblNetValue = Amount + dblTaxAmt;
                        dblNetValue = Math.Round(dblNetValue, 2, MidpointRounding.AwayFromZero);
                        dataGridView1[(int)ABM6_Challan.Days.TRGST.GSTAmt, rowindex].Value = dblTaxAmt.ToString();
                        dataGridView1[(int)ABM6_Challan.Days.TRGST.TotalAmt, rowindex].Value = dblNetValue.ToString();
                        #endregion

                        // Set again once every computed cell is written, so later user edits start
                        // the grid-wide pass again.
                        blnGridChanged = true;

                    }
                }

            } 
            catch (Exception)
            {
                // no error displayed
            }
        } 
        /// <summary>
        /// this function is called whenever cell in datagridview value changed. 
        /// it recalculates the grid and shows the qty and total of the last row.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Acts only while blnGridChanged is set, which stops the handler from
                // recalculating the whole grid each time Calculate writes a cell with the flag
                // cleared.
                if (blnGridChanged)
                {
                    // A non-empty bale count is parsed into AmiGridView.BaleNo before the
                    // recalculation. int.Parse throws on text that is not numeric, and the catch
                    // below then reports it. An empty box leaves BaleNo at the value it already
                    // held.
                    if (this.txtNoOfBales.Text != null && this.txtNoOfBales.Text.ToString() != "")
                    {
                        AmiGridView.BaleNo = int.Parse(this.txtNoOfBales.Text.ToString());
                    }                    
                    // The grid goes in by reference together with the cmbRegisterd text, the
                    // reverse-charge check state and TDSRoundOffFlag. Every recalculation call in
                    // this file passes the same four arguments.
                    AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text,chkReverseCharge.Checked,TDSRoundOffFlag);
                    int RowCount = dataGridView1.Rows.Count;

                    // The two summary boxes are filled from the Qty and TotalAmt columns of the
                    // final grid row once the recalculation has run; a null value there makes
                    // ToString throw into the catch.
                    txtP.Text = dataGridView1[(int)ABM6_Challan.Days.TRGST.Qty, RowCount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[(int)ABM6_Challan.Days.TRGST.TotalAmt, RowCount - 1].Value.ToString();
                    
                }
            }
            catch (Exception ee)
            {
                // Failures are reported the same way in every handler below: one message is built
                // from the form name, the current method name, the exception message and its
                // source, then shown in a message box and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


        #region DataGridView_Function

        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~  " + " Start.");
                // Cancelling the event and forcing the row visible keeps the row in the grid while
                // an edit is in progress.
                if (Flag == "E")
                { 
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                int selectrow;
                // The row checked is the row being deleted, e.Row.
                selectrow = e.Row.Index;
                string textselect = "";
                // NodeStatus of the row being deleted must be non-null here; a null value makes
                // ToString throw into the catch.
                if (dataGridView1[(int)ABM6_Challan.Days.TRGST.NodeStatus, selectrow].Value.ToString() == "I")
                {
                    textselect = "T";
                }

                if (textselect == "T")
                {
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    // A row of any other status is kept by cancelling the event and showing the
                    // row again.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // This recalculation runs after the confirmation whether the user answered Yes or
                // No.
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text,chkReverseCharge.Checked, TDSRoundOffFlag);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~  " + " End.");
            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// this function is called on deleting grid row to ccrosscheck if user really wants to delete that row.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {

                // On Yes the event is left uncancelled, so the grid goes on to remove the row, and
                // the grid is recalculated first if blnGridChanged is set. On No the event is
                // cancelled and the row stays visible. A YesNo box can return only these two
                // results, so the switch needs no other case.
                DialogResult dr = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dr)
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {                            
                            AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
                        }
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }

            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        ///    This Function is used for give All The number in Serial wise when the Record is Deleted in between.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // Numbers item rows by their position in the whole grid, so an item's SequenceNo
                // is its zero-based row index, not a count of item rows. With a non-item row at
                // index 0, items at rows 1 and 2 get 1 and 2. Rows of other status keep the
                // SequenceNo they already had, and a null NodeStatus throws and stops the loop at
                // that row.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[(int)ABM6_Challan.Days.TRGST.NodeStatus, i].Value.ToString() == "I")
                    { dataGridView1[(int)ABM6_Challan.Days.TRGST.SequenceNo, i].Value = i; }
                }
            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// this is called after row is deleted , its major purpose is to recalled calculate function on after row delete.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // This handler runs after the grid has already removed the row. The recalculation
                // comes first and the renumbering second, so the new numbers match the rows that
                // remain.
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
                Fill_SequenceNo();
            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region Form_Events
        
        private void frmGPurchaseDressTMTNew_Activated(object sender, EventArgs e)
        {
            try
            {                
                // The Activated event fires each time the form becomes active again, so the theme,
                // user rights, AddColumns and Clear_Controls are applied again on every
                // activation, not only when the form is first shown.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~  " + " Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = this.btnCancel;

                AddColumns();

                Clear_Controls();
                
                // All three branches move focus to alstcustomerNew; only an empty cmbSales list
                // shows a message first.
                if (cmbSales.Items.Count == 1)
                {
                    alstcustomerNew.Focus();                   
                }
                else if (cmbSales.Items.Count > 1)
                {
                    alstcustomerNew.Focus();
                }
                else if (cmbSales.Items.Count == 0)
                {
                    MessageBox.Show("Create Account of Sales (GST and TAX Invoice)");
                    alstcustomerNew.Focus();
                }                
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                // cmbComm is cleared before its two entries are added, so repeated activations do
                // not stack duplicate Rate and Qty entries, and Rate becomes the selected text
                // each time.
                cmbComm.Items.Clear();
                cmbComm.Items.Add("Rate");
                cmbComm.Items.Add("Qty");
                cmbComm.Text = cmbComm.Items[0].ToString();
                // The godown label and combo are shown only when the global ShowGodown setting is
                // exactly T; any other value hides both.
                if (Program.oGlobal.ShowGodown == "T")
                {
                    lblGodown.Visible = true;
                    cmbGoDown.Visible = true;
                }
                else
                {
                    lblGodown.Visible = false;
                    cmbGoDown.Visible = false;                    
                }
                
                
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~  " + " End.");

            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        #endregion      
        
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The box goes in by reference with the event args, so KeyPressValidation can read
                // the box and act on this key press.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same filtering as the pieces box, applied to txtRate.
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem SelItem;

                // Builds a pick list from keyword group 12. Each Keyword becomes an AmisysItem of
                // its KeyValue and its GrpNo converted to Int64, and the dialog is shown modally.
                // The dialog's SelItem text is then copied into txtTransport.
                frmList dlg= new frmList();
                dlg.strKeyCode = "Transport";

                dlg.Text = "Transport";
                dlg.intKeyNo = 12;
                
                List<Keyword> ObjKeyworda = new List<Keyword>();
                ObjKeyworda = Program.ObjKeywordDL.FillList(12);
                var Myitems = new List<AmisysItem>();               
                
                for (int i = 0; i < ObjKeyworda.Count; i++)
                {
                    // Convert.ToInt64 throws on a GrpNo that is not numeric, which stops building
                    // the list and goes to the catch before the dialog is shown.
                    Myitems.Add(new AmisysItem(ObjKeyworda[i].KeyValue__Z_KeyValue, Convert.ToInt64(ObjKeyworda[i].GrpNo__Z_GrpNo)));
                }

                dlg.Myitems = Myitems;

                // The dialog is placed from the text box's Location, which is relative to its
                // parent container, moved 20 pixels to the right, at a fixed 320 by 350 size.
                dlg.X_Axis = txtTransport.Location.X + 20;
                dlg.Y_Axis = txtTransport.Location.Y;
                dlg.W_Width = 320;
                dlg.H_Height = 350;

                dlg.ShowDialog();


                SelItem = dlg.SelItem;
                
                // Runs only after ShowDialog returns, and overwrites the box with whatever the
                // dialog reports as selected.
                txtTransport.Text = SelItem.Text;
            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem SelItem;

                // Follows the same pattern as the transport button, using keyword group 11 and
                // txtDeliveryAt as both the anchor for the dialog and the box that receives the
                // choice.
                frmList dlg = new frmList();
                dlg.strKeyCode = "DeliveryAt";             
                dlg.intKeyNo = 11;
                List<Keyword> ObjKeyworda = new List<Keyword>();
                ObjKeyworda = Program.ObjKeywordDL.FillList(11);
                var Myitems = new List<AmisysItem>();

                

                for (int i = 0; i < ObjKeyworda.Count; i++)
                {
                    Myitems.Add(new AmisysItem(ObjKeyworda[i].KeyValue__Z_KeyValue, Convert.ToInt64(ObjKeyworda[i].GrpNo__Z_GrpNo)));
                }

                dlg.Myitems = Myitems;

                // The dialog is offset 20 pixels right of the delivery box at the same fixed 320
                // by 350 size as the transport list.
                dlg.X_Axis = txtDeliveryAt.Location.X + 20;
                dlg.Y_Axis = txtDeliveryAt.Location.Y;
                dlg.W_Width = 320;
                dlg.H_Height = 350;

                dlg.ShowDialog();


                SelItem = dlg.SelItem;

                txtDeliveryAt.Text = SelItem.Text;
            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

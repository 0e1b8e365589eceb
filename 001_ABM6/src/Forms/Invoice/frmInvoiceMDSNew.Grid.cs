/*
 * Copies an order's charges, taxes and totals into a fixed block of footer rows at the bottom of
 * an invoice grid, and recalculates line items when cells change. A cell edit runs Calculate for
 * that row, then Weldano.AmiGridView.InvoiceGridCalculate for the whole grid, then copies two
 * cells of the last row into txtP and txtTotal. This only happens while blnGridChanged is true,
 * and the Activated handler sets that flag as its last step. Row deletion is allowed only for rows
 * whose column 10 is "I", only outside edit mode and only after confirmation, and afterwards
 * column 0 is renumbered. Each handler that has a catch block shows the error and writes it to the
 * exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_Challan.Defination;
using ABM6_Account.Defination;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMDSNew : System.Windows.Forms.Form
    {
        #region Challan Defination Related Right
        /// <summary>
        /// Writes the order's footer values by counting back from Rows.Count, so the last 33 rows
        /// form a fixed layout. From the top: Count-33 is TotalAmt01, -32..-28 are charges 1-5, -27
        /// is TotalAmt02, -26..-22 are taxes 1-5, -21 is TotalAmt03, -20..-16 are charges 6-10, -15
        /// is TotalAmt04, -14..-10 are taxes 6-10, -9 is TotalAmt05, -8..-4 are charges 11-15, -3
        /// is TotalAmt06, -2 is the round-off and -1 is the bill amount. With 40 rows, charge 01
        /// lands on row 8. With fewer than 33 rows an index goes negative, and the grid indexer
        /// throws; this method has no catch block.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Subtotal rows such as this one get only an amount in column 35, with no description
            // or percent.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();

            // Each charge or tax row gets its description in column 3, its percent through
            // ReversSetChargesPerc with the same row index, and its amount in column 35.
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 32), ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 31), ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 30), ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 29), ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 28), ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();

            // TotalAmt02 sits between the first charge block and the first tax block, in the same
            // column 35 as the line amounts.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString(); ;

            // Tax
            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 26), ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 25), ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 24), ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 23), ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 22), ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString(); ;

            // Charges
            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 20), ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 19), ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 18), ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 17), ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 16), ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString(); ;

            // Tax 2
            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 14), ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 13), ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 12), ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 11), ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 10), ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString(); ;

            // Charges 2
            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 8), ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 7), ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 6), ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 5), ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 4), ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString(); ;

            // The round-off and the bill amount are the last two rows, so column 35 of the last
            // row holds the bill amount.
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString(); ;
        }

        #endregion

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Recalculates after any cell edit, but only while blnGridChanged is true. While the flag
        /// is false, edits and programmatic cell writes change values without recalculating.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    // The row's derived cells are updated first, so the whole-grid pass receives
                    // the grid with this row already recomputed.
                    Calculate(e.RowIndex);
                    // In Edit mode the grid pass gets EditDirectFlag; in every other SaveFlag
                    // state it gets DirectFlag.
                    if (SaveFlag == "Edit")
                    {
                        Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);
                    }
                    else
                    {
                        Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, DirectFlag);
                    }
                  
                    //Rec Count
                    int RecCount = dataGridView1.Rows.Count;
                    // Column 28 of the last row goes to txtP and column 35 to txtTotal. A null
                    // Value there throws NullReferenceException, which the catch below reports.
                    txtP.Text = dataGridView1[28, RecCount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, RecCount - 1].Value.ToString();
                }
            }

            catch (Exception ex)
            {
                // The error text joins the form name, the current method's name (found through
                // reflection), the message and the source. It is shown to the user and then
                // written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recomputes one line item from its input cells: column 11 is the quantity, 13 the rate,
        /// 16 the discount percent, and 19 and 21 the two VAT percents. A null or empty input
        /// counts as 0. It writes column 28 (a copy of column 11), 15 (amount), 17 (discount
        /// amount), 18 (net), 20 and 22 (the two VAT amounts) and 34 (total per unit). For example,
        /// 10 × 20 = 200, a 10% discount is 20, so net is 180; VAT at 5% is 9 and VAT2 at 2.5% is
        /// 4.5, giving 193.5, and 193.5 / 10 = 19.35 goes to column 34.
        /// </summary>
        public void Calculate(int rowindex)
        {
            try
            {
                double PcsHour = 0;
                double RateQty = 0;
                double Amt = 0;
                double Disc = 0;
                double DiscAmt = 0;
                double NetAmt = 0;
                double VATAmt = 0;
                double VATPerc = 0;
                double VATAmt2 = 0;
                double VATPerc2 = 0;
                double TVAmt = 0;
                double P = 0;

                if (dataGridView1[11, rowindex].Value != null && dataGridView1[11, rowindex].Value.ToString() != "")
                {
                    PcsHour = Convert.ToDouble(dataGridView1[11, rowindex].Value.ToString());
                    dataGridView1[28, rowindex].Value = PcsHour.ToString();
                }
                if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                {
                    RateQty = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                }
                // Amount and discount use Math.Round's default to-even rule, while the VAT amounts
                // use AwayFromZero. So 0.125 rounds to 0.12 here but to 0.13 for VAT.
                Amt = Math.Round((PcsHour * RateQty),2);
                dataGridView1[15, rowindex].Value = Amt.ToString();
                if (dataGridView1[16, rowindex].Value != null && dataGridView1[16, rowindex].Value.ToString() != "")
                {
                    Disc = Convert.ToDouble(dataGridView1[16, rowindex].Value.ToString());
                }
                DiscAmt = ((Amt *Disc)/100);
                DiscAmt = Math.Round(DiscAmt, 2);
                dataGridView1[17, rowindex].Value = DiscAmt.ToString();
                // Net is not rounded again. It is the difference of two values that are already
                // rounded to two places.
                NetAmt = Amt - DiscAmt;

                dataGridView1[18, rowindex].Value = NetAmt.ToString();
                if (dataGridView1[19, rowindex].Value != null && dataGridView1[19, rowindex].Value.ToString() != "")
                {
                    VATPerc = Convert.ToDouble(dataGridView1[19, rowindex].Value.ToString());
                }
                VATAmt = ((NetAmt * VATPerc) / 100);
                VATAmt = Math.Round(VATAmt, 2, MidpointRounding.AwayFromZero);
                dataGridView1[20, rowindex].Value = VATAmt.ToString(); 

                if (dataGridView1[21, rowindex].Value != null && dataGridView1[21, rowindex].Value.ToString() != "")
                {
                    VATPerc2 = Convert.ToDouble(dataGridView1[21, rowindex].Value.ToString());
                }
                VATAmt2 = ((NetAmt * VATPerc2) / 100);
                VATAmt2 = Math.Round(VATAmt2, 2, MidpointRounding.AwayFromZero);
                dataGridView1[22, rowindex].Value = VATAmt2.ToString();
                // The line total adds both VAT amounts to net, and they are computed side by side
                // on the same net, not one on top of the other.
                TVAmt = NetAmt + VATAmt + VATAmt2;

                // Dividing doubles by zero does not throw. 0/0 gives NaN, which fails the test
                // below, and a positive total over a zero quantity gives positive infinity, which
                // passes it.
                P = TVAmt / PcsHour;
                // Column 34 is written only for a positive result; otherwise it keeps whatever
                // value it had.
                if (P > 0)
                {
                    dataGridView1[34, rowindex].Value = P.ToString();
                }
            }

            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs before the grid removes a row the user is deleting. Setting e.Cancel keeps the row,
        /// and Visible is set back to true on each cancel path. When Flag is "E", deletion is
        /// refused outright.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                if (Flag == "E")
                {
                    System.Windows.Forms.MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.",
                        "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                else
                {
                    // Only rows whose column 10 is "I" count as deletable; every other row,
                    // including the footer rows, is kept. A null in column 10 throws, and the
                    // catch reports it.
                    int LineNo = e.Row.Index;
                    string LineType = "";
                    if (dataGridView1[10, LineNo].Value.ToString() == "I")
                    {
                        LineType = "T";
                    }
                    if (LineType == "T")
                    {
                        // Logs the formatted value of the grid's current cell, not a cell read
                        // from e.Row.
                        Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + this.dataGridView1.CurrentCell.FormattedValue.ToString());
                        Delete_RowFrom_ItemGridView(sender, e);
                    }
                    else
                    {
                        e.Cancel = true;
                        e.Row.Visible = true;
                        return;
                    }
                }
                // The End log entry is reached only when the row is passed on for deletion; both
                // cancel paths return before it.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks the user to confirm. On Yes, e.Cancel stays false, so the deletion goes ahead, and
        /// when blnGridChanged is true the grid totals are recomputed with "F". That recalculation
        /// runs inside the deleting event, while the row is still in the grid.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (System.Windows.Forms.MessageBox.Show("Are You sure want to delete This Record",
                        "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged == true)
                        {
                            Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;

                    // On No the deletion is cancelled and the row is shown again. The if always
                    // succeeds, because Cancel was set on the line before it.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets column 0 of each row whose column 10 is "I" to that row's grid index, so the
        /// numbers are positions and not a running count. If row 0 is not an item row, items at
        /// rows 1 and 2 get 1 and 2. A null in column 10 throws and stops the loop part way.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long RecCount = dataGridView1.Rows.Count;

                for (int rowindex = 0; rowindex < RecCount; rowindex++)
                {
                    if (dataGridView1[10, rowindex].Value.ToString() == "I")
                    {
                        dataGridView1[0, rowindex].Value = rowindex;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs after the row is gone, so the renumbering sees the rows in their new positions.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Records that the one-time setup in the Activated handler has finished. It is set only
        /// after every setup step succeeds.
        /// </summary>
        private bool blnActivatedInitDone = false;

        /// <summary>
        /// This runs on every activation, not only the first one. The grid columns, controls and
        /// combos are built on the first activation only.
        /// </summary>
        private void frmInvoiceMDSNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                // The theme and the user-rights state are applied again on every activation, along
                // with the cancel button.
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                if (!blnActivatedInitDone)
                {
                    AddColumns();
                    Clear_Controls();
                    Fill_CmbTaxType1();
                    Fill_ComboItemGrp();
                    fill_comboRateList();
                    // The PrintPriview key defaults to "T". Only the exact string "T" checks the
                    // preview box, and any other value, including "t", clears it.
                    string PrintPriviewFlg = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                    if (PrintPriviewFlg == "T")
                    {
                        chkPrintPreview.Checked = true;
                    }
                    else
                    {
                        chkPrintPreview.Checked = false;
                    }
                    cmbComm.Items.Clear();
                    cmbComm.Items.Add("Rate");
                    cmbComm.Items.Add("Qty");
                    // The commission combo starts at "Rate".
                    cmbComm.Text = cmbComm.Items[0].ToString();
                    // If any setup step throws before this line, the flag stays false and the
                    // whole setup runs again on the next activation.
                    blnActivatedInitDone = true;
                }
                // custmoreFlag is read on every activation and matters only when SaveFlag is not
                // "New". "T" locks the customer selector; either way focus goes to txtLrNo.
                string CustmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if(SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else
                {
                    if (CustmoreFlag == "T")
                    {
                        alstcustomerNew.Enabled = false;
                        txtLrNo.Focus();
                    }
                    else
                    {
                        alstcustomerNew.Enabled = true;
                        txtLrNo.Focus();
                    }
                }
              
                // Both summary boxes are made editable and restyled on each activation, and a new
                // Font object is created each time.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
                // This is the last step of the try block, so grid recalculation stays as it was if
                // anything above throws. If the form is activated more than once, the flag is set
                // to true again each time.
                blnGridChanged = true;
           }
           
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes this text box by ref, together with the key event, to KeyPressValidation;
        /// txtRate's handler does the same with txtRate.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstcustomerNew_Load(object sender, EventArgs e)
        {

        }
        private void alstAgent_Load(object sender, EventArgs e)
        {

        }

        private void gbContainer_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds the picker's entries from keyword list 12. Each entry pairs the keyword value
        /// with its group number. The modal picker opens 20 px to the right of txtTransport at 320
        /// × 350, and the chosen item's text goes into the box. If SelItem is null when the dialog
        /// closes, reading its Text throws, and the catch reports it.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                ABM_6.MDI.frmList obj = new ABM_6.MDI.frmList();
                obj.strKeyCode = "Transport"; obj.Text = "Transport"; obj.intKeyNo = 12;
                // The new empty list is replaced at once by the result of FillList(12).
                List<ABM6_Item.Keyword> _lstKeyword = new List<ABM6_Item.Keyword>(); _lstKeyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> lstitems = new List<AmisysItem>();
                for (int i = 0; i < _lstKeyword.Count; i++) { lstitems.Add(new AmisysItem(_lstKeyword[i].KeyValue__Z_KeyValue, _lstKeyword[i].GrpNo__Z_GrpNo)); }
                obj.Myitems = lstitems; obj.X_Axis = this.txtTransport.Location.X + 20; obj.Y_Axis = this.txtTransport.Location.Y;
                obj.W_Width = 320; obj.H_Height = 350;
                obj.ShowDialog();
                SelItem = obj.SelItem;
                this.txtTransport.Text = SelItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Follows the same steps as the Transport picker, using keyword list 11 and txtDeliveryAt,
        /// but it leaves the picker's caption unset.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                ABM_6.MDI.frmList obj = new ABM_6.MDI.frmList();
                obj.strKeyCode = "DeliveryAt"; obj.intKeyNo = 11;
                List<ABM6_Item.Keyword> _lstKeyword = new List<ABM6_Item.Keyword>(); _lstKeyword = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> lstitems = new List<AmisysItem>();
                for (int i = 0; i < _lstKeyword.Count; i++) { lstitems.Add(new AmisysItem(_lstKeyword[i].KeyValue__Z_KeyValue, _lstKeyword[i].GrpNo__Z_GrpNo)); }
                obj.Myitems = lstitems;
                obj.X_Axis = this.txtDeliveryAt.Location.X + 20; obj.Y_Axis = this.txtDeliveryAt.Location.Y; obj.W_Width = 320; obj.H_Height = 350;
                obj.ShowDialog();
                SelItem = obj.SelItem;
                this.txtDeliveryAt.Text = SelItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Calls Focus on the box that is already receiving focus.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selects the whole challan number on entry, so typing replaces it instead of adding to
        /// it.
        /// </summary>
        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

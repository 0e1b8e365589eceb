/*
 * Keeps the invoice grid dataGridView1 in step with the form. It loads the selected item row into
 * the edit controls, confirms row deletion and recalculates, renumbers item rows, and writes the
 * stored charge, tax and total values into the grid's trailing rows. Column 10 tells item rows
 * ("I") apart from charge rows. The fixed block of charge and total rows is addressed by offsets
 * from Rows.Count, so those 33 rows must be the last rows in the grid. Each method catches its own
 * exceptions, shows the message built in the shared LogMessage field, and writes it to the
 * exception log.
 */
using System;
using System.Windows.Forms;
using ABM_6.Properties;
using Weldano;
using System.Reflection;
using CrystalDecisions.Windows.Forms;
using ABM6_Item.Defination;
using ObbeNix;
using ABM6_Invoice;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseBELSAREXNew : Form
    {
        /// <summary>
        /// Copies the current grid row into the item controls, but only when its TransType cell
        /// holds "I". Empty, null or charge rows leave the controls, IntRow and Flag untouched.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
              

                // The new row is replaced by CurrentRow at once. If no row is current, dgr.Index
                // throws, and the catch below reports it.
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = dataGridView1.CurrentRow;
                if (dataGridView1[10, dgr.Index].Value != null && dataGridView1[10, dgr.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, dgr.Index].Value.ToString() == "I")                    //10 is  TransType  in datagridveiew,// Where 'I' is item if not then Charges
                    {
                        // Sets IntRow before any parsing, so it changes even if a later cell fails
                        // to convert.
                        IntRow = dgr.Index;

                        // int.Parse throws on an empty or non-numeric cell. The controls assigned
                        // after this point then keep their previous contents.
                        int ItemId = int.Parse(dataGridView1[4, dgr.Index].Value.ToString());
                        string ItemName = dataGridView1[5, dgr.Index].Value.ToString();
                        alstItem.SelText = ItemName.ToString();
                        alstItem.SelId = ItemId;
                        txtItemRemarks.Text = dataGridView1[6, dgr.Index].Value.ToString();
                        txtPcs.Text = dataGridView1[7, dgr.Index].Value.ToString();

                        // Column 28 is what txtPcs ends up showing, because it replaces the column
                        // 7 value written just above.
                        txtPcs.Text = dataGridView1[28, dgr.Index].Value.ToString();

                        txtRate.Text = dataGridView1[34, dgr.Index].Value.ToString();

                        // Appends to LogMessage rather than resetting it, so text from earlier
                        // calls stays in front.
                        LogMessage = LogMessage + " Pcs : " + txtPcs.Text.ToString() + " Rate : " + txtRate.Text.ToString();

                        // Flag changes only on this full path. A failure in any earlier cell read
                        // leaves it as it was.
                        Flag = "E";

                    }
                }
            }
            catch (Exception ex)
            {
                // Replaces LogMessage with the form name, the current method name, and the
                // exception message and source. It then shows the same text and passes it to the
                // shared exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles a row-deleting event by asking the user to confirm. Yes lets the grid go on
        /// removing the row. No cancels the removal, so the row stays in the grid.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {

                DialogResult dr = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dr)
                {
                    case DialogResult.Yes:
                        // When blnGridChanged is false, the row is still removed but no
                        // recalculation is queued.
                        if (blnGridChanged)
                        {

                            //*****************************Now Calculate
                            // Posted so it runs after the grid has removed the row.
                            this.BeginInvoke(new Action(() => AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F")));

                        }
                        break;
                    case DialogResult.No:
                        // Setting Cancel stops the grid from deleting the row that raised the
                        // event.
                        e.Cancel = true;
                        // Cancel was set just above, so this test always passes and the row is
                        // always made visible again.
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes each item row's grid index into column 0. The sequence is the row's position, not
        /// a count of item rows. For example, item rows at indexes 0, 1 and 3 get 0, 1 and 3, and
        /// the charge row at index 2 is left unnumbered.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {


                for (int lngGV_Row = 0; lngGV_Row < dataGridView1.Rows.Count; lngGV_Row++)
                {
                    // A null TransType cell makes ToString throw. Rows before it keep their new
                    // numbers, and rows after it are not renumbered.
                    if (dataGridView1[10, lngGV_Row].Value.ToString() == "I") //10 is  TransType  in datagridveiew// Where 'I' is item if not then Charges
                    {
                        dataGridView1[0, lngGV_Row].Value = lngGV_Row;//Seqno =lngGV_Row
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Moves keyboard focus to the item selector. Any exception is reported the same way as in
        /// the other methods.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits a five-field comma-separated string and writes the fields into row intRow. For
        /// example, "A,5.50,B,C,#" gives column 31 = "A", column 5 = "5.5", column 34 = "B" and
        /// column 2 = "C". The last field "#" means column 34 stays "B". All parsing happens before
        /// any cell is written, so bad input leaves the row unchanged.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strChargesPerc = "";
                strChargesPerc = strPerc;
                // With no comma left, IndexOf returns -1 and Substring(0, -1) throws
                // ArgumentOutOfRangeException. So a string with fewer than four commas writes
                // nothing.
                string strPerc0 = strChargesPerc.Substring(0, strChargesPerc.IndexOf(','));
                // The length subtracts the taken field plus its comma, which keeps exactly the
                // text after that comma. For example, "A,5.50,B,C,#" becomes "5.50,B,C,#".
                strChargesPerc = strChargesPerc.Substring(strChargesPerc.IndexOf(',') + 1, strChargesPerc.Length - (strPerc0.Length + 1));

                string strPerc1 = strChargesPerc.Substring(0, strChargesPerc.IndexOf(','));
                strChargesPerc = strChargesPerc.Substring(strChargesPerc.IndexOf(',') + 1, strChargesPerc.Length - (strPerc1.Length + 1));
                double dblPerc1 = Convert.ToDouble(strPerc1);

                string strPerc2 = strChargesPerc.Substring(0, strChargesPerc.IndexOf(','));
                strChargesPerc = strChargesPerc.Substring(strChargesPerc.IndexOf(',') + 1, strChargesPerc.Length - (strPerc2.Length + 1));

                string strPerc3 = strChargesPerc.Substring(0, strChargesPerc.IndexOf(','));
                strChargesPerc = strChargesPerc.Substring(strChargesPerc.IndexOf(',') + 1, strChargesPerc.Length - (strPerc3.Length + 1));

                // The fifth field is whatever is left after the fourth comma, so any further
                // commas stay inside it.
                string strPerc4 = strChargesPerc;

                dataGridView1[31, intRow].Value = strPerc0;
                // Writing back dblPerc1.ToString() normalises the number's text. For example,
                // "5.50" becomes "5.5" and "05" becomes "5".
                dataGridView1[5, intRow].Value = dblPerc1.ToString();
                // Column 34 is written again in the branch below, so the branch decides its final
                // value.
                dataGridView1[34, intRow].Value = strPerc2;
                dataGridView1[2, intRow].Value = strPerc3;
                // "#" means no suffix. Any other fifth field is appended, so "B" with "X" gives
                // "BX".
                if (strPerc4 == "#")
                {
                    dataGridView1[34, intRow].Value = strPerc2;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strPerc2 + strPerc4;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Fills the last 33 grid rows from ObjInvoice in this order: a total row; a group of five
        /// charges or taxes; another total; and so on, ending with a sixth total, round-off and
        /// bill amount. In each charge or tax row, column 3 gets the description,
        /// ReversSetChargesPerc splits the stored percentage string, and column 35 gets the amount.
        /// Total rows fill only column 35.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // With fewer than 33 rows the index goes negative and the indexer throws. Rows
                // written before that point keep their values.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc catches and shows its own errors. A bad percentage string
                // raises a message box, but filling carries on with the amount and the rows below.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();


                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                // Subtotal after charges 1 to 5, written only to the amount column.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                // The first tax group, taxes 1 to 5, occupies Rows.Count-26 to Rows.Count-22.
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                // Subtotal after taxes 1 to 5.
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                // The second charge group, charges 6 to 10, occupies Rows.Count-20 to
                // Rows.Count-16.
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                // Subtotal after charges 6 to 10.
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                // The second tax group, taxes 6 to 10, occupies Rows.Count-14 to Rows.Count-10.
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                // Subtotal after taxes 6 to 10.
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                // The last charge group, charges 11 to 15, occupies Rows.Count-8 to Rows.Count-4.
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                // The final three rows are the sixth total, the round-off amount and the bill
                // amount. The bill amount is always in the grid's last row.
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // A null ObjInvoice property makes its ToString throw here. The remaining rows
                // below it are then left unfilled.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

/*
 * Moves purchase invoice data between the item grid dataGridView1 and the form's entry controls,
 * sharing form fields such as LogMessage, IntRow, GrpId, Flag and ObjInvoice.
 * Fill_Controls_From_GridView copies the current item row into the editors,
 * Delete_RowFrom_ItemGridView confirms a user row deletion and queues a grid recalculation, and
 * Fill_SequenceNo numbers the item rows. FillSetChargesAndTotal writes the invoice object's
 * totals, charges, taxes, round-off and bill amount into a fixed block of rows at the bottom of
 * the grid, and it splits each charge or tax's comma-separated percentage string through
 * ReversSetChargesPerc. Each method catches its own exceptions, shows and logs a message built
 * from the form and method name, and returns without rethrowing.
 */
using System;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using IxveRix;
using System.Reflection;
using System.Linq;
using MySql.Data.MySqlClient;
using ABM6_Reference.Defination;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewLump : Form
    {
        /// <summary>
        /// Loads the editors only when column 10 of the current row is "I" and column 1 has no 'T';
        /// any other row leaves the controls, IntRow and Flag untouched. If there is no current
        /// row, row.Index throws and the catch block reports it.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;

                // The null check and the empty check guard only column 10. A null in column 1 or
                // in any column read below raises an exception, which the catch block reports.
                if (dataGridView1[10, row.Index].Value != null)
                {
                    if (dataGridView1[10, row.Index].Value.ToString() != "")
                    {
                        if (dataGridView1[1, row.Index].Value.ToString().Contains('T') == false)
                        {
                            if (dataGridView1[10, row.Index].Value.ToString() == "I")
                            {
                                // IntRow is set before any parsing, so it already holds this row's
                                // index even if a later int.Parse fails and leaves the controls
                                // partly filled.
                                IntRow = row.Index;
                                // Column 2 must hold an integer group id. A non-numeric value
                                // throws FormatException, which stops the copy before cmbGroup is
                                // set.
                                GrpId = int.Parse(dataGridView1[2, row.Index].Value.ToString());
                                string GroupName = "";
                                GroupName = dataGridView1[3, row.Index].Value.ToString();
                                cmbGroup.Text = GroupName.ToString();
                                // The item list control receives both the group name and id here,
                                // and the item text and id just below, so its selection matches
                                // the grid row.
                                alstItem.SelGroup = GroupName.ToString();
                                alstItem.SelGroupId = GrpId;
                                int ItemId = int.Parse(dataGridView1[4, row.Index].Value.ToString());
                                string Item = dataGridView1[5, row.Index].Value.ToString();
                                alstItem.SelText = Item.ToString();
                                alstItem.SelId = ItemId;
                                // Columns 23, 28, 29, 31 and 34 feed the bale number, pieces,
                                // meters, unit and rate editors in that order.
                                txtTrnasBaleNo.Text = dataGridView1[23, row.Index].Value.ToString();
                                txtPcs.Text = dataGridView1[28, row.Index].Value.ToString();
                                txtMeterQty.Text = dataGridView1[29, row.Index].Value.ToString();
                                string PcsMtrs = dataGridView1[31, row.Index].Value.ToString();
                                // Only the code "P" maps to "PCS"; any other value in column 31,
                                // including an empty string, shows "MTRS".
                                if (PcsMtrs == "P")
                                {
                                    cmbPCSMtrs.Text = "PCS";
                                }
                                else
                                {
                                    cmbPCSMtrs.Text = "MTRS";
                                }
                                txtRate.Text = dataGridView1[34, row.Index].Value.ToString();
                                // Pieces and rate are appended to LogMessage, not assigned, so the
                                // text keeps any earlier content until an error handler overwrites
                                // it.
                                LogMessage = LogMessage + " Pcs : " + txtPcs.Text.ToString() + " Rate : " + txtRate.Text.ToString() + "";
                                // Flag becomes "E" only after every field above has been copied
                                // without an exception.
                                Flag = "E";
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Builds "Err ~ <form> ~ <method>() : <message> Source : <source>" and replaces
                // LogMessage. It shows the text and writes it to the exception log, and then the
                // method returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Has the signature of a DataGridView row-deleting handler and runs before the row is
        /// removed. Answering Yes lets the deletion go ahead, and answering No cancels it and keeps
        /// the row visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(Object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult dlgRes;

                dlgRes = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (dlgRes)
                {
                    case DialogResult.Yes:
                        // The recalculation runs only when blnGridChanged is true. Otherwise the
                        // row is removed without recomputing the grid.
                        if (blnGridChanged == true)
                        {
                            // BeginInvoke posts the recalculation to the message queue, so it runs
                            // after this handler returns and the grid has removed the row. A
                            // direct call here would still count the row being deleted.
                            this.BeginInvoke(new MethodInvoker(() => AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F")));
                        }
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }

                        break;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        public void Fill_SequenceNo()
        {
            try
            {
                long rows = dataGridView1.Rows.Count;

                for (int i = 0; i < rows; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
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

        /// <summary>
        /// Puts keyboard focus on the item list control.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits strPerc of the form "code,rate,amount,id,uom" into five fields. The code goes to
        /// column 31, the rate to column 5, the amount to column 34 and the id to column 2. For
        /// example, "P,18.50,250,7,#" writes "P", "18.5", "250" and "7", and "P,18,250,7,KG" writes
        /// "250KG" into column 34. With fewer than four commas, IndexOf returns -1 and Substring
        /// throws. The exception is reported here and is not passed to the caller.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string TaxChar = "";

                TaxChar = strPerc;
                // Each pair of lines takes the text before the first comma and then drops it
                // together with that comma. The field's length equals IndexOf(','), so the second
                // Substring keeps exactly the rest of the string.
                string ChrgPa = TaxChar.Substring(0, TaxChar.IndexOf(','));
                TaxChar = TaxChar.Substring(TaxChar.IndexOf(',') + 1, TaxChar.Length - ChrgPa.Length - 1);

                string strVauleRate = TaxChar.Substring(0, TaxChar.IndexOf(','));
                TaxChar = TaxChar.Substring(TaxChar.IndexOf(',') + 1, TaxChar.Length - strVauleRate.Length - 1);

                double strChrgRate = Convert.ToDouble(strVauleRate);

                string strVauleAmt = TaxChar.Substring(0, TaxChar.IndexOf(','));
                TaxChar = TaxChar.Substring(TaxChar.IndexOf(',') + 1, TaxChar.Length - strVauleAmt.Length - 1);

                string strVauleTTlId = TaxChar.Substring(0, TaxChar.IndexOf(','));
                TaxChar = TaxChar.Substring(TaxChar.IndexOf(',') + 1, TaxChar.Length - strVauleTTlId.Length - 1);

                // Everything after the fourth comma becomes the unit, even if it contains further
                // commas.
                string strUOM = "";
                strUOM = TaxChar;

                dataGridView1[31, intRow].Value = ChrgPa;
                dataGridView1[5, intRow].Value = strChrgRate.ToString();
                dataGridView1[34, intRow].Value = strVauleAmt;
                dataGridView1[2, intRow].Value = strVauleTTlId;
                // "#" means no unit, so the bare amount is kept. Any other text is appended
                // directly, with no separator.
                if (strUOM == "#")
                {
                    dataGridView1[34, intRow].Value = strVauleAmt;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strVauleAmt + strUOM;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Treats the last 33 grid rows as a fixed footer addressed from the bottom, where
        /// Rows.Count - 33 is the first footer row and Rows.Count - 1 is the last. Charge and tax
        /// rows get a description in column 3, parsed percentage fields and an amount in column 35,
        /// while total rows get only column 35. With fewer than 33 rows, the negative index throws
        /// and nothing is written. A failure inside ReversSetChargesPerc is reported there and the
        /// fill goes on, but a null description stops all rows below it.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {

                // The first subtotal sits just above the first block of five charges.
                dataGridView1[35, (dataGridView1.Rows.Count) - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                //IM_Charges01Desc
                dataGridView1[3, (dataGridView1.Rows.Count) - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // The description is written before the parse because the parsed fields go to
                // other columns (31, 5, 34 and 2) of the same row. The amount in column 35 is
                // written after it.
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[35, (dataGridView1.Rows.Count) - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                //IM_Charges02Desc
                dataGridView1[3, (dataGridView1.Rows.Count) - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, (dataGridView1.Rows.Count) - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                //IM_Charges03Desc
                dataGridView1[3, (dataGridView1.Rows.Count) - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, (dataGridView1.Rows.Count) - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                //IM_Charges04Desc
                dataGridView1[3, (dataGridView1.Rows.Count) - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, (dataGridView1.Rows.Count) - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                //IM_Charges05Desc
                dataGridView1[3, (dataGridView1.Rows.Count) - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, (dataGridView1.Rows.Count) - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                // Total02

                dataGridView1[35, (dataGridView1.Rows.Count) - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                //IM_Tax01Desc
                dataGridView1[3, (dataGridView1.Rows.Count) - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                // Taxes 1 to 5 use the same description, percentage and amount pattern as the
                // charges, in rows Rows.Count - 26 down to Rows.Count - 22.
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, (dataGridView1.Rows.Count) - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                //IM_Tax02Desc
                dataGridView1[3, (dataGridView1.Rows.Count) - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, (dataGridView1.Rows.Count) - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                //IM_Tax03Desc
                dataGridView1[3, (dataGridView1.Rows.Count) - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, (dataGridView1.Rows.Count) - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                //IM_Tax04Desc
                dataGridView1[3, (dataGridView1.Rows.Count) - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, (dataGridView1.Rows.Count) - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                //IM_Tax05Desc
                dataGridView1[3, (dataGridView1.Rows.Count) - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, (dataGridView1.Rows.Count) - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                // TotalAmnt03

                dataGridView1[35, (dataGridView1.Rows.Count) - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                // Charges 6 to 10 fill rows Rows.Count - 20 to Rows.Count - 16.
                dataGridView1[3, (dataGridView1.Rows.Count) - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, (dataGridView1.Rows.Count) - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count) - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, (dataGridView1.Rows.Count) - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count) - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, (dataGridView1.Rows.Count) - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count) - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, (dataGridView1.Rows.Count) - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count) - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, (dataGridView1.Rows.Count) - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                // The fourth subtotal comes between charges 6 to 10 and taxes 6 to 10.
                dataGridView1[35, (dataGridView1.Rows.Count) - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                // Taxes 6 to 10 fill rows Rows.Count - 14 to Rows.Count - 10. Their description
                // properties are read under lower-case names.
                dataGridView1[3, (dataGridView1.Rows.Count) - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, (dataGridView1.Rows.Count) - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count) - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, (dataGridView1.Rows.Count) - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count) - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, (dataGridView1.Rows.Count) - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count) - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, (dataGridView1.Rows.Count) - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count) - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, (dataGridView1.Rows.Count) - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                // The fifth subtotal precedes the last charge block.
                dataGridView1[35, (dataGridView1.Rows.Count) - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                // Charges 11 to 15 fill rows Rows.Count - 8 to Rows.Count - 4.
                dataGridView1[3, (dataGridView1.Rows.Count) - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, (dataGridView1.Rows.Count) - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count) - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, (dataGridView1.Rows.Count) - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count) - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, (dataGridView1.Rows.Count) - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count) - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, (dataGridView1.Rows.Count) - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count) - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, (dataGridView1.Rows.Count) - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                // The sixth subtotal is the last of the six stepped totals, placed after charges
                // 11 to 15.
                dataGridView1[35, (dataGridView1.Rows.Count) - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                // The round-off amount sits in the second-to-last row.
                dataGridView1[35, (dataGridView1.Rows.Count) - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();

                // The final bill amount always goes in the grid's last row.
                dataGridView1[35, (dataGridView1.Rows.Count) - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

/*
 * Resets the purchase invoice entry controls, loads a selected item row back into them for
 * editing, confirms row deletions, numbers the item rows, and writes the saved charges, taxes and
 * totals from ObjInvoice into the footer rows of dataGridView1. Item rows are the ones whose
 * column 10 holds "I". Footer rows are reached by their offset from the last row, so the grid must
 * end with exactly 33 of them for values to land in the right place. Every method catches its own
 * exceptions. It builds LogMessage from the form and method names, shows it, and writes it to the
 * exception log. Methods share state through the fields LogMessage, IntRow, GrpId, Flag and
 * blnGridChanged.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using crpt = CrystalDecisions.CrystalReports.Engine;
using ObbeNix;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewVAT : Form
    {
        /// <summary>
        /// Puts the header and entry controls into a new-invoice state, then applies the defaults
        /// read from the company INI file.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // The lines that follow reset the agent, customer list and text boxes explicitly,
                // whatever the theme helper does.
                Weldano.AmiTheme.ClearFormControls(this);

                alstCustomer.Clear();
                // The agent's id and its displayed text are separate properties, so both are
                // cleared to remove the selection fully.
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtDeliveryAt.Text = "";
                txtLrNo.Text = "";
                txtPurchaseInvNo.Text = "";

                Fill_CmbTaxType();
                Fill_ComboItemGrp();

                // Clearing before adding keeps exactly two entries on every call, with PCS at
                // index 0 and MTRS at index 1, which the branch below relies on.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");

                string TmpIn;
                // The fallback is "M". Only an exact "P" selects PCS. Any other value, including a
                // missing key or a lowercase "p", selects MTRS.
                TmpIn = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultUnit", "M");
                if (TmpIn == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }

                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                // New invoices always start as Credit Purchase, the first entry.
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                // The fallback is "F". Only an exact "T" preselects the configured default
                // purchase item.
                TmpIn = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultPurchaseItem", "F");
                if ("T" == TmpIn)
                {
                    // The value passes through ToString and int.Parse. A non-integer throws
                    // FormatException, which the catch reports, and the pcs and meter defaults are
                    // then not set, although the resets above stay in effect.
                    alstItem.SelId = int.Parse(Program.oGlobal.DefaultPurchaseItem.ToString());
                    alstItem.SelText = Program.ObjItemDL.GetItemName(alstItem.SelId);
                    // A preselected item starts with one piece and a quantity of one.
                    txtPcs.Text = "1";
                    txtMeterQty.Text = "1";
                }
            }
            catch (Exception ex)
            {
                // Message format is "Err ~ <form> ~  <method>()  :   <message> Source : <source>".
                // It is shown to the user and then appended to the exception log. The other
                // methods use the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                           + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the current grid row into the entry controls, records the row in IntRow and the
        /// group id in GrpId, and sets Flag to "E". Other rows leave the controls untouched.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                // The new row object is replaced at once by CurrentRow. If no cell is current,
                // CurrentRow is null, selected.Index throws, and the catch reports it.
                DataGridViewRow selected = new DataGridViewRow();
                selected = dataGridView1.CurrentRow;
                string TmpStr, TmpPCMtr;
                int TmpIntetger;
                string TmpItemName;

                // Three guards apply in order: column 10 must be non-empty, column 1 must not
                // contain 'T', and column 10 must equal "I". Any other row is ignored.
                if (dataGridView1[10, selected.Index].Value != null && dataGridView1[10, selected.Index].Value.ToString() != "")
                {
                    // Enumerable.Contains treats the string as a sequence of characters. Any
                    // uppercase 'T' anywhere in column 1 excludes the row, and a null column 1
                    // value throws.
                    if (!Enumerable.Contains(dataGridView1[1, selected.Index].Value.ToString(), 'T'))
                    {
                        if (dataGridView1[10, selected.Index].Value.ToString() == "I")
                        {
                            IntRow = selected.Index;
                            // Column map used for loading is 2 group id, 3 group name, 4 item id,
                            // 5 item name, 11 colour, 23 bale number, 24 item remarks, 28 pcs, 29
                            // meter quantity, 31 unit code, 34 rate. If a parse or null cell fails
                            // partway, the controls filled before it keep their new values.
                            GrpId = int.Parse(dataGridView1[2, selected.Index].Value.ToString());
                            TmpStr = dataGridView1[3, selected.Index].Value.ToString();
                            cmbGroup.Text = TmpStr.ToString();
                            alstItem.SelGroup = TmpStr.ToString();
                            alstItem.SelGroupId = GrpId;
                            TmpIntetger = int.Parse(dataGridView1[4, selected.Index].Value.ToString());
                            TmpItemName = dataGridView1[5, selected.Index].Value.ToString();
                            alstItem.SelText = TmpItemName.ToString();
                            alstItem.SelId = TmpIntetger;
                            txtColour.Text = dataGridView1[11, selected.Index].Value.ToString();
                            txtTrnasBaleNo.Text = dataGridView1[23, selected.Index].Value.ToString();
                            txtItemRemarks.Text = dataGridView1[24, selected.Index].Value.ToString();

                            txtPcs.Text = dataGridView1[28, selected.Index].Value.ToString();
                            txtMeterQty.Text = dataGridView1[29, selected.Index].Value.ToString();
                            TmpPCMtr = dataGridView1[31, selected.Index].Value.ToString();
                            // Same rule as the INI default: only "P" means PCS, and anything else
                            // shows MTRS.
                            if (TmpPCMtr == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS";
                            }
                            txtRate.Text = dataGridView1[34, selected.Index].Value.ToString();

                            // This appends to whatever LogMessage already holds, so the text grows
                            // with each row loaded until an error message overwrites it.
                            LogMessage = LogMessage + " Pcs : " + txtPcs.Text.ToString() + " Rate : " + txtRate.Text.ToString();
                            // Flag is set last, so it becomes "E" only after every field has been
                            // read without an exception.
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                           + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Matches the signature of the grid's UserDeletingRow event. Cancelling the event keeps
        /// the row in the grid.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                var result = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (result)
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        // A deletion is a change to the grid. The row is removed only after this
                        // handler returns, so the totals are recalculated once it is gone.
                        blnGridChanged = true;
                        // This test is always true, because the flag is set on the line just
                        // above.
                        if (blnGridChanged == true)
                        {
                            // BeginInvoke queues the recalculation on the UI message loop, so it
                            // runs once the grid has finished removing the row.
                            this.BeginInvoke((MethodInvoker)delegate { Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F"); });
                        }
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        // Setting Cancel keeps the row. Making it visible again restores its
                        // display. A YesNo dialog returns only these two results.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                           + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes each item row's grid index into column 0. Non-item rows take up indexes but keep
        /// their own column 0 value. For example, rows item, item, footer, item get 0, 1,
        /// unchanged, 3.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                Int64 TmpI;
                // The count is read once before the loop. That is enough because the loop only
                // changes cell values and never adds or removes rows.
                TmpI = dataGridView1.Rows.Count;
                for (int i = 0; i < TmpI; i++)
                {
                    // A row whose column 10 is null throws inside ToString, which ends the loop at
                    // that row. Earlier rows keep their new numbers.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                           + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Puts focus back on the item picker so the next item line can be entered.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                           + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits strPerc into five comma-separated fields and writes them into row intRow. Field 1
        /// goes to column 31, field 2 (read as a number) to column 5, field 3 plus an optional
        /// suffix in field 5 to column 34, and field 4 to column 2. For example, "X,2.50,10,7,Y"
        /// gives column 31 "X", column 5 "2.5", column 34 "10Y" and column 2 "7".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string TmpStr = "", Tmp1 = "", Tmp2 = "", Tmp3 = "", Tmp4 = "", Tmp5 = "";
                TmpStr = strPerc;
                // With fewer than four commas, IndexOf returns -1 and Substring throws
                // ArgumentOutOfRangeException. All parsing finishes before any cell is written, so
                // a malformed string leaves the row unchanged.
                Tmp1 = TmpStr.Substring(0, TmpStr.IndexOf(','));
                // Start and length together select everything after the first comma. For
                // "X,2.50,10,7,Y" the start is 2 and the length is 13 - 1 - 1 = 11, leaving
                // "2.50,10,7,Y".
                TmpStr = TmpStr.Substring(TmpStr.IndexOf(',') + 1, TmpStr.Length - Tmp1.Length - 1);
                Tmp2 = TmpStr.Substring(0, TmpStr.IndexOf(','));
                TmpStr = TmpStr.Substring(TmpStr.IndexOf(',') + 1, TmpStr.Length - Tmp2.Length - 1);
                double temp2 = Convert.ToDouble(Tmp2);

                Tmp3 = TmpStr.Substring(0, TmpStr.IndexOf(','));
                TmpStr = TmpStr.Substring(TmpStr.IndexOf(',') + 1, TmpStr.Length - Tmp3.Length - 1);
                Tmp4 = TmpStr.Substring(0, TmpStr.IndexOf(','));
                TmpStr = TmpStr.Substring(TmpStr.IndexOf(',') + 1, TmpStr.Length - Tmp4.Length - 1);
                // The fifth field is the whole remainder, so any further commas stay inside it.
                Tmp5 = TmpStr;

                dataGridView1[31, intRow].Value = Tmp1;
                dataGridView1[5, intRow].Value = temp2.ToString();
                // Column 34 is written here and then written again by the branch below, which
                // decides its final value.
                dataGridView1[34, intRow].Value = Tmp3;
                dataGridView1[2, intRow].Value = Tmp4;

                // A fifth field of "#" means no suffix. With "X,2.50,10,7,#", column 34 is just
                // "10".
                if (Tmp5 == "#")
                {
                    dataGridView1[34, intRow].Value = Tmp3;
                }
                else
                {
                    dataGridView1[34, intRow].Value = Tmp3 + Tmp5;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                           + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the fixed footer, the last 33 rows of the grid, from ObjInvoice. Counting up from
        /// the end: row -33 is TotalAmt01; -32 to -28 are charges 1 to 5; -27 is TotalAmt02; -26 to
        /// -22 are taxes 1 to 5; -21 is TotalAmt03; -20 to -16 are charges 6 to 10; -15 is
        /// TotalAmt04; -14 to -10 are taxes 6 to 10; -9 is TotalAmt05; -8 to -4 are charges 11 to
        /// 15; then TotalAmt06, round off and bill amount.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // The grid needs at least 33 rows. With fewer, this first index is negative, the
                // write throws, and no footer cell is filled.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                // Each charge or tax row takes its description in column 3, its parsed percentage
                // fields through ReversSetChargesPerc, and its amount in column 35.
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc reports its own errors, so a malformed percentage string
                // shows a message and filling continues. A null ObjInvoice property instead throws
                // here and stops all the remaining footer rows.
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
                // Subtotal rows carry only an amount in column 35. Their description and
                // percentage cells are not written.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                // The first tax block fills the six rows after the first charge block and its
                // subtotal.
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
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();


                // Charges 6 to 10 follow the TotalAmt03 subtotal row.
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
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                // Taxes 6 to 10 read properties whose names start with a lowercase "tax" for the
                // description and an uppercase "Tax" for the percentage and amount.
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
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                // Charges 11 to 15 are the last block of charges, directly above the three closing
                // rows.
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

                // The last three rows hold the final subtotal, the round-off amount and the bill
                // amount, in that order.
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                           + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


    }
}

/*
 * Moves stored invoice charge, tax and total values into the bottom 33 rows of dataGridView1, and
 * handles grid and text-box events on the purchase invoice form. FillSetChargesAndTotal walks
 * those rows by offset from the end of the grid. It writes descriptions to column 3 and amounts to
 * column 55, and hands each packed rate string to ReversSetChargesPerc, which splits it across
 * columns 31, 5, 34 and 2. The cell-changed handler recalculates the grid through
 * Weldano.AmiGridView and copies the last row's column 35 into txtTotal, while a double-click
 * loads the current item row into the group and item pickers. Each non-empty method catches its
 * own exceptions, so a failure keeps the writes already made and skips the rest of that method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRKTTNew : Form
    {
        #region NameSpace

        #endregion

        #region Varible Declaration

        #region List Area

        #endregion

        #region Dataset Area

        #endregion

        #region Datatable Area

        #endregion


        #region Global Varible
        #endregion

        #endregion

        #region Properties


        #endregion

        #region Methods

        /// <summary>
        /// Rows are addressed as offsets from Rows.Count, so the block always sits at the bottom
        /// however many item rows are above it. The grid needs at least 33 rows, or the first index
        /// below zero throws into the catch and the remaining cells are left unwritten. Layout from
        /// the bottom: Count-33 first total, -32 to -28 charges 1 to 5, -27 second total, -26 to
        /// -22 taxes 1 to 5, -21 third total, -20 to -16 charges 6 to 10, -15 fourth total, -14 to
        /// -10 taxes 6 to 10, -9 fifth total, -8 to -4 charges 11 to 15, -3 sixth total, -2
        /// round-off, -1 bill amount.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Column 0 of the round-off row holds the rounding flag as a bool: only the exact
                // value "F" unchecks it, and any other value, such as "f" or "T", checks it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }


                // First subtotal; total rows carry only an amount in column 55, with no
                // description or rate fields.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc writes the rate fields for each charge row between the
                // description and the amount. If its string fails to parse, that method reports
                // the error itself and this method carries on with the amount.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                // Second subtotal, followed by taxes 1 to 5 in rows Count-26 to Count-22.
                dataGridView1[55, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                // Third subtotal, followed by charges 6 to 10, which continue across the blank
                // line into rows Count-17 and Count-16.
                dataGridView1[55, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                // Fourth subtotal, followed by taxes 6 to 10 in rows Count-14 to Count-10.
                dataGridView1[55, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                // Fifth subtotal, followed by charges 11 to 15 in rows Count-8 to Count-4.
                dataGridView1[55, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                // The last three rows hold the sixth subtotal, the round-off amount (whose
                // checkbox was set at the top) and the final bill amount, all in column 55.
                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception Ex)
            {
                // Error text is built from the form name, method name, exception message and
                // source. It is shown to the user and then written to the exception log, and the
                // same pattern repeats in each handler below.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        /// <summary>
        /// Splits a packed string of five comma-separated fields into rate type, rate, total rate,
        /// account id and an on part. Each field is found with IndexOf(','), and Substring cuts it
        /// off the front. The fifth field is everything after the fourth comma, so it may itself
        /// contain commas. Example: "P,2.50,T1,7,#" gives type "P", rate 2.5, total "T1", account
        /// "7" and on part "#".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strTempPerc;
                int i;

                strTempPerc = "";
                strTempPerc = strPerc;
                // With fewer than four commas, IndexOf returns -1 and Substring(0, -1) throws; a
                // null string throws here as well. In both cases the catch runs before any cell is
                // written, so the row keeps its previous values.
                i = strTempPerc.IndexOf(',');
                string RateType = strTempPerc.Substring(0, i);
                // The remainder length is the current length minus the field and its comma: for
                // the 13-character example, 13 - 1 - 1 = 11, which leaves "2.50,T1,7,#".
                strTempPerc = strTempPerc.Substring(strTempPerc.IndexOf(',') + 1, strTempPerc.Length - RateType.Length - 1);
                i = strTempPerc.IndexOf(',');
                string strRate = strTempPerc.Substring(0, i);
                strTempPerc = strTempPerc.Substring(strTempPerc.IndexOf(',') + 1, strTempPerc.Length - strRate.Length - 1);
                double dblRate = Convert.ToDouble(strRate);
                i = strTempPerc.IndexOf(',');
                string strTotalRate = strTempPerc.Substring(0, i);
                strTempPerc = strTempPerc.Substring(strTempPerc.IndexOf(',') + 1, strTempPerc.Length - strTotalRate.Length - 1);
                i = strTempPerc.IndexOf(',');
                string strAccId = strTempPerc.Substring(0, i);
                strTempPerc = strTempPerc.Substring(strTempPerc.IndexOf(',') + 1, strTempPerc.Length - strAccId.Length - 1);

                string strOnRate = strTempPerc;

                // Column 34 is set here and then overwritten by the branch below. The account id
                // lands in column 2, the same column Fill_Controls_From_GridView parses as a group
                // id for item rows.
                dataGridView1[31, intRow].Value = RateType;
                dataGridView1[5, intRow].Value = dblRate.ToString();
                dataGridView1[34, intRow].Value = strTotalRate;
                dataGridView1[2, intRow].Value = strAccId;
                // An on part of "#" leaves the total rate unchanged. Any other value is appended
                // to it with no separator, so total "T1" with on part "B" yields "T1B".
                if (strOnRate == "#")
                {
                    dataGridView1[34, intRow].Value = strTotalRate;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strTotalRate + strOnRate;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Methods - Database Operations

        /// <summary>
        /// Closing asks for confirmation only when the CloseWindowProbing key in the Common section
        /// of the company INI file reads "T". "T" is also the default when the key is absent, so a
        /// missing key still prompts.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                string Flag;
                Flag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T");
                if (Flag == "T")
                {
                    DialogResult MsgRslt = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Any answer other than No falls through to closing; No returns and leaves the
                    // form open.
                    if (MsgRslt != DialogResult.No)
                    {

                    }
                    else
                    {
                        return;
                    }
                }
                // Every SaveFlag value reaches Close, so the form closes once the prompt is passed
                // or skipped.
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    this.Close();
                }
                else
                {
                    this.Close();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Runs on every change to txtInvNo, so it recomputes the dependent boxes after each
        /// keystroke.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int inv = 0;
                // An empty box maps to invoice number 0 instead of throwing.
                if (txtInvNo.Text.Length > 0)
                {
                    // Non-digit text makes Convert.ToInt32 throw, so the three dependent boxes
                    // below keep their old values.
                    inv = Convert.ToInt32(txtInvNo.Text);
                }
                // txtInvoiceNo takes whatever ObjPurchaseDL.GetInvoiceNumber returns for the
                // parsed number, and txtBaleNo copies that result.
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(inv);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                // The challan number gets the parsed integer, not the typed text, so "007" becomes
                // "7".
                txtChallanNo.Text = inv.ToString();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Recalculation runs only while blnGridChanged is true, so moving between cells of an
        /// unchanged grid does no work.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    // The grid is passed by ref to Weldano.AmiGridView.InvoiceGridCalculate_GST
                    // before the total is read, so txtTotal reflects the recalculated values.
                    Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                    int inv = dataGridView1.Rows.Count;

                    // The total comes from column 35 of the last row. A null value there throws
                    // into the catch and leaves txtTotal unchanged.
                    txtTotal.Text = dataGridView1[35, inv - 1].Value.ToString();


                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Global variables.

        /// <summary>
        /// Loads the current grid row into the group and item selectors, but only for item rows.
        /// Column 10 must be non-null, non-empty and exactly "I", and column 1 must not contain
        /// 'T'. Column 2 is parsed as the group id, column 3 is the group name, column 4 the item
        /// id and column 5 the item text, and Flag is then set to "E".
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            // The new row is only a placeholder that CurrentRow replaces. A null CurrentRow makes
            // the next index throw into the catch.
            DataGridViewRow intrw = new DataGridViewRow();

            try
            {
                intrw = dataGridView1.CurrentRow;
                if (dataGridView1[10, intrw.Index].Value != null)
                {
                    if (dataGridView1[10, intrw.Index].Value.ToString() != "")
                    {
                        // A null value in column 1 makes this ToString throw, which the catch
                        // reports like any other error.
                        if (dataGridView1[1, intrw.Index].Value.ToString().Contains('T') != true)
                        {
                            if (dataGridView1[10, intrw.Index].Value.ToString() == "I")
                            {
                                // Assignments are not undone on failure. IntRow is set before the
                                // int.Parse calls, so a non-integer id in column 2 leaves IntRow
                                // updated. A bad id in column 4 also leaves the group fields
                                // updated, while the item fields keep their older values.
                                IntRow = intrw.Index;
                                GrpId = int.Parse(dataGridView1[2, intrw.Index].Value.ToString());
                                string strGroup = dataGridView1[3, intrw.Index].Value.ToString();
                                cmbGroup.Text = strGroup.ToString();
                                alstItem.SelGroup = strGroup.ToString();
                                alstItem.SelGroupId = GrpId;
                                int intId = int.Parse(dataGridView1[4, intrw.Index].Value.ToString());
                                string strText = dataGridView1[5, intrw.Index].Value.ToString();
                                alstItem.SelText = strText.ToString();
                                alstItem.SelId = intId;
                                Flag = "E";
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Fill_Controls_From_GridView handles its own exceptions, so the catch below sees
                // only failures outside that call.
                Fill_Controls_From_GridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }
    }
}

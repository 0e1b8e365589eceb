/*
 * Moves purchase-invoice data between the grid dataGridView1 and the form's entry controls and the
 * invoice object ObjInvoice. When an item row is selected, Fill_Controls_From_GridView copies its
 * group, item, design, quantity and rate into the edit controls and sets Flag to "E".
 * Delete_RowFrom_ItemGridView asks before a row is deleted and queues a grid recalculation, and
 * Fill_SequenceNo renumbers item rows. FillSetChargesAndTotal writes ObjInvoice's totals, charges,
 * taxes, rounding and bill amount into the last 33 grid rows, unpacking each stored percentage
 * string through ReversSetChargesPerc. Every method catches its own exceptions, shows the message
 * and writes it to the exception log.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Printing;
using System.Windows.Forms.DataVisualization.Charting;
using System.Data.SqlClient;
using Weldano;
using ABM6_Invoice.Defination;
using IxveRix.Defination;

namespace ABM_6.Forms.InvoiceP
		
{
    public partial class frmPurchaseNewPeocess : Form
    {
        /// <summary>
        /// Acts only on the current row, and only when column 10 holds exactly "I" and column 1
        /// contains no 'T'; any other row leaves the controls and the fields unchanged. Column
        /// layout read here: 2 group id, 3 group name, 4 item id, 5 item name, 6 design id, 7
        /// design name, 28 pieces, 29 meter quantity, 31 quantity type, 34 rate.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                // The new row is discarded at once; if the grid has no current row, reading Index
                // below throws NullReferenceException, which the catch block reports.
                DataGridViewRow oDataGridViewRow = new DataGridViewRow();
                oDataGridViewRow = dataGridView1.CurrentRow;

                if (dataGridView1[10, oDataGridViewRow.Index].Value != null &&
                    dataGridView1[10, oDataGridViewRow.Index].Value.ToString() != "")
                {
                    // A null value in column 1 throws here and is reported by the catch block
                    // instead of being treated as "no T".
                    if (!dataGridView1[1, oDataGridViewRow.Index].Value.ToString().Contains('T'))
                    {
                        if (dataGridView1[10, oDataGridViewRow.Index].Value.ToString() == "I")
                        {
                            // IntRow records which grid row is being edited; it is set before any
                            // parsing, so it stays set even if a parse below fails.
                            IntRow = oDataGridViewRow.Index;

                            // int.Parse throws FormatException on empty or non-numeric text;
                            // values assigned before the failure stay in place, and the later
                            // ones, including Flag, are not set.
                            GrpId = int.Parse(dataGridView1[2, oDataGridViewRow.Index].Value.ToString());
                            string GrpName = dataGridView1[3, oDataGridViewRow.Index].Value.ToString();

                            cmbGroup.Text = GrpName.ToString();
                            alstItem.SelGroup = GrpName.ToString();
                            alstItem.SelGroupId = GrpId;

                            int ItmId = int.Parse(dataGridView1[4, oDataGridViewRow.Index].Value.ToString());
                            string ItmName = dataGridView1[5, oDataGridViewRow.Index].Value.ToString();

                            alstItem.SelText = ItmName.ToString();
                            alstItem.SelId = ItmId;

                            DesginId = int.Parse(dataGridView1[6, oDataGridViewRow.Index].Value.ToString());
                            string strDesign = dataGridView1[7, oDataGridViewRow.Index].Value.ToString();
                            alstDesign.SelText = strDesign.ToString();
                            alstDesign.SelId = DesginId;

                            txtPcs.Text = dataGridView1[28, oDataGridViewRow.Index].Value.ToString();

                            txtMeterQty.Text = dataGridView1[29, oDataGridViewRow.Index].Value.ToString();
                            string strQtyType =  dataGridView1[31, oDataGridViewRow.Index].Value.ToString();
                            // Only "P" selects PCS; every other value, including an empty string,
                            // selects MTRS.
                            if (strQtyType == "P")
                            {
                                cmbPCSMtrs.Text = "PCS" ;
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS";
                            }
                            txtRate.Text = dataGridView1[34, oDataGridViewRow.Index].Value.ToString();

                            // The summary text is kept in the shared LogMessage field; this method
                            // does not write it to the log itself.
                            LogMessage = " Item Id :" + ItmId + " Item Name : "+ ItmName + " Design Name :" + strDesign;

                            LogMessage = LogMessage  + " Pcs : " + txtPcs.Text.ToString() + " Rate : " + txtRate.Text.ToString();

                            // Flag is set last, so it changes to "E" only when every column above
                            // was read and parsed without error.
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message combines the form's Name, the current method's name, the exception
                // message and its source, is shown to the user and is then written to the
                // exception log; the error does not propagate further.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The signature matches a cancellable row-deleting grid event: if Cancel is left false the
        /// grid goes on to remove the row, and setting it true keeps the row.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult drResult = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (drResult)
                {
                    case DialogResult.Yes:

                        if (blnGridChanged)
                        {
                            // BeginInvoke queues the recalculation on the UI message loop, so it
                            // runs after this handler returns and the grid has removed the row;
                            // run directly here, it would still see the row being deleted.
                            BeginInvoke((MethodInvoker)delegate { AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F"); });

                        }

                        break;

                    case DialogResult.No:
                        // Cancelling keeps the row in the grid. Because Cancel was just set, the
                        // check below always passes and the row is made visible again.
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_SequenceNo()
        {
            try
            {
                long intCount = dataGridView1.Rows.Count;

                for (int i = 0; i < intCount; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Focus_Function()
        {
            try
            {
                // Puts keyboard focus on the item selector alstItem.
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// strPerc must hold at least five comma-separated fields: type, original percentage, set
        /// percentage, a name/type value, and a trailing calculation symbol. Example "A,5,10,X,%"
        /// writes "A" to column 31, "5" to column 5, "X" to column 2 and "10%" to column 34; with
        /// symbol "#" column 34 gets just "10". All parsing happens before any grid write, so with
        /// fewer commas IndexOf returns -1, Substring throws, and the row is left untouched.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strInput = strPerc;
                string strType = strInput.Substring(0, strInput.IndexOf(','));
                // The length argument equals everything after the first comma, so each step drops
                // the field just read together with its comma.
                strInput = strInput.Substring(strInput.IndexOf(',') + 1, strInput.Length - strType.Length - 1);
                string strOrignalPerc = strInput.Substring(0, strInput.IndexOf(','));
                strInput = strInput.Substring(strInput.IndexOf(',') + 1, strInput.Length - strOrignalPerc.Length - 1);
                double dblOrignalPerc = Convert.ToDouble(strOrignalPerc);
                string strSetChgPerc = strInput.Substring(0, strInput.IndexOf(','));
                strInput = strInput.Substring(strInput.IndexOf(',') + 1, strInput.Length - strSetChgPerc.Length - 1);
                string strCalSymbol;
                string strOrgNameType = strInput.Substring(0, strInput.IndexOf(','));
                strInput = strInput.Substring(strInput.IndexOf(',') + 1, strInput.Length - strOrgNameType.Length - 1);
                // The symbol is whatever remains after the fourth comma, so it keeps any further
                // commas.
                strCalSymbol = strInput;

                dataGridView1[31, intRow].Value = strType;
                dataGridView1[5, intRow].Value = dblOrignalPerc.ToString();
                // Column 34 first gets the bare set percentage, and the branch below then either
                // keeps it or appends the symbol.
                dataGridView1[34, intRow].Value = strSetChgPerc;

                dataGridView1[2, intRow].Value = strOrgNameType;
                if (strCalSymbol == "#")
                {
                    dataGridView1[34, intRow].Value = strSetChgPerc;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strSetChgPerc + strCalSymbol;
                }

            }
            catch (Exception ex)
            {
                // Errors are handled here, so the caller goes on to its next row even when one
                // percentage string fails to parse.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rows are addressed from the end of the grid, so the summary block must be the last 33
        /// rows, in this order: total 1, charges 1–5, total 2, taxes 1–5, total 3, charges 6–10,
        /// total 4, taxes 6–10, total 5, charges 11–15, total 6, rounding, bill amount. Column 3
        /// gets the description and column 35 the amount. With fewer than 33 rows, the first index
        /// is negative and the first write throws. A null ObjInvoice value throws at its ToString
        /// and stops every later row, while the earlier rows stay filled.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Total Row 1

                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                // SetCharges Row 1

                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc fills columns 31, 5, 34 and 2 of the same row and reports
                // its own parse failures, so a bad percentage string shows a message but does not
                // stop the rows that follow.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                // SetCharges Row 2

                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();


                // SetCharges Row 3

                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                // SetCharges Row 4

                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                // SetCharges Row 5

                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                //// Total Row 2

                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                //// Tax Row 1

                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                // Tax rows use the same three-step fill as charge rows: description, unpacked
                // percentage, then amount.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                //// Tax Row 2

                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                //// Tax Row 3

                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                //// Tax Row 4

                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                //// Tax Row 5

                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                // Total Row 3

                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                // SetCharges Row 6

                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                // Charges 6–10 sit between totals 3 and 4, so their offsets continue the count
                // from Rows.Count - 20 down to - 16.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();


                // SetCharges Row 7

                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                // SetCharges Row 8

                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                //SetCharges Row 9

                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                // SetCharges Row 10

                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                //// Total Row 4

                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                // Tax Row 6

                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                // Taxes 6–10 occupy offsets 14 down to 10 from the end, between totals 4 and 5.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                // Tax Row 7

                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                //// Tax Row 8

                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                // Tax Row 9

                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                //// Tax Row 10

                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                // Total Row 5

                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                //// SetCharges Row 11

                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                // Charges 11–15 occupy offsets 8 down to 4, followed by total 6, rounding and bill
                // amount in the last three rows.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                //// SetCharges Row 12

                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                ////SetCharges Row 13


                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                ////SetCharges Row 14


                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                ////SetCharges Row 15


                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                ////Total Row 6

                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                ////Rounding Row 1

                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                
                
                // Bill Amt Row 1

                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // Any exception here stops the remaining rows; rows written before it keep their
                // new values.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

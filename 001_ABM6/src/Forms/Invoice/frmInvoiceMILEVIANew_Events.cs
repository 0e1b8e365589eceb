/*
 * Moves invoice data between dataGridView1 and the form's entry controls. Item rows, those with
 * "I" in column 10, are copied back into the group, item, size, quantity and rate controls for
 * editing and numbered in column 0, and a row deletion must be confirmed before the grid totals
 * are recalculated. A saved invoice held in ObjInvoice is written into a fixed block of 33 footer
 * rows at the bottom of the grid, and ReversSetChargesPerc splits each charge or tax percentage
 * string across several cells. Footer rows are addressed by counting back from Rows.Count, so the
 * footer must already fill the last 33 rows before FillSetChargesAndTotal runs. Every method
 * catches its own exceptions, builds a message in the shared LogMessage field, shows it and writes
 * it to the application exception log.
 */
using System;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing.Printing;

using Weldano;
using ABM6_Invoice;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMILEVIANew : Form
    {
        #region Itemrelated

        /// <summary>
        /// Loads the current grid row into the entry controls only when it is an item row whose
        /// column 1 text has no 'T'; any other row leaves the controls untouched. It sets shared
        /// state: IntRow records the row being edited, GrpId the group id, Flag becomes "E", and
        /// LogMessage gains the pieces and rate. Column map used: 2 group id, 3 group name, 4 item
        /// id, 5 item text, 23 colour, 24 size, 28 pieces, 29 meter quantity, 31 unit flag, 34
        /// rate.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dgR = new DataGridViewRow();
                dgR = dataGridView1.CurrentRow;

                // A null or empty type in column 10 skips the row before any other cell is read.
                if (dataGridView1[10, dgR.Index].Value != null && dataGridView1[10, dgR.Index].Value.ToString() != "")
                {

                    // A 'T' anywhere in the column 1 text excludes the row, not just a leading
                    // one.
                    if (!dataGridView1[1, dgR.Index].Value.ToString().Contains('T'))
                    {

                        if (dataGridView1[10, dgR.Index].Value.ToString() == "I")
                        {
                            IntRow = dgR.Index;
                            // IntRow is already set at this point, so if Int32.Parse throws on a
                            // blank or non-numeric group id, the catch block reports it while
                            // IntRow keeps the new index.
                            GrpId = Int32.Parse(dataGridView1[2, dgR.Index].Value.ToString());
                            string Grp = dataGridView1[3, dgR.Index].Value.ToString();
                            // The same group text goes to both cmbGroup and the item list's
                            // selected group, paired with the numeric id from column 2.
                            cmbGroup.Text = Grp.ToString();
                            alstItem.SelGroup = Grp.ToString();
                            alstItem.SelGroupId = GrpId;
                            int id = Int32.Parse(dataGridView1[4, dgR.Index].Value.ToString());
                            string it = dataGridView1[5, dgR.Index].Value.ToString();
                            alstItem.SelText = it.ToString();
                            alstItem.SelId = id;

                            // These cells are converted with ToString directly, so a null cell
                            // throws and leaves every later control and Flag unchanged.
                            txtColor.Text = dataGridView1[23, dgR.Index].Value.ToString();
                            cmbSize.Text = dataGridView1[24, dgR.Index].Value.ToString();

                            txtPcs.Text = dataGridView1[28, dgR.Index].Value.ToString();
                            txtMeterQty.Text = dataGridView1[29, dgR.Index].Value.ToString();                            
    
                            // Only an exact "P" maps to PCS; any other value, including an empty
                            // string, shows KG.
                            string PCSMTRS = dataGridView1[31, dgR.Index].Value.ToString();
                            if (PCSMTRS == "P") 
                            { cmbPCSMtrs.Text = "PCS"; }
                            else 
                            { cmbPCSMtrs.Text = "KG"; }
                            txtRate.Text = dataGridView1[34, dgR.Index].Value.ToString();
                            // This appends to whatever LogMessage already holds, so repeated loads
                            // accumulate text until LogMessage is reassigned, for example by an
                            // error handler.
                            LogMessage  = LogMessage + " Pcs : " + txtPcs.Text.ToString() + " Rate : " + txtRate.Text.ToString(); 
                            // Flag is set last, so it becomes "E" only after every cell above has
                            // loaded without an exception.
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message has the form Err ~ <form Name> ~ <method>() : <message> Source :
                // <source>. It replaces any earlier LogMessage, is shown to the user and is
                // written through Program.oGlobal.objLog; the other methods in this file report
                // errors in the same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                           + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        

        #region GridView Related

        /// <summary>
        /// Asks the user to confirm a row deletion through cancellable row event arguments.
        /// Answering Yes lets the deletion go ahead and, when blnGridChanged is true, reruns
        /// Weldano.AmiGridView.InvoiceGridCalculate on the grid, passed by reference with mode "F".
        /// Answering No cancels the deletion.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender,  DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult result = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (result)
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            // blnGridChanged gates the recalculation, so deleting from an
                            // unchanged grid skips it.
                            Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;
                    case DialogResult.No:
                        // e.Cancel has just been set, so the check below always passes and the
                        // kept row is always made visible when the user answers No.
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
        /// Writes each item row's own grid index into column 0, so the numbers follow grid position
        /// rather than counting items. For example, with items at rows 0 and 2 and a charge row at
        /// 1, the items get 0 and 2, not 0 and 1. Non-item rows keep their column 0 value.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long IntTotalRow = dataGridView1.Rows.Count;
                // The loop variable IntRow is a local that hides the form's IntRow member, so
                // numbering does not change the row recorded for editing.
                for (int IntRow = 0; IntRow < IntTotalRow; IntRow++)
                {
                    // If column 10 of a row is null, ToString throws and the catch block ends the
                    // loop, leaving later rows unnumbered.
                    if (dataGridView1[10, IntRow].Value.ToString() == "I")
                    {
                        dataGridView1[0, IntRow].Value = IntRow;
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

        #endregion

        /// <summary>
        /// Returns keyboard focus to the item list control alstItem.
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

        #region Fill_From Database for Create Invoice

        /// <summary>
        /// Splits a five-field comma-separated string (against id, percentage, amount, group, sign)
        /// into cells of footer row intRow. For "3,18.00,100,G1,+" it writes "3" to column 31, "18"
        /// to column 5, "100+" to column 34 and "G1" to column 2; a sign of "#" leaves the amount
        /// with no suffix. On footer rows these columns hold different data than on item rows,
        /// where column 31 is the unit flag, 34 the rate and 5 the item text.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strTempArr = "";
                strTempArr = strPerc;
                // Each step takes the text up to the next comma and keeps the remainder. The
                // length, remainder minus field minus one, works because the field taken always
                // ends at the first comma. Trace: "3,18.00,100,G1,+" has 16 characters, gives the
                // field "3", and Substring(2, 14) leaves "18.00,100,G1,+".
                string strAgainstId = strTempArr.Substring(0, strTempArr.IndexOf(','));
                strTempArr = strTempArr.Substring(strTempArr.IndexOf(',') + 1, strTempArr.Length - strAgainstId.Length - 1);
                string strPercOn = strTempArr.Substring(0, strTempArr.IndexOf(','));
                strTempArr = strTempArr.Substring(strTempArr.IndexOf(',') + 1, strTempArr.Length - strPercOn.Length - 1);
                double strPer = Convert.ToDouble(strPercOn);
                string strAmt = strTempArr.Substring(0, strTempArr.IndexOf(','));
                strTempArr = strTempArr.Substring(strTempArr.IndexOf(',') + 1, strTempArr.Length - strAmt.Length - 1);
                // A string with fewer than four commas makes one of these IndexOf calls return -1,
                // and the Substring then throws. Because every cell write comes after parsing,
                // such input leaves the row unchanged. Any text after the fourth comma, commas
                // included, becomes the sign.
                string strGrp = strTempArr.Substring(0, strTempArr.IndexOf(','));
                strTempArr = strTempArr.Substring(strTempArr.IndexOf(',') + 1, strTempArr.Length - strGrp.Length - 1);
                string strSign;
                strSign = strTempArr;

                dataGridView1[31, intRow].Value = strAgainstId;
                dataGridView1[5, intRow].Value = strPer.ToString();
                dataGridView1[34, intRow].Value = strAmt;
                dataGridView1[2, intRow].Value = strGrp;
                // For "#" the plain amount stays as written; any other sign text is appended, so
                // "100" with "+" gives "100+".
                if (strSign == "#") { dataGridView1[34, intRow].Value = strAmt; }
                else { dataGridView1[34, intRow].Value = (strAmt + strSign); }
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
        /// Copies the saved totals, charges and taxes from ObjInvoice into the last 33 grid rows,
        /// each addressed by its distance from Rows.Count. From the top the block holds: subtotal,
        /// charges 1–5, subtotal, taxes 1–5, subtotal, charges 6–10, subtotal, taxes 6–10,
        /// subtotal, charges 11–15, subtotal, round-off and bill amount. Totals go only into column
        /// 35; each charge or tax row also gets its description in column 3 and its parsed
        /// percentage fields.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // With 40 rows in the grid this targets row 7, leaving rows 0–6 for items. With
                // fewer than 33 rows the index is negative, the indexer throws, and any cells
                // already written keep their values.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                // If a description is null, ToString throws here and every row below stays
                // unfilled.
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc catches its own exceptions, so a malformed percentage
                // string shows a message but the remaining rows are still filled.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                // The amount is written after the percentage parse, so column 35 is set even when
                // that parse failed.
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

                // Subtotal rows have no description or percentage; only their amount cell in
                // column 35 is filled.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                // Tax rows follow the same description, percentage and amount pattern as charge
                // rows, each read from its own ObjInvoice properties.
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

                // The last three rows hold the final subtotal, the round-off and the bill amount,
                // with the bill amount in the very last row at Rows.Count - 1.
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

        #endregion
    }
}

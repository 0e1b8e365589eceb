/*
 * Copies a saved invoice's charges, taxes, subtotals, round-off and bill amount into a fixed block
 * of summary rows at the bottom of dataGridView1. It also builds the displayed invoice number from
 * an INI template and the prefix, number and suffix boxes. FillSetChargesAndTotal addresses each
 * row by its offset from Rows.Count and passes each packed percentage string to
 * ReversSetChargesPerc, which splits it into grid columns 31, 5, 34 and 2. The grid's DataError
 * handler drops three specific formatting errors, but only on null cells. Each method with a try
 * block reports failures by message box and the exception log instead of throwing.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using Newtonsoft.Json;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRSHNew : Form
    {
        /// <summary>
        /// Fills 33 rows counted up from the last one, with the description in column 3 and the
        /// amount in column 55. The order from the top is subtotal 1, charges 1–5, subtotal 2,
        /// taxes 1–5, subtotal 3, charges 6–10, subtotal 4, taxes 6–10, subtotal 5, charges 11–15,
        /// subtotal 6, round-off and bill amount. So subtotals sit at offsets 33, 27, 21, 15, 9 and
        /// 3, and the grid must already hold that layout.
        /// </summary>
        void FillSetChargesAndTotal()
        {
            // One try covers every assignment. The first failure skips all later rows, while
            // earlier cells keep their new values. Examples are a grid with fewer than 33 rows,
            // which gives a negative row index, or a null invoice field, whose ToString throws
            // NullReferenceException.
            try
            {
                // Only the exact value "F" clears the round-off checkbox. Any other value ticks
                // it, including "f", an empty string or null.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc catches its own parse failures. A bad percentage string
                // leaves that row's columns 31, 5, 34 and 2 as they were, and the amount on the
                // next line is still written.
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



                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                // The round-off amount shares row Count - 2 with the checkbox set at the start of
                // this method.
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();

            }
            catch (Exception objEx)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + objEx.Message + " Source : " + objEx.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Unpacks a string of five comma-separated parts into one row. The parts are the
        /// calculation method (column 31), a numeric value (column 5), an ID (column 34), an on-tax
        /// value (column 2) and a trailing option. For example, "A,5,G1,X,#" writes "A", "5", "G1"
        /// and "X".
        /// </summary>
        void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strStore = "";
                strStore = strPerc;
                // Each step takes the text before the next comma, then keeps everything after that
                // comma. strStore.Length - part.Length - 1 is exactly the length of that
                // remainder. A missing comma makes IndexOf return -1, and Substring(0, -1) then
                // throws ArgumentOutOfRangeException. A null strPerc fails here too.
                string TaxCalMethod = strStore.Substring(0, strStore.IndexOf(','));
                strStore = strStore.Substring((strStore.IndexOf(',') + 1), strStore.Length - TaxCalMethod.Length - 1);
                string strPersVal = strStore.Substring(0, strStore.IndexOf(','));
                strStore = strStore.Substring((strStore.IndexOf(',') + 1), strStore.Length - strPersVal.Length - 1);
                double PersVal = Convert.ToDouble(strPersVal);
                string PersID = strStore.Substring(0, strStore.IndexOf(','));
                strStore = strStore.Substring((strStore.IndexOf(',') + 1), strStore.Length - PersID.Length - 1);
                string TaxOnOption;
                string OnTax = strStore.Substring(0, strStore.IndexOf(','));
                strStore = strStore.Substring((strStore.IndexOf(',') + 1), strStore.Length - OnTax.Length - 1);
                // Everything after the fourth comma becomes TaxOnOption, commas included. The
                // string therefore needs at least four commas and may contain more.
                TaxOnOption = strStore;
                dataGridView1[31, intRow].Value = TaxCalMethod;

                // Writing the parsed double back out normalises the text. For example, "05.50" is
                // shown as "5.5" under a culture that uses a point as the decimal separator.
                dataGridView1[5, intRow].Value = PersVal.ToString();
                dataGridView1[34, intRow].Value = PersID;
                dataGridView1[2, intRow].Value = OnTax;

                // Column 34 ends as PersID alone when the option is "#". Otherwise the option is
                // appended, so "G1" with "A" gives "G1A".
                if (TaxOnOption == "#")
                {
                    dataGridView1[34, intRow].Value = PersID;
                }
                else
                {
                    dataGridView1[34, intRow].Value = PersID + TaxOnOption;
                }



            }
            catch (Exception objEx)
            {
                // Reached on any malformed or null percentage string. The row keeps its previous
                // values, and the caller carries on with the next cell.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + objEx.Message + " Source : " + objEx.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each change of the selection reruns GST_Fuction and does nothing else.
        /// </summary>
        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// Suppresses the grid's data error only when the failing cell's value is null and the
        /// exception message equals one of three exact texts. The Boolean text includes its leading
        /// space. Comparison is by the full message string, so any other wording or a non-null cell
        /// leaves ThrowException as the grid set it.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                object cellVal = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (cellVal == null)
                {
                    e.ThrowException = false; ;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                object cellVal = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (cellVal == null)
                {
                    e.ThrowException = false;
                    // This return only skips the third check, which cannot match once the message
                    // has equalled the Boolean text.
                    return;
                }
            }
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                object cellVal = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (cellVal == null)
                {
                    e.ThrowException = false; ;
                }
            }


        }

        /// <summary>
        /// Recomposes the displayed invoice number on every edit of the prefix box.
        /// </summary>
        private void txtPrefix_TextChanged(object sender, EventArgs e)
        {

            Set_strInvoiceNo();
        }
        public void Set_strInvoiceNo()
        {
            try
            {
                // The template comes from the company INI file, section "SalesGInvoiceNew", key
                // "strInvoiceFormat". "PFX-INVOICENO-SFX" is passed as the fourth argument. The
                // tokens PFX, INVOICENO, INVNO and SFX are replaced by the matching text boxes.
                string strGetInv = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "strInvoiceFormat", "PFX-INVOICENO-SFX");


                string strInv = strGetInv;
                // The replacements run in sequence over the whole string. A token that appears
                // inside text inserted by an earlier step is replaced as well. For example, a
                // prefix of "SFX1" has its "SFX" swapped for the suffix.
                strInv = strInv.Replace("PFX", txtPrefix.Text.ToString());
                strInv = strInv.Replace("INVOICENO", txtInvoiceNo.Text.ToString());
                strInv = strInv.Replace("INVNO", txtInvNo.Text.ToString());
                // An empty suffix removes "-SFX" together with its hyphen. With the default
                // template, prefix "AB", number "12" and no suffix give "AB-12", and suffix "X"
                // gives "AB-12-X". An empty prefix keeps its hyphen, giving "-12". A template
                // without a hyphen before SFX keeps the literal "SFX" when the suffix is empty.
                if (txtSuffix.Text.Length > 0)
                    strInv = strInv.Replace("SFX", txtSuffix.Text.ToString());
                else
                    strInv = strInv.Replace("-SFX", "");
                txtStrInvNo.Text = strInv;

            }
            catch (Exception objEx)
            {
                // On failure txtStrInvNo keeps its previous text. As in the other handlers, the
                // message box blocks until dismissed, and only then is the same text written to
                // the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + objEx.Message + " Source : " + objEx.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

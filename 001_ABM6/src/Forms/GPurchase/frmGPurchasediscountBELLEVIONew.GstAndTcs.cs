/*
 * Recalculates GST figures on purchase grid rows and handles several control events of the
 * purchase form. GST_Function4_Gridview takes a tax-inclusive total from one grid row, backs out
 * the pre-tax amount using the row's IGST, SGST, CGST and reverse-charge rates, and writes each
 * tax amount into its paired column. set_tcsper writes a TCS percentage into column 34 of the row
 * eight from the end, based on the cmbtcs selection. The discount-percent handler re-runs one of
 * four GST routines, chosen by the checked radio button. The DataError handler silences a few
 * known cell-format errors, but only for cells that hold null.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

using System.Drawing.Printing;
using System.Reflection;

using Microsoft.Office.Interop.Excel;

using MySql.Data.MySqlClient;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

using CrystalDecisions.Shared;



namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchasediscountBELLEVIONew : Form
    {
        #region GST

        public void GST_Function4_Gridview(int rowindex)
        {
            try
            {
                // Only rows whose column 10 reads exactly "I" are recalculated; any other row is
                // left unchanged.
                if (dataGridView1[10, rowindex].Value != null && dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    double igst = 0;
                    double trate = 0;
                    double sgst = 0;
                    double cgst = 0;

                    double T_Igst = 0, T_sgst = 0, T_cgst = 0;
                    double reversecharge = 0;
                    double T_reversecharge = 0;

                    double gtotal = 0;
                    double inclusivegst = 0;
                    double TT_GST = 0;

                    double TT_TCS = 0;



                    if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                    {
                        gtotal = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }
                    if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                    {
                       
                        TT_TCS = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                    }
                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        igst = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }
                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        sgst = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }
                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        cgst = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }
                    if (dataGridView1[53, rowindex].Value != null && dataGridView1[53, rowindex].Value.ToString() != "")
                    {
                        reversecharge = Convert.ToDouble(dataGridView1[53, rowindex].Value.ToString());
                    }
                   

                    // trate is the combined tax percentage; every split below divides by 100 +
                    // trate.
                    trate = igst + sgst + cgst + reversecharge;

                    // Worked example: a gross of 1180 with IGST 18 and the other rates 0 gives
                    // trate 18, a pre-tax amount of 1180*100/118 = 1000 and T_Igst = 1180*18/118 =
                    // 180.
                    inclusivegst = gtotal * 100 / (100 + trate);

                    T_Igst = gtotal * igst / (100 + trate);
                    T_sgst = gtotal * sgst / (100 + trate);
                    T_cgst = gtotal * cgst / (100 + trate);
                    T_reversecharge = gtotal * reversecharge / (100 + trate);

                    TT_TCS = inclusivegst / TT_TCS;
                    dataGridView1[34, rowindex].Value = TT_TCS.ToString();
                    dataGridView1[47, rowindex].Value = T_Igst.ToString();
                    dataGridView1[49, rowindex].Value = T_sgst.ToString();
                    dataGridView1[51, rowindex].Value = T_cgst.ToString();
                    dataGridView1[54, rowindex].Value = T_reversecharge.ToString();
                    dataGridView1[35, rowindex].Value = (inclusivegst).ToString();

                    // The total tax is the sum of the four split amounts, which is 180 in the
                    // example above.
                    TT_GST = T_Igst + T_sgst + T_cgst + T_reversecharge;

                    dataGridView1[52, rowindex].Value = TT_GST.ToString();


                    // Pre-tax amount plus total tax equals the original gross, up to
                    // floating-point rounding; in the example, 1000 + 180 = 1180, which is written
                    // to column 55.
                    gtotal = inclusivegst + (TT_GST);

                    dataGridView1[55, rowindex].Value = gtotal.ToString();
                }


            }
            catch (Exception ex)
            {
                // The log line holds the form name, the method name, the exception message and the
                // source, separated by tildes.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtWRate_TextChanged(object sender, EventArgs e)
        {


           
        }

        private void chkReverseCharge_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only three exact exception messages are checked, and each is suppressed only when the
        /// cell value is null; every other case keeps the grid's default error behaviour.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                    e.ThrowException = false;
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                    // Returns early so the Boolean case does not also run the checkbox-message
                    // test below.
                    return;
                }
            }
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                    e.ThrowException = false;
            }

        }

        private void cmbtcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            set_tcsper();
        }

        /// <summary>
        /// The target row is always Rows.Count - 8, and it is written only when that row is
        /// visible. cmbtcs.Text must equal "Yes" exactly to apply TcsPer; any other text sets "0".
        /// </summary>
        public void set_tcsper()
        {
            if (dataGridView1.Rows.Count > 0)
            {
                if (cmbtcs.Text == "Yes")
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible == true)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = this.TcsPer;

                    }
                }
                else
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible == true)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = "0";
                    }
                }
            }
        }

        /// <summary>
        /// The radio buttons are checked in order Rate, GST Rate, Total. GST_Function4 runs when
        /// none of those three is checked, so a discount change always triggers exactly one
        /// recalculation.
        /// </summary>
        private void txtDiscper_TextChanged(object sender, EventArgs e)
        {
            if (this.rdRate.Checked == true)
            {
                GST_Function1();
            }
            else if (this.rdGSTRate.Checked == true)
            {
                GST_Function2();
            }
            else if (this.rdTotal.Checked == true)
            {
                GST_Function3();
            }
            else
            {
                GST_Function4();
            }



        }

        private void txtTotal1_TextChanged(object sender, EventArgs e)
        {

        }

        #endregion
    }
}

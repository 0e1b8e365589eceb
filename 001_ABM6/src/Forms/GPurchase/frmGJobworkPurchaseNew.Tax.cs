/*
 * Works out tax percentages for the jobwork purchase grid and keeps the GST totals boxes in step.
 * fill_TDSPer picks a TDS percentage, preferring the one stored on the selected account over the
 * one on the chosen TDS combo item. It writes it, with the combo's flag, into fixed rows counted
 * from the end of dataGridView1, then calls AmiGridView.PurchaseGridCalculate_GST to recalculate.
 * set_tcsper does the same kind of write for TCS. Other handlers sum the CGST, SGST and IGST
 * boxes, set Program.FormTypeFlag when a lookup control gets focus, and keep certain grid data
 * errors from being thrown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ObbeNix;
using ClassLibrary1;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.OleDb;
using Weldano;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGJobworkPurchaseNew : Form
    {
        public void fill_TDSPer()
        {
            try
            {
            string TDSPer = "";
            string TDSPer1 = "";
            double TDSPer2 = 0;
            string TDSFlag="";

            // The flag is cleared before any cell is written and set back only after every write
            // succeeds, so an exception leaves it false.
            blnGridChanged = false;
            // When nothing is selected, the percentage and flag stay empty strings.
            if (this.cmbTDS.Items.Count > 0 && this.cmbTDS.SelectedItem != null)
            {
               TDSPer1 = ((AmisysItem)this.cmbTDS.SelectedItem).Text2.ToString();
               TDSFlag = ((AmisysItem)this.cmbTDS.SelectedItem).Value.ToString();
            }

            DataTable dtAccount;
            // The account lookup runs only when a supplier is selected; an empty or missing
            // AD_TDSPer leaves the account value at 0.
            if (this.alstcustomerNew.SelId > 0)
            {
                dtAccount = new DataTable();
                Program.ObjAccountDL.ReadAccountNew_DataTable(this.alstcustomerNew.SelId, ref dtAccount);
                if (dtAccount.Rows.Count > 0)
                {
                    if (dtAccount.Rows[0]["AD_TDSPer"] != null && dtAccount.Rows[0]["AD_TDSPer"].ToString() != "")
                    {
                        TDSPer2 = System.Convert.ToDouble(dtAccount.Rows[0]["AD_TDSPer"].ToString());
                    }

                }
            }


                // A positive account percentage overrides the combo's Text2: combo "1" with
                // account 2 gives "2", while account 0 keeps "1".
                TDSPer = TDSPer1;
                if (TDSPer2 > 0)
                {
                    TDSPer = TDSPer2.ToString();
                }


              // The flag is written into both candidate rows whether or not they are visible, and
              // the grid must hold at least 28 rows.
              dataGridView1[4, dataGridView1.Rows.Count - 14].Value = TDSFlag.ToString();//Flag
              dataGridView1[4, dataGridView1.Rows.Count - 28].Value = TDSFlag.ToString();//Flag
                // INIRead is given "28" as the default, so this branch is taken when the TDSRow
                // setting reads "28"; any other value sends the percentage to the row 14 from the
                // end. The value lands in column 34 only if that row is visible.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseJobworkGNew", "TDSRow", "28") == "28")
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 28].Visible == true)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 28].Value = TDSPer;//TDSPercentage
                    }
                }
                else
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 14].Visible == true)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 14].Value = TDSPer;//TDSPercentage
                    }
                }
                blnGridChanged = true;
                AmiGridView.PurchaseGridCalculate_GST(ref this.dataGridView1, this.cmbRegisterd.Text, chkReverseCharge.Checked, this.TDSRoundOffFlag);
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source.ToString();
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Blank boxes count as 0, and text that double.Parse rejects ends up in the catch, which
        /// shows and logs the message. Example: CGST 9, SGST 9, blank IGST and taxable 100 give a
        /// total GST of 18 and a net of 118.
        /// </summary>
        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {


                double CGst = 0;
                double SGst = 0;
                double IGst = 0;
                double TotalGSTAmt = 0;
                double NetAmt = 0;
                double TaxableAmt = 0;

                if (txtcgstAmt.Text.ToString().Trim() != "")
                {
                    CGst = double.Parse(txtcgstAmt.Text.ToString());
                }
                if (txtsgstAmt.Text.ToString().Trim() != "")
                {
                    SGst = double.Parse(txtsgstAmt.Text.ToString());
                }
                if (txtigstAmt.Text.ToString().Trim() != "")
                {
                    IGst = double.Parse(txtigstAmt.Text.ToString());
                }


                TotalGSTAmt = CGst + SGst + IGst;

                txtTotalGST.Text = TotalGSTAmt.ToString();


                if (txtTaxableAmt.Text.ToString().Trim() != "")
                {
                    TaxableAmt = double.Parse(txtTaxableAmt.Text.ToString());
                }

                NetAmt = TaxableAmt + TotalGSTAmt;

                txtNetAmt.Text = NetAmt.ToString();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source.ToString();
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each Enter handler stores its own code in the shared Program.FormTypeFlag, so the value
        /// always reflects the lookup control that last got focus.
        /// </summary>
        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }

        private void alstHSNCode_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "HC";
        }

        private void alstcustomerNew_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "S";
        }

        private void alstAgent_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "B";
        }

        /// <summary>
        /// Each toggle reruns GST_Fuction and then GST_Fuction_Grid, in that order.
        /// </summary>
        private void chkReverseCharge_CheckedChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            GST_Fuction_Grid();
        }

        /// <summary>
        /// Only three exact exception messages are handled, and only when the offending cell's
        /// value is null; in those cases the exception is not thrown. Any other error keeps the
        /// grid's default handling.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                object val = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (val == null)
                {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean." )
            {
                object val = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (val == null)
                {
                    e.ThrowException = false;
                    // Returns early because the later checkbox-type check tests a different
                    // message and cannot match here.
                    return;
                }
            }

            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                object val = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (val == null)
                {
                    e.ThrowException = false;
                }
            }
        }

        private void cmbtcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            set_tcsper();
        }
        /// <summary>
        /// Does nothing on an empty grid. Otherwise it writes TcsPer when the combo reads exactly
        /// "Yes" and "0" for anything else, into column 34 of the row 8 from the end, only if that
        /// row is visible. That row position needs at least eight rows.
        /// </summary>
        public void set_tcsper()
        {
            if (dataGridView1.Rows.Count > 0)
            {
                if (cmbtcs.Text == "Yes")
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible == true)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = TcsPer;//TDSPercentage 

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
           
    }
}

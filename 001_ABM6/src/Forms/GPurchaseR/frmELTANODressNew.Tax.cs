/*
 * Keeps the tax and net-amount boxes, the shared lookup flag and the TDS cells of the purchase
 * grid in step with what the user types and picks. Tax amounts are summed into a total and added
 * to the taxable amount to give the net amount. Entering a lookup list stores a code in the static
 * Program.FormTypeFlag. A TDS percentage from the chosen combo item, or from the customer's
 * account when that is positive, is written into grid rows counted from the bottom, and the grid's
 * GST figures are then recalculated.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using CrystalDecisions.CrystalReports.Engine;
using ClassLibrary1;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmELTANODressNew : Form
    {
        /// <summary>
        /// Each tax box's KeyPress handler passes that box by reference, along with the key event,
        /// to KeyPressValidation.
        /// </summary>
        private void txtcgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtcgstAmt, e);
        }
        private void txtsgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstAmt, e);
        }
        private void txtigstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtigstAmt, e);
        }
        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // A blank box counts as 0, so any tax field may be left empty; the IGST value goes
                // into dblMultiplyFactorAEvrerex despite its name.
                double dblcMmAEvrerex = 0,
                dblsMmAEvrerex = 0,
                dblMultiplyFactorAEvrerex = 0,
                dbltotalgstAEvrerex = 0,
                dblnetDetailasm = 0, dbltaxableAmount=0;

                if (txtcgstAmt.Text.ToString().Trim() != "")
                {
                    dblcMmAEvrerex = Double.Parse(txtcgstAmt.Text.ToString());
                }

                if (txtsgstAmt.Text.ToString().Trim() != "")
                {
                    dblsMmAEvrerex = Double.Parse(txtsgstAmt.Text.ToString());
                }

                if (txtigstAmt.Text.ToString().Trim() != "")
                {
                    dblMultiplyFactorAEvrerex = Double.Parse(txtigstAmt.Text.ToString());
                }

                // Example: CGST 9, SGST 9 and a blank IGST give a total of 18; with a taxable
                // amount of 100, the net amount becomes 118.
                dbltotalgstAEvrerex = dblcMmAEvrerex + dblsMmAEvrerex +dblMultiplyFactorAEvrerex;


                txtTotalGST.Text = dbltotalgstAEvrerex.ToString();

                if (txtTaxableAmt.Text.ToString().Trim() != "")
                {
                    dbltaxableAmount = Double.Parse(txtTaxableAmt.Text.ToString());
                }

                dblnetDetailasm = dbltaxableAmount + dbltotalgstAEvrerex;
                txtNetAmt.Text = dblnetDetailasm.ToString();
            }
            catch (Exception ex)
            {
                // Text that Double.Parse cannot read lands here, so neither the total nor the net
                // box is updated; the error is shown to the user and logged.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbUnit_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void alstItem_Enter(object sender, EventArgs e)
        {
            // The four Enter handlers each overwrite the same static flag, so it always holds the
            // code of the lookup list entered last.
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

        private void cmbTDS_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_TDSPer();
        }

        public void fill_TDSPer()
        {
            try
            {
                // The combo item supplies both the TDS value written into column 4 (from Value)
                // and the default percentage (from Text2).
                string strTDSPer = "";
                string strTDSPer1 = "";
                double strTDSPer_Av = 0;
                string strTDS_Data = "";
               
                blnGridChanged = false;
                if (cmbTDS.Items.Count > 0)
                {
                    strTDSPer1 = ((Weldano.AmisysItem)cmbTDS.SelectedItem).Text2.ToString();
                    strTDS_Data = ((Weldano.AmisysItem)cmbTDS.SelectedItem).Value.ToString();

                }


                // When a customer is selected, a positive AD_TDSPer on their account replaces the
                // combo's percentage. A blank, zero or negative value leaves the combo's
                // percentage in place.
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable DTblGetScreenName = new DataTable();

                    Program.ObjAccountDL.ReadAccountNew_DataTable((long)alstcustomerNew.SelId, ref DTblGetScreenName);

                    if (DTblGetScreenName.Rows.Count > 0)
                    {
                        if (DTblGetScreenName.Rows[0]["AD_TDSPer"] != null)
                        {
                            if (DTblGetScreenName.Rows[0]["AD_TDSPer"].ToString() != "")
                            {
                                strTDSPer_Av = Convert.ToDouble(DTblGetScreenName.Rows[0]["AD_TDSPer"].ToString());
                            }
                        }
                    }
                }


               

                strTDSPer = strTDSPer1;

                if (strTDSPer_Av > 0)
                {
                    strTDSPer = strTDSPer_Av.ToString();
                }


                // Rows are addressed from the end of the grid, so it needs at least 28 rows. With
                // fewer, the index is out of range and the exception is logged without a message
                // box.
                dataGridView1[4, dataGridView1.Rows.Count - 14].Value = strTDS_Data.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 28].Value = strTDS_Data.ToString();

                // The TDSRow INI setting, which defaults to "28", chooses which of the two rows
                // receives the percentage in column 34. Any other value selects the row 14 from
                // the end, and a hidden target row gets no percentage.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseJobworkGNew", "TDSRow", "28") == "28")
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 28].Visible == true)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 28].Value = strTDSPer.ToString();
                    }
                }
                else
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 14].Visible == true)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 14].Value = strTDSPer.ToString();
                    }
                }
               
                // blnGridChanged stays false while the cells are written and
                // PurchaseGridCalculate_GST runs, and becomes true only afterwards. If anything
                // throws before that point, it is left false.
                blnGridChanged = false;

                Weldano.AmiGridView.PurchaseGridCalculate_GST(ref this.dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");

                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkReverseCharge_CheckedChanged(object sender, EventArgs e)
        {
            // The two GST routines are called header first, then grid, whenever reverse charge is
            // toggled.
            GST_Fuction();
            GST_Fuction_Grid();
        }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

            // Each of the three known grid messages is suppressed only when the cell's current
            // value is null. Any other message, or a non-null value, leaves the grid's default
            // error handling in place.
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                var vVAl = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                if (vVAl == null)
                {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                var vVAl = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                if (vVAl == null)
                {
                    e.ThrowException = false;
                    return;
                }
            }
            


            // This check is separate from the chain above, so it still runs when the first message
            // matched.
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                var vVAl = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                if (vVAl == null)
                {
                    e.ThrowException = false;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on an explicit dispose, and the base
            // form is disposed in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

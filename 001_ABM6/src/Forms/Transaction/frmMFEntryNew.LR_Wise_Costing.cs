/*
 * Spreads the truck hire and LR charges typed on the form across the rows of dataGridView1 whose
 * column 10 is "I", adds each row's hamali charge looked up in dataGridView2, and writes the four
 * cost figures back into columns 51 to 54. The button handler is the entry point. The split needs
 * every "I" row to share one value in column 31, which picks the basis: amount, packages or
 * weight. The divisor for each basis is read from the last row of dataGridView1. If the types
 * differ or any step throws, cmbAutoCalculate is set to "N".
 */
using System;
using System.Windows.Forms;
using ABM6_Utilites;
using ClassLibrary1;

namespace ABM_6.Forms.Transaction
{
    public partial class frmMFEntryNew : Form
    {
        public void LR_Wise_Costing()
        {
            try
            {
                String Type = "";
                int i = 0;
                // The first pass only checks that all "I" rows agree on column 31; rows with any
                // other flag are ignored.
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // The first "I" row fixes the expected type, and each later "I" row is
                        // compared against it.
                        if (Type == "")
                        {
                            Type = dataGridView1[31, i].Value.ToString();
                        }

                        if (Type != dataGridView1[31, i].Value.ToString())
                        {
                            // Mixed types turn auto-calculation off, and no cost columns are
                            // written.
                            cmbAutoCalculate.Text = "N";
                            return;
                        }
                    }
                }
                // This is also reached when there are no "I" rows; the second loop then writes
                // nothing.
                cmbAutoCalculate.Text = "Y";

                double MFTruckHire = 0, MFLRCharges = 0;

                // An empty box counts as 0, but non-numeric text throws and ends in the catch
                // block.
                if (txtTruckHireChange.Text != "")
                {
                    MFTruckHire = Convert.ToDouble(txtTruckHireChange.Text.ToString());
                }

                if (txtFinalLRCharges.Text != "")
                {
                    MFLRCharges = Convert.ToDouble(txtFinalLRCharges.Text.ToString());
                }

                double RowTAmt = 0, RowPack = 0, RowWeight = 0;

                // The last grid row supplies the totals that each row's share is divided by.
                RowTAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());

                RowPack = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString());
                RowWeight = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 1].Value.ToString());

                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        double TAmt = 0, Pack = 0, Weight = 0, Per = 0, TruckHireCost = 0, LRCharges = 0, HamaliCharges = 0, TotalLRCost = 0;
                        String LRType = dataGridView1[3, i].Value.ToString();
                        String LR_ID = dataGridView1[2, i].Value.ToString();
                        TAmt = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        Pack = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        Weight = Convert.ToDouble(dataGridView1[29, i].Value.ToString());

                        // With "Fixed", TAmt 250 and RowTAmt 1000, Per is 0.25, so a truck hire of
                        // 4000 gives TruckHireCost 1000.
                        if (Type == "Fixed")
                        {
                            if (TAmt > 0 && RowTAmt > 0)
                                Per = TAmt / RowTAmt;
                        }
                        else if (Type == "Rate * Packgaes")
                        {
                            if (Pack > 0 && RowPack > 0)
                                Per = Pack / RowPack;
                        }
                        else if (Type == "Rate * Weight")
                        {
                            if (Weight > 0 && RowWeight > 0)
                                Per = Weight / RowWeight;
                        }

                        // When Type matches none of the three bases, or a value is zero, Per stays
                        // 0 and only the hamali charge reaches the total.
                        TruckHireCost = MFTruckHire * Per;
                        LRCharges = MFLRCharges * Per;
                        HamaliCharges = GetHamaliCharges_LRWise(LRType, LR_ID);
                        TotalLRCost = HamaliCharges + TruckHireCost + LRCharges;
                        // Only the total is rounded to two places; the three component columns
                        // keep their unrounded values.
                        TotalLRCost = Math.Round(TotalLRCost, 2, MidpointRounding.AwayFromZero);
                        dataGridView1[51, i].Value = TruckHireCost;
                        dataGridView1[52, i].Value = HamaliCharges;
                        dataGridView1[53, i].Value = LRCharges;
                        dataGridView1[54, i].Value = TotalLRCost;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Auto-calculation is turned off so a partial calculation is not treated as valid.
                cmbAutoCalculate.Text = "N";
                MessageBox.Show("LR wise costing could not be calculated: " + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        public double GetHamaliCharges_LRWise(String LR, String LRId)
        {
            double charges = 0;
            try
            {
                // The loop does not stop at a match, so the last matching row in dataGridView2
                // wins.
                for (int i = 0; i < dataGridView2.Rows.Count; i++)
                {
                    String LRType = "";
                    String LR_Id = "";
                    // Rows with an empty column 4 keep both keys as "", so they match only when
                    // both arguments are empty strings.
                    if (dataGridView2[4, i].Value != null && dataGridView2[4, i].Value.ToString() != "")
                    {
                        LR_Id = dataGridView2[4, i].Value.ToString();
                        LRType = dataGridView2[5, i].Value.ToString();
                    }
                    if (LR == LRType && LRId == LR_Id)
                    {
                        // A matching row with a blank column 11 leaves the charge unchanged rather
                        // than resetting it to 0.
                        if (dataGridView2[11, i].Value != null && dataGridView2[11, i].Value.ToString() != "")
                        {
                            charges = Convert.ToDouble(dataGridView2[11, i].Value.ToString());
                        }
                    }
                }
                return charges;
            }
            catch (Exception ex)
            {
                // On failure the charge found so far is returned, which is 0 if no match had been
                // read yet.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return charges;
            }
        }
        #region '   Button   '
        private void btnCalculation_Click(object sender, EventArgs e)
        {
            LR_Wise_Costing();


        }
        #endregion
    }
}

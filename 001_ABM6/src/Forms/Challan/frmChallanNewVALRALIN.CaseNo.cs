/*
 * Fills a list of case or roll entries for the selected item, category text and godown, shows how
 * much of the chosen entry is pending, scales the rate by the category value, and rejects a
 * quantity above the pending amount. A change to the category text reloads lstCaseNo through
 * Fill_ListBox and then runs Rate_calculation. Choosing an entry writes its pending quantity to
 * txtPenQty, and that change runs Validate_Qty against txtMeterQty. The fields sRateWritten and
 * dRateBase carry state from one Rate_calculation call to the next.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;


using ABM6_Reference;
using Weldano;
using ObbeNix;
using ABM6_Challan;
using ABM6_Challan.DataLayer;
using ABM6_Account;
using ABM6_Item;

namespace ABM_6.Forms.Challan
{
    public partial class frmChallanNewVALRALIN : Form
    {
        #region Fill_ListBox
        public void Fill_ListBox()
        {
            try
            {
                // Clearing the roll and pending boxes first means no figures from the previous
                // list stay on screen; writing "0" to txtPenQty also raises its TextChanged and
                // runs Validate_Qty.
                txtRollNo.Text = "";
                txtPenQty.Text = "0";
                txtPendingQty.Text = "";

                lstCaseNo.Items.Clear();
                List<ABM6_Challan.ChallanTransaction> objCaseNo = new List<ABM6_Challan.ChallanTransaction>();
                // When Flag is "E" the current ItemId is passed to the query; in every other case
                // 0 is passed.
                if (Flag == "E")
                {
                    objCaseNo = ObjChallanDL.ReadAll_CaseNo(alstItem.SelId, txtCategory.Text.ToString(), cmbGodwon.Text.ToString(), ItemId);
                }
                else
                    objCaseNo = ObjChallanDL.ReadAll_CaseNo(alstItem.SelId, txtCategory.Text.ToString(), cmbGodwon.Text.ToString(), 0);

                
                for (int i = 0; i < objCaseNo.Count; i++)
                {
                    // Each entry holds Desc3 as its text along with Id, Remark4 and Mtrs; the
                    // selection handler later reads the entry's Text and Value2.
                    lstCaseNo.Items.Add(new Weldano.AmisysItem(
                        objCaseNo[i].Desc3__IT_Desc3,
                        objCaseNo[i].Id__IT_Id,
                        objCaseNo[i].Remark4__IT_Remark4,
                        objCaseNo[i].Mtrs__IT_Mtrs
                        ));
                }

                if (lstCaseNo.Items.Count > 0)
                {
                    // Setting Text selects the entry whose text matches the first item's string.
                    lstCaseNo.Text = lstCaseNo.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                // A failure is both shown to the user and written to the exception log.
                LogMessage = "Err ~ " +
                 this.Name + " ~  " +
                 MethodBase.GetCurrentMethod().Name + "()" +
                 "  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Fill_ListBox
        #region lstCaseNo_SelectedIndexChanged
        private void lstCaseNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selection the roll number is empty, so the else branch resets the three
            // boxes.
            string sRollNo = lstCaseNo.SelectedItem == null ? "" : ((Weldano.AmisysItem)lstCaseNo.SelectedItem).Text.ToString();
            if(sRollNo.Length > 0)
            {
                txtRollNo.Text = sRollNo.ToString();

                double TotLotQty = ((Weldano.AmisysItem)lstCaseNo.SelectedItem).Value2;
                
                double DespatchQty = 0;
                DespatchQty = ObjChallanDL.ReadAll_PendingQty_VALRALIN(alstItem.SelId, txtCategory.Text.ToString(), cmbGodwon.Text.ToString(), sRollNo, ItemId);

                // Pending is the entry's stored total minus the value read back for that roll; for
                // example 100 and 30 give 70, shown as "100-30=70".
                double UsedQty = TotLotQty - DespatchQty;

                // This assignment raises txtPenQty_TextChanged, so the meter quantity is checked
                // again against the new pending figure.
                txtPenQty.Text = UsedQty.ToString();

                txtPendingQty.Text = TotLotQty.ToString() + "-" + DespatchQty.ToString() + "=" + UsedQty.ToString();
            }
            else
            {
                txtRollNo.Text = "";
                txtPenQty.Text = "0";
                txtPendingQty.Text = "";
            }

           
        }
        #endregion lstCaseNo_SelectedIndexChanged

        private void txtCategory_TextChanged(object sender, EventArgs e)
        {
            Fill_ListBox();
            Rate_calculation();
        }

        #region Rate_calculation
        private string sRateWritten = null;
        private double dRateBase = 0;

        public void Rate_calculation()
        {
            try
            {
                double Sal = 0, Qty = 0, Amt = 0;

                if (txtRate.Text != null && txtRate.Text.ToString() != "")
                {
                    Sal = Convert.ToDouble(txtRate.Text.ToString());
                    // If txtRate still holds the product this method last wrote, the stored base
                    // rate is used so products do not compound: base 10 with category 2 writes 20,
                    // and if the category then becomes 3 the text "20" matches, so 10 × 3 gives
                    // 30.
                    if (txtRate.Text == sRateWritten)
                    {
                        Sal = dRateBase;
                    }
                }
                if (txtCategory.Text != null && txtCategory.Text.ToString() != "")
                {
                    Qty = Convert.ToDouble(txtCategory.Text.ToString());
                }

                    if (Sal > 0 && Qty > 0)
                    {
                        // The product is written back into txtRate, and the base rate is kept so a
                        // later call multiplies the base again; for example 10 with category 2 gives 20.
                        dRateBase = Sal;
                        Amt = Sal * Qty;
                        Amt = Math.Round(Amt, 2);
                        txtRate.Text = Amt.ToString();
                        sRateWritten = txtRate.Text;
                    }
            }
            catch (Exception ex)
            {
                // Unlike Fill_ListBox, this error is only logged and no message box is shown.
                LogMessage = "Err ~ " +
                this.Name + " ~  " +
                MethodBase.GetCurrentMethod().Name + "()"
                + "  :   " + ex.Message + " Source : " + ex.Source;

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Rate_calculation

        private void txtMeterQty_TextChanged(object sender, EventArgs e)
        {
            Validate_Qty();
        }

        #region Validate_Qty
        public void Validate_Qty()
        {
            // Replacing empty text with "0" raises TextChanged again, so this method runs once
            // more and finds "0"; text that TryParse cannot read counts as 0.
            if (txtMeterQty.Text == "")
            {
                txtMeterQty.Text = "0";
            }
            if (txtPenQty.Text == "")
            {
                txtPenQty.Text = "0";
            }
            double add_qty;
            double.TryParse(txtMeterQty.Text.ToString(), out add_qty);
            double Qty;
            double.TryParse(txtPenQty.Text.ToString(), out Qty);
            


            // The limit is enforced only when both values are positive: with 70 pending, entering
            // 80 shows the message and resets the box to 0, while a pending value of 0 lets any
            // quantity through.
            if ( add_qty > 0 && Qty > 0)
            {
                if (add_qty > Qty)
                {
                    MessageBox.Show("You Can Not Add Qty greater than " + Qty + ".");
                    txtMeterQty.Text = "0";
                }
            }
            
        }
        #endregion

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            // The second date picker is set to match whenever the main date changes.
            dtpLrDate.Value = dtpDate.Value;
        }

        private void txtRollNo_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void alstAgent_SelIndexChanged()
        {
            // The selected agent id is stored in the program-wide global object.
            Program.oGlobal.SelectedAgentId = alstAgent.SelId;
        }

        private void txtPenQty_TextChanged(object sender, EventArgs e)
        {
            Validate_Qty();
        }
    }
}

/*
 * Handles input events on a purchase-entry form. The size button collects per-size quantities for
 * the selected item through a modal size dialog, then looks up a rate for the first size that has
 * a quantity. Text and combo changes re-run GST_Fuction, so the totals follow each edit. The
 * customer and agent pickers warn when their account row carries a flag of "T", and the Enter
 * handlers record in Program.FormTypeFlag which picker has focus. The lstInvoiceTran list is
 * handed to the size dialog and taken back from it, and whether it holds any rows decides whether
 * the metres box can be edited.
 */
using System;
using System.Windows.Forms;

using System.Reflection;


using ABM6_Utilites;
using IxveRix.Defination;
using IxveRix.DataLayer;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRRESNew : Form
    {
        /// <summary>
        /// Opens the size-wise quantity dialog for the selected item, then writes its result back
        /// into the form: the size rows, the rate, the piece total and the state of the metres box.
        /// </summary>
        private void btnTransaction_Click(object sender, EventArgs e)
        {
            try
            {
                // A size breakdown needs an item, because the item id and name are passed to the
                // dialog and used for the rate lookup.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Select Item");
                    alstItem.Focus();
                    return;
                }

                ABM_6.Forms.GInvoice.frmSizewiseItem ofrm = new ABM_6.Forms.GInvoice.frmSizewiseItem();
                // An empty pieces box leaves the dialog's Qty at its default. Non-numeric text
                // makes double.Parse throw, and the catch block at the end logs that error.
                if (txtPcs.Text.ToString() != "")
                {
                    ofrm.Qty = double.Parse(txtPcs.Text.ToString());
                }
                ofrm.strColorId = txtColorId.Text.ToString();
                ofrm.strColorS = txtColor.Text.ToString();
                ofrm.Itemname = alstItem.SelText.ToString();
                ofrm.ItemId = alstItem.SelId;
                // Places the dialog relative to the item picker by adding the picker's offset
                // inside groupBox2 to the group box's own position.
                ofrm.X_Axis = groupBox2.Left + alstItem.Location.X;
                ofrm.Y_Axis = groupBox2.Top + alstItem.Location.Y;
                ofrm.InvType = "Invoice";
                OrderTransaction oOJtran;
                // With no size rows yet, one row is seeded with the pieces value in every size;
                // for example, 5 pieces gives S = 5, M = 5 and so on up to 10XL and XS.
                if (lstInvoiceTran.Count == 0)
                {
                    oOJtran = new OrderTransaction();
                    oOJtran.S__IT_S = ofrm.Qty;
                    oOJtran.M__IT_M = ofrm.Qty;
                    oOJtran.L__IT_L = ofrm.Qty;
                    oOJtran.XL__IT_XL = ofrm.Qty;
                    oOJtran.TwoXL__IT_2XL = ofrm.Qty;
                    oOJtran.ThreeXL__IT_3XL = ofrm.Qty;
                    oOJtran.FourXL__IT_4XL = ofrm.Qty;

                    oOJtran.ThreeXL__IT_3XL = ofrm.Qty;
                    oOJtran.FourXL__IT_4XL = ofrm.Qty;
                    oOJtran.FiveXL__IT_5XL = ofrm.Qty;
                    oOJtran.SixXL__IT_6XL = ofrm.Qty;
                    oOJtran.SevenXL__IT_7XL = ofrm.Qty;
                    oOJtran.EightXL__IT_8XL = ofrm.Qty;

                    oOJtran.NineXL__IT_9XL = ofrm.Qty;
                    oOJtran.TenXL__IT_10XL = ofrm.Qty;

                    oOJtran.XS__IT_XS = ofrm.Qty;
                    oOJtran.Color__IT_Color = txtColor.Text.ToString();
                    oOJtran.ColorIds__IT_ColorIds = ofrm.strColorId;

                    lstInvoiceTran.Add(oOJtran);
                }
                else
                {
                    // When size rows already exist, the user chooses whether to overwrite every
                    // size with the current pieces value. Answering No keeps the existing rows
                    // unchanged for the dialog.
                    DialogResult Jsrst = MessageBox.Show("You want to update " + txtPcs.Text + " qty in All Size", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Jsrst == DialogResult.Yes)
                    {
                        // A new list replaces the old one, so the single seeded row becomes the
                        // only row rather than being added after the earlier ones.
                        lstInvoiceTran = new System.Collections.Generic.List<IxveRix.Defination.OrderTransaction>();
                        oOJtran = new OrderTransaction();
                        oOJtran.S__IT_S = ofrm.Qty;
                        oOJtran.M__IT_M = ofrm.Qty;
                        oOJtran.L__IT_L = ofrm.Qty;
                        oOJtran.XL__IT_XL = ofrm.Qty;
                        oOJtran.TwoXL__IT_2XL = ofrm.Qty;
                        oOJtran.ThreeXL__IT_3XL = ofrm.Qty;
                        oOJtran.FourXL__IT_4XL = ofrm.Qty;

                        oOJtran.ThreeXL__IT_3XL = ofrm.Qty;
                        oOJtran.FourXL__IT_4XL = ofrm.Qty;
                        oOJtran.FiveXL__IT_5XL = ofrm.Qty;
                        oOJtran.SixXL__IT_6XL = ofrm.Qty;
                        oOJtran.SevenXL__IT_7XL = ofrm.Qty;
                        oOJtran.EightXL__IT_8XL = ofrm.Qty;

                        oOJtran.NineXL__IT_9XL = ofrm.Qty;
                        oOJtran.TenXL__IT_10XL = ofrm.Qty;

                        oOJtran.XS__IT_XS = ofrm.Qty;
                        oOJtran.Color__IT_Color = txtColor.Text.ToString();
                        oOJtran.ColorIds__IT_ColorIds = ofrm.strColorId;

                        lstInvoiceTran.Add(oOJtran);
                    }
                }

                // The dialog receives this list and may replace or edit it. Its list is read back
                // below only when the dialog was not cancelled.
                ofrm.lstInvoiceTran = lstInvoiceTran;
                ofrm.StartPosition = FormStartPosition.CenterParent;
                ofrm.ShowDialog();
                // A CancelFlag of "T" means the dialog was cancelled. In that case the form keeps
                // its previous rows, rate and pieces.
                if (ofrm.CancelFlag != "T")
                {
                    lstInvoiceTran = new System.Collections.Generic.List<IxveRix.Defination.OrderTransaction>();
                    lstInvoiceTran = ofrm.lstInvoiceTran;
                    // frmflag and blnsizeflag record that a size breakdown came back from the
                    // dialog, for use by other code on the form.
                    frmflag = true;
                    blnsizeflag = ofrm.blnsizeflag;
                    if (lstInvoiceTran.Count > 0)
                    {
                        double tqty = ofrm.TotalQty;
                        System.Data.DataTable dt = new System.Data.DataTable();
                        // Picks the first size with a positive quantity on the first row, checked
                        // in the order shown; for example, S = 0 and M = 3 gives "M". If no size
                        // is positive, the value stays "S".
                        string size = "S";
                        if (lstInvoiceTran[0].S__IT_S > 0)
                        {
                            size = "S";
                        }
                        else if (lstInvoiceTran[0].M__IT_M > 0)
                        {
                            size = "M";
                        }
                        else if (lstInvoiceTran[0].L__IT_L > 0)
                        {
                            size = "L";
                        }
                        else if (lstInvoiceTran[0].XL__IT_XL > 0)
                        {
                            size = "XL";
                        }
                        else if (lstInvoiceTran[0].TwoXL__IT_2XL > 0)
                        {
                            size = "2XL";
                        }
                        else if (lstInvoiceTran[0].ThreeXL__IT_3XL > 0)
                        {
                            size = "3XL";
                        }
                        else if (lstInvoiceTran[0].FourXL__IT_4XL > 0)
                        {
                            size = "4XL";
                        }
                        else if (lstInvoiceTran[0].FiveXL__IT_5XL > 0)
                        {
                            size = "5XL";
                        }
                        else if (lstInvoiceTran[0].SixXL__IT_6XL > 0)
                        {
                            size = "6XL";
                        }
                        else if (lstInvoiceTran[0].SevenXL__IT_7XL > 0)
                        {
                            size = "7XL";
                        }
                        else if (lstInvoiceTran[0].EightXL__IT_8XL > 0)
                        {
                            size = "8XL";
                        }
                        else if (lstInvoiceTran[0].NineXL__IT_9XL > 0)
                        {
                            size = "9XL";
                        }
                        else if (lstInvoiceTran[0].TenXL__IT_10XL > 0)
                        {
                            size = "F";
                        }
                        else if (lstInvoiceTran[0].XS__IT_XS > 0)
                        {
                            size = "XS";
                        }
                        // Reads the rate for this customer, item, size and RateType. When a row
                        // comes back, its PRate value fills the MRP box.
                        dt = Program.ObjRateListDL.ReadItem_Rate((long)alstcustomerNew.SelId, (long)alstItem.SelId, size, RateType);
                        if (dt.Rows.Count > 0)
                        {
                            txtMRP.Text = dt.Rows[0]["PRate"].ToString();
                        }
                        // Setting the pieces text fires txtPcs_TextChanged, which recalculates GST
                        // with the dialog's total quantity.
                        txtPcs.Text = tqty.ToString();
                    }
                }
                // With size rows present, metres are forced to 0 and locked, because quantity
                // comes from the size breakdown.
                if (lstInvoiceTran.Count > 0)
                {
                    txtmtrs.Text = "0";
                    txtmtrs.Enabled = false;
                }
                else
                {
                    txtmtrs.Enabled = true;
                    txtmtrs.Text = "0";
                    // With no size rows, the pieces box takes the Pcs value of the dialog's first
                    // row, if the dialog's list has one.
                    if (ofrm.lstInvoiceTran.Count > 0)
                    {
                        txtPcs.Text = ofrm.lstInvoiceTran[0].Pcs__IT_Pcs.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Builds the log text from the form name, the current method name, the exception
                // message and its source, then both shows it and writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// An emptied metres box is reset to "0" before GST is recalculated. Setting the text
        /// raises this handler once more, but the second pass sees "0" and does not reset it again.
        /// </summary>
        private void txtmtrs_TextChanged(object sender, EventArgs e)
        {

            if (txtmtrs.Text == "")
            {
                txtmtrs.Text = "0";
            }
            GST_Fuction();

        }

        /// <summary>
        /// Metres and KG cannot be used as the unit once size rows exist; the unit goes back to
        /// PCS. Either way, GST is then recalculated for the chosen unit.
        /// </summary>
        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstInvoiceTran.Count > 0)
            {
                if (cmbPCSMtrs.Text == "MTRS" || cmbPCSMtrs.Text == "KG")
                {
                    MessageBox.Show("You Can not Select MTRS or KG");
                    cmbPCSMtrs.Text = "PCS";
                }
            }
            GST_Fuction();
        }
        private void txtDiscDays_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Lets through only digits, backspace (code 8) and the period (code 46). Every
                // other key is marked handled, so it never reaches the text box.
                if (!(char.IsDigit(e.KeyChar)) && Convert.ToInt32(e.KeyChar) != 8 && Convert.ToInt32(e.KeyChar) != 46)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// On leaving the customer picker, reads the chosen account. If it has no row, nothing is
        /// shown.
        /// </summary>
        private void alstcustomerNew_Leave(object sender, EventArgs e)
        {
            if (alstcustomerNew.SelId > 0)
            {
                System.Data.DataTable dtt = new System.Data.DataTable();
                Program.ObjAccountDL.ReadAccountNew_DataTable((long)alstcustomerNew.SelId, ref dtt);
                if (dtt.Rows.Count == 0) return;
                string desc = dtt.Rows[0]["AD_Remarks"].ToString();
                // A flag of "T" shows the account remarks in a large bold warning and puts focus
                // back on the customer picker.
                if (dtt.Rows[0]["AD_BlackCustFlag"].ToString() == "T")
                {
                    System.Drawing.Font f = new System.Drawing.Font("Calibri", 20, System.Drawing.FontStyle.Bold);
                    AmisysMessageBox.Show(desc + ". " + Environment.NewLine + "  You Can not save Record for this customer", "Warning", MessageBoxButtons.OK, MessageBoxIcon.None, f);
                    alstcustomerNew.Focus();
                }
            }
        }

        /// <summary>
        /// Performs the same account lookup and flag check as the customer picker, with an
        /// agent-specific message.
        /// </summary>
        private void alstAgent_Leave(object sender, EventArgs e)
        {
            if (alstAgent.SelId > 0)
            {
                System.Data.DataTable dtt = new System.Data.DataTable();
                Program.ObjAccountDL.ReadAccountNew_DataTable((long)alstAgent.SelId, ref dtt);
                if (dtt.Rows.Count == 0) return;
                string desc = dtt.Rows[0]["AD_Remarks"].ToString();
                if (dtt.Rows[0]["AD_BlackCustFlag"].ToString() == "T")
                {
                    System.Drawing.Font f = new System.Drawing.Font("Calibri", 20, System.Drawing.FontStyle.Bold);
                    AmisysMessageBox.Show(desc + ". " + Environment.NewLine + "  You Can not save Record for this agent", "Warning", MessageBoxButtons.OK, MessageBoxIcon.None, f);
                    alstAgent.Focus();
                }
            }
        }

        /// <summary>
        /// For each row, loads its HSN text and id into the HSN picker, so after the loop the
        /// picker holds the last row's values. Rows whose PendingQty parses to zero are deleted
        /// from the table the caller passed in.
        /// </summary>
        public void Set_Datatable(ref System.Data.DataTable dt)
        {
            for (int jj = 0; jj < dt.Rows.Count; jj++)
            {
                alstHSNCode.SelText = dt.Rows[jj]["HSNCode"].ToString();
                // long.Parse and double.Parse throw on empty or non-numeric cells. This method has
                // no catch block, so such an error goes back to the caller.
                alstHSNCode.SelId = long.Parse(dt.Rows[jj]["IM_HSNId"].ToString());
                double slqty = 0;
                slqty = double.Parse(dt.Rows[jj]["PendingQty"].ToString());

                if (slqty == 0)
                {
                    dt.Rows[jj].Delete();
                }
            }
        }

        /// <summary>
        /// Each Enter handler sets a one-letter Program.FormTypeFlag for the picker that has just
        /// taken focus.
        /// </summary>
        private void alstcustomerNew_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "C";
        }

        private void alstTransport_Enter(object sender, EventArgs e)
        {
            // The transport picker also sets Program.GrpFocusId to the transport group held in
            // Program.oGlobal.
            Program.GrpFocusId = Program.oGlobal.GrpTransport;
            Program.FormTypeFlag = "A";
        }

        private void alstAgent_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "B";
        }

        private void alstSalesMan_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "M";
        }

        private void alstHaste_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "H";
        }

        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }

        /// <summary>
        /// Every change to the pieces text, including the changes made in code by the size button,
        /// recalculates GST.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        private void txtInvNo_Leave(object sender, EventArgs e)
        {
            try
            {
                // An empty invoice number is refused and focus goes back to the box. Focus also
                // goes back for a zero value.
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter Invoice No.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // Text that is not a valid int makes int.Parse throw. The catch block reports and
                // logs that error, but it does not put focus back on the box.
                int intinv = int.Parse(txtInvNo.Text.ToString());

                if (intinv == 0)
                {
                    MessageBox.Show("Record No is  Not Valid.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

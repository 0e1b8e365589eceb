/*
 * Event handlers for a GST invoice entry form, sharing the form's fields and the static Program
 * state. Changing the tax type or invoice type refills the sales account combo, and a change of
 * sales account picks the invoice number to show. The size-wise button opens a dialog that edits
 * lstInvoiceTran, then looks up a rate for the first size that has a quantity and writes the total
 * pieces back. Leave handlers warn about blacklisted customers or agents and check the invoice
 * number. Enter handlers record which lookup has focus, and quantity or unit edits rerun
 * GST_Fuction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using IxveRix.Defination;
using ABM6_Challan.Defination;
using Weldano;

using ABM6_Invoice.Defination;

using System.Data.SqlClient;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRESNew : Form
    {
        #region Size Wise
        /// <summary>
        /// Rebuilds the sales account list from the current tax type and invoice type. Both
        /// parameters are overwritten at once with the values parsed from cmbtaxtype and
        /// cmbInvType, so what the caller passes has no effect. If either combo has no selection,
        /// the parse throws and the empty catch leaves the combo as it was, with no message.
        /// </summary>
        public void fill_comboSales1(long SalesId1, int SalesId2)
        {
            try
            {
                SalesId1 = int.Parse(cmbtaxtype.SelectedValue.ToString());
                SalesId2 = int.Parse(cmbInvType.SelectedValue.ToString());
                DataTable dt = new DataTable();
                int Flag;
                Flag = 0;
                 
                    // The account query is filtered by the sales group, the two type ids and the
                    // GST sales return account, and it fills dt by reference.
                    Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(),
                        SalesId1, SalesId2, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dt);
               
                // The combo is only rebound when rows come back, so an empty result keeps the
                // previous list. Binding and the selection below can raise
                // cmbSales_SelectedIndexChanged, which refreshes the invoice number.
                if (dt.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dt;
                }
                // A configured GST sales account wins as the default; otherwise the first row
                // (Flag is 0) is selected.
                if (Program.oGlobal.GSTSalesAcc > 0)
                {
                    cmbSales.SelectedValue = Program.oGlobal.GSTSalesAcc;
                }
                else
                {
                    cmbSales.SelectedIndex = Flag;
                }
            }
            catch (Exception)
            {
            }
        }

       

        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        /// <summary>
        /// Both combo values are parsed here and again inside fill_comboSales1. A combo with no
        /// selection makes int.Parse throw, and this handler does not catch that.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int SalesId1 = int.Parse(cmbtaxtype.SelectedValue.ToString());
            int SalesId2 = int.Parse(cmbInvType.SelectedValue.ToString());
            fill_comboSales1(SalesId1, SalesId2);
        }

        /// <summary>
        /// Chooses the invoice number for the selected sales account. The cast to DataRowView only
        /// works while cmbSales is data bound; otherwise the catch shows and logs the error.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DataRowView drowview = (DataRowView)cmbSales.SelectedItem;
                DataRow row = drowview.Row;

                // While editing, going back to the invoice's saved sales account restores its
                // stored number instead of asking for a new one. For example, an invoice saved
                // with account 12 and number 45 shows 45 again when account 12 is reselected, and
                // any other account calls Get_InvNo.
                if (SaveFlag == "Edit")
                {
                    if (ObjInvoice.SalesAccId__IM_SalesAccId == int.Parse(row["AM_accId"].ToString()))
                    {
                        int x = ObjInvoice.InvNo__IM_InvNo;
                        txtInvNo.Text = x.ToString();
                        txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(x);
                        // The bale number is kept equal to the invoice number text.
                        txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                    }
                    else
                    {
                        Get_InvNo();
                    }
                }
                else
                {
                    Get_InvNo();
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
        /// Opens the size-wise quantity dialog for the selected item, seeded from the current
        /// pieces, colour and item, then reads back the edited size list, a rate and the total
        /// quantity.
        /// </summary>
        private void btnTransaction_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Select Item");
                    alstItem.Focus();
                    return;
                }
                if (alstItem.SelGroupId == Program.oGlobal.ItemCatalogueGroup)
                {
                }
                else
                {
                    if (txtColorId.Text.Trim().Length == 0)
                    {
                    }
                }

                frmSizewiseItem frm = new frmSizewiseItem();

                if (txtPcs.Text.ToString() != "")
                {
                    frm.Qty = Convert.ToDouble(txtPcs.Text.ToString());
                }
                frm.strColorId = txtColorId.Text.ToString();
                frm.strColorS = txtColor.Text.ToString();
                frm.Itemname = alstItem.SelText.ToString();
                frm.ItemId = alstItem.SelId;
                // The dialog's X_Axis and Y_Axis are the item list's position offset by its group
                // box, so they are relative to the form.
                frm.X_Axis = groupBox2.Left + alstItem.Location.X;
                frm.Y_Axis = groupBox2.Top + alstItem.Location.Y;
                frm.InvType = "Invoice";

                // With no size rows yet, one row is created that puts the pieces quantity into
                // every size column, together with the colour text and colour ids.
                if (lstInvoiceTran.Count == 0)
                {
                    OrderTransaction ObjOrderTran = new OrderTransaction();
                    ObjOrderTran.S__IT_S = frm.Qty;
                    ObjOrderTran.M__IT_M = frm.Qty;
                    ObjOrderTran.L__IT_L = frm.Qty;
                    ObjOrderTran.XL__IT_XL = frm.Qty;
                    ObjOrderTran.TwoXL__IT_2XL = frm.Qty;
                    ObjOrderTran.ThreeXL__IT_3XL = frm.Qty;
                    ObjOrderTran.FourXL__IT_4XL = frm.Qty;
                    ObjOrderTran.ThreeXL__IT_3XL = frm.Qty;
                    ObjOrderTran.FourXL__IT_4XL = frm.Qty;
                    ObjOrderTran.FiveXL__IT_5XL = frm.Qty;
                    ObjOrderTran.SixXL__IT_6XL = frm.Qty;
                    ObjOrderTran.SevenXL__IT_7XL = frm.Qty;
                    ObjOrderTran.EightXL__IT_8XL = frm.Qty;
                    ObjOrderTran.NineXL__IT_9XL = frm.Qty;
                    ObjOrderTran.TenXL__IT_10XL = frm.Qty;
                    ObjOrderTran.XS__IT_XS = frm.Qty;
                    ObjOrderTran.Color__IT_Color = txtColor.Text.ToString();
                    ObjOrderTran.ColorIds__IT_ColorIds = frm.strColorId;
                    lstInvoiceTran.Add(ObjOrderTran);
                }
                else
                {
                    // When size rows already exist, answering No passes the existing list to the
                    // dialog unchanged. Answering Yes replaces it with a single fresh row where
                    // every size equals the current pieces value.
                    DialogResult Result = MessageBox.Show("You want to update " + txtPcs.Text + " qty in All Size", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Result == DialogResult.No)
                    {

                    }
                    else
                    {
                        lstInvoiceTran = new List<OrderTransaction>();

                        OrderTransaction ObjOrderTran = new OrderTransaction();
                        ObjOrderTran.S__IT_S = frm.Qty;
                        ObjOrderTran.M__IT_M = frm.Qty;
                        ObjOrderTran.L__IT_L = frm.Qty;
                        ObjOrderTran.XL__IT_XL = frm.Qty;
                        ObjOrderTran.TwoXL__IT_2XL = frm.Qty;
                        ObjOrderTran.ThreeXL__IT_3XL = frm.Qty;
                        ObjOrderTran.FourXL__IT_4XL = frm.Qty;
                        ObjOrderTran.ThreeXL__IT_3XL = frm.Qty;
                        ObjOrderTran.FourXL__IT_4XL = frm.Qty;
                        ObjOrderTran.FiveXL__IT_5XL = frm.Qty;
                        ObjOrderTran.SixXL__IT_6XL = frm.Qty;
                        ObjOrderTran.SevenXL__IT_7XL = frm.Qty;
                        ObjOrderTran.EightXL__IT_8XL = frm.Qty;
                        ObjOrderTran.NineXL__IT_9XL = frm.Qty;
                        ObjOrderTran.TenXL__IT_10XL = frm.Qty;
                        ObjOrderTran.XS__IT_XS = frm.Qty;
                        ObjOrderTran.Color__IT_Color = txtColor.Text.ToString();
                        ObjOrderTran.ColorIds__IT_ColorIds = frm.strColorId;
                        lstInvoiceTran.Add(ObjOrderTran);
                    }
                }

                frm.lstInvoiceTran = lstInvoiceTran;

                frm.StartPosition = FormStartPosition.CenterParent;
                frm.ShowDialog();
                // Any CancelFlag other than "T" counts as accepted. The dialog's list then becomes
                // the form's list, and its size flag is copied over.
                if (frm.CancelFlag != "T")
                {
                    lstInvoiceTran = new List<OrderTransaction>();
                    lstInvoiceTran = frm.lstInvoiceTran;
                    frmflag = true;
                    blnsizeflag = frm.blnsizeflag;
                    if (lstInvoiceTran.Count > 0)
                    {
                        double TotalQty = frm.TotalQty;
                        DataTable dt = new DataTable();

                        // The first size in the order S, M, L, XL, 2XL up to 9XL, then 10XL and
                        // XS, that has a positive quantity in the first row picks the size code
                        // for the rate lookup. For example, S = 0 and M = 5 gives "M", the 10XL
                        // column sends "F", and a row with no positive size keeps "S".
                        string Sizefield = "S";
                        if (lstInvoiceTran[0].S__IT_S > 0)
                        {
                            Sizefield = "S";
                        }
                        else if (lstInvoiceTran[0].M__IT_M > 0)
                        {
                            Sizefield = "M";
                        }
                        else if (lstInvoiceTran[0].L__IT_L > 0)
                        {
                            Sizefield = "L";
                        }
                        else if (lstInvoiceTran[0].XL__IT_XL > 0)
                        {
                            Sizefield = "XL";
                        }
                        else if (lstInvoiceTran[0].TwoXL__IT_2XL > 0)
                        {
                            Sizefield = "2XL";
                        }
                        else if (lstInvoiceTran[0].ThreeXL__IT_3XL > 0)
                        {
                            Sizefield = "3XL";
                        }

                        else if (lstInvoiceTran[0].FourXL__IT_4XL > 0)
                        {
                            Sizefield = "4XL";
                        }

                        else if (lstInvoiceTran[0].FiveXL__IT_5XL > 0)
                        {
                            Sizefield = "5XL";
                        }
                        else if (lstInvoiceTran[0].SixXL__IT_6XL > 0)
                        {
                            Sizefield = "6XL";
                        }
                        else if (lstInvoiceTran[0].SevenXL__IT_7XL > 0)
                        {
                            Sizefield = "7XL";
                        }
                        else if (lstInvoiceTran[0].EightXL__IT_8XL > 0)
                        {
                            Sizefield = "8XL";
                        }
                        else if (lstInvoiceTran[0].NineXL__IT_9XL > 0)
                        {
                            Sizefield = "9XL";
                        }
                        else if (lstInvoiceTran[0].TenXL__IT_10XL > 0)
                        {
                            Sizefield = "F";
                        }
                        else if (lstInvoiceTran[0].XS__IT_XS > 0)
                        {
                            Sizefield = "XS";
                        }

                        // The rate depends on the customer, the item, the size code and RateType.
                        // The MRP box is only changed when a rate row is found, while the pieces
                        // box always gets the dialog's total.
                        dt = Program.ObjRateListDL.ReadItem_Rate(alstcustomerNew.SelId, alstItem.SelId, Sizefield, RateType);

                        if (dt.Rows.Count > 0)
                        {
                            txtMRP.Text = dt.Rows[0]["Rate"].ToString();
                        }
                        txtPcs.Text = TotalQty.ToString();
                    }
                }
                // Size-wise rows mean the quantity is counted in pieces, so metres are forced to 0
                // and locked. If the list ended up empty, metres are unlocked and pieces come from
                // the first row the dialog returned, if there is one.
                if (lstInvoiceTran.Count > 0)
                {
                    txtmtrs.Text = "0";
                    txtmtrs.Enabled = false;
                }
                else
                {
                    txtmtrs.Enabled = true;
                    txtmtrs.Text = "0";

                    if (frm.lstInvoiceTran.Count > 0)
                    {
                        txtPcs.Text = frm.lstInvoiceTran[0].Pcs__IT_Pcs.ToString();
                    }
                }
                frm.Dispose();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      #endregion
        /// <summary>
        /// Setting an empty box to "0" raises this handler again, so GST_Fuction runs for both the
        /// empty and the "0" text.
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
        /// Once size-wise rows exist, only piece-based units are allowed. MTRS or KG is reverted to
        /// PCS before the GST totals are recalculated.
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

        /// <summary>
        /// Allows digits, backspace (8) and the '.' character (46) and swallows every other key.
        /// Pasted text does not pass through this check.
        /// </summary>
        private void txtDiscDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (Char.IsDigit(e.KeyChar) || Convert.ToInt32(e.KeyChar) == 8 || Convert.ToInt32(e.KeyChar) == 46)
                {
                }
                else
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
        /// Looks up the chosen customer's account details when focus leaves the list. A blacklist
        /// flag of "T" shows the stored remarks in a large warning and puts focus back, but it does
        /// not stop the user from moving on.
        /// </summary>
        private void alstcustomerNew_Leave(object sender, EventArgs e)
        {
            if (alstcustomerNew.SelId > 0)
            {
                DataTable dt = new DataTable();
                Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dt);
                if (dt.Rows.Count == 0) return;
                String str;
                // Row 0 is read only when the account has a detail row.
                str = (dt.Rows[0]["AD_Remarks"].ToString());
                if (dt.Rows[0]["AD_BlackCustFlag"].ToString() == "T")
                {
                    Font newFont = new Font("Calibri", 20, FontStyle.Bold);
                    AmisysMessageBox.Show(str + ". " + Environment.NewLine + "  You Can not save Record for this customer", "Warning", MessageBoxButtons.OK, MessageBoxIcon.None, newFont);
                    alstcustomerNew.Focus();
                }
            }
        }
        /// <summary>
        /// Same blacklist check as the customer list, applied to the agent account.
        /// </summary>
        private void alstAgent_Leave(object sender, EventArgs e)
        {
            if (alstAgent.SelId > 0)
            {
                DataTable dt = new DataTable();
                Program.ObjAccountDL.ReadAccountNew_DataTable(alstAgent.SelId, ref dt);
                if (dt.Rows.Count == 0) return;
                String str;
                str = (dt.Rows[0]["AD_Remarks"].ToString());
                if (dt.Rows[0]["AD_BlackCustFlag"].ToString() == "T")
                {
                    Font newFont = new Font("Calibri", 20, FontStyle.Bold);
                    AmisysMessageBox.Show(str + ". " + Environment.NewLine + "  You Can not save Record for this agent", "Warning", MessageBoxButtons.OK, MessageBoxIcon.None, newFont);
                    alstAgent.Focus();
                }
            }
        }
       
        /// <summary>
        /// Walks the rows and marks every row whose PendingQty is 0 as deleted, through
        /// DataRow.Delete on the caller's table. The HSN selection is reassigned on each pass, so
        /// the controls end up holding the last row's values.
        /// </summary>
        public void Set_Datatable(ref DataTable dt)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                alstHSNCode.SelText = dt.Rows[i]["HSNCode"].ToString();
                alstHSNCode.SelId = long.Parse(dt.Rows[i]["IM_HSNId"].ToString());
                double PendingQty = 0;
                PendingQty = double.Parse(dt.Rows[i]["PendingQty"].ToString());

                if (PendingQty == 0)
                {
                    dt.Rows[i].Delete();
                }
            }
        }

        /// <summary>
        /// The Enter handlers record which lookup kind has focus in Program.FormTypeFlag, a static
        /// field shared across forms. Transport and the sales combo also set the account group in
        /// Program.GrpFocusId.
        /// </summary>
        private void alstcustomerNew_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "C";
        }

        private void alstTransport_Enter(object sender, EventArgs e)
        {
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

        private void cmbSales_Enter(object sender, EventArgs e)
        {
            Program.GrpFocusId = Program.oGlobal.GrpSales;
            Program.FormTypeFlag = "A";
        }



        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// Checks the invoice number when focus leaves the box: empty text, zero and an existing
        /// number each show a warning and put focus back. Text that is not a number makes int.Parse
        /// throw, and the catch reports and logs that error instead.
        /// </summary>
        private void txtInvNo_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter Invoice No.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus(); return;
                }

                int xx = int.Parse(txtInvNo.Text.ToString());
                if (xx == 0)
                {
                    MessageBox.Show("Record No is  Not Valid.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus(); return;
                }

                long SalesType = long.Parse(cmbtaxtype.SelectedValue.ToString());

                // A number counts as a duplicate according to the prefix, the suffix, the number
                // itself and GvId together, so the same number with a different prefix or suffix
                // is checked separately.
                bool Dup = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_GST(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (Dup == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus(); return;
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

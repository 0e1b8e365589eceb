/*
 * Drives a purchase entry form through cascading lookups: the tax type chosen in cmbtaxtype
 * selects which invoice types load into cmbInvType, and those two choices select which accounts
 * load into cmbSales, whose selection then sets the invoice number. Per-size quantities are kept
 * in lstInvoiceTran and edited through the frmSizewiseItem dialog, after which a rate is looked up
 * for the first size that has a quantity. Enter handlers write the shared static
 * Program.FormTypeFlag and Program.GrpFocusId so that other code knows which lookup has focus.
 * Quantity and unit changes recompute tax through GST_Fuction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Account.Defination;
using IxveRix.Defination;
using System.Data;
using System.Reflection;
using ABM6_Invoice.DataLayer;
using System.Text.RegularExpressions;
namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseRESNew : Form
    {
        #region Methods

        /// <summary>
        /// Binds the tax types read with argument 10 to cmbtaxtype and preselects the entry whose
        /// Z_Id is 10. DisplayMember and ValueMember are set before DataSource so the first
        /// selection already carries a usable value. An empty result leaves the combo as it was,
        /// and any exception is swallowed without a message.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                TaxType objtaxtype = new TaxType(Program.MyCmp2);
                DataTable dt = new DataTable();
                objtaxtype.ReadAllTaxType_DataTable(ref dt, 10);
                if (dt.Rows.Count > 0)
                {
                    this.cmbtaxtype.DisplayMember = "z_taxtype";
                    this.cmbtaxtype.ValueMember = "Z_Id";
                    this.cmbtaxtype.DataSource = dt;
                    this.cmbtaxtype.SelectedValue = 10;
                }
            }
            catch (Exception)
            {
            }
        }

        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dt = new DataTable();
                // Parses the current tax type id. A null SelectedValue throws, and the empty catch
                // below then leaves cmbInvType unchanged.
                int J_taxtype = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType objinvtype = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                objinvtype.Read_InvoiceType_DataTable(J_taxtype, ref dt);
                if (dt.Rows.Count > 0)
                {
                    this.cmbInvType.DisplayMember = "Z_InvType";
                    this.cmbInvType.ValueMember = "Z_ID";
                    this.cmbInvType.DataSource = dt;
                    // The entry with Z_ID 2 is preselected after every reload, so any earlier
                    // invoice type choice is lost.
                    this.cmbInvType.SelectedValue = 2;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads the accounts that match the selected tax type and invoice type into cmbSales. The
        /// purchase group, GST purchase account, "G" and GST purchase return account from
        /// Program.oGlobal are passed to the read unchanged. Exceptions are swallowed without a
        /// message.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                int J_tax = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int J_Inv = int.Parse(cmbInvType.SelectedValue.ToString());

                DataTable dt = new DataTable();

                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpPurchase.ToString(),
                    J_tax, J_Inv, Program.oGlobal.GSTPurchaseAcc.ToString(), "G", Program.oGlobal.GSTPurchaseReturnAcc.ToString(), ref dt);

                if (dt.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dt;
                }
                // Runs even when no rows came back, so it then applies to whatever list cmbSales
                // still holds.
                cmbSales.SelectedValue = Program.oGlobal.GSTPurchaseAcc;
            }
            catch (Exception)
            {
            }
        }

        #endregion Methods

        #region Events

        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboSales1();
        }

        /// <summary>
        /// Sets the invoice number fields for the chosen account. In "Edit" mode, reselecting the
        /// account stored on ObjInvoice restores that invoice's own number and invoice number text.
        /// Any other account, or any other mode, takes a number from Get_InvNo.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // With nothing selected, SelectedItem is null, so the access to Row throws and
                // control goes to the catch below.
                DataRowView drv = (DataRowView)(this.cmbSales.SelectedItem);
                DataRow dr = drv.Row;
                if (SaveFlag == "Edit")
                {
                    if (ObjInvoice.SalesAccId__IM_SalesAccId == int.Parse(dr["AM_accId"].ToString()))
                    {
                        int InvNo = ObjInvoice.InvNo__IM_InvNo;
                        txtInvNo.Text = InvNo.ToString();
                        txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvNo);
                        // txtBaleNo mirrors the invoice number text.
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
                // Builds "Err ~ <form> ~  <method>()  :   <message> Source : <source>", which is
                // shown to the user and also written to the exception log. The same format is used
                // by every handler here that catches exceptions.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Opens the size-wise quantity dialog for the selected item and applies its result to the
        /// form. An item must be chosen first. The dialog is seeded with the current piece count,
        /// colour, item and a screen position.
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

                GInvoice.frmSizewiseItem objFrm = new GInvoice.frmSizewiseItem();
                if (txtPcs.Text.ToString() != "")
                {
                    // An empty txtPcs leaves the dialog's own default Qty. Non-numeric text throws
                    // and is reported by the catch.
                    objFrm.Qty = double.Parse(txtPcs.Text.ToString());
                }
                objFrm.strColorId = txtColorId.Text.ToString();
                objFrm.strColorS = txtColor.Text.ToString();
                objFrm.Itemname = alstItem.SelText.ToString();
                objFrm.ItemId = alstItem.SelId;
                // Offsets the item control's location by groupBox2's position, giving the point in
                // form coordinates that the dialog receives.
                objFrm.X_Axis = groupBox2.Left + alstItem.Location.X;
                objFrm.Y_Axis = groupBox2.Top + alstItem.Location.Y;
                objFrm.InvType = "Invoice";

                // With no size entries yet, one entry is seeded with the same quantity in every
                // size. For example, txtPcs "5" puts 5 in S, M, L and each larger size and in XS.
                if (lstInvoiceTran.Count == 0)
                {
                    OrderTransaction objTran = new OrderTransaction();
                    objTran.S__IT_S = objFrm.Qty;
                    objTran.M__IT_M = objFrm.Qty;
                    objTran.L__IT_L = objFrm.Qty;
                    objTran.XL__IT_XL = objFrm.Qty;
                    objTran.TwoXL__IT_2XL = objFrm.Qty;
                    objTran.ThreeXL__IT_3XL = objFrm.Qty;
                    objTran.FourXL__IT_4XL = objFrm.Qty;
                    objTran.ThreeXL__IT_3XL = objFrm.Qty;
                    objTran.FourXL__IT_4XL = objFrm.Qty;
                    objTran.FiveXL__IT_5XL = objFrm.Qty;
                    objTran.SixXL__IT_6XL = objFrm.Qty;
                    objTran.SevenXL__IT_7XL = objFrm.Qty;
                    objTran.EightXL__IT_8XL = objFrm.Qty;
                    objTran.NineXL__IT_9XL = objFrm.Qty;
                    objTran.TenXL__IT_10XL = objFrm.Qty;
                    objTran.XS__IT_XS = objFrm.Qty;
                    objTran.Color__IT_Color = txtColor.Text.ToString();
                    objTran.ColorIds__IT_ColorIds = objFrm.strColorId;
                    lstInvoiceTran.Add(objTran);
                }
                else
                {
                    // Yes replaces all earlier per-size entries with a single fresh all-size
                    // entry. No keeps the existing list as it is.
                    DialogResult result = MessageBox.Show("You want to update " + txtPcs.Text + " qty in All Size", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        lstInvoiceTran = new List<OrderTransaction>();
                        OrderTransaction objTran = new OrderTransaction();
                        objTran.S__IT_S = objFrm.Qty;
                        objTran.M__IT_M = objFrm.Qty;
                        objTran.L__IT_L = objFrm.Qty;
                        objTran.XL__IT_XL = objFrm.Qty;
                        objTran.TwoXL__IT_2XL = objFrm.Qty;
                        objTran.ThreeXL__IT_3XL = objFrm.Qty;
                        objTran.FourXL__IT_4XL = objFrm.Qty;
                        objTran.ThreeXL__IT_3XL = objFrm.Qty;
                        objTran.FourXL__IT_4XL = objFrm.Qty;
                        objTran.FiveXL__IT_5XL = objFrm.Qty;
                        objTran.SixXL__IT_6XL = objFrm.Qty;
                        objTran.SevenXL__IT_7XL = objFrm.Qty;
                        objTran.EightXL__IT_8XL = objFrm.Qty;
                        objTran.NineXL__IT_9XL = objFrm.Qty;
                        objTran.TenXL__IT_10XL = objFrm.Qty;
                        objTran.XS__IT_XS = objFrm.Qty;
                        objTran.Color__IT_Color = txtColor.Text.ToString();
                        objTran.ColorIds__IT_ColorIds = objFrm.strColorId;
                        lstInvoiceTran.Add(objTran);
                    }
                }
                // The dialog receives this same list object, so any changes it makes to the list
                // are visible here.
                objFrm.lstInvoiceTran = lstInvoiceTran;
                objFrm.StartPosition = FormStartPosition.CenterParent;
                objFrm.ShowDialog();
                // Any CancelFlag other than "T" accepts the dialog's list, marks frmflag and
                // copies the dialog's size flag.
                if (objFrm.CancelFlag != "T")
                {
                    lstInvoiceTran = new List<OrderTransaction>();
                    lstInvoiceTran = objFrm.lstInvoiceTran;
                    frmflag = true;
                    blnsizeflag = objFrm.blnsizeflag;
                    if (lstInvoiceTran.Count > 0)
                    {
                        // TotalQty from the dialog later replaces the typed piece count.
                        double Qty = objFrm.TotalQty;
                        DataTable dt = new DataTable();
                        // Picks the first size with a positive quantity in the first entry,
                        // checked in the order S, M, L, XL, 2XL to 9XL, then the ten-XL size (sent
                        // as "F") and finally XS. For example, S=0, M=0, L=3 gives "L". If every
                        // size is 0, the default "S" is kept.
                        string Size = "S";
                        if (lstInvoiceTran[0].S__IT_S > 0)
                        {
                            Size = "S";
                        }
                        else if (lstInvoiceTran[0].M__IT_M > 0)
                        {
                            Size = "M";
                        }
                        else if (lstInvoiceTran[0].L__IT_L > 0)
                        {
                            Size = "L";
                        }
                        else if (lstInvoiceTran[0].XL__IT_XL > 0)
                        {
                            Size = "XL";
                        }
                        else if (lstInvoiceTran[0].TwoXL__IT_2XL > 0)
                        {
                            Size = "2XL";
                        }
                        else if (lstInvoiceTran[0].ThreeXL__IT_3XL > 0)
                        {
                            Size = "3XL";
                        }
                        else if (lstInvoiceTran[0].FourXL__IT_4XL > 0)
                        {
                            Size = "4XL";
                        }
                        else if (lstInvoiceTran[0].FiveXL__IT_5XL > 0)
                        {
                            Size = "5XL";
                        }
                        else if (lstInvoiceTran[0].SixXL__IT_6XL > 0)
                        {
                            Size = "6XL";
                        }
                        else if (lstInvoiceTran[0].SevenXL__IT_7XL > 0)
                        {
                            Size = "7XL";
                        }
                        else if (lstInvoiceTran[0].EightXL__IT_8XL > 0)
                        {
                            Size = "8XL";
                        }
                        else if (lstInvoiceTran[0].NineXL__IT_9XL > 0)
                        {
                            Size = "9XL";
                        }
                        else if (lstInvoiceTran[0].TenXL__IT_10XL > 0)
                        {
                            Size = "F";
                        }
                        else if (lstInvoiceTran[0].XS__IT_XS > 0)
                        {
                            Size = "XS";
                        }
                        // The rate depends on customer, item, chosen size and RateType. Only the
                        // first row's PRate is used. With no rows, txtMRP keeps its value.
                        dt = Program.ObjRateListDL.ReadItem_Rate(alstcustomerNew.SelId, alstItem.SelId, Size, RateType);
                        if (dt.Rows.Count > 0)
                        {
                            txtMRP.Text = dt.Rows[0]["PRate"].ToString();
                        }
                        // Changing txtPcs raises its TextChanged handler, which recomputes GST.
                        txtPcs.Text = Qty.ToString();
                    }
                }
                // While size entries exist, the meters field is forced to 0 and locked, so
                // quantity comes only from pieces.
                if (lstInvoiceTran.Count > 0)
                {
                    txtmtrs.Text = "0";
                    txtmtrs.Enabled = false;
                }
                else
                {
                    txtmtrs.Enabled = true;
                    txtmtrs.Text = "0";
                    if (objFrm.lstInvoiceTran.Count > 0)
                    {
                        // This branch runs only if the dialog now holds a list object other than
                        // lstInvoiceTran. It then takes the piece count from that list's first
                        // entry.
                        txtPcs.Text = objFrm.lstInvoiceTran[0].Pcs__IT_Pcs.ToString();
                    }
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
        /// Keeps the meters field numeric for GST_Fuction. Writing "0" into an empty box raises
        /// TextChanged again, so GST is recomputed for the "0" value as well.
        /// </summary>
        private void txtmtrs_TextChanged(object sender, EventArgs e)
        {
            if (txtmtrs.Text == "")
            {
                txtmtrs.Text = "0";
            }
            GST_Fuction();
        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Size-wise quantities are counted in pieces, so choosing MTRS or KG is undone while
            // lstInvoiceTran has entries.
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
        /// Lets only digits, backspace (code 8) and '.' (code 46) through, and marks every other
        /// key as handled. More than one '.' can still be typed.
        /// </summary>
        private void txtDiscDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (!char.IsDigit(e.KeyChar) && Convert.ToInt32(e.KeyChar) != 8)
                {
                    if (!char.IsDigit(e.KeyChar) && (Convert.ToInt32(e.KeyChar) != 46))
                    {
                        e.Handled = true;
                    }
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
        /// Looks up the selected customer when the field loses focus. When AD_BlackCustFlag is "T",
        /// it shows that account's AD_Remarks with a warning in large bold text and returns focus
        /// to the field. No lookup happens while nothing is selected (SelId 0).
        /// </summary>
        private void alstcustomerNew_Leave(object sender, EventArgs e)
        {
            if (alstcustomerNew.SelId > 0)
            {
                DataTable dt = new DataTable();
                Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dt);
                // Row 0 is read only when the account read returns a row.
                if (dt.Rows.Count == 0) return;
                string Strs = dt.Rows[0]["AD_Remarks"].ToString();
                if (dt.Rows[0]["AD_BlackCustFlag"].ToString() == "T")
                {
                    Font fnt = new Font("Calibri", 20, FontStyle.Bold);
                    AmisysMessageBox.Show(Strs + ". " + System.Environment.NewLine + "  You Can not save Record for this customer", "Warning", MessageBoxButtons.OK, MessageBoxIcon.None, fnt);
                    alstcustomerNew.Focus();
                }

            }
        }

        /// <summary>
        /// Does the same check as the customer field, for the selected agent account.
        /// </summary>
        private void alstAgent_Leave(object sender, EventArgs e)
        {
            if (alstAgent.SelId > 0)
            {
                DataTable dt = new DataTable();
                Program.ObjAccountDL.ReadAccountNew_DataTable(alstAgent.SelId, ref dt);
                if (dt.Rows.Count == 0) return;
                string Strs = dt.Rows[0]["AD_Remarks"].ToString();
                if (dt.Rows[0]["AD_BlackCustFlag"].ToString() == "T")
                {
                    Font fnt = new Font("Calibri", 20, FontStyle.Bold);
                    AmisysMessageBox.Show(Strs + ". " + System.Environment.NewLine + "  You Can not save Record for this agent", "Warning", MessageBoxButtons.OK, MessageBoxIcon.None, fnt);
                    alstAgent.Focus();
                }

            }
        }

        /// <summary>
        /// For each row, copies HSNCode and IM_HSNId into alstHSNCode, so the control ends up with
        /// the last row's values, and deletes rows whose PendingQty is 0. DataRow.Delete removes a
        /// newly added row from Rows at once, moving later rows down one index. A row that was
        /// already accepted stays in place, marked Deleted. Unparsable HSN id or quantity text
        /// throws to the caller, because there is no catch here.
        /// </summary>
        public void Set_Datatable(ref DataTable dt)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                alstHSNCode.SelText = dt.Rows[i]["HSNCode"].ToString();
                alstHSNCode.SelId = long.Parse(dt.Rows[i]["IM_HSNId"].ToString());

                double Qty = 0;
                Qty = double.Parse(dt.Rows[i]["PendingQty"].ToString());
                if (Qty == 0)
                {
                    dt.Rows[i].Delete();
                }
            }
        }
        #endregion Events

        #region ENTER VALIDATION

        /// <summary>
        /// Each Enter handler in this region records in the static Program.FormTypeFlag which kind
        /// of lookup has focus, as a single letter.
        /// </summary>
        private void alstcustomerNew_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "C";
        }

        private void alstTransport_Enter(object sender, EventArgs e)
        {
            // Transport and cmbSales both set flag "A", so GrpFocusId is what tells their account
            // groups apart.
            Program.GrpFocusId = Program.oGlobal.GrpTransport;    //Transport Group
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
            // Points the shared group id at the sales group, so the "A" lookup lists sales
            // accounts rather than transport accounts.
            Program.GrpFocusId = Program.oGlobal.GrpSales;    //Sales Group
            Program.FormTypeFlag = "A";
        }
        #endregion ENTER VALIDATION

        /// <summary>
        /// Any change to the piece count recomputes GST, including the changes made by
        /// btnTransaction_Click.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// Validates the invoice number when the field loses focus. Empty text and 0 each give a
        /// warning and put focus back in the field. Non-numeric text makes int.Parse throw, so the
        /// user sees the error message from the catch rather than the warning. Negative numbers
        /// pass the check.
        /// </summary>
        private void txtInvNo_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter Invoice No.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                int RcntNo = int.Parse(txtInvNo.Text.ToString());
                if (RcntNo == 0)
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

/*
 * Event handlers and helpers for a sales order form that sets up the pop-up account lists, fills
 * item and rate from a barcode, picks colours and per-size quantities, and records an advance
 * receipt for the order. Several handlers share form state: alstItem's selection feeds the colour
 * and size dialogs, lstInvoiceTran carries the size-wise quantities between calls of the size
 * dialog, and dataGridView1 rows are read and rewritten by the colour update and the cancel
 * checkbox. Set_vouchers reads the amount, the cash/bank combo filled by Fill_CashBankCombo and
 * the cheque fields, then saves a receipt and links it back to the order. Most handlers catch
 * exceptions, show the message, and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IxveRix.Defination;
using ABM6_Voucher.Defination;
using Weldano;
using ABM6_Item;
using ABM6_Account;
using LorraTor;
using ABM6_Reports;
using ABM6_Utilites;
using ABM_6.Forms;
using ABM6_Challan.Defination;
namespace ABM_6.Forms.Order
{
    public partial class frmSalesOrderZENVATECNew : Form
    {
        /// <summary>
        /// Sets where and how large the agent pop-up list opens (580 right of and 130 below
        /// gbWork's corner, 420 by 350) and which account group it draws from. The salesman list
        /// below uses the same offsets, so the two open in the same place.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 580;
                alstAgent.Y_Axis = gbWork.Location.Y + 130;
                alstAgent.W_Width = 420;
                alstAgent.H_Height = 350;
                alstAgent.objCmp = Program.MyCmp2;
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
                alstAgent.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same setup as the agent list, but 30 pixels lower and limited to the group in GrpHaste.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 580;
                alstHaste.Y_Axis = gbWork.Location.Y + 160;
                alstHaste.W_Width = 420;
                alstHaste.H_Height = 350;
                alstHaste.objCmp = Program.MyCmp2;
                alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
                alstHaste.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Decodes a barcode of the form S + 4-digit colour code + 6-digit item code and fills the
        /// item picker and the rate box. Example: "s0120000345" is upper-cased to "S0120000345",
        /// colour code "0120" becomes "120" once the leading zeros are stripped, and item code
        /// "000345" becomes "345". The item is looked up by "345", and "120" is written to txtRate.
        /// Every failure path clears the item, clears the rate and returns focus to the barcode box
        /// so that no stale item stays selected.
        /// </summary>
        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            try
            {
                // A blank box is ignored, so the user can tab past it without getting a warning.
                if (txtBarCode.Text.Trim().Length > 0)
                {
                    string strColorCode = "";
                    string strItemCode = "";
                    string barcode = txtBarCode.Text.ToString().ToUpper();
                    barcode = barcode.ToUpper();
                    // The prefix check runs before the length check. Because Trim left at least
                    // one character, Substring(0, 1) cannot throw here.
                    if ((barcode.Substring(0, 1) != "S") || barcode.Length < 11)
                    {
                        MessageBox.Show("Invalid Barcode", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.SelText = "";
                        alstItem.SelId = 0;
                        txtRate.Text = "";
                        txtBarCode.Focus();
                        txtBarCode.SelectAll();
                        return;
                    }
                    // Characters after position 11 are dropped. Only positions 1-4 (colour) and
                    // 5-10 (item) are used.
                    barcode = barcode.Substring(0, 11);
                    strColorCode = barcode.Substring(1, 4);
                    strItemCode = barcode.Substring(5, 6);
                    DataTable dt = new DataTable();
                    string strCName = strItemCode.Substring(0, 1);
                    // Strips the leading zeros. An all-zero code ends up empty, and the next
                    // Substring throws, which the catch below reports as "Invalid Barcode".
                    while (strCName == "0")
                    {
                        strItemCode = strItemCode.Substring(1);
                        strCName = strItemCode.Substring(0, 1);
                    }
                    Program.ObjItemDL.ReadAllItemNew_DataTable(ref dt, strItemCode, "I", "", 0, "", "", 0);
                    if (dt.Rows.Count == 0)
                    {
                        MessageBox.Show("Item is not available for this barcode", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.SelText = "";
                        alstItem.SelId = 0;
                        txtRate.Text = "";
                        txtBarCode.Focus();
                        txtBarCode.SelectAll();
                        return;
                    }
                    // Only the first matching row is used when the code matches more than one
                    // item.
                    alstItem.SelText = dt.Rows[0]["IM_ItemName"].ToString();
                    alstItem.SelGroup = dt.Rows[0]["GroupName"].ToString();
                    alstItem.SelGroupId = Convert.ToInt32(dt.Rows[0]["IM_GrpNo"].ToString());
                    alstItem.SelId = Convert.ToInt32(dt.Rows[0]["IM_ItemId"].ToString());
                    strCName = strColorCode.Substring(0, 1);
                    while (strCName == "0")
                    {
                        strColorCode = strColorCode.Substring(1);
                        strCName = strColorCode.Substring(0, 1);
                    }
                    txtRate.Text = strColorCode;
                    txtPcs.Focus();
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Invalid Barcode", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                alstItem.SelText = "";
                alstItem.SelId = 0;
                txtRate.Text = "";
                txtBarCode.Focus();
                txtBarCode.SelectAll();
            }
        }
        /// <summary>
        /// Opens the colour picker on any key. The picked names go to txtColor and the
        /// comma-separated ids to txtColorId, and TAB then moves on to the next control.
        /// </summary>
        private void txtColor_KeyDown(object sender, KeyEventArgs e)
        {
            string strIds = txtColorId.Text.ToString();
            txtColor.Text = FillGV_Color(ref strIds, alstItem.SelId);
            txtColorId.Text = strIds.ToString();
            SendKeys.Send("{TAB}");
        }
        /// <summary>
        /// Shows a multi-select list of colors for the item. Ids is passed in and out as a
        /// comma-separated id list. The return value is the matching comma-separated color names,
        /// the names already in the box when the dialog is closed without OK, or "" when nothing
        /// is picked or an error occurs.
        /// </summary>
        public string FillGV_Color(ref string Ids, long ItemId)
        {
            try
            {
                // Despite its name, City collects the chosen colour names. It stays "" when no
                // colours exist for the item.
                string City = "";
                string OldIds = Ids;
                ABM_6.MDI.MyMultiCheckList objMultiSel = new ABM_6.MDI.MyMultiCheckList();
                DataTable dt = new DataTable();
                // An ItemId of 0 or less skips the lookup, so dt stays empty and the "No Color
                // available" branch is taken.
                if (ItemId > 0)
                {
                    Program.ObjItemDL.ReadAll_ColorItem(ItemId, ref dt, "F");
                }
                if (dt.Rows.Count > 0)
                {
                    List<AmisysItem> items = new List<AmisysItem>();
                    objMultiSel.dt = dt;
                    objMultiSel.ValueMember = "CM_Id";
                    objMultiSel.DisplayMember = "CM_ColorName";
                    objMultiSel.X_Axis = groupBox2.Left + txtColor.Location.X;
                    objMultiSel.Y_Axis = txtColor.Location.Y;
                    // Turns the incoming ids into pre-ticked entries. "3,7" gets a trailing comma,
                    // becomes "3,7,", and yields items with Text "3" and "7". The loop consumes
                    // Ids down to "", which is why OldIds is kept for the cancel path.
                    if (Ids != "")
                    {
                        Ids = Ids.ToString() + ",";
                        while (Ids.Contains(','))
                        {
                            AmisysItem item = new AmisysItem();
                            item.Text = Ids.Substring(0, Ids.IndexOf(','));
                            Ids = Ids.Remove(0, item.Text.Length + 1);
                            items.Add(item);
                        }
                    }
                    objMultiSel.Myitems = items;
                    objMultiSel.ShowDialog();
                    // Only OK changes the colours; otherwise the earlier ids and the names
                    // already in the box are returned.
                    if (objMultiSel.DialogResult == DialogResult.OK)
                    {
                        items = objMultiSel.Myitems;
                        string strId = "";
                        for (int i = 0; i < items.Count; i++)
                        {
                            City = City + items[i].Text2 + ",";
                            strId = strId + items[i].Value + ",";
                        }
                        // The trailing comma is trimmed only when something was picked. If OK is
                        // pressed with nothing ticked, City stays "" and Ids stays "" from the
                        // parsing loop, which clears the colour.
                        if (items.Count > 0)
                        {
                            City = City.Substring(0, City.Length - 1);
                            Ids = strId.Substring(0, strId.Length - 1);
                        }
                    }
                    else
                    {
                        Ids = OldIds;
                        City = txtColor.Text;
                    }
                }
                else
                {
                    MessageBox.Show("No Color available", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // The dialog is disposed on every normal path. On an exception it is not reached.
                objMultiSel.Dispose();
                return City;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }
        /// <summary>
        /// Opens the size-wise quantity dialog for the selected item. When no sizes are stored yet,
        /// or the user agrees to overwrite them, every size from XS to 10XL is seeded with the
        /// quantity from txtPcs. Example: Pcs 5 gives 5 in each of the 14 sizes. If the user
        /// answers No, the existing lstInvoiceTran is passed to the dialog unchanged.
        /// </summary>
        private void btnTransaction_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Select Item", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                ABM_6.MDI.frmColorSizewiseItemZENVATEC objF = new ABM_6.MDI.frmColorSizewiseItemZENVATEC();
                // An empty Pcs box leaves objF.Qty at its default. Non-numeric text makes
                // double.Parse throw, and the catch block logs it.
                if (txtPcs.Text.ToString() != "")
                {
                    objF.Qty = double.Parse(txtPcs.Text.ToString());
                }
                objF.strColorId = txtColorId.Text.ToString();
                objF.strColorS = txtColor.Text.ToString();
                objF.Itemname = alstItem.SelText.ToString();
                objF.ItemId = alstItem.SelId;
                objF.X_Axis = groupBox2.Left + alstItem.Location.X;
                objF.Y_Axis = groupBox2.Top + alstItem.Location.Y;
                if (lstInvoiceTran.Count == 0)
                {
                    OrderTransaction obj = new OrderTransaction();
                    obj.S__IT_S = objF.Qty;
                    obj.M__IT_M = objF.Qty;
                    obj.L__IT_L = objF.Qty;
                    obj.XL__IT_XL = objF.Qty;
                    obj.TwoXL__IT_2XL = objF.Qty;
                    obj.ThreeXL__IT_3XL = objF.Qty;
                    obj.FourXL__IT_4XL = objF.Qty;
                    obj.FiveXL__IT_5XL = objF.Qty;
                    obj.SixXL__IT_6XL = objF.Qty;
                    obj.SevenXL__IT_7XL = objF.Qty;
                    obj.EightXL__IT_8XL = objF.Qty;
                    obj.NineXL__IT_9XL = objF.Qty;
                    obj.TenXL__IT_10XL = objF.Qty;
                    obj.XS__IT_XS = objF.Qty;
                    obj.Color__IT_Color = txtColor.Text.ToString();
                    obj.ColorIds__IT_ColorIds = objF.strColorId;
                    lstInvoiceTran.Add(obj);
                }
                else
                {
                    DialogResult result = MessageBox.Show("You want to update " + txtPcs.Text + " qty in All Size", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        // The list is replaced rather than edited, so all previous per-size rows
                        // are dropped before the single seeded row is added.
                        lstInvoiceTran = new List<OrderTransaction>();
                        OrderTransaction obj = new OrderTransaction();
                        obj.S__IT_S = objF.Qty;
                        obj.M__IT_M = objF.Qty;
                        obj.L__IT_L = objF.Qty;
                        obj.XL__IT_XL = objF.Qty;
                        obj.TwoXL__IT_2XL = objF.Qty;
                        obj.ThreeXL__IT_3XL = objF.Qty;
                        obj.FourXL__IT_4XL = objF.Qty;
                        obj.FiveXL__IT_5XL = objF.Qty;
                        obj.SixXL__IT_6XL = objF.Qty;
                        obj.SevenXL__IT_7XL = objF.Qty;
                        obj.EightXL__IT_8XL = objF.Qty;
                        obj.NineXL__IT_9XL = objF.Qty;
                        obj.TenXL__IT_10XL = objF.Qty;
                        obj.XS__IT_XS = objF.Qty;
                        obj.Color__IT_Color = txtColor.Text.ToString();
                        obj.ColorIds__IT_ColorIds = objF.strColorId;
                        lstInvoiceTran.Add(obj);
                    }
                }
                objF.lstInvoiceTran = lstInvoiceTran;
                objF.ShowDialog();
                // A CancelFlag of "T" keeps the previous lstInvoiceTran and Pcs. Any other value
                // adopts the dialog's list and sets frmflag.
                if (objF.CancelFlag != "T")
                {
                    lstInvoiceTran = new List<OrderTransaction>();
                    lstInvoiceTran = objF.lstInvoiceTran;
                    frmflag = true;
                    // Pcs is overwritten with the dialog's TotalQty only when the returned list
                    // has rows. An empty list leaves the old Pcs text in place.
                    if (lstInvoiceTran.Count > 0)
                    {
                        double d = objF.TotalQty;
                        txtPcs.Text = d.ToString();
                    }
                }
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets up the salesman list at the same position and size as the agent list, limited to
        /// the salesman group.
        /// </summary>
        private void alstSalesMan_ShowList()
        {
            alstSalesMan.X_Axis = gbWork.Location.X + 580;
            alstSalesMan.Y_Axis = gbWork.Location.Y + 130;
            alstSalesMan.W_Width = 420;
            alstSalesMan.H_Height = 350;
            alstSalesMan.objCmp = Program.MyCmp2;
            alstSalesMan.GrpNo = Program.oGlobal.GrpSalesMan.ToString();
            alstSalesMan.strSectionName = "UserAccountList12";
        }
        /// <summary>
        /// Copies the chosen salesman's commission type and rate from the account record into the
        /// commission fields. A SelId of 0 leaves those fields untouched.
        /// </summary>
        private void alstSalesMan_SelIndexChanged()
        {
            if (alstSalesMan.SelId > 0)
            {
                DataTable dt = new DataTable();
                Program.ObjAccountDL.ReadAccountNew_DataTable(alstSalesMan.SelId, ref dt);
                cmbSCommtype.Text = dt.Rows[0]["AD_CommType"].ToString();
                txtSalesManPer.Text = dt.Rows[0]["AD_CommRate"].ToString();
            }
        }
        /// <summary>
        /// Sets up the transport list at 127 right of gbWork, with the same size and offsets as the
        /// other lists otherwise.
        /// </summary>
        private void alstTransport_ShowList()
        {
            alstTransport.X_Axis = gbWork.Location.X + 127;
            alstTransport.Y_Axis = gbWork.Location.Y + 130;
            alstTransport.W_Width = 420;
            alstTransport.H_Height = 350;
            alstTransport.objCmp = Program.MyCmp2;
            alstTransport.GrpNo = Program.oGlobal.GrpTransport.ToString();
            alstTransport.strSectionName = "UserAccountList12";
        }
        /// <summary>
        /// Goes through the grid rows whose column 10 is "I". For each row it checks whether any of
        /// the colour ids in column 23 gets a lookup row with an empty ColorIds. If one does, the
        /// row's colour ids and codes (columns 23 and 24) are replaced with the values returned for
        /// an empty colour id. Rows with a positive value in column 25 are skipped. Totals are
        /// recalculated afterwards.
        /// </summary>
        private void btnUpdateColor_Click(object sender, EventArgs e)
        {
            try
            {
                // blnGridChanged is cleared while cells are written. It is set back to true both
                // after the loop and in the catch, so the method never leaves it false.
                blnGridChanged = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[25, i].Value != null && dataGridView1[25, i].Value.ToString() != "")
                        {
                            if (Convert.ToDouble(dataGridView1[25, i].Value.ToString()) > 0)
                            {
                                continue;
                            }
                        }
                        string strItem = dataGridView1[4, i].Value.ToString();
                        string stColorIds = dataGridView1[23, i].Value.ToString();
                        string flag = "F";
                        // Splits the ids the same way as FillGV_Color. "4,9" gets a trailing
                        // comma, becomes "4,9,", and is checked as "4" and then "9". The loop
                        // stops at the first id that sets the flag.
                        stColorIds = stColorIds + ",";
                        while (stColorIds.Contains(","))
                        {
                            string strColorId = stColorIds.Substring(0, stColorIds.IndexOf(","));
                            DataTable tt = ObjOrderDL.Get_Ctr_OfColorITem(strItem, strColorId);
                            // An empty lookup result leaves the flag at "F", so that id does not
                            // trigger the replacement.
                            if (tt.Rows.Count > 0)
                            {
                                if (tt.Rows[0]["ColorIds"] == null || tt.Rows[0]["ColorIds"].ToString() == "")
                                {
                                    flag = "T";
                                    break;
                                }
                            }

                            stColorIds = stColorIds.Substring(stColorIds.IndexOf(",") + 1);
                        }
                        if (flag == "T")
                        {
                            stColorIds = dataGridView1[23, i].Value.ToString();
                            DataTable dt = ObjOrderDL.Get_Ctr_OfColorITem(strItem, "");
                            dataGridView1[23, i].Value = dt.Rows[0]["ColorIds"].ToString();
                            dataGridView1[24, i].Value = dt.Rows[0]["ColorCode"].ToString();
                        }
                    }
                }
                // Grid_Calculation runs before InvoiceGridCalculate, so both recalculate from the
                // rewritten colour cells.
                Grid_Calculation();
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
                MessageBox.Show("Set All Color. Save This Order", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                blnGridChanged = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lets only digits, backspace (code 8) and '.' (code 46) into the discount-days box.
        /// e.Handled = true discards every other character.
        /// </summary>
        private void txtDiscDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (!Char.IsDigit(e.KeyChar) && Convert.ToInt32(e.KeyChar) != 8 && Convert.ToInt32(e.KeyChar) != 46)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtpymtterms_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref (this.txtpymtterms), e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtSpecialDisc_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref (this.txtSpecialDisc), e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtWholesaleDisc_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref (this.txtWholesaleDisc), e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// When the chosen agent's account has AD_BlackCustFlag "T", shows its remarks in a large
        /// bold message and puts focus back on the agent list. The account lookup must return at
        /// least one row, because Rows[0] is read without a check.
        /// </summary>
        private void alstAgent_Leave(object sender, EventArgs e)
        {
            if (alstAgent.SelId > 0)
            {
                DataTable dt = new DataTable();
                Program.ObjAccountDL.ReadAccountNew_DataTable(alstAgent.SelId, ref dt);
                string KeyValue = dt.Rows[0]["AD_Remarks"].ToString();
                if (dt.Rows[0]["AD_BlackCustFlag"].ToString() == "T")
                {
                    Font fo = new System.Drawing.Font("Calibri", 20, FontStyle.Bold);
                    AmisysMessageBox.Show(KeyValue + ". " + Environment.NewLine + "  You Can not save Record for this agent", "Warning", MessageBoxButtons.OK, MessageBoxIcon.None, fo);
                    alstAgent.Focus();
                }
            }
        }
        /// <summary>
        /// Same blacklist check as for the agent, applied to the selected customer.
        /// </summary>
        private void alstCustomer_Leave(object sender, EventArgs e)
        {
            if (alstCustomer.SelId > 0)
            {
                DataTable dt = new DataTable();
                Program.ObjAccountDL.ReadAccountNew_DataTable(alstCustomer.SelId, ref dt);
                string KeyValue = dt.Rows[0]["AD_Remarks"].ToString();
                if (dt.Rows[0]["AD_BlackCustFlag"].ToString() == "T")
                {
                    Font fo = new System.Drawing.Font("Calibri", 20, FontStyle.Bold);
                    AmisysMessageBox.Show(KeyValue + ". " + Environment.NewLine + "  You Can not save Record for this customer", "Warning", MessageBoxButtons.OK, MessageBoxIcon.None, fo);
                    alstCustomer.Focus();
                }
            }
        }
        /// <summary>
        /// Ticks or unticks the last grid column on every row whose column 10 is "I", following the
        /// cancel-order checkbox. The loop stops before the final grid row, so that row is never
        /// changed.
        /// </summary>
        private void ChkCancelOrder_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkCancelOrder.Checked)
            {
                for (int i = 0; i < dataGridView1.Rows.Count-1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[dataGridView1.Columns.Count - 1, i].Value = true;
                    }
                }
            }
            else
            {
                for (int i = 0; i < dataGridView1.Rows.Count-1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[dataGridView1.Columns.Count - 1, i].Value = false;
                    }
                }
            }
        }
        /// <summary>
        /// Loads a pending order picked for the current customer into the form, then resets it to
        /// act as a new order. Fill_ControlsWithData must run first, because everything after it
        /// overwrites the loaded identity: save mode becomes "New", there is a fresh Order object,
        /// GvId is 0, and new numbers come from txtPrefix. Both dates become today. Unchecking
        /// chkAdvance raises its CheckedChanged handler, which hides the advance panel.
        /// </summary>
        private void btncopyorder_Click(object sender, EventArgs e)
        {
            frmPendingOrder objF = new frmPendingOrder();
            objF.CustId = alstCustomer.SelId;
            objF.CustName = alstCustomer.SelText;
            objF.ShowDialog();
            // Closing the dialog without a selection leaves SelectedOrderId at 0 or less, and the
            // form is then left as it was.
            if (objF.SelectedOrderId > 0)
            {
                CopyFlag = "T";
                Fill_ControlsWithData(objF.SelectedOrderId);
                SaveFlag = "New";
                ObjInvoice = new IxveRix.Defination.Order();
                GvId = 0;
                int i = 0;
                i = ObjOrderDL.GetInvNo_PurchaseOrder(txtPrefix.Text);
                txtAccNo.Text = i.ToString();
                txtAcceptanceNo.Text = ObjOrderDL.GetInvoiceNumber(i);
                dtpDate.Value = System.DateTime.Now;
                dtpChallanDate.Value = System.DateTime.Now;
                chkAdvance.Checked = false;
            }
        }
        private void txtAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref (this.txtAmt), e);
        }
        /// <summary>
        /// Opens the keyword list for keyword group 14 and writes the chosen value into txtDrawnOn.
        /// When the key pressed is a letter A-Z (key values 65-90), that letter is passed on as the
        /// starting search text.
        /// </summary>
        private void txtDrawnOn_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem list;
                ABM_6.MDI.frmList objList = new ABM_6.MDI.frmList();
                objList.strKeyCode = "Drawn On";
                objList.intKeyNo = 14;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> oKeywords = new List<ABM6_Item.Keyword>();
                oKeywords = Program.ObjKeywordDL.FillList(14);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < oKeywords.Count; i++)
                {
                    items.Add(new AmisysItem(oKeywords[i].KeyValue__Z_KeyValue, oKeywords[i].GrpNo__Z_GrpNo));
                }
                objList.Myitems = items;
                objList.X_Axis = panel1.Left + txtDrawnOn.Location.X;
                objList.Y_Axis = txtDrawnOn.Location.Y;
                objList.W_Width = 300;
                objList.H_Height = 350;
                objList.ShowDialog();
                list = objList.SelItem;
                txtDrawnOn.Text = list.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same keyword pop-up as txtDrawnOn_KeyDown, using keyword group 13 for the branch. This
        /// handler has no try/catch, so any exception goes back to the caller.
        /// </summary>
        private void txtBranch_KeyDown(object sender, KeyEventArgs e)
        {
            AmisysItem list;
            ABM_6.MDI.frmList objList = new ABM_6.MDI.frmList();
            objList.strKeyCode = "Branch";
            objList.intKeyNo = 13;
            if (e.KeyValue >= 65 && e.KeyValue <= 90)
            {
                objList.InputText = e.KeyCode.ToString();
            }
            List<ABM6_Item.Keyword> oKeywords = new List<ABM6_Item.Keyword>();
            oKeywords = Program.ObjKeywordDL.FillList(13);
            List<AmisysItem> items = new List<AmisysItem>();
            for (int i = 0; i < oKeywords.Count; i++)
            {
                items.Add(new AmisysItem(oKeywords[i].KeyValue__Z_KeyValue, oKeywords[i].GrpNo__Z_GrpNo));
            }
            objList.Myitems = items;
            objList.X_Axis = panel1.Left + txtBranch.Location.X;
            objList.Y_Axis = txtBranch.Location.Y;
            objList.W_Width = 300;
            objList.H_Height = 350;
            objList.ShowDialog();
            list = objList.SelItem;
            txtBranch.Text = list.Text;
            SendKeys.Send("{TAB}");
        }
        private void cmbCashBank_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The advance panel, which holds the payment fields read by Set_vouchers, is shown only
        /// while the advance checkbox is ticked.
        /// </summary>
        private void chkAdvance_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAdvance.Checked)
            {
                panel1.Visible = true;
            }
            else
            {
                panel1.Visible = false;
            }
        }
        /// <summary>
        /// Fills the cash/bank combo with the accounts of the bank and cash groups. Both group
        /// numbers are passed in one call, as a comma-joined string. When at least one account is
        /// found, the first one is selected by its text. When none are found, the combo is left
        /// empty.
        /// </summary>
        public void Fill_CashBankCombo()
        {
            try
            {
                List<AmisysItem> daccounts = new List<AmisysItem>();
                daccounts = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                cmbCashBank.Items.Clear();
                if (daccounts.Count > 0)
                {
                    for (int i = 0; i < daccounts.Count; i++)
                    {
                        cmbCashBank.Items.Add(daccounts[i]);
                    }
                    cmbCashBank.Text = cmbCashBank.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Saves the advance receipt for OrderId and stores the receipt's id and voucher number on
        /// the order. Whether this is a new or an edited voucher depends on whether ObjInvoice
        /// already has a CommId above 0. A cash/bank account must be selected, otherwise the
        /// SelectedItem casts throw and the catch reports the error.
        /// </summary>
        public void Set_vouchers(long OrderId)
        {
            try
            {
                string strSaveFlag = "New";
                if (ObjInvoice.CommId__IM_CommId > 0)
                {
                    strSaveFlag = "Edit";
                }
                ObjReceipt.UserId__V_UserId = Program.UserId;
                ObjReceipt.Prefix__V_Prefix = "RC";
                ObjReceipt.Year__V_Year = Program.CurrentYear;
                // Only a new voucher gets a fresh VchNo and an "RC-" voucher number. An edit keeps
                // the numbers already held in ObjReceipt.
                if (strSaveFlag == "New")
                {
                    ObjReceipt.VchNo__V_VchNo = ObjReceiptDL.GetVchNo(0, 0);
                    ObjReceipt.VoucherNo__V_VoucherNo = "RC" + "-" + ObjReceiptDL.GetVoucherNumber(ObjReceipt.VchNo__V_VchNo, dtpDate.Value);
                }

                ObjReceipt.VoucherType__V_Type = "Receipt";
                // Taking the date part drops the time part.
                ObjReceipt.VoucherDate__V_Date = dtpDate.Value.Date;
                ObjReceipt.OrderId__V_OrderId = OrderId;
                ObjReceipt.ReferenceFlag__V_ReferenceFlag = "F";
                AmisysItem mm = (AmisysItem)cmbCashBank.SelectedItem;
                ObjReceipt.CashBankAccountId = ((AmisysItem)cmbCashBank.SelectedItem).Value;
                ObjReceipt.CustomerAccountId = alstCustomer.SelId;
                // When the amount box is empty, both amounts keep whatever ObjReceipt already
                // held.
                if (txtAmt.Text != "")
                {
                    ObjReceipt.CustomerAmount = Convert.ToDouble(txtAmt.Text.ToString());
                    ObjReceipt.CashBankAmount = ObjReceipt.CustomerAmount;
                }
                string CashBnkAccId = ((AmisysItem)cmbCashBank.SelectedItem).Value.ToString();
                // A cash receipt clears the cheque number, drawn-on and branch fields. For any
                // other account, these come from the advance panel and the cheque date from
                // dtpChequedate, and the cheque number stays "" when its box is blank.
                if (Program.oGlobal.cashAcc.ToString() == CashBnkAccId)
                {
                    ObjReceipt.ChqNo__V_ChqNo = "";
                    ObjReceipt.DrawnOn__V_DrawnOn = "";
                    ObjReceipt.Branch__V_Branch = "";
                }
                else
                {
                    ObjReceipt.ChqNo__V_ChqNo = "";
                    ObjReceipt.DrawnOn__V_DrawnOn = "";
                    ObjReceipt.Branch__V_Branch = "";

                    if (txtChqno.Text != null && txtChqno.Text.ToString() != "")
                    {
                        ObjReceipt.ChqNo__V_ChqNo = txtChqno.Text.ToString();
                    }
                    ObjReceipt.ChqDate__V_ChqDate = dtpChequedate.Value.Date;
                    ObjReceipt.DrawnOn__V_DrawnOn = txtDrawnOn.Text.ToString();
                    ObjReceipt.Branch__V_Branch = txtBranch.Text.ToString();
                }
                List<ABM6_reference.referenceM> objR = new List<ABM6_reference.referenceM>();
                // The voucher id returned by Save is what Update_ReceiptNo writes onto the order,
                // so these two calls must stay in this order.
                long voucherId = ObjReceiptDL.Save(ObjReceipt, strSaveFlag, objR, strSaveFlag);
                ObjOrderDL.Update_ReceiptNo(OrderId, voucherId, ObjReceipt.VoucherNo__V_VoucherNo);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   " + "End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Keeps the advance amount from dropping below the amount already adjusted in txtRefAmt.
        /// Example: with RefAmt 500 and Amt 300, a message is shown and Amt is reset to 500. An
        /// empty Amt counts as 0. A RefAmt of 0 or an empty RefAmt turns the check off.
        /// </summary>
        private void txtAmt_Leave(object sender, EventArgs e)
        {
            double dblAmt = 0;
            double dblAmt1 = 0;
            if (txtRefAmt.Text != "")
            {
                dblAmt = Convert.ToDouble(txtRefAmt.Text.ToString());
            }
            if (dblAmt > 0)
            {
                if (txtAmt.Text != "")
                {
                    dblAmt1 = Convert.ToDouble(txtAmt.Text.ToString());
                }
                if (dblAmt1 < dblAmt)
                {
                    MessageBox.Show("You Can not less than " + dblAmt + " amount. advance payment of this order as already been adjusted again bill", "Stop", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtAmt.Text = dblAmt.ToString();
                }
            }
        }
        private void alstCustomer_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "C";
        }
        private void alstTransport_Enter(object sender, EventArgs e)
        {
            // Transport is the only picker that also records its account group in
            // Program.GrpFocusId.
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
        private void txtColor_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "L";
        }
        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
    }
}

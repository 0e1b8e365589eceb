/*
 * Handles keyboard, focus and selection events for a purchase-style entry form with item lines,
 * and keeps the tax and invoice-number fields up to date. Pick-list handlers fill the transport,
 * design and delivery boxes from keyword lists, and item and agent selections pull the rate, HSN
 * code, unit and commission from the data layer. Get_InvNo builds the next number from the
 * selected sales account, tax type and, when date-wise numbering is on, the date, so
 * dtpDate_ValueChanged calls it again after copying the date to the other date pickers.
 * GST_Fuction reruns when pieces or the unit type change: it takes rate times quantity, subtracts
 * the discount and adds CGST, SGST and IGST. Most handlers report failures through the shared
 * LogMessage field, and closing the form resets the global selected IDs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;

using Weldano;
using ABM_6;
using ABM6_Item.DataLayer;
using ABM6_Item;
using ABM6_Account;
using ABM6_Utilites;
using IxveRix.DataLayer;
using IxveRix;
using ABM6_Reference;
using ABM6_Voucher.DataLayer;
using ABM6_Reference.DataLayer;
using ABM6_Quote.DataLayer;
using ABM6_Voucher;
using LorraTor;
using ABM6_Invoice.DataLayer;
using ABM6_Challan.DataLayer;
using ABM6_Invoice;
using ABM_6.Forms.GPurchaseR;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmELTANODressNew : Form
    {

        /// <summary>
        /// Selecting the whole rate on focus lets the first keystroke replace the old value instead
        /// of adding to it. The next four Enter handlers do the same for their own boxes.
        /// </summary>
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {   
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                // Most handlers in this form use this error text: the form name, the name of the
                // running method found by reflection, then the exception message and source. It is
                // stored in the shared LogMessage field, shown to the user and then written to the
                // exception log, so a failing handler never lets the exception escape the event.
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {   
                txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {   
                txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {   
                txtNoOfBales.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This handler has no body, so leaving the add button does nothing here.
        /// </summary>
        private void btnAdd_Leave(object sender, EventArgs e)
        {
        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void frmELTANODressNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // In KeyPress, the Enter key arrives as '\r'. Sending a Tab in its place moves
                // focus to the next control in tab order, so a user can move through the fields by
                // pressing Enter.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Positions the item list and limits it to the selected group, so cmbGroup must hold a
        /// AmisysItem when this runs.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                // The list opens 125 pixels right of and 630 pixels below the top-left corner of
                // gbWork. With gbWork at (10, 20), for example, the list appears at (135, 650).
                alstItem.X_Axis = this.gbWork.Location.X + 125;
                alstItem.Y_Axis = this.gbWork.Location.Y + 630;
                // If no group is selected, SelectedItem is null and this line throws. The catch
                // block reports the error, and objCmp and SearchFlag are then left unset for this
                // showing.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // SearchFlag is read as text from the Common section of the company INI file, with
                // "false" as the value given for a missing key.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Every cell entry first locks the grid. Only the two cases below unlock it again,
                // and the last row is never unlocked.
                dataGridView1.ReadOnly = true;
                if (e.RowIndex != dataGridView1.Rows.Count - 1)
                {
                    // Column 0 of the second-to-last row is the only editable cell in that row. In
                    // a grid reporting 5 rows, entering row 3, column 0 unlocks the grid, and
                    // entering row 4 (the last) leaves it locked.
                    if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                    {
                        dataGridView1.ReadOnly = false;
                        return;
                    }
                    // Column 34 can be edited only when column 10 of that row holds a value other
                    // than "I". Rows whose column 10 is empty or "I" stay locked in every column
                    // except the case above.
                    if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                    {
                        if (dataGridView1[10, e.RowIndex].Value.ToString() != "I")
                        {
                            if (e.ColumnIndex == 34)
                            {
                                this.dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                // Because e.ColumnIndex is 34 here, both lines style the same
                                // cell, and the later LightSeaGreen is the selection color that
                                // shows.
                                this.dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                                dataGridView1.ReadOnly = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }

        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem objSelect;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;

                // Key values 65–90 are Keys.A through Keys.Z. The second test repeats this check
                // and clears InputText for any other key, so the list starts filtered by the
                // pressed letter (pressing T seeds "T") or unfiltered.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frm.InputText = "";
                }

                // Keyword kind 12 gives the transport entries. Each one becomes an AmisysItem
                // pairing its value text with its group number, which is the form that frmList
                // takes.
                List<Keyword> KwLst = new List<Keyword>();
                KwLst = Program.ObjKeywordDL.FillList(frm.intKeyNo);

                List<AmisysItem> MyitemsLst = new List<AmisysItem>();
                for (int i = 0; i < KwLst.Count; i++)
                {
                    MyitemsLst.Add(new AmisysItem(KwLst[i].KeyValue__Z_KeyValue, KwLst[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = MyitemsLst;
                // The list is placed just right of gbWork and 5 pixels above the transport box, so
                // it opens level with the field being filled.
                frm.X_Axis = this.gbWork.Location.X + 115;
                frm.Y_Axis = this.txtTransport.Location.Y - 5;
                frm.W_Width = 320;
                frm.H_Height = 350;
                // The list form is told whether it was opened by Enter rather than by a typed key,
                // so it can treat that keystroke differently.
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;

                // ShowDialog blocks until the list closes. Only then is its chosen item copied
                // into the box, and focus moves on with a Tab.
                frm.ShowDialog();
                objSelect = frm.SelItem;
                txtTransport.Text = objSelect.Text;

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_SelIndexChanged()
        {
            try
            {
                // The selected item ID is published globally before any check. A selection of 0 or
                // less still clears the global value, but it leaves the rate, HSN and unit fields
                // as they were.
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    // The rate source comes from the PurchaseInvoiceNew section of the company INI
                    // file, and "1" is used when the key is missing. The value picks whose ID is
                    // passed as CusId: none (0) for "5", "1" and any other value, the customer
                    // list for "2" and the agent list for "4".
                    string RateType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateType", "1");

                    long CusId = 0;

                    if (RateType == "5")
                    {
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(CusId, alstItem.SelId);
                        // Each of these loops reads only row 0, so in effect it checks that the
                        // item query returned a row and then applies that row once for each row
                        // returned.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // A positive CRate is used; otherwise the rate falls back to
                            // IM_PRate1. For example, with RateType "2", a customer whose CRate is
                            // 0 gets the item's IM_PRate1. An empty CRate makes double.Parse
                            // throw, and the catch then skips the HSN and unit fill below.
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                            }
                        }

                    }
                    else if (RateType == "2")
                    {
                        CusId = alstcustomerNew.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(CusId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (RateType == "4")
                    {
                        CusId = alstAgent.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(CusId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (RateType == "1")
                    {
                        // Rate types "1" and unrecognised values ignore CRate and always take
                        // IM_PRate1, read with CusId 0.
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(CusId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                        }
                    }
                    else
                    {
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(CusId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                        }
                    }

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // The HSN picker gets both its ID and its display text from the item row,
                        // so the two stay in step without a lookup.
                        alstHSNCode.SelId = Convert.ToInt64(dt.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();
                        cmbUnit.Text = dt.Rows[0]["UnitName"].ToString();
                        // Item units are compared as text with the global meters unit ID. A match
                        // selects the second entry of cmbPCSMtrs and anything else selects the
                        // first. GST_Fuction multiplies by pieces only when this combo reads
                        // "PCS".
                        if (dt.Rows[0]["IM_UnitId"].ToString() == Program.oGlobal.MtrsUnit.ToString())
                        {
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                        }
                        else
                        {
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstHaste_ShowList()
        {
            try
            {
                // The list opens 580 pixels right of and 160 pixels below gbWork, 420 pixels wide
                // and 350 pixels high, and shows only the accounts in the global GrpHaste group.
                alstHaste.X_Axis = this.gbWork.Location.X + 580;
                alstHaste.Y_Axis = this.gbWork.Location.Y + 160;
                alstHaste.W_Width = 420;
                alstHaste.H_Height = 350;
                alstHaste.objCmp = Program.MyCmp2;
                alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
                alstHaste.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmELTANODressNew_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem objSelect;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "DesignNo";
                // Keyword kind 60 gives the design numbers. Unlike the transport handler, a
                // non-letter key leaves InputText as the new list form set it instead of clearing
                // it.
                frm.intKeyNo = 60;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> KwLst = new List<Keyword>();
                KwLst = Program.ObjKeywordDL.FillList(frm.intKeyNo);

                List<AmisysItem> MyitemsLst = new List<AmisysItem>();
                for (int i = 0; i < KwLst.Count; i++)
                {
                    MyitemsLst.Add(new AmisysItem(KwLst[i].KeyValue__Z_KeyValue, KwLst[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = MyitemsLst;

                frm.X_Axis = this.gbWork.Location.X + 275;
                // The list's top is placed 505 pixels below gbWork, written as 510 minus 5.
                frm.Y_Axis = this.gbWork.Location.Y + 510 - 5;
                frm.W_Width = 300;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                objSelect = frm.SelItem;
                // After the modal list closes, the chosen text goes into the design box and a Tab
                // moves focus on, the same as in the transport handler.
                txtDesign.Text = objSelect.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {
        }

        public void Get_InvNo()
        {
            try
            {
                // cmbSales is bound to data rows, so the selected item is a DataRowView, and the
                // account's prefix is read from its AM_Prefix column. With nothing selected, the
                // cast yields null and the next line throws into the catch.
                DataRowView _DataRowView = (DataRowView)cmbSales.SelectedItem;
                DataRow _DataRow = _DataRowView.Row;
                string _Prefix = _DataRow["AM_Prefix"].ToString();
                txtPrefix.Text = _Prefix;
                // An account without a prefix falls back to "PR", as on the GST purchase return:
                // Purchase Return Edit lists these JR returns by that prefix.
                if (_Prefix == "")
                {
                    _Prefix = "PR";
                }
                txtPrefix.Text = _Prefix;
                string Prefix = txtPrefix.Text;
                // The tax type combo's SelectedValue is parsed as the invoice type ID, so the
                // numbering series depends on both the account and the tax type.
                long InvoiceTypeId = long.Parse(cmbtaxtype.SelectedValue.ToString());
                int InvoiceDate = 0;
                int Month = 0;
                // Month and day are passed only for date-wise numbering. Otherwise both stay 0,
                // and the data layer receives zeros for them.
                if (blnDateWiseNumber == true)
                {
                    Month = dtpDate.Value.Month;
                    InvoiceDate = dtpDate.Value.Day;
                }
                int AccId = 0;
                if (cmbSales.SelectedValue != null)
                    AccId = int.Parse(cmbSales.SelectedValue.ToString());

                // The data layer returns the next number for this account, prefix, tax type and
                // optional month and day. For example, if it returns 15, the invoice number and
                // challan number boxes both show "15", and the formatted number for that date
                // fills the invoice number and bale number boxes.
                int _intInvNo = ObjPurchaseDL.GetInvNoTypeWise_bysalesAccId(AccId, Prefix, "", InvoiceTypeId, Month, InvoiceDate);
                txtInvNo.Text = _intInvNo.ToString();

                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber((long)_intInvNo, "PurchaseJobworkGNew", dtpDate.Value);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                txtChallanNo.Text = _intInvNo.ToString();
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this one only shows the message and writes nothing to
                // the exception log.
                MessageBox.Show(ex.Message);
            }
        }

        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem objSelect;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "City";
                // Keyword kind 2 gives the city list used for the delivery place. The list opens
                // to the right of gbWork, near the top.
                frm.intKeyNo = 2;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> KwLst = new List<Keyword>();
                KwLst = Program.ObjKeywordDL.FillList(frm.intKeyNo);

                List<AmisysItem> MyitemsLst = new List<AmisysItem>();
                for (int i = 0; i < KwLst.Count; i++)
                {
                    MyitemsLst.Add(new AmisysItem(KwLst[i].KeyValue__Z_KeyValue, KwLst[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = MyitemsLst;
                frm.X_Axis = this.gbWork.Location.X + 640 + 10;
                frm.Y_Axis = this.gbWork.Location.Y + 45;
                frm.W_Width = 300;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;

                frm.ShowDialog();
                objSelect = frm.SelItem;
                txtDeliveryAt.Text = objSelect.Text;

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only the digits 0–9 and backspace (character 8) get through. Setting Handled
                // discards every other key, so the payment-days box takes only whole numbers from
                // the keyboard.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The invoice number box uses the same digits-and-backspace rule. A decimal point
                // or minus sign is refused.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Attaches a key filter to the editor: free text in column 3 and invoice digits in column
        /// 34. Filters from an earlier edit are removed first, since the editor control is reused.
        /// A null column 10 throws here unless the current cell is column 34 or the last row,
        /// because those tests run first.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell currentCell = dataGridView1.CurrentCell;
                int rows = Convert.ToInt32(dataGridView1.Rows.Count);
                int colno = currentCell.ColumnIndex;
                int rowno = currentCell.RowIndex;
                // Removing a delegate that was never attached does nothing, so both removals are
                // harmless the first time the editor appears.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                // Column 34 and the last row always pass this test. For other rows, column 10 must
                // not be "I" before a filter is attached.
                if (colno == 34 || rowno == rows - 1 || dataGridView1[10, rowno].Value.ToString() != "I")
                {
                    // Columns other than 3 and 34 get neither filter, so their editor takes any
                    // key.
                    if (colno == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (colno == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbSales_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void cmbSales_Click(object sender, EventArgs e)
        {
        }

        private void cmbSales_Leave(object sender, EventArgs e)
        {
        }

        private void cmbSales_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The agent commission box shares KeyPressValidation with the quantity,
                // tax-percentage and discount-amount boxes below.
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_SelIndexChanged()
        {
            try
            {
                // An ID of 0 or less means no agent is selected, and the commission box is left
                // unchanged.
                long _AId = alstAgent.SelId;
                if (_AId > 0)
                {
                    DataTable dt = new DataTable();
                    // The account row is read into dt by reference. If no row comes back, Rows[0]
                    // throws and the catch reports it.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(_AId, ref dt);
                    // A DataRow field is never null, because missing values come back as DBNull,
                    // whose ToString is empty. The empty-string test is therefore the one that
                    // does the filtering. An agent with no commission keeps whatever percentage
                    // was already in the box.
                    if (dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The challan, LR and order dates follow the invoice date, so editing them before
                // changing dtpDate has no lasting effect. With date-wise numbering, the invoice
                // number is regenerated for the new month and day.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
                if (blnDateWiseNumber == true)
                {
                    Get_InvNo();
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtMtrs, e);
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmELTANODressNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the global customer, item, supplier and agent selections stops the next
            // form that reads them from starting with this form's choices.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // The program's shared reference is replaced with a new instance, so the next use of
            // it gets a fresh form instead of this closed one.
            Program.frmZGJobworkReturnNew = new frmELTANODressNew();
        }
        private void alstItem_Leave(object sender, EventArgs e)
        {
            // The ItemLeave key in the company INI file decides what happens when focus leaves the
            // item list. Only "T", which is also the value used when the key is missing, jumps
            // focus to the pieces box; any other value keeps normal tab order.
            string _T = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemLeave", "T");
            if (_T == "T")
            {
                txtPcs.Focus();
            }
        }
        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The CGST, SGST and IGST percentage boxes use the same KeyPressValidation as the
            // rate-style boxes.
            KeyPressValidation(ref txtcgstper, e);
        }

        private void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstper, e);
        }

        private void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtIgstPer, e);
        }

        /// <summary>
        /// Allows digits and backspace, plus one marker that selects the discount mode. After a "."
        /// "=" or "%" may follow only while no marker is there; after "=" or "%" only a decimal
        /// point. A second marker is refused, but pasting can still put any text here.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Example: typing "12.5" and then "%" is accepted by this branch, because the text has
            // no marker yet. If "5%." is then followed by "=", the key is refused because "%" is
            // already present.
            if (txtDiscper.Text.Contains("."))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && ((e.KeyChar != '=' && e.KeyChar != '%') || txtDiscper.Text.Contains("=") || txtDiscper.Text.Contains("%")))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains("="))
            {
                // Once "=" is present, the text is a flat discount amount, so only digits,
                // backspace and a decimal point can follow.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains("%"))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else
            {
                // With no point and no marker yet, any of ".", "=" or "%" is accepted. Typing "10"
                // and then "%" gives "10%", which GST_Fuction reads as ten percent of the line
                // total.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && !(e.KeyChar == '.' || e.KeyChar == '=' || e.KeyChar == '%'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }
        private void txtDiscAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtDiscAmt, e);
        }

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            // A change to the pieces text reruns the line calculation, so the total, discount, tax
            // and net boxes follow every keystroke.
            GST_Fuction();
        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching between pieces and meters changes which quantity is multiplied by the
            // rate, so the totals are worked out again.
            GST_Fuction();
        }

        public void GST_Fuction()
        {
            try
            {
                double _Pcs = 0;
                double _Mtrs = 0;
                double _Rate = 0;
                double _total1 = 0;
                double perAmount = 0;
                double perper = 0;
                double _discAmt = 0;
                double _taxable = 0;
                double _CGSTper = 0;
                double _SGSTper = 0;
                double _IGSTper = 0;
                double _CGSTAmt = 0;
                double _SGSTAmt = 0;
                double _IGSTAmt = 0;
                double _NetTotalAmt = 0;

                // Empty boxes count as 0. Text that double.Parse cannot read throws, and the catch
                // reports it. Boxes filled before that point keep their new values, and boxes
                // after it keep their old ones.
                if (txtPcs.Text.ToString().Trim() != "")
                {
                    _Pcs = double.Parse(txtPcs.Text.ToString());
                }
                if (txtMtrs.Text.ToString().Trim() != "")
                {
                    _Mtrs = double.Parse(txtMtrs.Text.ToString());
                }
                if (txtRate.Text.ToString().Trim() != "")
                {
                    _Rate = double.Parse(txtRate.Text.ToString());
                }
                // Only the exact text "PCS" multiplies by pieces; any other text multiplies by
                // meters. For example, 10 pieces at a rate of 125.5 give a total of 1255.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    _total1 = (_Rate * _Pcs);
                }
                else
                {
                    _total1 = (_Rate * _Mtrs);
                }
                // MidpointRounding.AwayFromZero rounds halves up in size rather than to the
                // nearest even digit. The discount and each tax amount are rounded the same way,
                // to 2 places.
                _total1 = Math.Round(_total1, 2, MidpointRounding.AwayFromZero);
                txtTotal1.Text = _total1.ToString();

                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    if (txtDiscper.Text.Contains("%"))
                    {
                        string repl = txtDiscper.Text.ToString();
                        // Replace removes every "%" sign, so "10%" parses as 10. A lone "%" leaves
                        // nothing to parse, and the discount stays 0. With a total of 1255, "10%"
                        // gives a discount of 125.5.
                        repl = repl.Replace("%", string.Empty);
                        if (repl.Trim().Length > 0)
                        {
                            perper = double.Parse(repl.ToString());
                            _discAmt = (_total1 * perper / 100);
                            _discAmt = Math.Round(_discAmt, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        string repl = txtDiscper.Text.ToString();
                        repl = repl.Replace("=", string.Empty);
                        if (repl.Trim().Length > 0)
                        {
                            // A "=" entry is used as the discount amount itself and is not
                            // rounded. For example, "=50" takes exactly 50 off the total.
                            _discAmt = double.Parse(repl.ToString());
                        }
                    }
                    else
                    {
                        // Text with no marker is read as a percentage, the same as the "%" form.
                        perper = double.Parse(txtDiscper.Text.ToString());
                        _discAmt = (_total1 * perper / 100);
                        _discAmt = Math.Round(_discAmt, 2, MidpointRounding.AwayFromZero);
                    }
                }
                txtDiscAmt.Text = _discAmt.ToString();
                // The taxable amount is the rounded total minus the discount. Continuing the
                // example, 1255 − 125.5 = 1129.5.
                _taxable = _total1 - _discAmt;
                txtTaxableAmt.Text = _taxable.ToString();

                // The comparison is with the exact text "UnRegistered". Such a supplier without
                // reverse charge pays no GST, so the tax amounts show 0 whatever the percentage
                // boxes hold, and the net amount equals the taxable amount.
                if (cmbRegisterd.Text == "UnRegistered" && chkReverseCharge.Checked == false)
                {
                    txtcgstAmt.Text = _CGSTAmt.ToString();
                    txtsgstAmt.Text = _SGSTAmt.ToString();
                    txtigstAmt.Text = _IGSTAmt.ToString();
                    _NetTotalAmt = _CGSTAmt + _SGSTAmt + _IGSTAmt;
                    txtTotalGST.Text = _NetTotalAmt.ToString();
                    _NetTotalAmt = _taxable + _NetTotalAmt;
                    txtNetAmt.Text = _NetTotalAmt.ToString();
                }
                else
                {
                    if (txtcgstper.Text.ToString().Trim() != "")
                    {
                        _CGSTper = double.Parse(txtcgstper.Text.ToString());
                    }
                    // Each tax is a percentage of the taxable amount, rounded to 2 places. With
                    // 1129.5 taxable, CGST 6% and SGST 6% give 67.77 each. An empty IGST box gives
                    // 0, so the total GST is 135.54 and the net amount is 1265.04.
                    _CGSTAmt = (_taxable * _CGSTper / 100);
                    _CGSTAmt = Math.Round(_CGSTAmt, 2, MidpointRounding.AwayFromZero);
                    txtcgstAmt.Text = _CGSTAmt.ToString();
                    if (txtsgstper.Text.ToString().Trim() != "")
                    {
                        _SGSTper = double.Parse(txtsgstper.Text.ToString());
                    }
                    _SGSTAmt = (_taxable * _SGSTper / 100);
                    _SGSTAmt = Math.Round(_SGSTAmt, 2, MidpointRounding.AwayFromZero);
                    txtsgstAmt.Text = _SGSTAmt.ToString();
                    if (txtIgstPer.Text.ToString().Trim() != "")
                    {
                        _IGSTper = double.Parse(txtIgstPer.Text.ToString());
                    }
                    _IGSTAmt = (_taxable * _IGSTper / 100);
                    _IGSTAmt = Math.Round(_IGSTAmt, 2, MidpointRounding.AwayFromZero);
                    txtigstAmt.Text = _IGSTAmt.ToString();
                    _NetTotalAmt = _CGSTAmt + _SGSTAmt + _IGSTAmt;
                    txtTotalGST.Text = _NetTotalAmt.ToString();
                    _NetTotalAmt = _taxable + _NetTotalAmt;
                    txtNetAmt.Text = _NetTotalAmt.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

/*
 * Holds the event handlers and calculations behind a purchase-order entry form. Enter keys become
 * Tab presses, and A–Z keys in the transport and delivery boxes open keyword pickers whose choice
 * is copied back. Picking an item fills rate, HSN code and unit, with the rate source chosen by
 * company INI settings. Key filters keep numeric boxes to digits and markers. GST_Fuction turns
 * the entry line's quantity, rate, discount and tax percentages into amounts, and GST_Fuction_Grid
 * does the same for grid rows. Selection ids are shared through Program.oGlobal and reset when the
 * form closes.
 */
using Weldano;
using ClassLibrary1;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.Order
{
    public partial class frmPurchaseOrderGSTNew : Form
    {
        /// <summary>
        /// Turns each Enter keystroke on the form into a Tab press, so Enter moves focus to the
        /// next control instead of being handled by the focused one.
        /// </summary>
        private void frmPurchaseOrderGSTNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the item list popup before it opens. It is placed 125 and 630 pixels from the
        /// work group box, limited to the group picked in cmbGroup, and given its search mode from
        /// the Common/ItemFilter company INI entry, which defaults to "false". With nothing
        /// selected in cmbGroup, the cast gives null, reading Value throws, and the catch shows and
        /// logs the error.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;

                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The grid is made read-only on every cell entry and only some cells are opened again. The
        /// last row stays read-only. Column 0 of the second-last row is editable. In rows whose
        /// column 10 holds a value other than "I", only column 34 is editable. Rows with an empty
        /// or null column 10 stay read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView1.ReadOnly = true;
                if (e.RowIndex != dataGridView1.Rows.Count - 1)
                {
                    if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                    {
                        dataGridView1.ReadOnly = false;
                        return;
                    }
                    else
                    {
                        if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                        {
                            if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                            {
                                if (e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 41 || e.ColumnIndex == 48 || e.ColumnIndex == 46 || e.ColumnIndex == 50)
                                {

                                }
                            }
                            else if (e.ColumnIndex == 34)
                            {
                                // e.ColumnIndex is 34 here, so both lines style the same cell, and
                                // LightSeaGreen is the selection colour that stays.
                                dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                                dataGridView1.ReadOnly = false;
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Any KeyDown in the transport box opens the picker over keyword list 12, because the
        /// handler has no key filter. After the modal list closes, its selection is written into
        /// the box and focus moves on with a Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {


            try
            {

                AmisysItem SelItem;
                MDI.frmList frm = new MDI.frmList();

                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;


                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                // This check decides the seed text either way. Key codes 65–90 are Keys.A to
                // Keys.Z, so typing "k" seeds "K", and any other key seeds an empty search.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frm.InputText = "";
                }

                // Each keyword becomes an AmisysItem pairing its value with its group number, and
                // that list is the picker's whole choice set.
                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(frm.intKeyNo);

                List<AmisysItem> Items = new List<AmisysItem>();
                for (int k = 0; k < lstKeyword.Count; k++)
                {
                    Items.Add(new AmisysItem(lstKeyword[k].KeyValue__Z_KeyValue, lstKeyword[k].GrpNo__Z_GrpNo));
                }

                frm.Myitems = Items;

                frm.X_Axis = gbWork.Location.X + 115;
                frm.Y_Axis = txtTransport.Location.Y - 5;

                frm.W_Width = 320;
                frm.H_Height = 350;

                // EnterKeyPressed tells the picker whether it was opened by Return rather than by
                // a letter.
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;

                frm.ShowDialog();
                SelItem = frm.SelItem;
                frm.Dispose();
                txtTransport.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Records the chosen item in Program.oGlobal.SelectedItemId, then, for a positive id,
        /// loads the item row and fills rate, HSN, unit and the PCS/Mtrs choice. An id of zero or
        /// less leaves every field as it was.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    DataTable dt = new DataTable();

                    // ItemRateType comes from the PurchaseInvoiceNew section, defaults to "1", and
                    // picks the rate source. "5" reads with party id 0. "2" passes the selected
                    // customer and "4" the selected agent. These three prefer CRate when it is
                    // above zero. "1" and any other value always use IM_PRate1.
                    string ItemRateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateType", "1");

                    long CanId_Repeat = 0;
                    if (ItemRateType == "5")
                    {
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(CanId_Repeat, alstItem.SelId);
                        // Every pass reads row 0, so a non-empty table gives the first row's rate
                        // and an empty one leaves txtRate unchanged. For example, a CRate of "0"
                        // is not above zero, so IM_PRate1 is used. A CRate that does not parse
                        // throws, and the catch reports it.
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
                    else if (ItemRateType == "2")
                    {
                        CanId_Repeat = alstcustomerNew.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(CanId_Repeat, alstItem.SelId);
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
                    else if (ItemRateType == "4")
                    {
                        CanId_Repeat = alstAgent.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(CanId_Repeat, alstItem.SelId);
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
                    else if (ItemRateType == "1")
                    {
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(CanId_Repeat, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                        }
                    }
                    else
                    {
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(CanId_Repeat, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                        }
                    }

                    // Same row-0 pattern as above: HSN id and text, unit name and the PCS/Mtrs
                    // choice come from the first row. A unit id equal to Program.oGlobal.MtrsUnit
                    // picks the combo's second entry, and any other id picks the first. cmbPCSMtrs
                    // needs at least two items for this to work.
                    for (int ii = 0; ii < dt.Rows.Count; ii++)
                    {
                        alstHSNCode.SelId = long.Parse(dt.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();
                        cmbUnit.Text = dt.Rows[0]["UnitName"].ToString();
                        if (dt.Rows[0]["IM_UnitId"].ToString() == Program.oGlobal.MtrsUnit.ToString())
                        {
                            // Changing cmbPCSMtrs can raise its SelectedIndexChanged handler,
                            // which recomputes the GST figures from the values just filled in.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the prefix box with the fixed prefix "PO" and asks the order data layer for the
        /// next purchase-order number for that prefix. Errors here are only shown in a message box,
        /// not written to the exception log as in the other handlers.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                String prefix = "PO";
                txtPrefix.Text = prefix;
                txtPrefix.Text = prefix;
                String Prefix = txtPrefix.Text;
                int Month = 0, Day = 0;
                if (this.blnDateWiseNumber == true)
                {
                    Month = dtpDate.Value.Month;
                    Day = dtpDate.Value.Day;
                }
                // The number depends only on the prefix. Month and Day are set above but are not
                // passed to the call.
                int invno = ObjOrderDL.GetInvNo_PurchaseOrder(Prefix);
                this.txtInvNo.Text = invno.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Opens the delivery-place picker from keyword list 11, as the DeliveryAt button does,
        /// seeded with the letter typed when the key is A–Z.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                // The picker flow is the same as the transport box, but it uses keyword list 11
                // and is placed 650 and 45 pixels from the work group box at 300 by 350.
                AmisysItem SelItem;
                MDI.frmList frm = new MDI.frmList();

                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;


                // Only A–Z key codes seed the search text, and any other key leaves InputText at
                // whatever the new frmList starts with.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(frm.intKeyNo);

                List<AmisysItem> Items = new List<AmisysItem>();
                for (int k = 0; k < lstKeyword.Count; k++)
                {
                    Items.Add(new AmisysItem(lstKeyword[k].KeyValue__Z_KeyValue, lstKeyword[k].GrpNo__Z_GrpNo));
                }

                frm.Myitems = Items;

                frm.X_Axis = gbWork.Location.X + 650;
                frm.Y_Axis = gbWork.Location.Y + 45;

                frm.W_Width = 300;
                frm.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;

                frm.ShowDialog();
                SelItem = frm.SelItem;
                frm.Dispose();
                txtDeliveryAt.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Lets only the digits 0–9 and backspace (char 8) into the order-number box. Marking any
        /// other key as handled drops it before it reaches the text.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs each time a grid cell opens an editor and picks which key filter that editor gets.
        /// Both filters are removed first because the same editing control can be reused for later
        /// cells, and without the removal the handlers would stack up and run more than once.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell Cell = dataGridView1.CurrentCell;
                // Despite its name, Max_ColumnIndex holds the row count, so Max_ColumnIndex - 1 is
                // the grid's last row.
                int Max_ColumnIndex = dataGridView1.Rows.Count;
                int ColumnIndex = Cell.ColumnIndex;
                int RowIndex = Cell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // Column 34 and the last row pass without reading column 10, because of
                // short-circuit evaluation. For other rows, a null column 10 throws and is caught,
                // so that editor gets no filter. Within the passing cells, column 3 takes any key,
                // column 34 gets the invoice digit check, and other columns get neither filter.
                if (ColumnIndex == 34 || RowIndex == Max_ColumnIndex - 1 || dataGridView1[10, RowIndex].Value.ToString() != "I")
                {
                    if (ColumnIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (ColumnIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        /// <summary>
        /// Keeps the customer-reference date and the order date equal to the document date. When
        /// numbers are date-wise, it fetches a fresh order number after each date change.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpcustrefdate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
                if (this.blnDateWiseNumber == true)
                {
                    Get_InvNo();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                // Passes the box by ref to the shared key filter that the tax and discount-amount
                // boxes below also use.
                KeyPressValidation(ref txtMtrs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the customer, item, supplier and agent ids kept in Program.oGlobal, so another
        /// form does not see this order's selections. Program.frmZOrderPurchaseNew is then replaced
        /// with a new instance, so the next time it is opened it starts from a fresh form and not
        /// the closed one.
        /// </summary>
        private void frmPurchaseOrderGSTNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZOrderPurchaseNew = new frmPurchaseOrderGSTNew();
        }

        private void alstItem_Leave(object sender, EventArgs e)
        {
            // When the PurchaseGOrderNew/ItemLeave INI entry is exactly "T", leaving the item list
            // moves focus straight to the pieces box. With the default "F", or any other value,
            // normal tab order applies.
            string AutoFacusOnQty = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGOrderNew", "ItemLeave", "F");
            if (AutoFacusOnQty == "T")
            {
                txtPcs.Focus();
            }
        }

        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The tax percentage and amount boxes share the KeyPressValidation filter and only
            // differ in which box they pass.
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

        /// <summary>
        /// Accepts three discount forms that GST_Fuction reads: a plain number or one with "%" is a
        /// percentage, and one with "=" is a fixed amount. Digits and backspace are always allowed.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // When the text already holds "." the check runs before the marker checks, so "=" and
            // "%" can be added after the decimal point only while no marker is present.
            if (txtDiscper.Text.Contains('.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && ((e.KeyChar != '=' && e.KeyChar != '%') || txtDiscper.Text.Contains('=') || txtDiscper.Text.Contains('%')))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains('='))
            {
                // Once "=" is present, only digits, backspace and "." get through, so a second
                // marker of either kind is refused. After a "." is typed, the first branch applies
                // and blocks another ".".
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains('%'))
            {
                // Once "%" is present, the same rule applies: digits, backspace and "." only.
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
                // With no marker and no decimal point yet, the key may also be ".", "=" or "%", so
                // any one marker can start or follow the number.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && (e.KeyChar != '.') && (e.KeyChar != '=')) && e.KeyChar != '%')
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

        /// <summary>
        /// Every change to the pieces box recomputes the whole entry line at once.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// Works out the entry line in order: total, discount, taxable amount, CGST/SGST/IGST,
        /// total GST and net amount. Each result is written back to its text box. Empty boxes count
        /// as zero. Text that does not parse throws a FormatException, and the catch shows and logs
        /// it before any later boxes are updated.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                double PCS = 0, Mtrs = 0, Rate = 0, Total = 0, Discper = 0, DiscValue = 0, TaxableAmt = 0, CgstPer = 0, CgstAmt = 0, SgstPer = 0, SgstAmt = 0, IgstPer = 0, IgstAmt = 0, TotalGstAmt = 0;

                if (txtPcs.Text.ToString().Trim() != "")
                {
                    PCS = double.Parse(txtPcs.Text.ToString());
                }

                if (txtMtrs.Text.ToString().Trim() != "")
                {
                    Mtrs = double.Parse(txtMtrs.Text.ToString());
                }
                if (txtRate.Text.ToString().Trim() != "")
                {
                    Rate = double.Parse(txtRate.Text.ToString());
                }
                // Only the exact text "PCS" multiplies by pieces, and any other combo text
                // multiplies by metres. For example, 10 pieces at a rate of 25.5 gives 255.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    Total = Rate * PCS;
                }
                else
                {
                    Total = Rate * Mtrs;
                }
                Total = Math.Round(Total, 2, MidpointRounding.AwayFromZero);
                txtTotal1.Text = Total.ToString();

                // Calculated Discount Value and Percentage
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    String Dpertage;
                    // The marker is removed wherever it sits, so "10%" and "%10" both mean 10
                    // percent. A box holding only "%" or "=" leaves the discount at zero.
                    if (txtDiscper.Text.Contains('%'))
                    {
                        Dpertage = txtDiscper.Text.ToString();
                        Dpertage = Dpertage.Replace("%", string.Empty);
                        if (Dpertage.Trim().Length > 0)
                        {
                            Discper = double.Parse(Dpertage.ToString());
                            // In the "%" form the discount amount is rounded to 2 places, as in
                            // the plain-number form below.
                            DiscValue = Total * Discper / 100;
                            DiscValue = Math.Round(DiscValue, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (txtDiscper.Text.Contains('='))
                    {
                        // The "=" form is a fixed amount used as typed, with no rounding, and
                        // Discper stays 0. For example, "=30" takes exactly 30 off a total of 255.
                        Dpertage = txtDiscper.Text.ToString();
                        Dpertage = Dpertage.Replace("=", string.Empty);
                        if (Dpertage.Trim().Length > 0)
                        {
                            DiscValue = double.Parse(Dpertage.ToString());
                        }
                    }
                    else
                    {
                        // Plain text is a percentage. For example, "10" on a total of 255 gives a
                        // discount of 25.5 and a taxable amount of 229.5.
                        Discper = double.Parse(txtDiscper.Text.ToString());
                        DiscValue = Total * Discper / 100;
                        DiscValue = Math.Round(DiscValue, 2, MidpointRounding.AwayFromZero);
                    }
                }

                txtDiscAmt.Text = DiscValue.ToString();

                TaxableAmt = Total - DiscValue;
                txtTaxableAmt.Text = TaxableAmt.ToString();
                // An unregistered party without reverse charge pays no GST. All three tax amounts
                // are written as 0 and the net equals the taxable amount, whatever percentages are
                // typed.
                if (cmbRegisterd.Text == "UnRegistered" && !chkReverseCharge.Checked)
                {
                    txtcgstAmt.Text = CgstAmt.ToString();
                    txtsgstAmt.Text = SgstAmt.ToString();
                    txtigstAmt.Text = IgstAmt.ToString();

                    TotalGstAmt = CgstAmt + SgstAmt + IgstAmt;

                    txtTotalGST.Text = TotalGstAmt.ToString();

                    TotalGstAmt = TaxableAmt + TotalGstAmt;
                    txtNetAmt.Text = TotalGstAmt.ToString();
                }
                else
                {
                    // Each tax is the taxable amount times its percentage over 100, rounded to 2
                    // places half away from zero. Continuing the example, 229.5 at 6% CGST and 6%
                    // SGST gives 13.77 each, a total GST of 27.54 and a net of 257.04.
                    if (txtcgstper.Text.ToString().Trim() != "")
                    {
                        CgstPer = double.Parse(txtcgstper.Text.ToString());
                    }
                    CgstAmt = TaxableAmt * CgstPer / 100;
                    CgstAmt = Math.Round(CgstAmt, 2, MidpointRounding.AwayFromZero);
                    txtcgstAmt.Text = CgstAmt.ToString();

                    if (txtsgstper.Text.ToString().Trim() != "")
                    {
                        SgstPer = double.Parse(txtsgstper.Text.ToString());
                    }
                    SgstAmt = TaxableAmt * SgstPer / 100;
                    SgstAmt = Math.Round(SgstAmt, 2, MidpointRounding.AwayFromZero);
                    txtsgstAmt.Text = SgstAmt.ToString();

                    if (txtIgstPer.Text.ToString().Trim() != "")
                    {
                        IgstPer = double.Parse(txtIgstPer.Text.ToString());
                    }
                    IgstAmt = TaxableAmt * IgstPer / 100;
                    IgstAmt = Math.Round(IgstAmt, 2, MidpointRounding.AwayFromZero);
                    txtigstAmt.Text = IgstAmt.ToString();

                    TotalGstAmt = CgstAmt + SgstAmt + IgstAmt;

                    txtTotalGST.Text = TotalGstAmt.ToString();

                    // TotalGstAmt is reused here to hold the net amount, which is the taxable
                    // amount plus all GST.
                    TotalGstAmt = TaxableAmt + TotalGstAmt;
                    txtNetAmt.Text = TotalGstAmt.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same tax rules to every grid row whose column 10 is "I". It reads the
        /// taxable amount from column 45 and the CGST, SGST and IGST percentages from columns 46,
        /// 48 and 50. It writes the amounts to 47, 49 and 51, the GST total to 52 and the net to
        /// 55.
        /// </summary>
        public void GST_Fuction_Grid()
        {
            try
            {
                for (int Index = 0; Index < dataGridView1.Rows.Count; ++Index)
                {
                    // A row whose column 10 is null, or whose column 45 does not convert, throws
                    // here. The single catch around the loop then ends the pass, so rows after it
                    // are left as they were.
                    if (dataGridView1[10, Index].Value.ToString() == "I")
                    {
                        double TaxableAmt = 0, CgstPer = 0, CgstAmt = 0, SgstPer = 0, SgstAmt = 0, IgstPer = 0, IgstAmt = 0, TotalGstAmt = 0;

                        TaxableAmt = Convert.ToDouble(dataGridView1[45, Index].Value.ToString());
                        // The registration and reverse-charge check is read from the form, not
                        // from the row, so one setting decides the tax for all rows in the pass.
                        if (cmbRegisterd.Text == "UnRegistered" && !chkReverseCharge.Checked)
                        {
                            dataGridView1[47, Index].Value = CgstAmt.ToString();
                            dataGridView1[49, Index].Value = SgstAmt.ToString();
                            dataGridView1[51, Index].Value = IgstAmt.ToString();

                            TotalGstAmt = CgstAmt + SgstAmt + IgstAmt;

                            dataGridView1[52, Index].Value = TotalGstAmt.ToString();

                            TotalGstAmt = TaxableAmt + TotalGstAmt;
                            dataGridView1[55, Index].Value = TotalGstAmt.ToString();
                        }
                        else
                        {
                            // A null or blank percentage cell counts as 0%, so that tax amount is
                            // written as 0, and the same applies to the SGST and IGST cells below.
                            if (dataGridView1[46, Index].Value != null && dataGridView1[46, Index].Value.ToString().Trim() != "")
                            {
                                CgstPer = double.Parse(dataGridView1[46, Index].Value.ToString());
                            }
                            CgstAmt = TaxableAmt * CgstPer / 100;
                            CgstAmt = Math.Round(CgstAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[47, Index].Value = CgstAmt.ToString();

                            if (dataGridView1[48, Index].Value != null && dataGridView1[48, Index].Value.ToString().Trim() != "")
                            {
                                SgstPer = double.Parse(dataGridView1[48, Index].Value.ToString());
                            }
                            SgstAmt = TaxableAmt * SgstPer / 100;
                            SgstAmt = Math.Round(SgstAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[49, Index].Value = SgstAmt.ToString();

                            if (dataGridView1[50, Index].Value != null && dataGridView1[50, Index].Value.ToString().Trim() != "")
                            {
                                IgstPer = double.Parse(dataGridView1[50, Index].Value.ToString());
                            }
                            IgstAmt = TaxableAmt * IgstPer / 100;
                            IgstAmt = Math.Round(IgstAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[51, Index].Value = IgstAmt.ToString();

                            TotalGstAmt = CgstAmt + SgstAmt + IgstAmt;

                            dataGridView1[52, Index].Value = TotalGstAmt.ToString();

                            // As in GST_Fuction, column 55 receives the taxable amount plus the
                            // row's total GST. For example, a taxable 1000 at 9% CGST and 9% SGST
                            // writes 90, 90, a GST total of 180 and a net of 1180.
                            TotalGstAmt = TaxableAmt + TotalGstAmt;
                            dataGridView1[55, Index].Value = TotalGstAmt.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

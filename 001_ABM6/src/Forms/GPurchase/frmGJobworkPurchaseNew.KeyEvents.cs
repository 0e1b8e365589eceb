/*
 * Drives a jobwork purchase entry form: it fills the invoice number, runs the pick lists for
 * transport, delivery place, design, item, haste and agent, filters key presses, sets which grid
 * cells can be edited, and works out the line totals and GST. Get_InvNo asks the purchase data
 * layer for the next number, using the selected sales account's prefix, the selected tax type and,
 * when blnDateWiseNumber is set, the month and day of dtpDate; dtpDate_ValueChanged calls it again
 * whenever the date moves. GST_Fuction reads pieces, metres, rate, discount and the three GST
 * percentages from the text boxes and writes every derived amount back to them, and the Pcs and
 * PCS/Mtrs handlers here re-run it. Several handlers share global state on Program.oGlobal
 * (selected item, customer, supplier and agent ids) and read switches from the company INI file.
 * Most handlers catch every exception, show it, and write it to the exception log through the
 * shared LogMessage field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ABM6_Item;
using ABM6_Voucher;
using ABM6_Account;
using LorraTor;
using ABM6_Invoice;
using IxveRix;
using ClassLibrary1;
using Weldano;
using ABM6_Reference;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGJobworkPurchaseNew : Form
    {
        #region Function_area
        /// <summary>
        /// Builds both invoice number fields from the current sales account, tax type and date, so
        /// cmbSales and cmbtaxtype must already hold selections before this runs; unlike the other
        /// handlers, any failure here is only shown in a message box and is not written to the
        /// exception log.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                // The sales combo is bound to data rows, so the selected item is a DataRowView
                // whose Row holds the AM_Prefix column; with nothing selected, dsRow is null,
                // dsRow.Row throws, and the catch leaves both number fields as they were.
                System.Data.DataRowView dsRow = (System.Data.DataRowView)cmbSales.SelectedItem;
                System.Data.DataRow dr;
                dr = dsRow.Row;
                string prefix = (dr["AM_Prefix"].ToString());

                txtPrefix.Text = prefix;

                txtPrefix.Text = prefix; string strPrefix = txtPrefix.Text;
                // The company id passed to the number lookup comes from the tax type combo's
                // value, so each tax type gets its own number series.
                long intCompId = long.Parse(cmbtaxtype.SelectedValue.ToString());
                int month = 0; int day = 0;
                // Month and day stay 0 unless numbering is date-wise, so by default the series
                // depends only on sales account, prefix and company; with date-wise numbering a
                // date of 14 March sends month 3 and day 14.
                if (blnDateWiseNumber)
                {
                    month = dtpDate.Value.Month;
                    day = dtpDate.Value.Day;
                }
                // A null SelectedValue leaves salesId at 0 instead of throwing, although the
                // prefix read above has already needed a selected row.
                int salesId = 0;
                if (cmbSales.SelectedValue != null)
                    salesId = int.Parse(cmbSales.SelectedValue.ToString());

                // The plain running number goes into txtInvNo, and the same number is then
                // formatted into the display invoice number.
                int intNo = ObjPurchaseDL.GetInvNoTypeWise_bysalesAccId(salesId,strPrefix, "", intCompId, month, day);
                txtInvNo.Text = intNo.ToString();

                // The "PurchaseJobworkGNew" key and the voucher date are handed to the formatter
                // together with the number, so a format that varies by form or by date gets both.
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(intNo, "PurchaseJobworkGNew", dtpDate.Value);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

        }
        #endregion

        #region User_defined_method's

        /// <summary>
        /// Opens the shared list dialog on keyword list 12 next to the transport box and copies the
        /// picked text into it.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                    AmisysItem sitem;

                    ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                    frm.strKeyCode = "Transport";
                    frm.Text = "Transport";
                    frm.intKeyNo = 12;
                    List<ABM6_Item.Keyword> lstMainGroup = new List<ABM6_Item.Keyword>();
                    // Each keyword becomes an AmisysItem made from its key value and group number,
                    // which is the item shape the list dialog shows.
                    lstMainGroup = Program.ObjKeywordDL.FillList(12);
                    List<AmisysItem> items = new List<AmisysItem>();
                    for (int i = 0; i < lstMainGroup.Count; i++)
                    {
                        items.Add(new AmisysItem(lstMainGroup[i].KeyValue__Z_KeyValue, lstMainGroup[i].GrpNo__Z_GrpNo));
                    }
                    frm.Myitems = items;
                    // The popup sits 20 pixels to the right of the transport box, level with its
                    // top, in a fixed 320 by 350 window.
                    frm.X_Axis = txtTransport.Location.X + 20;
                    frm.Y_Axis = txtTransport.Location.Y;
                    frm.W_Width = 320;
                    frm.H_Height = 350;
                    // ShowDialog blocks until the list closes, so SelItem is read only after the
                    // user has picked or left the list; if SelItem is null, reading its Text
                    // throws and the catch logs it.
                    frm.ShowDialog();
                    sitem = frm.SelItem;

                    txtTransport.Text = sitem.Text;
            }
            catch (Exception ex)
            {
                // The log line records form name, method name, message and exception source, so
                // one format serves every handler in this file.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                    AmisysItem sitem;

                    ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                    frm.strKeyCode = "DeliveryAt";
                    frm.intKeyNo = 11; // Deliver At
                    List<ABM6_Item.Keyword> lstMainGroup = new List<ABM6_Item.Keyword>();
                    lstMainGroup = Program.ObjKeywordDL.FillList(11);
                    List<AmisysItem> items = new List<AmisysItem>();
                    for (int i = 0; i < lstMainGroup.Count; i++)
                    {
                        items.Add(new AmisysItem(lstMainGroup[i].KeyValue__Z_KeyValue, lstMainGroup[i].GrpNo__Z_GrpNo));
                    }
                    frm.Myitems = items;
                    frm.X_Axis = txtDeliveryAt.Location.X + 20;
                    frm.Y_Axis = txtDeliveryAt.Location.Y;
                    frm.W_Width = 320;
                    frm.H_Height = 350;
                    frm.ShowDialog();
                    sitem = frm.SelItem;

                    txtDeliveryAt.Text = sitem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting the whole text on entry lets a typed value replace the old one instead of
        /// being added to it; the Enter handlers that follow do the same for their boxes.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Leave(object sender, EventArgs e)
        {
        }

        #region ItemLeave
        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
            
        }
        /// <summary>
        /// Turns Enter into Tab so Enter moves focus to the next control in tab order; a form-level
        /// KeyPress arrives only while the form previews keys ahead of its controls.
        /// </summary>
        private void frmGJobworkPurchaseNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    // SendKeys queues a Tab keystroke to the active control instead of calling
                    // SelectNextControl, so the move follows the normal tab order.
                    SendKeys.Send("{TAB}");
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
        /// Sets up the item list before it opens: its position relative to the work group box, its
        /// group from the group combo, the company object, and whether it filters as you type.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                // The offsets of 125 and 630 pixels are measured from gbWork's location, so moving
                // that group box also moves the popup.
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();

                alstItem.objCmp = Program.MyCmp2;
                // ItemFilter under the Common section of the company INI defaults to "false" when
                // the key is missing, and the raw string is passed to the list as it stands.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Makes the grid read-only by default on every cell entry and opens editing only where the
        /// rules below allow it, so a cell that was editable before does not stay editable when the
        /// user moves on.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView1.ReadOnly = true;

                // The last grid row is never opened. With 5 rows, entering row 4 leaves the grid
                // read-only, while row 3 (the second to last) may edit column 0.
                if (e.RowIndex != (dataGridView1.Rows.Count - 1))
                {
                    if (e.RowIndex == (dataGridView1.Rows.Count - 2))
                    {
                        if (e.ColumnIndex == 0)
                        {
                            dataGridView1.ReadOnly = false;
                        }
                    }

                    // Column 10 carries a row marker; an empty or null marker leaves the row
                    // read-only except for the column 0 case above.
                    if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                    {
                        if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                        {
                            ///No Changes
                        }
                        else
                        {
                            // On rows whose marker is anything other than "I", only column 34
                            // becomes editable and is highlighted when entered.
                            if (e.ColumnIndex == 34)
                            {
                                dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                // ColumnIndex is 34 here, so this styles the same cell as the
                                // previous line and LightSeaGreen is the colour that shows.
                                dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                                dataGridView1.ReadOnly = false;
                            }
                        }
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

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
          
        }



        #endregion
        
        /// <summary>
        /// Any key pressed in the transport box opens the transport list, and after a pick focus
        /// moves on with a Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem sitem;

                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;
                // Key codes 65 to 90 are the letters A to Z, so pressing K starts the list with
                // "K" as its search text.
                if ((int)e.KeyValue >= 65 && (int)e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                // This test gives the same result as the one above and also clears InputText for
                // any other key, so in the end only a letter pre-fills the search.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frm.InputText = "";
                }

                List<ABM6_Item.Keyword> lstMainGroup = new List<ABM6_Item.Keyword>();

                lstMainGroup = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < lstMainGroup.Count; i++)
                {
                    items.Add(new AmisysItem(lstMainGroup[i].KeyValue__Z_KeyValue, lstMainGroup[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = items;
                frm.X_Axis = gbWork.Location.X + 115;
                frm.Y_Axis = txtTransport.Location.Y - 5;
                frm.W_Width = 320;
                frm.H_Height = 350;

                // The dialog is told whether Enter opened it, so the list can react to Enter
                // differently from a letter key.
                if (e.KeyCode == Keys.Enter)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;

                frm.ShowDialog();
                sitem = frm.SelItem;

                txtTransport.Text = sitem.Text;
                // The Tab is sent after the text is set, so focus leaves the transport box with
                // the chosen value already in place.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When an item is picked, records it as the global selected item and, for a real item id,
        /// fills the HSN code and unit from the item's stored details.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                // The global id is set before the check, so picking nothing (id 0) also clears any
                // earlier selection.
                Program.oGlobal.SelectedItemId = alstItem.SelId;

                if (alstItem.SelId > 0)
                {
                    System.Data.DataTable dt = new System.Data.DataTable();
                    string RateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateType", "1");
                    long loaccid = 0;

                    // The account id passed is 0, so the item details are read without any
                    // account.
                    dt = Program.ObjItemDL.ReadItemInvoice_dt(loaccid, alstItem.SelId);

                    // Every pass reads row 0, so the fields end up with the first row's values; if
                    // the table has no rows, HSN and unit keep their previous values.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // HSNAutoFill under PurchaseJobworkGNew defaults to "T": the item's own
                        // HSN id and code are used unless the INI sets another value.
                        if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseJobworkGNew", "HSNAutoFill", "T") == "T")
                        {
                            alstHSNCode.SelId = long.Parse(dt.Rows[0]["IM_HSNId"].ToString());
                            alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();
                        }
                        else
                        {
                            // When auto-fill is off, the global jobworker HSN id is used for every
                            // item, and its name is looked up to show in the list.
                            alstHSNCode.SelId = Program.oGlobal.HSNIdJobworker;
                            alstHSNCode.SelText = Program.ObjItemDL.GetHSNName(alstHSNCode.SelId);
                        }

                        // The unit combo is set by its text, so the unit name must match one of
                        // its entries to select it.
                        cmbUnit.Text = dt.Rows[0]["UnitName"].ToString();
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
        /// Places and sizes the haste account list before it opens and restricts it to the global
        /// haste group.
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
                // The group number comes from Program.oGlobal.GrpHaste, so the list shows only
                // accounts of that group.
                alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
                alstHaste.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGJobworkPurchaseNew_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Opens keyword list 60 for design numbers on any key in the design box, pre-filling the
        /// search with a pressed letter, then moves on with Tab.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem sitem;

                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "DesignNo";
                frm.intKeyNo = 60;
                // Only a letter A to Z sets InputText here; with any other key the dialog keeps
                // whatever InputText it starts with.
                if ((int)e.KeyValue >= 65 && (int)e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstMainGroup = new List<ABM6_Item.Keyword>();

                lstMainGroup = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < lstMainGroup.Count; i++)
                {
                    items.Add(new AmisysItem(lstMainGroup[i].KeyValue__Z_KeyValue, lstMainGroup[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = items;
                frm.X_Axis = gbWork.Location.X + 275;
                frm.Y_Axis = gbWork.Location.Y + 505;
                frm.W_Width = 300;
                frm.H_Height = 350;

                if (e.KeyCode == Keys.Enter)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;

                frm.ShowDialog();
                sitem = frm.SelItem;

                txtDesign.Text = sitem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens a keyword list for the delivery box on any key, positioned from the work group
        /// box, writes the pick into the box and tabs on.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                    AmisysItem sitem;

                    ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                    frm.strKeyCode = "City";
                    // This key handler uses keyword list 2 under the code "City", while
                    // btnDeliveryAt_Click uses list 11, so typing and clicking fill the same box
                    // from different lists.
                    frm.intKeyNo = 2; // City
                    if ((int)e.KeyValue >= 65 && (int)e.KeyValue <= 90)
                    {
                        frm.InputText = e.KeyCode.ToString();
                    }

                    List<ABM6_Item.Keyword> lstMainGroup = new List<ABM6_Item.Keyword>();

                    lstMainGroup = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                    List<AmisysItem> items = new List<AmisysItem>();
                    for (int i = 0; i < lstMainGroup.Count; i++)
                    {
                        items.Add(new AmisysItem(lstMainGroup[i].KeyValue__Z_KeyValue, lstMainGroup[i].GrpNo__Z_GrpNo));
                    }

                    frm.Myitems = items;
                    frm.X_Axis = gbWork.Location.X + 650;
                    frm.Y_Axis = gbWork.Location.Y + 45;
                    frm.W_Width = 300;
                    frm.H_Height = 350;

                    if (e.KeyCode == Keys.Enter)
                        frm.EnterKeyPressed = true;
                    else
                        frm.EnterKeyPressed = false;

                    frm.ShowDialog();
                    sitem = frm.SelItem;

                    txtDeliveryAt.Text = sitem.Text;
                    SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets only the digits 0 to 9 and Backspace into the payment days box; any other
        /// character, such as "." or "-", is swallowed by setting Handled.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // 48 to 57 are the character codes of '0' to '9'; txtInvNo_KeyPress below uses the
                // same test for the invoice number.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != (char)Keys.Back)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != (char)Keys.Back)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each time a grid cell goes into edit mode, gives its editing control the right key
        /// filter: AllowAll for column 3 and the invoice digit filter for column 34.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rowcnt = dataGridView1.Rows.Count;
                int col = cell.ColumnIndex;
                int row = cell.RowIndex;
                // The grid reuses its editing control across cells, so both handlers are detached
                // first; without this they would pile up and run several times on each key.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);

                // The OR checks run in order, so column 10 is read only when the column is not 34
                // and the row is not the last one; a row marked "I" therefore gets no filter in
                // column 3.
                if (col == 34 || row == (rowcnt - 1) || dataGridView1[10, row].Value.ToString() != "I")
                {
                    if (col == 3) // Mtrs column
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (col == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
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
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When an agent is picked, loads that account and copies its stored commission into the
        /// agent commission box.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long AgentId = alstAgent.SelId;
                if (AgentId > 0)
                {
                    System.Data.DataTable dt = new System.Data.DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(AgentId, ref dt);

                    // An empty or null AD_Comm leaves the box as it was, so the previous agent's
                    // commission stays; an account read that returns no rows throws on Rows[0] and
                    // goes to the catch.
                    if (dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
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

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A new voucher date is copied to the challan, LR and order dates, so any date set there
        /// by hand is overwritten whenever the voucher date changes.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;

                // Date-wise numbering ties the invoice number to month and day, so the number is
                // fetched again for the new date.
                if (blnDateWiseNumber)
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

        private void txtMtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtMtrs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// On close, clears the global selected customer, item, supplier and agent ids and replaces
        /// the shared form reference with a new instance, so the next use of that reference gets a
        /// fresh, unclosed form.
        /// </summary>
        private void frmGJobworkPurchaseNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            Program.frmZGJobworkPurchaseNew = new frmGJobworkPurchaseNew();
        }

        /// <summary>
        /// PurchaseInvoiceNew/ItemLeave defaults to "T", and then leaving the item list sends focus
        /// straight to the pieces box.
        /// </summary>
        private void alstItem_Leave(object sender, EventArgs e)
        {
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemLeave", "T") == "T")
            {
                   txtPcs.Focus();
            }
        }

        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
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
        /// Filters the discount box so it holds a number with one marker: '%' for a percentage, '='
        /// for a fixed amount, or no marker for a percentage; GST_Fuction reads the text the same
        /// way.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The branches are tested in order: once a '.' is present a second '.' is refused but
            // '=' and '%' are still allowed; once '=' or '%' is present, digits, Backspace and '.'
            // are allowed but no marker. For example, after "10%" another '%' is refused.
            if (txtDiscper.Text.Contains("."))
            {
                if (((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != (char)Keys.Back && e.KeyChar != '=')) && e.KeyChar != '%')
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
                if (((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != (char)Keys.Back) && e.KeyChar != '.')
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
                if (((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != (char)Keys.Back) && e.KeyChar != '.')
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
                // With no marker yet, digits, Backspace, '.', '=' and '%' are all allowed, so the
                // user can type either "5%" or "=75".
                if (((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != (char)Keys.Back && e.KeyChar != '.' && e.KeyChar != '=')) && e.KeyChar != '%')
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
            GST_Fuction();
        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        public void GST_Fuction()
        {
            try
            {
                double Pcs=0, Mtrs = 0, Rate=0, TotalAmt = 0, DiscountPer = 0, DisAmt = 0, TaxableAmt = 0, CGSTPer = 0, CGSTAmt = 0, SGSTPer = 0, SGSTAmt = 0, IGSTPer = 0, IGSTAmt = 0, TotalGST = 0, NetAmt = 0;
                if (txtPcs.Text.ToString().Trim() != "")
                {
                    Pcs = Convert.ToDouble(txtPcs.Text.ToString());
                }

                if (txtMtrs.Text.ToString().Trim() != "")
                {
                    Mtrs = Convert.ToDouble(txtMtrs.Text.ToString());
                }

                // A rate of just "-" counts as 0, so starting to type a negative rate does not
                // throw.
                if (txtRate.Text == "-")
                {
                    Rate = 0;
                }
                else if (txtRate.Text.ToString().Trim() != "")
                {
                    Rate = Convert.ToDouble(txtRate.Text.ToString());
                }

                // Any unit text other than "PCS" prices by metres. With Rate 25.5 and Mtrs 10.25
                // the gross is 261.375.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    TotalAmt = Rate * Pcs;
                }
                else
                {
                    TotalAmt = Rate * Mtrs;
                }
                // Rounding half away from zero turns 261.375 into 261.38, not the 261.37 that
                // banker's rounding would give.
                TotalAmt = Math.Round(TotalAmt, 2, MidpointRounding.AwayFromZero);
                txtTotal1.Text = TotalAmt.ToString();

                // The discount text decides its meaning by marker: with a gross of 1000, "5%" and
                // "5" both give 50, and "=75" gives a flat 75.
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    string tt;
                    if (txtDiscper.Text.Contains("%"))
                    {
                        tt = txtDiscper.Text.ToString();
                        tt = tt.Replace("%", string.Empty);
                        if (tt.Trim().Length > 0)
                        {
                            DiscountPer = Convert.ToDouble(tt.ToString());
                            // Like the plain-number form below, the "%" form is rounded, so
                            // 3.333% of 100 gives 3.33 here.
                            DisAmt = (TotalAmt * DiscountPer) / 100;
                            DisAmt = Math.Round(DisAmt, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        // Replace removes every '=' wherever it is, and the rest is taken as an
                        // amount without rounding.
                        tt = txtDiscper.Text.ToString();
                        tt = tt.Replace("=", string.Empty);
                        if (tt.Trim().Length > 0)
                        {
                            DisAmt = Convert.ToDouble(tt.ToString());
                        }
                    }
                    else
                    {
                        // With no marker the whole text must parse as a number; a value such as
                        // "5.%" has already been handled by the '%' branch above.
                        DiscountPer = Convert.ToDouble(txtDiscper.Text.ToString());
                        DisAmt = (TotalAmt * DiscountPer) / 100;
                        DisAmt = Math.Round(DisAmt, 2, MidpointRounding.AwayFromZero);
                    }
                }
                // The discount box is always overwritten with the computed amount, even when the
                // user typed an amount there directly.
                txtDiscAmt.Text = DisAmt.ToString();
                // Continuing the example, a 10% discount on 261.38 is 26.138, rounded to 26.14, so
                // the taxable amount is 261.38 − 26.14, about 235.24 (this subtraction is not
                // rounded).
                TaxableAmt = TotalAmt - DisAmt;
                txtTaxableAmt.Text = TaxableAmt.ToString();

                // An unregistered party without reverse charge pays no GST: all three amounts are
                // written as 0 and net equals taxable, whatever the percentage boxes hold.
                if (cmbRegisterd.Text == "UnRegistered" && (chkReverseCharge.Checked==false))
                {
                    txtcgstAmt.Text = CGSTAmt.ToString();
                    txtsgstAmt.Text = SGSTAmt.ToString();
                    txtigstAmt.Text = IGSTAmt.ToString();

                    TotalGST = CGSTAmt + SGSTAmt + IGSTAmt;
                    txtTotalGST.Text = TotalGST.ToString();

                    TotalGST = (TaxableAmt) + TotalGST;
                    txtNetAmt.Text = TotalGST.ToString();

                }
                else
                {

                    // Otherwise each tax is taxable × percent / 100, rounded to two places; an
                    // empty percentage box counts as 0.
                    if (txtcgstper.Text.ToString().Trim() != "")
                    {
                        CGSTPer = Convert.ToDouble(txtcgstper.Text.ToString());
                    }
                    // With taxable 235.24 and CGST 2.5%, this gives 5.881, stored as 5.88; SGST at
                    // 2.5% gives the same.
                    CGSTAmt = (TaxableAmt * CGSTPer) / 100;
                    CGSTAmt = Math.Round(CGSTAmt, 2, MidpointRounding.AwayFromZero);
                    txtcgstAmt.Text = CGSTAmt.ToString();

                    if (txtsgstper.Text.ToString().Trim() != "")
                    {
                        SGSTPer = Convert.ToDouble(txtsgstper.Text.ToString());
                    }
                    SGSTAmt = (TaxableAmt * SGSTPer) / 100;
                    SGSTAmt = Math.Round(SGSTAmt, 2, MidpointRounding.AwayFromZero);
                    txtsgstAmt.Text = SGSTAmt.ToString();

                    if (txtIgstPer.Text.ToString().Trim() != "")
                    {
                        IGSTPer = Convert.ToDouble(txtIgstPer.Text.ToString());
                    }

                    IGSTAmt = (TaxableAmt * IGSTPer) / 100;
                    IGSTAmt = Math.Round(IGSTAmt, 2, MidpointRounding.AwayFromZero);
                    txtigstAmt.Text = IGSTAmt.ToString();

                    // The three taxes are added as they are; in the example CGST 5.88 + SGST 5.88
                    // + IGST 0 gives 11.76.
                    TotalGST = CGSTAmt + SGSTAmt + IGSTAmt;
                    txtTotalGST.Text = TotalGST.ToString();

                    // Net is taxable plus total GST, so the example gives about 247.00; the same
                    // variable is reused to hold the net.
                    TotalGST = (TaxableAmt) + TotalGST;
                    txtNetAmt.Text = TotalGST.ToString();
                }

            }
            catch (Exception ex)
            {
                // A parse failure in any box lands here and is shown and logged.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion user_defined_methode's--------
    }
}

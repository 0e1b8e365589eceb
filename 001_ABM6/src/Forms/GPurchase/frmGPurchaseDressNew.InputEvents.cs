/*
 * Handles the input events of a purchase-entry form. It covers select-all on focus, turning Enter
 * into Tab, filtering keystrokes, and opening keyword pick lists that fill text boxes. Picking an
 * item fills the rate, HSN code and unit. Changing the quantity or the PCS/Mtrs choice calls
 * GST_Fuction, which reads the line's text boxes and writes back the amount, discount, taxable
 * value, GST and net amount. Changing the main date copies it into the other date pickers and,
 * with date-wise numbering, calls Get_InvNo to recompute the invoice number. Selections are
 * published through Program.oGlobal ids, which are cleared when the form closes, and several
 * choices come from company INI settings read on each call.
 */
using ABM_6.MDI;
using ABM6_Account;
using ABM6_Challan;
using ABM6_Item;
using LorraTor;
using IxveRix;
using ABM6_Reference;
using ABM6_Voucher;
using Weldano;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Excel = Microsoft.Office.Interop.Excel;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseDressNew : Form
    {


        /// <summary>
        /// Selecting the whole text on entry means the first keystroke replaces the old quantity
        /// instead of adding to it.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                // Reflection supplies the running method's name, so this same block reads
                // correctly in every handler; the text is shown to the user first and then written
                // to the exception log.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        /// <summary>
        /// Same select-all on entry as the quantity box, applied to the rate so a typed rate
        /// overwrites the old one.
        /// </summary>
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The challan and LR number boxes below follow the same select-all pattern.
        /// </summary>
        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When this handler receives Enter, a Tab is sent instead, so Enter moves focus to the
        /// next control in tab order.
        /// </summary>
        private void frmGPurchaseDressNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    // SendKeys.Send queues the Tab to the active window, so it is processed after
                    // this handler returns.
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Positions the item list relative to the work group box and limits it to the selected
        /// group. The group combo must hold AmisysItem entries.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                // The positions are offsets from the gbWork group box origin, so the list follows
                // that box if its layout changes.
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // The cast fails if nothing is selected or the item is not an AmisysItem; the
                // catch then runs, and objCmp and SearchFlag below are left unset for this
                // showing.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // INIRead returns "false" when the Common/ItemFilter key is absent, and the string
                // itself is handed to the list.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A failed read is shown and logged, and leaves the category combo unbound.
        /// </summary>
        public void fill_combocategory()
        {
            try
            {
                DataTable dt11 = new DataTable();
                // The table is filled through the ref argument rather than returned.
                Program.ObjItemDL.ReadAll_Category("A", 2, ref dt11);
                // An empty result leaves the combo with whatever binding it already had.
                if (dt11.Rows.Count > 0)
                {
                    // Display and value members are set before DataSource so the binding uses them
                    // from the start; index 0 then picks the first category.
                    cmbCategory.DisplayMember = "CM_Name";
                    cmbCategory.ValueMember = "CM_Id";
                    cmbCategory.DataSource = dt11;
                    cmbCategory.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The grid is locked on every cell entry and unlocked only for the cases below, so
                // an unlock never carries over to the next cell.
                dataGridView1.ReadOnly = true;
                // Entering the grid's last row keeps the grid read-only.
                if (e.RowIndex == dataGridView1.Rows.Count - 1)  // for last empty row
                {
                    return;
                }
                // In the row just above the last one, column 0 is left editable.
                if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)  // for last filled row
                {
                    dataGridView1.ReadOnly = false;
                    return;
                }
                // Column 10 holds a row type; when it is null or empty, the grid stays read-only
                // for that row.
                if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                {
                    // Rows of type "I" keep the grid read-only on every column.
                    if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                    {

                        if (e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 41 || e.ColumnIndex == 48 || e.ColumnIndex == 46 || e.ColumnIndex == 50)
                        {

                        }
                    }
                    else
                    {
                        // For any other non-empty type, only column 34 is unlocked, and its
                        // selection colour is changed to mark it.
                        if (e.ColumnIndex == 34)
                        {
                            dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                            dataGridView1.ReadOnly = false;
                            return;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Any key pressed in the transport box opens a modal pick list drawn from keyword group
        /// 12, and the chosen text replaces the box's contents.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;
                // Key values 65 to 90 are the letters A to Z, so a typed letter seeds the list's
                // search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                { frm.InputText = e.KeyCode.ToString(); }

                // This second test sets the final InputText: for example, key A (65) gives "A",
                // while a digit key gives an empty string.
                if (System.Convert.ToInt32(e.KeyCode) >= 65 && System.Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frm.InputText = System.Convert.ToString(e.KeyCode);
                }
                else
                {
                    frm.InputText = "";
                }
                List<Keyword> keyData = new List<Keyword>();
                // Each keyword's value and group number become one AmisysItem in the list.
                keyData = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < keyData.Count; i++)
                {
                    Myitems.Add(new AmisysItem(keyData[i].KeyValue__Z_KeyValue, (long)keyData[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = Myitems;
                // The list is placed to the right of gbWork and just above the transport box.
                frm.X_Axis = gbWork.Location.X + 115;
                frm.Y_Axis = txtTransport.Location.Y - 5;
                frm.W_Width = 320;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Enter)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                // ShowDialog blocks until the list closes. If SelItem is then null, reading its
                // Text throws, the catch shows and logs the error, and the box is left unchanged.
                frm.ShowDialog();
                selItem = frm.SelItem;
                txtTransport.Text = selItem.Text;
                // After the box is filled, a Tab moves focus on, so a pick needs no extra
                // keystroke.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Publishes the picked item id globally, then fills the rate, HSN code, unit and PCS/Mtrs
        /// choice for ids above 0; an id of 0 or below only clears the global id.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    DataTable dt1 = new DataTable();

                    // ItemRateType defaults to "1" when the PurchaseInvoiceNew key is absent.
                    string RateType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateType", "1");
                    // Id stays 0 except for types "2" and "4", which use the selected customer or
                    // agent id as the first argument of ReadItemInvoice_dt.
                    long Id = 0;
                    // Type "5" reads with Id 0 and takes CRate when it is positive, else
                    // IM_PRate1: with CRate "0" and IM_PRate1 "120", the rate becomes 120.
                    if (RateType == "5")
                    {
                        dt1 = Program.ObjItemDL.ReadItemInvoice_dt(Id, alstItem.SelId);
                        for (int i = 0; i < dt1.Rows.Count; i++)
                        {
                            // Only the first returned row supplies values, and an empty table
                            // leaves txtRate unchanged. A CRate that is empty or non-numeric makes
                            // double.Parse throw, so the HSN and unit steps below are skipped.
                            if (double.Parse(dt1.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt1.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt1.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (RateType == "2") // Customer Rate
                    {
                        // Customer-rate lookup: same CRate-or-IM_PRate1 choice, keyed by the
                        // selected customer id.
                        Id = alstcustomerNew.SelId;
                        dt1 = Program.ObjItemDL.ReadItemInvoice_dt(Id, alstItem.SelId);
                        for (int i = 0; i < dt1.Rows.Count; i++)
                        {
                            if (double.Parse(dt1.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt1.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt1.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (RateType == "4") // Agent Rate
                    {
                        // Agent-rate lookup: same choice, keyed by the selected agent id.
                        Id = alstAgent.SelId;
                        dt1 = Program.ObjItemDL.ReadItemInvoice_dt(Id, alstItem.SelId);
                        for (int i = 0; i < dt1.Rows.Count; i++)
                        {
                            if (double.Parse(dt1.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt1.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt1.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (RateType == "1")
                    {
                        dt1 = Program.ObjItemDL.ReadItemInvoice_dt(Id, alstItem.SelId);
                        for (int i = 0; i < dt1.Rows.Count; i++)
                        {
                            txtRate.Text = dt1.Rows[0]["IM_PRate1"].ToString();
                        }
                    }
                    else // Purchase Rate
                    {
                        dt1 = Program.ObjItemDL.ReadItemInvoice_dt(Id, alstItem.SelId);
                        for (int i = 0; i < dt1.Rows.Count; i++)
                        {
                            txtRate.Text = dt1.Rows[0]["IM_PRate1"].ToString();
                        }
                    }


                    // The HSN code and unit come from the same first row, so a lookup returning no
                    // rows leaves them untouched.
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {//Item HsnCode And Unit Get////

                        // Both the id and the display text of the HSN list are set, so the list
                        // shows the code without a search.
                        alstHSNCode.SelId = long.Parse(dt1.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dt1.Rows[0]["HSNCode"].ToString();

                        cmbUnit.Text = dt1.Rows[0]["UnitName"].ToString();

                        // Unit ids are compared as strings with the global metre and piece unit
                        // ids: metres pick item 1, pieces pick item 0.
                        if (dt1.Rows[0]["IM_UnitId"].ToString() == Program.oGlobal.MtrsUnit.ToString())
                        {
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                        }
                        else if (dt1.Rows[0]["IM_UnitId"].ToString() == Program.oGlobal.PcsUnit.ToString())
                        {
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                        }
                        else
                        {
                            // Any other unit picks item 2 when the combo has a third entry, else
                            // falls back to item 0.
                            if (cmbPCSMtrs.Items.Count > 2)
                            {
                                cmbPCSMtrs.Text = cmbPCSMtrs.Items[2].ToString();
                            }
                            else
                            {
                                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the Haste account list relative to gbWork and limits it to the group held in
        /// Program.oGlobal.GrpHaste.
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
                // The section name is passed to the list as given.
                alstHaste.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGPurchaseDressNew_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Same modal pick-list flow as the transport box, drawn from keyword group 60. Here only
        /// letter keys set InputText, and other keys leave it untouched.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "DesignNo";
                frm.intKeyNo = 60;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                { frm.InputText = e.KeyCode.ToString(); }
                List<Keyword> keyData = new List<Keyword>();
                keyData = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < keyData.Count; i++)
                {
                    Myitems.Add(new AmisysItem(keyData[i].KeyValue__Z_KeyValue, (long)keyData[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = Myitems;
                frm.X_Axis = gbWork.Location.X + 275;
                frm.Y_Axis = gbWork.Location.Y + 505;
                frm.W_Width = 300;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Enter)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                selItem = frm.SelItem;
                // As with transport, a null SelItem throws here and is caught, leaving the design
                // text unchanged.
                txtDesign.Text = selItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds the next invoice number from the sales account's prefix, the tax type and, with
        /// date-wise numbering, the month and day of dtpDate; otherwise both are 0.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                // RETRIVING THE PREFIX

                DataRowView prow = (DataRowView)cmbSales.SelectedItem;

                // The cast above requires cmbSales to hold DataRowView items, as it does when
                // bound to a DataTable; the row then gives the AM_Prefix column.
                DataRow r1 = prow.Row;

                string PREFIX = r1["AM_Prefix"].ToString();

                txtPrefix.Text = PREFIX;

                //End of Retriving the prefix;
                txtPrefix.Text = PREFIX;
                string Pre = txtPrefix.Text;
                // The tax type must parse as a long, so an unbound or empty cmbtaxtype throws and
                // ends up in the catch.
                long Type = long.Parse(cmbtaxtype.SelectedValue.ToString());
                int Date = 0;
                int Month = 0;
                if (blnDateWiseNumber)
                {
                    Month = dtpDate.Value.Month;
                    Date = dtpDate.Value.Day;
                }

                // A null SelectedValue keeps the account type at 0.
                int salesAccType = 0; 
                if (cmbSales.SelectedValue != null) salesAccType = int.Parse(cmbSales.SelectedValue.ToString());
                // The numeric sequence number comes from the data layer and is written to
                // txtInvNo.
                int inv = ObjPurchaseDL.GetInvNoTypeWise_bysalesAccId( salesAccType, Pre,"", Type,Month,Date);
                txtInvNo.Text = inv.ToString();
                // The number, the "PurchaseGInvoiceNew" key and the date are passed on to build
                // the displayed invoice number.
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(long.Parse(inv.ToString()), "PurchaseGInvoiceNew", dtpDate.Value);
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this catch only shows the message and does not write
                // the exception log.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same modal pick-list flow for the delivery city, drawn from keyword group 2 and placed
        /// near the top right of gbWork.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;
                MDI.frmList frm = new frmList();
                frm.strKeyCode = "City";
                frm.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> keyData = new List<Keyword>();
                keyData = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < keyData.Count; i++)
                {
                    Items.Add(new AmisysItem(keyData[i].KeyValue__Z_KeyValue, (long)keyData[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = Items;
                frm.X_Axis = gbWork.Location.X + 650;
                frm.Y_Axis = gbWork.Location.Y + 45;
                frm.W_Width = 300;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Enter)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                selItem = frm.SelItem;
                txtDeliveryAt.Text = selItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only the digits 0 to 9 and backspace (char 8) get through. Setting Handled to true drops
        /// the key, so "." or "-" never reaches the box.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The invoice number box uses the same digits-and-backspace filter.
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Chooses the keystroke filter for the cell editor that is about to appear.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // The current cell is the one whose editor is being shown, so its row and column
                // decide the filter.
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rowCount, colId, rowId;
                rowCount = dataGridView1.Rows.Count;
                colId = cell.ColumnIndex;
                rowId = cell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);

                // for last filled blank field
                if (colId == 34 || rowId == rowCount - 1 || dataGridView1[10, rowId].Value.ToString() != "I")
                {
                    // Column 3 gets the AllowAll handler, column 34 gets CheckKeyDigitForInvoice,
                    // and any other column gets neither, after the removals above.
                    if (colId == 3)  // For Type data
                    {
                        // Each time an editor is shown, another handler is attached to a control
                        // the grid reuses, so earlier checks are removed above first.
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else
                        if (colId == 34)  // For Invoice No data only  decimal
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// The commission percent is checked by the shared KeyPressValidation helper, which
        /// receives the box by ref.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When an agent with an id above 0 is picked, the account's AD_Comm value fills the
        /// commission box.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long AgentAcId;
                DataTable Dt = new DataTable();
                AgentAcId = alstAgent.SelId;
                if (AgentAcId > 0)
                {
                    // The account row is read into Dt through the ref argument.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(AgentAcId, ref Dt);
                    // A read returning no rows makes Rows[0] throw, which is caught. An empty
                    // AD_Comm keeps the commission already in the box.
                    if (Dt.Rows[0]["AD_Comm"] != null && Dt.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = Dt.Rows[0]["AD_Comm"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Every change of the main date overwrites the customer-reference, challan, LR and order
        /// dates, so those must be edited after the main date.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpCustRefDate.Value = dtpDate.Value;
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;

                // Only date-wise numbering depends on the date, so only then is the invoice number
                // recomputed.
                if (blnDateWiseNumber)
                {
                    Get_InvNo();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The metres box uses the shared KeyPressValidation helper.
        /// </summary>
        private void txtMtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtMtrs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the four global selection ids and puts a fresh form instance in
        /// Program.frmZGPurchaseNew, so the next opening starts with empty fields.
        /// </summary>
        private void frmGPurchaseDressNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGPurchaseNew = new frmGPurchaseDressNew();
        }

        private void alstItem_Leave(object sender, EventArgs e)
        {
            // With ItemLeave set to "T", the default, leaving the item list sends focus straight
            // to the quantity box.
            if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemLeave", "T") == "T")
            {
                txtPcs.Focus();
            }
        }

        /// <summary>
        /// The GST percent and amount boxes below all pass through the same KeyPressValidation
        /// helper.
        /// </summary>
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
        /// The discount box takes three forms, as read by GST_Fuction: a bare number (a percent), a
        /// number with "%", or a number with "=" (a fixed amount). The filter admits each form as
        /// it is typed, so "7.5%" and "10=" both get through.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The "." test comes first: once a point is present, digits, backspace, "=" and "%"
            // are allowed, but not a second point.
            if(txtDiscper.Text.Contains("."))
            { 
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != '=') && (e.KeyChar != '%'))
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
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != '.'))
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
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != '.'))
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
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != '=') && (e.KeyChar != '%'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        /// <summary>
        /// The discount amount box uses the shared KeyPressValidation helper.
        /// </summary>
        private void txtDiscAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtDiscAmt, e);
        }

        /// <summary>
        /// Each change to the quantity recomputes the whole line.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            // Index 2 shows the combo's own text as the measure label, indices 0 and 1 show
            // "Mtrs", and the line is then recomputed.
            if(cmbPCSMtrs.SelectedIndex == 2)
            {
                lblmtrs.Text = cmbPCSMtrs.Text;
            }
            else
            {
                lblmtrs.Text = "Mtrs";
            }
            GST_Fuction();
        }

        /// <summary>
        /// Recomputes one line from the text boxes and writes each result back. A box that cannot
        /// be parsed throws, the catch reports it, and the boxes after that point keep their old
        /// values.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                double Pcs = 0, Mtrs = 0, Rate = 0, Amount = 0, DiscPer = 0, DiscAmt = 0, TaxableAmt = 0, CGSTPer = 0, CGSTAmt = 0,
                        SGSTPer = 0, SGSTAmt = 0, IGSTPer = 0, IGSTAmt = 0, TotalGST = 0, Netamount = 0;

                // Blank boxes count as 0. For example, Pcs 4 at rate 250 in PCS mode gives an
                // amount of 1000; a "5%" discount gives 50, so the taxable amount is 950; CGST and
                // SGST at 2.5 give 23.75 each, and the net amount is 997.5.
                if (txtPcs.Text.ToString().Trim() != "") { Pcs = Double.Parse(txtPcs.Text.ToString()); }
                if (txtMtrs.Text.ToString().Trim() != "") { Mtrs = Double.Parse(txtMtrs.Text.ToString()); }
                if (txtRate.Text.ToString().Trim() != "") { Rate = Double.Parse(txtRate.Text.ToString()); }

                // Any text other than "PCS", including the third unit from the combo, multiplies
                // the rate by the metres box.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    Amount = Rate * Pcs;
                }
                else
                {
                    Amount = Rate * Mtrs;   //Qty Is The Measurement;
                }
                // AwayFromZero rounds a half up in size: 0.125 becomes 0.13 instead of the
                // banker's 0.12.
                Amount = Math.Round(Amount, 2,MidpointRounding.AwayFromZero);
                txtTotal1.Text = Amount.ToString();

                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    string txtDisc = "";
                    if (txtDiscper.Text.Contains("%"))
                    {
                        txtDisc = txtDiscper.Text.ToString();
                        txtDisc = txtDisc.Replace("%", string.Empty);
                        if (txtDisc.Trim().Length > 0)
                        {
                            DiscPer = Double.Parse(txtDisc.ToString());
                            // The "%" form is rounded to 2 places, as the bare-number form is.
                            // Example: 333.33 at 7.5% gives 24.99975, rounded to 25.
                            DiscAmt = (Amount * DiscPer) / 100;
                            DiscAmt = Math.Round(DiscAmt, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        txtDisc = txtDiscper.Text.ToString();
                        txtDisc = txtDisc.Replace("=", string.Empty);
                        if (txtDisc.Trim().Length > 0)
                        {
                            DiscAmt = Double.Parse(txtDisc.ToString());
                        }

                    }
                    else
                    {
                        // A bare number is read as a percent of the amount.
                        DiscPer = Double.Parse(txtDiscper.Text.ToString());
                        DiscAmt = (Amount * DiscPer) / 100;
                        DiscAmt = Math.Round(DiscAmt, 2, MidpointRounding.AwayFromZero);

                    }
                }
                // With a blank discount box, the discount written back is 0.
                txtDiscAmt.Text = DiscAmt.ToString();

                TaxableAmt = (Amount - DiscAmt);
                txtTaxableAmt.Text = TaxableAmt.ToString();

                // For an unregistered party without reverse charge, all three GST amounts are
                // written as 0 and the percent boxes are ignored, so the net amount equals the
                // taxable amount.
                if (cmbRegisterd.Text == "UnRegistered" && !chkReverseCharge.Checked)
                {
                    txtcgstAmt.Text = CGSTAmt.ToString();
                    txtsgstAmt.Text = SGSTAmt.ToString();
                    txtigstAmt.Text = IGSTAmt.ToString();
                    TotalGST = CGSTAmt + SGSTAmt + IGSTAmt;
                    txtTotalGST.Text = TotalGST.ToString();

                    // TotalGST is reused to hold the net amount once its own value has been
                    // written out.
                    TotalGST = TaxableAmt + TotalGST;
                    txtNetAmt.Text = TotalGST.ToString();
                }
                else
                {
                    // Each of the three taxes is the taxable amount times its percent over 100,
                    // rounded to 2 places; a blank percent gives 0.
                    if (txtcgstper.Text.ToString().Trim() != "")
                    {
                        CGSTPer = Double.Parse(txtcgstper.Text.ToString());
                    }
                    CGSTAmt = (TaxableAmt * CGSTPer) / 100;
                    CGSTAmt = Math.Round(CGSTAmt, 2, MidpointRounding.AwayFromZero);

                    txtcgstAmt.Text = CGSTAmt.ToString();
                    if (txtsgstper.Text.ToString().Trim() != "")
                    {
                        SGSTPer = Double.Parse(txtsgstper.Text.ToString());
                    }
                    SGSTAmt = (TaxableAmt * SGSTPer) / 100;
                    SGSTAmt = Math.Round(SGSTAmt, 2, MidpointRounding.AwayFromZero);
                    txtsgstAmt.Text = SGSTAmt.ToString();
                    if (txtIgstPer.Text.ToString().Trim() != "")
                    {
                        IGSTPer = Double.Parse(txtIgstPer.Text.ToString());
                    }
                    IGSTAmt = (TaxableAmt * IGSTPer) / 100;
                    IGSTAmt = Math.Round(IGSTAmt, 2, MidpointRounding.AwayFromZero);

                    txtigstAmt.Text = IGSTAmt.ToString();
                    TotalGST = CGSTAmt + SGSTAmt + IGSTAmt;
                    txtTotalGST.Text = TotalGST.ToString();
                    // The net amount is the taxable amount plus the sum of the three already
                    // rounded taxes.
                    TotalGST = TaxableAmt + TotalGST;
                    txtNetAmt.Text = TotalGST.ToString();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        
    }
}

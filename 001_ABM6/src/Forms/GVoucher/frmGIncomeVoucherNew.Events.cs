/*
 * Handles keyboard, focus and value events for an income voucher entry form and computes its line
 * amounts and GST. Text boxes select their content on entry, Enter is turned into Tab, and several
 * boxes open a modal frmList picker filled from Program.ObjKeywordDL keyword lists, write the
 * chosen text back and tab onward. Item and agent lists fill dependent fields (HSN code,
 * commission percent) from the data layers when their selection changes. GST_Fuction derives
 * amount, discount, taxable value, CGST/SGST/IGST and net for the entry boxes, and
 * GST_Fuction_Grid repeats the tax part for each grid row using fixed column indexes, while most
 * handlers report errors through the shared LogMessage field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using System.Data.SqlClient;
using System.Linq;
using System.Security;
using System.Xml.Linq;
using ClassLibrary1;
using System.Net.Mail;
using ABM6_Voucher.DataLayer;
using System.Reflection;
using ABM_6.Reports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ObbeNix;
using Excel = Microsoft.Office.Interop.Excel;
using System.Web;

namespace ABM_6.Forms.GVoucher
{
    public partial class frmGIncomeVoucherNew : Form
    {
        /// <summary>
        /// Selecting all text on entry lets the first keystroke replace the old value instead of
        /// appending to it; the challan, LR and bale boxes below follow the same pattern.
        /// </summary>
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {
                // The message is built as "Err ~ form name ~ method() : message Source : source",
                // shown to the user and then written to the exception log. Every catch block in
                // this file except the one in Get_InvNo uses this same three-step form, reusing
                // the LogMessage field.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                  ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                  ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                  ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                  ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnAdd_Leave(object sender, EventArgs e)
        {
        }
        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        /// <summary>
        /// Character 13 is Enter; sending Tab moves focus to the next control in tab order, so
        /// Enter advances through the form. A form-level KeyPress only sees keys typed into child
        /// controls when the form's KeyPreview is on.
        /// </summary>
        private void frmGIncomeVoucherNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                  ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prepares the item list popup before it opens: places it relative to the gbWork group
        /// box, limits it to the group selected in cmbGroup and reads the ItemFilter setting from
        /// the company INI file.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // The cast requires cmbGroup's selected item to be a Weldano.AmisysItem; with
                // nothing selected or another item type this throws and the catch reports it,
                // leaving the later properties unset.
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // INIRead returns the "Common/ItemFilter" entry, falling back to "false" when it
                // is absent, and the string is passed to SearchFlag as read.
                alstItem.SearchFlag = INIAccess.INIRead
                (Program.oGlobal.CompanyIni, "Common", "ItemFilter",
                    "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                  ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Decides per cell whether the grid may be edited by making it read-only first and
        /// unlocking it only in two cases. The last row (Rows.Count - 1) always stays read-only. On
        /// the row just above it, column 0 is editable. On other rows, column 34 is editable only
        /// when column 10 holds a non-empty value other than "I"; rows whose column 10 is "I" stay
        /// read-only in every column.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Resetting ReadOnly on every cell entry keeps an unlock from a previous cell from
                // carrying over to the new one.
                dataGridView1.ReadOnly = true;
                if (e.RowIndex != dataGridView1.Rows.Count - 1)
                {
                    if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                    {
                        dataGridView1.ReadOnly = false;
                        return;
                    }
                    if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                    {
                        if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                        {
                            if (e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 41 || e.ColumnIndex == 48 || e.ColumnIndex == 46 || e.ColumnIndex == 50)
                            {
                            }
                        }
                        else
                        {
                            if (e.ColumnIndex == 34)
                            {
                                // Column 34 gets a pink selection colour; the second assignment
                                // targets the same cell, since ColumnIndex is 34 here, so the
                                // sea-green colour is the one that remains.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                  ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Every key pressed in the transport box, not only letters, opens a modal picker of
        /// keyword list 12. Keys.A to Keys.Z have values 65 to 90, so a letter key seeds the search
        /// with that letter; any other key starts with an empty search text.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                MDI.frmList ObjList = new MDI.frmList();
                ObjList.strKeyCode = "Transport";
                ObjList.Text = "Transport";
                ObjList.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjList.InputText = e.KeyCode.ToString();
                }

                // This second test repeats the range check on KeyCode and overrides the first
                // assignment, so InputText is always either the letter or an empty string.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    ObjList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    ObjList.InputText = "";
                }

                List<Keyword> items = new List<Keyword>();
                // Each Keyword is turned into an AmisysItem pairing its key value text with its
                // group number, the shape frmList expects in Myitems.
                items = Program.ObjKeywordDL.FillList(ObjList.intKeyNo);
                List<AmisysItem> itemns = new List<AmisysItem>();
                for (int i = 0; i < items.Count; i++)
                {
                    itemns.Add(new AmisysItem(items[i].KeyValue__Z_KeyValue, items[i].GrpNo__Z_GrpNo));
                }
                ObjList.Myitems = itemns;
                ObjList.X_Axis = gbWork.Location.X + 115;
                ObjList.Y_Axis = txtTransport.Location.Y - 5;
                ObjList.W_Width = 320;
                ObjList.H_Height = 350;
                // EnterKeyPressed tells the picker whether it was opened by the Enter key.
                if (e.KeyCode == Keys.Return)
                    ObjList.EnterKeyPressed = true;
                else
                    ObjList.EnterKeyPressed = false;
                // ShowDialog blocks until the picker closes, so SelItem is read only after the
                // user has chosen or dismissed it.
                ObjList.ShowDialog();

                AmisysItem obj = ObjList.SelItem;
                // SelItem must be non-null here; a null selection throws on Text and the catch
                // block reports it, skipping the Tab.
                txtTransport.Text = obj.Text;

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                  ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// When an item is chosen, fills the HSN list with that item's HSN id and code read through
        /// ReadItemInvoice_dt; a selection id of 0 or less clears the HSN list.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {

                if (alstItem.SelId > 0)
                {
                    DataTable dtSettingValue = new DataTable();
                    dtSettingValue = Program.ObjItemDL.ReadItemInvoice_dt(0, alstItem.SelId);
                    // Every pass of the loop reads row 0, so the HSN values applied are those of
                    // the first row; an empty table leaves the HSN list unchanged. IM_HSNId must
                    // parse as a long, otherwise the catch block reports the error.
                    for (int i = 0; i < dtSettingValue.Rows.Count; i++)
                    {
                        alstHSNCode.SelId = long.Parse(dtSettingValue.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dtSettingValue.Rows[0]["HSNCode"].ToString();
                    }

                }
                else
                {
                    alstHSNCode.SelId = 0;
                    alstHSNCode.SelText = "";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                  ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prepares the popup for the alstHaste list: a 420 by 350 box placed relative to gbWork,
        /// limited to the group number in Program.oGlobal.GrpHaste and using the
        /// "UserAccountList12" section name.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                  ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmGIncomeVoucherNew_KeyDown(object sender, KeyEventArgs e)
        {
        }
        /// <summary>
        /// Opens the same kind of modal picker as the transport box, but for keyword list 60,
        /// placed near the design field. Only a letter key (Keys 65 to 90) sets InputText; other
        /// keys leave it as frmList initialises it, and the chosen text is written to txtDesign
        /// before tabbing on.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                MDI.frmList ObjList = new MDI.frmList();
                ObjList.strKeyCode = "DesignNo";
                ObjList.intKeyNo = 60;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjList.InputText = e.KeyCode.ToString();
                }

                List<Keyword> items = new List<Keyword>();
                items = Program.ObjKeywordDL.FillList(ObjList.intKeyNo);
                List<AmisysItem> itemns = new List<AmisysItem>();
                for (int i = 0; i < items.Count; i++)
                {
                    itemns.Add(new AmisysItem(items[i].KeyValue__Z_KeyValue, items[i].GrpNo__Z_GrpNo));
                }
                ObjList.Myitems = itemns;
                ObjList.X_Axis = gbWork.Location.X + 275;
                ObjList.Y_Axis = gbWork.Location.Y + 505;
                ObjList.W_Width = 300;
                ObjList.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    ObjList.EnterKeyPressed = true;
                else
                    ObjList.EnterKeyPressed = false;
                ObjList.ShowDialog();
                AmisysItem obj = ObjList.SelItem;
                txtDesign.Text = obj.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                  ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void groupBox2_Enter(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Fetches the next invoice number for the fixed prefix "IN" through
        /// ObjInvoiceDL.GetInvNoTypeWise and writes it to both the invoice and challan number
        /// boxes, so the two start out equal.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                string Perfix = "IN";
                txtPrefix.Text = Perfix;
                txtPrefix.Text = Perfix;
                string DataValue = txtPrefix.Text;
                // cmbtaxtype must have a selected value that parses as a long; otherwise this
                // throws before any number is fetched.
                long TaxType = long.Parse(cmbtaxtype.SelectedValue.ToString());
                int value = 0;
                int month = 0;
                // Month and day are taken from dtpDate only when date-wise numbering is on; with
                // it off both stay 0.
                if (blnDateWiseNumber == true)
                {
                    month = dtpDate.Value.Month;
                    value = dtpDate.Value.Day;
                }
                int value1 = ObjInvoiceDL.GetInvNoTypeWise(DataValue);
                txtInvNo.Text = value1.ToString();
                txtChallanNo.Text = value1.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Opens a modal picker of keyword list 2 for the delivery place, placed near the top right
        /// of gbWork. A letter key seeds the search, and the chosen text goes into txtDeliveryAt
        /// before focus moves on.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                MDI.frmList ObjList = new MDI.frmList();
                ObjList.strKeyCode = "City";
                ObjList.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjList.InputText = e.KeyCode.ToString();
                }

                List<Keyword> items = new List<Keyword>();
                items = Program.ObjKeywordDL.FillList(ObjList.intKeyNo);
                List<AmisysItem> itemns = new List<AmisysItem>();
                for (int i = 0; i < items.Count; i++)
                {
                    itemns.Add(new AmisysItem(items[i].KeyValue__Z_KeyValue, items[i].GrpNo__Z_GrpNo));
                }
                ObjList.Myitems = itemns;
                ObjList.X_Axis = gbWork.Location.X + 650;
                ObjList.Y_Axis = gbWork.Location.Y + 45;
                ObjList.W_Width = 300;
                ObjList.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    ObjList.EnterKeyPressed = true;
                else
                    ObjList.EnterKeyPressed = false;
                ObjList.ShowDialog();
                AmisysItem obj = ObjList.SelItem;
                txtDeliveryAt.Text = obj.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                  ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Characters 48 to 57 are the digits '0' to '9' and 8 is Backspace; any other
                // character is marked handled so it never reaches the box. A pasted value bypasses
                // this check.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 08)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                  ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Uses the same digits-and-Backspace filter as the payment days box, so the invoice number
        /// can hold only digits.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 08)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                  ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Attaches the right key filter to the grid's editing control each time a cell starts
        /// editing. Both handlers are removed first because the grid reuses editing controls, so
        /// without the removal a handler would be attached again on each edit and run several
        /// times.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell;
                cell = this.dataGridView1.CurrentCell;
                int rowCount = dataGridView1.Rows.Count;
                int ColIndex = cell.ColumnIndex;                  // current column index
                int RowIndex = cell.RowIndex;

                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                // The column 10 check is reached only when the column is not 34 and the row is not
                // the last one; in that case column 10 must be non-null or ToString throws.
                if (ColIndex == 34 || RowIndex == rowCount - 1 || dataGridView1[10, RowIndex].Value.ToString() != "I")
                {
                    // Within the allowed cases, only column 3 gets the unrestricted filter and
                    // only column 34 the invoice digit filter; every other column is left without
                    // either handler.
                    if (ColIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (ColIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                  ex.Message + " Source : " + ex.Source;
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
                // Filtering is left to KeyPressValidation, which receives the text box by
                // reference; the cgst, sgst, igst and discount amount boxes below use the same
                // call without a try/catch, so an exception there is not caught in this file.
                KeyPressValidation(ref  txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                  ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When an agent with an id above 0 is picked, loads that account and copies its AD_Comm
        /// value into the commission percent box. An empty or null AD_Comm leaves the current text
        /// as it is, and a table with no rows throws on Rows[0], which the catch reports.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long dataValue = alstAgent.SelId;
                if (dataValue > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(dataValue, ref dt);
                    if (dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                  ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Changing the voucher date also moves the challan, LR and order dates to the same value,
        /// so they only differ if changed afterwards.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
                // With date-wise numbering on, each date change fetches a fresh invoice number
                // through Get_InvNo.
                if (blnDateWiseNumber == true)
                {
                    Get_InvNo();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                  ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref  txtMtrs, e);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                  ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clears the selected customer, item, supplier and agent ids held globally so the next
        /// screen does not inherit this voucher's selections. It then replaces
        /// Program.frmZGIncomeVoucherNew with a fresh form instance, so code opening the form
        /// through that field gets a new one instead of this closed form.
        /// </summary>
        private void frmGIncomeVoucherNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGIncomeVoucherNew = new frmGIncomeVoucherNew();
        }

        private void alstItem_Leave(object sender, EventArgs e)
        {
        }
        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref  txtcgstper, e);
        }
        private void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref  txtsgstper, e);
        }
        private void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref  txtIgstPer, e);
        }
        private void txtcgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref  txtcgstAmt, e);
        }
        private void txtsgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref  txtsgstAmt, e);
        }
        private void txtigstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref  txtigstAmt, e);
        }
        /// <summary>
        /// Lets the discount box take a plain percentage, a value ending in "%" or a flat amount
        /// marked with "="; digits and Backspace are always accepted. The dot test comes first, so
        /// once the text holds a dot, '=' and '%' remain allowed whatever else it contains; without
        /// a dot, a text already holding '=' or '%' accepts only digits, Backspace and '.'. Caret
        /// position is not considered.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtDiscper.Text.Contains('.'))
            {
                if (((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '=' && e.KeyChar != '%'))
                {
                    e.Handled = true;
                    return;
                }
                e.Handled = false;
                return;
            }
            else if (txtDiscper.Text.Contains('='))
            {
                if (((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.'))
                {
                    e.Handled = true;
                    return;
                }
                e.Handled = false;
                return;
            }
            else if (txtDiscper.Text.Contains('%'))
            {
                if (((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.'))
                {
                    e.Handled = true;
                    return;
                }
                e.Handled = false;
                return;
            }
            else
            {
                // With none of '.', '=' or '%' present yet, any one of them may be typed, along
                // with digits and Backspace.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != '=' && e.KeyChar != '%'))
                {
                    e.Handled = true;
                    return;
                }
                e.Handled = false;
            }
        }
        private void txtDiscAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtDiscAmt, e);
        }

        /// <summary>
        /// Pieces and the PCS/Mtrs unit both feed the amount, so a change to either recalculates
        /// the whole line.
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
        /// Recalculates the entry line from the text boxes in one pass: amount, discount, taxable
        /// value, each GST part, total GST and net. Empty boxes count as 0, but a non-numeric value
        /// makes Double.Parse throw, and the catch reports it, leaving boxes written before the
        /// failure with their new values and the rest unchanged.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                double PcsData = 0;
                double MtrsData = 0;
                double RateData = 0;
                double Amount = 0;
                double Discper = 0;
                double Discamt = 0;
                double Taxamt = 0;
                double TOtalAftDisc = 0;
                double cgstper = 0, cgstamt = 0, sgstper = 0, sgstamt = 0, igstptr = 0, igstamt = 0, GstAmt = 0;


                if (txtPcs.Text.ToString().Trim() != "")
                {
                    PcsData = Double.Parse(txtPcs.Text.ToString());
                }
                if (txtMtrs.Text.ToString().Trim() != "")
                {
                    MtrsData = Double.Parse(txtMtrs.Text.ToString());
                }
                if (txtRate.Text.ToString().Trim() != "")//Rate
                {
                    RateData = Double.Parse(txtRate.Text.ToString());
                }

                // The rate applies per piece only when the unit combo reads exactly "PCS"; any
                // other text, including an empty one, uses metres. Example: rate 50 with 20 pieces
                // under PCS gives 1000.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    Amount = RateData * PcsData;
                }
                else
                {
                    Amount = RateData * MtrsData;
                }
                Amount = Math.Round(Amount, 2, MidpointRounding.AwayFromZero);
                txtTotal1.Text = Amount.ToString();
                // The discount text has three forms. "10%" is a percentage: 1000 × 10 / 100 = 100.
                // "=150" is a flat amount of 150. A bare "12.5" is also a percentage: 1000 × 12.5
                // / 100 = 125. A text that is only "%" or "=" leaves the discount at 0. Percentage
                // results are rounded to 2 places away from zero, while flat amounts are used as
                // typed.
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    string Testdata;
                    if (txtDiscper.Text.Contains('%'))
                    {
                        Testdata = txtDiscper.Text.ToString();
                        Testdata = Testdata.Replace("%", string.Empty);
                        if (Testdata.Trim().Length > 0)
                        {
                            Discper = Double.Parse(Testdata.ToString());
                            Discamt = (Amount * Discper) / 100.0;
                            Discamt = Math.Round(Discamt, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (txtDiscper.Text.Contains('='))
                    {
                        Testdata = txtDiscper.Text.ToString();
                        Testdata = Testdata.Replace("=", string.Empty);
                        if (Testdata.Trim().Length > 0)
                        {
                            Discamt = Double.Parse(Testdata.ToString());
                        }
                    }
                    else
                    {
                        Discper = Double.Parse(txtDiscper.Text.ToString());
                        Discamt = (Amount * Discper) / 100.0;
                        Discamt = Math.Round(Discamt, 2, MidpointRounding.AwayFromZero);
                    }
                }
                txtDiscAmt.Text = Discamt.ToString();

                // The taxable value is not rounded again, since it is the difference of two values
                // already rounded to 2 places.
                TOtalAftDisc = (Amount - Discamt);
                txtTaxableAmt.Text = TOtalAftDisc.ToString();
                // An unregistered party without reverse charge pays no GST: the three tax amounts
                // and the total are written as 0 and the net equals the taxable value, whatever
                // the percentage boxes hold.
                if (cmbRegisterd.Text == "UnRegistered" && chkReverseCharge.Checked == false)
                {
                    txtcgstAmt.Text = cgstamt.ToString();
                    txtsgstAmt.Text = sgstamt.ToString();
                    txtigstAmt.Text = igstamt.ToString();
                    GstAmt = cgstamt + sgstamt + igstamt;
                    txtTotalGST.Text = GstAmt.ToString();
                    GstAmt = TOtalAftDisc + GstAmt;
                    txtNetAmt.Text = GstAmt.ToString();
                }
                else
                { 
                    // Each part is taxable × percent / 100, rounded to 2 places away from zero.
                    // Example: taxable 900 with CGST 2.5 and SGST 2.5 gives 22.5 each, IGST 0
                    // gives 0, total GST 45 and net 945.
                    if (txtcgstper.Text.ToString().Trim() != "")
                    {
                        cgstper = Double.Parse(txtcgstper.Text.ToString());
                    }
                    cgstamt = TOtalAftDisc * cgstper / 100;
                    cgstamt = Math.Round(cgstamt, 2, MidpointRounding.AwayFromZero);
                    txtcgstAmt.Text = cgstamt.ToString();
                    if (txtsgstper.Text.ToString().Trim() != "")
                    {
                        sgstper = Double.Parse(txtsgstper.Text.ToString());
                    }
                    sgstamt = TOtalAftDisc * sgstper / 100;
                    sgstamt = Math.Round(sgstamt, 2, MidpointRounding.AwayFromZero);
                    txtsgstAmt.Text = sgstamt.ToString();
                    if (txtIgstPer.Text.ToString().Trim() != "")
                    {
                        igstptr = Double.Parse(txtIgstPer.Text.ToString());
                    }
                    igstamt = TOtalAftDisc * igstptr / 100;
                    igstamt = Math.Round(igstamt, 2, MidpointRounding.AwayFromZero);
                    txtigstAmt.Text = igstamt.ToString();
                    GstAmt = cgstamt + sgstamt + igstamt;
                    txtTotalGST.Text = GstAmt.ToString();
                    GstAmt = TOtalAftDisc + GstAmt;
                    txtNetAmt.Text = GstAmt.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                  ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Applies the same GST rule as GST_Fuction to every grid row whose column 10 is "I", using
        /// fixed columns: taxable value in 45, CGST/SGST/IGST percent in 46, 48 and 50, their
        /// amounts in 47, 49 and 51, total GST in 52 and net in 55. Rows with any other column 10
        /// value are skipped unchanged.
        /// </summary>
        public void GST_Fuction_Grid()
        {
            try
            {
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    // Every row visited, including the last, must hold a non-null value in column
                    // 10; a null throws here and ends the pass in the catch block, leaving rows
                    // already processed updated.
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        double TOtalAftDisc = 0;
                        double cgstper = 0, cgstamt = 0, sgstper = 0, sgstamt = 0, igstptr = 0, igstamt = 0, GstAmt = 0;
                        // Column 45 must hold a number; it is read as text and converted, so an
                        // empty or non-numeric value throws and stops the pass at this row.
                        TOtalAftDisc = Convert.ToDouble(dataGridView1[45, j].Value.ToString());
                        // The registration state and reverse charge flag come from the form
                        // controls, not from the row, so every "I" row is taxed under the same
                        // rule; in the unregistered case the net in column 55 equals column 45.
                        if (cmbRegisterd.Text == "UnRegistered" && chkReverseCharge.Checked == false)
                        {
                            dataGridView1[47, j].Value = cgstamt.ToString();
                            dataGridView1[49, j].Value = sgstamt.ToString();
                            dataGridView1[51, j].Value = igstamt.ToString();
                            GstAmt = cgstamt + sgstamt + igstamt;
                            dataGridView1[52, j].Value = GstAmt.ToString();
                            GstAmt = TOtalAftDisc + GstAmt;
                            dataGridView1[55, j].Value = GstAmt.ToString();
                        }
                        else
                        {
                            // The percent cells must be non-null for the Trim check; an empty
                            // percent counts as 0, so that tax part comes out as 0.
                            if (dataGridView1[46, j].Value.ToString().Trim() != "")
                            {
                                cgstper = Double.Parse(dataGridView1[46, j].Value.ToString());
                            }
                            cgstamt = TOtalAftDisc * cgstper / 100;
                            cgstamt = Math.Round(cgstamt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[47, j].Value = cgstamt.ToString();
                            if (dataGridView1[48, j].Value.ToString().Trim() != "")
                            {
                                sgstper = Double.Parse(dataGridView1[48, j].Value.ToString());
                            }
                            sgstamt = TOtalAftDisc * sgstper / 100;
                            sgstamt = Math.Round(sgstamt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[49, j].Value = sgstamt.ToString();
                            if (dataGridView1[50, j].Value.ToString().Trim() != "")
                            {
                                igstptr = Double.Parse(dataGridView1[50, j].Value.ToString());
                            }
                            igstamt = TOtalAftDisc * igstptr / 100;
                            igstamt = Math.Round(igstamt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[51, j].Value = igstamt.ToString();
                            GstAmt = cgstamt + sgstamt + igstamt;
                            dataGridView1[52, j].Value = GstAmt.ToString();
                            GstAmt = TOtalAftDisc + GstAmt;
                            dataGridView1[55, j].Value = GstAmt.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                  ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

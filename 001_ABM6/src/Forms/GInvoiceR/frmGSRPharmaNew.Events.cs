/*
 * Partial class holding the event handlers of a sales-return invoice form. On first activation it
 * builds the grid columns and clears the inputs; on every activation it re-applies theme, user
 * rights, focus and print-preview state from the company INI file. Keyword pick lists (transport,
 * city, delivery-by) are filled from Program.ObjKeywordDL, shown modally through frmList, and the
 * chosen text is written back into the matching text box. Item, agent and carrier selections read
 * account or item rows to fill rate, HSN, unit, commission and delivery text. Most handlers catch
 * every exception, show it in a message box and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using CrystalDecisions.Shared;
using ABM6_Reference;
using Excel = Microsoft.Office.Interop.Excel;
using ABM6_Account;
using ABM6_Invoice;
using LorraTor;
using ABM_6.MDI;
using ABM6_Voucher;
using ClassLibrary1;
using CrystalDecisions.Windows.Forms;
using ABM6_Attendence;
using ABM6_Challan;
using IxveRix;
using MySql.Data.MySqlClient;
using ABM_6.Forms.Invoice;
namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRPharmaNew : Form
    {
        /// <summary>
        /// Set true on the first Activated event so AddColumns and Clear_Controls run only once per
        /// form instance; a fresh instance is created on close, so it starts false again.
        /// </summary>
        private bool columnsAdded = false;
        /// <summary>
        /// Runs on every activation, not just the first, so everything outside the columnsAdded
        /// block (theme, rights, focus, text box styling, print-preview check box) is reset each
        /// time the user returns to the form.
        /// </summary>
        private void frmGSRPharmaNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                // Applies the current user's rights list to this form's controls; it runs on every
                // activation, so rights changes are picked up when the form is re-entered.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Escape on the form triggers btnCancel.
                CancelButton = btnCancel;

                // Activated fires every time the form regains focus, so columns are added and the
                // controls cleared only on the first activation.
                if (!columnsAdded)
                {
                    columnsAdded = true;
                    AddColumns();
                    Clear_Controls();
                }

                // An empty cmbSales means no sales account exists to issue the invoice against;
                // the form still opens, only a warning is shown.
                if (this.cmbSales.Items.Count == 0)
                {
                    MessageBox.Show("Create Account of Sales (GST and TAX Invoice)");
                }

                Fill_PrintPreview_CheckBox();
                // INI flag "custmoreFlag" (default "F") decides whether the customer list stays
                // editable when the form is not in "New" mode.
                string readCustomerNew = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");

                // In "New" mode focus starts on the customer list; otherwise focus goes to the LR
                // number, and the customer list is disabled only when the INI flag is "T".
                if (SaveFlag == "New")
                {
                    this.alstcustomerNew.Focus();

                }
                else
                {
                   
                    if (readCustomerNew == "T")
                    {
                        this.alstcustomerNew.Enabled = false;
                        this.txtLrNo.Focus();
                    }
                    else
                    {
                        this.alstcustomerNew.Enabled = true;
                        this.txtLrNo.Focus();
                    }

                }

                // txtTotal and txtP are forced editable with maroon bold text on each activation,
                // overriding any enabled or read-only state set elsewhere while the form was
                // inactive.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                // Print-preview default comes from the INI key "PrintPriview" (default "T"); any
                // value other than "T" unchecks the box, and this runs on every activation, so a
                // manual change to the check box is reset when the form regains focus.
                string stringPrintPriview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");

                if (stringPrintPriview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Common error pattern: the form name, current method name, message and source are
                // combined into LogMessage, shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Delegates to the shared KeyPressValidation, passing the text box by ref so that routine
        /// can act on the box itself as well as on the key event.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds the pick list from keyword list 12, shows frmList modally next to txtTransport,
        /// and copies the chosen item's text into the box. The form is disposed only after SelItem
        /// has been read, so the selection must be taken before Dispose.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem SelectedItem;
                frmList frm = new frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;
                var list = new List<Keyword>();
                list = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> items = new List<AmisysItem>();
                // Each Keyword becomes an AmisysItem of its key value and group number, the item
                // type frmList displays.
                for (int i = 0; i < list.Count; i++)
                {
                    items.Add(new AmisysItem(list[i].KeyValue__Z_KeyValue, list[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = items;
                frm.X_Axis = txtTransport.Location.X + 20;
                frm.Y_Axis = txtTransport.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                SelectedItem = frm.SelItem;
                frm.Dispose();
                // If SelItem is null here the access throws and the catch block reports it.
                txtTransport.Text = SelectedItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same flow as btnTransport_Click but with keyword list 11 and positioned beside
        /// txtDeliveryAt; no window caption is set here.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem SelectedItem;
                frmList frm = new frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;
                var list = new List<Keyword>();
                list = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < list.Count; i++)
                {
                    items.Add(new AmisysItem(list[i].KeyValue__Z_KeyValue, list[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = items;
                frm.X_Axis = txtDeliveryAt.Location.X + 20;
                frm.Y_Axis = txtDeliveryAt.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                SelectedItem = frm.SelItem;
                frm.Dispose();
                txtDeliveryAt.Text = SelectedItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// SelectAll on entry lets typed input replace the old value instead of appending to it;
        /// the same applies to the following Enter handlers.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Turns the Enter key into Tab so Enter moves focus to the next control in tab order.
        /// </summary>
        private void frmGSRPharmaNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Return)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prepares the item lookup before it opens: position relative to gbWork, the group to
        /// filter by, the company object and the INI "ItemFilter" search flag (default "false"). If
        /// cmbGroup has no selection the cast or .Value access throws and the catch reports it.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Keeps the grid read-only by default and unlocks it only for specific cells, re-deciding
        /// on every cell entry.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                this.dataGridView1.ReadOnly = true;

                // The last row gets no editing at all.
                if (e.RowIndex == this.dataGridView1.Rows.Count - 1)
                { return; }
                // In the second-to-last row only column 0 is editable.
                if (e.RowIndex == this.dataGridView1.Rows.Count - 2)
                {
                    if (e.ColumnIndex == 0)
                    {
                        this.dataGridView1.ReadOnly = false;
                        return;
                    }
                }
                // Column 10 holds the row kind; only rows marked "I" can be edited past this
                // point.
                if (this.dataGridView1[10, e.RowIndex].Value != null && this.dataGridView1[10, e.RowIndex].Value.ToString() != "")
                {
                    if (this.dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                    {
                        // For an "I" row, entering column 28, 29, 40, 46, 48 or 50 unlocks the
                        // grid. Column 34 is tinted pink with the others but entering it does not
                        // unlock the grid through this branch.
                        if (e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 40 || e.ColumnIndex == 48 || e.ColumnIndex == 46 || e.ColumnIndex == 50)
                        {
                            dataGridView1[28, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[29, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[40, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[46, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[48, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[50, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            // The cell just entered is recoloured sea green after the pink pass,
                            // so it stands out from the other editable cells in the row.
                            dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                            this.dataGridView1.ReadOnly = false;
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Any key pressed in txtTransport opens the transport list (keyword list 12) instead of
        /// typing into the box, then Tab moves on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelectedItem;
                frmList frm = new frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;
                // The second test decides the final InputText: for Keys.A (65) through Keys.Z (90)
                // it is the key name, e.g. Keys.M gives "M", which frmList uses as the initial
                // search text; any other key gives "".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = ((char)e.KeyCode).ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                } 
                else
                {
                    frm.InputText = "";
                }
                var list = new List<Keyword>();
                list = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < list.Count; i++)
                {
                    items.Add(new AmisysItem(list[i].KeyValue__Z_KeyValue, list[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = items;
                frm.X_Axis = gbWork.Location.X + 115;
                frm.Y_Axis = txtTransport.Location.Y - 5;
                frm.W_Width = 320;
                frm.H_Height = 350;
                // EnterKeyPressed tells frmList whether the list was opened with Return rather
                // than a letter.
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                SelectedItem = frm.SelItem;
                frm.Dispose();
                txtTransport.Text = SelectedItem.Text;
                // Tab is sent after the text is written so focus leaves the box and the next key
                // press does not reopen the list.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// After an item is picked, publishes its id in the global SelectedItemId, then chooses the
        /// rate by the INI "ItemRateType" (default "1") and fills rate, HSN, unit and batch list.
        /// Nothing but the global id changes when SelId is 0 or less.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;

                if (alstItem.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    // Rate type "5" looks rates up by the selected rate list, "2" by the customer,
                    // "4" by the agent; "1" and any other value pass 0 and always use IM_SRate1.
                    string readRate = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    long selId = 0;
                    
                    if (readRate == "5")
                    {
                        // cmbratelist must hold an AmisysItem selection here; a missing selection
                        // throws and is reported.
                        selId = ((AmisysItem)cmbratelist.SelectedItem).Value;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(selId, alstItem.SelId);
                        // Each pass reads row 0, so the result comes from the first row; the loop
                        // body runs only when the table has at least one row. CRate wins when it
                        // is greater than 0, e.g. CRate 0 with IM_SRate1 125.50 puts 125.50 in
                        // txtRate. A CRate that does not parse as a double throws and is reported
                        // by the catch.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0.00)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }

                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            }

                        }
                    }
                    else if (readRate == "2")
                    {
                        selId = alstcustomerNew.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(selId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0.00)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }

                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (readRate == "4")
                    {
                        selId = alstAgent.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(selId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0.00)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }

                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }

                    else if (readRate == "1")
                    {

                        dt = Program.ObjItemDL.ReadItemInvoice_dt(selId, alstItem.SelId);

                        for (int i = 0; i < dt.Rows.Count; i++)
                        {

                            txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                        }
                    }
                    else
                    {
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(selId, alstItem.SelId);


                        for (int i = 0; i < dt.Rows.Count; i++)
                        {

                            txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                        }
                    }

                    // HSN id and text and the unit name are set from the first row; an IM_HSNId
                    // that is not a whole number makes long.Parse throw before the unit is set.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {

                        this.alstHSNCode.SelId = long.Parse(dt.Rows[0]["IM_HSNId"].ToString());
                        this.alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();
                        this.cmbUnit.Text = dt.Rows[0]["UnitName"].ToString();
                    }

                    // The batch combo is refilled for the item even when the lookup returned no
                    // rows.
                    Fill_ComboBatch(alstItem.SelId);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prepares the carrier account lookup: position and size relative to gbWork, company
        /// object, the global GrpHaste group number and the named column section
        /// "UserAccountList12".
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmGSRPharmaNew_KeyDown(object sender, KeyEventArgs e)
        {
        }
        /// <summary>
        /// Derives the next invoice number from the prefix of the selected sales account: the
        /// prefix goes into txtPrefix, GetInvNoTypeWise returns the next number for it,
        /// GetInvoiceNumber formats that number, and the formatted text is copied to the bale
        /// number as well.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                // cmbSales must be bound to DataRows with an "AM_Prefix" column; with no selection
                // the cast or Row access throws.
                DataRowView drv = (DataRowView)cmbSales.SelectedItem;

                DataRow dr = drv.Row;

                string AM_Prefix = dr["AM_Prefix"].ToString();
                txtPrefix.Text = AM_Prefix;


                this.txtPrefix.Text = AM_Prefix;


                string sprefix = this.txtPrefix.Text;
                this.txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(sprefix));
                // The number returned for the prefix must be a whole number in Int32 range, or
                // Convert.ToInt32 throws.
                int InvNo = Convert.ToInt32(this.txtInvNo.Text.ToString());
                this.txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNo);
                this.txtBaleNo.Text = this.txtInvoiceNo.Text.ToString();

            }
            catch (Exception ex)
            {
                // Unlike the other handlers this catch only shows the message and writes nothing
                // to the exception log.
                MessageBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// Any key in txtDeliveryAt opens keyword list 2 (code "City") rather than list 11 used by
        /// btnDeliveryAt_Click. Only the first letter test is applied here, so for non-letter keys
        /// InputText keeps whatever frmList starts with.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelectedItem;
                frmList frm = new frmList();
                frm.strKeyCode = "City";
                frm.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    // Keys.A to Keys.Z share values with the ASCII capitals, so the cast gives the
                    // letter, e.g. 72 becomes 'H'.
                    frm.InputText = ((char)e.KeyCode).ToString();
                }
                var list = new List<Keyword>();
                list = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < list.Count; i++)
                {
                    items.Add(new AmisysItem(list[i].KeyValue__Z_KeyValue, list[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = items;
                frm.X_Axis = gbWork.Location.X + 650;
                frm.Y_Axis = gbWork.Location.Y + 45;
                frm.W_Width = 300;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                SelectedItem = frm.SelItem;
                frm.Dispose();
                txtDeliveryAt.Text = SelectedItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lets through only the digits 0 to 9 and backspace (char 8); every other typed character
        /// is swallowed by setting Handled.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != 8))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != 8))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Attaches a key filter to the grid's editing control depending on the cell being edited.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell1 = this.dataGridView1.CurrentCell;

                int w = this.dataGridView1.Rows.Count;

                int cols = cell1.ColumnIndex;

                int rows = cell1.RowIndex;

                // Column 10 is read through Convert.ToString, so a row whose kind cell is empty
                // is treated as not being an item row.
                if (cols == 34 || rows == w - 1 || Convert.ToString(this.dataGridView1[10, rows].Value) != "I")
                {
                    // Column 3 gets the AllowAll filter only in the last row or in rows not marked
                    // "I"; column 34 gets CheckKeyDigitForInvoice in every row because its own
                    // test already satisfies the outer condition.
                    if (cols == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (cols == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    }
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Commission percentage input goes through the same KeyPressValidation as the pieces and
        /// rate boxes.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// On agent selection reads the agent's account row and copies AD_Comm into the commission
        /// box when it is non-empty; an empty field leaves the previous percentage in place.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long SelId = alstAgent.SelId;

                if (SelId > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(SelId, ref dt);
                    // Rows[0] is read without a row-count test, so an empty result throws and the
                    // catch shows the error.
                    if (dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Changing the invoice date pushes the same value into the challan, LR and order date
        /// pickers; changing one of those later does not flow back.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = this.dtpDate.Value;
                dtpLrDate.Value = this.dtpDate.Value;
                dtpOrderDate.Value = this.dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Clears the global selected customer, item, supplier and agent ids so other forms do not
        /// pick up this form's selections, and replaces the shared form reference with a new
        /// instance, whose columnsAdded starts false for the next opening.
        /// </summary>
        private void frmGSRPharmaNew_FormClosed(object sender, FormClosedEventArgs e)
        {

            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGSalesReturnNew = new frmGSRPharmaNew();
        }

        /// <summary>
        /// Same flow as txtTransport_KeyDown but with keyword list 101 and the result written to
        /// txtDeliveryBy; the list opens at the height of txtTransport.
        /// </summary>
        private void txtDeliveryBy_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelectedItem;
                frmList frm = new frmList();
                frm.strKeyCode = "DeliveryBy";
                frm.Text = "DeliveryBy";
                frm.intKeyNo = 101;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = ((char)e.KeyCode).ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frm.InputText = "";
                }
                var list = new List<Keyword>();
                list = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < list.Count; i++)
                {
                    items.Add(new AmisysItem(list[i].KeyValue__Z_KeyValue, list[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = items;
                frm.X_Axis = gbWork.Location.X + 115;
                frm.Y_Axis = txtTransport.Location.Y - 5;
                frm.W_Width = 320;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                SelectedItem = frm.SelItem;
                frm.Dispose();
                txtDeliveryBy.Text = SelectedItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// On carrier selection copies the account's AD_Transport into txtDeliveryBy, only when
        /// SelId is positive and the account row exists.
        /// </summary>
        private void alstHaste_SelIndexChanged()
        {
            try
            {
                string strSelText = alstHaste.SelText;
                long SelId = alstHaste.SelId;

                if (SelId > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstHaste.SelId, ref dt);
                    if (dt.Rows.Count > 0)
                    {
                        this.txtDeliveryBy.Text = dt.Rows[0]["AD_Transport"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Every change to txtTransport overwrites txtDeliveryBy, so a delivery-by value chosen
        /// earlier is replaced whenever the transport text changes.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            this.txtDeliveryBy.Text = txtTransport.Text.ToString();
        }

        /// <summary>
        /// When the INI "ItemLeave" flag is "T" (the default), leaving the item lookup moves focus
        /// straight to the pieces box.
        /// </summary>
        private void alstItem_Leave(object sender, EventArgs e)
        {
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemLeave", "T") == "T")
            {
                txtPcs.Focus();
            }
        }

        /// <summary>
        /// The CGST and SGST percentage boxes use the same KeyPressValidation, but these two
        /// handlers have no try/catch, so an exception propagates out of the event.
        /// </summary>
        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtcgstper, e); 
        }

        private void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstper, e);
        }
    }
}

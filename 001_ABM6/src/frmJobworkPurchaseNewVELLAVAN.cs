/*
 * Event handlers for a purchase entry form with a line grid, TDS selection and invoice numbering.
 * Keystroke handlers turn Enter into Tab and filter numeric boxes. KeyDown handlers on text boxes
 * open a modal frmList pick list, fill it from a keyword group and copy the chosen text back.
 * Activated rebuilds the grid columns, clears the controls and reads settings from the company
 * INI. Grid handlers lock or unlock editing per cell, and the TDS combo writes its rule into a row
 * counted back from the grid's end. Handlers with a try block share the LogMessage field for error
 * reporting, and FormClosed resets the global selection ids and replaces the shared form instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;
using MySql.Data.MySqlClient;
using ObbeNix;
using ABM6_Account;
using ABM6_Item;
using ABM6_Challan;
using ABM6_Reference;
using ABM6_Invoice;
using ExpandableGridView;
using SyncModels;
using System.Reflection;
using ABM6_Voucher;
using System.Windows.Forms.DataVisualization.Charting;
using ABM6_Quote;
using LorraTor;
using IxveRix.DataLayer;

namespace ABM_6
{
    namespace Forms.InvoiceP
    {
        public partial class frmJobworkPurchaseNewVELLAVAN : System.Windows.Forms.Form
        {
            private void txtItemRemarks_Enter(object sender, EventArgs e)
            {
                try
                {

                    // Selecting the whole text on entry lets the next keystroke replace the old
                    // remark instead of appending to it.
                    txtItemRemarks.SelectAll();
                }
                catch (Exception ex)
                {
                    // Shared error pattern: builds "Err ~ form ~ method() : message Source :
                    // source", taking the running method's name by reflection, shows it in a
                    // message box and writes it to the exception log. The exception is not
                    // rethrown, so the event ends quietly once the user dismisses the box. The
                    // same three lines close each handler below that has a try block.
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

            private void txtNoOfBales_Enter(object sender, EventArgs e)
            {
                try
                {

                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }


            private void frmJobworkPurchaseNewVELLAVAN_KeyPress(object sender, KeyPressEventArgs e)
            {
                try
                {

                    // Key character 13 is the carriage return sent by Enter. Turning it into a Tab
                    // press moves focus to the next control in tab order, so Enter walks through
                    // the fields.
                    if ((int)e.KeyChar == 13)
                    {
                        System.Windows.Forms.SendKeys.Send("{TAB}");
                    }
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }
            private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
            {
                try
                {

                    // The same Enter-to-Tab rule is applied to the customer list control, so Enter
                    // leaves it like any other field.
                    if ((int)e.KeyChar == 13)
                        System.Windows.Forms.SendKeys.Send("{TAB}");
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }
            private void alstItem_ShowList()
            {
                try
                {
                    // The list pops up at a fixed offset from the gbWork group box, not from the
                    // list control's own position.
                    alstItem.X_Axis = gbWork.Location.X + 230;
                    alstItem.Y_Axis = gbWork.Location.Y + 250;
                    // The selected cmbGroup entry's Value becomes the group number. With nothing
                    // selected, the cast yields null and reading Value throws into the catch.
                    alstItem.GrpNo = ((Weldano.AmisysItem)(cmbGroup.SelectedItem)).Value.ToString();
                    alstItem.objCmp = Program.MyCmp2;
                    // The setting is read as a string, with "false" passed as the fallback for the
                    // Common/ItemFilter key.
                    alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

            private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
            {
                try
                {
                    // ReadOnly is toggled for the whole grid each time a cell is entered, so the
                    // cell just entered decides whether typing is accepted anywhere.
                    DataGridViewCell cell = dataGridView1.CurrentCell;
                    int n = dataGridView1.Rows.Count;
                    int column = cell.ColumnIndex;
                    int row = cell.RowIndex;
                    // Editing is unlocked only in column 34, never on the last row, and not on
                    // rows whose column 10 holds "I". Example: with 10 rows, entering column 34 on
                    // row 2 where column 10 is "T" unlocks the grid, while the same column on row
                    // 9 (the last row) locks it.
                    if (column != 34 || row == n - 1 || dataGridView1[10, row].Value.ToString() == "I")
                    {
                        dataGridView1.ReadOnly = true;
                    }
                    else
                        dataGridView1.ReadOnly = false;
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

                }
            }
            private void txtTransport_KeyDown(object sender, KeyEventArgs e)
            {
                try
                {
                    // The current text is kept so it can be restored if the pick list returns
                    // nothing.
                    string strTransport = txtTransport.Text.ToString();

                    Weldano.AmisysItem selTransport;
                    ABM_6.MDI.frmList fm = new ABM_6.MDI.frmList();
                    fm.strKeyCode = "Transport";
                    fm.intKeyNo = 12;
                    // A letter key is passed on as the list's starting filter text. Keys.A to
                    // Keys.Z print as their own letter, so pressing B gives "B". Other keys open
                    // the list with no seed.
                    if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)
                    {
                        fm.InputText = e.KeyCode.ToString();
                    }

                    List<ABM6_Item.Keyword> key = new List<ABM6_Item.Keyword>();
                    // Keyword group 12 supplies the transport choices, and each keyword becomes an
                    // item pairing its value with its group number.
                    key = Program.ObjKeywordDL.FillList(12);

                    List<Weldano.AmisysItem> litems = new List<Weldano.AmisysItem>();
                    for (int i = 0; i < key.Count; i++)
                    {
                        litems.Add(new Weldano.AmisysItem(key[i].KeyValue__Z_KeyValue, key[i].GrpNo__Z_GrpNo));
                    }

                    fm.Myitems = litems;
                    fm.X_Axis = txtTransport.Location.X + 20;
                    fm.Y_Axis = txtTransport.Location.Y;
                    fm.W_Width = 320;
                    fm.H_Height = 350;

                    // Records whether Enter opened the list, so frmList can tell that case apart
                    // from a typed letter.
                    if (e.KeyCode == Keys.Enter) fm.EnterKeyPressed = true; else fm.EnterKeyPressed = false;

                    // The dialog is modal, so the lines below run only after the list closes.
                    fm.ShowDialog();
                    selTransport = fm.SelItem;
                    txtTransport.Text = selTransport.Text;
                    // Tab moves focus on before the empty check, which still works because it
                    // reads only the text.
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                    // An empty pick falls back to the saved text. Example: the box held "XYZ" and
                    // the list returns an item with empty Text, so the box ends back at "XYZ".
                    if (txtTransport.Text.Length == 0)
                    {
                        txtTransport.Text = strTransport.ToString();
                    }
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }
            private void alstItem_SelIndexChanged()
            {
                try
                {
                    // A SelId of zero or less means no item is chosen, so nothing is read.
                    if (alstItem.SelId > 0)
                    {
                        ABM6_Item.Item item = new ABM6_Item.Item();
                        item = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                        // A zero sale rate leaves whatever rate is already typed; only a nonzero
                        // rate overwrites txtRate.
                        if (((ABM6_Item.baseItem)item).SaleRate1__IM_SRate1 != 0)
                        {
                            txtRate.Text = ((ABM6_Item.baseItem)item).SaleRate1__IM_SRate1.ToString();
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
            private void frmJobworkPurchaseNewVELLAVAN_Activated(object sender, EventArgs e)
            {
                try
                {
                    // Activated fires each time the form regains focus, so the column setup and
                    // control clearing below run on every activation, not only the first.
                    Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                    Weldano.AmiTheme2016.ApplyTheme(this);

                    Program.oGlobal.UserStatus(this, Program.LstUserRights);

                    this.CancelButton = btnCancel;

                    AddColumns();
                    Clear_Controls();
                    // A SaveFlag of "New" starts the user on the customer list; any other value
                    // starts at the LR number.
                    if (SaveFlag == "New")
                    {
                        ((Control)alstCustomer).Focus();
                    }
                    else
                    {
                        txtLrNo.Focus();
                    }

                    // These settings are applied after Clear_Controls, so they win over any
                    // styling that call leaves on txtTotal and txtP.
                    txtTotal.Enabled = true;
                    txtTotal.ReadOnly = false;
                    txtTotal.ForeColor = System.Drawing.Color.Maroon;
                    txtP.Enabled = true;
                    txtP.ReadOnly = false;
                    txtP.ForeColor = System.Drawing.Color.Maroon;
                    txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                    txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                    txtTotal.TextAlign = (HorizontalAlignment.Right);
                    Fill_PrintPreview_CheckBox();
                    // The flag comes from the PurchasejobworkNew section, with "T" passed as the
                    // fallback, and is kept in ProcessStockSaveFlag.
                    ProcessStockSaveFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchasejobworkNew", "StockSaveFlag", "T");
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }
            private void txtMeterQty_Enter(object sender, EventArgs e)
            {
                try
                {
                    txtMeterQty.SelectAll();
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

            private void alstCustomer_Load(object sender, EventArgs e)
            {

            }

            private void txtP_TextChanged(object sender, EventArgs e)
            {

            }

            private void txtTotal_TextChanged(object sender, EventArgs e)
            {

            }

            private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
            {

                try
                {


                    // The chosen entry's Value is parsed as an account id. A non-numeric Value
                    // throws into the catch before any box changes.
                    int id = int.Parse(((Weldano.AmisysItem)(cmbsales.SelectedItem)).Value.ToString());
                    ABM6_Account.AccountDetail accountdetail = new ABM6_Account.AccountDetail();
                    accountdetail = ObjPurchaseDL.Read(id);
                    // The account's ContactPerson1 field is used as the invoice prefix.
                    txtPrefix.Text = accountdetail.ContactPerson1__AD_CtPerson1;
                    string prefix = txtPrefix.Text;
                    // Numbering runs as a chain: the prefix yields the next number, which is
                    // shown, parsed back and turned into the full invoice text by
                    // GetInvoiceNumber. txtInvNo must therefore hold a plain integer, or
                    // Convert.ToInt32 throws and txtInvoiceNo keeps its old value.
                    txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(prefix));
                    int invNo = Convert.ToInt32(txtInvNo.Text.ToString());
                    txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(invNo);
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

            private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
            {
                try
                {
                    Weldano.AmisysItem selItem;
                    ABM_6.MDI.frmList fm = new ABM_6.MDI.frmList();
                    // This follows the same pick-list pattern as transport, with four differences:
                    // keyword group 11, a position tied to gbWork, no Enter flag and no fallback.
                    // An item with empty Text therefore clears the box.
                    fm.strKeyCode = "DeliveryAt";
                    fm.intKeyNo = 11;
                    if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)
                    {
                        fm.InputText = e.KeyCode.ToString();
                    }

                    List<ABM6_Item.Keyword> key = new List<ABM6_Item.Keyword>();
                    key = Program.ObjKeywordDL.FillList(11);

                    List<Weldano.AmisysItem> litems = new List<Weldano.AmisysItem>();
                    for (int i = 0; i < key.Count; i++)
                    {
                        litems.Add(new Weldano.AmisysItem(key[i].KeyValue__Z_KeyValue, key[i].GrpNo__Z_GrpNo));
                    }

                    fm.Myitems = litems;
                    fm.X_Axis = gbWork.Location.X + 650;
                    fm.Y_Axis = gbWork.Location.Y + 20;
                    fm.W_Width = 300;
                    fm.H_Height = 350;


                    fm.ShowDialog();
                    selItem = fm.SelItem;

                    txtDeliveryAt.Text = selItem.Text;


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

            private void label16_Click(object sender, EventArgs e)
            {

            }

            private void txtRate_TextChanged(object sender, EventArgs e)
            {

            }

            private void alstSupp_ShowList()
            {
                try
                {
                    // The list is placed 30 pixels right of the control's own location, in a 500
                    // by 500 window.
                    alstSupp.X_Axis = alstSupp.Location.X + 30;
                    alstSupp.Y_Axis = alstSupp.Location.Y;
                    alstSupp.W_Width = 500;
                    alstSupp.H_Height = 500;
                    // Only accounts in the supplier group held in Program.oGlobal.GrpSupplier are
                    // listed, and the list is reloaded each time it is shown.
                    alstSupp.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplier.ToString());
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

            private void cmbTDS_SelectedIndexChanged(object sender, EventArgs e)
            {
                try
                {
                    // Text2 of the chosen entry carries the TDS tax type, and Value carries the
                    // rule number.
                    string TDSTaxType = ((Weldano.AmisysItem)cmbTDS.SelectedItem).Text2.ToString();
                    string TDSruleNo = ((Weldano.AmisysItem)cmbTDS.SelectedItem).Value.ToString();
                    // blnGridChanged ends up true, marking the grid as changed.
                    blnGridChanged = false;
                    blnGridChanged = true;
                    // The TDS row is found by counting back from the grid's end: 14 rows back if
                    // that row is visible, otherwise 28. Example: with 40 rows, row 26 is tried,
                    // and if it is hidden, row 12 gets the values. A grid too short for the chosen
                    // offset gives a negative index, and the catch reports it.
                    int RowNo = dataGridView1.Rows.Count - 14;
                    if (dataGridView1.Rows[RowNo].Visible)
                    {

                        // Column 4 receives the rule number and column 34 the tax type; column 34
                        // is the one column CellEnter leaves editable.
                        dataGridView1[4, RowNo].Value = TDSruleNo.ToString();
                        dataGridView1[34, RowNo].Value = TDSTaxType;
                    }
                    else
                    {
                        RowNo = dataGridView1.Rows.Count - 28;

                        dataGridView1[4, RowNo].Value = TDSruleNo.ToString();
                        dataGridView1[34, RowNo].Value = TDSTaxType;
                    }
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

            private void dtpDate_ValueChanged(object sender, EventArgs e)
            {
                try
                {
                    // Changing the main date overwrites the challan and LR dates, so those must be
                    // set after the main date when they differ.
                    dtpChallanDate.Value = dtpDate.Value;
                    dtpLrDate.Value = dtpDate.Value;
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

            private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
            {
                try
                {
                    DataGridViewCell cell = dataGridView1.CurrentCell;
                    int n = dataGridView1.Rows.Count;
                    int column = cell.ColumnIndex;
                    int row = cell.RowIndex;
                    // This test differs from CellEnter's: it passes for column 34, for the last
                    // row, or for any row whose column 10 is not "I". Only columns 3 and 34 then
                    // get a KeyPress filter on the editing control: AllowAll for column 3 and
                    // CheckKeyDigitForInvoice for column 34.
                    if (column == 34 || row == n - 1 || dataGridView1[10, row].Value.ToString() != "I")
                    {
                        switch (column)
                        {
                            case (3):
                                e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                                break;
                            case (34):
                                e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                                break;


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
            private void txtChallanNo_TextChanged(object sender, EventArgs e)
            {

            }
            private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
            {
                try
                {
                    // 8 is Backspace and 48 through 57 are the characters '0' to '9'. Any other
                    // key is marked handled and never reaches the box, so only digits can be
                    // typed.
                    if ((e.KeyChar != 8) && (e.KeyChar < 48 || e.KeyChar > 57))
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
            private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
            {
                try
                {
                    // This is the same digits-and-Backspace filter as txtInvNo.
                    if ((e.KeyChar != 8) && (e.KeyChar < 48 || e.KeyChar > 57))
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
            private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
            {
                try
                {

                    // Validation is delegated to KeyPressValidation, which receives the text box
                    // by ref along with the key event.
                    KeyPressValidation(ref txtMeterQty, e);

                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

            private void frmJobworkPurchaseNewVELLAVAN_FormClosed(object sender, FormClosedEventArgs e)
            {
                // The global selected customer, item, supplier and agent ids are all reset to 0
                // when the form closes.
                Program.oGlobal.SelectedCustomerId = 0;
                Program.oGlobal.SelectedItemId = 0;
                Program.oGlobal.SelectedSupplierId = 0;
                Program.oGlobal.SelectedAgentId = 0;
                // The shared Program.frmZJobworkPurchaseNew reference is replaced with a fresh
                // instance, so the next use of that field gets a new form instead of this closed
                // one.
                Program.frmZJobworkPurchaseNew = new Forms.InvoiceP.frmJobworkPurchaseNewVELLAVAN();
            }
        }
    }
}

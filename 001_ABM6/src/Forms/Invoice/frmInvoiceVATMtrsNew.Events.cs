/*
 * Event handlers and data-loading routines for an invoice entry form. Key-down handlers on several
 * text boxes open a modal frmList popup. Each popup is filled from a numbered keyword group read
 * through Program.ObjKeywordDL.FillList and placed relative to gbWork, and the chosen text is
 * copied back into the box. The tax combos form a chain: the tax type loads invoice types, the
 * invoice type loads sales accounts, and the sales account loads the first tax account, which in
 * turn loads the second. Each tax-account selection writes its name and percent into a grid row
 * counted back from the grid's end. Grid cell events decide editability and key filtering from the
 * column index and whether column 10 of the row holds "I". Closing the form clears the selected
 * ids in Program.oGlobal and constructs a new instance in Program.frmZInvoiceNew.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ObbeNix;

using ABM6_Account;
using ABM_6.MDI;
using ABM6_Reports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ABM6_Item;
using ABM6_Invoice;
using ExpandableGridView;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceVATMtrsNew : Form
    {
        #region User Defined Events

        /// <summary>
        /// Prepares the item list control before it shows. It places the list relative to gbWork
        /// and limits it to the group chosen in cmbGroup. It also reads the ItemFilter setting from
        /// the Common section of the company INI file, with "false" as the default. If cmbGroup has
        /// no selection, reading Value throws and the catch below reports it.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = (gbWork.Location.X + 125);
                alstItem.Y_Axis = (gbWork.Location.Y + 630);
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                // The message combines the form name, the current method name found through
                // reflection, and the exception text. It is shown in a message box and written to
                // the exception log, and the handler returns without rethrowing. Every try/catch
                // in this form follows the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets ReadOnly on the whole grid, not just one cell, each time a cell is entered. A cell
        /// is editable only in column 3 or 34, on any row but the last, and when column 10 of that
        /// row is not "I". For example, in a 20-row grid, entering column 34 of row 2 with "T" in
        /// column 10 allows editing, while "I" locks the grid.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell CurrCell = this.dataGridView1.CurrentCell;
                int DatarowCount = dataGridView1.Rows.Count;
                int ColIndex = CurrCell.ColumnIndex;
                int RowIndex = CurrCell.RowIndex;
                // Because the conditions short-circuit, column 10 is read only for columns 3 and
                // 34 on rows before the last. A null value there throws, and the grid keeps its
                // previous ReadOnly state.
                if ((ColIndex != 3 && ColIndex != 34) || RowIndex == DatarowCount - 1 || dataGridView1[10, RowIndex].Value.ToString() == "I")
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in txtTransport opens the Transport list, built from keyword group 12,
        /// and the chosen entry replaces the box's text.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                 // Keeps the text from before the popup so it can be put back if the chosen entry
                 // has empty text. This local shadows the form-level field of the same name.
                 string stringKeyValue = txtTransport.Text.ToString();

                AmisysItem aitem;
                frmList frmlst = new frmList();
                frmlst.strKeyCode = "Transport";
                frmlst.Text = "Transport";
                frmlst.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlst.InputText = e.KeyCode.ToString();
                }
                // This second check decides the final InputText and overwrites whatever the first
                // check set. A letter key gives its upper-case letter, since key codes 65 to 90
                // are 'A' to 'Z'. Any other key gives an empty string.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmlst.InputText = Convert.ToString((char)e.KeyCode);
                }
                else
                {
                    frmlst.InputText = "";
                }

                // The list returned by FillList replaces the empty one created here. Each keyword
                // becomes an AmisysItem built from its key value and its group number.
                List<Keyword> lst = new List<Keyword>();
                lst = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> newList = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    newList.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }
                frmlst.Myitems = newList;
                frmlst.X_Axis = ((gbWork.Location.X) + 115);
                // Places the popup horizontally from gbWork and vertically 5 pixels above the text
                // box.
                frmlst.Y_Axis = txtTransport.Location.Y - 5;
                frmlst.W_Width = 320;
                frmlst.H_Height = 350;

                // Tells the list whether the popup was opened by the Enter key.
                if (e.KeyCode == Keys.Return)
                    frmlst.EnterKeyPressed = true;
                else
                    frmlst.EnterKeyPressed = false;

                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has chosen. The dialog is then disposed. If SelItem is null, reading Text throws
                // and the box keeps its current text.
                frmlst.ShowDialog();

                aitem = frmlst.SelItem;
                frmlst.Dispose();
                txtTransport.Text = aitem.Text;
                // Moves focus to the next control once a value has been chosen.
                SendKeys.Send("{TAB}");

                // An empty selection restores the text saved before the popup opened.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = stringKeyValue.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills txtRate when an item is picked, but only for a positive SelId. The ItemRateType
        /// setting in the SalesInvoiceNew section, with "1" as the default, chooses the source. Any
        /// value other than "1", "2" or "4" leaves txtRate unchanged.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item itm = new ABM6_Item.Item();
                    ABM6_Item.RateList rates = new ABM6_Item.RateList();
                    string StrItemRateType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");

                    // Mode "2" reads the rate list for the customer in alstcustomerNew together
                    // with the item.
                    if (StrItemRateType == "2")
                    {
                        long lngCustomerId = alstcustomerNew.SelId;
                        rates = Program.ObjRateListDL.ReadItemInvoice(lngCustomerId, alstItem.SelId);

                        // Together these two checks always set txtRate. The party's rate is used
                        // when it is non-zero; otherwise the master rate is used, which can itself
                        // be 0.
                        if (rates.Rate__R_Rate != 0)
                        {
                            txtRate.Text = rates.Rate__R_Rate.ToString();
                        }

                        if (rates.Rate__R_Rate == 0)
                        {
                            txtRate.Text = rates.MasterRate.ToString();
                        }
                    }

                    // Mode "4" uses the same lookup, keyed by the agent in alstAgent instead of
                    // the customer.
                    if (StrItemRateType == "4")
                    {
                        long lngAgentId = alstAgent.SelId;
                        rates = Program.ObjRateListDL.ReadItemInvoice(lngAgentId, alstItem.SelId);

                        if (rates.Rate__R_Rate != 0)
                        {
                            txtRate.Text = rates.Rate__R_Rate.ToString();
                        }

                        if (rates.Rate__R_Rate == 0)
                        {
                            txtRate.Text = rates.MasterRate.ToString();
                        }
                    }

                    // Mode "1" takes sale rate 1 from the item master. A zero rate leaves whatever
                    // txtRate already held.
                    if (StrItemRateType == "1")
                    {
                        itm = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                        if (itm.SaleRate1__IM_SRate1 != 0)
                        {
                            txtRate.Text = itm.SaleRate1__IM_SRate1.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the DeliveryAt list from keyword group 11 at a fixed offset from gbWork. Unlike
        /// the Transport handler, InputText is set only for letter keys; for other keys it keeps
        /// frmList's own default.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                 string stringKeyValue = txtDeliveryAt.Text.ToString();
                AmisysItem aitem;
                frmList frmlst = new frmList();
                frmlst.strKeyCode = "DeliveryAt";
                frmlst.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlst.InputText = e.KeyCode.ToString();
                }
                List<Keyword> lst = new List<Keyword>();
                lst = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> newList = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    newList.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }
                frmlst.Myitems = newList;
                frmlst.X_Axis = gbWork.Location.X + 650;
                frmlst.Y_Axis = gbWork.Location.Y + 118;
                frmlst.W_Width = 300;
                frmlst.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    frmlst.EnterKeyPressed = true;
                else
                    frmlst.EnterKeyPressed = false;

                frmlst.ShowDialog();

                aitem = frmlst.SelItem;
                frmlst.Dispose();
                // As with Transport, an empty selection is undone by the restore below. A null
                // SelItem throws here and leaves the box as it was.
                txtDeliveryAt.Text = aitem.Text;
                SendKeys.Send("{TAB}");

                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = stringKeyValue.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The Remarks list from keyword group 16 opens only when the Remarks2 setting is "T"; the
        /// default is "F". The list appears at the fixed screen point (195, 0). There is no Enter
        /// flag and no restore step, so an entry with empty text clears txtRemarks.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string StrRemarks = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (StrRemarks == "T")
                {
                    AmisysItem aitem;
                 
                    frmList frmlst = new frmList();
                    frmlst.strKeyCode = "Remarks";
                    frmlst.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frmlst.InputText =e.KeyCode.ToString();
                    }
                    List<Keyword> lst = new List<Keyword>();
                    lst = Program.ObjKeywordDL.FillList(16);
                    List<AmisysItem> newList = new List<AmisysItem>();
                    for (int i = 0; i < lst.Count; i++)
                    {
                        newList.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                    }
                    frmlst.Myitems = newList;
                    frmlst.X_Axis = 195;
                    frmlst.Y_Axis = 0;
                    frmlst.W_Width = 300;
                    frmlst.H_Height = 350;
                    frmlst.ShowDialog();

                    aitem = frmlst.SelItem;
                    frmlst.Dispose();
                    txtRemarks.Text = aitem.Text;
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When the remark has the form "number separator number", the product of the two numbers
        /// goes into txtPcs. The separators are tried in the order '*', '/', 'X', then 'x', and the
        /// first one found splits the text. For example, "12x5" has no '*', '/' or 'X', so it
        /// splits at index 2: a = 12, b = 5, and txtPcs becomes "60".
        /// </summary>
        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                string Strdesc1 = txtItemRemarks.Text;
                if (Strdesc1.Contains('X') || Strdesc1.Contains('x') || Strdesc1.Contains('*') || Strdesc1.Contains('/'))
                {
                    int dotPosn = 0;
                    int strlength = Strdesc1.Length;
                    if (Strdesc1.Contains('*')) { dotPosn = Strdesc1.IndexOf('*'); }
                    else if (Strdesc1.Contains('/')) { dotPosn = Strdesc1.IndexOf('/'); }
                    else if (Strdesc1.Contains('X')) { dotPosn = Strdesc1.IndexOf('X'); }
                    else if (Strdesc1.Contains('x')) { dotPosn = Strdesc1.IndexOf('x'); }

                    // Text that is not a whole number on both sides, such as "Box x 5", makes
                    // int.Parse throw. The catch then reports it and txtPcs is left unchanged.
                    // Text without any separator is ignored.
                    int a = 0; int b = 0;
                    a = int.Parse(Strdesc1.Substring(0, dotPosn).ToString());
                    b = int.Parse(Strdesc1.Substring(dotPosn + 1, strlength - (dotPosn + 1)).ToString());
                    txtPcs.Text = (a * b).ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts only the digits '0' to '9' (codes 48 to 57) and backspace (code 8). Setting
        /// Handled to true discards any other key.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Stores the last typed character in the form-level stringKeyValue field.
        /// txtTransport_KeyDown declares its own local with that name, so it never reads this
        /// value.
        /// </summary>
        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                stringKeyValue = e.KeyChar.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Uses the same filter as the payment-days box: digits and backspace only.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region Control Events

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Removing a handler that was never attached does nothing, so these two lines are
                // safe on the first edit.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                DataGridViewCell CurrCell = this.dataGridView1.CurrentCell;
                int DatarowCount = dataGridView1.Rows.Count;
                int ColIndex = CurrCell.ColumnIndex;
                int RowIndex = CurrCell.RowIndex;
                // This attaches a key filter to the editing control for the tax-name column (3)
                // and the percent column (34). The filters added for an earlier cell are removed
                // first, as the grid reuses its editing control.
                if (ColIndex == 34 || RowIndex == DatarowCount - 1 || dataGridView1[10, RowIndex].Value.ToString() != "I")
                {
                    // Only columns 3 and 34 get a handler: column 3 gets AllowAll and column 34
                    // gets CheckKeyDigitForInvoice. Column 34 passes the condition on any row.
                    // Column 3 passes only on the last row or when column 10 is not "I". Any other
                    // column is left with no filter.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prepares the customer list before it shows. It places the list relative to gbWork and
        /// limits it to the customer group held in Program.oGlobal.GrpCustomer.
        /// </summary>
        private void obbeNixGrid1_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = (gbWork.Location.X + 125);
                alstcustomerNew.Y_Axis = (gbWork.Location.Y + 90);
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the invoice date into the challan, LR and order date pickers. Each change
        /// overwrites any date already chosen there, and changes made in those pickers are not
        /// copied back.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Does the same work as cmbtaxtype_SelectedIndexChanged_1, but inside a try/catch.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_CmbInvType1();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the customer, item, supplier and agent ids kept in Program.oGlobal. It also
        /// constructs a fresh form, without showing it, so the next open starts from a new state.
        /// </summary>
        private void frmInvoiceVATMtrsNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceNew = new frmInvoiceVATMtrsNew();
        }
        #endregion

        #region Data Oprations
        /// <summary>
        /// Loads every tax type (the second argument is 0) into cmbtaxtype, displaying z_taxtype
        /// and keeping Z_Id as the value. DisplayMember and ValueMember are set before DataSource,
        /// so SelectedValue is already the id when binding raises selection events. An empty result
        /// leaves the combo as it was.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType ObjTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                System.Data.DataTable dt = new System.Data.DataTable();
                ObjTaxType.ReadAllTaxType_DataTable(ref dt, 0);
                if (dt.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dt;
                    cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads the invoice types for the selected tax type id and binds them as Z_InvType/Z_ID.
        /// With no tax type selected, SelectedValue is null and the parse fails into the catch. An
        /// empty result keeps the previous list.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable();

                int Tax = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType objInvType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                objInvType.Read_InvoiceType_DataTable(Tax, ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dt;
                    cmbInvType.Text = cmbInvType.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Loads the sales accounts of the GrpSales group filtered by the two ids; the callers pass
        /// the tax type id and the invoice type id. For "TaxFree", the configured SalesAcc is
        /// selected when it is positive. Otherwise the first row is chosen.
        /// </summary>
        public void fill_comboSales1(long SalesId1, int SalesId2)
        {
            try
            {

                System.Data.DataTable dt = new System.Data.DataTable();
                int index = 0;
                Program.ObjAccountDL.ReadAccountSales_DataTable(Program.oGlobal.GrpSales.ToString(), SalesId1, SalesId2, 0, "SR", ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dt;
                }
                if (cmbtaxtype.Text == "TaxFree")
                {
                    if (Program.oGlobal.SalesAcc > 0)
                    { cmbSales.SelectedValue = Program.oGlobal.SalesAcc; }
                }
                else
                {
                    // If the combo has no items, setting index 0 throws
                    // ArgumentOutOfRangeException, which the catch reports.
                    cmbSales.SelectedIndex = index;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Has no try/catch of its own, but Fill_CmbInvType1 catches its own exceptions.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        /// <summary>
        /// Passes the tax type id and the invoice type id on to the sales-account load. There is no
        /// try/catch, so a null or non-numeric SelectedValue makes int.Parse throw out of this
        /// handler.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int Tax = int.Parse(cmbtaxtype.SelectedValue.ToString());
            int InvType = int.Parse(cmbInvType.SelectedValue.ToString());
            fill_comboSales1(Tax, InvType);
        }

        /// <summary>
        /// Get_InvNo runs first, on every sales-account change. The selected row supplies the tax
        /// type id and tax percent for the first tax-account lookup. The VAT type passed on is "O"
        /// for the "VAT" tax type and "-" for any other.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
             Get_InvNo();
            // The cast assumes cmbSales is bound to a DataTable; a null SelectedItem makes the
            // next line throw.
            System.Data.DataRowView drv = (System.Data.DataRowView)cmbSales.SelectedItem;
            System.Data.DataRow dr = drv.Row;
            int TaxTypeId = int.Parse(dr["AD_TaxTypeId"].ToString());
            double Per = double.Parse(dr["AD_TaxPer"].ToString());
            string VatTypeO;
            if (cmbtaxtype.Text == "VAT")
            {
                VatTypeO = "O";
            }
            else
            {
                VatTypeO = "-";
            }
            Fill_CmbTax1_1(TaxTypeId, Per, VatTypeO);
        }

        /// <summary>
        /// Loads the accounts for the first tax slot. For "TaxFree", the query result is replaced
        /// by a single "---" row with id "0", so the combo always holds exactly one entry. For
        /// other tax types, the result is bound only when it has rows.
        /// </summary>
        public void Fill_CmbTax1_1(long TaxTypeId, double Per, string VatType)
        {
            try
            {

                System.Data.DataTable dt = new System.Data.DataTable();
                Program.ObjAccountDL.ReadTax1Acc_DataTable(TaxTypeId, Per, VatType, ref dt);

                if (cmbtaxtype.Text == "TaxFree")
                {
                    dt.Rows.Clear();
                    // The placeholder needs the AM_AccName and AM_AccId columns from the query's
                    // table. If that table also has AD_TaxPer, the placeholder leaves it DBNull,
                    // which cmbTax1_SelectedIndexChanged writes to the grid as an empty string.
                    dt.Rows.Add();
                    dt.Rows[0]["AM_AccName"] = "---";
                    dt.Rows[0]["AM_AccId"] = "0";
                    cmbTax1.DisplayMember = "AM_AccName";
                    cmbTax1.ValueMember = "AM_AccId";
                    cmbTax1.DataSource = dt;
                }
                else
                {
                    if (dt.Rows.Count > 0)
                    {
                        cmbTax1.DisplayMember = "AM_AccName";
                        cmbTax1.ValueMember = "AM_AccId";
                        cmbTax1.DataSource = dt;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the accounts for the second tax slot. The condition is the reverse of
        /// Fill_CmbTax1_1: real rows are bound only for "VAT", and any other tax type gets the
        /// one-row "---" placeholder.
        /// </summary>
        public void Fill_CmbTax2_2(long TaxTypeId, string VatType)
        {
            try
            {

                System.Data.DataTable dt = new System.Data.DataTable();
                Program.ObjAccountDL.ReadTax2Acc_DataTable(TaxTypeId, VatType, ref dt);
                if (cmbtaxtype.Text == "VAT")
                {
                    if (dt.Rows.Count > 0)
                    {
                        cmbTax2.DisplayMember = "AM_AccName";
                        cmbTax2.ValueMember = "AM_AccId";
                        cmbTax2.DataSource = dt;
                    }
                }
                else
                {
                    dt.Rows.Clear();
                    dt.Rows.Add();
                    dt.Rows[0]["AM_AccName"] = "---";
                    dt.Rows[0]["AM_AccId"] = "0";
                    cmbTax2.DisplayMember = "AM_AccName";
                    cmbTax2.ValueMember = "AM_AccId";
                    cmbTax2.DataSource = dt;
                }
                // Selects the first entry whenever rows exist, including the placeholder.
                if (dt.Rows.Count > 0)
                {
                    cmbTax2.Text = cmbTax2.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the second tax slot for the chosen first-slot account, with VAT type "O". It
        /// then writes the account name into column 3 and its percent into column 34 of row Count −
        /// 14. The placeholder's "0" id parses to 0.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int taxId = 0;
            System.Data.DataRowView drv = (System.Data.DataRowView)cmbTax1.SelectedItem;
            System.Data.DataRow dr = drv.Row;

            taxId = int.Parse(cmbTax1.SelectedValue.ToString());
            string VatTypeO = "O";
            Fill_CmbTax2_2(taxId, VatTypeO);

            if (cmbTax1.Text != null)
            {
                // The target row is a fixed distance from the end of the grid. In a 20-row grid
                // this is row 6, and the second tax slot writes row 7. With fewer than 14 rows the
                // index is negative and the write throws; this handler has no catch.
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = cmbTax1.Text;
                dataGridView1[34, dataGridView1.Rows.Count - 14].Value = dr["AD_TaxPer"].ToString();
            }
        }
        /// <summary>
        /// Writes the second tax account's name and percent into row Count − 13, the row just below
        /// the one used for the first tax slot.
        /// </summary>
        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            System.Data.DataRowView drv = (System.Data.DataRowView)cmbTax2.SelectedItem;
            System.Data.DataRow dr = drv.Row;
            if (cmbTax2.Text != null)
            {
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = cmbTax2.Text;
                dataGridView1[34, dataGridView1.Rows.Count - 13].Value = dr["AD_TaxPer"].ToString();
            }
        }
        #endregion

        private void label15_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the Description list from keyword group 51 and copies the chosen text into
        /// txtItemRemarks. This handler has no try/catch, so a null SelItem throws out of it. There
        /// is no restore step.
        /// </summary>
        private void txtItemRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            AmisysItem aitem;    
            frmList frmlst = new frmList();
            frmlst.strKeyCode = "Description";
            frmlst.Text = "Description";
            frmlst.intKeyNo = 51;
            if (e.KeyValue >= 65 && e.KeyValue <= 90)
            {
                frmlst.InputText = e.KeyCode.ToString();
            }
            List<Keyword> lst = new List<Keyword>();
            lst = Program.ObjKeywordDL.FillList(51);
            List<AmisysItem> newList = new List<AmisysItem>();
            for (int i = 0; i < lst.Count; i++)
            {
                newList.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
            }
            frmlst.Myitems = newList;
            frmlst.X_Axis = (gbWork.Location.X + 250);
            frmlst.Y_Axis = (gbWork.Location.Y + 100);
            frmlst.W_Width = 300;
            frmlst.H_Height = 350;
            frmlst.ShowDialog();
            aitem = frmlst.SelItem;
            frmlst.Dispose();
            txtItemRemarks.Text = aitem.Text;
            // The TAB moves focus off txtItemRemarks, so the box's Leave event follows each
            // selection.
            SendKeys.Send("{TAB}");
        }
    }
}

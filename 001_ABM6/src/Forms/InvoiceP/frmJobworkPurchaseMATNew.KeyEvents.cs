/*
 * Handles the keyboard, focus and selection events of a jobwork purchase entry form. Popup lists
 * for items, suppliers, transport and delivery places are placed on screen and filled from the
 * keyword, item and account data layers, and the chosen entry is written back into the matching
 * text box. The grid events make the grid read-only except in column 34, and attach a free-text or
 * digit key filter to the editing control. Picking a sales account fills the prefix, which
 * together with Suffix gives the next invoice number. Activation adds the columns and clears the
 * controls once, then sets focus and styling on every activation; closing resets the shared
 * selection ids and replaces the global form instance.
 */
using Weldano;
using ABM6_Account;
using ABM6_Item;
using ClassLibrary1;
using ABM6_Invoice.DataLayer;
using ABM6_Reference;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseMATNew : Form
    {
        #region AlstItem property
        /// <summary>
        /// Places the item list relative to the work group box and sets which group and company it
        /// searches. The filter flag is read from the "Common" section's "ItemFilter" key of the
        /// company INI file, with "false" when the key is missing. If cmbGroup has no selection,
        /// the cast fails after the position is already set, and the catch reports it.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 150;
                alstItem.Y_Axis = gbWork.Location.Y + 280;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                // Every handler reports failures the same way: the text "Err ~ form ~ method() :
                // message Source : source" is shown in a message box and then written to the
                // exception log.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region DataGridView1 Events
        /// <summary>
        /// ReadOnly is switched for the whole grid, not the single cell. The grid is editable only
        /// when the current cell is in column 34, is not in the last row, and its column 10 holds
        /// something other than "I". With 10 rows, row 3 in column 34 with "P" in column 10 is
        /// editable, while row 9 is locked. A null in column 10 makes ToString throw, and the grid
        /// keeps its previous state.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dgrCurCell = this.dataGridView1.CurrentCell;
                int rClmt = this.dataGridView1.Rows.Count;
                int clmn = dgrCurCell.ColumnIndex;
                int rows = dgrCurCell.RowIndex;

                if (clmn != 34 || rows == rClmt - 1 || dataGridView1[10, rows].Value.ToString() == "I")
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Transport Events
        /// <summary>
        /// Any key opens a modal list of keyword group 12. The text held before the key is kept in
        /// l so it can be restored if nothing is chosen.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string l = txtTransport.Text.ToString();
                AmisysItem mysupp;
                ABM_6.MDI.frmList frmlist = new ABM_6.MDI.frmList();
                frmlist.strKeyCode = "Transport";
                frmlist.intKeyNo = 12;

                // Letter keys A–Z arrive as KeyValue 65–90 and seed the list's search. Pressing T
                // gives 84, so InputText is "T"; digits and other keys open the list unfiltered.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> myItemsKey = new List<ABM6_Item.Keyword>();
                myItemsKey = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < myItemsKey.Count; i++)
                {
                    Myitems.Add(new AmisysItem(myItemsKey[i].KeyValue__Z_KeyValue, myItemsKey[i].GrpNo__Z_GrpNo));
                }
                frmlist.Myitems = Myitems;

                frmlist.X_Axis = txtTransport.Location.X + 20;
                frmlist.Y_Axis = txtTransport.Location.Y;
                frmlist.W_Width = 320;
                frmlist.H_Height = 350;
                // Tells the list whether it was opened by Enter rather than by typing.
                if (e.KeyCode == Keys.Return)
                    frmlist.EnterKeyPressed = true;
                else
                    frmlist.EnterKeyPressed = false;
                // ShowDialog blocks until the list closes, so SelItem below is read only after the
                // user has chosen.
                frmlist.ShowDialog();
                mysupp = frmlist.SelItem;
                // If SelItem is null, .Text throws. The catch reports it and the TAB and restore
                // steps below are skipped.
                txtTransport.Text = mysupp.Text;

                // Moves focus to the next control once a transport is taken.
                System.Windows.Forms.SendKeys.Send("{TAB}");
                // An empty choice puts back the text the box held before the key press.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = l.ToString();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Change for ALst
        /// <summary>
        /// Loads the item whose id the list has selected. The rate box is overwritten only when
        /// sale rate 1 is non-zero, so an item with a zero rate leaves the previous rate in place.
        /// A SelId that is not a number makes long.Parse throw, and the catch reports it.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                ABM6_Item.Item baseItem = new ABM6_Item.Item();
                baseItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                if (baseItem.SaleRate1__IM_SRate1 != 0)
                {
                    txtRate.Text = baseItem.SaleRate1__IM_SRate1.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Activated
        /// <summary>
        /// Set on the first Activated event and kept for the rest of this instance's life.
        /// FormClosed creates a new instance, so the next opening runs AddColumns and
        /// Clear_Controls again.
        /// </summary>
        private bool blnFirstActivationDone = false;

        private void frmJobworkPurchaseMATNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                // The theme and the user-rights state are applied on every activation, not only
                // the first.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                this.CancelButton = btnCancel;
                // Activated fires every time the form regains focus; columns are added and the
                // controls cleared only on the first activation.
                if (!blnFirstActivationDone)
                {
                    blnFirstActivationDone = true;
                    AddColumns();
                    Clear_Controls();
                }
                // A new entry starts at the customer field, under the process (Suffix) of its
                // list, by which it is numbered and listed; any other mode starts at the LR
                // number.
                if (SaveFlag == "New")
                {
                    txtSuffix.Text = Suffix;
                    alstCustomer.Focus();
                }
                else
                {
                    txtLrNo.Focus();
                }
                // On every activation txtTotal and txtP are made editable and drawn in bold maroon
                // Calibri 10, overriding their designer settings.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;

                txtTotal.ForeColor = System.Drawing.Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);

                txtTotal.TextAlign = HorizontalAlignment.Right;

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// Selecting the whole text on entry lets a typed quantity replace the old one instead of
        /// adding to it.
        /// </summary>
        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtMeterQty.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        /// <summary>
        /// The selected account's first contact-person field is used as the invoice prefix. The
        /// prefix and Suffix give the next number through GetInvNo; the number is parsed back to an
        /// int and turned into the displayed invoice number by GetInvoiceNumber. If that text is
        /// not numeric, Convert.ToInt32 throws after txtInvNo is already set, so txtInvoiceNo keeps
        /// its old value.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int selid = int.Parse(((AmisysItem)this.cmbsales.SelectedItem).Value.ToString());
                ABM6_Account.AccountDetail Account = new ABM6_Account.AccountDetail();
                Account = ObjPurchaseDL.Read(selid);
                txtPrefix.Text = Account.ContactPerson1__AD_CtPerson1;
                string v1 = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(v1, Suffix.ToString()));
                int invNo = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(invNo);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Works like the transport list but uses keyword group 11 and is placed relative to
        /// gbWork. It passes no Enter flag, sends no TAB, and does not restore the earlier text
        /// when nothing is chosen.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem myEmprole;
                ABM_6.MDI.frmList frmlist = new ABM_6.MDI.frmList();
                frmlist.strKeyCode = "DeliveryAt";
                frmlist.intKeyNo = 11;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> myItemsKey = new List<ABM6_Item.Keyword>();
                myItemsKey = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < myItemsKey.Count; i++)
                {
                    Myitems.Add(new AmisysItem(myItemsKey[i].KeyValue__Z_KeyValue, myItemsKey[i].GrpNo__Z_GrpNo));
                }
                frmlist.Myitems = Myitems;

                frmlist.X_Axis = gbWork.Location.X + 650;
                frmlist.Y_Axis = gbWork.Location.Y + 18;
                frmlist.W_Width = 300;
                frmlist.H_Height = 350;
                frmlist.ShowDialog();
                myEmprole = frmlist.SelItem;
                txtDeliveryAt.Text = myEmprole.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        /// <summary>
        /// The supplier-group accounts are fetched again each time the list is shown, so accounts
        /// added elsewhere appear at once.
        /// </summary>
        private void alstSupp_ShowList()
        {
            try
            {
                alstSupp.X_Axis = gbWork.Location.X + 650;
                alstSupp.Y_Axis = gbWork.Location.Y + 70;
                alstSupp.W_Width = 300;
                alstSupp.H_Height = 350;
                alstSupp.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplier.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the chosen TDS item's Text2 into column 34 of the row 28 rows above the end of
        /// the grid. With 40 rows that is row 12. With fewer than 28 rows the index is negative and
        /// the assignment throws, which the catch reports.
        /// </summary>
        private void cmbTDS_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string num = ((AmisysItem)this.cmbTDS.SelectedItem).Text2.ToString();
                blnGridChanged = false;
                int TDSrow = dataGridView1.Rows.Count - 28;
                blnGridChanged = true;
                dataGridView1[34, TDSrow].Value = num;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The challan and LR dates follow the invoice date on every change. Setting those dates
        /// afterwards does not feed back into dtpDate.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the key filter on the editing control each time a cell goes into edit mode. Column
        /// 3 takes any key, column 34 takes only invoice-style digits, and other columns get no
        /// filter.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell dgrCurCell = this.dataGridView1.CurrentCell;
                int rClmt = this.dataGridView1.Rows.Count;
                int clmn = dgrCurCell.ColumnIndex;
                int rows = dgrCurCell.RowIndex;

                // Removing a handler that was never attached does nothing, so both removals are
                // harmless on a new editing control.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                if (clmn == 34 || rows == rClmt - 1 || dataGridView1[10, rows].Value.ToString() != "I")
                {

                    if (clmn == 3)
                    {
                        // Each time an editing control is shown another KeyPress handler is added;
                        // those a reused editing control carries are removed above first.
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (clmn == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                // Only the digits '0'–'9' (48–57) and backspace (8) get through; every other key
                // is marked handled and dropped.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same digits-and-backspace filter as the payment-days box, but without a try
        /// block.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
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

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        #region FormClose Events
        /// <summary>
        /// The shared customer, item, supplier and agent ids are reset so the next form does not
        /// start with this form's selections.
        /// </summary>
        private void frmJobworkPurchaseMATNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // The global slot gets a fresh instance, so the next opening starts with
            // blnFirstActivationDone false.
            Program.frmZJobworkPurchaseNew = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATNew();
        }
        #endregion

        /// <summary>
        /// Frees the designer's component container when it exists and always passes the call on to
        /// Form.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

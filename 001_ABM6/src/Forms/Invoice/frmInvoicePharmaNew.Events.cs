/*
 * Event handlers for an invoice-entry form that drive its grid, its pickers and its tax and batch
 * fields. Choosing a tax type, invoice type, sales account and tax combos fills the dependent
 * combos in turn and writes tax names into fixed rows of dataGridView1. Choosing an item group,
 * item and batch loads rates, tax percentages, stock, packing and expiry into the entry boxes, and
 * setting a rate or discount recalculates through CalculateTransactionAmt. Keyword text boxes open
 * a modal frmList picker fed from the keyword table and copy back its choice. Every handler
 * catches its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;

using Weldano;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Item;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoicePharmaNew : Form
    {
        public void Fill_SequenceNo()
        {
            try
            {
                long Row = dataGridView1.Rows.Count;
                for (int k = 0; k < Row; k++)
                {
                    if (dataGridView1[10, k].Value.ToString() == "I")
                    {
                        dataGridView1[0, k].Value = k;
                    }
                }
            }
            catch (Exception Ex)
            {
                // The message carries the form name, the current method name found by reflection,
                // and the exception's message and source; it is shown to the user and then passed
                // to the exception log, and the handler returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Renumbers column 0 once the user has removed a row, so the remaining flagged rows again
        /// carry their current indexes.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Puts keyboard focus on the item list box.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Passes txtQty, not the sender, by ref to KeyPressValidation, which then receives this
        /// key event.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtQty, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Selecting all text on entry lets the first keystroke replace the old value instead of
        /// appending to it.
        /// </summary>
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Entering txtRemarks selects the text of txtItemRemarks, a different box from the one
        /// that raised the event.
        /// </summary>
        private void txtRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Turns Enter into Tab, so Enter moves focus to the next control in tab order. A form gets
        /// key presses from its child controls only when KeyPreview is set. e.Handled is not set,
        /// so the Enter character still reaches the focused control.
        /// </summary>
        private void frmInvoicePharmaNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");

                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same Enter-to-Tab move as the form handler, raised by the customer list itself.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Places the item list relative to the group box, then loads the items of the group chosen
        /// in cmbGroup. If cmbGroup has no selection, the cast yields null and reading Value throws
        /// into the catch.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {

                alstItem.X_Axis = gbContainer.Location.X + 90;
                alstItem.Y_Axis = gbContainer.Location.Y + 160;
                alstItem.W_Width = 300;
                alstItem.H_Height = 400;
                ABM6_Item.Item oItem = new ABM6_Item.Item();
                AmisysItem myitem = (AmisysItem)cmbGroup.SelectedItem;
                oItem.GroupNo__IM_GrpNo = Convert.ToInt32(myitem.Value);

                List<ABM6_Item.Item> lst = new List<ABM6_Item.Item>();
                // The "I" argument is passed straight to comboItem; the empty list created on the
                // line above is replaced by the one returned here.
                lst = Program.ObjItemDL.comboItem(oItem.GroupNo__IM_GrpNo, "I");

                List<AmisysItem> myitems = new List<AmisysItem>();
                // With no items the method warns, sends focus back to the group combo and returns
                // before Items is assigned, so the list keeps whatever it showed before.
                if (lst.Count == 0)
                {
                    MessageBox.Show("Sorry No Item Present...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                for (int k = 0; k < lst.Count; k++)
                {

                    // Each entry pairs the item name as display text with the item id as value;
                    // the id is converted to int, so ids above Int32.MaxValue throw.
                    myitems.Add(new AmisysItem(lst[k].Name__IM_ItemName, Convert.ToInt32(lst[k].Id__IM_ItemId)));
                }

                alstItem.Items = myitems;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the grid's ReadOnly for the whole grid each time a cell is entered, so at most one
        /// kind of cell becomes editable. With 10 rows, entering column 39 of row 4 whose column 10
        /// is "X" makes the grid editable, while the same column on row 9 (the last row) or on a
        /// row flagged "I" makes it read-only again.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = dataGridView1.CurrentCell;
                int row = dataGridView1.Rows.Count;
                int ColIndex = oCell.ColumnIndex;
                int RowIndex = oCell.RowIndex;

                // Column 10 is read only when the first two tests pass, because && stops early; on
                // that path a null column 10 value throws into the catch.
                if ((ColIndex == 39 && RowIndex != (row - 1)) && dataGridView1[10, RowIndex].Value.ToString() != "I")
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every key press in the transport box opens the keyword picker for keyword group 12, so
        /// even navigation keys bring up the dialog.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                {

                    // The current text is saved so it can be put back if the picker returns an
                    // empty choice.
                    string oldval = txtTransport.Text.ToString();
                    AmisysItem mList;

                    ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                    frm.strKeyCode = "Transport";
                    frm.intKeyNo = 12;
                    // Key values 65 to 90 are the letters A to Z; for those the key name, such as
                    // "A", is handed to the picker as starting text, while digits and other keys
                    // start it empty.
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                        frm.InputText = e.KeyCode.ToString();

                    List<Keyword> lst = new List<Keyword>();
                    lst = Program.ObjKeywordDL.FillList(12);
                    List<AmisysItem> myitems = new List<AmisysItem>();

                    for (int k = 0; k < lst.Count; k++)
                    {
                        // Each keyword becomes a picker entry with its keyword text for display
                        // and its group number as value.
                        myitems.Add(new AmisysItem(lst[k].KeyValue__Z_KeyValue, lst[k].GrpNo__Z_GrpNo));
                    }

                    frm.Myitems = myitems;

                    frm.X_Axis = gbContainer.Location.X + 365;
                    frm.Y_Axis = gbContainer.Location.Y + 60;
                    frm.W_Width = 320; ;
                    frm.H_Height = 350;
                    // Tells the picker whether it was opened by Return rather than by a typed key.
                    if (e.KeyCode == Keys.Return)
                        frm.EnterKeyPressed = true;
                    else
                        frm.EnterKeyPressed = false;

                    // ShowDialog blocks until the picker closes, so SelItem is read only after the
                    // user has chosen. A null SelItem throws on .Text into the catch before the
                    // Tab is sent.
                    frm.ShowDialog();
                    mList = frm.SelItem;
                    txtTransport.Text = mList.Text;
                    // SendKeys only queues the Tab, so the restore below still applies to
                    // txtTransport before focus moves on.
                    SendKeys.Send("{TAB}");

                    // An empty choice would wipe the box, so the text saved before opening the
                    // picker is put back.
                    if (txtTransport.Text.Length == 0)
                    {
                        txtTransport.Text = oldval.ToString();


                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        
        /// <summary>
        /// The selected id is stored in the global SelectedItemId before the test, so an id of 0
        /// still replaces the previous global value even though nothing else is loaded.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item oItem = new ABM6_Item.Item();
                    oItem = Program.ObjItemDL.ReadItem(Int64.Parse(alstItem.SelId.ToString()));

                    // A sale rate of 0 leaves txtRate as it was. Any other rate replaces it and
                    // fires txtRate_TextChanged, which recalculates the line amount.
                    if (oItem.SaleRate1__IM_SRate1 != 0)
                    {
                        txtRate.Text = oItem.SaleRate1__IM_SRate1.ToString();
                    }
                    // Round-trips SelId through a string to get an int; an id beyond the int range
                    // throws here after the rate has already been set.
                    SelectedItemId = int.Parse(alstItem.SelId.ToString());
                    txtVatPer.Text = oItem.Vat__IM_Vat.ToString();
                    txtAddTaxper.Text = oItem.AddTax__IM_AddTax.ToString();
                    // Loads the batches of the chosen item into the batch combo only after the tax
                    // percentages are set.
                    Fill_ComboBatch(SelectedItemId);
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region alstHaste_ShowList
        /// <summary>
        /// Shows the account list at fixed screen coordinates, filled with the accounts of the
        /// global group GrpHaste, then moves focus to the group combo.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = 600;
                alstHaste.Y_Axis = 250;
                alstHaste.W_Width = 375;
                alstHaste.H_Height = 350;

                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
                
                
                cmbGroup.Focus();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// Opens the keyword picker for keyword group 15 on any key, positioned from
        /// txtTranRemarks, using the same letter seeding and Return flag as the transport picker.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem mList;

                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "Design No";
                frm.intKeyNo = 15;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    frm.InputText = e.KeyCode.ToString();


                List<Keyword> lst = new List<Keyword>();
                lst = Program.ObjKeywordDL.FillList(15);
                List<AmisysItem> myitems = new List<AmisysItem>();

                for (int k = 0; k < lst.Count; k++)
                {
                    myitems.Add(new AmisysItem(lst[k].KeyValue__Z_KeyValue, lst[k].GrpNo__Z_GrpNo));
                }

                frm.Myitems = myitems;

                frm.X_Axis = txtTranRemarks.Location.X+20;
                frm.Y_Axis = txtTranRemarks.Location.Y;
                frm.W_Width = 320; ;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;

                frm.ShowDialog();
                mList = frm.SelItem;
               
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fill_CmbInvType runs first, so the invoice type combo is rebuilt for the new tax type
        /// before the labels and boxes are set. The tests compare the combo text exactly and are
        /// case-sensitive.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_CmbInvType();
                // CST opens only the percentage box and keeps the additional tax box read-only;
                // VAT opens both; any other text locks both and keeps VAT labels. Every branch
                // clears both boxes, so a tax type change always drops previously loaded
                // percentages.
                if (cmbtaxtype.Text == "CST")
                {
                    lblVatPer.Text = "CST " + Environment.NewLine + " %";
                    lblVatAmt.Text = "CST " + Environment.NewLine + " Amt";
                    txtVatPer.ReadOnly = false;
                    txtAddTaxper.ReadOnly = true;
                    txtAddTaxper.Text = "";
                    txtVatPer.Text = "";
                }
                else if (cmbtaxtype.Text == "VAT")
                {
                    lblVatPer.Text = "VAT " + Environment.NewLine + " %";
                    lblVatAmt.Text = "VAT " + Environment.NewLine + " Amt";
                    txtVatPer.ReadOnly = false;
                    txtAddTaxper.ReadOnly = false;
                    txtAddTaxper.Text = "";
                    txtVatPer.Text = "";
                }
                else
                {
                    lblVatPer.Text = "VAT " + Environment.NewLine + " %";
                    lblVatAmt.Text = "VAT " + Environment.NewLine + " Amt";
                    txtVatPer.ReadOnly = true;
                    txtAddTaxper.ReadOnly = true;
                    txtAddTaxper.Text = "";
                    txtVatPer.Text = "";
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// The sales account's code drives a chain of lookups, and the order matters: the prefix
        /// goes into txtPrefix first, because the next lookup reads its invoice type from that
        /// text.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int Acode = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());

                AccountDetail oAccountDetail = new AccountDetail();
                oAccountDetail = Program.ObjInvoiceDL.Read(Acode);
                txtPrefix.Text = oAccountDetail.ContactPerson1__AD_CtPerson1;

                string invType = txtPrefix.Text;

                // The returned number goes through the text box and back through Convert.ToInt32,
                // so a result that is not an integer throws here and leaves txtInvoiceNo and
                // txtChallanNo unchanged.
                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(invType));
                int id = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(id);
                // The challan number is set to the same value as the invoice number.
                txtChallanNo.Text = txtInvoiceNo.Text.ToString();
                
                // Value2 and Value3 of the selected sales entry carry the first tax id and rate
                // passed to Fill_CmbTax1.
                int Tax1 = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value2.ToString());
                double Taxrate1 = ((AmisysItem)cmbSales.SelectedItem).Value3;

                string a;
                // Fill_CmbTax1 receives "O" when the tax type text is exactly "VAT" and "-" for
                // every other type, CST included.
                if (cmbtaxtype.Text == "VAT")
                {
                    a = "O";
                }
                else
                {
                    a = "-";
                }
                Fill_CmbTax1(Tax1, Taxrate1, a);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Both the tax type and invoice type combos must have a selection; if either is empty the
        /// cast gives null and reading Value throws into the catch, so the sales combo is not
        /// refilled.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int tcode = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                int invtype = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                fill_comboSales(tcode, invtype);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the second tax combo for the chosen tax id with mode "O" before copying this
        /// combo's text into the grid.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int cstaxid = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                string todo = "O";

                Fill_CmbTax2(cstaxid, todo);

                if (cmbTax1.Text != null)
                {
                    // Writes into column 3 of the row 14 from the end, counted from Rows.Count:
                    // with 20 rows that is row 6. With fewer than 14 rows the index is negative
                    // and the assignment throws into the catch.
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                if (cmbTax2.Text != null)
                {
                    // Targets the row 13 from the end, one below the row used by cmbTax1: with 20
                    // rows that is row 7. A null SelectedItem throws on .Text into the catch.
                    dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label15_Click(object sender, EventArgs e)
        {

        }

        private void txtP_TextChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void label13_Click(object sender, EventArgs e)
        {

        }

        private void label24_Click(object sender, EventArgs e)
        {

        }

        private void alstHaste_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the keyword picker for keyword group 11 on any key press. Unlike the transport
        /// picker it sets no Return flag, sends no Tab and keeps no old value, so an empty choice
        /// clears txtDeliveryAt.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                {

                    AmisysItem mList;

                    ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                    frm.strKeyCode = "DeliveryAt";
                    frm.intKeyNo = 11;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                        frm.InputText = e.KeyCode.ToString();


                    List<Keyword> lst = new List<Keyword>();
                    lst = Program.ObjKeywordDL.FillList(11);
                    List<AmisysItem> myitems = new List<AmisysItem>();

                    for (int k = 0; k < lst.Count; k++)
                    {
                        myitems.Add(new AmisysItem(lst[k].KeyValue__Z_KeyValue, lst[k].GrpNo__Z_GrpNo));
                    }

                    frm.Myitems = myitems;

                    // Positioned from the group box's location with fixed offsets, like the
                    // transport picker.
                    frm.X_Axis = gbContainer.Location.X +  640;
                    frm.Y_Axis = gbContainer.Location.Y + 65;
                    frm.W_Width = 320; ;
                    frm.H_Height = 350;
                    frm.ShowDialog();
                    mList = frm.SelItem;
                    // A null SelItem throws here into the catch, leaving the box unchanged.
                    txtDeliveryAt.Text = mList.Text;
                }


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label23_Click(object sender, EventArgs e)
        {

        }

        private void txtItemRemarks_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The free quantity, discount percent, net amount, total rate, VAT percent and VAT amount
        /// handlers below each pass their own text box by ref to KeyPressValidation with the
        /// current key event.
        /// </summary>
        private void txtFreeQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtFreeQty, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        private void TxtDiscPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref TxtDiscPer, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This validates key presses against the discount amount box.
        /// </summary>
        private void txtDiscAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtDiscAmt, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNetAt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtNetAt, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates on every text change, including each typed character and values set by
        /// code.
        /// </summary>
        private void TxtDiscPer_TextChanged(object sender, EventArgs e)
        {
            try
            {
                CalculateTransactionAmt();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fires when the rate is set by item or batch selection as well as by typing, so those
        /// selections also update the transaction amount.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            try
            {
                CalculateTransactionAmt();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clears the item choice and every field loaded from a batch, so values from the previous
        /// group's item do not stay on screen. The expiry date goes back to now; txtRate, txtstock
        /// and the tax percentages are not cleared here.
        /// </summary>
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstItem.SelId = 0;
                alstItem.SelText = "";
                cmbbatch.Items.Clear();
                txtPacking.Text = "";
                dtpExpdate.Value = DateTime.Now;
                txtptr.Text = "";
                txtpts.Text = "";
                txtmrp.Text = "";
                txtNetAt.Text = "";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the new-batch dialog for the currently selected item with flag "T", then reloads
        /// the batch combo for that item so a batch added in the dialog is listed. This runs even
        /// when SelId is 0.
        /// </summary>
        private void btnaddnewBatch_Click(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Item.BatchNew frm = new ABM_6.Forms.Item.BatchNew();
                frm.PItemId = alstItem.SelId;
                frm.PFlag = "T";
                frm.ShowDialog();
                Fill_ComboBatch(alstItem.SelId);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The batch's value is the code used both for the opening stock summary and for reading
        /// the batch record with mode "P".
        /// </summary>
        private void cmbbatch_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                AmisysItem amItem = (AmisysItem)cmbbatch.SelectedItem;
                ABM6_Item.Item oItem = new ABM6_Item.Item();
                long code = amItem.Value;
                txtstock.Text = Program.ObjItemDL.GetOpeningStockSummary(code).ToString();
                oItem = Program.ObjItemDL.ReadItemNew(Int64.Parse(code.ToString()), "P");
                txtPacking.Text = oItem.Packing__IM_Packing.ToString();
                // txtmrp, txtpts and txtptr are filled from purchase rates 4, 2 and 3 of the batch
                // record.
                txtmrp.Text = oItem.PurchaseRate4__IM_PRate4.ToString();
                txtpts.Text = oItem.PurchaseRate2__IM_PRate2.ToString();
                txtptr.Text = oItem.PurchaseRate3__IM_PRate3.ToString();
                // The expiry is converted through its string form; text that Convert.ToDateTime
                // cannot parse throws into the catch and skips the rate lines below, leaving
                // txtRate and txtNetAt as they were.
                dtpExpdate.Value = Convert.ToDateTime(oItem.ExpDate__IM_ExpDate.ToString());
                // txtRate and txtNetAt both get the batch's first sale rate; setting txtRate fires
                // txtRate_TextChanged and recalculates the amount.
                txtRate.Text = oItem.SaleRate1__IM_SRate1.ToString();
                txtNetAt.Text = oItem.SaleRate1__IM_SRate1.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTotalRate1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtTotalRate1, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTotalRate2_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtTotalRate2, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtVatPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtVatPer, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtVatAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtVatAmt, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}

/*
 * Runs the events of a jobwork purchase entry form. Popup lists for item, supplier, transport and
 * delivery place fill text boxes from keyword or account data. The sales combo fills the prefix
 * and invoice numbers, and the grid handlers decide which cells can be edited and which key filter
 * applies. Every try block here catches any exception, builds a message from the form name, method
 * name, exception message and source, shows it and writes it to the exception log, so no failure
 * reaches the caller. Activation rebuilds the grid and resets the controls, and closing clears the
 * shared selection ids and stores a fresh form instance.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseNewkITY : Form
    {
        /// <summary>
        /// Sets up the item popup just before it opens: it is placed relative to the gbWork group
        /// box and limited to the group chosen in cmbGroup, and SearchFlag comes from the
        /// ItemFilter key in the company INI file, defaulting to "false" when the key is absent.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 150;
                alstItem.Y_Axis = gbWork.Location.Y + 280;
                // Throws when no group is selected, because the cast of a null SelectedItem gives
                // null; the catch block then reports it and the list opens without a group filter
                // being set.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception exceptionText)
            {
                // Message layout: "Err ~ <form> ~  <method>()  :   <message> Source : <source>";
                // it is stored in LogMessage, shown to the user, then written to the exception
                // log, and the method returns normally.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exceptionText.Message + " Source : " + exceptionText.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Makes the whole grid read-only on every cell entry, unless the cell is in column 34, is
        /// not in the last row, and column 10 of that row does not hold "I"; only then is editing
        /// switched back on.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell currentCell = dataGridView1.CurrentCell;
                int num = dataGridView1.Rows.Count;
                int columnIndex = currentCell.ColumnIndex;
                int rowIndex = currentCell.RowIndex;
                // Example: entering column 34 on row 2 of a 5-row grid whose column 10 holds "S"
                // enables editing; the same cell on row 4, the last row, stays read-only. A null
                // in column 10 throws here and falls to the catch block.
                if (columnIndex != 34 || rowIndex == num - 1 || dataGridView1[10, rowIndex].Value.ToString() == "I")
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception exceptionText)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exceptionText.Message + " Source : " + exceptionText.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a modal keyword picker (keyword list 12) on any key press in the transport box and
        /// writes the chosen text back, keeping the previous text when the picker returns an empty
        /// choice.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Keeps the text from before the picker opens, so it can be put back if nothing is
                // chosen.
                string Id = txtTransport.Text.ToString();
                MDI.frmList frmList = new MDI.frmList();
                frmList.strKeyCode = "Transport";
                frmList.intKeyNo = 12;
                // Key values 65 to 90 are the letter keys A to Z; the pressed letter is passed on
                // as the picker's starting search text, so typing "R" opens the list already
                // filtered by "R".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> Keyword = new List<ABM6_Item.Keyword>();
                Keyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> list = new List<AmisysItem>();
                for (int i = 0; i < Keyword.Count; i++)
                {
                    // Each keyword becomes one list entry built from its key value and group
                    // number.
                    list.Add(new AmisysItem(Keyword[i].KeyValue__Z_KeyValue, Keyword[i].GrpNo__Z_GrpNo));
                }
                frmList.Myitems = list;
                frmList.X_Axis = txtTransport.Location.X + 20;
                frmList.Y_Axis = txtTransport.Location.Y;
                frmList.W_Width = 320;
                frmList.H_Height = 350;
                // Tells the picker whether it was opened with Enter rather than a letter or
                // another key.
                if (e.KeyCode == Keys.Return)
                    frmList.EnterKeyPressed = true;
                else
                    frmList.EnterKeyPressed = false;
                frmList.ShowDialog();
                // If the picker sets no selection, SelItem is null and reading its Text throws
                // into the catch block, which skips both the Tab and the restore below.
                AmisysItem weldanoItem = frmList.SelItem;
                txtTransport.Text = weldanoItem.Text;
                // The Tab is queued before the empty check, so focus moves to the next control
                // even when the old text is put back.
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = Id.ToString();
                }
            }
            catch (Exception exceptionText)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exceptionText.Message + " Source : " + exceptionText.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when an item is picked in the item list: the item is read by its selected id and
        /// its first sale rate goes into the rate box.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                ABM6_Item.Item iT = new ABM6_Item.Item();
                // A SelId that does not parse as a long throws here and leaves the rate box
                // unchanged.
                iT = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                // A sale rate of exactly 0 is skipped, so the rate already in the box stays
                // instead of being replaced by zero.
                if (!(((ABM6_Item.baseItem)iT).SaleRate1__IM_SRate1 == 0.0))
                {
                    txtRate.Text = ((ABM6_Item.baseItem)iT).SaleRate1__IM_SRate1.ToString();
                }
            }
            catch (Exception exceptionText)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exceptionText.Message + " Source : " + exceptionText.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every activation of the form, not only the first, so each return to it applies
        /// the theme and user rights again and calls AddColumns and Clear_Controls before focus and
        /// styling are set.
        /// </summary>
        private void frmJobworkPurchaseNewkITY_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                CancelButton = btnCancel;
                AddColumns();
                Clear_Controls();
                // A new entry starts at the customer list; in any other SaveFlag state focus goes
                // to the LR number box.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    txtLrNo.Focus();
                }
                // The total and P boxes are made editable and styled in bold maroon Calibri 10
                // after Clear_Controls has run, so this look holds after each activation.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10f, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10f, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exceptionText)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exceptionText.Message + " Source : " + exceptionText.Source;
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
            catch (Exception exceptionText)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exceptionText.Message + " Source : " + exceptionText.Source;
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
        /// Fills the prefix from the chosen sales account and uses it to get the next invoice
        /// number and the formatted invoice number.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The combo value must be an integer account id; a non-numeric value or an empty
                // selection throws before any box changes.
                int AccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ABM6_Account.AccountDetail accountDetail = new ABM6_Account.AccountDetail();
                accountDetail = ObjPurchaseDL.Read(AccId);
                // The prefix is taken from the account's first contact person field as it stands,
                // and the numbering below depends on it.
                txtPrefix.Text = accountDetail.ContactPerson1__AD_CtPerson1;
                string prefix = txtPrefix.Text;
                // GetInvNo takes the prefix together with the form's Suffix value.
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(prefix, Suffix.ToString()));
                // The number is read back from the text box, so a result that does not convert to
                // an int stops here with txtInvNo filled but txtInvoiceNo unchanged.
                int invno = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(invno);
            }
            catch (Exception exceptionText)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exceptionText.Message + " Source : " + exceptionText.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like the transport picker but uses keyword list 11, places the popup relative to
        /// gbWork, and does not restore the old text or move focus afterwards.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                MDI.frmList frmList = new MDI.frmList();
                frmList.strKeyCode = "DeliveryAt";
                frmList.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> Keyword = new List<ABM6_Item.Keyword>();
                Keyword = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> list = new List<AmisysItem>();
                for (int i = 0; i < Keyword.Count; i++)
                {
                    list.Add(new AmisysItem(Keyword[i].KeyValue__Z_KeyValue, Keyword[i].GrpNo__Z_GrpNo));
                }
                frmList.Myitems = list;
                frmList.X_Axis = gbWork.Location.X + 650;
                frmList.Y_Axis = gbWork.Location.Y + 18;
                frmList.W_Width = 300;
                frmList.H_Height = 350;
                frmList.ShowDialog();
                AmisysItem weldanoItem = frmList.SelItem;
                // A picker closed with no selection gives a null SelItem, which throws here and
                // leaves the delivery text unchanged.
                txtDeliveryAt.Text = weldanoItem.Text;
            }
            catch (Exception exceptionText)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exceptionText.Message + " Source : " + exceptionText.Source;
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
        /// Sets up the supplier popup each time it opens, placed relative to gbWork and filled with
        /// the accounts of the supplier group number held in Program.oGlobal.GrpSupplier.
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
            catch (Exception exceptionText)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exceptionText.Message + " Source : " + exceptionText.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the Text2 value of the chosen TDS entry into column 34 of the row that sits 28
        /// rows above the end of the grid.
        /// </summary>
        private void cmbTDS_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string text = ((AmisysItem)cmbTDS.SelectedItem).Text2.ToString();

                // blnGridChanged is set back to true before the cell write, so whatever reads that
                // flag sees true when the value changes.
                blnGridChanged = false;
                // With fewer than 28 rows the index is negative and the cell access throws into
                // the catch block.
                int index = dataGridView1.Rows.Count - 28;
                blnGridChanged = true;
                dataGridView1[34, index].Value = text;
            }
            catch (Exception exceptionText)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exceptionText.Message + " Source : " + exceptionText.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Each change of the main date overwrites the challan and LR dates, so any date
                // picked there before must be set again afterwards.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
            }
            catch (Exception exceptionText)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exceptionText.Message + " Source : " + exceptionText.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds a key filter to the grid's editing control: AllowAll for column 3 and
        /// CheckKeyDigitForInvoice for column 34.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell currentCell = dataGridView1.CurrentCell;
                int num = dataGridView1.Rows.Count;
                int columnIndex = currentCell.ColumnIndex;
                int rowIndex = currentCell.RowIndex;
                // The filters are added when at least one of these holds: the cell is in column
                // 34, the row is the last one, or column 10 of the row does not hold "I".
                if (columnIndex == 34 || rowIndex == num - 1 || dataGridView1[10, rowIndex].Value.ToString() != "I")
                {
                    if (columnIndex == 3)
                    {
                        e.Control.KeyPress += AmiGridView.AllowAll;
                    }
                    else if (columnIndex == 34)
                    {
                        e.Control.KeyPress += AmiGridView.CheckKeyDigitForInvoice;
                    }
                }
            }
            catch (Exception exceptionText)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exceptionText.Message + " Source : " + exceptionText.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets only the digits 0 to 9 and backspace into the payment days box; for example '5' is
        /// accepted and 'a' or '.' is dropped by marking it handled.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception exceptionText)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exceptionText.Message + " Source : " + exceptionText.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same digit-and-backspace filter for the invoice number box, but with no try block.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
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

        /// <summary>
        /// Sends the damaged pieces box and the key to KeyPressValidation by reference, which
        /// decides whether the key is accepted.
        /// </summary>
        private void txtDamagedPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtDamagedPcs, e);
            }
            catch (Exception exceptionText)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exceptionText.Message + " Source : " + exceptionText.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends the faint box and the key to KeyPressValidation by reference in the same way.
        /// </summary>
        private void txtFaint_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtFaint, e);
            }
            catch (Exception exceptionText)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exceptionText.Message + " Source : " + exceptionText.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the customer, item, supplier and agent selection ids in Program.oGlobal to 0 and
        /// stores a new form instance, so the next opening starts with new state rather than
        /// reusing this closed form.
        /// </summary>
        private void frmJobworkPurchaseNewkITY_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZJobworkPurchaseNew = new frmJobworkPurchaseNewkITY();
        }
    }
}

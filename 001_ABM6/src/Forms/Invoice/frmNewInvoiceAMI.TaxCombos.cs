/*
 * Drives the invoice form's cascade of selection combos. Choosing a tax type refills the invoice
 * type list, and choosing an invoice type reloads the sales account combo from both selected
 * values. Choosing the first or second tax writes that tax's text and Value2 into grid rows
 * counted back from the end of dataGridView1. The file also copies the invoice date to the other
 * date pickers, opens a keyword picker for the brand box, and resets the shared selection ids in
 * Program.oGlobal when the form closes. Every handler except the close handler catches any
 * exception, shows it in a message box and writes it to the exception log.
 */
#region USING DIRECTIVES

using Weldano;
using CrystalDecisions.Shared;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM_6.MDI;
using MySql.Data.MySqlClient;
using ABM6_Invoice;
using ABM6_Account;
using ABM6_Item;
#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceAMI : Form
    {
        /// <summary>
        /// Reads the sales accounts for the global sales group filtered by the two ids, and adds
        /// one AmisysItem per account carrying its name, id, first contact person, tax type id as a
        /// double, "0" and tax percent.
        /// </summary>
        public void fill_comboSales(long SalesId1, int SalesId2)
        {
            try
            {
                // Clearing first means that an empty result leaves cmbSales with no entries.
                this.cmbSales.Items.Clear();
                // num is never changed, so the first account returned is always the one shown.
                int num = 0;
                List<ABM6_Account.Account> list = new List<ABM6_Account.Account>();
                list = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpSales.ToString(), SalesId1, (long)SalesId2);
                if (list.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        this.cmbSales.Items.Add(new AmisysItem(list[i].Name__AM_AccName.ToString(), list[i].Id__AM_AccId, list[i].AccDetails.ContactPerson1__AD_CtPerson1, (double)list[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", list[i].AccDetails.TaxPer__AD_TaxPer));
                    }
                    if (this.cmbSales.Items.Count > 0)
                    {
                        this.cmbSales.Text = this.cmbSales.Items[num].ToString();
                    }
                }
                else
                {
                    this.cmbTax1.Items.Clear();
                }
            }
            catch (Exception exception)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A new tax type refills the invoice type list.
                this.Fill_CmbInvType();
            }
            catch (Exception exception)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Both combos need a selection whose Value parses as an int; a null SelectedItem
                // or a non-numeric Value throws and ends in the catch below, so the sales list is
                // not reloaded.
                int value1 = int.Parse(((AmisysItem)this.cmbtaxtype.SelectedItem).Value.ToString());
                int value3 = int.Parse(((AmisysItem)this.cmbInvType.SelectedItem).Value.ToString());
                this.fill_comboSales(value1, value3);
            }
            catch (Exception exception)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int num = int.Parse(((AmisysItem)this.cmbTax1.SelectedItem).Value.ToString());
                string value = "O";
                // Refills the second tax list from the first tax's id, with "O" as the second
                // argument.
                this.Fill_CmbTax2(num, value);
                if (this.cmbTax1.Text != null)
                {
                    // The target row is a fixed offset from the grid's end: with 20 rows, the
                    // first tax goes to row 6 and the second tax to row 7. Column 3 gets the tax
                    // text and column 34 gets Value2. A grid with fewer than 14 rows gives a
                    // negative index, which throws.
                    this.dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value = ((AmisysItem)this.cmbTax1.SelectedItem).Text.ToString();
                    this.dataGridView1[34, this.dataGridView1.Rows.Count - 14].Value = ((AmisysItem)this.cmbTax1.SelectedItem).Value2.ToString();
                }
            }
            catch (Exception exception)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.cmbTax2.Text != null)
                {
                    // Writes one row below the first tax's row, into the same two columns.
                    this.dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value = ((AmisysItem)this.cmbTax2.SelectedItem).Text.ToString();
                    this.dataGridView1[34, this.dataGridView1.Rows.Count - 13].Value = ((AmisysItem)this.cmbTax2.SelectedItem).Value2.ToString();
                }
            }
            catch (Exception exception)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtOrderNo_TextChanged(object sender, EventArgs e)
        {
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Sets the challan, LR and order dates to the invoice date each time it changes.
                this.dtpChallanDate.Value = this.dtpDate.Value;
                this.dtpLrDate.Value = this.dtpDate.Value;
                this.dtpOrderDate.Value = this.dtpDate.Value;
            }
            catch (Exception exception)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtBrand_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Kept so that the previous brand can be restored if the picker returns an item
                // with empty text.
                string text = this.txtBrand.Text.ToString();
                AmisysItem weldanoItem;
                frmList frmList = new frmList();
                frmList.strKeyCode = "Brand";
                frmList.intKeyNo = 20L;
                // Key values 65 to 90 are the letters A to Z. Pressing B, for example, passes "B"
                // to the picker as its starting input; other keys open it with no input.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> list = new List<Keyword>();
                // Keyword group 20 holds the brand entries listed in the picker.
                list = Program.ObjKeywordDL.FillList(20L);
                List<AmisysItem> list2 = new List<AmisysItem>();
                for (int i = 0; i < list.Count; i++)
                {
                    list2.Add(new AmisysItem(list[i].KeyValue__Z_KeyValue, (long)list[i].GrpNo__Z_GrpNo));
                }
                frmList.Myitems = list2;
                // Places the picker at a fixed offset from the container group box.
                frmList.X_Axis = this.gbContainer.Location.X + 300;
                frmList.Y_Axis = this.gbContainer.Location.Y + 505;
                frmList.W_Width = 300;
                frmList.H_Height = 350;
                // Tells the picker whether it was opened by the Enter key.
                if (e.KeyCode == Keys.Return)
                    frmList.EnterKeyPressed = true;
                else
                    frmList.EnterKeyPressed = false;
                frmList.ShowDialog();
                // SelItem is read only after the modal dialog closes; if it is null, reading Text
                // throws and the brand text is left unchanged.
                weldanoItem = frmList.SelItem;
                this.txtBrand.Text = weldanoItem.Text;
                // Moves focus to the next control once a brand is chosen.
                System.Windows.Forms.SendKeys.Send("{TAB}");
                if (this.txtBrand.Text.Length == 0)
                {
                    this.txtBrand.Text = text.ToString();
                }
            }
            catch (Exception exception)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmNewInvoiceAMI_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the customer, item, supplier and agent ids so that the next form does not
            // start with stale selections.
            Program.oGlobal.SelectedCustomerId = 0L;
            Program.oGlobal.SelectedItemId = 0L;
            Program.oGlobal.SelectedSupplierId = 0L;
            Program.oGlobal.SelectedAgentId = 0L;
            // Replaces the shared instance with a new form, because this one has been closed.
            Program.frmZInvoiceNew = new frmNewInvoiceAMI();
        }
    }
}

/*
 * Event handlers for the jobwork purchase entry form. They place and fill pop-up pick lists, limit
 * what can be typed into text boxes and grid cells, and fill rate and invoice-number fields from
 * the data layers. The transport and delivery boxes open a modal frmList filled from keyword lists
 * and copy the chosen text back. Grid editing is gated in two places: CellEnter decides whether
 * the grid is writable, and EditingControlShowing picks the key filter for the cell being edited.
 * Most handlers catch exceptions, show the message and write it to the exception log, so a failure
 * leaves the form open. Closing the form clears the shared selection ids and stores a fresh form
 * instance in Program.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice.DataLayer;
using ABM6_Account;
using ABM6_Item;
using ClassLibrary1;
using ABM_6.MDI;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseJobNew : Form
    {
        /// <summary>
        /// Places the item list relative to the work group box and scopes it to the group chosen in
        /// cmbGroup. The search flag is read from the ItemFilter key in the Common section of the
        /// company INI file.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                this.alstItem.X_Axis = this.gbWork.Location.X + 150;
                this.alstItem.Y_Axis = this.gbWork.Location.Y + 280;
                // With no group selected, the cast gives null and reading Value throws. The catch
                // then reports the error, and objCmp and SearchFlag are not set on this call.
                this.alstItem.GrpNo = ((AmisysItem)(this.cmbGroup.SelectedItem)).Value.ToString();
                this.alstItem.objCmp = Program.MyCmp2;
                this.alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                // The message has the shape "Err ~ <form Name> ~  alstItem_ShowList()  :
                // <message> Source : <source>", and the other catch blocks build it the same way.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The whole grid's ReadOnly flag follows the cell just entered. The grid is writable only
        /// in column 34 and only off the last row, and any other cell switches it back to
        /// read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell CurrentCell = this.dataGridView1.CurrentCell;
                int rows = dataGridView1.Rows.Count;
                int x = CurrentCell.ColumnIndex;
                int y = CurrentCell.RowIndex;
                // For example, with 5 rows, entering column 34 on row index 3 allows editing,
                // while row index 4 (the last row) or any other column does not.
                if (x == 34 && y != rows - 1)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the box opens a modal pick list built from keyword group 12. After
        /// the dialog closes, the chosen text is copied into the box, focus moves on with a Tab,
        /// and an empty pick puts the earlier text back.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Saved before the dialog opens so that it can be restored when the pick comes
                // back empty.
                string Old = this.txtTransport.Text.ToString();
                AmisysItem selItem;
                frmList Frm = new frmList();

                Frm.strKeyCode = "Transport";
                Frm.intKeyNo = 12;
                // Key values 65–90 are A–Z, so KeyCode.ToString() gives the single letter.
                // Pressing T, for example, passes "T" as the starting search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    Frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> LstKeyword = new List<ABM6_Item.Keyword>();
                LstKeyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> MyData = new List<AmisysItem>();
                // Each keyword becomes an AmisysItem made from its key value and group number,
                // which is the item type frmList takes in Myitems.
                for (int i = 0; i < LstKeyword.Count; i++)
                {
                    MyData.Add(new AmisysItem(LstKeyword[i].KeyValue__Z_KeyValue, LstKeyword[i].GrpNo__Z_GrpNo));
                }
                Frm.Myitems = MyData;
                Frm.X_Axis = this.txtTransport.Location.X + 20;
                Frm.Y_Axis = this.txtTransport.Location.Y;
                Frm.W_Width = 320;
                Frm.H_Height = 350;
                // Enter is reported to the list through EnterKeyPressed, and every other key
                // reports false.
                if (e.KeyCode == Keys.Return)
                    Frm.EnterKeyPressed = true;
                else
                    Frm.EnterKeyPressed = false;
                Frm.ShowDialog();
                selItem = Frm.SelItem;
                this.txtTransport.Text = selItem.Text;
                // Send does not wait for the Tab to be processed, so the empty-text check below
                // runs before focus actually moves.
                SendKeys.Send("{TAB}");
                if (this.txtTransport.Text.Length == 0)
                {
                    this.txtTransport.Text = Old.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Loads the selected item by its id and copies its first sale rate into txtRate. A zero
        /// rate leaves whatever rate is already in the box. SelId must parse as a long, otherwise
        /// the catch reports the error and txtRate is left alone.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                ABM6_Item.Item itm = new ABM6_Item.Item();
                itm = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                if (itm.SaleRate1__IM_SRate1 != 0)
                {
                    this.txtRate.Text = itm.SaleRate1__IM_SRate1.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Set by the first Activated call and not reset anywhere in this file. Only a new form
        /// instance, such as the one FormClosed creates, starts it at false again.
        /// </summary>
        private bool blnFirstActivationDone = false;

        /// <summary>
        /// This runs on every activation. The grid columns are built and the controls cleared
        /// only on the first activation.
        /// </summary>
        private void frmJobworkPurchaseJobNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                CancelButton = btnCancel;
                if (!blnFirstActivationDone)
                {
                    blnFirstActivationDone = true;
                    AddColumns();
                    Clear_Controls();
                }
                // A new entry starts at the customer list, and any other SaveFlag value starts at
                // the LR number box.
                if (this.SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    this.txtLrNo.Focus();
                }
                // These colour, font and alignment settings run after ApplyTheme on every
                // activation, so they take precedence over whatever the theme set on these two
                // boxes.
                this.txtTotal.Enabled = true;
                this.txtTotal.ReadOnly = false;
                this.txtTotal.ForeColor = Color.Maroon;

                this.txtP.Enabled = true;
                this.txtP.ReadOnly = false;
                this.txtP.ForeColor = Color.Maroon;
                this.txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                this.txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                this.txtTotal.TextAlign = HorizontalAlignment.Right;
                
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Selecting all the text on entry lets a typed value replace the old quantity instead of
        /// being added to it.
        /// </summary>
        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtMeterQty.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Builds the invoice number in a chain. The selected entry's id reads an account detail,
        /// whose ContactPerson1 field becomes the prefix. GetInvNo returns a number for that prefix
        /// and Suffix, and GetInvoiceNumber turns that number into the text for txtInvoiceNo.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int Id = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());


                AccountDetail Acctdtl = new AccountDetail();
                Acctdtl = ObjPurchaseDL.Read(Id);

                     
                this.txtPrefix.Text = Acctdtl.ContactPerson1__AD_CtPerson1;
                string pre = this.txtPrefix.Text;

                this.txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(pre, Suffix.ToString()));

                // The number passes through txtInvNo's text. If that text is not a valid Int32,
                // Convert throws and the catch leaves txtInvoiceNo unchanged.
                int no = Convert.ToInt32(this.txtInvNo.Text.ToString());

                this.txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(no);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same pick-list flow as the transport box, with keyword group 11 and the list
        /// placed beside the work group box. Unlike the transport box, it sends no Enter flag, no
        /// Tab and no restore of the old text when the pick is empty.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;
                frmList Frm = new frmList();
                Frm.strKeyCode = "DeliveryAt";
                Frm.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    Frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> LstKeyword = new List<ABM6_Item.Keyword>();
                LstKeyword = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> MyData = new List<AmisysItem>();
                for (int i = 0; i < LstKeyword.Count; i++)
                {
                    MyData.Add(new AmisysItem(LstKeyword[i].KeyValue__Z_KeyValue, LstKeyword[i].GrpNo__Z_GrpNo));
                }
                Frm.Myitems = MyData;
                Frm.X_Axis = this.gbWork.Location.X + 650;
                Frm.Y_Axis = this.gbWork.Location.Y + 18;
                Frm.W_Width = 300;
                Frm.H_Height = 350;
                Frm.ShowDialog();
                selItem = Frm.SelItem;
                this.txtDeliveryAt.Text = selItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Positions the supplier list and refills its Items on every call with the accounts of the
        /// supplier group number.
        /// </summary>
        private void alstSupp_ShowList()
        {
            try
            {
                this.alstSupp.X_Axis = this.gbWork.Location.X + 650;
                this.alstSupp.Y_Axis = this.gbWork.Location.Y + 70;
                this.alstSupp.W_Width = 300;
                this.alstSupp.H_Height = 350;
                alstSupp.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplier.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the chosen entry's Text2 into column 34 of the row at index (row count − 28). For
        /// example, with 30 rows that is row index 2. With fewer than 28 rows the index is
        /// negative, the indexer throws, and the catch reports it.
        /// </summary>
        private void cmbTDS_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string tdsValue = ((AmisysItem)cmbTDS.SelectedItem).Text2.ToString();
                blnGridChanged = false;
                int rows = dataGridView1.Rows.Count - 28;
                blnGridChanged = true;
                this.dataGridView1[34, rows].Value = tdsValue;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changing the main date copies it into both the challan date and the LR date.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.dtpChallanDate.Value = this.dtpDate.Value;
                this.dtpLrDate.Value = this.dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Chooses the key filter for the editor just shown from the current column, the current
        /// row, and that row's value in column 10.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell CurrentCell = this.dataGridView1.CurrentCell;
                int rows = dataGridView1.Rows.Count;
                int x = CurrentCell.ColumnIndex;
                int y = CurrentCell.RowIndex;
                // Removing a handler that is not attached does nothing, so both removals are
                // harmless on a freshly created editor.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // A filter is attached only in column 34, on the last row, or on a row whose
                // column 10 is not "I". Within that, column 3 gets AllowAll and column 34 gets
                // CheckKeyDigitForInvoice. For example, column 3 on a middle row marked "I" gets
                // no handler at all.
                if (x == 34 || y == rows - 1 || this.dataGridView1[10, y].Value.ToString() != "I")
                {
                    if (x == 3)
                    {
                        // A new handler is added each time an editor is shown. Handlers already
                        // attached to a reused editing control are removed above first.
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (x == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts only the digits 0–9 (character codes 48–57) and Backspace (8). Setting Handled
        /// drops every other key, so characters such as '-' or '.' never reach the box.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Applies the same digits-and-Backspace rule to the invoice number, with no try/catch
        /// around it.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
                e.Handled = true;
            else
                e.Handled = false;
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Resets the shared selection ids to 0 and stores a new form in Program's field. The next
        /// use of that field therefore gets an instance whose first activation builds the columns
        /// and clears the controls again.
        /// </summary>
        private void frmJobworkPurchaseJobNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZJobworkPurchaseNew = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseJobNew();
        }

        
    }
}

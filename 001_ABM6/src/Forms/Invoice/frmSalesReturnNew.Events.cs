/*
 * Handles the events of an invoice-entry form. On the first activation it sets up the form, and
 * later activations keep the data. Enter in the form or the customer list acts as Tab. Keyword
 * pick dialogs fill transport, design, delivery place and remarks. Choosing an item fills the
 * rate, and choosing a sale type fills the prefix and invoice numbers. Both grids set their whole
 * ReadOnly flag each time a cell is entered, and blnGridChanged decides whether edits to the
 * second grid recalculate it. Each non-empty method catches exceptions, shows them and writes them
 * to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Xml.XPath;
using Weldano;
using Microsoft.VisualBasic;
using System.Data.SqlClient;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnNew : Form
    {
        #region --- Delete Row ---

        /// <summary>
        /// Runs after the grid has already removed the row the user deleted, so Fill_SequenceNo
        /// works on the remaining rows only.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception err)
            {
                // The same error pattern appears in every handler below. GetCurrentMethod inside
                // the catch gives the handler's own name, so the message reads as form name,
                // method name, exception text and source. It is shown to the user, stored in
                // LogMessage and written to the exception log, and the handler then returns
                // normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// Set to true at the end of the first Activated pass and never reset in this code, so the
        /// one-time setup block runs once per form instance.
        /// </summary>
        private bool blnFirstActivationDone = false;

        private void frmSalesReturnNew_Activated(object sender, EventArgs e)
        {
            try
            {
                #region --- Logging ---
                
                // Logging, theme and user rights run on every activation, not only the first, so
                // the rights check is applied again each time the form gets focus.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                #endregion

                #region --- Theme & Rights ---

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                #endregion

                // Esc now clicks btnCancel. This is assigned on each activation, which is harmless
                // because the value is always the same button.
                CancelButton = btnCancel;

                // The controls are cleared and the columns are added only on the first Activated
                // event, so the form keeps its data when it comes back into focus.
                if (!blnFirstActivationDone)
                {
                    Clear_Controls();
                    AddColumns();
                    Fill_PrintPreview_CheckBox();

                    #region --- SaveFlag ---

                    // A new document starts at the customer list. Any other SaveFlag value starts
                    // at the LR number box, which skips the fields that are already filled.
                    if (SaveFlag == "New")
                    {
                        alstCustomer.Focus();                
                    }
                    else
                    {
                        txtLrNo.Focus();
                    }
                

                    #endregion

                    // The suffix is written only on the first activation, so a value the user
                    // types later survives focus changes.
                    txtSuffix.Text = "SR";
                    blnFirstActivationDone = true;
                }
                #region --- Logging ---

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

                #endregion
            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Public so that other code can send focus to the item list, for example after a line has
        /// been added.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The textbox field is passed by reference together with the key event, so the
                // shared validator works on this box and its keystroke.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same shared key check as txtPcs, applied to the rate box.
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region --- common ---

        private void alstCustomer_Load(object sender, EventArgs e)
        {
        }

        private void alstAgent_Load(object sender, EventArgs e)
        {
        }

        private void gbWork_Enter(object sender, EventArgs e)
        {
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all text on entry means the first keystroke replaces the whole old
                // value. The same pattern is used for the rate, item remarks, challan and LR boxes
                // below.
                txtPcs.SelectAll();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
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
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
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
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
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
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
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
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
        }

        private void btnAdd_Leave(object sender, EventArgs e)
        {
        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void frmSalesReturnNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // A form-level KeyPress sees keystrokes from child controls only when the form's
                // KeyPreview is on. When it does, Enter is turned into Tab, so the user can move
                // through the fields with Enter.
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The customer list gets its own Enter-to-Tab handler as well, so Enter moves on
                // from it even without relying on the form-level handler.
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void alstDesign_Load(object sender, EventArgs e)
        {
        }

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {
        }

        private void alstItem_Load(object sender, EventArgs e)
        {
        }

        private void alstItem_ShowList()
        {
            try
            {
                // The popup position is fixed relative to the work group box, which keeps it
                // aligned with the box if the layout moves.
                alstItem.X_Axis = gbWork.Location.X + 165;
                alstItem.Y_Axis = gbWork.Location.Y + 270;
                alstItem.objCmp = Program.MyCmp2;
                // cmbGroup must have a selected item. If it is null, reading Value throws, the
                // catch reports it, and SearchFlag below is not set.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                // SearchFlag is read from the company INI file each time the list opens, with
                // "false" when the key is absent, so changing the file takes effect without
                // restarting.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;
                int iColIndex, iRowIndex;

                iColIndex = cell.ColumnIndex;
                iRowIndex = cell.RowIndex;

                // A cell is editable only if all of these hold: it is in column 3 or 34, it is not
                // in the last row, and column 10 of its row is not "I". For example, column 3 of
                // row 0 with "R" in column 10 in a five-row grid is editable, while column 5 or
                // any cell of row 4 is not.
                if ((iColIndex != 3 && iColIndex != 34) || iRowIndex == RowCount - 1 || dataGridView1[10, iRowIndex].Value.ToString() == "I")
                {
                    // ReadOnly is set on the whole grid, not on the cell, so editability always
                    // follows whichever cell was entered last.
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }

        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The current text is kept so that an empty selection from the picker can be
                // undone at the end.
                String strTransport = txtTransport.Text.ToString();
                AmisysItem SelItemTransport;
                MDI.frmList frmListTransport = new MDI.frmList();
                frmListTransport.strKeyCode = "Transport";
                frmListTransport.Text = "Transport";
                // Tags the dialog with keyword group 12, the same group the list is filled from
                // below.
                frmListTransport.intKeyNo = 12L;
                // KeyValue 65 to 90 are the letter keys A to Z. For those keys the typed letter is
                // passed as the dialog's starting search text, so typing "T" opens the list
                // already filtered with "T". Both comparisons are always evaluated because of the
                // non-short-circuit "&".
                if (e.KeyValue >= 65 & e.KeyValue <= 90)
                {
                    frmListTransport.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> LstTransport = new List<ABM6_Item.Keyword>();
                LstTransport = Program.ObjKeywordDL.FillList(12L);
                List<AmisysItem> myItemsTransport = new List<AmisysItem>();
                for (int i = 0; i <= LstTransport.Count - 1; i++)
                {
                    // Each keyword becomes a display item of its text and group number. The loop
                    // runs zero times on an empty keyword list, and the dialog then shows no
                    // items.
                    myItemsTransport.Add(new AmisysItem(LstTransport[i].KeyValue__Z_KeyValue, (long)LstTransport[i].GrpNo__Z_GrpNo));
                }
                frmListTransport.Myitems = myItemsTransport;
                frmListTransport.X_Axis = gbWork.Location.X + 650;
                frmListTransport.Y_Axis = gbWork.Location.Y + 70;
                frmListTransport.W_Width = txtTransport.Width;
                frmListTransport.H_Height = 350;
                // The dialog is told whether Enter opened it, so it can treat that case
                // differently from a letter key or other key.
                if (e.KeyCode == Keys.Enter) frmListTransport.EnterKeyPressed = true; else frmListTransport.EnterKeyPressed = false;
                // ShowDialog blocks until the picker closes, so SelItem is read only after the
                // user has chosen or cancelled.
                frmListTransport.ShowDialog();
                SelItemTransport = frmListTransport.SelItem;
                txtTransport.Text = SelItemTransport.Text;
                SendKeys.Send("{TAB}");
                // If the picked text is empty, the text typed before the dialog opened is put
                // back, so cancelling does not wipe the field.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = strTransport.ToString();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void alstItem_SelIndexChanged()
        {
            try
            {
                // SelId 0 or below means no real item is chosen, and then the cut and rate boxes
                // are left unchanged.
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item Item = new ABM6_Item.Item();
                    // Each valid item choice resets the cut to the fixed value 4.5, overwriting
                    // whatever was typed before.
                    txtCut.Text = "4.5";

                    ABM6_Item.RateList RateList = new ABM6_Item.RateList();
                    long AccId = alstCustomer.SelId;
                    // The rate lookup is keyed on the customer currently chosen in alstCustomer
                    // plus the item, so the customer should be picked first to get a
                    // customer-specific rate.
                    RateList = Program.ObjRateListDL.ReadItemInvoice(AccId, alstItem.SelId);
                    // The two tests are exact opposites, so exactly one runs. A non-zero customer
                    // rate wins, otherwise the master rate is used. With Rate 0 and MasterRate
                    // 120, the box shows "120".
                    if (RateList.Rate__R_Rate != 0)
                    {
                        txtRate.Text = RateList.Rate__R_Rate.ToString();
                    }
                    if (RateList.Rate__R_Rate == 0)
                    {
                        txtRate.Text = RateList.MasterRate.ToString();
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {
        }

        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 650;
                alstHaste.Y_Axis = gbWork.Location.Y + 40;
                alstHaste.W_Width = alstHaste.Width;
                alstHaste.H_Height = 350;

                // The account list is reloaded from the account group configured as GrpHaste each
                // time the list is shown, so new accounts in that group appear without reopening
                // the form.
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmSalesReturnNew_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Same picker flow as transport, but for keyword group 15, with the dialog placed
                // further left and given a fixed width of 320 instead of the textbox width.
                String strDesign = txtDesign.Text.ToString();
                AmisysItem SelItemDesign;
                MDI.frmList frmListDesign = new MDI.frmList();
                frmListDesign.strKeyCode = "Design No";
                frmListDesign.Text = "Design No";
                frmListDesign.intKeyNo = 15L;
                if (e.KeyValue >= 65 & e.KeyValue <= 90)
                {
                    frmListDesign.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> LstDesign = new List<ABM6_Item.Keyword>();
                LstDesign = Program.ObjKeywordDL.FillList(15L);
                List<AmisysItem> myItemsDesign = new List<AmisysItem>();
                for (int i = 0; i <= LstDesign.Count - 1; i++)
                {
                    myItemsDesign.Add(new AmisysItem(LstDesign[i].KeyValue__Z_KeyValue, (long)LstDesign[i].GrpNo__Z_GrpNo));
                }
                frmListDesign.Myitems = myItemsDesign;
                frmListDesign.X_Axis = gbWork.Location.X + 350;
                frmListDesign.Y_Axis = gbWork.Location.Y + 120;
                frmListDesign.W_Width = 320;
                frmListDesign.H_Height = 350;
                if (e.KeyCode == Keys.Enter) frmListDesign.EnterKeyPressed = true; else frmListDesign.EnterKeyPressed = false;
                frmListDesign.ShowDialog();
                SelItemDesign = frmListDesign.SelItem;
                txtDesign.Text = SelItemDesign.Text;
                SendKeys.Send("{TAB}");
                if (txtDesign.Text.Length == 0)
                {
                    txtDesign.Text = strDesign.ToString();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {
        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The selected sale type's Value is parsed as an int and used as the key of an
                // account detail record. A non-numeric value makes int.Parse throw, and the catch
                // reports it.
                int id = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                ABM6_Account.AccountDetail AccountDetail = new ABM6_Account.AccountDetail();
                AccountDetail = Program.ObjInvoiceDL.Read((long)id);
                // The prefix shown on the form comes from the record's first contact-person field.
                txtPrefix.Text = AccountDetail.ContactPerson1__AD_CtPerson1;

                string InvType = txtPrefix.Text;//on Invoice type change invoice no change
                // The order matters: the prefix sets the invoice type, the type gives the number,
                // and the number gives the formatted invoice number. Changing the sale type
                // therefore updates all three boxes.
                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(InvType));
                // The number is read back from the textbox just written, so whatever
                // GetInvNoTypeWise returns must be text that Convert.ToInt32 can parse.
                int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber((long)InvNo);
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Same picker flow as transport, using keyword group 11 and placed just below the
                // transport list.
                String strDeliveryAt = txtDeliveryAt.Text.ToString();
                AmisysItem SelItemDeliveryAt;
                MDI.frmList frmListDeliveryAt = new MDI.frmList();
                frmListDeliveryAt.strKeyCode = "DeliveryAt";
                frmListDeliveryAt.Text = "Delivery At";
                frmListDeliveryAt.intKeyNo = 11L;
                if (e.KeyValue >= 65 & e.KeyValue <= 90)
                {
                    frmListDeliveryAt.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> LstDeliveryAt = new List<ABM6_Item.Keyword>();
                LstDeliveryAt = Program.ObjKeywordDL.FillList(11L);
                List<AmisysItem> myItemsDeliveryAt = new List<AmisysItem>();
                for (int i = 0; i <= LstDeliveryAt.Count - 1; i++)
                {
                    myItemsDeliveryAt.Add(new AmisysItem(LstDeliveryAt[i].KeyValue__Z_KeyValue, (long)LstDeliveryAt[i].GrpNo__Z_GrpNo));
                }
                frmListDeliveryAt.Myitems = myItemsDeliveryAt;
                frmListDeliveryAt.X_Axis = gbWork.Location.X + 650;
                frmListDeliveryAt.Y_Axis = gbWork.Location.Y + 95;
                frmListDeliveryAt.W_Width = txtDeliveryAt.Width;
                frmListDeliveryAt.H_Height = 350;
                if (e.KeyCode == Keys.Enter) frmListDeliveryAt.EnterKeyPressed = true; else frmListDeliveryAt.EnterKeyPressed = false;
                frmListDeliveryAt.ShowDialog();
                SelItemDeliveryAt = frmListDeliveryAt.SelItem;
                txtDeliveryAt.Text = SelItemDeliveryAt.Text;
                SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = strDeliveryAt.ToString();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label10_Click(object sender, EventArgs e)
        {
        }

        private void label23_Click(object sender, EventArgs e)
        {
        }

        private void alstHaste_Load(object sender, EventArgs e)
        {
        }

        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The remarks picker is turned on only when the company INI file has "T" for
                // Remarks2 under SalesInvoiceNew. The default is "F", and any value other than
                // exactly "T" makes the key press do nothing. The file is read again on each key
                // down.
                String FlagValue = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (FlagValue == "T")
                {
                    AmisysItem SelItemRemarks;
                    MDI.frmList frmListRemarks = new MDI.frmList();
                    frmListRemarks.strKeyCode = "Remarks";
                    // The list is tagged with keyword group 16, the group it is filled from.
                    frmListRemarks.intKeyNo = 16L;
                    if (e.KeyValue >= 65 & e.KeyValue <= 90)
                    {
                        frmListRemarks.InputText = e.KeyCode.ToString();
                    }
                    List<ABM6_Item.Keyword> LstRemarks = new List<ABM6_Item.Keyword>();
                    LstRemarks = Program.ObjKeywordDL.FillList(16L);
                    List<AmisysItem> myItemsRemarks = new List<AmisysItem>();
                    for (int i = 0; i <= LstRemarks.Count - 1; i++)
                    {
                        myItemsRemarks.Add(new AmisysItem(LstRemarks[i].KeyValue__Z_KeyValue, (long)LstRemarks[i].GrpNo__Z_GrpNo));
                    }
                    frmListRemarks.Myitems = myItemsRemarks;
                    // Unlike the other pickers, this one opens at a fixed screen spot rather than
                    // relative to gbWork, and EnterKeyPressed is not set.
                    frmListRemarks.X_Axis = 195;
                    frmListRemarks.Y_Axis = 0;
                    frmListRemarks.W_Width = 300;
                    frmListRemarks.H_Height = 350;
                    frmListRemarks.ShowDialog();
                    SelItemRemarks = frmListRemarks.SelItem;
                    // An empty pick leaves the previous text in the box.
                    if (SelItemRemarks != null && !string.IsNullOrEmpty(SelItemRemarks.Text))
                    {
                        txtRemarks.Text = SelItemRemarks.Text;
                    }
                    // Tab is sent whether or not an item was picked, so focus always moves on
                    // after the dialog closes.
                    SendKeys.Send("{TAB}");
                }
                else
                {
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void txtCut_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtItemRemarks_TextChanged(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                String str = txtItemRemarks.Text;

                // Turns a size expression such as "12x3" into a piece count. Text without any of
                // the four separators is ignored on leave.
                if (str.Contains('X') || str.Contains('x') || str.Contains('*') || str.Contains('/'))
                {
                    int Pos = 0;
                    int LenOfStr = str.Length;

                    // The separator is chosen by priority, not by position: '*' wins over '/', '/'
                    // over 'X', and 'X' over 'x'. In "2x3*4" the split is at '*', so the left part
                    // "2x3" does not parse and txtPcs is left untouched.
                    if (str.Contains('*'))
                    {
                        Pos = str.IndexOf('*');
                    }
                    else if (str.Contains('/'))
                    {
                        Pos = str.IndexOf('/');
                    }
                    else if (str.Contains('X'))
                    {
                        Pos = str.IndexOf('X');
                    }
                    else if (str.Contains('x'))
                    {
                        Pos = str.IndexOf('x');
                    }


                    int part1 = 0;
                    int part2 = 0;

                    // Both sides must be whole integers with nothing else around them; "12*" gives
                    // an empty right part and "1.5*2" a decimal left part, and neither parses,
                    // so txtPcs keeps its old value.
                    if (int.TryParse(str.Substring(0, Pos).ToString(), out part1)
                        && int.TryParse(str.Substring(Pos + 1, LenOfStr - (Pos + 1)).ToString(), out part2))
                    {
                        // Example: "12x3" gives Pos 2, a left part "12" and a right part "3", so
                        // txtPcs becomes "36". "4/5" also multiplies and gives "20", because "/"
                        // is only a separator here.
                        txtPcs.Text = (part1 * part2).ToString();
                    }

                }

            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = DataGridView2.CurrentCell;
                int RowCount = DataGridView2.Rows.Count;
                int iColIndex, iRowIndex;

                iColIndex = cell.ColumnIndex;
                iRowIndex = cell.RowIndex;

                // Rows 0, 1 and 2 and the last row are never editable. Rows 1 and 2 are written by
                // txtTotal_TextChanged, and the last row is where the total read by
                // DataGridView2_CellValueChanged lives.
                if (iRowIndex == 0 || iRowIndex == 1 || iRowIndex == 2 || iRowIndex == RowCount - 1)
                {
                    DataGridView2.ReadOnly = true;
                }
                else
                {
                    // In the other rows only columns 11 up to the second-to-last are editable. For
                    // example, with 14 columns, columns 11 and 12 can be edited, while columns 0
                    // to 10 and column 13 cannot.
                    if (iColIndex <= 10 || iColIndex == DataGridView2.Columns.Count - 1)
                    {
                        DataGridView2.ReadOnly = true;
                    }
                    else
                    {
                        DataGridView2.ReadOnly = false;
                    }

                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // When blnGridChanged is false, edits are not recalculated. txtTotal_TextChanged
                // sets it to false while it clears rows, so its writes do not each trigger a full
                // recalculation.
                if (blnGridChanged)
                {
                    // The grid is passed by reference to the shared receipt/payment calculation,
                    // which runs before the total is read below.
                    AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    if (DataGridView2[11, (DataGridView2.Rows.Count - 1)].Value != null)
                    {
                        // The receivable amount shown in txtRecAmt comes from column 11 of the
                        // last grid row after recalculation. If that cell is null, the box keeps
                        // its previous value.
                        txtRecAmt.Text = DataGridView2[11, (DataGridView2.Rows.Count - 1)].Value.ToString();
                    }

                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double dblTotal = 0, dblReceivableAmt = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    dblTotal = Convert.ToDouble(txtTotal.Text.ToString());
                }
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    dblReceivableAmt = Convert.ToDouble(txtRecAmt.Text.ToString());                
                }

                // Example: with total 500 and receivable 800, the "I" rows are cleared, and then
                // rows 1 and 2 get "500". With total 500 and receivable 300, only rows 1 and 2 are
                // set. With total -10 and receivable 0, neither branch writes anything, because
                // the receivable is not above 0.
                if (dblReceivableAmt > dblTotal)
                {
                    if (dblReceivableAmt > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            // Recalculation is switched off so that the many writes in the loop do
                            // not each fire DataGridView2_CellValueChanged.
                            blnGridChanged = false;
                            // The loop skips row 0 and the last row. It clears the amount and
                            // unticks column 1 in each "I" row that has a non-empty amount.
                            for (int i = 1; i < DataGridView2.Rows.Count - 1; i++)
                            {
                                if (DataGridView2[0, i].Value.ToString() == "I")
                                {
                                    if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                    {
                                        DataGridView2[11, i].Value = "0";
                                        DataGridView2[1, i].Value = false;
                                    }
                                }
                            }
                            // Recalculation is switched back on before rows 1 and 2 are written,
                            // so those two writes fire CellValueChanged and refresh txtRecAmt.
                            blnGridChanged = true;
                            DataGridView2[11, 1].Value = dblTotal.ToString();
                            DataGridView2[11, 2].Value = dblTotal.ToString();                            
                        }
                    }
                }
                else
                {
                    // The guard checks for more than one row, but both rows 1 and 2 are written,
                    // so the second write needs at least three rows.
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = dblTotal.ToString();
                        DataGridView2[11, 2].Value = dblTotal.ToString();
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtP_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtRecAmt_TextChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;
                int iColIndex, iRowIndex;

                iColIndex = cell.ColumnIndex;
                iRowIndex = cell.RowIndex;

                // The key filter is added on each EditingControlShowing, and the editing control
                // can be reused, so any handler added before is detached first.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // Column 34 always gets the digit filter. Column 3 gets AllowAll only when it is
                // in the last row or its column 10 is not "I". In every other case, no key filter
                // is attached.
                if (iColIndex == 34 || iRowIndex == RowCount - 1 || dataGridView1[10, iRowIndex].Value.ToString() != "I")
                {
                    if (iColIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (iColIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
                
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
    }
}

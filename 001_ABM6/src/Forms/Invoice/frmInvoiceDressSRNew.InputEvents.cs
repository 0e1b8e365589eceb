/*
 * Handles the keyboard, focus and grid events of an invoice entry form, keeping its item grid
 * numbered and its receipt grid in step with the invoice total. On the first activation the form
 * is cleared and its grid columns are built. Every activation applies the theme, user rights and
 * field visibility again. Free-text fields such as transport, design and delivery place open a
 * modal keyword picker on a key press and copy the chosen text back. In the item grid, cell-enter
 * and editing handlers decide which cells can be edited and which key filter applies, while the
 * shared blnGridChanged flag decides whether grid changes trigger recalculation. Each method with
 * code catches any exception, shows the form name, method name, message and source, and writes
 * them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Application = Microsoft.Office.Interop.Excel.Application;
using Weldano;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressSRNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set once the first activation has cleared the controls and added the grid columns.
        /// Activated fires every time the form becomes active again, for example after a modal
        /// picker closes, so without this flag Clear_Controls and AddColumns would run on each
        /// return.
        /// </summary>
        private bool blnFormInitialised = false;

        /// <summary>
        /// Public so other code on the form can renumber the item grid. It writes only column 0 and
        /// reads only column 10, and it also runs after a user deletes a row.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long RowCount = this.dataGridView1.Rows.Count;
                for (int i = 0; i < RowCount; i++)
                {
                    // Only invoice rows ("I") are renumbered, and each gets its own row index.
                    // Other rows keep their value in column 0, so the numbers on invoice rows can
                    // have gaps. A null cell in column 10, as in the new row, is skipped.
                    if (dataGridView1[10, i].Value != null && dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // For example, with rows 0 and 2 marked "I" and row 1 not, rows 0 and 2
                        // get 0 and 2 while row 1 keeps its own column 0 value.
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // The invoice rows are renumbered after a user deletes a row so their sequence
                // numbers follow the new row positions, and the totals are recalculated without
                // the deleted row before the customer selection handler runs again.
                Fill_SequenceNo();
                // Recalculation runs only while blnGridChanged is true, the same flag
                // txtTotal_TextChanged clears while it rewrites receipt cells.
                if (blnGridChanged == true)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    alstCustomer_SelIndexChanged();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Everything outside the blnFormInitialised block runs again each time the form regains
        /// focus: theme, user rights, cancel button, print-preview box, starting focus, suffix and
        /// godown visibility.
        /// </summary>
        private void frmInvoiceDressSRNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Binding btnCancel as the form's CancelButton makes the Escape key click it.
                this.CancelButton = btnCancel;

                // The form is cleared and its columns are added only the first time it is
                // activated.
                if (!blnFormInitialised)
                {
                    Clear_Controls();

                    AddColumns();
                    blnFormInitialised = true;
                }

                Fill_PrintPreview_CheckBox();                
                // A new invoice starts at the customer picker; any other SaveFlag value starts at
                // the LR number field.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    txtLrNo.Focus();
                }                
                // The suffix is set back to "SR" on every activation, replacing anything typed
                // into it.
                txtSuffix.Text = "SR";
                // The godown label and combo are shown only when the global ShowGodown value is
                // exactly "T"; any other value, "t" included, hides both.
                if (Program.oGlobal.ShowGodown == "T")
                {
                    this.lblGodown.Visible = true;
                    this.cmbGoDown.Visible = true;
                }
                else
                {
                    this.lblGodown.Visible = false;
                    this.cmbGoDown.Visible = false;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Public entry point that puts focus on the item picker so the user can go back to item
        /// entry.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                this.alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Passes the text box by ref to the shared KeyPressValidation, so txtPcs and
                // txtRate use the same key filter; which keys it accepts is decided there.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }        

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
                // Selecting all text on entry lets the next keystroke replace the old value
                // instead of adding to it; the rate, item remarks, challan and LR number boxes do
                // the same.
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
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

        private void frmInvoiceDressSRNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter is turned into a Tab keystroke so the user moves from field to field with
                // Enter; other keys pass through unchanged.
                if (e.KeyChar == (Char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}"); 
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The customer picker gets the same Enter-to-Tab mapping through its own KeyPress
                // handler.
                if (e.KeyChar == (Char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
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

        /// <summary>
        /// Prepares the item picker before its list is shown. It is placed relative to the gbWork
        /// group box, given the company object, limited to the group chosen in cmbGroup, and given
        /// the Common/ItemFilter INI value as its search flag.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = this.gbWork.Location.X + 165;
                alstItem.Y_Axis = this.gbWork.Location.Y + 270;
                alstItem.objCmp = Program.MyCmp2;
                // cmbGroup holds AmisysItem objects whose Value is the group number, and the
                // picker receives that number as a string.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                // The setting is passed on as the raw string read from the company INI file, with
                // "false" as the fallback argument.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
                
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// ReadOnly is set on the whole grid each time a cell is entered, so it works as a per-cell
        /// switch. A cell is editable only in column 3 or 34, only away from the last row, and only
        /// when column 10 of its row is not "I". For example, column 34 of a non-invoice row can be
        /// edited, while column 3 of an invoice row, or any cell of the last row, cannot.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dgvCell = dataGridView1.CurrentCell;
                int intRowCount = this.dataGridView1.Rows.Count;
                int intCurrentCol = dgvCell.ColumnIndex;
                int intCurrentRow = dgvCell.RowIndex;
                // Because && stops at the first false test, column 10 is read only for columns 3
                // and 34 away from the last row, so the last row's column 10 is never read here.
                if ((intCurrentCol == 3 || intCurrentCol == 34) && (intCurrentRow != intRowCount - 1) && dataGridView1[10, intCurrentRow].Value.ToString() != "I")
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Any key pressed in the transport box opens a modal picker over keyword list 12 and puts
        /// the chosen text into the box. The design and delivery-place handlers below follow the
        /// same steps with their own list number, position and width.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            
            try
            {

                string strOldString = this.txtTransport.Text.ToString();
                AmisysItem uSelItem;
                
                ABM_6.MDI.frmList oFrmList= new ABM_6.MDI.frmList();
                oFrmList.strKeyCode = "Transport";
                oFrmList.Text = "Transport";
                oFrmList.intKeyNo = 12;
                // Key values 65 to 90 are Keys.A through Keys.Z, whose KeyCode names are the
                // single letters, so pressing K seeds the picker's search text with "K". Any other
                // key opens the picker with no input text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)  // Ckeck its not an F or Arrow Key
                {
                    oFrmList.InputText = e.KeyCode.ToString();                 
                }
               
                List<ABM6_Item.Keyword> lstkeyword = new List<ABM6_Item.Keyword>();
                lstkeyword = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> mysoItems1 = new List<AmisysItem>();
                for (int x = 0; x < lstkeyword.Count; x++)
                {
                    // Each keyword becomes an item whose text is the keyword value and whose value
                    // is its group number cast to Int64. An empty keyword list gives the picker no
                    // items.
                    mysoItems1.Add(new AmisysItem(lstkeyword[x].KeyValue__Z_KeyValue, (Int64)lstkeyword[x].GrpNo__Z_GrpNo));
                }
                oFrmList.Myitems = mysoItems1;
                oFrmList.X_Axis = this.gbWork.Location.X + 650;
                oFrmList.Y_Axis = this.gbWork.Location.Y + 70;
                oFrmList.W_Width = txtTransport.Width;
                oFrmList.H_Height = 350;
                // The picker is told whether Enter opened it; any other key, letters included,
                // sets the flag to false.
                if (e.KeyCode == Keys.Return) oFrmList.EnterKeyPressed = true; else oFrmList.EnterKeyPressed = false;
                // ShowDialog blocks until the picker closes, so SelItem is read only after the
                // user has chosen an item or left the list.
                oFrmList.ShowDialog();
                uSelItem = oFrmList.SelItem;
                this.txtTransport.Text = uSelItem.Text;
                // A Tab is sent so focus moves on past the box once the selection is made.
                System.Windows.Forms.SendKeys.Send("{TAB}");
                // If the picker returned empty text, the text from before the key press is put
                // back, so closing the picker without a choice does not clear the field.
                if (this.txtTransport.Text.Length == 0)
                {
                    this.txtTransport.Text = strOldString.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }                

        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {
            
        }

        /// <summary>
        /// Stores the picked item id in the global state and, for a positive id, loads the item and
        /// copies its first sale rate and its unit into the entry fields. An id of zero or below
        /// loads nothing. An item whose rate is 0 leaves txtRate and cmbUnit as they were, so a
        /// rate already typed is kept.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item oItem = new ABM6_Item.Item();
                    oItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                    if (oItem.SaleRate1__IM_SRate1 != 0)
                    {

                        txtRate.Text = oItem.SaleRate1__IM_SRate1.ToString();
                        cmbUnit.Text = oItem.UnitName.ToString();
                        
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the picker with the accounts of the global GrpHaste group, passed as a string, and
        /// places it relative to gbWork at the control's own width and a height of 350.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = this.gbWork.Location.X + 650;
                alstHaste.Y_Axis = this.gbWork.Location.Y + 40;
                alstHaste.W_Width = alstHaste.Width;
                alstHaste.H_Height = 350;
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }                                     
        private void frmInvoiceDressSRNew_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Same picker steps as the transport box, over keyword list 15, placed 350 pixels right of
        /// gbWork's left edge with a fixed width of 320 instead of the text box width.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strOldString = this.txtDesign.Text.ToString();
                AmisysItem uSelItem;

                ABM_6.MDI.frmList oFrmList = new ABM_6.MDI.frmList();
                oFrmList.strKeyCode = "Design No";
                oFrmList.Text = "Design No";
                oFrmList.intKeyNo = 15;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)  // Ckeck its not an F or Arrow Key
                {
                    oFrmList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstkeyword = new List<ABM6_Item.Keyword>();
                lstkeyword = Program.ObjKeywordDL.FillList(15);

                List<AmisysItem> mysoItems1 = new List<AmisysItem>();
                for (int x = 0; x < lstkeyword.Count; x++)
                {
                    mysoItems1.Add(new AmisysItem(lstkeyword[x].KeyValue__Z_KeyValue, (Int64)lstkeyword[x].GrpNo__Z_GrpNo));
                }
                oFrmList.Myitems = mysoItems1;
                oFrmList.X_Axis = this.gbWork.Location.X + 350;
                oFrmList.Y_Axis = this.gbWork.Location.Y + 120;
                oFrmList.W_Width = 320;
                oFrmList.H_Height = 350;
                if (e.KeyCode == Keys.Return) oFrmList.EnterKeyPressed = true; else oFrmList.EnterKeyPressed = false;
                oFrmList.ShowDialog();
                uSelItem = oFrmList.SelItem;
                this.txtDesign.Text = uSelItem.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");
                if (this.txtDesign.Text.Length == 0)
                {
                    this.txtDesign.Text = strOldString.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each step feeds the next. The selected sales item's Value is parsed as an account
        /// number, and the account detail read for it supplies the prefix from its first
        /// contact-person field. The number returned for that prefix fills txtInvNo and is then
        /// turned into the displayed invoice number. A Value or returned number that is not an
        /// integer makes int.Parse or Convert.ToInt32 throw, which stops the chain in the catch
        /// with the fields set so far left as written.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int intSalesNo = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                ABM6_Account.AccountDetail oAccountDetail = new ABM6_Account.AccountDetail();
                oAccountDetail = Program.ObjInvoiceDL.Read(intSalesNo);
                txtPrefix.Text = oAccountDetail.ContactPerson1__AD_CtPerson1;
                string strPrefix = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(strPrefix));
                int intInvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                // GetInvoiceNumber receives the integer parsed back from txtInvNo, so the number
                // shown in txtInvNo and the one used to build txtInvoiceNo are the same.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intInvNo);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same picker steps over keyword list 11, placed 95 pixels below the top of gbWork and as
        /// wide as the text box.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strOldString = this.txtDeliveryAt.Text.ToString();
                AmisysItem uSelItem;

                ABM_6.MDI.frmList oFrmList = new ABM_6.MDI.frmList();
                oFrmList.strKeyCode = "DeliveryAt";
                oFrmList.Text = "Delivery At";
                oFrmList.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)  // Ckeck its not an F or Arrow Key
                {
                    oFrmList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstkeyword = new List<ABM6_Item.Keyword>();
                lstkeyword = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> mysoItems1 = new List<AmisysItem>();
                for (int x = 0; x < lstkeyword.Count; x++)
                {
                    mysoItems1.Add(new AmisysItem(lstkeyword[x].KeyValue__Z_KeyValue, (Int64)lstkeyword[x].GrpNo__Z_GrpNo));
                }
                oFrmList.Myitems = mysoItems1;
                oFrmList.X_Axis = this.gbWork.Location.X + 650;
                oFrmList.Y_Axis = this.gbWork.Location.Y + 95;
                oFrmList.W_Width = txtDeliveryAt.Width;
                oFrmList.H_Height = 350;
                if (e.KeyCode == Keys.Return) oFrmList.EnterKeyPressed = true; else oFrmList.EnterKeyPressed = false;
                oFrmList.ShowDialog();
                uSelItem = oFrmList.SelItem;
                this.txtDeliveryAt.Text = uSelItem.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");
                if (this.txtDeliveryAt.Text.Length == 0)
                {
                    this.txtDeliveryAt.Text = strOldString.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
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

        /// <summary>
        /// This picker opens only when the SalesInvoiceNew/Remarks2 key in the company INI file
        /// reads exactly "T"; otherwise key presses go to the box as usual. Unlike the other
        /// pickers, it sits at a fixed position not tied to gbWork, does not set EnterKeyPressed,
        /// and writes the selected text as it is, even when empty.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strRemarksList = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (strRemarksList == "T")
                {
                    AmisysItem uSelItem;

                    ABM_6.MDI.frmList oFrmList = new ABM_6.MDI.frmList();
                    oFrmList.strKeyCode = "Remarks";
                    // The key number passed to the picker is 16, the keyword list the items are
                    // read from.
                    oFrmList.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)  // Ckeck its not an F or Arrow Key
                    {
                        oFrmList.InputText = e.KeyCode.ToString();
                    }

                    List<ABM6_Item.Keyword> lstkeyword = new List<ABM6_Item.Keyword>();
                    lstkeyword = Program.ObjKeywordDL.FillList(16);

                    List<AmisysItem> mysoItems1 = new List<AmisysItem>();
                    for (int x = 0; x < lstkeyword.Count; x++)
                    {
                        mysoItems1.Add(new AmisysItem(lstkeyword[x].KeyValue__Z_KeyValue, (Int64)lstkeyword[x].GrpNo__Z_GrpNo));
                    }
                    oFrmList.Myitems = mysoItems1;
                    oFrmList.X_Axis = 195;
                    oFrmList.Y_Axis = 0;
                    oFrmList.W_Width = 300;
                    oFrmList.H_Height = 350;
                    oFrmList.ShowDialog();
                    uSelItem = oFrmList.SelItem;
                    this.txtRemarks.Text = uSelItem.Text;
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When the user leaves the item remarks, text in the form number, separator, number sets
        /// the piece count to the product of the two numbers. The separator is chosen by priority:
        /// '*' first, then '/', then 'X', then 'x', and its first occurrence splits the text. For
        /// "12*5", intPos is 2, the parts are "12" and "5", and txtPcs becomes 60; "3x4" gives 12.
        /// </summary>
        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                string strRemarks = txtItemRemarks.Text;
                // Text with none of the four separator characters is left alone, and txtPcs keeps
                // its value.
                if (strRemarks.Contains('X') || strRemarks.Contains('x') || strRemarks.Contains('*') || strRemarks.Contains('/'))
                {
                    int intPos = 0;
                    int intLength = strRemarks.Length;
                    if (strRemarks.Contains('*'))
                    {
                        intPos = strRemarks.IndexOf('*');
                    }
                    else if (strRemarks.Contains('/'))
                    {
                        intPos = strRemarks.IndexOf('/');
                    }
                    else if (strRemarks.Contains('X'))
                    {
                        intPos = strRemarks.IndexOf('X');
                    }
                    else if (strRemarks.Contains('x'))
                    {
                        intPos = strRemarks.IndexOf('x');
                    }
                    int intFirst = 0;
                    int intSecond = 0;
                    // The left part runs from the start of the text up to the separator, and the
                    // right part from just after it to the end. If either part is empty or not a
                    // whole number, as in "5*" or a word containing x, int.Parse throws, the catch
                    // shows the error, and txtPcs is not changed.
                    intFirst = int.Parse(strRemarks.Substring(0, intPos).ToString());
                    intSecond = int.Parse(strRemarks.Substring(intPos + 1, intLength - (intPos + 1)).ToString());
                    txtPcs.Text = (intFirst * intSecond).ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets ReadOnly on the whole receipt grid each time a cell is entered. Rows 0, 1 and 2 and
        /// the last row can never be edited, nor can columns 0 to 10 or the last column. Only cells
        /// from column 11 up to the second-to-last column, on rows from 3 up to the second-to-last
        /// row, can be edited; with 14 columns that means columns 11 and 12.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dgvCell = DataGridView2.CurrentCell;
                int intRowCount = this.DataGridView2.Rows.Count;
                int intCurrentCol = dgvCell.ColumnIndex;
                int intCurrentRow = dgvCell.RowIndex;
                if (intCurrentRow == 0 || intCurrentRow == 1 || intCurrentRow == 2 || intCurrentRow == intRowCount - 1)
                {
                    DataGridView2.ReadOnly = true;
                }
                else if (intCurrentCol <= 10 || intCurrentCol == DataGridView2.Columns.Count - 1)
                {
                    DataGridView2.ReadOnly = true;
                }
                else
                {
                    DataGridView2.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs the receipt and payment calculation only while blnGridChanged is true, then copies
        /// the column 11 value of the last row into txtRecAmt. A null value there leaves txtRecAmt
        /// as it was. The flag also keeps this handler from recalculating for each cell that
        /// txtTotal_TextChanged zeroes.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double dblTotal = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    dblTotal = Convert.ToDouble(txtTotal.Text.ToString());
                }
                double dblRecAmt = 0;
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    dblRecAmt = Convert.ToDouble(txtRecAmt.Text.ToString());
                }
                if (dblRecAmt > dblTotal)
                {
                    if (dblRecAmt > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            // Recalculation is switched off while the loop zeroes cells. It is set
                            // back to true, whatever it was before, ahead of the writes to rows 1
                            // and 2, so those writes do trigger the recalculation that refreshes
                            // txtRecAmt.
                            blnGridChanged = false;
                            // The loop skips row 0 and the last row. In this grid column 0 holds
                            // the "I" marker, not column 10 as in the item grid. Only invoice rows
                            // with a non-empty amount change: their amount becomes "0" and their
                            // column 1 check box is cleared.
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
                            blnGridChanged = true;
                            DataGridView2[11, 1].Value = dblTotal.ToString();
                            DataGridView2[11, 2].Value = dblTotal.ToString();
                        }
                    }
                }
                else
                {
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = dblTotal.ToString();
                        DataGridView2[11, 2].Value = dblTotal.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtP_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtRecAmt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The grid reuses its editing control between cells, so both key filters are removed
        /// first; removing a handler that was never added does nothing, and without this step each
        /// edit would add another copy. Column 34 always gets the digit filter. Column 3 gets the
        /// allow-all handler only on the last row or on a row whose column 10 is not "I". Every
        /// other cell is edited with neither handler.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell dgvCell = dataGridView1.CurrentCell;
                int intRowCount = this.dataGridView1.Rows.Count;
                int intCurrentCol = dgvCell.ColumnIndex;
                int intCurrentRow = dgvCell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                // || stops at the first true test, so column 10 is not read for column 34 or for
                // the last row.
                if (intCurrentCol == 34 || intCurrentRow == intRowCount - 1 || dataGridView1[10, intCurrentRow].Value.ToString() != "I")
                {
                    if (intCurrentCol == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (intCurrentCol == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

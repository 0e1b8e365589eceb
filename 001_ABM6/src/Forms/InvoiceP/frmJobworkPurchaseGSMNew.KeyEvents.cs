/*
 * Handles the events of a jobwork purchase entry form: it opens pick lists for transport, delivery
 * place, item and supplier, and controls which grid cells can be edited and which keys each field
 * accepts. It also fills the prefix and invoice numbers when a sales account is chosen and writes
 * the selected TDS value into the grid. Form-level state is shared across handlers:
 * blnFirstActivationDone limits one-time setup to the first activation, SaveFlag picks the
 * starting focus, and blnGridChanged is toggled around a grid write. Nearly every handler wraps
 * its work in the same try/catch, which builds LogMessage from the form name, method name,
 * exception message and source, shows it in a message box and writes it to the exception log.
 */
using System;
using System.Drawing;
using System.Windows.Forms;  
using ABM6_Invoice;
using ABM6_Item;
using Weldano;
using ObbeNix;
using ClassLibrary1;
using ABM6_Account;
using ABM6_Challan;
using ABM6_Reports;
using ABM_6.MDI;
using System.Collections.Generic;
using exlapp = Microsoft.Office.Interop.Excel;
using System.Reflection;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace ABM_6.Forms.InvoiceP
{
    using Item = ABM6_Item.Item;
    public partial class frmJobworkPurchaseGSMNew : Form
    {
        /// <summary>
        /// Places the item pick list at a fixed offset (150, 280) from the gbWork group box and
        /// sets its group number from cmbGroup. If cmbGroup has no selection, the cast gives null
        /// and reading Value throws, which the catch block reports. SearchFlag comes from the
        /// company INI file, section "Common", key "ItemFilter", with "false" passed as the last
        /// argument.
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
                // The same reporting pattern appears in every handler: the message is shown first
                // and then logged, so the log write waits until the message box is closed.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Makes column 34 the only editable column by switching the whole grid's ReadOnly flag
        /// each time a cell is entered. It is editable only when the row is not the last one and
        /// column 10 of that row is not "I". For example, with 5 rows, entering column 34 on row 2
        /// where column 10 holds "S" allows editing, while "I" there, or row 4, leaves the grid
        /// read-only. A null in column 10 throws on ToString, and the catch block reports it.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = dataGridView1.CurrentCell;

                int TotalRow = dataGridView1.Rows.Count;

                //for readonly

                int ColumIndex = oCell.ColumnIndex;
                int RowIndex = oCell.RowIndex;
                if (ColumIndex == 34 && RowIndex != TotalRow - 1 && dataGridView1[10, RowIndex].Value.ToString() != "I")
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
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
 
        /// <summary>
        /// Every key pressed in the transport box opens a modal pick list built from keyword group
        /// 12. Each keyword becomes an AmisysItem of its value and group number. When the list
        /// closes, its selected text replaces the box text and a Tab moves focus to the next
        /// control.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                
                // The text is captured before the dialog opens so it can be put back if the list
                // returns empty text.
                string SelVal = txtTransport.Text.ToString();
                frmList oCtl = new frmList();
                oCtl.strKeyCode = "Transport";
                oCtl.intKeyNo = 12;
                // Key values 65 to 90 are the letter keys A to Z, so KeyCode.ToString() gives the
                // letter, e.g. "A", which seeds the list's input text. Other keys open the list
                // with no seed.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oCtl.InputText = e.KeyCode.ToString();
                }
                List<Keyword> KeyList = new List<Keyword>();
                KeyList = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> lstIndents = new List<AmisysItem>();
                for (int i = 0; i < KeyList.Count; i++)
                {
                    lstIndents.Add(new AmisysItem(KeyList[i].KeyValue__Z_KeyValue, KeyList[i].GrpNo__Z_GrpNo));
                }
                oCtl.Myitems = lstIndents;
                oCtl.X_Axis = txtTransport.Location.X + 20;
                oCtl.Y_Axis = txtTransport.Location.Y;
                oCtl.W_Width = 320;
                oCtl.H_Height = 350;
                // The list is told whether Enter opened it.
                if (e.KeyCode == Keys.Return) oCtl.EnterKeyPressed = true; else oCtl.EnterKeyPressed = false;
                oCtl.ShowDialog();

                AmisysItem SelectedValue = oCtl.SelItem;
                txtTransport.Text = SelectedValue.Text;
                // The Tab is sent before the empty check below, so when the old text is restored,
                // focus has already left the box.
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = SelVal.ToString();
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
        /// Looks up the chosen item by SelId converted to Int64 and copies its first sale rate into
        /// txtRate only when that rate is non-zero, so an item with rate 0 leaves the rate already
        /// typed in place. A SelId that does not convert throws, and the catch block reports it.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Item Itm = new Item();
                Itm = Program.ObjItemDL.ReadItem(Convert.ToInt64( alstItem.SelId.ToString()));
                if (Itm.SaleRate1__IM_SRate1 != 0)
                {
                    txtRate.Text = Itm.SaleRate1__IM_SRate1.ToString();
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
        /// Starts false for each new form instance. The close handler creates a new instance, so
        /// the one-time setup runs again the next time the form is opened.
        /// </summary>
        private bool blnFirstActivationDone = false;

        /// <summary>
        /// Runs on every activation and reapplies the theme, user rights, cancel button, initial
        /// focus and styling. For a new entry (SaveFlag "New"), focus goes to the customer list;
        /// otherwise it goes to the LR number box.
        /// </summary>
        private void frmJobworkPurchaseGSMNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Pressing Esc on the form clicks btnCancel.
                CancelButton = btnCancel;
                // Activated runs each time the form regains focus; columns are added and
                // controls cleared only on the first activation.
                if (!blnFirstActivationDone)
                {
                    blnFirstActivationDone = true;
                    AddColumns();
                    Clear_Controls();
                }
                    if (SaveFlag == "New")
                    {
                        alstCustomer.Focus();
                    }
                    else
                    {
                        txtLrNo.Focus();
                    }

                    // These settings run on every activation, after the theme and user-rights
                    // calls, so they are the last made to txtTotal and txtP during activation.
                    txtTotal.Enabled = true;
                    txtTotal.ReadOnly = false;
                    txtTotal.ForeColor = Color.Maroon;

                    txtP.Enabled = true;
                    txtP.ReadOnly = false;
                    txtP.ForeColor = Color.Maroon;


                    // New Font objects are created on each activation.
                    txtP.Font = new System.Drawing.Font("Calibri", 10, FontStyle.Bold);
                    txtTotal.Font = new System.Drawing.Font("Calibri", 10, FontStyle.Bold);



                    txtTotal.TextAlign = HorizontalAlignment.Right;

                    // The end entry goes to WriteLog, while the start entry above uses
                    // WriteFormLog.
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        /// <summary>
        /// Selecting all text on entry makes the first typed character replace the whole value.
        /// </summary>
        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtMeterQty.SelectAll();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Parses the selected sales entry's Value as a group number and reads that account's
        /// detail, whose first contact-person field becomes the prefix. The order matters:
        /// txtPrefix is set before it is read back at 237, and txtInvNo before it is parsed at 240.
        /// If the returned number is not an integer, the conversion throws after txtPrefix and
        /// txtInvNo have already changed, and txtInvoiceNo keeps its old value.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int grpNo = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                AccountDetail accountdetail = new AccountDetail();
                accountdetail = ObjPurchaseDL.Read(grpNo);
                txtPrefix.Text = accountdetail.ContactPerson1__AD_CtPerson1;


                string newPreFix= txtPrefix.Text;
                // The next number is looked up from the new prefix and the form's Suffix.
                // GetInvoiceNumber then turns it into the text shown in txtInvoiceNo.
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(newPreFix,Suffix.ToString()));

                int num = System.Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(num);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Works like the transport handler but uses keyword group 11 and places the list relative
        /// to gbWork. It sends no Tab, does not set EnterKeyPressed, and does not restore the
        /// earlier text when the selection is empty.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                frmList oCtl = new frmList();
                oCtl.strKeyCode = "DeliveryAt";
                oCtl.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oCtl.InputText = e.KeyCode.ToString();
                }
                List<Keyword> KeyList = new List<Keyword>();
                KeyList = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> lstIndents = new List<AmisysItem>();
                for (int i = 0; i < KeyList.Count; i++)
                {
                    lstIndents.Add(new AmisysItem(KeyList[i].KeyValue__Z_KeyValue, KeyList[i].GrpNo__Z_GrpNo));
                }

                oCtl.Myitems = lstIndents;
                oCtl.X_Axis = gbWork.Location.X + 650;
                oCtl.Y_Axis = gbWork.Location.Y + 18;
                oCtl.W_Width = 300;
                oCtl.H_Height = 350;
                oCtl.ShowDialog();

                AmisysItem SelectedValue = oCtl.SelItem;
                txtDeliveryAt.Text = SelectedValue.Text;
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

        private void label16_Click(object sender, EventArgs e)
        {

        }

        private void txtRate_TextChanged(object sender, EventArgs e)
        {

        }




        /// <summary>
        /// Places the supplier list at a fixed offset from gbWork and fills it with the accounts in
        /// the global supplier group.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the selected TDS entry's Text2 into column 34 of the row 28 above the end of the
        /// grid. For example, with 30 rows it writes to row 2. With fewer than 28 rows the index is
        /// negative, the indexer throws, and the catch block reports it.
        /// </summary>
        private void cmbTDS_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string SelValue = ((AmisysItem)cmbTDS.SelectedItem).Text2.ToString();
                // blnGridChanged is set back to true before the cell write, so code reading the
                // flag during the write sees true.
                blnGridChanged = false;
                int i = dataGridView1.Rows.Count - 28;
                blnGridChanged = true;
                dataGridView1[34, i].Value = SelValue;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changing the main date also sets the challan and LR dates to the same value.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



 

        /// <summary>
        /// Sets the key filter on the grid's editing control for the current cell. Both handlers
        /// are removed first, so a cell gets at most one of them.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = dataGridView1.CurrentCell;

                int TotalRow = dataGridView1.Rows.Count;

                int ColumIndex = oCell.ColumnIndex;
                int RowIndex = oCell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // This test uses OR, unlike the AND in the cell-enter handler: it passes for
                // column 34, for the last row, or for any row whose column 10 is not "I". Inside
                // it, only columns 3 and 34 get a filter. For example, column 3 on a non-last row
                // with "I" in column 10 gets none.
                if (ColumIndex == 34 || RowIndex == TotalRow - 1 || dataGridView1[10, RowIndex].Value.ToString() != "I")
                {
                    if (ColumIndex == 3)
                    {
                        // A handler is added each time an editing control is shown. The grid
                        // reuses its editing controls, so the handlers are removed above first.
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (ColumIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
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
        /// Accepts only digits 0 to 9 and backspace (character 8). For example, '5' is kept, while
        /// '.' or '-' is marked handled and never reaches the box.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
        /// Same digit-and-backspace rule as the payment-days box, without the try/catch wrapper.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
        /// Passes the box by ref together with the event arguments to the shared
        /// KeyPressValidation, which decides whether the key is accepted.
        /// </summary>
        private void txtDamagedPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
            KeyPressValidation(ref txtDamagedPcs, e);
            }
            catch (Exception ex)
        {
            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
  
        }

        /// <summary>
        /// Uses the same shared validation as the damaged-pieces box.
        /// </summary>
        private void txtFaint_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
             
                KeyPressValidation(ref txtFaint, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Resets the global customer, item, supplier and agent ids to 0 and stores a new form
        /// instance in Program.frmZJobworkPurchaseNew. The next open then starts with fresh
        /// controls and first-activation setup.
        /// </summary>
        private void frmJobworkPurchaseGSMNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            Program.frmZJobworkPurchaseNew = new frmJobworkPurchaseGSMNew();
        }

        /// <summary>
        /// When disposing, releases the designer's components container before the base Form
        /// cleanup.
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

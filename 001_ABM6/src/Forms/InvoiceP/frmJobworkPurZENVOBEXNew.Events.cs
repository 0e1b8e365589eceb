/*
 * Event handlers for a jobwork purchase entry form. Activation applies the theme and user rights,
 * does grid and control setup once, sets focus by SaveFlag and re-reads the stock save flag from
 * the company INI. Item, sales, TDS and delivery choices push values into text boxes or grid
 * cells. A TextChanged chain keeps costing totals current: pieces or costing rate update
 * txtTotalCosting, and a change there or in the purchase rate updates txtGrandCosting. Most
 * handlers catch exceptions, show the message and write it to the exception log, but the rate
 * KeyPress wrappers, the costing handlers and FormClosed do not.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice;
using ABM6_Item;
using ABM6_Challan;
using IxveRix;
using ABM6_Account;
using CrystalDecisions.CrystalReports.Engine;
using ClassLibrary1;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Newtonsoft.Json;
using ABM6_Quote.DataLayer;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurZENVOBEXNew : Form
    {
        /// <summary>
        /// Guards the one-time setup in the Activated handler, which runs every time the form
        /// regains focus, not only when it first opens.
        /// </summary>
        private bool blnFirstActivationDone = false;

        /// <summary>
        /// Looks up the chosen item and copies its SaleRate1__IM_SRate1 value into both txtSrate
        /// and txtPrate.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                // A SelId of zero or below skips the lookup and leaves both rate boxes as they
                // were.
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();

                    ObjItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                    txtSrate.Text = ObjItem.SaleRate1__IM_SRate1.ToString();
                    // Setting txtPrate raises its TextChanged handler, so txtGrandCosting is
                    // recomputed through Calculate_FinalCosting.
                    txtPrate.Text = ObjItem.SaleRate1__IM_SRate1.ToString();
                }

            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ form name ~ method() : message Source : source".
                // It is shown to the user and then written to the exception log, and the same
                // pattern is used by every catch block below.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmJobworkPurZENVOBEXNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // With CancelButton set, pressing Escape on the form clicks btnCancel.
                this.CancelButton = this.btnCancel;
                if (!blnFirstActivationDone)
                {
                    blnFirstActivationDone = true;
                    // AddColumns sits inside the one-time block, so later activations do not call
                    // it again.
                    AddColumns();

                    // Clear_Controls runs only on the first activation, so entries still on screen
                    // are kept when the user returns from another window.
                    Clear_Controls();
                }

                // "New" sends focus to the customer list, and any other SaveFlag value sends it to
                // the LR number box.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                
                }
                else
                {
                    txtLrNo.Focus();
                }

                // These lines run after UserStatus on every activation, so txtTotal and txtP end
                // up enabled and editable whatever state they had before.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                // A new Font object is created for each of the two boxes on every activation.
                txtP.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                // The suffix is reset on every activation and matches the "S" passed to GetInvNo
                // when a sales account is chosen.
                txtSuffix.Text = "S";
                Fill_PrintPreview_CheckBox();

                // The value comes from the StockSaveFlag key of the PurchasejobworkNew section in
                // the company INI, and it is read again on each activation rather than cached.
                ProcessStockSaveFlag = INIAccess.INIRead((string)Program.oGlobal.CompanyIni, (string)"PurchasejobworkNew", (string)"StockSaveFlag", (string)"T");
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting all the text on entry means the first keystroke replaces the whole quantity.
        /// </summary>
        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtMeterQty.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Builds the invoice number from the chosen sales account. The account's
        /// ContactPerson1__AD_CtPerson1 becomes the prefix, GetInvNo returns the number for that
        /// prefix with "S", and GetInvoiceNumber formats that number for txtInvoiceNo.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int SalesId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ABM6_Account.AccountDetail Sales = new AccountDetail();
                Sales = ObjPurchaseDL.Read((long)SalesId);
                txtPrefix.Text = Sales.ContactPerson1__AD_CtPerson1;
                string strPrefix = txtPrefix.Text;

                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(strPrefix, "S"));
                // Non-numeric text from GetInvNo makes Convert.ToInt32 throw. The catch then
                // leaves the new prefix in place while txtInvoiceNo keeps its previous value.
                int No = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(No);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key that reaches KeyDown opens a modal pick list of keyword group 11 and writes the
        /// chosen text into txtDeliveryAt.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                ABM_6.MDI.frmList oFrmList = new ABM_6.MDI.frmList();
                oFrmList.strKeyCode = "DeliveryAt";
                oFrmList.intKeyNo = 11;

                // Key values 65 to 90 are the letters A to Z. Pressing D, for example, passes "D"
                // as the list's InputText, while other keys open the list with no input text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oFrmList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstKeyDel = new List<Keyword>();
                lstKeyDel = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> lstItems = new List<AmisysItem>();
                for (int i = 0; i < lstKeyDel.Count; i++)
                {
                    // Each keyword becomes one list entry, built from KeyValue__Z_KeyValue and
                    // GrpNo__Z_GrpNo.
                    lstItems.Add(new AmisysItem(lstKeyDel[i].KeyValue__Z_KeyValue, lstKeyDel[i].GrpNo__Z_GrpNo));
                }

                oFrmList.Myitems = lstItems;
                // The popup is placed relative to the gbWork group box, 650 pixels right and 20
                // pixels down from it.
                oFrmList.X_Axis = gbWork.Location.X + 650;
                oFrmList.Y_Axis = gbWork.Location.Y + 20;
                oFrmList.W_Width = 300;
                oFrmList.H_Height = 350;
                // ShowDialog blocks until the list closes. If SelItem is then null, reading its
                // Text throws, the catch reports it and the box keeps its text.
                oFrmList.ShowDialog();
                SelItem = oFrmList.SelItem;
                txtDeliveryAt.Text = SelItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        private void txtRate_TextChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Sets the supplier popup geometry and reloads its items from accounts in the supplier
        /// group each time the list is shown.
        /// </summary>
        private void alstSupp_ShowList()
        {

            try
            {
                alstSupp.X_Axis = alstSupp.Location.X + 30;
                alstSupp.Y_Axis = alstSupp.Location.Y;
                alstSupp.W_Width = 500;
                alstSupp.H_Height = 500;

                alstSupp.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplier.ToString());

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbTDS_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Text2 of the selected entry goes to grid column 34 and its Value to column 4. A
                // null selection throws here and is reported by the catch.
                string mTDSpyst = ((AmisysItem)cmbTDS.SelectedItem).Text2.ToString();
                string lsTDS = ((AmisysItem)cmbTDS.SelectedItem).Value.ToString();
                blnGridChanged = false;
                blnGridChanged = true;
                // The target row is counted back from the end of the grid. With 40 rows it is row
                // 26, or row 12 if row 26 is hidden. A grid with fewer than 14 rows, or fewer than
                // 28 rows in the hidden case, gives a negative index, and the catch reports the
                // exception.
                int aRowIndex = dataGridView1.Rows.Count - 14;

                if (dataGridView1.Rows[aRowIndex].Visible == true)
                {
                    dataGridView1[4, aRowIndex].Value = lsTDS.ToString();
                    dataGridView1[34, aRowIndex].Value = mTDSpyst;
                }
                else
                {
                    aRowIndex = dataGridView1.Rows.Count - 28;

                    dataGridView1[4, aRowIndex].Value = lsTDS.ToString();
                    dataGridView1[34, aRowIndex].Value = mTDSpyst;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The challan and LR dates follow each invoice date change, but a later manual
                // change to either stays until the invoice date changes again.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell CurCell = dataGridView1.CurrentCell;
                int ll_RowCount;
                ll_RowCount = dataGridView1.Rows.Count;
                int li_Col = CurCell.ColumnIndex;
                int li_Row = CurCell.RowIndex;
                // Key filters are attached only for column 34, or for the last row, or for rows
                // whose column 10 is not "I". A null in column 10 throws before the check and no
                // handler is attached. Earlier handlers are removed first, because WinForms reuses
                // editing controls.
                e.Control.KeyPress -= Weldano.AmiGridView.AllowAll;
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                // Editing column 3 in a row that is not last and whose column 10 is "I" fails this
                // test, so the handlers are only removed and none is attached.
                if (li_Col == 34 || (li_Row == ll_RowCount - 1 || dataGridView1[10, li_Row].Value.ToString() != "I"))
                {
                    // Column 3 accepts any key and column 34 gets the invoice digit filter. Other
                    // columns get no filter even when the test passes.
                    switch (li_Col)
                    {
                        case 3:
                            e.Control.KeyPress += Weldano.AmiGridView.AllowAll;
                            break;

                        case 34:
                            e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                // Only digits and backspace (char 8) get through. A '.' or '-' is suppressed, so
                // the invoice number cannot take decimals or signs.
                if (((e.KeyChar < '0') || (e.KeyChar > '9'))
                   & (e.KeyChar != 8))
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Payment days use the same digits-and-backspace rule as the invoice number.
                if (((e.KeyChar < '0') || (e.KeyChar > '9'))
                 & (e.KeyChar != 8))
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Validation is delegated to KeyPressValidation with the box passed by ref, and
                // the same helper serves the rate boxes below.
                KeyPressValidation(ref txtMeterQty, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmJobworkPurZENVOBEXNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The four global selection ids are cleared so that the next form to read them does
            // not pick up this form's choices.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // The closed instance is replaced by a new one, whose blnFirstActivationDone starts
            // false, so the one-time setup in Activated runs again on its first activation.
            Program.frmZStockVoucherInvoiceNew = new frmJobworkPurZENVOBEXNew();
        }

        private void txtPrate_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Unlike txtMeterQty_KeyPress, this wrapper and the next two have no try block, so an
            // exception from KeyPressValidation is not caught here.
            KeyPressValidation(ref txtPrate, e);
        }

        private void txtCostingRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtCostingRate, e);
        }

        private void txtSrate_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void txtSrate_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtSrate, e);
        }

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            Calculate_Costing();
        }

        private void txtCostingRate_TextChanged(object sender, EventArgs e)
        {
            // The costing rate is mirrored into txtRate first, whose TextChanged handler does
            // nothing, and then the total is recomputed.
            txtRate.Text = txtCostingRate.Text;
            Calculate_Costing();
        }

        /// <summary>
        /// Costing total is pieces times costing rate; for example 12 pcs at 4.5 gives 54. An empty
        /// or non-numeric pieces box counts as 0, while non-numeric costing rate text makes
        /// double.Parse throw. This method has no catch, so that exception reaches the TextChanged caller.
        /// </summary>
        public void Calculate_Costing()
        {
            double lblnTotal = 0;
            double lblnRate = 0;
            
            if (txtPcs.Text != "")
            {
                double.TryParse(txtPcs.Text.ToString(), out lblnTotal);
            }
            if (txtCostingRate.Text != "")
            {
                lblnRate = double.Parse(txtCostingRate.Text.ToString());
            }
           
            // Writing txtTotalCosting raises its TextChanged handler, so one change to pieces or
            // costing rate also refreshes txtGrandCosting. For example, 10 pcs at 3 gives 30, and
            // with a purchase rate of 5 the grand costing is 35.
            txtTotalCosting.Text = (lblnTotal * lblnRate).ToString();
        }

        private void txtTotalCosting_TextChanged(object sender, EventArgs e)
        {
            Calculate_FinalCosting();
        }

        private void txtPrate_TextChanged(object sender, EventArgs e)
        {
            Calculate_FinalCosting();
        }

        /// <summary>
        /// Grand costing is total costing plus the purchase rate, not the product of the two. Empty
        /// boxes count as 0, while non-numeric text in either box makes double.Parse throw, and
        /// with no catch here that exception reaches the TextChanged handler that called it.
        /// </summary>
        public void Calculate_FinalCosting()
        {
            double lblnTotal = 0;
            double lblnRate = 0;

            if (txtTotalCosting.Text != "")
            {
                // txtTotalCosting is normally written by Calculate_Costing using double.ToString,
                // so this parse reads back a value in the same culture format.
                lblnTotal = double.Parse(txtTotalCosting.Text.ToString());
            }
            if (txtPrate.Text != "")
            {
                lblnRate = double.Parse(txtPrate.Text.ToString());
            }

            txtGrandCosting.Text = (lblnTotal + lblnRate).ToString();
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components container is released only on an explicit dispose, and
            // base.Dispose runs in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

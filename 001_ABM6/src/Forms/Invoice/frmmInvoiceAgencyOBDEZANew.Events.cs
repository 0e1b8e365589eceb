/*
 * Event handlers for an invoice entry form. The transport, delivery-at and from text boxes open a
 * modal frmList pick list on each key press and fill the box from that list, using keyword groups
 * read through Program.ObjKeywordDL. Numeric text boxes send their keystrokes through
 * KeyPressValidation or a digits-only filter, and the date pickers copy one date into another.
 * Text changes in cut and pcs give meters, and text changes in fold and meters give quantity, each
 * rounded to two places. Most handlers catch exceptions into the shared LogMessage field, then
 * show it in a message box and write it to Program.oGlobal.objLog. Closing the form clears the
 * Program.oGlobal selection ids and puts a new instance in Program.frmZInvoiceNew.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using System.ComponentModel;
using System.Windows.Forms;
using ABM_6.Forms.Account;
using ABM6_Reference;
using ABM6_Account;



using ABM6_Item;
using Weldano;
using ObbeNix;
using System.Reflection;

using System.Security.Cryptography;
using System.Collections.Generic;

using IxveRix;
using Weldano;
using ABM6_Voucher;
using ABM_6.MDI;
using ABM6_Reference;
using ABM6_Account;
using ABM6_Utilites;
using ABM_6;
namespace ABM_6.Forms.Invoice
{
    public partial class frmmInvoiceAgencyOBDEZANew : Form
    {
        #region Events



        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {

        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void alstItem_Load(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Any key pressed in the box opens the transport pick list, not only Enter or letters. The
        /// chosen entry replaces the box text, and focus then moves on with a Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                #region List Showing
                // The text from before the dialog is kept so it can be put back if the list
                // returns an empty selection.
                string strTransport = txtTransport.Text.ToString();
                frmList ofrm = new frmList();
                ofrm.strKeyCode = "Transport";
                ofrm.Text = "Transport";
                ofrm.intKeyNo = 12;

                // Key values 65 to 90 are the A to Z keys. For these, KeyCode.ToString() is the
                // bare letter, so pressing T starts the list with "T" as its input text. Digits
                // and other keys open the list with no input text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> oKeywordList = new List<ABM6_Item.Keyword>();
                // Group 12 is the same number given to intKeyNo above, so the list's key number
                // and its items come from the same keyword group.
                oKeywordList = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> AmiList = new List<AmisysItem>();
                for (int x = 0; x < oKeywordList.Count; x++)
                {
                    // Each keyword becomes one list item, with its text as the display text and
                    // its group number as the second value.
                    AmiList.Add(new AmisysItem(oKeywordList[x].KeyValue__Z_KeyValue, oKeywordList[x].GrpNo__Z_GrpNo));
                }

                ofrm.Myitems = AmiList;
                // The dialog is placed by offsets from the gbWork group box, so it moves with that
                // box rather than with the text box.
                ofrm.X_Axis = gbWork.Location.X + 565;
                ofrm.Y_Axis = gbWork.Location.Y + 85;
                ofrm.W_Width = 250;
                ofrm.H_Height = 300;
                // This tells the list whether Enter opened it, as opposed to a letter or another
                // key.
                if (e.KeyCode == Keys.Return)
                    ofrm.EnterKeyPressed = true;
                else
                    ofrm.EnterKeyPressed = false;
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has picked or left.
                ofrm.ShowDialog();
                AmisysItem aitem = ofrm.SelItem;
                #endregion
                txtTransport.Text = aitem.Text;
                // The Tab moves focus off the box. Without it, the next key press in the box would
                // open the list again at once.
                SendKeys.Send("{TAB}");
                // If the selected text is empty, the text saved before the dialog is restored, so
                // leaving the list without a choice keeps the old value.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = strTransport.ToString();
                }
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <form name> ~  <method name>()  :   <exception
                // message> Source : <source>". The same format is used by every handler here that
                // has a catch.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_Load(object sender, EventArgs e)
        {

        }



        private void txtQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Filtering is left to KeyPressValidation, which gets the text box by ref. The
                // rate, commission, fold, cut, pcs and meters boxes share the same call.
                this.KeyPressValidation(ref txtQty, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtQty_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all on entry means the first key typed replaces the value instead of
                // adding to it.
                this.txtQty.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpInvoiceDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // A new invoice date is copied into the LR date, so the LR date follows the
                // invoice date unless it is changed afterwards.
                this.dtpLrDate.Value = this.dtpInvoiceDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       
        private void cmbStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The comparison is exact and case sensitive, so only the text "Local" takes this
                // branch. Local invoices clear and lock the transport and LR number fields. The LR
                // date is locked but keeps its value.
                if (this.cmbStation.Text == "Local")
                {
                    this.txtTransport.Enabled = false;
                    this.btnTransport.Enabled = false;
                    this.txtTransport.Text = "";
                    this.txtLrNo.Text = "";
                    this.txtLrNo.Enabled = false;
                    this.dtpLrDate.Enabled = false;
                    this.label11.Enabled = false;
                    this.label7.Enabled = false;
                    label2.Enabled = false;
                }
                else
                {
                    // Here the fields are enabled again, but the transport and LR number cleared
                    // for "Local" stay empty.
                    this.txtTransport.Enabled = true;
                    this.btnTransport.Enabled = true;
                    this.txtLrNo.Enabled = true;
                    this.dtpLrDate.Enabled = true;
                    this.label11.Enabled = true;
                    this.label7.Enabled = true;
                    label2.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {

        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        

        private void txtprifix_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Changes to the prefix go through the same handler as the invoice number, so both
                // boxes share one update path.
                txtInvNo_TextChanged(sender, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void label7_Click(object sender, EventArgs e)
        {

        }

        private void dtpLrDate_ValueChanged(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// This works like the transport list, but it uses keyword group 11, sits 30 pixels lower
        /// and sets no window title.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                #region List Showing
                // The previous delivery text is kept for the case where the list returns an empty
                // selection.
                string strDeliveryAt = txtDeliveryAt.Text.ToString();
                frmList ofrm = new frmList();
                ofrm.strKeyCode = "DeliveryAt";
                ofrm.intKeyNo = 11;

                // Only a letter key gives the list a starting letter. Other keys open it with no
                // filter text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> oKeywordList = new List<ABM6_Item.Keyword>();
                // The delivery-at list uses keyword group 11, the same number given to intKeyNo.
                oKeywordList = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> AmiList = new List<AmisysItem>();
                for (int x = 0; x < oKeywordList.Count; x++)
                {
                    AmiList.Add(new AmisysItem(oKeywordList[x].KeyValue__Z_KeyValue, oKeywordList[x].GrpNo__Z_GrpNo));
                }

                ofrm.Myitems = AmiList;
                ofrm.X_Axis = gbWork.Location.X + 565;
                ofrm.Y_Axis = gbWork.Location.Y + 115;
                ofrm.W_Width = 250;
                ofrm.H_Height = 300;
                if (e.KeyCode == Keys.Return)
                    ofrm.EnterKeyPressed = true;
                else
                    ofrm.EnterKeyPressed = false;
                ofrm.ShowDialog();
                AmisysItem aitem = ofrm.SelItem;
                #endregion
                // Focus moves on with a Tab after the text is set, and an empty selection puts
                // back the text saved earlier.
                txtDeliveryAt.Text = aitem.Text;
                SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = strDeliveryAt.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The from box uses the same key code "DeliveryAt" and the same group 11 as the
        /// delivery-at box, so both lists show the same entries. Only the horizontal offset
        /// differs.
        /// </summary>
        private void txtfrom_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                #region List Showing
                string strFrom = txtfrom.Text.ToString();
                frmList ofrm = new frmList();
                // Because the key code and group match the delivery-at list, the entries offered
                // here come from the same keyword group.
                ofrm.strKeyCode = "DeliveryAt";
                ofrm.intKeyNo = 11;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> oKeywordList = new List<ABM6_Item.Keyword>();
                oKeywordList = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> AmiList = new List<AmisysItem>();
                for (int x = 0; x < oKeywordList.Count; x++)
                {
                    AmiList.Add(new AmisysItem(oKeywordList[x].KeyValue__Z_KeyValue, oKeywordList[x].GrpNo__Z_GrpNo));
                }

                ofrm.Myitems = AmiList;
                // An X offset of 720, against 565 for the delivery-at list, places this list
                // further to the right at the same height.
                ofrm.X_Axis = gbWork.Location.X + 720;
                ofrm.Y_Axis = gbWork.Location.Y + 115;
                ofrm.W_Width = 250;
                ofrm.H_Height = 300;
                if (e.KeyCode == Keys.Return)
                    ofrm.EnterKeyPressed = true;
                else
                    ofrm.EnterKeyPressed = false;
                ofrm.ShowDialog();
                AmisysItem aitem = ofrm.SelItem;
                #endregion
                // As in the other lists, the value is set, a Tab moves focus on, and an empty
                // result brings back the earlier text.
                txtfrom.Text = aitem.Text;
                SendKeys.Send("{TAB}");
                if (txtfrom.Text.Length == 0)
                {
                    txtfrom.Text = strFrom.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       
        private void txtCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref txtCommPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The agent's commission is loaded from the account record of the selected agent.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                AmisysItem selItem = this.alstAgent.SelectedItem;
                long intSelAgentId = selItem.Value;
                // Ids of zero or less leave the commission box as it is. For a positive id the box
                // is always either filled or cleared.
                if (intSelAgentId > 0)
                {
                    ABM6_Account.Account clsAccount = new ABM6_Account.Account();
                    clsAccount = Program.ObjAccountDL.ReadAccountNew(intSelAgentId);
                    // A null commission and one whose text is empty are both treated as no
                    // commission. Both clear the box, so a value from an earlier agent does not
                    // remain.
                    if (clsAccount.AccDetails.Comm__AD_Comm != null && clsAccount.AccDetails.Comm__AD_Comm.ToString() != "")
                    {
                        this.txtAgentComPer.Text = clsAccount.AccDetails.Comm__AD_Comm.ToString();
                    }
                    else
                    {
                        this.txtAgentComPer.Text = "";
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The key filter on the grid's editing control is chosen from the current cell's column.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                #region For Changing Cell
                DataGridViewCell dc = this.dataGridView1.CurrentCell;
                int intRowCount = this.dataGridView1.Rows.Count;
                int intCol = dc.ColumnIndex;
                int intRow = dc.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                // A filter is added only for column 34, for the last row, or for a row whose
                // column 10 value is not "I". In every other case both filters stay removed, so
                // the editor's keys are not filtered.
                if (intCol == 34 || intRow == (intRowCount - 1) || dataGridView1[10, intRow].Value.ToString() != "I")
                {

                    if (intCol == 3)
                    {
                        // The grid reuses its editing control, so the KeyPress handlers from an
                        // earlier edit are removed above before one is added here.
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (intCol == 34)
                    {
                        // Column 34 edits go through the invoice digit filter.
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    }

                }
                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The payment days box accepts only digits.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                #region For Making Text Box Accept Only Digit

                // Only 0 to 9 and backspace (character 8) get through. A decimal point, minus sign
                // or letter is dropped, so typing "3a0" leaves "30".
                if ((e.KeyChar >= '0' && e.KeyChar <= '9') || (int)e.KeyChar == 8)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter moves to the next control as Tab would. A form-level KeyPress only sees keys typed
        /// into child controls when the form's KeyPreview is on.
        /// </summary>
        private void frmmInvoiceAgencyOBDEZANew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 13 is the carriage return that the Enter key produces.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// This filter matches the payment days one, digits and backspace only, but it has no
        /// try/catch.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar >= '0' && e.KeyChar <= '9') || (int)e.KeyChar == 8)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void dtpEntryDate_ValueChanged(object sender, EventArgs e)
        {
            // The entry date is copied into both the invoice date and the LR date, in that order.
            this.dtpInvoiceDate.Value = this.dtpEntryDate.Value;
            this.dtpLrDate.Value = this.dtpEntryDate.Value;
        }

        /// <summary>
        /// On close, the shared selection ids are reset and a new form instance replaces the closed
        /// one.
        /// </summary>
        private void frmmInvoiceAgencyOBDEZANew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // These ids are set to 0, so the next invoice opened does not start with this form's
            // customer, item, supplier or agent.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;


            // A form that has been closed and disposed cannot be shown again.
            // Program.frmZInvoiceNew therefore gets a new, unshown instance ready for next time.
            Program.frmZInvoiceNew = new frmmInvoiceAgencyOBDEZANew();


        }

        /// <summary>
        /// The whole grid's read-only state is switched on each cell entry, not one cell's state.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Editing is allowed only in column 34, only outside the last row, and only where
            // column 10 is not "I". In every other cell the whole grid becomes read-only.
            if ((e.ColumnIndex == 34 && e.RowIndex != (dataGridView1.Rows.Count - 1) && dataGridView1[10, e.RowIndex].Value.ToString() != "I"))
            {
                dataGridView1.ReadOnly = false;
            }
            else
            {
                dataGridView1.ReadOnly = true;
            }

        }

        private void txtFold_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.KeyPressValidation(ref txtFold, e); ;
        }

        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.KeyPressValidation(ref txtCut, e); ;
        }

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.KeyPressValidation(ref txtPcs, e); ;
        }

        private void txtMtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.KeyPressValidation(ref txtMtrs, e); ;
        }

        /// <summary>
        /// Quantity is computed as fold times meters divided by 100, rounded to two places.
        /// </summary>
        private void txtFold_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double res = 0, fold = 0, mycutmtrs = 0;
                // An empty box counts as 0. Text that double.Parse cannot read, such as a lone
                // ".", throws and ends in the catch, and the quantity is left unchanged.
                if (txtFold.Text != "") { fold = double.Parse(txtFold.Text.ToString()); }
                if (txtMtrs.Text != "") { mycutmtrs = double.Parse(txtMtrs.Text.ToString()); }

                // For example, fold 97.5 and meters 40.1 give 97.5 × 40.1 / 100 = 39.0975. That is
                // 39.10 after rounding and is shown as "39.1".
                res = fold * mycutmtrs / 100;
                res = Math.Round(res, 2, MidpointRounding.AwayFromZero);
                // The result is written with the default ToString, so trailing zeros are dropped
                // and the number of decimal places varies.
                txtQty.Text = res.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Meters are computed as cut length times pieces, rounded to two places.
        /// </summary>
        private void txtCut_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double res = 0, cutmtr = 0, pcs = 0;
                // An empty cut or pcs box counts as 0, so the meters become "0" while either box
                // is blank.
                if (txtCut.Text != "") { cutmtr = double.Parse(txtCut.Text.ToString()); }
                if (txtPcs.Text != "") { pcs = double.Parse(txtPcs.Text.ToString()); }

                // For example, cut 1.5 and pcs 3.333 give 4.9995. That rounds to 5.00 and is shown
                // as "5".
                res = cutmtr * pcs;
                res = Math.Round(res, 2, MidpointRounding.AwayFromZero);
                txtMtrs.Text = res.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// This is the standard form dispose. The container of designer components is disposed only
        /// on an explicit dispose, and the base Form dispose always runs last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}

/*
 * Handles keyboard and click events on an order-entry form. Several text boxes open a modal
 * keyword picker (frmList) filled from Program.ObjKeywordDL, copy back the chosen text and tab
 * onward, keeping the old text when the picker hands back nothing. An advance-payment path links
 * txtBank, txtAdvAmt and the frmCashAmt dialog through the shared ObjInvoice.RefD list,
 * AdavncePymt and SaveFlag. Other handlers filter key presses, attach grid-cell key handlers by
 * column, load account lists into list controls and reset global selection ids when the form
 * closes. Most handlers catch exceptions, show the built message and write it to the exception
 * log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using IxveRix.Defination; 
using System.Reflection;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ABM6_Quote.Defination;
using ObbeNix;
using System.Security.Cryptography;
 
namespace ABM_6.Forms.Order
{
    public partial class frmOrderWELNEFENNew : Form
    {
        /// <summary>
        /// Opens the delivery-place picker for txtdestination on any key down. The same steps
        /// repeat for txtfrom, txtItemRemarks2 and txtSize, which differ only in keyword list,
        /// position and size.
        /// </summary>
        private void txtdestination_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Saved so it can be put back below when the picker hands back an empty item text.
                string strSelectedText = txtdestination.Text.ToString();
                ABM_6.MDI.frmList oimglist = new ABM_6.MDI.frmList();
                oimglist.strKeyCode = "DeliveryAt";
                oimglist.intKeyNo = (int)eKeyWord.intDeliveryAt;
                // Key values 65 to 90 are the letter keys A to Z, and the letter becomes the
                // picker's starting text. For example, pressing D gives InputText "D". Any other
                // key opens the picker with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oimglist.InputText = e.KeyCode.ToString();
                }

                // The empty list is replaced at once by FillList's result. Each keyword then
                // becomes an AmisysItem made of its value and group number.
                List<ABM6_Item.Keyword> origins = new List<ABM6_Item.Keyword>();
                origins = Program.ObjKeywordDL.FillList((int)eKeyWord.intDeliveryAt);
                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();

                for (int i = 0; i < origins.Count; i++)
                {
                    items.Add(new Weldano.AmisysItem(origins[i].KeyValue__Z_KeyValue, origins[i].GrpNo__Z_GrpNo));
                }

                oimglist.Myitems = items;
                // The picker is placed relative to the gbWork group box, so moving that box moves
                // the popup too.
                oimglist.X_Axis = gbWork.Location.X + 690;
                oimglist.Y_Axis = gbWork.Location.Y + 60;
                oimglist.W_Width = 300; oimglist.H_Height = 350;

                // Tells the picker whether it was opened by the Return key rather than by a letter
                // or another key.
                if (e.KeyCode == Keys.Return) oimglist.EnterKeyPressed = true;
                else oimglist.EnterKeyPressed = false;

                // ShowDialog blocks until the picker closes, so SelItem is read only after the
                // choice is made. The picker is disposed once its item has been taken.
                oimglist.ShowDialog();
                AmisysItem oitem;
                oitem = oimglist.SelItem;
                oimglist.Dispose();
                txtdestination.Text = oitem.Text;
                // Moves focus to the next control as if Tab had been pressed.
                SendKeys.Send("{TAB}");

                // Empty text after the pick puts back the value saved on entry.
                if (txtdestination.Text.Length == 0)
                {
                    txtdestination.Text = strSelectedText.ToString();
                }
            }
            catch (Exception ex)
            {
                // Error text holds the form name, method name, message and source. It is shown to
                // the user first and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRemarks_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// The match is exact and case-sensitive. Only the text ADVANCE shows the AdavncePymt
        /// amount; any other text, including lower case, clears the amount box.
        /// </summary>
        private void txtBank_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtBank.Text == "ADVANCE")
                {
                    txtAdvAmt.Text = AdavncePymt.ToString();
                }
                else
                {
                    txtAdvAmt.Text = "";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Acts only when txtBank reads ADVANCE. It opens frmCashAmt to edit the advance reference
        /// list and writes the resulting total back to txtAdvAmt.
        /// </summary>
        private void BtnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // Start and End log lines bracket the handler. The End line is skipped when an
                // exception jumps to the catch block.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (txtBank.Text == "ADVANCE")
                {
                    Voucher.frmCashAmt oadvance = new Voucher.frmCashAmt();

                    // Existing references are handed over only when the list exists and is
                    // non-empty; otherwise the dialog starts with its own list.
                    if (ObjInvoice.RefD != null)
                    {
                        if (ObjInvoice.RefD.Count > 0)
                        {
                            oadvance.lstRefD = ObjInvoice.RefD;
                        }
                    }

                    // SaveFlag picks the mode. New passes AdavncePymt as the total; Edit passes
                    // the invoice id and the amount now shown in txtAdvAmt. Any other flag value
                    // sets neither. In Edit mode, amount text that cannot be parsed as a number
                    // throws and ends in the catch block.
                    if (SaveFlag == "New")
                    {
                        oadvance.SaveFlag = "New";

                        if (txtBank.Text == "ADVANCE")
                        {
                            oadvance.TotalAmt = AdavncePymt;
                        }
                    }
                    else if (SaveFlag == "Edit")
                    {
                        oadvance.SaveFlag = "Edit";
                        oadvance.Id = long.Parse(InvoiceId.ToString());
                        oadvance.TotalAmt = Convert.ToDouble(txtAdvAmt.Text.ToString());
                    }
                    oadvance.Type = "OA";
                    oadvance.ShowDialog();

                    // The dialog's list replaces the invoice's list whether or not it changed, so
                    // later steps see the dialog's result.
                    ObjInvoice.RefD = oadvance.lstRefD;

                    // With at least one reference, the dialog's total is shown; for example, a
                    // total of 1500 shows as 1500. With no references the amount is set to 0.
                    if (oadvance.lstRefD.Count > 0)
                    {
                        double a = oadvance.TotalAmt;
                        txtAdvAmt.Text = a.ToString();
                    }
                    else
                    {
                        txtAdvAmt.Text = "0";
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkPrintPreview_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Uses the same DeliveryAt keyword list as the txtdestination picker. It opens 10 pixels
        /// further left (680 against 690) and 30 lower (90 against 60).
        /// </summary>
        private void txtfrom_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strSelectedText = txtfrom.Text.ToString();
                ABM_6.MDI.frmList oimglist = new ABM_6.MDI.frmList();
                oimglist.strKeyCode = "DeliveryAt";
                oimglist.intKeyNo = (int)eKeyWord.intDeliveryAt;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oimglist.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> origins = new List<ABM6_Item.Keyword>();
                origins = Program.ObjKeywordDL.FillList((int)eKeyWord.intDeliveryAt);
                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();

                for (int i = 0; i < origins.Count; i++)
                {
                    items.Add(new Weldano.AmisysItem(origins[i].KeyValue__Z_KeyValue, origins[i].GrpNo__Z_GrpNo));
                }

                oimglist.Myitems = items;
                oimglist.X_Axis = gbWork.Location.X + 680;
                oimglist.Y_Axis = gbWork.Location.Y + 90;
                oimglist.W_Width = 300; oimglist.H_Height = 350;

                if (e.KeyCode == Keys.Return) oimglist.EnterKeyPressed = true;
                else oimglist.EnterKeyPressed = false;

                oimglist.ShowDialog();
                AmisysItem oitem;
                oitem = oimglist.SelItem;
                oimglist.Dispose();
                txtfrom.Text = oitem.Text;
                SendKeys.Send("{TAB}");

                if (txtfrom.Text.Length == 0)
                {
                    txtfrom.Text = strSelectedText.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picker for the second item remark. Its key code is ItemRemarks2 and it is filled from
        /// the intOrderItemBarCodePacking keyword list. It opens smaller, at 250 by 320.
        /// </summary>
        private void txtItemRemarks2_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strSelectedText = txtItemRemarks2.Text.ToString();
                ABM_6.MDI.frmList oimglist = new ABM_6.MDI.frmList();
                oimglist.strKeyCode = "ItemRemarks2";
                oimglist.intKeyNo = (int)eKeyWord.intOrderItemBarCodePacking;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oimglist.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> origins = new List<ABM6_Item.Keyword>();
                origins = Program.ObjKeywordDL.FillList((int)eKeyWord.intOrderItemBarCodePacking);
                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();

                for (int i = 0; i < origins.Count; i++)
                {
                    items.Add(new Weldano.AmisysItem(origins[i].KeyValue__Z_KeyValue, origins[i].GrpNo__Z_GrpNo));
                }

                oimglist.Myitems = items;
                oimglist.X_Axis = gbWork.Location.X + 410;
                oimglist.Y_Axis = gbWork.Location.Y + 240;
                oimglist.W_Width = 250; oimglist.H_Height = 320;

                if (e.KeyCode == Keys.Return) oimglist.EnterKeyPressed = true;
                else oimglist.EnterKeyPressed = false;

                oimglist.ShowDialog();
                AmisysItem oitem;
                oitem = oimglist.SelItem;
                oimglist.Dispose();
                txtItemRemarks2.Text = oitem.Text;
                SendKeys.Send("{TAB}");

                if (txtItemRemarks2.Text.Length == 0)
                {
                    txtItemRemarks2.Text = strSelectedText.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filled from the intSize keyword list. It opens at the same height as the item remark
        /// picker, 130 pixels to its right (540 against 410).
        /// </summary>
        private void txtSize_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strSelectedText = txtSize.Text.ToString();
                ABM_6.MDI.frmList oimglist = new ABM_6.MDI.frmList();
                oimglist.strKeyCode = "Size";
                oimglist.intKeyNo = (int)eKeyWord.intSize;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oimglist.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> origins = new List<ABM6_Item.Keyword>();
                origins = Program.ObjKeywordDL.FillList((int)eKeyWord.intSize);
                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();

                for (int i = 0; i < origins.Count; i++)
                {
                    items.Add(new Weldano.AmisysItem(origins[i].KeyValue__Z_KeyValue, origins[i].GrpNo__Z_GrpNo));
                }

                oimglist.Myitems = items;
                oimglist.X_Axis = gbWork.Location.X + 540;
                oimglist.Y_Axis = gbWork.Location.Y + 240;
                oimglist.W_Width = 250; oimglist.H_Height = 320;

                if (e.KeyCode == Keys.Return) oimglist.EnterKeyPressed = true;
                else oimglist.EnterKeyPressed = false;

                oimglist.ShowDialog();
                AmisysItem oitem;
                oitem = oimglist.SelItem;
                oimglist.Dispose();
                txtSize.Text = oitem.Text;
                SendKeys.Send("{TAB}");

                if (txtSize.Text.Length == 0)
                {
                    txtSize.Text = strSelectedText.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void obbeNix1_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Return in the customer list moves focus to the next control; other keys pass through
        /// unchanged.
        /// </summary>
        private void alstCustParty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Return)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs each time a grid cell enters edit mode and decides which key handler, if any, the
        /// editing control gets.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell dcCurrent = dataGridView1.CurrentCell;
                int linesCount = dataGridView1.Rows.Count;
                int columnIndex = dcCurrent.ColumnIndex;
                int rowIndex = dcCurrent.RowIndex;
                // The grid reuses one editing control between cells, so both handlers are removed
                // first. Without this they would pile up and run several times per key press.
                // Removing a handler that was never attached has no effect.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                if (columnIndex == 34 || rowIndex == linesCount - 1 || dataGridView1[10, rowIndex].Value.ToString() != "I")
                {
                    if (columnIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (columnIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label35_Click(object sender, EventArgs e)
        {
        }

        private void alstcust2_SelIndexChanged()
        {
        }

        private void alstcust2_ShowList()
        {
        }

        /// <summary>
        /// Places the alstcust2 list and loads it with the accounts of the customer group held in
        /// Program.oGlobal.GrpCustomer.
        /// </summary>
        private void alstcust2_ShowList_1()
        {
            try
            {
                alstcust2.X_Axis = gbWork.Location.X + 150;
                alstcust2.Y_Axis = gbWork.Location.Y + 150;
                alstcust2.W_Width = 300; alstcust2.H_Height = 350;
                // Items are fetched again each time this runs, so the list reflects the accounts
                // present at that moment.
                alstcust2.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpCustomer.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through only the digits 0 to 9 and backspace (character 8). Marking any other
            // key Handled drops it, so letters and punctuation never reach the box.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void dtpEntryDate_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the invoice date equal to the entry date whenever the entry date changes. A
            // change made to the invoice date alone does not flow back.
            dtpInvoiceDate.Value = dtpEntryDate.Value;
        }

        /// <summary>
        /// Clears the selected customer, item, supplier and agent ids in the shared global object.
        /// It also stores a fresh form in Program.frmZOrderSalesNew, so later use of that field
        /// starts from a new instance instead of this closed one.
        /// </summary>
        private void frmOrderWELNEFENNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0; Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0; Program.oGlobal.SelectedAgentId = 0;
            Program.frmZOrderSalesNew = new frmOrderWELNEFENNew();
        }

        /// <summary>
        /// Same pattern as the customer list, but filled with the accounts of the GrpHaste group.
        /// Unlike most handlers here it has no catch, so an exception from the account lookup goes
        /// to the caller.
        /// </summary>
        private void alstHaste_ShowList()
        {
            alstHaste.X_Axis = gbWork.Location.X + 200;
            alstHaste.Y_Axis = gbWork.Location.Y + 20;
            alstHaste.W_Width = 300; alstHaste.H_Height = 350;
            alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
        }

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // How the key is handled is left to KeyPressValidation, which gets the text box by
                // reference together with the event args.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

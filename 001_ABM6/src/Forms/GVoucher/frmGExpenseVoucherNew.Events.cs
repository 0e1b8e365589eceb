/*
 * Drives the expense voucher form's item entry and lookups. Text boxes select their contents on
 * focus, key filters limit what can be typed, keyword pick lists fill the Transport, Design and
 * Delivery-at boxes, and the item and agent lookups fill the HSN and commission fields.
 * GST_Fuction works out one item line's totals from quantity, rate, discount and tax rates.
 * GST_Fuction_Grid repeats the tax step for every grid row marked "I". Get_InvNo builds the next
 * voucher number, and dtpDate_ValueChanged calls it again when date-wise numbering is on. Most
 * handlers share one catch pattern that shows the error and writes it to the exception log through
 * the shared LogMessage field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using IxveRix;
using Weldano;
using ClassLibrary1;
using ABM_6.Forms.GVoucher;
using ABM6_Invoice.DataLayer;

namespace ABM_6.Forms.GVoucher
{
    public partial class frmGExpenseVoucherNew : Form
    {

        #region "Item Details"

        /// <summary>
        /// Selecting the whole text on entry lets the first keystroke replace the rate instead of
        /// adding to it. The other Enter handlers below do the same for their own boxes.
        /// </summary>
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception exc)
            {
                // The message has the form "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". It is shown in a message box and then written to the exception log,
                // so the log entry is written only after the user closes the box.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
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
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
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
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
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
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Leave(object sender, EventArgs e)
        {
            
        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
            
        }

        /// <summary>
        /// When the form receives the key press, Enter is turned into Tab, so pressing Enter moves
        /// focus to the next control in tab order.
        /// </summary>
        private void frmGExpenseVoucherNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Keys.Enter has the value 13, so this compares the typed character with a
                // carriage return.
                if (e.KeyChar == Convert.ToChar(Keys.Enter))
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the item list and limits it to the selected group. cmbGroup must hold a
        /// AmisysItem, or the cast throws. SearchFlag comes from the "ItemFilter" key in the
        /// "Common" section of the company ini, with "false" when it is absent.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                // The item list opens at a fixed offset from gbWork's top-left corner: 125 pixels
                // to the right and 630 down.
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Decides on each cell entry whether the whole grid may be edited. ReadOnly is a grid-wide
        /// switch, so each entry resets it and then unlocks it only for the cases listed below.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Read-only is the default, so any cell that matches no case below stays locked.
                dataGridView1.ReadOnly = true;

                // The last row is always left read-only.
                if (e.RowIndex == (dataGridView1.Rows.Count - 1))
                {
                }
                else if (e.RowIndex == (dataGridView1.Rows.Count - 2) && e.ColumnIndex == 0)
                {
                    // In the second-to-last row, only column 0 unlocks the grid.
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    // Column 10 holds the row type. A null or empty type leaves the grid
                    // read-only.
                    if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                    {
                        if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                        {
                            // Rows of type "I" fall into an empty branch for these columns, so
                            // they stay read-only whichever column is entered.
                            if (e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 41 || e.ColumnIndex == 48 || e.ColumnIndex == 46 || e.ColumnIndex == 50)
                            {
                            }
                        }
                        else
                        {
                            // For any non-empty type other than "I", only column 34 unlocks
                            // editing.
                            if (e.ColumnIndex == 34)
                            {
                                dataGridView1[34, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                // Here e.ColumnIndex is 34, so this sets the same cell as the line
                                // above, and LightSeaGreen is the colour that remains.
                                dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightSeaGreen;
                                dataGridView1.ReadOnly = false;
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Any key pressed in the box opens a modal pick list of Transport keywords and copies the
        /// chosen item's text into the box.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem oitem;
                MDI.frmList frmlstform = new MDI.frmList();
                frmlstform.strKeyCode = "Transport";
                frmlstform.Text = "Transport";
                // intKeyNo selects which keyword list FillList loads. Transport uses 12, Design 60
                // and City 2.
                frmlstform.intKeyNo = 12;
                // Key values 65 to 90 are Keys.A to Keys.Z, so a letter key seeds the list's
                // search text with that letter, for example "T".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlstform.InputText = (e.KeyCode).ToString();
                }

                // This second test decides the final InputText. A letter keeps it, and any other
                // key, Enter included, clears it.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmlstform.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmlstform.InputText = "";
                }
                // Each keyword becomes an AmisysItem built from its KeyValue__Z_KeyValue and
                // GrpNo__Z_GrpNo, in the order FillList returns them.
                List<ABM6_Item.Keyword> lstkey = new List<ABM6_Item.Keyword>();
                lstkey = Program.ObjKeywordDL.FillList(frmlstform.intKeyNo);
                List<AmisysItem> listitem = new List<AmisysItem>();
                for (int i = 0; i < lstkey.Count; i++)
                {
                    listitem.Add(new AmisysItem(lstkey[i].KeyValue__Z_KeyValue, lstkey[i].GrpNo__Z_GrpNo));
                }
                frmlstform.Myitems = listitem;
                // The list opens 115 pixels right of gbWork and 5 pixels above the Transport box,
                // at 320 by 350 pixels.
                frmlstform.X_Axis = gbWork.Location.X + 115;
                frmlstform.Y_Axis = txtTransport.Location.Y - 5;
                frmlstform.W_Width = 320;
                frmlstform.H_Height = 350;
                // EnterKeyPressed tells the list whether Enter opened it.
                if (e.KeyCode == Keys.Return) frmlstform.EnterKeyPressed = true; else frmlstform.EnterKeyPressed = false;
                // ShowDialog blocks until the list closes. SelItem is read only after that.
                frmlstform.ShowDialog();
                oitem = frmlstform.SelItem;
                txtTransport.Text = oitem.Text;
                // Tab moves focus past the box once it is filled.
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When an item is picked, reads its invoice data and copies its HSN id and code into
        /// alstHSNCode. A SelId of 0 or less clears both fields.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {
                    DataTable dt1 = new DataTable();
                    dt1 = Program.ObjItemDL.ReadItemInvoice_dt(0, alstItem.SelId);
                    // Every pass reads row 0, so the HSN fields take the first row's values. With
                    // no rows, they keep whatever they held before.
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        // long.Parse throws on an empty IM_HSNId, and the catch then shows and
                        // logs the error.
                        alstHSNCode.SelId = long.Parse(dt1.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dt1.Rows[0]["HSNCode"].ToString();
                    }
                }
                else
                {
                    alstHSNCode.SelId = 0;
                    alstHSNCode.SelText = "";
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the Haste account list: 580 pixels right and 160 down from gbWork, 420 by 350
        /// pixels, limited to Program.oGlobal.GrpHaste and using the "UserAccountList12" section
        /// name.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 580;
                alstHaste.Y_Axis = gbWork.Location.Y + 160;
                alstHaste.W_Width = 420;
                alstHaste.H_Height = 350;
                alstHaste.objCmp = Program.MyCmp2;
                alstHaste.GrpNo =Program.oGlobal.GrpHaste.ToString();
                alstHaste.strSectionName = "UserAccountList12";
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGExpenseVoucherNew_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Same pick-list flow as the Transport handler, using the DesignNo keyword list (60) and
        /// filling txtDesign.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem oitem;
                MDI.frmList frmlstform = new MDI.frmList();
                frmlstform.strKeyCode = "DesignNo";
                frmlstform.intKeyNo = 60;
                // Only a letter key sets InputText here. Any other key leaves it as frmList set
                // it.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlstform.InputText = (e.KeyCode).ToString();
                }
                List<ABM6_Item.Keyword> lstkey = new List<ABM6_Item.Keyword>();
                lstkey = Program.ObjKeywordDL.FillList(frmlstform.intKeyNo);
                List<AmisysItem> listitem = new List<AmisysItem>();
                for (int i = 0; i < lstkey.Count; i++)
                {
                    listitem.Add(new AmisysItem(lstkey[i].KeyValue__Z_KeyValue, lstkey[i].GrpNo__Z_GrpNo));
                }
                frmlstform.Myitems = listitem;
                frmlstform.X_Axis = gbWork.Location.X + 275;
                frmlstform.Y_Axis = gbWork.Location.Y + 505;
                frmlstform.W_Width = 300;
                frmlstform.H_Height = 350;
                if (e.KeyCode == Keys.Return) frmlstform.EnterKeyPressed = true; else frmlstform.EnterKeyPressed = false;
                frmlstform.ShowDialog();
                oitem = frmlstform.SelItem;
                txtDesign.Text = oitem.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fills the book number, the formatted invoice number and the challan number for a new
        /// expense voucher.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                // The prefix is always "E". It is written to txtPrefix and then read back as the
                // year text passed to the numbering query.
                string pflag = "E";

                txtPrefix.Text = pflag;

                txtPrefix.Text = pflag;
                string pYearText = txtPrefix.Text;
                // The tax type comes from the combo's SelectedValue. If nothing is selected, this
                // throws and only the message is shown.
                long pTaxType = long.Parse(cmbtaxtype.SelectedValue.ToString());
                int MonthNo = 0;
                int DayNo = 0;

                // Month and day stay 0 unless date-wise numbering is on. In that case a date of 15
                // March passes MonthNo 3 and DayNo 15.
                if (blnDateWiseNumber == true)
                {
                    MonthNo = dtpDate.Value.Month;
                    DayNo = dtpDate.Value.Day;
                }

                // The same book number goes into txtInvNo and txtChallanNo.
                int BookNo = ObjPurchaseDL.GetInvNoTypeWise(pYearText, "", pTaxType, MonthNo, DayNo);
                txtInvNo.Text = BookNo.ToString();
                // The display invoice number is built from the book number, the
                // "ExpenseGInvoiceNew" key and the voucher date.
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(BookNo, "ExpenseGInvoiceNew", dtpDate.Value);
                txtChallanNo.Text = BookNo.ToString();
            }
            catch (Exception exs)
            {
                // Unlike the other handlers, this catch shows only the message and writes nothing
                // to the exception log.
                System.Windows.Forms.MessageBox.Show(exs.Message);
            }
        }

        /// <summary>
        /// Same pick-list flow as Transport, using the City keyword list (2) and filling
        /// txtDeliveryAt. The list opens 650 pixels right and 45 down from gbWork.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem oitem;
                MDI.frmList frmlstform = new MDI.frmList();
                frmlstform.strKeyCode = "City";
                frmlstform.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlstform.InputText = (e.KeyCode).ToString();
                }
                List<ABM6_Item.Keyword> lstkey = new List<ABM6_Item.Keyword>();
                lstkey = Program.ObjKeywordDL.FillList(frmlstform.intKeyNo);
                List<AmisysItem> listitem = new List<AmisysItem>();
                for (int i = 0; i < lstkey.Count; i++)
                {
                    listitem.Add(new AmisysItem(lstkey[i].KeyValue__Z_KeyValue, lstkey[i].GrpNo__Z_GrpNo));
                }
                frmlstform.Myitems = listitem;
                frmlstform.X_Axis = gbWork.Location.X + 650;
                frmlstform.Y_Axis = gbWork.Location.Y + 45;
                frmlstform.W_Width = 300;
                frmlstform.H_Height = 350;
                if (e.KeyCode == Keys.Return) frmlstform.EnterKeyPressed = true; else frmlstform.EnterKeyPressed = false;
                frmlstform.ShowDialog();
                oitem = frmlstform.SelItem;
                txtDeliveryAt.Text = oitem.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Lets only the digits '0' to '9' (codes 48 to 57) and backspace (8) through. For example,
        /// '5' (53) is accepted, while '.' (46) and '-' (45) are dropped because Handled is true.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same digit-and-backspace filter as txtpymtdays to the invoice number box.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picks the key filter for the grid's editing control each time a cell goes into edit
        /// mode.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rowCount = dataGridView1.Rows.Count;
                int clmIndex = cell.ColumnIndex;
                int rowIndex = cell.RowIndex;
                // DataGridView reuses its editing controls, so both handlers are removed first.
                // Without this, each edit would add another copy and they would stack up.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);

                // A filter is attached only in column 34, in the last row, or in a row whose type
                // in column 10 is not "I". A null type throws here and goes to the catch.
                if (clmIndex == 34 || rowIndex == rowCount - 1 || dataGridView1[10, rowIndex].Value.ToString() != "I")
                {
                    // Column 3 gets AmiGridView.AllowAll and column 34 gets
                    // AmiGridView.CheckKeyDigitForInvoice. Other columns get no filter.
                    if (clmIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (clmIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }

                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbSales_KeyPress(object sender, KeyPressEventArgs e)
        {
            
        }

        private void cmbSales_Click(object sender, EventArgs e)
        {
            
        }

        private void cmbSales_Leave(object sender, EventArgs e)
        {
           
        }

        private void cmbSales_KeyDown(object sender, KeyEventArgs e)
        {
           
        }
        
        /// <summary>
        /// Passes the box by ref to KeyPressValidation, which decides whether the key is accepted.
        /// txtMtrs and the tax and discount amount boxes use the same call.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                 KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When an agent is picked, copies that account's AD_Comm value into the commission box. A
        /// SelId of 0 or less changes nothing.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long AD_ID = alstAgent.SelId;
                if (AD_ID > 0)
                {
                    DataTable dt = new DataTable();
                    // The account row is read into dt by ref. If no row comes back, Rows[0] throws
                    // and the catch reports the error.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(AD_ID, ref dt);
                    // A DBNull value gives "" from ToString, so a missing commission leaves the
                    // box's previous text in place.
                    if (dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps the challan, LR and order dates equal to the voucher date.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
                // With date-wise numbering, a new date changes the month and day passed to
                // Get_InvNo, so the voucher number is fetched again.
                if (blnDateWiseNumber == true)
                {
                    Get_InvNo();
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtMtrs, e);
            }
            catch(Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGExpenseVoucherNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the globally shared customer, item, supplier and agent selections so they are
            // not carried over to the next use.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Stores a new form instance in Program.frmZGExpenseVoucherNew in place of the one
            // that just closed.
            Program.frmZGExpenseVoucherNew = new frmGExpenseVoucherNew();
        }

        private void alstItem_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// These tax percentage and amount handlers have no try/catch, so an exception from
        /// KeyPressValidation is not caught here.
        /// </summary>
        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtcgstper, e);
        }

        private void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstper, e);
        }

        private void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtIgstPer, e);

        }

        private void txtcgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtcgstAmt, e);

        }

        private void txtsgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstAmt, e);
        }

        private void txtigstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtigstAmt, e);
        }

        /// <summary>
        /// Lets the discount be typed as a plain number, a number ending in '%', or '=' before an
        /// amount. The characters allowed depend on which marker is already in the text, and the
        /// tests run in the order '.', '=', '%'.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Once a '.' is present, a second '.' is blocked but '=' and '%' are still allowed.
            // Because this test comes first, text such as "=12.5" also lands here.
            if (txtDiscper.Text.Contains('.'))
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 61 && e.KeyChar != 37) //percentage is 37, equals is 61
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains('='))
            {
                // With '=' and no '.', only digits, backspace and '.' are allowed. For example,
                // "=75" can become "=75.5" but cannot take a '%'.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains('%'))
            {
                // With '%' and no '.', only digits, backspace and '.' are allowed, so "10%" cannot
                // take a second '%' or an '='.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else
            {
                // With no marker yet, digits, backspace, '.', '=' and '%' are all allowed.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46 && e.KeyChar != 61 && e.KeyChar != 37) //percentage is 37, equals is 61
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        private void txtDiscAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtDiscAmt, e);

        }

        /// <summary>
        /// Any change to the pieces box recomputes the whole item line.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }


        /// <summary>
        /// Works out the item line's gross, discount, taxable, tax and net amounts and writes each
        /// one to its box. Empty boxes count as 0, and each amount is rounded to 2 places away from
        /// zero.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                double pcs = 0;
                double mtr = 0;
                double rate = 0;
                double Total1 = 0;
                double DiscPer = 0;
                double DiscAmt = 0;
                double Taxable = 0;
                double CgstPer = 0;
                double SgstPer = 0;
                double IgstPer = 0;
                double CgstAmt = 0;
                double SgstAmt = 0;
                double IgstAmt = 0;
                double TotalGSTAmt = 0;
                double NetAmount = 0;
                // Quantity and rate are parsed only when non-blank. Text that is not a number
                // makes double.Parse throw, and every box after that point keeps its old value.
                if (txtPcs.Text.ToString().Trim() != "")
                {
                    pcs = double.Parse(txtPcs.Text.ToString());
                }
                if (txtMtrs.Text.ToString().Trim() != "")
                {
                    mtr = double.Parse(txtMtrs.Text.ToString());
                }
                if (txtRate.Text.ToString().Trim() != "")
                {
                    rate = double.Parse(txtRate.Text.ToString());
                }
                // The unit combo chooses the quantity. "PCS" multiplies rate by pieces, and any
                // other text multiplies by metres. For example, rate 150 × 10 pieces = 1500.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    Total1 = (rate * pcs);
                }
                else
                {
                    Total1 = (rate * mtr);
                }
                Total1 = Math.Round(Total1, 2, MidpointRounding.AwayFromZero);
                txtTotal1.Text = Total1.ToString();

                // A blank discount box leaves DiscAmt at 0, so the taxable amount equals the
                // gross.
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    string Str;
                    // A '%' form is a percentage. "10%" on 1500 gives 150. A lone "%" strips to
                    // empty and gives 0.
                    if (txtDiscper.Text.Contains("%"))
                    {
                        Str = txtDiscper.Text.ToString();
                        Str = Str.Replace("%", string.Empty);
                        if (Str.Trim().Length > 0)
                        {
                            DiscPer = double.Parse(Str.ToString());
                            DiscAmt = (Total1 * DiscPer) / 100;
                            DiscAmt = Math.Round(DiscAmt, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        // An '=' form is a fixed amount that is not rounded. "=75" gives a
                        // discount of 75, and a lone "=" gives 0.
                        Str = txtDiscper.Text.ToString();
                        Str = Str.Replace("=", string.Empty);
                        if (Str.Trim().Length > 0)
                        {
                            DiscAmt = double.Parse(Str.ToString());
                            
                        }
                    }
                    else
                    {
                        // Like the "%" form, the bare number's discount is rounded to two places
                        // before it is subtracted.
                        DiscPer = double.Parse(txtDiscper.Text.ToString());
                        DiscAmt = (Total1 * DiscPer) / 100;
                        DiscAmt = Math.Round(DiscAmt, 2, MidpointRounding.AwayFromZero);
                    }
                }
                // Taxable is gross minus discount: 1500 − 150 = 1350.
                txtDiscAmt.Text = DiscAmt.ToString();
                Taxable = Total1 - DiscAmt;
                txtTaxableAmt.Text = Taxable.ToString();

                // An unregistered party without reverse charge gets zero CGST, SGST and IGST, so
                // the net amount equals the taxable amount.
                if (cmbRegisterd.Text == "UnRegistered" && chkReverseCharge.Checked == false)
                {
                    txtcgstAmt.Text = CgstAmt.ToString();
                    txtsgstAmt.Text = SgstAmt.ToString();
                    txtigstAmt.Text = IgstAmt.ToString();
                    TotalGSTAmt = CgstAmt + SgstAmt + IgstAmt;
                    txtTotalGST.Text = TotalGSTAmt.ToString();
                    TotalGSTAmt = Taxable + TotalGSTAmt;
                    txtNetAmt.Text = TotalGSTAmt.ToString();
                }
                else
                {
                    // Each tax is taxable × rate / 100, rounded to 2 places. On 1350 at 2.5% CGST
                    // and 2.5% SGST, each is 33.75.
                    if (txtcgstper.Text.ToString().Trim() != "")
                    {
                        CgstPer = double.Parse(txtcgstper.Text.ToString());
                    }
                    CgstAmt = (Taxable * CgstPer) / 100;
                    CgstAmt = Math.Round(CgstAmt, 2, MidpointRounding.AwayFromZero);

                    txtcgstAmt.Text = CgstAmt.ToString();
                    if (txtsgstper.Text.ToString().Trim() != "")
                    {
                        SgstPer = double.Parse(txtsgstper.Text.ToString());
                    }
                    SgstAmt = (Taxable * SgstPer) / 100;
                    SgstAmt = Math.Round(SgstAmt, 2, MidpointRounding.AwayFromZero);
                    txtsgstAmt.Text = SgstAmt.ToString();
                    if (txtIgstPer.Text.ToString().Trim() != "")
                    {
                        IgstPer = double.Parse(txtIgstPer.Text.ToString());
                    }
                    IgstAmt = (Taxable * IgstPer) / 100;
                    IgstAmt = Math.Round(IgstAmt, 2, MidpointRounding.AwayFromZero);
                    txtigstAmt.Text = IgstAmt.ToString();
                    // Total GST is the sum of the three taxes, and net is taxable plus that sum.
                    // For example, 33.75 + 33.75 + 0 = 67.5, and 1350 + 67.5 = 1417.5.
                    TotalGSTAmt = CgstAmt + SgstAmt + IgstAmt;
                    txtTotalGST.Text = TotalGSTAmt.ToString();
                    TotalGSTAmt = Taxable + TotalGSTAmt;
                    txtNetAmt.Text = TotalGSTAmt.ToString();
                }
            }          
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    
        /// <summary>
        /// Reapplies the tax step to every grid row whose type in column 10 is "I". It reads the
        /// taxable amount from column 45 and the CGST, SGST and IGST rates from columns 46, 48 and
        /// 50. It writes the tax amounts to 47, 49 and 51, the total GST to 52, and the net to 55.
        /// </summary>
        public void GST_Fuction_Grid()
        {
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // A null in column 10 of any row throws. The catch then ends the loop, and
                    // later rows are not updated.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        double TaxableAmt = 0;
                        double CGSTper = 0;
                        double SGSTper = 0;
                        double IGSTper = 0;
                        double ocgstamt = 0;
                        double osgstamt = 0;
                        double oigstamt = 0;
                        double TotalGSTAmt = 0;

                        // The taxable amount is taken as stored in column 45. An empty or
                        // non-numeric value throws here.
                        TaxableAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        // Uses the same registration rule as GST_Fuction. Unregistered without
                        // reverse charge writes zero taxes, and net equals taxable.
                        if (cmbRegisterd.Text == "UnRegistered" && chkReverseCharge.Checked == false)
                        {
                            dataGridView1[47, i].Value = ocgstamt.ToString();
                            dataGridView1[49, i].Value = osgstamt.ToString();
                            dataGridView1[51, i].Value = oigstamt.ToString();
                            TotalGSTAmt = ocgstamt + osgstamt + oigstamt;
                            dataGridView1[52, i].Value = TotalGSTAmt.ToString();
                            TotalGSTAmt = TaxableAmt + TotalGSTAmt;
                            dataGridView1[55, i].Value = TotalGSTAmt.ToString();                            
                        }
                        else
                        {
                            // A blank rate cell counts as 0%. The amount is rounded to 2 places
                            // away from zero before it is written back as text.
                            if (dataGridView1[46, i].Value.ToString().Trim() != "")
                            {
                                CGSTper = double.Parse(dataGridView1[46, i].Value.ToString());
                            }
                            ocgstamt = (TaxableAmt * CGSTper) / 100;
                            ocgstamt = Math.Round(ocgstamt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[47, i].Value = ocgstamt.ToString();


                            if (dataGridView1[48, i].Value.ToString().Trim() != "")
                            {
                                SGSTper = double.Parse(dataGridView1[48, i].Value.ToString());
                            }
                            osgstamt = (TaxableAmt * SGSTper) / 100;
                            osgstamt = Math.Round(osgstamt, 2, MidpointRounding.AwayFromZero);

                            dataGridView1[49, i].Value = osgstamt.ToString();
                            if (dataGridView1[50, i].Value.ToString().Trim() != "")
                            {
                                IGSTper = double.Parse(dataGridView1[50, i].Value.ToString());
                            }
                            oigstamt = (TaxableAmt * IGSTper) / 100;
                            oigstamt = Math.Round(oigstamt, 2, MidpointRounding.AwayFromZero);

                            dataGridView1[51, i].Value = oigstamt.ToString();
                            // For example, with taxable 1000 at 9% CGST and 9% SGST, the taxes are
                            // 90 and 90, column 52 is 180 and column 55 is 1180.
                            TotalGSTAmt = ocgstamt + osgstamt + oigstamt;
                            dataGridView1[52, i].Value = TotalGSTAmt.ToString();
                            TotalGSTAmt = TaxableAmt + TotalGSTAmt;
                            dataGridView1[55, i].Value = TotalGSTAmt.ToString();  
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    
    }
}

/*
 * Event handlers for an invoice entry form. Keyword pickers fill the Transport, Delivery-at and
 * two remarks boxes: each builds a modal frmList from a numbered keyword list, shows it and copies
 * the chosen item's text back. Key filters limit what can be typed, and packing text such as
 * "12x10" sets the pieces count. Choosing an item loads its rate and details, with the rate source
 * set by the company INI file. The invoice number comes from the prefix of the selected sales
 * type. Every catch block writes the shared LogMessage field, shows it in a message box and sends
 * it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ABM_6.MDI;
using ABM6_Account;
using ABM6_Item;
using System.Reflection;
using ClassLibrary1;
using System.Linq;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceBELLEVIONew : Form
    {
        #region "Control Events"
        /// <summary>
        /// Opens the transport picker from a button. Keyword list 12 becomes the picker's items,
        /// and the picker sits 20 px to the right of txtTransport. The chosen item's text replaces
        /// txtTransport.Text, so whatever the picker returns overwrites the box, empty or not. The
        /// key-down version of this picker restores the old text instead.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList fList = new ABM_6.MDI.frmList();
                fList.strKeyCode = "Transport";
                fList.Text = "Transport";
                // intKeyNo is given the same number, 12, that is passed to FillList below, so the
                // picker's key and its items refer to one keyword list.
                fList.intKeyNo = 12;
                List<Keyword> ListKeyword = new List<Keyword>();
                // The empty list created on the previous line is discarded, because FillList's
                // return value replaces it.
                ListKeyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myitems = new List<AmisysItem>();
                // Each keyword becomes one picker item made from its value and group number, kept
                // in the order FillList returns them.
                for (int i = 0; i < ListKeyword.Count; i++)
                {
                    myitems.Add(new AmisysItem(ListKeyword[i].KeyValue__Z_KeyValue, ListKeyword[i].GrpNo__Z_GrpNo));
                }
                fList.Myitems = myitems;
                // The position is taken from txtTransport.Location, which is relative to the text
                // box's parent, plus a 20 px offset. The picker size is fixed at 320 by 350.
                fList.X_Axis = this.txtTransport.Location.X + 20;
                fList.Y_Axis = this.txtTransport.Location.Y;
                fList.W_Width = 320;
                fList.H_Height = 350;
                // ShowDialog blocks until the picker closes, so SelItem is read only after the
                // user has finished with it.
                fList.ShowDialog();
                AmisysItem SItem;
                SItem = fList.SelItem;
                txtTransport.Text = SItem.Text;
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>". GetCurrentMethod names the handler that failed. Every catch in this
                // form builds the same text into the shared LogMessage field before showing and
                // logging it.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Delivery-at picker from a button: the same steps as the transport button, but with
        /// keyword list 11. The picker's Text (its caption) is not set here.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {

                ABM_6.MDI.frmList fList = new ABM_6.MDI.frmList();
                fList.strKeyCode = "DeliveryAt";
                fList.intKeyNo = 11;
                List<Keyword> ListKeyword = new List<Keyword>();
                ListKeyword = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < ListKeyword.Count; i++)
                {
                    myitems.Add(new AmisysItem(ListKeyword[i].KeyValue__Z_KeyValue, ListKeyword[i].GrpNo__Z_GrpNo));
                }
                fList.Myitems = myitems;
                fList.X_Axis = this.txtDeliveryAt.Location.X + 20;
                fList.Y_Axis = this.txtDeliveryAt.Location.Y;
                fList.W_Width = 320;
                fList.H_Height = 350;
                fList.ShowDialog();
                AmisysItem SItem;
                SItem = fList.SelItem;
                txtDeliveryAt.Text = SItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Calls Focus on txtPcs when it is entered. Unlike the other Enter handlers in this form,
        /// this one selects no text.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtPcs.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Entering the item remarks box selects all of the text in txtIPacking, the packing box
        /// that txtItemRemarks_Leave later parses. It does not select the remarks box's own text.
        /// </summary>
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtIPacking.SelectAll();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting all of the text on entry means the first character typed replaces the old
        /// challan number rather than adding to it.
        /// </summary>
        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selects the whole LR number on entry so that typing replaces it.
        /// </summary>
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selects the whole bale count on entry so that typing replaces it.
        /// </summary>
        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtNoOfBales.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Leave(object sender, EventArgs e)
        {

        }

        #endregion

        /// <summary>
        /// Form-level key filter with three independent checks. Enter (13) is turned into a Tab to
        /// move focus on. Backslash, backtick, single quote, double quote, semicolon and colon are
        /// swallowed. Escape (27) closes the form. Each check tests a different character, so at
        /// most one of them acts on any keystroke.
        /// </summary>
        private void frmInvoiceBELLEVIONew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
                // The ASCII codes are 92 \, 96 `, 39 ', 34 ", 59 ; and 58 :. Setting Handled to
                // true stops the character from reaching the control.
                if (e.KeyChar == 92 || e.KeyChar == 96 || e.KeyChar == 39 || e.KeyChar == 34 || e.KeyChar == 59 || e.KeyChar == 58)
                {
                    e.Handled = true;
                }
                if (e.KeyChar == 27)
                {
                    this.Close();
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
        /// Builds the next invoice number from the selected sales type. The prefix is read from the
        /// AD_CtPerson1 column of the row behind cmbSales. The data layer then returns the next
        /// number for that prefix, and GetInvoiceNumber formats it. The bale number box receives
        /// the same text as the invoice number. This method has no catch, so any failure reaches
        /// the caller.
        /// </summary>
        public void Get_InvNo()
        {
            // cmbSales must be bound to rows that surface as DataRowView. With no selection,
            // SelectedItem is null, and reading .Row on the next line throws.
            DataRowView selectedRow = (DataRowView)cmbSales.SelectedItem;
            DataRow dr = selectedRow.Row;

            string Prefix = dr["AD_CtPerson1"].ToString();
            txtPrefix.Text = Prefix;
            // The prefix is read back from txtPrefix, so the value passed on is exactly the string
            // written there one line earlier.
            string Prefix1 = txtPrefix.Text;
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(Prefix1));
            // The number goes through text and back. Convert.ToInt32 throws FormatException if
            // GetInvNoTypeWise's result does not print as a whole number.
            int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNo);
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();

        }
        /// <summary>
        /// Enter in the customer list is turned into a Tab so that focus moves to the next control.
        /// </summary>
        private void alstcustomerNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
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


        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any key pressed in txtTransport opens the transport picker, including Tab, arrows and
        /// digits. The old text is saved before the picker opens. A letter key seeds the picker's
        /// search text, and Return sets EnterKeyPressed. After the dialog, the chosen text is shown
        /// and a Tab is queued. If the chosen text is empty, the saved text is put back.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // This copy of the text is what gets restored if the picker hands back an empty
                // item.
                string temp_txtTransport = txtTransport.Text.ToString();
                ABM_6.MDI.frmList fList = new ABM_6.MDI.frmList();
                fList.strKeyCode = "Transport";
                fList.Text = "Transport";
                fList.intKeyNo = 12;
                // Codes 65 to 90 are Keys.A to Keys.Z, and KeyValue is the integer form of
                // KeyCode. The second test checks the same range, so its if/else sets the final
                // InputText. Pressing T gives "T"; pressing 5 (code 53) or Enter gives "".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    fList.InputText = e.KeyCode.ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    fList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    fList.InputText = "";
                }
                List<Keyword> ListKeyword = new List<Keyword>();
                ListKeyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < ListKeyword.Count; i++)
                {
                    myitems.Add(new AmisysItem(ListKeyword[i].KeyValue__Z_KeyValue, ListKeyword[i].GrpNo__Z_GrpNo));
                }
                fList.Myitems = myitems;
                // The picker is placed relative to group box gbWork, offset by 115 to the right
                // and 5 up, not relative to the text box.
                fList.X_Axis = this.gbWork.Location.X + 115;
                fList.Y_Axis = this.gbWork.Location.Y - 5;
                fList.W_Width = 320;
                fList.H_Height = 350;
                // Tells the picker whether the dialog was opened by Return rather than by a letter
                // or other key.
                if (e.KeyCode == Keys.Return)
                    fList.EnterKeyPressed = true;
                else
                    fList.EnterKeyPressed = false;
                fList.ShowDialog();
                AmisysItem SItem;
                SItem = fList.SelItem;
                txtTransport.Text = SItem.Text;
                // SendKeys only queues the Tab; it is processed after this handler returns. That
                // is why the restore below still applies to txtTransport.
                SendKeys.Send("{TAB}");
                // Example: the box held "ROAD" and the picker returned an item with empty text.
                // The length is 0, so "ROAD" is written back.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = temp_txtTransport.ToString();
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
        /// Delivery-at picker opened by any key, using keyword list 11. Only the letter test runs,
        /// so for a non-letter key InputText keeps the picker's own default. The picker sits at
        /// gbWork +650, +45 and is 300 px wide. The earlier text comes back if the choice is empty,
        /// as in the transport handler.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string temp_txtDeliveryAt = txtDeliveryAt.Text.ToString();
                ABM_6.MDI.frmList fList = new ABM_6.MDI.frmList();
                fList.strKeyCode = "DeliveryAt";
                fList.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    fList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> ListKeyword = new List<Keyword>();
                ListKeyword = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < ListKeyword.Count; i++)
                {
                    myitems.Add(new AmisysItem(ListKeyword[i].KeyValue__Z_KeyValue, ListKeyword[i].GrpNo__Z_GrpNo));
                }
                fList.Myitems = myitems;
                fList.X_Axis = this.gbWork.Location.X + 650;
                fList.Y_Axis = this.gbWork.Location.Y + 45;
                fList.W_Width = 300;
                fList.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    fList.EnterKeyPressed = true;
                else
                    fList.EnterKeyPressed = false;
                fList.ShowDialog();
                AmisysItem SItem;
                SItem = fList.SelItem;
                txtDeliveryAt.Text = SItem.Text;
                SendKeys.Send("{TAB}");
                if (this.txtDeliveryAt.Text.Length == 0)
                {
                    this.txtDeliveryAt.Text = temp_txtDeliveryAt.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        /// <summary>
        /// Opens a remarks picker only when the company INI key SalesInvoiceNew/Remarks1 reads "T";
        /// when the key is missing, the default "F" leaves it off. The INI file is read again on
        /// every key down. The picker uses keyword list 16 under key code "Remarks2" at a fixed
        /// 195, 0. This handler neither sets EnterKeyPressed nor restores the earlier text when the
        /// choice is empty.
        /// </summary>
        private void txtTranRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The test is an exact, case-sensitive match, so "t" or "True" keeps the picker
                // closed.
                string M = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks1", "F");
                if (M == "T")
                {
                    ABM_6.MDI.frmList fList = new ABM_6.MDI.frmList();
                    fList.strKeyCode = "Remarks2";
                    fList.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        fList.InputText = e.KeyCode.ToString();
                    }
                    List<Keyword> ListKeyword = new List<Keyword>();
                    ListKeyword = Program.ObjKeywordDL.FillList(16);
                    List<AmisysItem> myitems = new List<AmisysItem>();
                    for (int i = 0; i < ListKeyword.Count; i++)
                    {
                        myitems.Add(new AmisysItem(ListKeyword[i].KeyValue__Z_KeyValue, ListKeyword[i].GrpNo__Z_GrpNo));
                    }
                    fList.Myitems = myitems;
                    fList.X_Axis = 195;
                    fList.Y_Axis = 0;
                    fList.W_Width = 300;
                    fList.H_Height = 350;
                    fList.ShowDialog();
                    AmisysItem SItem;
                    SItem = fList.SelItem;
                    txtTranRemarks.Text = SItem.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                { }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The same as the transport remarks handler, but it is gated by the INI key Remarks2 and
        /// uses keyword list 15 under key code "Remarks". The chosen text goes into txtRemarks.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string M = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (M == "T")
                {
                    ABM_6.MDI.frmList fList = new ABM_6.MDI.frmList();
                    fList.strKeyCode = "Remarks";
                    fList.intKeyNo = 15;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        fList.InputText = e.KeyCode.ToString();
                    }
                    List<Keyword> ListKeyword = new List<Keyword>();
                    ListKeyword = Program.ObjKeywordDL.FillList(15);
                    List<AmisysItem> myitems = new List<AmisysItem>();
                    for (int i = 0; i < ListKeyword.Count; i++)
                    {
                        myitems.Add(new AmisysItem(ListKeyword[i].KeyValue__Z_KeyValue, ListKeyword[i].GrpNo__Z_GrpNo));
                    }
                    fList.Myitems = myitems;
                    fList.X_Axis = 195;
                    fList.Y_Axis = 0;
                    fList.W_Width = 300;
                    fList.H_Height = 350;
                    fList.ShowDialog();
                    AmisysItem SItem;
                    SItem = fList.SelItem;
                    txtRemarks.Text = SItem.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                { }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the pieces count from the packing text when the item remarks box loses focus. The
        /// text is split at one separator, and the two whole numbers on either side are multiplied
        /// into txtPcs. For example, "12x10" gives 12 * 10 = 120. The '/' separator also
        /// multiplies, so "10/5" gives 50. A part that is not a whole number makes int.Parse throw,
        /// and the catch reports it.
        /// </summary>
        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {

            try
            {
                string IPacking = txtIPacking.Text;

                // If the text has none of the four separators, txtPcs is left unchanged.
                if (IPacking.Contains('X') == true || IPacking.Contains('x') == true || IPacking.Contains('*') == true || IPacking.Contains('/') == true)
                {
                    int flag = 0;
                    int length = IPacking.Length;

                    // The order of tests sets the priority '*', then '/', then 'X', then 'x', and
                    // the first occurrence of the chosen separator is used. For "4*3/2", '*' at
                    // index 1 wins, the right part "3/2" fails to parse, and an error is shown.
                    if (IPacking.Contains('*') == true)
                    {
                        flag = IPacking.IndexOf('*');
                    }
                    else if (IPacking.Contains('/') == true)
                    {
                        flag = IPacking.IndexOf('/');
                    }
                    else if (IPacking.Contains('X') == true)
                    {
                        flag = IPacking.IndexOf('X');
                    }
                    else if (IPacking.Contains('x') == true)
                    {
                        flag = IPacking.IndexOf('x');
                    }

                    int QtyMtr = 0;
                    int Packing = 0;
                    // The left part is everything before the separator. A separator at index 0
                    // leaves an empty string, and int.Parse throws FormatException. Spaces around
                    // the digits, as in "12 x 10", are accepted by int.Parse.
                    QtyMtr = int.Parse(IPacking.Substring(0, flag).ToString());
                    // length - (flag + 1) is the count of characters after the separator. For
                    // "12x10", flag is 2 and the length is 5, so Substring(3, 2) is "10".
                    Packing = int.Parse(IPacking.Substring(flag + 1, length - (flag + 1)).ToString());
                    txtPcs.Text = (QtyMtr * Packing).ToString();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }





        #region "Filter Lists"
        /// <summary>
        /// Lets only the digits 0 to 9 and backspace (8) through as typed characters; every other
        /// typed character is swallowed by setting Handled.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stores the typed character, as a string, in the form field stringKeyValue.
        /// </summary>
        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                stringKeyValue = e.KeyChar.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtTransport_KeyUp(object sender, KeyEventArgs e)
        {

        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {

        }


        #endregion Filter List

        #region Validations

        /// <summary>
        /// The same digit-and-backspace filter as the payment days box, applied to the invoice
        /// number box.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Datagrid Events"

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {

        }







        /// <summary>
        /// Attaches a KeyPress check to the grid's editing control according to the column. Column
        /// 3 gets AllowAll_ValidateSpecialCharater, and column 34 gets CheckKeyDigitForInvoice.
        /// Columns 9, 11, 12, 16, 18 and 21 get CheckKeyDigitForRCPT. Every other column gets none
        /// of the three after the removals below.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell CurCell = this.dataGridView1.CurrentCell;
                // grRow is the row count, so grRow - 1 is the index of the last row in the grid.
                int grRow = dataGridView1.Rows.Count;
                int ColIndex = CurCell.ColumnIndex;
                int rowIndex = CurCell.RowIndex;
                // Removing a handler that was never attached does nothing, so these three lines
                // are harmless the first time a control is shown.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll_ValidateSpecialCharater);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);
                if (ColIndex == 3)
                {
                    // Handlers are added each time an editing control is shown. The ones added
                    // for an earlier cell are removed from a reused editing control first.
                    e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll_ValidateSpecialCharater);

                }
                if (ColIndex == 34 || rowIndex == grRow - 1 || dataGridView1[10, rowIndex].Value.ToString() != "I")
                {
                    if (ColIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);

                    }
                }
                // The cases fall through to one add, so every listed column gets the same numeric
                // check.
                switch (ColIndex)
                {

                    case 9:
                    case 11:
                    case 12:
                    case 16:
                    case 18:
                    case 21:
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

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
        /// Prepares the item list before it is shown. It is placed relative to gbWork at +125, +630
        /// and limited to the group chosen in cmbGroup. It is also given the company object, and
        /// its search mode is read from the INI key Common/ItemFilter, which defaults to "false".
        /// If cmbGroup has no selection, the cast fails, and objCmp and SearchFlag are not set for
        /// that showing.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                this.alstItem.X_Axis = this.gbWork.Location.X + 125;
                this.alstItem.Y_Axis = this.gbWork.Location.Y + 630;
                this.alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                this.alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prepares the customer list: it is placed at gbWork +125, +90, given the company object
        /// and limited to the global customer group number.
        /// </summary>
        private void obbeNixGrid1_ShowList()
        {
            try
            {
                this.alstcustomerNew.X_Axis = this.gbWork.Location.X + 125;
                this.alstcustomerNew.Y_Axis = this.gbWork.Location.Y + 90;
                this.alstcustomerNew.objCmp = Program.MyCmp2;
                this.alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Fills the item entry boxes when an item with an id above 0 is chosen. The MRP box is
        /// cleared first. Then the INI key SalesInvoiceNew/ItemRateType picks what is passed with
        /// the item id: "5" passes the rate list value, "2" the customer id, "4" the agent id, and
        /// "1" or anything else passes 0. Start and End lines go to the log around the work.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (alstItem.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    cmbMRP.Text = "";
                    // Clearing DataSource first stops the previous item's purchase history from
                    // staying in the box when the new item has none.
                    cmbMRP.DataSource = null;

                    string str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    long rateval = 0;
                    if (str == "5")
                    {
                        // If cmbratelist has no selection, this cast fails and the catch reports
                        // it before any box is filled.
                        rateval = ((AmisysItem)cmbratelist.SelectedItem).Value;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(rateval, alstItem.SelId);
                        // Each pass reads Rows[0], so the first row decides the rate, and an empty
                        // table leaves txtRateNetAmt unchanged. CRate is used if it is above 0,
                        // otherwise IM_SRate1. A null CRate prints as "", which makes double.Parse
                        // throw FormatException.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (((double.Parse(dt.Rows[0]["CRate"].ToString()))) > 0)
                            {
                                txtRateNetAmt.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                                txtRateNetAmt.Text = dt.Rows[0]["IM_SRate1"].ToString();

                        }
                    }
                    else if (str == "2")
                    {
                        // Rate type "2": the customer selected in alstcustomerNew is passed.
                        // Example: CRate "0" shows IM_SRate1, while CRate "120.5" shows 120.5.
                        rateval = alstcustomerNew.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(rateval, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (((double.Parse(dt.Rows[0]["CRate"].ToString()))) > 0)
                            {
                                txtRateNetAmt.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                                txtRateNetAmt.Text = dt.Rows[0]["IM_SRate1"].ToString();

                        }
                    }
                    else if (str == "4")
                    {
                        // Rate type "4": the agent selected in alstAgent is passed, with the same
                        // CRate-or-IM_SRate1 choice.
                        rateval = alstAgent.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(rateval, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (((double.Parse(dt.Rows[0]["CRate"].ToString()))) > 0)
                            {
                                txtRateNetAmt.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                                txtRateNetAmt.Text = dt.Rows[0]["IM_SRate1"].ToString();

                        }
                    }

                    else if (str == "1")
                    {
                        // rateval is still 0 here, and only IM_SRate1 is shown, with no CRate
                        // check.
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(rateval, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRateNetAmt.Text = dt.Rows[0]["IM_SRate1"].ToString();
                        }
                    }
                    else
                    {
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(rateval, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRateNetAmt.Text = dt.Rows[0]["IM_SRate1"].ToString();
                        }
                    }
                    string Remarks = "";
                    // Copies the barcode, godown, serial number, packing, VAT and additional tax
                    // from the first row. The remark is held back until after the MRP box is
                    // rebound. An empty table leaves all of these boxes unchanged.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        txtBarCode.Text = dt.Rows[0]["IM_Extra5"].ToString();
                        txtGodown.Text = dt.Rows[0]["Godown"].ToString();
                        txtSrNo.Text = dt.Rows[0]["IM_ItemNumber"].ToString();
                        Remarks = dt.Rows[0]["IM_Remark1"].ToString();
                        txtIPacking.Text = dt.Rows[0]["IM_Packing"].ToString();
                        txtVatPer.Text = dt.Rows[0]["IM_Vat"].ToString();
                        txtAddTaxper.Text = dt.Rows[0]["IM_AddTax"].ToString();
                    }
                    DataTable dtPurchaseHistoryDetails = new DataTable();
                    // The purchase history is filled into the table passed by ref. When it has
                    // rows, the MRP box shows IT_Mrp with IT_Rate as each entry's value.
                    Program.ObjItemDL.ReadAll_DataTable_PurchaseHistory(alstItem.SelId, ref dtPurchaseHistoryDetails);
                    if (dtPurchaseHistoryDetails.Rows.Count > 0)
                    {
                        cmbMRP.DisplayMember = "IT_Mrp";
                        cmbMRP.ValueMember = "IT_Rate";
                        cmbMRP.DataSource = dtPurchaseHistoryDetails;
                    }

                    // Setting Text after the binding replaces the first history entry that binding
                    // put in the box, so the item remark is what the user sees.
                    cmbMRP.Text = Remarks;
                }


                // This runs even when the selected id is 0 or less, so focus moves to the MRP box
                // in every case that reaches this point.
                cmbMRP.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prepares the haste list: it is placed at gbWork +650, +20 with size 300 by 350. Its
        /// items are reloaded from the accounts in the global haste group every time it is shown.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                this.alstHaste.X_Axis = this.gbWork.Location.X + 650;
                this.alstHaste.Y_Axis = this.gbWork.Location.Y + 20;
                this.alstHaste.W_Width = 300;
                this.alstHaste.H_Height = 350;

                this.alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstcustomerNew_SizeChanged(object sender, EventArgs e)
        {

        }

        private void txtpymtdays_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Passes the box by reference, together with the key event, to KeyPressValidation. Any
        /// exception it raises is reported by this catch.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When an agent with an id above 0 is chosen, that account is read again. Its commission
        /// is copied into txtAgentComPer if the value is not null. A null commission leaves the
        /// previous percentage in the box.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long Temp = alstAgent.SelId;
                if (Temp > 0)
                {
                    ABM6_Account.Account objaccount = new ABM6_Account.Account();
                    // The Account created on the line above is discarded and replaced by the
                    // object ReadAccountNew returns.
                    objaccount = Program.ObjAccountDL.ReadAccountNew(Temp);
                    if (objaccount.AccDetails.Comm__AD_Comm != null)
                    {
                        txtAgentComPer.Text = objaccount.AccDetails.Comm__AD_Comm.ToString();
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

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }
    }
}

/*
 * Event handlers for a sales-return entry form. They drive keyboard navigation, keyword
 * pick-lists, setup of the item and customer lookups, and a chain of dependent combo boxes. Enter
 * is turned into Tab so the user moves from field to field. Several text boxes open a modal
 * frmList filled from a numbered keyword group, copy the chosen text back and tab on. A tax type
 * choice calls Fill_CmbInvType, an invoice type calls fill_comboSales, a sales entry calls
 * Fill_CmbTax1 and a first tax calls Fill_CmbTax2, each step reading the combos set before it.
 * Every handler with a body catches any exception, builds LogMessage, shows it and writes it to
 * the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using ClassLibrary1;
using System.Linq;
using ABM_6.MDI;
namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnBELSAREXNew : Form
    {
        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        /// <summary>
        /// Character 13 is the carriage return sent by Enter. Turning it into a Tab keystroke moves
        /// focus to the next control in tab order instead of leaving the key to the focused
        /// control.
        /// </summary>
        private void frmSalesReturnBELSAREXNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex1)
            {
                // The message joins the form's Name, this handler's own name taken by reflection,
                // the exception message and its source. The same text is shown in a message box
                // and passed to WriteExceptionLog.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same Enter-to-Tab behaviour as the form-level handler, attached to the customer list
        /// control so that Enter leaves it.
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
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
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
            try
            {
            }
            catch (Exception ex)
            {
              
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {
        }
        private void alstItem_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Prepares alstItem before its list is shown. The popup is placed at an offset from
        /// gbWork, limited to the group chosen in cmbGroup, and given the company object and the
        /// search flag.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
        
                alstItem.X_Axis = gbWork.Location.X + 125;

                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // cmbGroup.SelectedItem must be an AmisysItem. With nothing selected the cast
                // yields null, reading Value throws, and the catch runs with objCmp and SearchFlag
                // not assigned on this call.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The ItemFilter setting is read from the Common section of the company INI file
                // on every call and passed on as text. When the key is absent, the default string
                // "false" is used.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");

            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Decides per cell whether the grid accepts edits. The grid is writable only in column 34,
        /// on a row other than the last, where column 10 does not hold "I"; entering any other cell
        /// makes the whole grid read-only. For example, with 10 rows, entering column 34 of row
        /// index 9 keeps the grid read-only because 9 is rcount - 1.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dc = dataGridView1.CurrentCell;
                Int32 rcount = dataGridView1.Rows.Count;
                int col = dc.ColumnIndex;
                int row = dc.RowIndex;
                // Column 10 is read only when the first two tests pass. Its value is turned into
                // text with ToString, so an empty cell there throws and the catch reports it.
                if (col == 34 && row != rcount - 1 && dataGridView1[10, row].Value.ToString() != "I")
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Opens the Transport pick-list from keyword group 12 on any key pressed in the box, then
        /// writes the selected entry back into the box.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
 
                // The current text is kept so it can be put back if the list returns an empty
                // selection.
                string textval = txtTransport.Text.ToString();
                frmList frmlst = new frmList();
                frmlst.strKeyCode = "Transport";
                frmlst.Text = "Transport"; 
                frmlst.intKeyNo = 12;
                // Key values 65 to 90 are the letters A to Z, and KeyCode.ToString gives the
                // letter's name, such as "A".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                { frmlst.InputText = e.KeyCode.ToString(); }

                // This test repeats the letter check on KeyCode and also clears InputText for any
                // other key, so its result is what frmList receives.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                { frmlst.InputText = Convert.ToString(e.KeyCode); }
                else { frmlst.InputText = ""; }
           
                // Each keyword in group 12 becomes an AmisysItem that pairs its key value with its
                // group number, which is the item type frmList is given.
                List<Keyword> lstkeyword = new List<Keyword>();
                lstkeyword = Program.ObjKeywordDL.FillList(12) ;
                List<AmisysItem> lstitems = new List<AmisysItem>();
                for (int i = 0; i < lstkeyword.Count; i++)
                    lstitems.Add(new AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                frmlst.Myitems = lstitems;
                frmlst.X_Axis = gbWork.Location.X + 115;
                frmlst.Y_Axis = gbWork.Location.Y + 145;
                frmlst.W_Width = 300;
                frmlst.H_Height = 350;

                frmlst.Text = "Transport";

                // Records whether the key that opened the list was Enter.
                if (e.KeyCode == Keys.Return) frmlst.EnterKeyPressed = true; else frmlst.EnterKeyPressed = false;
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has chosen or dismissed an entry. The form is disposed right after, because a
                // form shown modally is not disposed when it closes.
                frmlst.ShowDialog();

                AmisysItem sa = frmlst.SelItem;
                frmlst.Dispose();
                txtTransport.Text = sa.Text;
                SendKeys.Send("{TAB}");

                // An empty selection would blank the field, so the text from before the list
                // opened is put back.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = textval.ToString();

                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        /// <summary>
        /// When an item is chosen, txtRate is filled from the item's first sale rate. This happens
        /// only when the SalesInvoiceNew ItemRateType setting is "1", which is also its default;
        /// any other setting leaves txtRate untouched.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                // A SelId of zero or less means no item is selected, so no item is read.
                if (alstItem.SelId > 0)
                {

                    ABM6_Item.Item objitem = new ABM6_Item.Item();
                    RateList objRate = new RateList();
                    string ItemRate = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");

                    if (ItemRate == "1")
                    {
                        objitem = Program.ObjItemDL.ReadItem(long.Parse(this.alstItem.SelId.ToString()));
                        // A zero rate is not copied, so a rate entered earlier stays in place for
                        // items without a first sale rate.
                        if (objitem.SaleRate1__IM_SRate1 != 0)
                        {
                            txtRate.Text = objitem.SaleRate1__IM_SRate1.ToString();
                        }
                    }
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void groupBox1_Enter(object sender, EventArgs e)
        {
        }
        private void frmSalesReturnBELSAREXNew_KeyDown(object sender, KeyEventArgs e)
        {
        }
        /// <summary>
        /// Design number lookup from keyword group 15, built like the transport lookup. It sets no
        /// window title, and InputText is only set when the key is a letter.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            { 
                string textval = txtDesign.Text.ToString();

                frmList frmlst = new frmList();
                frmlst.strKeyCode = "Design No";
                frmlst.intKeyNo = 15;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                { frmlst.InputText = e.KeyCode.ToString(); }

                List<Keyword> lstkeyword = new List<Keyword>();
                lstkeyword = Program.ObjKeywordDL.FillList(15);
                List<AmisysItem> lstitems = new List<AmisysItem>();
                for (int i = 0; i < lstkeyword.Count; i++)
                    lstitems.Add(new AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                frmlst.Myitems = lstitems;
                frmlst.X_Axis = gbWork.Location.X + 310;
                frmlst.Y_Axis = gbWork.Location.Y + 560;
                frmlst.W_Width = 300;
                frmlst.H_Height = 350;

                if (e.KeyCode == Keys.Return) frmlst.EnterKeyPressed = true; else frmlst.EnterKeyPressed = false;
                frmlst.ShowDialog();

                AmisysItem sa = frmlst.SelItem;
                frmlst.Dispose();
                txtDesign.Text = sa.Text;
                SendKeys.Send("{TAB}");

                // As in the transport lookup, an empty choice restores the text the box held
                // before the list opened.
                if (txtDesign.Text.Length == 0)
                {
                    txtDesign.Text = textval.ToString();

                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Runs when a sales entry is chosen. Get_InvNo is called first. The entry's Value2 and
        /// Value3 then give the sales id and round-off, which are passed with an expense type to
        /// Fill_CmbTax1.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Get_InvNo();
                // Value2 is parsed as an int, so a non-numeric Value2 stops the handler here,
                // after Get_InvNo has already run.
                int SalesId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value2.ToString());
                double RoundOff = ((AmisysItem)cmbSales.SelectedItem).Value3;
                string ExpType="";
                // The expense type follows the visible text of cmbtaxtype. Exactly "VAT" gives
                // "O"; any other text, including empty text, gives "-".
                if (cmbtaxtype.Text == "VAT")
                {
                    ExpType = "O";
                }
                else
                {
                    ExpType = "-";
                }
             
                Fill_CmbTax1(SalesId, RoundOff, ExpType);

            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Delivery-at lookup from keyword group 11, titled "Delivery At". It is placed at the same
        /// height as the transport list but further right, and an empty choice likewise restores
        /// the previous text.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
    
                string textval = txtDeliveryAt.Text.ToString();
                frmList frmlst = new frmList();
                frmlst.strKeyCode = "DeliveryAt"; 
                frmlst.Text = "Delivery At";
                frmlst.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                { frmlst.InputText = e.KeyCode.ToString(); }
              
                List<Keyword> lstkeyword = new List<Keyword>();
                lstkeyword = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> lstitems = new List<AmisysItem>();
                for (int i = 0; i < lstkeyword.Count; i++)
                    lstitems.Add(new AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                frmlst.Myitems = lstitems;
                frmlst.X_Axis = gbWork.Location.X + 400;
                frmlst.Y_Axis = gbWork.Location.Y + 145;
                frmlst.W_Width = 300;
                frmlst.H_Height = 350;

                if (e.KeyCode == Keys.Return) frmlst.EnterKeyPressed = true; else frmlst.EnterKeyPressed = false;
                frmlst.ShowDialog();

                AmisysItem sa = frmlst.SelItem;
                frmlst.Dispose();
                txtDeliveryAt.Text = sa.Text;
                SendKeys.Send("{TAB}");

                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = textval.ToString();

                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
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
        /// Goods-type lookup that opens only when the SalesInvoiceNew Remarks1 setting is exactly
        /// "T"; the default "F" or any other value makes the key do nothing. It uses keyword group
        /// 16. It neither sets EnterKeyPressed nor restores old text, so an empty choice clears
        /// txtTranRemarks.
        /// </summary>
        private void txtTranRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string Tran2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks1", "F");
                if (Tran2 == "T")
                {
                    frmList frmlst = new frmList();
                    frmlst.strKeyCode = "Remarks2";
                    frmlst.Text = "Goods Type"; 
                    frmlst.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    { frmlst.InputText = e.KeyCode.ToString(); }

                    List<Keyword> lstkeyword = new List<Keyword>();
                    lstkeyword = Program.ObjKeywordDL.FillList(16);
                    List<AmisysItem> lstitems = new List<AmisysItem>();
                    for (int i = 0; i < lstkeyword.Count; i++)
                        lstitems.Add(new AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                    frmlst.Myitems = lstitems;
                    frmlst.X_Axis = gbWork.Location.X + 650;
                    frmlst.Y_Axis = gbWork.Location.Y + 75;
                    frmlst.W_Width = 300;
                    frmlst.H_Height = 350;

                    frmlst.ShowDialog();

                    AmisysItem sa = frmlst.SelItem;
                    frmlst.Dispose();
                    txtTranRemarks.Text = sa.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {

                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same lookup shape as txtTranRemarks_KeyDown, but the result is written to txtRemarks and
        /// the list has no window title.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // This lookup is gated by the Remarks2 setting, which also defaults to "F". The
                // list is filled from keyword group 16, the group set as intKeyNo.
                string Tran2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (Tran2 == "T")
                {
                    frmList frmlst = new frmList();
                    frmlst.strKeyCode = "Remarks";
                    frmlst.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    { frmlst.InputText = e.KeyCode.ToString(); }

                    List<Keyword> lstkeyword = new List<Keyword>();
                    lstkeyword = Program.ObjKeywordDL.FillList(16);
                    List<AmisysItem> lstitems = new List<AmisysItem>();
                    for (int i = 0; i < lstkeyword.Count; i++)
                        lstitems.Add(new AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                    frmlst.Myitems = lstitems;
                    // This list alone is placed at the fixed coordinates 195, 0 instead of at an
                    // offset from gbWork.
                    frmlst.X_Axis = 195;
                    frmlst.Y_Axis = 0;
                    frmlst.W_Width = 300;
                    frmlst.H_Height = 350;

                    frmlst.ShowDialog();

                    AmisysItem sa = frmlst.SelItem;
                    frmlst.Dispose();
                    txtRemarks.Text = sa.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {

                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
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
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// On leaving the item remarks box, a bale expression such as "12x5" is evaluated and the
        /// product is written to txtPcs. The separator is looked for in the order '*', '/', 'X',
        /// 'x', and the first kind found splits the text into a left and a right number. For
        /// "12x5", medium is 2, initial parses "12", final parses "5", and txtPcs becomes "60". A
        /// '/' separator also multiplies.
        /// </summary>
        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                string NoofBales;
                NoofBales = txtItemRemarks.Text;

                // Text with none of the four separators is left as it is, and txtPcs is not
                // changed.
                if (NoofBales.Contains('X') || NoofBales.Contains('x') || NoofBales.Contains('*') || NoofBales.Contains('/'))
                {

                    int medium = 0;
                    int remain = NoofBales.Length;
                    if (NoofBales.Contains('*'))
                    { medium = NoofBales.IndexOf('*'); }
                    else if (NoofBales.Contains('/'))
                    { medium = NoofBales.IndexOf('/'); }
                    else if (NoofBales.Contains('X'))
                    { medium = NoofBales.IndexOf('X'); }
                    else if (NoofBales.Contains('x'))
                    { medium = NoofBales.IndexOf('x'); }

                    int initial = 0;
                    int final = 0;

                    // int.Parse fails on empty or non-numeric parts, as in "x5" or "12*5kg". The
                    // catch then shows and logs the error, and txtPcs keeps its old value.
                    initial = int.Parse(NoofBales.Substring(0, medium).ToString());
                    // The length remain - (medium + 1) takes everything after the separator up to
                    // the end. For "3*40", medium is 1 and the length is 4 - 2 = 2, giving "40".
                    final = int.Parse(NoofBales.Substring((medium + 1), (remain - (medium + 1))).ToString());
                    txtPcs.Text = (initial * final).ToString();
                }
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only digits and backspace reach the payment-days box. Setting Handled to true drops any
        /// other character before it is inserted.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Stores the character just typed into the form's stringKeyValue field, replacing
                // any earlier one.
                stringKeyValue = e.KeyChar.ToString();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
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
        /// <summary>
        /// Same digit-and-backspace filter as the payment-days box, applied to the invoice number.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
           
        }
        /// <summary>
        /// Runs each time a grid cell opens its editing control. Both key filters are removed first
        /// because the grid reuses one editing control across cells. Without the removal, a filter
        /// from an earlier cell would stay attached or be added twice. Removing a handler that is
        /// not attached has no effect.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell dc = dataGridView1.CurrentCell;
                Int32 rcount = dataGridView1.Rows.Count;
                int col = dc.ColumnIndex;
                int row = dc.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                // Because the tests are joined with ||, column 34 always reaches the inner branch.
                // Column 3 reaches it only on the last row or when column 10 is not "I", and other
                // columns get no filter at all.
                if (col == 34 || row == rcount - 1 || dataGridView1[10, row].Value.ToString() != "I")
                {
                    if (col == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (col == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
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
        /// Prepares the customer list popup before it is shown. It is positioned relative to gbWork
        /// and limited to the customer group number held in the global settings.
        /// </summary>
        private void obbeNixGrid1_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 125;
                alstCustomer.Y_Axis = gbWork.Location.Y + 110;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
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
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstAgent_SelIndexChanged()
        {
            try
            {
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }
        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtmtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// A new main date is copied into dtpChallanDate, dtpLrDate and dtpOrderDate, overwriting
        /// what those pickers held. Changing one of those pickers later does not change dtpDate.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void label1_Click(object sender, EventArgs e)
        {
        }
        private void label32_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Changing the tax type calls Fill_CmbInvType. The invoice, sales and tax combos below
        /// react only through their own SelectedIndexChanged handlers.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_CmbInvType();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Both values are parsed as ints from the selected AmisysItem. If either combo has
                // no selection, the cast yields null and the catch runs without calling
                // fill_comboSales.
                int taxtype = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                int InvType = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                fill_comboSales(taxtype, InvType);
              
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes the chosen tax's Value and the fixed type "O" to Fill_CmbTax2. It then writes the
        /// tax's text into column 3 and its Value2 into column 34 of the row 14 from the end of the
        /// grid. With 20 rows that is row index 6, and cmbTax2 writes to the row below it, index 7.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int Tax1 = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                string RaftConstCreditNoteR = "O";
                Fill_CmbTax2(Tax1, RaftConstCreditNoteR);

                if (cmbTax1.Text != null)
                {
                    // The grid needs at least 14 rows. With fewer, the row index is negative and
                    // the assignment throws into the catch after Fill_CmbTax2 has already run.
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the second tax's text and Value2 into columns 3 and 34 of the row 13 from the
        /// end, directly below the row used by cmbTax1. Adding or removing rows at the end of the
        /// grid shifts both target rows.
        /// </summary>
        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbTax2.Text != null)
                {
                    dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Value2.ToString();
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstItem_Load_1(object sender, EventArgs e)
        {

        }

        private void label15_Click(object sender, EventArgs e)
        {

        }

        private void txtOthersRefNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtCustRefNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void label20_Click(object sender, EventArgs e)
        {

        }
    }
}

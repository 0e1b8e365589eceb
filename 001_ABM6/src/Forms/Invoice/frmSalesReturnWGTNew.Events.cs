/*
 * Handles keyboard, selection and grid events for a sales return entry form, and holds most of the
 * form's interactive logic. Enter is turned into Tab so the user moves from field to field, and
 * several text boxes open a modal frmList lookup filled from keyword lists, then write the chosen
 * text back. The tax and invoice combos form a chain: each selection handler reads the combo
 * before it and calls a fill method for the next one. The two tax combos also write their choice
 * into fixed rows counted from the bottom of the grid. Grid handlers decide per cell whether
 * editing is allowed and which key filter runs, and each handler with a body catches exceptions,
 * shows them and logs them instead of letting them escape.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM_6.MDI;
using ABM6_Invoice;
using MySql.Data.MySqlClient;
using ABM6_Account;
using ABM6_Item;
using ABM6_Reference;
using LorraTor;
using ClassLibrary1;
using ABM6_Challan;
using ABM6_Attendence;
namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnWGTNew : Form
    {
        void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Pressing Enter where this event is raised sends a Tab keystroke, which moves focus to
        /// the next control in tab order; other keys pass through unchanged.
        /// </summary>
        private void frmSalesReturnWGTNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                // The error text joins the form name, the running method's name (found by
                // reflection, so the same block works unchanged in any handler), the exception
                // message and its source. It is shown to the user and then written to the
                // exception log, and the same block ends every handler below.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same Enter-to-Tab behaviour as the form-level handler, applied to the customer list
        /// control.
        /// </summary>
        private void alstcustomerNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Prepares the item lookup list before it is shown. Its position is offset from gbWork's
        /// top-left corner, and its group comes from the selected cmbGroup entry. SearchFlag is
        /// read from the company INI key "Common/ItemFilter" and is "false" when the key is
        /// missing.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // If cmbGroup has no selection, the cast yields null and reading Value throws; the
                // catch below reports it.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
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

        /// <summary>
        /// Decides on each cell entry whether the whole grid is editable. The grid is editable only
        /// in column 34, and only when the cell is not in the last row and column 10 of that row is
        /// not "I"; in every other case ReadOnly is set to true. Example: with 20 rows, entering
        /// column 34 of row 5 whose column 10 holds "S" makes the grid editable, while the same
        /// column in row 19 leaves it read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                // iRow is a count, so the index of the last row is iRow - 1.
                int iRow = dataGridView1.Rows.Count;
                int iCol = cell.ColumnIndex;
                int iCurRow = cell.RowIndex;

                if ((iCol == 34) && ((iCurRow != iRow - 1) && (dataGridView1[10, iCurRow].Value.ToString() != "I")))
                {
                    dataGridView1.ReadOnly = false;
                    return;
                }
                dataGridView1.ReadOnly = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens a modal Transport picker when a key goes down in the transport box. The picker is
        /// filled from keyword list 12, placed relative to gbWork, and returns SelItem after
        /// ShowDialog. The chosen text replaces the box and focus moves on with Tab; if the chosen
        /// text is empty, the box's earlier text is restored.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Saved before the dialog opens so it can be put back when nothing is picked.
                String SelectedText = txtTransport.Text.ToString();
                AmisysItem amsItem;
                frmList oList = new frmList();
                oList.strKeyCode = "Transport";
                oList.Text = "Transport";
                oList.intKeyNo = 12;
                // Key values 65 to 90 are Keys.A to Keys.Z, so a typed letter is handed to the
                // list as its starting search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oList.InputText = e.KeyCode.ToString();
                }
                // This test sets the final InputText: a letter key keeps its name, such as "T",
                // and any other key, Enter included, leaves it empty.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                    oList.InputText = Convert.ToString(e.KeyCode);
                else
                    oList.InputText = "";
                // Each stored keyword becomes an AmisysItem built from the keyword value and its
                // group number, in that order.
                List<ABM6_Item.Keyword> keywords = new List<ABM6_Item.Keyword>();
                keywords = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < keywords.Count; i++)
                {
                    items.Add(new AmisysItem(keywords[i].KeyValue__Z_KeyValue, keywords[i].GrpNo__Z_GrpNo));
                }
                oList.Myitems = items;

                // The offsets are added to gbWork's location, so the list opens at the same place
                // relative to the group box wherever the box sits.
                oList.X_Axis = gbWork.Location.X + 115;
                oList.Y_Axis = gbWork.Location.Y + 145;
                oList.W_Width = 300;
                oList.H_Height = 350;
                oList.Text = "Transport";


                // Tells the list whether it was opened with Enter or with another key.
                if (e.KeyCode == Keys.Return)
                    oList.EnterKeyPressed = true;
                else
                    oList.EnterKeyPressed = false;

                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has chosen or left, and before the form is disposed.
                oList.ShowDialog();
                amsItem = oList.SelItem;
                oList.Dispose();
                txtTransport.Text = amsItem.Text;
                // SendKeys moves focus to the next control, as if Tab had been pressed.
                SendKeys.Send("{TAB}");

                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = SelectedText.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Fills the rate when an item is picked in the item list. The item is read only when SelId
        /// is positive and the company INI key "SalesInvoiceNew/ItemRateType" is "1", which is also
        /// its default. In that case the item's first sale rate is copied to txtRate; any other
        /// setting leaves txtRate untouched.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {
                  ABM6_Item.Item item = new ABM6_Item.Item();
                  ABM6_Item.RateList rate = new ABM6_Item.RateList();
                    string strRateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    if (strRateType == "1")
                    {
                        item = (ABM6_Item.Item)Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                        // A sale rate of 0 is treated as unset, so whatever the user already typed
                        // in txtRate is kept.
                        if (item.SaleRate1__IM_SRate1 != 0)
                        {
                            txtRate.Text = item.SaleRate1__IM_SRate1.ToString();
                        }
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

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }


        private void frmSalesReturnWGTNew_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Design number picker. It works like the transport lookup but reads keyword list 15,
        /// opens further right and lower, and sets no window title. InputText is assigned only for
        /// letter keys and is otherwise left as the list has it.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                String SelectedText = txtDesign.Text.ToString();
                AmisysItem amsItem;
                frmList oList = new frmList();
                oList.strKeyCode = "Design No";
                oList.intKeyNo = 15;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oList.InputText = e.KeyCode.ToString();
                }



                List<ABM6_Item.Keyword> keywords = new List<ABM6_Item.Keyword>();
                keywords = Program.ObjKeywordDL.FillList(15);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < keywords.Count; i++)
                {
                    items.Add(new AmisysItem(keywords[i].KeyValue__Z_KeyValue, keywords[i].GrpNo__Z_GrpNo));
                }
                oList.Myitems = items;

                oList.X_Axis = gbWork.Location.X + 310;
                oList.Y_Axis = gbWork.Location.Y + 560;
                oList.W_Width = 300;
                oList.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    oList.EnterKeyPressed = true;
                else
                    oList.EnterKeyPressed = false;

                oList.ShowDialog();
                amsItem = oList.SelItem;
                oList.Dispose();
                txtDesign.Text = amsItem.Text;
                SendKeys.Send("{TAB}");

                // Restores the text that was in the box when the dialog returns an empty
                // selection.
                if (txtDesign.Text.Length == 0)
                {
                    txtDesign.Text = SelectedText.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Refreshes the invoice number and the first tax combo when the sales type changes. Value2
        /// of the chosen entry is parsed as an int, and Value3 is passed on as the tax percent. The
        /// tax group letter is "O" when cmbtaxtype shows "VAT" and "-" otherwise. Example: with
        /// VAT, Value2 "3" and Value3 5.0, the call is Fill_CmbTax1(3, 5.0, "O").
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Get_InvNo runs before the parse, so the number is refreshed even when Value2 is
                // not numeric and the parse below throws.
                Get_InvNo();
                int i_Tx_Sys_F = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value2.ToString());
                double d_Tx_TaxPercent = ((AmisysItem)cmbSales.SelectedItem).Value3;
                string stTaxTy;
                if (cmbtaxtype.Text == "VAT")
                {
                    stTaxTy = "O";
                }
                else
                {
                    stTaxTy = "-";
                }
                Fill_CmbTax1(i_Tx_Sys_F, d_Tx_TaxPercent, stTaxTy);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Delivery-at picker using keyword list 11, placed on the same row as the transport picker
        /// (same Y offset of 145) but further right. It follows the same steps as the transport
        /// lookup, including restoring the previous text on an empty choice.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                String SelectedText = txtDeliveryAt.Text.ToString();
                AmisysItem amsItem;
                frmList oList = new frmList();
                oList.strKeyCode = "DeliveryAt";
                oList.Text = "Delivery At";
                oList.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> keywords = new List<ABM6_Item.Keyword>();
                keywords = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < keywords.Count; i++)
                {
                    items.Add(new AmisysItem(keywords[i].KeyValue__Z_KeyValue, keywords[i].GrpNo__Z_GrpNo));
                }
                oList.Myitems = items;

                oList.X_Axis = gbWork.Location.X + 400;
                oList.Y_Axis = gbWork.Location.Y + 145;
                oList.W_Width = 300;
                oList.H_Height = 350;


                if (e.KeyCode == Keys.Return)
                    oList.EnterKeyPressed = true;
                else
                    oList.EnterKeyPressed = false;

                oList.ShowDialog();
                amsItem = oList.SelItem;
                oList.Dispose();
                txtDeliveryAt.Text = amsItem.Text;
                SendKeys.Send("{TAB}");

                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = SelectedText.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Goods-type picker for the transport remarks box. It runs only when the company INI key
        /// "SalesInvoiceNew/Remarks1" is "T"; the default "F" leaves the box as plain text entry.
        /// It reads keyword list 16 and, unlike the other pickers, neither sets EnterKeyPressed nor
        /// restores the earlier text, so an empty choice empties the box.
        /// </summary>
        private void txtTranRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string str_Remarks1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks1", "F");
                if (str_Remarks1 == "T")
                {

                    AmisysItem amsItem;
                    frmList oList = new frmList();
                    oList.strKeyCode = "Remarks2";
                    oList.Text = "Goods Type";
                    oList.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        oList.InputText = e.KeyCode.ToString();
                    }
                    List<ABM6_Item.Keyword> keywords = new List<ABM6_Item.Keyword>();
                    keywords = Program.ObjKeywordDL.FillList(16);
                    List<AmisysItem> items = new List<AmisysItem>();
                    for (int i = 0; i < keywords.Count; i++)
                    {
                        items.Add(new AmisysItem(keywords[i].KeyValue__Z_KeyValue, keywords[i].GrpNo__Z_GrpNo));
                    }
                    oList.Myitems = items;

                    oList.X_Axis = gbWork.Location.X + 650;
                    oList.Y_Axis = gbWork.Location.Y + 75;
                    oList.W_Width = 300;
                    oList.H_Height = 350;

                    oList.ShowDialog();
                    amsItem = oList.SelItem;
                    oList.Dispose();
                    txtTranRemarks.Text = amsItem.Text;
                    SendKeys.Send("{TAB}");

                }
                else
                {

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
        /// Remarks picker, controlled by the INI key "SalesInvoiceNew/Remarks2". It shares keyword
        /// list 16 with the goods-type picker, so both boxes offer the same entries.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string str_Remarks2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (str_Remarks2 == "T")
                {

                    AmisysItem amsItem;
                    frmList oList = new frmList();
                    oList.strKeyCode = "Remarks";
                    oList.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        oList.InputText = e.KeyCode.ToString();
                    }
                    List<ABM6_Item.Keyword> keywords = new List<ABM6_Item.Keyword>();
                    keywords = Program.ObjKeywordDL.FillList(16);
                    List<AmisysItem> items = new List<AmisysItem>();
                    for (int i = 0; i < keywords.Count; i++)
                    {
                        items.Add(new AmisysItem(keywords[i].KeyValue__Z_KeyValue, keywords[i].GrpNo__Z_GrpNo));
                    }
                    oList.Myitems = items;

                    // The position is fixed at 195, 0 rather than offset from gbWork, so this list
                    // does not follow the group box.
                    oList.X_Axis = 195;
                    oList.Y_Axis = 0;
                    oList.W_Width = 300;
                    oList.H_Height = 350;

                    oList.ShowDialog();
                    amsItem = oList.SelItem;
                    oList.Dispose();
                    txtRemarks.Text = amsItem.Text;
                    SendKeys.Send("{TAB}");

                }
                else
                {

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When the item remarks box loses focus, text of the form number-separator-number is
        /// turned into a piece count. Separators are tried in the order '*', '/', 'X', 'x', and the
        /// first occurrence of the first one found splits the text. The two numbers are always
        /// multiplied, whichever separator was found. Example: "12x5" gives iStartPos 2, the parts
        /// 12 and 5, and txtPcs becomes "60"; text with no separator leaves txtPcs alone.
        /// </summary>
        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                string ss;
                ss = txtItemRemarks.Text;
                if (ss.Contains('X') || ss.Contains('x') || ss.Contains('*') || ss.Contains('/'))
                {
                    int iStartPos = 0;
                    int iLen = ss.Length;
                    if (ss.Contains('*'))
                    {
                        iStartPos = ss.IndexOf('*');
                    }
                    else if (ss.Contains('/'))
                    {
                        iStartPos = ss.IndexOf('/');
                    }
                    else if (ss.Contains('X'))
                    {
                        iStartPos = ss.IndexOf('X');
                    }
                    else if (ss.Contains('x'))
                    {
                        iStartPos = ss.IndexOf('x');
                    }
                    else
                    { }
                    int iFirstNumber = 0;
                    int iSecNumber = 0;
                    // int.Parse throws on a non-numeric part such as "ab*3" or on an empty side
                    // such as "*3"; the catch reports it, and txtPcs keeps its old value.
                    iFirstNumber = int.Parse(ss.Substring(0, iStartPos).ToString());
                    // The length iLen - (iStartPos + 1) takes everything after the separator up to
                    // the end; for "12x5" this is Substring(3, 1), which is "5".
                    iSecNumber = int.Parse(ss.Substring(iStartPos + 1, (iLen - (iStartPos + 1))).ToString());
                    txtPcs.Text = (iFirstNumber * iSecNumber).ToString();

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
        /// Lets only digits and backspace (char 8) into the payment days box; setting Handled to
        /// true drops any other character before it reaches the text.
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
        /// Stores the last character typed in the transport box in the form's stringKeyValue field.
        /// </summary>
        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                stringKeyValue = e.KeyChar.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Same digits-plus-backspace filter as the payment days box, applied to the invoice
        /// number.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Chooses the key filter for the grid's editing control. Both known filters are detached
        /// first. Then AllowAll is attached in column 3 and CheckKeyDigitForInvoice in column 34,
        /// but only when the cell is in column 34, in the last row, or in a row whose column 10 is
        /// not "I"; other columns get no filter.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int iRow = dataGridView1.Rows.Count;
                int iCol = cell.ColumnIndex;
                int iCurRow = cell.RowIndex;

                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                if ((iCol == 34) || (iCurRow == iRow - 1) || (dataGridView1[10, iCurRow].Value.ToString() != "I"))
                {
                    if (iCol == 3)
                    {
                        // A handler is added each time an editing control is shown. The grid can
                        // reuse the same editing control across cells, so handlers from earlier
                        // edits are removed first.
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (iCol == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                    else
                    {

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
        /// Prepares the customer list before it is shown: it is placed relative to gbWork and
        /// limited to the customer group number held in Program.oGlobal.GrpCustomer.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstAgent_SelIndexChanged()
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtmtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the challan, LR and order dates to the document date each time that date changes. A
        /// date the user changes by hand afterwards stays until the document date changes again.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Rebuilds the invoice type list whenever the tax type changes.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_CmbInvType();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the numeric Value of the selected tax type and invoice type and refills the sales
        /// combo from that pair. int.Parse throws if either Value is not a whole number, and a
        /// missing selection makes the cast null; both are caught below.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int iTaxType = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                int iinvType = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                fill_comboSales(iTaxType, iinvType);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Fills the second tax combo from the chosen first tax, using group type "O". It then
        /// copies the tax name into column 3 and its Value2 into column 34 of the row 14 from the
        /// end of the grid; with 30 rows, that is index 16.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int itax = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());

                string groupType = "O";
                Fill_CmbTax2(itax, groupType);
                if (cmbTax1.Text != null)
                {
                    // The target row is counted back from Rows.Count, so it stays tied to the
                    // bottom of the grid. Column 3 then accepts any key and column 34 only the
                    // filtered ones, as set up in the editing-control handler.
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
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
        /// Copies the second tax's name and Value2 into columns 3 and 34 of the row 13 from the
        /// end, which is the row just below the one cmbTax1 fills.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

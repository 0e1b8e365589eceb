/*
 * Event handlers for a sales return entry form. Pressing Enter is turned into Tab. The Transport,
 * Delivery At, Design and two Remarks text boxes each open a modal MDI.frmList pick-list, filled
 * from Program.ObjKeywordDL, and copy the chosen text back. The grid decides per cell whether it
 * is editable and which keystroke filter its editor uses. Combo changes cascade: tax type calls
 * Fill_CmbInvType, invoice type feeds fill_comboSales, sales calls Get_InvNo and Fill_CmbTax1, and
 * tax 1 calls Fill_CmbTax2; the tax 1 and tax 2 selections are also written into grid rows counted
 * back from the last row. Each handler with a try block formats exceptions into the shared
 * LogMessage field, shows them in a message box and writes them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using MDI = ABM_6.MDI;
using ABM_6.Reports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ObbeNix;
using Weldano;
using ClassLibrary1;
using ABM6_Item;
using ABM6_Invoice;
using ABM6_Reference;
using IxveRix;
using LorraTor;
using System.Reflection;
using ABM6_Quote;
using ABM6_Account;
using ABM6_Voucher;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnZALDANONew : Form
    {
        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Form-level Enter handling: a carriage return (KeyChar 13) from the focused control is
        /// replaced in effect by a Tab, so the user can move through the fields with Enter.
        /// </summary>
        private void frmSalesReturnZALDANONew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    // SendKeys queues a Tab keystroke to the active control; e.Handled is left
                    // false, so the Enter character still reaches the control as well.
                    System.Windows.Forms.SendKeys.Send("{TAB}");

                }
            }
            catch (Exception Ex)
            {
                // The message carries the form name, the handler name from reflection, the
                // exception text and its source, in the form "Err ~ form ~ method() : message
                // Source : source". It is stored in the shared LogMessage field, then shown and
                // logged.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Same Enter-to-Tab behaviour as the form handler, attached to the customer list control
        /// so Enter leaves it for the next field.
        /// </summary>
        private void alstcustomerNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
        /// Prepares the item list before it opens. It places the list relative to the gbWork group
        /// box, limits it to the group chosen in cmbGroup and passes the company object and the
        /// search filter flag.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                // Offsets are added to gbWork's position, so the list follows the group box if the
                // layout moves.
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 675;
                // Casting SelectedItem to AmisysItem and reading Value throws when cmbGroup has no
                // selection; the catch below then reports it and the remaining properties are not
                // set.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The INI value is passed on as a string; it is "false" when the Common/ItemFilter
                // key is absent.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Makes the whole grid read-only or editable each time a cell is entered, so only selected
        /// cells accept typing. A cell is editable only when it is in column 3 or 34, it is not in
        /// the last row, and column 10 of its row is not "I".
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            DataGridViewCell c = dataGridView1.CurrentCell;
            int rowsCount = dataGridView1.Rows.Count;

            int colIndex = c.ColumnIndex;
            int rowIndex = c.RowIndex;
            // Example with 15 rows: entering row 2, column 3, where column 10 holds "T", makes the
            // grid editable; the same column in row 14 (the last row), or in a row whose column 10
            // is "I", makes it read-only. Column 10 is read only after the first two tests pass,
            // so a null there fails only for candidate cells.
            if ((colIndex == 3 || colIndex == 34) && (rowIndex != (rowsCount-1))&&dataGridView1[10,rowIndex].Value.ToString()!="I")
            {
                dataGridView1.ReadOnly = false;
            }
            else
            {
                dataGridView1.ReadOnly = true;
            }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {

        }

       

        /// <summary>
        /// Any key that reaches KeyDown opens the Transport pick-list, which is modal. The chosen
        /// keyword text replaces the box contents and focus moves on with a Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The current text is kept so that it can be restored when the list returns an
                // empty choice.
                string oldTxt = txtTransport.Text.ToString();
                AmisysItem mylistItem;
                MDI.frmList ListForm = new MDI.frmList();
                ListForm.strKeyCode = "Transport";
                ListForm.Text = "Transport";
                // intKeyNo matches the keyword list number passed to FillList below, so the dialog
                // and its data refer to the same keyword set.
                ListForm.intKeyNo = 12;

                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    ListForm.InputText = e.KeyCode.ToString();
                }
                // The if/else here sets the final search text: a letter key A–Z (key codes 65–90)
                // seeds the list with that letter, and any other key, such as Return or F2, leaves
                // it empty.
                if ((Convert.ToInt32(e.KeyCode) >= 65) && (Convert.ToInt32(e.KeyCode) <= 90))
                {
                    ListForm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    ListForm.InputText = "";
                }

                List<Keyword> MyKeywordList = new List<Keyword>();
                // Each Keyword becomes an AmisysItem that holds the keyword text and its group
                // number cast to long, which is the shape frmList.Myitems takes.
                MyKeywordList = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < MyKeywordList.Count; i++)
                {
                    myitems.Add(new AmisysItem(MyKeywordList[i].KeyValue__Z_KeyValue , (long)MyKeywordList[i].GrpNo__Z_GrpNo));
                }

                ListForm.Myitems = myitems;
                ListForm.X_Axis = gbWork.Location.X + 115;
                ListForm.Y_Axis = gbWork.Location.Y + 145;
                ListForm.W_Width = 300;
                ListForm.H_Height = 350;
                ListForm.Text = "Transport";

                // Tells the dialog whether it was opened with Return rather than with a letter or
                // another key.
                if (e.KeyCode == Keys.Return)
                    ListForm.EnterKeyPressed = true;
                else
                    ListForm.EnterKeyPressed = false;
                // ShowDialog blocks until the list closes; SelItem must be read before Dispose
                // releases the dialog.
                ListForm.ShowDialog();
                mylistItem = ListForm.SelItem;
                ListForm.Dispose();
                txtTransport.Text = mylistItem.Text;
                SendKeys.Send("{TAB}");
                // When the chosen text is empty, the text saved on entry is put back, so backing
                // out of the list does not clear the field.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = oldTxt.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// When the item list selection changes to a real item (SelId &gt; 0) and the
        /// SalesInvoiceNew/ItemRateType INI setting is "1" (also the default when the key is
        /// absent), the item is read from the item store and its first sale rate is copied into
        /// txtRate.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
            if (alstItem.SelId > 0)
            {
                
                ABM6_Item.Item oItem = new ABM6_Item.Item();
                RateList oRateList = new RateList();
                string ItemRateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                if (ItemRateType == "1")
                {
                    oItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                    // A zero sale rate is not copied, so a rate already typed or set earlier stays
                    // in txtRate.
                    if (oItem.SaleRate1__IM_SRate1 != 0)
                    {
                        txtRate.Text = oItem.SaleRate1__IM_SRate1.ToString();
                    }

                }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void frmSalesReturnZALDANONew_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Design number pick-list, built the same way as the Transport one but from keyword list
        /// 15 and placed lower and further right within gbWork.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string previousText = txtDesign.Text.ToString();
                AmisysItem chosenItem;
                MDI.frmList DesignList = new MDI.frmList();
                DesignList.strKeyCode = "Design No";
                DesignList.Text = "Design No";
                DesignList.intKeyNo = 15;

                // Only a letter key A–Z seeds the search text; for any other key InputText is not
                // assigned here and keeps whatever value frmList starts with.
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    DesignList.InputText = e.KeyCode.ToString();
                }

                List<Keyword> DesignKeywords = new List<Keyword>();
                DesignKeywords = Program.ObjKeywordDL.FillList(15);
                List<AmisysItem> designItems = new List<AmisysItem>();
                foreach (Keyword oKeyword in DesignKeywords)
                {
                    designItems.Add(new AmisysItem(oKeyword.KeyValue__Z_KeyValue, (long)oKeyword.GrpNo__Z_GrpNo));
                }

                DesignList.Myitems = designItems;
                DesignList.X_Axis = gbWork.Location.X + 310;
                DesignList.Y_Axis = gbWork.Location.Y + 560;
                DesignList.W_Width = 300;
                DesignList.H_Height = 350;
                // The Return check is written as one boolean expression, with the same effect as
                // the if/else in the other pick-list handlers.
                DesignList.EnterKeyPressed = (e.KeyCode == Keys.Return);
                DesignList.ShowDialog();
                chosenItem = DesignList.SelItem;
                DesignList.Dispose();
                txtDesign.Text = chosenItem.Text;
                SendKeys.Send("{TAB}");
                // An empty choice restores the design number held before the list opened.
                if (txtDesign.Text.Length == 0)
                {
                    txtDesign.Text = previousText.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Attaches the keystroke filter that matches the cell being edited. The grid reuses its
        /// editing control from cell to cell, so both filters are removed first; without this,
        /// filters would pile up and a cell could end up with both.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
            DataGridViewCell c = dataGridView1.CurrentCell;
            int rowsCount = dataGridView1.Rows.Count;

            int colIndex = c.ColumnIndex;
            int rowIndex = c.RowIndex;
            e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
            e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
            // A filter is added only when the cell is in column 34, the last row, or a row whose
            // column 10 is not "I". Example: column 3 in a middle row with "T" in column 10 gets
            // AllowAll; column 34 gets CheckKeyDigitForInvoice; column 3 in a middle row with "I"
            // in column 10 gets neither, though CellEnter has already made that cell read-only.
            if ((colIndex == 34) || (rowIndex == (rowsCount - 1)) || dataGridView1[10, rowIndex].Value.ToString() != "I")
            {
                if ((colIndex == 3))
                    e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                else if ((colIndex == 34))
                    e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
            }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        

        /// <summary>
        /// On a sales type change, Get_InvNo runs first. The selected item's Value2 (as int) and
        /// Value3 (as double), together with a tax code, are then passed to Fill_CmbTax1, so tax 1
        /// depends on the chosen sales type.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
            Get_InvNo();
            int GT = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value2.ToString());
            Double DPerc = ((AmisysItem)cmbSales.SelectedItem).Value3;
            string ST;
            // The code is "O" only when the tax type combo text is exactly "VAT"; any other text
            // gives "-".
            if (cmbtaxtype.Text == "VAT")
            {
                ST = "O";
            }
            else
            {
                ST = "-";
            }
            Fill_CmbTax1(GT, DPerc, ST);
            }
            catch(Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            
        }

        /// <summary>
        /// Delivery At pick-list, driven from keyword list 11 and placed to the right of the
        /// Transport list. It follows the same seed, select, Tab and restore steps.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string oldTxt = txtDeliveryAt.Text.ToString();
                AmisysItem mylistItem;
                MDI.frmList ListForm = new MDI.frmList();
                ListForm.strKeyCode = "DeliveryAt";
                ListForm.Text = "Delivery At";
                ListForm.intKeyNo = 11;

                // A letter key A–Z seeds the search; for any other key the search text is left as
                // frmList starts it.
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    ListForm.InputText = e.KeyCode.ToString();
                }

                List<Keyword> MyKeywordList = new List<Keyword>();
                MyKeywordList = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < MyKeywordList.Count; i++)
                {
                    myitems.Add(new AmisysItem(MyKeywordList[i].KeyValue__Z_KeyValue, (long)MyKeywordList[i].GrpNo__Z_GrpNo));
                }

                ListForm.Myitems = myitems;
                ListForm.X_Axis = gbWork.Location.X + 400;
                ListForm.Y_Axis = gbWork.Location.Y + 145;
                ListForm.W_Width = 300;
                ListForm.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    ListForm.EnterKeyPressed = true;
                else
                    ListForm.EnterKeyPressed = false;
                ListForm.ShowDialog();
                mylistItem = ListForm.SelItem;
                ListForm.Dispose();
                txtDeliveryAt.Text = mylistItem.Text;
                SendKeys.Send("{TAB}");
                // An empty selection puts back the text that was in the box before the list
                // opened.
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = oldTxt.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
        /// Opens the keyword list 16 pick-list for txtTranRemarks only when the
        /// SalesInvoiceNew/Remarks1 INI value is exactly "T". With the default "F", or any other
        /// value, the key goes to the box as normal typing.
        /// </summary>
        private void txtTranRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string flag; 
                flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks1", "F");
                if (flag == "T")
                {
                    AmisysItem mylistItem;
                    MDI.frmList ListForm = new MDI.frmList();
                    ListForm.strKeyCode = "Remarks2";
                    ListForm.Text = "Goods Type";
                    ListForm.intKeyNo = 16;

                    if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                    {
                        ListForm.InputText = e.KeyCode.ToString();
                    }

                    List<Keyword> MyKeywordList = new List<Keyword>();
                    MyKeywordList = Program.ObjKeywordDL.FillList(16);
                    List<AmisysItem> myitems = new List<AmisysItem>();
                    for (int i = 0; i < MyKeywordList.Count; i++)
                    {
                        myitems.Add(new AmisysItem(MyKeywordList[i].KeyValue__Z_KeyValue, (long)MyKeywordList[i].GrpNo__Z_GrpNo));
                    }

                    // EnterKeyPressed is not set here, and the old text is not restored
                    // afterwards, so whatever SelItem holds, including empty text, is written into
                    // the box.
                    ListForm.Myitems = myitems;
                    ListForm.X_Axis = gbWork.Location.X + 650;
                    ListForm.Y_Axis = gbWork.Location.Y + 75;
                    ListForm.W_Width = 300;
                    ListForm.H_Height = 350;
                    ListForm.ShowDialog();
                    mylistItem = ListForm.SelItem;
                    ListForm.Dispose();
                    txtTranRemarks.Text = mylistItem.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same pick-list for txtRemarks, switched by the SalesInvoiceNew/Remarks2 INI value, and
        /// also drawn from keyword list 16.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string flag;
                flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (flag == "T")
                {
                    AmisysItem mylistItem;
                    MDI.frmList ListForm = new MDI.frmList();
                    ListForm.strKeyCode = "Remarks";
                    ListForm.intKeyNo = 16;

                    if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                    {
                        ListForm.InputText = e.KeyCode.ToString();
                    }

                    List<Keyword> MyKeywordList = new List<Keyword>();
                    MyKeywordList = Program.ObjKeywordDL.FillList(16);
                    List<AmisysItem> myitems = new List<AmisysItem>();
                    for (int i = 0; i < MyKeywordList.Count; i++)
                    {
                        myitems.Add(new AmisysItem(MyKeywordList[i].KeyValue__Z_KeyValue, (long)MyKeywordList[i].GrpNo__Z_GrpNo));
                    }

                    ListForm.Myitems = myitems;
                    // The list is placed at a fixed screen position, 195 by 0, not relative to
                    // gbWork like the other lists, and its window title is not set.
                    ListForm.X_Axis = 195;
                    ListForm.Y_Axis = 0;
                    ListForm.W_Width = 300;
                    ListForm.H_Height = 350;
                    ListForm.ShowDialog();
                    mylistItem = ListForm.SelItem;
                    ListForm.Dispose();
                    txtRemarks.Text = mylistItem.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// When the item remarks box loses focus and its text holds one of 'X', 'x', '*' or '/',
        /// the numbers on either side of that character are multiplied and the product is written
        /// to txtPcs. The remarks text itself is left unchanged.
        /// </summary>
        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
            string str;
            str = txtItemRemarks.Text;
            if ((str.Contains('X')) || (str.Contains('x')) || (str.Contains('*')) || (str.Contains('/')))
            {
                int len = str.Length;
                int multchar = 0;
                    // The separator is chosen in the order '*', '/', 'X', 'x', and the first match
                    // of that character in the text is used. For "3x4*5" the '*' at index 3 wins,
                    // so the left part "3x4" fails to parse.
                    if (str.Contains('*'))
                    {
                        multchar = str.IndexOf('*');
                    }
                    else if (str.Contains('/'))
                    {
                        multchar = str.IndexOf('/');
                    }
                    else if (str.Contains('X'))
                    {
                        multchar = str.IndexOf('X');
                    }
                    else if (str.Contains('x'))
                    {
                        multchar = str.IndexOf('x');
                    }
                    int num1 = 0,num2=0;
                // Worked example: for "12x5", the separator index is 2, num1 is 12 and num2 is 5,
                // so txtPcs becomes "60". "10/4" also gives "40", because both sides are
                // multiplied whatever the separator. Text such as "ax5" or "12x" throws a format
                // exception, which the catch reports; txtPcs is not changed.
                num1= int.Parse(str.Substring(0, multchar).ToString());
                num2 = int.Parse(str.Substring(multchar+1, (len-(multchar+1))).ToString());
                txtPcs.Text = (num1 * num2).ToString();

            }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts only the digits '0'–'9' (character codes 48–57) and backspace (8); any other
        /// typed character is swallowed by setting Handled.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                 // The last character typed in txtTransport is stored in the form field
                 // stringKeyValue.
                 stringKeyValue = e.KeyChar.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
        /// Same digit-and-backspace filter as the payment days box, applied to the invoice number.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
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
        /// Prepares the customer list before it is shown: it is placed relative to gbWork, given
        /// the company object and limited to the global customer group number.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_SelIndexChanged()
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtmtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each change of the main date copies it into the challan, LR and order date pickers, so
        /// any separate edits to those three are overwritten the next time the main date changes.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
        /// A tax type change starts the combo cascade by calling Fill_CmbInvType. When that changes
        /// the invoice type selection, cmbInvType_SelectedIndexChanged refills the sales combo, and
        /// so on down to tax 2.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
            Fill_CmbInvType();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
            // Both values are parsed from the selected items' Value; if either combo has no
            // selection, or a value is not an integer, the exception is caught and fill_comboSales
            // is not called.
            int TaxType = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
            int InvType = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
            fill_comboSales(TaxType, InvType);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes the selected tax 1 value and the fixed code "O" to Fill_CmbTax2, then writes the
        /// tax 1 name into column 3 and its Value2 into column 34 of the row 14 rows back from the
        /// end of the grid.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
            int ST2 = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
            string OldTax = "O";
            Fill_CmbTax2(ST2, OldTax);
            if (cmbTax1.SelectedItem != null)
            {
                // The row index is Rows.Count - 14, so with 20 rows, row 6 is written; with fewer
                // than 14 rows the index is negative and the grid throws, which the catch reports.
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                dataGridView1[34, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
            }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the tax 2 name and Value2 into columns 3 and 34 of the row at Rows.Count - 13,
        /// the row just after the tax 1 row (row 7 of a 20-row grid). Nothing is written when tax 2
        /// has no selection.
        /// </summary>
        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
            if (cmbTax2.SelectedItem != null)
            {
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                dataGridView1[34, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Value2.ToString();
            }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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

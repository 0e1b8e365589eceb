/*
 * Event handlers for an invoice-entry form. Most lookup text boxes open a shared frmList pop-up
 * filled from a numbered keyword group through Program.ObjKeywordDL.FillList, copy the chosen
 * item's text back, and then move focus on with a simulated Tab. Other handlers do the following:
 * limit typed keys to digits, work out a piece count from a remark such as "12x5", fill the agent
 * commission and item rate from the data layers when a selection changes, and fetch the next
 * invoice number when the sales series changes. Several behaviours are switched on only by "T"
 * flags in the company INI file's SalesInvoiceNew section. Each handler with a try block reports
 * an exception the same way, through the form-level LogMessage field, a MessageBox and the
 * exception log.
 */
using ObbeNix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceGARRERELNew : Form
    {
        /// <summary>
        /// Turns Enter (character 13) into a Tab so the user can move from field to field with
        /// Enter. WinForms raises a form's KeyPress for keys typed into child controls only when
        /// the form's KeyPreview is on.
        /// </summary>
        private void frmInvoiceGARRERELNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    // SendKeys.Send queues the Tab keystroke to the active window, so focus moves
                    // after this handler returns rather than inside it.
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                // LogMessage is a field shared by all handlers in the form. The text comes out as
                // "Err ~ <form name> ~ <method>() : <message> Source : <source>". It is shown to
                // the user first and then written to the exception log.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }


        private void frmInvoiceGARRERELNew_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Any key pressed in the design box opens the list picker over keyword group 15 and
        /// replaces the box's text with the chosen item's text.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Kept so that an empty pick can put the previous design number back.
                string strOldDesignNo = "";
                strOldDesignNo = txtDesign.Text.ToString();
                ABM_6.MDI.frmList oList;
                oList = new ABM_6.MDI.frmList();
                oList.strKeyCode = "Design No";
                oList.intKeyNo = 15;

                // KeyValue 65 to 90 are the key codes for A to Z. The key's enum name (Keys.A
                // gives "A") becomes the picker's starting search text, so the letter that opened
                // the list is not lost.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> KeywordList = new List<ABM6_Item.Keyword>();
                KeywordList = Program.ObjKeywordDL.FillList((long)15);
                List<Weldano.AmisysItem> list1 = new List<Weldano.AmisysItem>();
                for (int i = 0; i < KeywordList.Count; i++)
                {
                    // Each keyword becomes a list item made of its key value text and its group
                    // number.
                    list1.Add(new Weldano.AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, (long)KeywordList[i].GrpNo__Z_GrpNo));
                }

                oList.Myitems = list1;

                // The pop-up is placed at fixed offsets from the gbWork group box. With gbWork at
                // (10, 20), for example, the list opens at (285, 525).
                oList.X_Axis = gbWork.Location.X + 275;
                oList.Y_Axis = gbWork.Location.Y + 505;
                oList.W_Width = 300;
                oList.H_Height = 350;

                // Tells the picker whether Enter or some other key opened it.
                if (e.KeyCode == Keys.Return) oList.EnterKeyPressed = true; else oList.EnterKeyPressed = false;

                // ShowDialog blocks until the picker closes, so SelItem is read only after the
                // user has chosen or dismissed the list.
                oList.ShowDialog();
                Weldano.AmisysItem Item_O;

                Item_O = oList.SelItem;

                txtDesign.Text = Item_O.Text;

                // The Tab is only queued, so the empty-text check below still runs before focus
                // actually moves.
                SendKeys.Send("{TAB}");
                // If the chosen item's text is empty, the saved value comes back. A box that held
                // "D-101" keeps "D-101" instead of being cleared.
                if (txtDesign.Text.Length == 0) { txtDesign.Text = strOldDesignNo.ToString(); }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Changing the sales series recomputes the prefix, the invoice number and the bale number.
        /// Any exception from Get_InvNo is caught and reported here.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Get_InvNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the prefix from Text2 of the selected sales item and shows it in txtPrefix. It
        /// then asks the invoice data layer for the next number for that prefix, turns that number
        /// into the display invoice number, and copies the result into the bale number. It has no
        /// try block, so exceptions go to the caller.
        /// </summary>
        public void Get_InvNo()
        {
            string prefix = ((Weldano.AmisysItem)cmbSales.SelectedItem).Text2.ToString();
            txtPrefix.Text = prefix;
            string strPrefix = txtPrefix.Text;


            // The returned value is converted to text and then parsed back as an int on the next
            // line. A result that is not an integer, or is outside int range, throws there.
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(strPrefix));
            int invno = Convert.ToInt32(txtInvNo.Text.ToString());
            // GetInvoiceNumber turns the numeric invoice number into the text shown in
            // txtInvoiceNo.
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(invno);

            // The bale number starts out equal to the invoice number.
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();
        }

        /// <summary>
        /// Same picker pattern as the design box, here over keyword group 11 and placed further
        /// right and near the top of gbWork.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                // Kept so that an empty pick can put the previous delivery place back.
                string strOldDeliveryAt = "";
                strOldDeliveryAt = txtDeliveryAt.Text.ToString();
                ABM_6.MDI.frmList oList;
                oList = new ABM_6.MDI.frmList();
                oList.strKeyCode = "DeliveryAt";
                oList.intKeyNo = 11;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> KeywordList = new List<ABM6_Item.Keyword>();
                KeywordList = Program.ObjKeywordDL.FillList((long)11);
                List<Weldano.AmisysItem> list1 = new List<Weldano.AmisysItem>();
                for (int i = 0; i < KeywordList.Count; i++)
                {
                    list1.Add(new Weldano.AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, (long)KeywordList[i].GrpNo__Z_GrpNo));
                }

                oList.Myitems = list1;

                oList.X_Axis = gbWork.Location.X + 650;
                oList.Y_Axis = gbWork.Location.Y + 45;
                oList.W_Width = 300;
                oList.H_Height = 350;

                if (e.KeyCode == Keys.Return) oList.EnterKeyPressed = true; else oList.EnterKeyPressed = false;

                oList.ShowDialog();
                Weldano.AmisysItem Item_O;

                Item_O = oList.SelItem;

                txtDeliveryAt.Text = Item_O.Text;

                SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0) { txtDeliveryAt.Text = strOldDeliveryAt.ToString(); }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        
        /// <summary>
        /// Opens the remarks picker over keyword group 16 only when the Remarks1 flag is exactly
        /// "T". Unlike the design and transport pickers, this one sets no EnterKeyPressed and keeps
        /// no old value, so an empty pick overwrites the box. With the flag off the key reaches the
        /// text box normally.
        /// </summary>
        private void txtTranRemarks_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {

                string chkFlag = "";

                // INIRead returns the default "F" when the key is missing. Because the comparison
                // below is exact and case-sensitive, values such as "t" or "True" also leave the
                // picker off.
                chkFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks1", "F");
                if (chkFlag == "T")
                {

                    ABM_6.MDI.frmList oList;
                    oList = new ABM_6.MDI.frmList();
                    oList.strKeyCode = "Remarks2";
                    oList.intKeyNo = 16;

                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        oList.InputText = e.KeyCode.ToString();
                    }

                    List<ABM6_Item.Keyword> KeywordList = new List<ABM6_Item.Keyword>();
                    KeywordList = Program.ObjKeywordDL.FillList((long)16);
                    List<Weldano.AmisysItem> list1 = new List<Weldano.AmisysItem>();
                    for (int i = 0; i < KeywordList.Count; i++)
                    {
                        list1.Add(new Weldano.AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, KeywordList[i].GrpNo__Z_GrpNo));
                    }

                    oList.Myitems = list1;

                    // These coordinates are fixed rather than relative to gbWork, so the list
                    // opens at the same place whatever the layout.
                    oList.X_Axis = 195;
                    oList.Y_Axis = 0;
                    oList.W_Width = 300;
                    oList.H_Height = 350;
                    oList.ShowDialog();
                    Weldano.AmisysItem Item_O;

                    Item_O = oList.SelItem;

                    txtTranRemarks.Text = Item_O.Text;

                    // Focus moves on only when the picker ran. With the flag off, nothing here
                    // changes focus.
                    SendKeys.Send("{TAB}");
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }
        /// <summary>
        /// Works like the transport remarks picker. Only the flag checked and the strKeyCode passed
        /// differ. It also has no Enter flag and no old-value restore.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {

                string chkFlag = "";

                // This box is governed by the Remarks2 flag. It reads and is told keyword list 16,
                // the same list as the transport remarks.
                chkFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (chkFlag == "T")
                {

                    ABM_6.MDI.frmList oList;
                    oList = new ABM_6.MDI.frmList();
                    oList.strKeyCode = "Remarks";
                    oList.intKeyNo = 16;

                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        oList.InputText = e.KeyCode.ToString();
                    }

                    List<ABM6_Item.Keyword> KeywordList = new List<ABM6_Item.Keyword>();
                    KeywordList = Program.ObjKeywordDL.FillList((long)16);
                    List<Weldano.AmisysItem> list1 = new List<Weldano.AmisysItem>();
                    for (int i = 0; i < KeywordList.Count; i++)
                    {
                        list1.Add(new Weldano.AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, KeywordList[i].GrpNo__Z_GrpNo));
                    }

                    oList.Myitems = list1;

                    oList.X_Axis = 195;
                    oList.Y_Axis = 0;
                    oList.W_Width = 300;
                    oList.H_Height = 350;
                    oList.ShowDialog();
                    Weldano.AmisysItem Item_O;

                    Item_O = oList.SelItem;

                    txtRemarks.Text = Item_O.Text;

                    SendKeys.Send("{TAB}");
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When the item remarks box is left and its text contains X, x, * or /, the text is split
        /// at that separator. The integers on each side are multiplied and the product goes into
        /// txtPcs. For example "12x5" gives 60. A "/" also multiplies, so "10/3" gives 30, not a
        /// quotient.
        /// </summary>
        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {

                string strItemremarks1 = "";
                string strItemremarks2 = "";
                string strItemremarks = "";
                          
                int Gross;
                strItemremarks = txtItemRemarks.Text.ToString();

                
                // Text with none of the four separators leaves txtPcs untouched.
                if (strItemremarks.Contains('X') || strItemremarks.Contains('x') || strItemremarks.Contains('*') || strItemremarks.Contains('/'))
                {
                    
                    int index = 0;
                    long len = strItemremarks.Length;

                    // The separator is chosen by priority: * first, then /, then X, then x. Only
                    // the first occurrence of that character counts. For "2x3*4" the split is at
                    // '*', giving "2x3" and "4", and parsing "2x3" fails.
                    if (strItemremarks.Contains('*'))
                    {
                        index = strItemremarks.IndexOf('*');
                    }
                    else
                    {
                        if (strItemremarks.Contains('/'))
                        {
                            index = strItemremarks.IndexOf('/');
                        }
                        else
                        {
                            if (strItemremarks.Contains('X'))
                            {
                                index = strItemremarks.IndexOf('X');
                            }
                            else
                            {
                                if (strItemremarks.Contains('x'))
                                {
                                    index = strItemremarks.IndexOf('x');
                                }

                            }
                        }

                    }

                    // The text before the separator becomes the first factor. If the separator is
                    // the first character, as in "x5", this part is empty and int.Parse throws.
                    strItemremarks1 = strItemremarks.Substring(0, index).ToString();
                    // The second factor runs from just after the separator to the end. For "12x5",
                    // len is 4 and index is 2, so Substring(3, 1) gives "5".
                    strItemremarks2 = strItemremarks.Substring((index + 1), ((int)len - (index + 1))).ToString();

                    // int.Parse accepts surrounding spaces, so "12 x 5" still gives 60. Text such
                    // as "12x5cm" throws a FormatException, which the catch reports, and txtPcs
                    // keeps its old value.
                    Gross = int.Parse(strItemremarks1) * int.Parse(strItemremarks2);
                    txtPcs.Text = Gross.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Lets only the digits 0 to 9 and Backspace (character 8) through. Setting Handled stops
        /// any other character from reaching the box, so '.' and '-' are rejected and no decimal or
        /// negative value can be typed.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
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

        /// <summary>
        /// Saves the last character typed in the transport box, as a string, in the form-level
        /// stringKeyValue field.
        /// </summary>
        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                stringKeyValue = e.KeyChar.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_KeyUp(object sender, KeyEventArgs e)
        {

        }
        /// <summary>
        /// Transport picker over keyword group 12. It also sets the pop-up's caption to
        /// "Transport".
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                string strOldTransport = "";
                strOldTransport = txtTransport.Text.ToString();
                ABM_6.MDI.frmList oList;
                oList = new ABM_6.MDI.frmList();

                oList.strKeyCode = "Transport";
                oList.Text = "Transport";
                oList.intKeyNo = 12;

                // This first assignment is always superseded by the block below, which sets the
                // same letter for A to Z and an empty string for any other key.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oList.InputText = e.KeyCode.ToString();
                }

                // Convert.ToInt32 of KeyCode is the same number as KeyValue. The net result is
                // that Keys.M opens the list searching "M", while Enter or an arrow key opens it
                // with empty search text.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    oList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    oList.InputText = "";
                }

                List<ABM6_Item.Keyword> KeywordList = new List<ABM6_Item.Keyword>();

                KeywordList = Program.ObjKeywordDL.FillList((long)12);
                List<Weldano.AmisysItem> list1 = new List<Weldano.AmisysItem>();
                for (int i = 0; i < KeywordList.Count; i++)
                {
                    list1.Add(new Weldano.AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, (long)KeywordList[i].GrpNo__Z_GrpNo));
                }

                oList.Myitems = list1;

                // The X position comes from gbWork and the Y position from the transport box
                // itself, 5 pixels above it, so the list lines up with the field.
                oList.X_Axis = gbWork.Location.X + 115;
                oList.Y_Axis = txtTransport.Location.Y - 5;
                oList.W_Width = 320;
                oList.H_Height = 350;

                if (e.KeyCode == Keys.Return) oList.EnterKeyPressed = true; else oList.EnterKeyPressed = false;
                oList.ShowDialog();

                Weldano.AmisysItem Item_O;

                Item_O = oList.SelItem;

                txtTransport.Text = Item_O.Text;

                SendKeys.Send("{TAB}");
                // An empty pick puts the previous transport name back, as the design box does.
                if (txtTransport.Text.Length == 0) { txtTransport.Text = strOldTransport.ToString(); }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same digit-and-Backspace filter as the payment days box, so the invoice number can only
        /// be typed as digits.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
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

        private void txtPcs_TextChanged_1(object sender, EventArgs e)
        {

        }

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
        /// <summary>
        /// Picks the key filter for the grid's cell editor each time an editing control appears.
        /// Both filters are detached first. Then AllowAll is attached for column 3 and
        /// CheckKeyDigitForInvoice for column 34, but only when the cell is in column 34, is on the
        /// last row, or its row's column 10 is not "I". Removing a handler that was never attached
        /// does nothing.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);

                DataGridViewCell cCurrentCell = dataGridView1.CurrentCell;

                // Rows.Count - 1 is the index of the last row in the grid.
                int RowN = dataGridView1.Rows.Count;

                int iCurCol = cCurrentCell.ColumnIndex;
                int iCurRow = cCurrentCell.RowIndex;


                // Because || short-circuits, the column 10 value is read only when the cell is
                // neither in column 34 nor on the last row. For a non-last row whose column 10 is
                // "I", editing column 3 gets no filter at all.
                if (iCurCol == 34 || iCurRow == (RowN - 1) || dataGridView1[10, iCurRow].Value.ToString() != "I")
                {
                    if (iCurCol == 3)
                    {
                        // DataGridView can reuse the same editing control, so the handlers added
                        // for an earlier cell are removed above before this one is added.
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else
                    {
                        if (iCurCol == 34)
                        {
                            e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                        }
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

        /// <summary>
        /// Makes the whole grid read-only or editable on every cell entry. Only a cell in column
        /// 34, not on the last row, whose row's column 10 is not "I", leaves the grid editable. For
        /// example, in a 3-row grid, entering column 34 of row 0 with column 10 "S" allows editing,
        /// while the same column on row 2 does not.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                DataGridViewCell cCurrentCell = dataGridView1.CurrentCell;

                int RowN = dataGridView1.Rows.Count;

                int iCurCol = cCurrentCell.ColumnIndex;
                int iCurRow = cCurrentCell.RowIndex;


                if (iCurCol != 34 || iCurRow == (RowN - 1) || dataGridView1[10, iCurRow].Value.ToString() == "I")
                {
                    // ReadOnly is set on the grid, not on the cell, so this state holds until the
                    // next CellEnter recomputes it.
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Key checking is passed to KeyPressValidation together with the commission box
                // itself.
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When an agent with an id above 0 is selected, reads that account into a DataTable and
        /// copies its AD_Comm value into the commission percentage. An id of 0 or less, no row, or
        /// an empty AD_Comm leaves the current commission text as it is.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long AccId = alstAgent.SelId;
                if (AccId > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(AccId, ref dt);
                    if(dt.Rows.Count>0)
                    {
                        // A database null arrives as DBNull, whose ToString() is an empty string,
                        // so the second test is what skips null commissions.
                        if(dt.Rows[0]["AD_Comm"]!=null && dt.Rows[0]["AD_Comm"].ToString()!="")
                        {
                            txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                        }
                    }
                }
            }
            catch(Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
         

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Changing the invoice date copies it into the challan, LR and order dates. Those three
        /// follow the invoice date until they are edited after the last invoice date change.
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtCut, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }        

        /// <summary>
        /// On close, the shared customer, item, supplier and agent selection ids are reset to 0.
        /// Program.frmZInvoiceNew is then replaced with a new instance of this form that has not
        /// yet been displayed, so the shared reference no longer points at the closed one.
        /// </summary>
        private void frmInvoiceGARRERELNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceNew = new frmInvoiceGARRERELNew();
        }


        private void alstItem_Leave(object sender, EventArgs e)
        {
            // When the ItemLeave flag is "T", leaving the item list always jumps to the pieces
            // box, overriding the normal tab order.
            if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemLeave", "F") == "T")
            {
                txtPcs.Focus();
            }
        }
        /// <summary>
        /// When the RemarksMini flag is "T", any key in the item remarks box opens a picker over
        /// keyword group 24, placed just right of the box. There is no old-value restore here.
        /// </summary>
        private void txtItemRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "RemarksMini", "F") == "T")
            {
                ABM_6.MDI.frmList oList;
                oList = new ABM_6.MDI.frmList();
                oList.strKeyCode = "Size";
                oList.intKeyNo = 24;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> KeywordList = new List<ABM6_Item.Keyword>();
                KeywordList = Program.ObjKeywordDL.FillList((long)24);
                List<Weldano.AmisysItem> list1 = new List<Weldano.AmisysItem>();
                for (int i = 0; i < KeywordList.Count; i++)
                {
                    list1.Add(new Weldano.AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, (long)KeywordList[i].GrpNo__Z_GrpNo));
                }

                oList.Myitems = list1;

                oList.X_Axis = txtItemRemarks.Location.X + 130;
                oList.Y_Axis = txtItemRemarks.Location.Y;
                oList.W_Width = 320;
                oList.H_Height = 350;

                if (e.KeyCode == Keys.Return) oList.EnterKeyPressed = true; else oList.EnterKeyPressed = false;

                oList.ShowDialog();
                Weldano.AmisysItem Item_O;

                Item_O = oList.SelItem;

                // The chosen text is what the Leave handler later splits. Picking "10x4" and
                // tabbing away sets the pieces to 40.
                txtItemRemarks.Text = Item_O.Text;

                // This Tab moves focus out of the item remarks box, which raises its Leave event
                // and so runs the piece-count calculation on the picked text.
                SendKeys.Send("{TAB}");
            }
        }  

        private void txtTranRemarks_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Turns Enter in the customer list into a Tab, the same way the form-level key handler
        /// does.
        /// </summary>
        private void alstcustomerNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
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
        }

        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {
        }

        private void alstItem_Load(object sender, EventArgs e)
        {

        }

       /// <summary>
       /// Sets up the item list pop-up. It places the list relative to gbWork, restricts it to the
       /// group selected in cmbGroup, gives it the company object, and passes the ItemFilter
       /// setting.
       /// </summary>
       private void alstItem_ShowList()
        {
            try
            {

                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;

                // GrpNo is the Value of the selected group item as text, so changing cmbGroup
                // changes which items the list offers.
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The raw INI text is passed as SearchFlag, with "false" as the default when the
                // key is missing.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");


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
        /// Records the selected item id globally, even when it is 0. For a positive id, it fills
        /// the rate according to ItemRateType, which defaults to "1". Types "5", "2" and "4" look
        /// up a rate list keyed by the chosen rate list, the customer or the agent respectively.
        /// Type "1" uses the item's first sale rate. Any other value, such as "3", leaves txtRate
        /// unchanged.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item ItemBAO = new ABM6_Item.Item();
                    ABM6_Item.RateList RLM = new ABM6_Item.RateList();
                    string rateListType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");

                    if (rateListType == "5")
                    {
                        long AccId = 0;
                        // Under type "5", the account key is the Value of the item selected in
                        // cmbratelist, not a customer or agent id.
                        AccId = ((Weldano.AmisysItem)cmbratelist.SelectedItem).Value;
                        RLM = Program.ObjRateListDL.ReadItemInvoice(AccId, alstItem.SelId);
                        // Together, this test and the next one always write a rate: the rate
                        // list's own rate when it is not 0, otherwise MasterRate. For example, a
                        // rate of 0 with a master rate of 120 shows "120".
                        if (RLM.Rate__R_Rate != 0)
                        {
                            txtRate.Text = RLM.Rate__R_Rate.ToString();
                        }
                        if (RLM.Rate__R_Rate == 0)
                        {
                            txtRate.Text = RLM.MasterRate.ToString();
                        }

                        

                        
                    }

                    if(rateListType == "2")
                    {
                        long AccId = 0;
                        AccId = alstcustomerNew.SelId;
                        RLM = Program.ObjRateListDL.ReadItemInvoice(AccId, alstItem.SelId);
                        if (RLM.Rate__R_Rate != 0)
                        {
                            txtRate.Text = RLM.Rate__R_Rate.ToString();
                        }
                        if (RLM.Rate__R_Rate == 0)
                        {
                            txtRate.Text = RLM.MasterRate.ToString();
                        }
                    }
                    if(rateListType == "4")
                    {
                        long AccId = 0;
                        AccId = alstAgent.SelId;
                        RLM = Program.ObjRateListDL.ReadItemInvoice(AccId, alstItem.SelId);
                        if (RLM.Rate__R_Rate != 0)
                        {
                            txtRate.Text = RLM.Rate__R_Rate.ToString();
                        }
                        if (RLM.Rate__R_Rate == 0)
                        {
                            txtRate.Text = RLM.MasterRate.ToString();
                        }
                    }
                    
                    if (rateListType == "1")
                    {
                         // Converting SelId to text and parsing it back yields the same long
                         // value.
                         ItemBAO = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                        // A sale rate of 0 leaves whatever rate was already in txtRate.
                        if(ItemBAO.SaleRate1__IM_SRate1 !=0)
                        {
                            txtRate.Text = ItemBAO.SaleRate1__IM_SRate1.ToString();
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

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
            
        }


        /// <summary>
        /// Sets up the haste account list. It opens at fixed offsets from gbWork at 420 by 350,
        /// limited to the group number in Program.oGlobal.GrpHaste, with the settings section name
        /// "UserAccountList12" passed as it stands.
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
                alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
                alstHaste.strSectionName = "UserAccountList12";
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstHaste_Load(object sender, EventArgs e)
        {

        }
    }
}

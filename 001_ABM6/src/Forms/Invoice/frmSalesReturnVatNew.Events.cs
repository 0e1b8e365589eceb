/*
 * Event handlers for a sales return entry form. Key presses on the transport, delivery, design and
 * remarks boxes open a modal frmList filled from a keyword group, and the chosen text is written
 * back before a Tab moves focus on. Picking an item fills its rate and stock as the company INI
 * settings direct, and an item remark such as 12x5 sets the piece count. The tax combos are
 * handled in the order cmbtaxtype, cmbInvType, cmbSales, cmbTax1, cmbTax2: each handler calls a
 * fill method named for the next combo, and the last two write tax rows into dataGridView1 at
 * fixed offsets from its end. Each handler with code catches every exception, shows it and logs it
 * through LogMessage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ABM_6.MDI;
using ABM6_Item;
using Weldano;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnVatNew : Form
    {
        /// <summary>
        /// These are the controls the handlers below read and write. Most pop-up positions set
        /// below are offsets from gbWork.Location, so moving that group box moves those lists with
        /// it.
        /// </summary>
        private ComboBox cmbSales;
        private TextBox txtTranRemarks;
        private GroupBox gbWork;
        private DataGridView dataGridView1;
        private TextBox txtRemarks;
        private DateTimePicker dtpChallanDate;
        private DateTimePicker dtpLrDate;
        private DateTimePicker dtpDate;
        private TextBox txtDeliveryAt;
        private TextBox txtTransport;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private DateTimePicker dtpOrderDate;
        private ComboBox cmbInvType;
        private ComboBox cmbtaxtype;
        private ComboBox cmbTax2;
        private ComboBox cmbTax1;
        private TextBox txtStockQty;
        /// <summary>
        /// alstItem_ShowList prepares this item list grid, and alstItem_SelIndexChanged reacts to
        /// its SelId.
        /// </summary>
        private ObbeNix.WeldanoItemListGrid alstItem;
        private TextBox txtDesign;
        private TextBox txtRate;
        private TextBox txtPcs;
        private TextBox txtItemRemarks;
        private ComboBox cmbGroup;

        /// <summary>
        /// Holds the text of the latest caught error. Each catch block overwrites it, shows it in a
        /// message box and writes it to the exception log, in the form "Err ~ form name ~ method()
        /// : message Source : source".
        /// </summary>
        string LogMessage;

       

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
      
        /// <summary>
        /// Turns Enter into Tab at form level, so the user can step through the fields with the
        /// Enter key.
        /// </summary>
        private void frmSalesReturnVatNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only a carriage return is converted. Every other character passes on unchanged
                // because e.Handled is never set here.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }

            }
            catch (Exception ex)
            {
                // GetCurrentMethod gives the name of the handler this catch sits in, so the log
                // line shows where the exception arose, for example
                // frmSalesReturnVatNew_KeyPress().
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Does the same Enter-to-Tab step as frmSalesReturnVatNew_KeyPress, for key presses raised
        /// on the control this handler is attached to.
        /// </summary>
        private void alstcustomerNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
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
        /// Prepares alstItem before it shows its list. It places the list at an offset from gbWork,
        /// limits it to the group picked in cmbGroup, and passes the company object and the
        /// ItemFilter flag.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 675;
                // The selected group's Value becomes GrpNo. With nothing selected in cmbGroup the
                // cast gives null, the Value access throws, and the catch reports it, so the
                // search flag below is not set.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // Reads ItemFilter from the Common section of the company INI. When the key is
                // absent, the string "false" is passed instead.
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
        /// Sets ReadOnly on the whole grid each time a cell gains focus, so only the position of
        /// the current cell decides whether typing is allowed.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell selectedCell = dataGridView1.CurrentCell;
                int rowCount = dataGridView1.Rows.Count;
                int columnIndex = selectedCell.ColumnIndex;
                int rowIndex = selectedCell.RowIndex;
                // The grid is editable only in columns 3 and 34, never in the last row, and only
                // where column 10 of the row is not "I". For example, with 20 rows, entering
                // column 34 of row 5 whose column 10 holds "O" unlocks the grid, while the same
                // cell in row 19 stays read-only. If a row's column 10 value is null, ToString
                // throws and the catch reports it.
                if ((columnIndex == 3 || columnIndex == 34)
                    && rowIndex != rowCount - 1
                    && dataGridView1[10, rowIndex].Value.ToString() != "I")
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

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Any key down in txtTransport opens a modal frmList of transport keywords (group 12). The
        /// chosen entry replaces the box text, the old text comes back if the choice is empty, and
        /// a Tab then moves focus on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The current text is saved first so it can be restored if the list returns an
                // empty selection.
                string txtcmd = txtTransport.Text.ToString();
                AmisysItem SelectedItem;
                frmList _frmList = new frmList();
                _frmList.strKeyCode = "Transport";
                _frmList.Text = "Transport";
                _frmList.intKeyNo = 12;

                // Key codes 65 to 90 are the letters A to Z, and the key name is that letter.
                // Pressing B, for example, gives "B" as the list's InputText.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    _frmList.InputText = e.KeyCode.ToString();
                }

                // The same letter test appears again, now with an else branch. Any non-letter key,
                // such as Enter or an arrow key, leaves InputText as an empty string.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    _frmList.InputText = Convert.ToString(e.KeyCode);
                }

                else
                {
                    _frmList.InputText = "";
                }
                List<Keyword> objlst = new List<Keyword>();
                // The keyword group number passed to FillList matches intKeyNo. Each keyword's
                // KeyValue and GrpNo are passed to the AmisysItem constructor in that order.
                objlst = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < objlst.Count; i++)
                {
                    items.Add(new AmisysItem(objlst[i].KeyValue__Z_KeyValue, objlst[i].GrpNo__Z_GrpNo));
                }
                _frmList.Myitems = items;
                _frmList.X_Axis = gbWork.Location.X + 115;
                _frmList.Y_Axis = gbWork.Location.Y + 145;
                _frmList.W_Width = 300;
                _frmList.H_Height = 350;
                _frmList.Text = "Transport";
                // Tells the list whether it was opened by the Enter key rather than by a letter or
                // some other key.
                if (e.KeyCode == Keys.Return)
                    _frmList.EnterKeyPressed = true;
                else
                    _frmList.EnterKeyPressed = false;
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has made a choice.
                _frmList.ShowDialog();

                SelectedItem = _frmList.SelItem;
                txtTransport.Text = SelectedItem.Text;
                // The restore below writes to txtTransport directly, so it works whichever control
                // the Tab moves focus to.
                SendKeys.Send("{TAB}");
                // For example, if the box held "Lorry" and the list closed with an empty entry,
                // the text is put back as "Lorry".
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = txtcmd.ToString();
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
        /// Runs when the item list selection changes. A SelId of zero or below counts as no item
        /// and leaves the rate and stock boxes as they are.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item items = new ABM6_Item.Item();
                    RateList rts = new RateList();
                    // ItemRateType in the SalesInvoiceNew section defaults to "1". Only that value
                    // reads the item and fills txtRate; any other value leaves the rate box
                    // untouched.
                    string MySR = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    
                    
                    if (MySR == "1")
                    {
                        items = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                        // A sale rate of 0 is treated as not set, so whatever rate is already in
                        // txtRate stays. A rate of 125.5, for example, is written as "125.5".
                        if (items.SaleRate1__IM_SRate1 != 0)
                        {
                            txtRate.Text = items.SaleRate1__IM_SRate1.ToString();
                        }
                        

                    }

                    // ItemStockValidate "T" picks the all-stock summary. Any other value, or a
                    // missing key (default "F"), picks the standard summary. Either result is
                    // shown in txtStockQty.
                    string DnShow = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemStockValidate", "F");

                    double stk;
                    if (DnShow == "T")
                    {
                        stk = Program.ObjItemDL.GetOpeningStockSummary_All(alstItem.SelId);
                        txtStockQty.Text = stk.ToString();
                    }
                    else
                    {
                        stk = Program.ObjItemDL.GetOpeningStockSummary(alstItem.SelId);
                        txtStockQty.Text = stk.ToString();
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

        private void frmSalesReturnVatNew_KeyDown(object sender, KeyEventArgs e)
        {
            

        }

        /// <summary>
        /// Uses the same pop-up flow as txtTransport_KeyDown, but with design keyword group 15, and
        /// the list sits lower and further right on gbWork.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try

            {
                string txtcmd = txtDesign.Text.ToString();
                AmisysItem SelectedItem;
                frmList _frmList = new frmList();
                _frmList.strKeyCode = "Design No";
                _frmList.Text = "Design No";
                _frmList.intKeyNo = 15;
                

                // Here there is no else branch, so a non-letter key leaves InputText at whatever
                // value frmList starts with.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    _frmList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> objlst = new List<Keyword>();
                objlst = Program.ObjKeywordDL.FillList(15);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < objlst.Count; i++)
                {
                    items.Add(new AmisysItem(objlst[i].KeyValue__Z_KeyValue, objlst[i].GrpNo__Z_GrpNo));
                }
                _frmList.Myitems = items;


                _frmList.X_Axis = gbWork.Location.X + 310;
                _frmList.Y_Axis = gbWork.Location.Y + 560;
                _frmList.W_Width = 300;
                _frmList.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    _frmList.EnterKeyPressed = true;
                else
                    _frmList.EnterKeyPressed = false;

                // The dialog opens for every key down in this box, including Enter.
                _frmList.ShowDialog();

                SelectedItem = _frmList.SelItem;

                txtDesign.Text = SelectedItem.Text;
                SendKeys.Send("{TAB}");
                if(txtDesign.Text.Length==0)
                {
                    txtDesign.Text = txtcmd.ToString();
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
        /// On a new sales selection, Get_InvNo runs first. Then the first tax combo is refilled
        /// from this selection's Value2 as an integer, its Value3 as a double, and a tax-type code.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Get_InvNo();

                // Value2 is parsed through its string form. A non-numeric Value2 throws
                // FormatException and Fill_CmbTax1 is skipped, although Get_InvNo has already run
                // by then.
                int PC = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value2.ToString());
                double Rou = ((AmisysItem)cmbSales.SelectedItem).Value3;

                string TT;
                // The code is "O" only when cmbtaxtype shows exactly "VAT". Any other text,
                // including an empty one, gives "-".
                if (cmbtaxtype.Text == "VAT")
                {
                    TT = "O";
                }
                else
                {
                    TT = "-";
                }
                Fill_CmbTax1(PC, Rou, TT);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same pop-up flow for delivery keyword group 11. The list is placed at the same
        /// height as the transport list but 285 pixels further right (offset 400 against 115).
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string txtcmd = txtDeliveryAt.Text.ToString();
                AmisysItem SelectedItem;
                frmList _frmList = new frmList();
                _frmList.strKeyCode = "DeliveryAt";
                _frmList.Text = "Delivery At";
                _frmList.intKeyNo = 11;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    _frmList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> objlst = new List<Keyword>();
                objlst = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < objlst.Count; i++)
                {
                    items.Add(new AmisysItem(objlst[i].KeyValue__Z_KeyValue, objlst[i].GrpNo__Z_GrpNo));
                }
                _frmList.Myitems = items;


                _frmList.X_Axis = gbWork.Location.X + 400;
                _frmList.Y_Axis = gbWork.Location.Y + 145;
                _frmList.W_Width = 300;
                _frmList.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    _frmList.EnterKeyPressed = true;
                else
                    _frmList.EnterKeyPressed = false;

                _frmList.ShowDialog();

                SelectedItem = _frmList.SelItem;

                txtDeliveryAt.Text = SelectedItem.Text;
                // If the choice is empty, the text held before the list opened is restored, as in
                // the transport box.
                SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = txtcmd.ToString();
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
        /// Opens the goods-type keyword list (group 16) only when Remarks1 in the SalesInvoiceNew
        /// section is "T". With the default "F", key presses reach the box as normal typing.
        /// </summary>
        private void txtTranRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string Rm = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks1", "F");
                if (Rm == "T")
                {
                    AmisysItem SelectedItem;
                    frmList _frmList = new frmList();
                    _frmList.strKeyCode = "Remarks2";
                    _frmList.Text = "Goods Type";
                    _frmList.intKeyNo = 16;

                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        _frmList.InputText = e.KeyCode.ToString();
                    }
                    List<Keyword> objlst = new List<Keyword>();
                    objlst = Program.ObjKeywordDL.FillList(16);
                    List<AmisysItem> items = new List<AmisysItem>();
                    for (int i = 0; i < objlst.Count; i++)
                    {
                        items.Add(new AmisysItem(objlst[i].KeyValue__Z_KeyValue, objlst[i].GrpNo__Z_GrpNo));
                    }
                    _frmList.Myitems = items;
                    _frmList.X_Axis = gbWork.Location.X + 650;
                    _frmList.Y_Axis = gbWork.Location.Y + 75;
                    _frmList.W_Width = 300;
                    _frmList.H_Height = 350;
                    _frmList.ShowDialog();

                    SelectedItem = _frmList.SelItem;

                    // This box has no restore step after the list closes, so an empty choice
                    // leaves it empty.
                    txtTranRemarks.Text = SelectedItem.Text;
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
        /// Follows the same list flow as txtTranRemarks but is gated by the Remarks2 setting. It is
        /// also filled from keyword group 16, so both remark boxes offer the same entries.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string Rm = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (Rm == "T")
                {
                    AmisysItem SelectedItem;
                    frmList _frmList = new frmList();
                    _frmList.strKeyCode = "Remarks";
                    
                    // Key number 16 is set here, the group the list is filled from. This list
                    // appears at a fixed screen point rather than one relative to gbWork.
                    _frmList.intKeyNo = 16;

                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        _frmList.InputText = e.KeyCode.ToString();
                    }
                    List<Keyword> objlst = new List<Keyword>();
                    objlst = Program.ObjKeywordDL.FillList(16);
                    List<AmisysItem> items = new List<AmisysItem>();
                    for (int i = 0; i < objlst.Count; i++)
                    {
                        items.Add(new AmisysItem(objlst[i].KeyValue__Z_KeyValue, objlst[i].GrpNo__Z_GrpNo));
                    }
                    _frmList.Myitems = items;
                    _frmList.X_Axis = 195;
                    _frmList.Y_Axis = 0;
                    _frmList.W_Width = 300;
                    _frmList.H_Height = 350;
                    _frmList.ShowDialog();

                    SelectedItem = _frmList.SelItem;

                    txtRemarks.Text = SelectedItem.Text;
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
        /// When focus leaves the item remarks, a value of the form AxB is read as two whole
        /// numbers, and their product is written to txtPcs. Text without X, x, * or / is left
        /// alone.
        /// </summary>
        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {

                string Reference = txtItemRemarks.Text;
                if (Reference.Contains('X') || Reference.Contains('x') || Reference.Contains('*') || Reference.Contains('/'))
                {
                    int Loc = 0, AlLenth = 0, Sub1 = 0, Sub2 = 0;
                    // The separator is chosen by priority: '*', then '/', then 'X', then 'x', and
                    // IndexOf takes its first occurrence. For example, "3x4*2" splits at '*', so
                    // "3x4" fails int.Parse and the catch shows the error instead of setting
                    // txtPcs.
                    if (Reference.Contains('*'))
                    {
                        Loc = Reference.IndexOf('*');
                    }
                    else if (Reference.Contains('/'))
                    {
                        Loc = Reference.IndexOf('/');
                    }
                    else if (Reference.Contains('X'))
                    {
                        Loc = Reference.IndexOf('X');
                    }
                    else if (Reference.Contains('x'))
                    {
                        Loc = Reference.IndexOf('x');
                    }
                    AlLenth = Reference.Length;
                    Sub1 = Sub2 = 0;
                    // For example, "12x5" gives Loc 2, Sub1 = 12 and Sub2 = 5, so txtPcs becomes
                    // "60". A '/' also multiplies, so "10/2" sets "20". An empty side, as in "x5",
                    // or a side too large for int makes int.Parse throw, and the catch reports it.
                    Sub1 = int.Parse(Reference.Substring(0, Loc).ToString());
                    Sub2 = int.Parse(Reference.Substring(Loc + 1, AlLenth - (Loc + 1)).ToString());
                    txtPcs.Text = (Sub1 * Sub2).ToString();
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
        /// Lets only the digits 0 to 9 (codes 48 to 57) and backspace (code 8) through. Any other
        /// character, such as '.' or '-', is marked handled and never reaches the box.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != '\x8')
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
        /// Records the last character typed in txtTransport, as a string, in stringKeyValue.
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
        /// Applies the same digits-and-backspace filter as txtpymtdays_KeyPress, so typed invoice
        /// numbers contain only digits.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != '\x8')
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
        /// Chooses which grid key filter the editing control gets for the cell being edited. Both
        /// filters are detached first, then at most one is attached.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell selectedCell = dataGridView1.CurrentCell;
                int rowCount = dataGridView1.Rows.Count;
                int columnIndex = selectedCell.ColumnIndex;
                int rowIndex = selectedCell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // A filter is attached when the cell is in column 34, in the last row, or in a row
                // whose column 10 is not "I". Column 3 then gets AllowAll and column 34 gets
                // CheckKeyDigitForInvoice. For example, column 3 in a middle row marked "I" gets
                // neither filter.
                if ((columnIndex == 34)
                    || rowIndex == rowCount - 1
                    || dataGridView1[10, rowIndex].Value.ToString() != "I")
                {
                    if (columnIndex == 3)
                    {
                        // Each time an editor is shown, another handler is attached to the reused
                        // editing control. Earlier handlers are removed above, so they do not pile
                        // up across edits.
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (columnIndex == 34)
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
        /// Prepares the customer list before it shows. It is positioned from gbWork, given the
        /// company object, and limited to the global customer group number.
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
        /// Copies the invoice date into the challan, LR and order date pickers, so any change to
        /// dtpDate overwrites dates the user set there by hand.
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
        /// A new tax type refills the invoice type combo through Fill_CmbInvType.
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
        /// Passes the Value of the selected tax type and of the selected invoice type, each parsed
        /// as int, to fill_comboSales. If either combo has no selection, the cast gives null, and
        /// the catch reports the exception.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                int PC = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                int PS = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                fill_comboSales(PC, PS);



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the second tax combo from this selection's Value with tax-type code "O". Then it
        /// writes this tax's Text to column 3 and its Value2 to column 34 of the row 14 from the
        /// end of the grid. These are the same two columns CellEnter lets the user edit.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int PC = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());

                string IT = "O";
                Fill_CmbTax2(PC, IT);

                if ((cmbTax1.SelectedItem != null))
                {
                    // For example, with 20 rows this row is index 6. With fewer than 14 rows the
                    // index is negative, the grid throws, and the catch reports it.
                    dataGridView1[3, (dataGridView1.Rows.Count - 14)].Value = ((AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    dataGridView1[34, (dataGridView1.Rows.Count - 14)].Value = ((AmisysItem)cmbTax1.SelectedItem).Value2.ToString();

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
        /// Writes the second tax's Text and Value2 into columns 3 and 34 of the row 13 from the
        /// grid's end. With 20 rows that is index 7, the row just below the one cmbTax1 fills.
        /// </summary>
        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                if ((cmbTax2.Text != null))
                {
                    dataGridView1[3, (dataGridView1.Rows.Count - 13)].Value = ((AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                    dataGridView1[34, (dataGridView1.Rows.Count - 13)].Value = ((AmisysItem)cmbTax2.SelectedItem).Value2.ToString();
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

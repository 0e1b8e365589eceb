/*
 * Handles user input on a sales-return entry form. Enter in the form and in the customer list
 * moves focus like Tab, several text boxes open a modal keyword picker and copy the chosen text
 * back, and some key handlers let only digits through. A chain of combo handlers passes each
 * selection on. The tax type handler calls Fill_CmbInvType, the invoice type handler passes both
 * type values to fill_comboSales, the sales handler passes the account type, percentage and a VAT
 * flag to Fill_CmbTax1, and the first tax handler calls Fill_CmbTax2; both tax choices are written
 * into fixed rows near the end of dataGridView1. The CellEnter and EditingControlShowing handlers
 * together limit editing in that grid to columns 3 and 34 on rows not marked "I".
 * Set_TransactionData rebuilds ObjreferenceMLst from the rows of DataGridView2 that are marked "I"
 * and carry a positive amount.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using ObbeNix;
using ABM6_reference;
using CrystalDecisions.CrystalReports.Engine;
using System.Reflection;
using ABM_6.MDI;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnVATMtrsNew : Form
    {
        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Turns Enter (char 13) into a Tab keystroke, so pressing Enter moves focus to the next
        /// control; every other key passes through unchanged.
        /// </summary>
        private void frmSalesReturnVATMtrsNew_KeyPress(object sender, KeyPressEventArgs e)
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
                // Every catch block here builds the same text from the form name, the running
                // method's name found by reflection, the exception message and its source, then
                // shows it and writes it to the exception log; the handler then returns without
                // doing its remaining steps.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same Enter-to-Tab conversion for keys pressed in the customer list control.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Prepares alstItem before it shows its list: it places the list relative to gbWork,
        /// limits it to the group chosen in cmbGroup and passes the ItemFilter text from the
        /// company INI file as the search flag.
        /// </summary>
        void alstItem_ShowList()
        {
            try
            {
                // The offsets are added to gbWork's location, so moving the group box moves the
                // list with it.
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 675;
                // SelectedItem is cast to AmisysItem, so cmbGroup needs a selection; with none the
                // cast gives null, reading Value throws, and the position set above stays while
                // the group and flags are not updated.
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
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
        /// Switches the whole grid between read-only and editable each time a cell is entered, so
        /// the position of the cell just entered decides whether anything can be typed.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell currentCell = dataGridView1.CurrentCell;
                int lastrow = dataGridView1.Rows.Count;
                int cIndex = currentCell.ColumnIndex;
                int rIndex = currentCell.RowIndex;

                // Only columns 3 and 34 can be edited; entering any other column locks the grid.
                if (cIndex == 3 || cIndex == 34)
                {
                    // Rows.Count counts every row, so lastrow - 1 is the index of the final row,
                    // which stays locked. With 20 rows, row 19 is locked and rows 0 to 18 go on to
                    // the column 10 test.
                    if (rIndex != lastrow - 1)
                    {
                        // A row whose column 10 holds "I" is locked, and any other text unlocks
                        // it. A null in column 10 throws in ToString, the catch block reports it,
                        // and ReadOnly keeps its previous setting.
                        if (dataGridView1[10, rIndex].Value.ToString() == "I")
                        {
                            dataGridView1.ReadOnly = true;
                        }
                        else
                        {
                            dataGridView1.ReadOnly = false;
                        }
                    }
                    else
                    {
                        dataGridView1.ReadOnly = true;
                    }
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Any key that reaches KeyDown opens a modal picker filled from keyword group 12, then
        /// copies the chosen text into txtTransport and moves focus on with Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Saved so the earlier text can be put back if the picker returns an empty
                // selection.
                string currtext = txtTransport.Text.ToString();
                frmList slsListItms = new MDI.frmList();
                slsListItms.strKeyCode = "Transport";
                slsListItms.Text = "Transport";
                slsListItms.intKeyNo = 12;
                // Key values 65 to 90 are Keys.A to Keys.Z, whose names are the single letters, so
                // a typed letter becomes the picker's starting search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    slsListItms.InputText = e.KeyCode.ToString();
                }
                // This second test decides the final InputText: a letter sets the same name again,
                // and any other key, such as Enter or an arrow, clears it.
                if (System.Convert.ToInt32(e.KeyCode) >= 65 && System.Convert.ToInt32(e.KeyCode) <= 90)
                {
                    slsListItms.InputText = System.Convert.ToString(e.KeyCode);
                }
                else
                {
                    slsListItms.InputText = "";
                }
                List<ABM6_Item.Keyword> mykeywordlst = new List<ABM6_Item.Keyword>();
                mykeywordlst = Program.ObjKeywordDL.FillList(12);

                List<Weldano.AmisysItem> items1 = new List<Weldano.AmisysItem>();
                for (int j = 0; j < mykeywordlst.Count; j++)
                {
                    // Each keyword becomes an AmisysItem with its text and its group number
                    // converted to long; a group number that cannot be converted throws, and the
                    // picker is not shown.
                    items1.Add(new Weldano.AmisysItem(mykeywordlst[j].KeyValue__Z_KeyValue, System.Convert.ToInt64(mykeywordlst[j].GrpNo__Z_GrpNo)));
                }
                slsListItms.Myitems = items1;
                slsListItms.X_Axis = gbWork.Location.X + 115;
                slsListItms.Y_Axis = gbWork.Location.Y + 145;
                slsListItms.W_Width = 300;
                slsListItms.H_Height = 350;
                slsListItms.Text = "Transport";
                // Tells the picker whether Enter opened it, separately from the letter passed as
                // InputText.
                if (e.KeyCode == Keys.Return)
                    slsListItms.EnterKeyPressed = true;
                else
                    slsListItms.EnterKeyPressed = false;
                // ShowDialog blocks until the picker closes, so SelItem is read only after the
                // user has chosen or left the list.
                slsListItms.ShowDialog();

                Weldano.AmisysItem selItm = slsListItms.SelItem;
                txtTransport.Text = selItm.Text;
                SendKeys.Send("{TAB}");
                // An empty selection would blank the box, so the text saved before opening the
                // picker is restored.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = currtext.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Runs when the item list selection changes and fills txtRate from the item's first sale
        /// rate, but only when the company INI sets ItemRateType to "1".
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                // A SelId of 0 or less means no item is chosen, so nothing is read.
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item MyItem = new ABM6_Item.Item();
                    ABM6_Item.RateList MyRate = new ABM6_Item.RateList();

                    string ItemRateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");

                    // Any ItemRateType other than "1" leaves txtRate untouched.
                    if (ItemRateType == "1")
                    {
                        MyItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                        // A rate of 0 keeps whatever txtRate already holds, so an item with no
                        // stored rate does not wipe a rate typed earlier.
                        if (MyItem.SaleRate1__IM_SRate1 != 0)
                        {
                            txtRate.Text = MyItem.SaleRate1__IM_SRate1.ToString();
                        }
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

        private void groupBox1_Enter(object sender, EventArgs e)
        {
        }

        private void frmSalesReturnVATMtrsNew_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Refreshes the invoice number, then refills the first tax list from the chosen sales
        /// account.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Get_InvNo runs first, so the invoice number is refreshed even if the parsing
                // below throws.
                Get_InvNo();
                // The AmisysItem in cmbSales carries the account type number in Value2, parsed as
                // an int, and a percentage in Value3.
                int Acctypeno = int.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value2.ToString());
                double per = ((Weldano.AmisysItem)cmbSales.SelectedItem).Value3;
                string reqFlag;
                // The flag depends on the text of cmbtaxtype: "VAT" gives "O", and any other text,
                // including empty, gives "-".
                if (cmbtaxtype.Text == "VAT")
                {
                    reqFlag = "O";
                }
                else
                {
                    reqFlag = "-";
                }
                Fill_CmbTax1(Acctypeno, per, reqFlag);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like the transport picker but uses keyword group 11, places the list 400 pixels
        /// right of gbWork and fills txtDeliveryAt.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string currtext = txtDeliveryAt.Text.ToString();

                frmList slsListItms = new MDI.frmList();
                slsListItms.strKeyCode = "DeliveryAt";
                slsListItms.Text = "Delivery At";
                slsListItms.intKeyNo = 11;
                // Only letters seed the search text; for any other key InputText is not set here
                // and keeps the value a new frmList starts with.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    slsListItms.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> mykeywordlst = new List<ABM6_Item.Keyword>();
                mykeywordlst = Program.ObjKeywordDL.FillList(11);

                List<Weldano.AmisysItem> items1 = new List<Weldano.AmisysItem>();
                for (int j = 0; j < mykeywordlst.Count; j++)
                {
                    items1.Add(new Weldano.AmisysItem(mykeywordlst[j].KeyValue__Z_KeyValue, System.Convert.ToInt64(mykeywordlst[j].GrpNo__Z_GrpNo)));
                }
                slsListItms.Myitems = items1;
                slsListItms.X_Axis = gbWork.Location.X + 400;
                slsListItms.Y_Axis = gbWork.Location.Y + 145;
                slsListItms.W_Width = 300;
                slsListItms.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    slsListItms.EnterKeyPressed = true;
                else
                    slsListItms.EnterKeyPressed = false;
                slsListItms.ShowDialog();

                Weldano.AmisysItem selItm = slsListItms.SelItem;
                txtDeliveryAt.Text = selItm.Text;
                SendKeys.Send("{TAB}");
                // Restores the earlier text when the picker returns an empty selection, as the
                // transport picker does.
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = currtext.ToString();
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
        /// Opens a keyword picker for txtTranRemarks only when the company INI key Remarks1 is "T".
        /// For any other value the method does nothing, and the key reaches the box as normal
        /// typing.
        /// </summary>
        private void txtTranRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string reqFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks1", "F");
                if (reqFlag == "T")
                {
                    frmList slsListItms = new MDI.frmList();
                    slsListItms.strKeyCode = "Remarks2";
                    slsListItms.Text = "Goods Type";
                    // Uses keyword group 16, the same group the txtRemarks picker loads, though
                    // with a different strKeyCode and title.
                    slsListItms.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        slsListItms.InputText = e.KeyCode.ToString();
                    }
                    List<ABM6_Item.Keyword> mykeywordlst = new List<ABM6_Item.Keyword>();
                    mykeywordlst = Program.ObjKeywordDL.FillList(16);

                    List<Weldano.AmisysItem> items1 = new List<Weldano.AmisysItem>();
                    for (int j = 0; j < mykeywordlst.Count; j++)
                    {
                        items1.Add(new Weldano.AmisysItem(mykeywordlst[j].KeyValue__Z_KeyValue, System.Convert.ToInt64(mykeywordlst[j].GrpNo__Z_GrpNo)));
                    }
                    slsListItms.Myitems = items1;
                    slsListItms.X_Axis = gbWork.Location.X + 650;
                    slsListItms.Y_Axis = gbWork.Location.Y + 75;
                    slsListItms.W_Width = 300;
                    slsListItms.H_Height = 350;
                    slsListItms.ShowDialog();

                    Weldano.AmisysItem selItm = slsListItms.SelItem;
                    // Unlike the transport and delivery pickers, the chosen text is copied as it
                    // is, so an empty selection empties txtTranRemarks.
                    txtTranRemarks.Text = selItm.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {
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
        /// The list opens only when the INI key Remarks2 is "T". The strKeyCode is "Remarks" with
        /// key number 16, the keyword group the items are loaded from, the same group as Goods
        /// Type. The list is placed at fixed screen coordinates instead of relative to gbWork.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string reqFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (reqFlag == "T")
                {
                    frmList slsListItms = new MDI.frmList();
                    slsListItms.strKeyCode = "Remarks";
                    slsListItms.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        slsListItms.InputText = e.KeyCode.ToString();
                    }
                    List<ABM6_Item.Keyword> mykeywordlst = new List<ABM6_Item.Keyword>();
                    mykeywordlst = Program.ObjKeywordDL.FillList(16);

                    List<Weldano.AmisysItem> items1 = new List<Weldano.AmisysItem>();
                    for (int j = 0; j < mykeywordlst.Count; j++)
                    {
                        items1.Add(new Weldano.AmisysItem(mykeywordlst[j].KeyValue__Z_KeyValue, System.Convert.ToInt64(mykeywordlst[j].GrpNo__Z_GrpNo)));
                    }
                    slsListItms.Myitems = items1;
                    slsListItms.X_Axis = 195;
                    slsListItms.Y_Axis = 0;
                    slsListItms.W_Width = 300;
                    slsListItms.H_Height = 350;
                    slsListItms.ShowDialog();

                    Weldano.AmisysItem selItm = slsListItms.SelItem;
                    txtRemarks.Text = selItm.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {
                }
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
        /// When the remarks box loses focus, text of the form "a op b", where op is X, x, * or /,
        /// is read as two whole numbers, and their product goes into txtPcs. "12x5" gives 60, and
        /// "10/4" gives 40 as well, because every operator multiplies.
        /// </summary>
        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                string valuea = txtItemRemarks.Text;
                if (valuea.Contains('X') == true || valuea.Contains('x') == true || valuea.Contains('*') == true || valuea.Contains('/') == true)
                {
                    int lengthfirstpart = 0;
                    int lengthsecondpart = valuea.Length;
                    // Only the first occurrence of one operator is used, tried in the order *, /,
                    // X, x. For "2*3x4" the split is at '*', the second part "3x4" fails to parse,
                    // and the catch block reports it.
                    if (valuea.Contains('*') == true)
                    {
                        lengthfirstpart = valuea.IndexOf('*');
                    }
                    else if (valuea.Contains('/') == true)
                    {
                        lengthfirstpart = valuea.IndexOf('/');
                    }
                    else if (valuea.Contains('X') == true)
                    {
                        lengthfirstpart = valuea.IndexOf('X');
                    }
                    else if (valuea.Contains('x') == true)
                    {
                        lengthfirstpart = valuea.IndexOf('x');
                    }
                    int FirsPart = 0;
                    int secondPart = 0;
                    // Both parts must be whole numbers. "x5" leaves an empty first part and "12x"
                    // an empty second part, and decimals also fail; each case throws
                    // FormatException into the catch block and leaves txtPcs unchanged.
                    FirsPart = int.Parse(valuea.Substring(0, lengthfirstpart).ToString());
                    // lengthsecondpart is the full text length, so the Substring length is the
                    // number of characters after the operator. For "12x5" that is 4 - 3 = 1
                    // character, "5".
                    secondPart = int.Parse(valuea.Substring(lengthfirstpart + 1, lengthsecondpart - (lengthfirstpart + 1)).ToString());
                    txtPcs.Text = (FirsPart * secondPart).ToString();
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
        /// Lets through only the digits (codes 48 to 57) and backspace (8); every other character,
        /// Enter included, is marked handled and never reaches the box.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8))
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

        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Stores the last typed character as text in the stringKeyValue member.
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

        /// <summary>
        /// Same digits-and-backspace filter, applied to the invoice number box.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8))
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

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Attaches a key filter to the editing control: AllowAll for column 3 and
        /// CheckKeyDigitForInvoice for column 34. The editing control can be reused, so the
        /// filters of earlier edits are removed before a handler is added.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell currentCell = dataGridView1.CurrentCell;
                int lastrow = dataGridView1.Rows.Count;
                int cIndex = currentCell.ColumnIndex;
                int rIndex = currentCell.RowIndex;
                // Removing a handler that is not attached has no effect, so both removals also
                // work on the first edit.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);

                // Column 34 always gets its digit filter. Column 3 gets AllowAll only on the last
                // row or on a row whose column 10 is not "I", and other columns get no filter.
                // Because || stops at the first true test, column 10 is not read for column 34 or
                // for the last row.
                if (cIndex == 34 || rIndex == lastrow - 1 || dataGridView1[10, rIndex].Value.ToString() != "I")
                {
                    if (cIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (cIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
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
        /// Prepares the customer list before it shows: it places the list relative to gbWork and
        /// limits it to the customer group number held in the global settings.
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

        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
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

        private void alstAgent_SelIndexChanged()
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the main date into the challan, LR and order date pickers each time it changes,
        /// replacing any dates chosen there earlier; changing those pickers does not change
        /// dtpDate.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Calls Fill_CmbInvType whenever the tax type changes, the first step of the combo chain
        /// that ends in the two tax lists.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_CmbInvType();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Both combos must have a AmisysItem selected whose Value parses as an int. Otherwise
        /// the parse throws and the sales list is not refilled.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int taxtype = int.Parse(((Weldano.AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                int inventrytype = int.Parse(((Weldano.AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                fill_comboSales(taxtype, inventrytype);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the second tax list for the chosen first tax, then writes the tax's text and
        /// Value2 into columns 3 and 34 of a row counted back from the end of the grid.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int respid = int.Parse(((Weldano.AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                string flag = "O";
                // Fill_CmbTax2 runs before the grid is written, so if it throws, the grid row
                // keeps its previous tax.
                Fill_CmbTax2(respid, flag);
                if (cmbTax1.Text != null)
                {
                    // The row index is Rows.Count - 14, so with 20 rows it is row 6. With fewer
                    // than 14 rows the index is negative, the indexer throws, and the catch block
                    // reports it.
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((Weldano.AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 14].Value = ((Weldano.AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbTax2.Text != null)
                {
                    // Written at Rows.Count - 13, one row below the first tax, so with 20 rows the
                    // two taxes sit on rows 6 and 7.
                    dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((Weldano.AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 13].Value = ((Weldano.AmisysItem)cmbTax2.SelectedItem).Value2.ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        /// <summary>
        /// Rebuilds ObjreferenceMLst from DataGridView2. Each row whose column 0 is "I" and whose
        /// column 11 amount is above zero becomes one "SR" reference record for the customer chosen
        /// in alstCustomer, dated with dtpDate.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                // Clearing first makes repeated calls rebuild the list rather than add to it; if a
                // row throws midway, the list keeps only the records added before that row.
                ObjreferenceMLst.Clear();
                // The loop starts at row 3 and stops before the final row, so rows 0 to 2 and the
                // last row are never read. With 10 rows, rows 3 to 8 are checked.
                for (int i = DataGridView2.Rows.Count, j = 3; j < i - 1; j++)
                {
                    if (DataGridView2[0, j].Value.ToString() == "I")
                    {
                        double bal = 0;
                        // A null or empty column 11 counts as 0 and skips the row; text that is
                        // not a number throws into the catch block.
                        if (DataGridView2[11, j].Value != null && DataGridView2[11, j].Value.ToString() != "")
                        {
                            bal = System.Convert.ToDouble(DataGridView2[11, j].Value.ToString());
                        }

                        // Rows with a zero or negative amount produce no record.
                        if (bal > 0)
                        {
                            ABM6_reference.referenceM MyReference = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                            ABM6_reference.referenceT MyReferenceSub = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);

                            MyReference.Type__R_Type = "SR";
                            MyReference.RefId__R_RefId = System.Convert.ToInt64(DataGridView2[2, j].Value.ToString());
                            MyReference.RefType__R_RefType = DataGridView2[3, j].Value.ToString();
                            MyReference.MacId__R_MacId = Program.oGlobal.MacId;
                            // RecId numbers the rows from 1: grid row 3 gets 1 and row 4 gets 2.
                            // Skipped rows leave gaps, so the numbers follow the grid position,
                            // not the count of records.
                            MyReference.RecId__R_RecId = (j - 2);
                            MyReference.UserId__R_UserId = Program.UserId;
                            MyReference.Year__R_Year = Program.CurrentYear;
                            MyReference.InvoiceNo = DataGridView2[4, j].Value.ToString();
                            // Taking the date part drops the time of day and gives the same date
                            // under any culture.
                            MyReference.Date__R_Date = dtpDate.Value.Date;
                            // The customer comes from the list's current selection, converted
                            // through its text to long, and is the same for every record built in
                            // this call.
                            MyReference.AccId__R_AccId = System.Convert.ToInt64(alstCustomer.SelId.ToString());
                            if (DataGridView2[11, j].Value != null && DataGridView2[11, j].Value.ToString() != "")
                            {
                                MyReference.Amount__R_Amt = System.Convert.ToDouble(DataGridView2[11, j].Value.ToString());
                            }

                            // The amount in words is built from the column 11 amount set just
                            // above, so both always describe the same value.
                            MyReference.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(MyReference.Amount__R_Amt, "");
                            MyReference.Sign__R_Sign = 'D';
                            MyReference.Flag__R_Flag = "SR";

                            // TotalBal is column 9 plus column 11 when both hold text, and 0
                            // otherwise. For example, 600 in column 9 and 400 in column 11 give
                            // 1000.
                            decimal TotalBal = 0;
                            if (DataGridView2[9, j].Value != null && DataGridView2[9, j].Value.ToString() != "")
                            {
                                if (DataGridView2[11, j].Value != null && DataGridView2[11, j].Value.ToString() != "")
                                {
                                    TotalBal = System.Convert.ToDecimal(DataGridView2[9, j].Value.ToString()) + System.Convert.ToDecimal(DataGridView2[11, j].Value.ToString());
                                }
                            }                            
                            // The reference is marked cleared ("T") only when column 8 equals
                            // TotalBal exactly. In the example, a column 8 value of 1000 clears
                            // it, and 999.99 leaves it "F". The comparison is done in decimal, so
                            // fractional amounts compare exactly.
                            if (DataGridView2[8, j].Value != null && DataGridView2[11, j].Value != null)
                            {
                                if (System.Convert.ToDecimal(DataGridView2[8, j].Value.ToString()) == TotalBal)
                                {
                                    MyReference.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    MyReference.Clear__R_Clear = "F";
                                }
                            }
                            else
                            {
                                MyReference.Clear__R_Clear = "F";
                            }                            
                            // The record is passed by ref together with the grid row index, so
                            // Set_reference_transactionData can complete or replace it before it
                            // is added to the list.
                            Set_reference_transactionData(ref MyReference, j);
                            ObjreferenceMLst.Add(MyReference);
                        }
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
    }
}

/*
 * Event handlers for the VALVIVEL sales invoice form. Several text boxes open a modal frmList
 * picker filled from a keyword list, copy the chosen text back, and then send TAB to move on.
 * Choosing an item fills its unit and a rate, and the company INI setting ItemRateType decides
 * where that rate comes from. Choosing an agent fills the commission percent, and the grid
 * handlers decide for each cell whether the grid is editable and which key filter its editing
 * control gets. Every handler with a body catches exceptions, shows the message and logs it; on
 * close the form clears the shared selected ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using IxveRix;
using ABM_6.MDI;
using Weldano;
using ABM6_Voucher;
using ABM6_Item;
using ABM6_Account;
using ABM6_Reference;
using Microsoft.Office.Interop.Excel;
using ABM6_Challan;
using ABM6_Invoice;
using LorraTor;
using ObbeNix;
using ClassLibrary1;
namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceVALVIVEL : Form
    {
        #region Gotfocus and LostFocus
        #region Gotfocus

        /// <summary>
        /// Opens the keyword picker for any key pressed in the transaction remarks box, but only
        /// when the company INI key SalesInvoiceNew/Remarks1 reads "T". Any other value leaves the
        /// keystroke alone, including the default "F" used when the key is absent.
        /// </summary>
        private void txtTranRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string settingValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks1", "F");
                // The comparison is exact and case-sensitive, so a value of "t" does not turn the
                // picker on.
                if (settingValue == "T")
                {
                    AmisysItem AccountId;
                    frmList frmList = new frmList();
                    frmList.strKeyCode = "Remarks2";
                    frmList.intKeyNo = (long)Keywords.Remarks_2;
                    // KeyValue 65 to 90 is Keys.A to Keys.Z, so a typed letter becomes the
                    // picker's starting text; for example, pressing D gives InputText "D". Other
                    // keys open the picker with no starting text set here.
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frmList.InputText = e.KeyCode.ToString();
                    }

                    List<ABM6_Item.Keyword> KeywordL = new List<ABM6_Item.Keyword>();
                    // Each keyword becomes an AmisysItem built from its KeyValue text and its
                    // group number, which is the item shape frmList shows.
                    KeywordL = Program.ObjKeywordDL.FillList((long)Keywords.Remarks_2);

                    List<AmisysItem> myItem = new List<AmisysItem>();
                    for (int i = 0; i < KeywordL.Count; i++)
                    {
                        myItem.Add(new AmisysItem(KeywordL[i].KeyValue__Z_KeyValue, KeywordL[i].GrpNo__Z_GrpNo));
                    }
                    frmList.Myitems = myItem;

                    frmList.X_Axis = 195;
                    frmList.Y_Axis = 0;
                    frmList.W_Width = 300;
                    frmList.H_Height = 350;
                    // ShowDialog blocks until the picker closes. SelItem is read before Dispose,
                    // so the choice is taken while the picker still exists.
                    frmList.ShowDialog();
                    AccountId = frmList.SelItem;
                    frmList.Dispose();
                    txtTranRemarks.Text = AccountId.Text;

                    // Sending TAB moves focus to the next control, so entry continues without
                    // another key press.
                    SendKeys.Send("{TAB}");
                }
                else
                { }

            }
            catch (Exception ex)
            {
                // The log line holds the form name, the method name found through reflection, the
                // exception message and its source. It is shown to the user first and then written
                // to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Same picker flow as the transaction remarks box, but gated by INI key Remarks2. It
        /// passes key code "Remarks" and still fills the list from the Remarks_2 keyword list.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                string settingValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (settingValue == "T")
                {
                    AmisysItem AccountId;
                    frmList frmList = new frmList();
                    frmList.strKeyCode = "Remarks";
                    frmList.intKeyNo = (long)Keywords.Remarks_2;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frmList.InputText = e.KeyCode.ToString();
                    }


                    List<ABM6_Item.Keyword> KeywordL = new List<ABM6_Item.Keyword>();
                    KeywordL = Program.ObjKeywordDL.FillList((long)Keywords.Remarks_2);

                    List<AmisysItem> myItem = new List<AmisysItem>();
                    for (int i = 0; i < KeywordL.Count; i++)
                    {
                        myItem.Add(new AmisysItem(KeywordL[i].KeyValue__Z_KeyValue, KeywordL[i].GrpNo__Z_GrpNo));
                    }
                    frmList.Myitems = myItem;

                    frmList.X_Axis = 195;
                    frmList.Y_Axis = 0;
                    frmList.W_Width = 300;
                    frmList.H_Height = 350;
                    frmList.ShowDialog();
                    AccountId = frmList.SelItem;
                    frmList.Dispose();
                    txtRemarks.Text = AccountId.Text;

                    SendKeys.Send("{TAB}");
                }
                else
                { }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }
        #endregion
        #region LostFocus

        #endregion
        #endregion

        /// <summary>
        /// Sets the ReadOnly flag for the whole grid each time a cell is entered. The grid becomes
        /// editable only for column index 34, in any row except the last (index count - 1), and
        /// only when column 10 of that row does not hold "I". For example, entering column 34 of
        /// row 2 where column 10 holds "R" unlocks the grid. Entering the same cell in a row marked
        /// "I", or any other column, locks it again.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dgvcc = dataGridView1.CurrentCell;

                int count = dataGridView1.Rows.Count;
                int column = dgvcc.ColumnIndex;
                int row = dgvcc.RowIndex;

                if (column == 34 && row != (count - 1) && dataGridView1[10, row].Value.ToString() != "I")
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the Transport keyword picker on any key and keeps the previous text if nothing is
        /// chosen.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The current text is saved first so it can be put back below when the picker
                // returns an empty selection.
                string SelectText = txtTransport.Text.ToString();
                AmisysItem AccountId;
                frmList frmList = new frmList();

                frmList.strKeyCode = "Transport";
                frmList.Text = "Transport";

                frmList.intKeyNo = (long)Keywords.Transport;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList.InputText = e.KeyCode.ToString();
                }

                // This second letter check runs after the first one and decides InputText on its
                // own. A letter key gives its key name, and any other key sets it to an empty
                // string.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmList.InputText = "";
                }

                List<ABM6_Item.Keyword> KeywordL = new List<ABM6_Item.Keyword>();

                KeywordL = Program.ObjKeywordDL.FillList((long)Keywords.Transport);

                List<AmisysItem> myItem = new List<AmisysItem>();
                for (int i = 0; i < KeywordL.Count; i++)
                {
                    myItem.Add(new AmisysItem(KeywordL[i].KeyValue__Z_KeyValue, KeywordL[i].GrpNo__Z_GrpNo));
                }
                frmList.Myitems = myItem;

                // The picker is placed at fixed offsets from the work group box and just above the
                // text box, so it follows the form's layout.
                frmList.X_Axis = this.gbWork.Location.X + 115;
                frmList.Y_Axis = this.txtTransport.Location.Y - 5;
                frmList.W_Width = 320;
                frmList.H_Height = 350;
                // The picker is told whether Enter was the key that opened it.
                if(e.KeyCode == Keys.Return)
                    frmList.EnterKeyPressed = true;
                else
                    frmList.EnterKeyPressed = false;
                frmList.ShowDialog();
                AccountId = frmList.SelItem;
                frmList.Dispose();
                txtTransport.Text = AccountId.Text;
                SendKeys.Send("{TAB}");
                // An empty pick restores the saved text, so closing the picker without a choice
                // does not wipe the field.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = SelectText.ToString();

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Runs when an item is chosen. It sets the unit combo to the item's unit, then fills
        /// txtRate from the source named by INI key ItemRateType, which defaults to "1".
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                ABM6_Item.Item ItemFill = new ABM6_Item.Item();


                // SelId is turned into text and parsed back to long to read the item record; the
                // unit step uses this record.
                ItemFill = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                int j = 0;

                // Every unit entry is checked with no early exit, so if two entries share the
                // item's unit id, the later one's text is kept. With no match, the unit text is
                // left as it was.
                for (j = 0; j < cmbUnit.Items.Count; j++)
                {
                    AmisysItem item = new AmisysItem();
                    item = (AmisysItem)cmbUnit.Items[j];
                    if (item.Value == ItemFill.UnitId__IM_UnitId)
                    {
                        cmbUnit.Text = item.Text;
                    }
                }


                // A SelId of zero or less skips every rate lookup and leaves txtRate unchanged.
                if (alstItem.SelId > 0)
                {
                    RateList ObjRate = new RateList();
                    string Ss = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    // Type "5" looks up the rate by the account chosen in the rate-list combo,
                    // type "2" by the customer, type "4" by the agent, and type "1" reads the
                    // item's first sale rate. Any other value sets no rate.
                    if (Ss == "5")
                    {
                        Int64 AccId = 0;
                        {

                            AccId = ((AmisysItem)cmbratelist.SelectedItem).Value;

                            ObjRate = Program.ObjRateListDL.ReadItemInvoice(AccId, alstItem.SelId);

                            // A stored rate of 0 falls back to the master rate; for example, Rate
                            // 0 with MasterRate 120 puts "120" in the box, while Rate 95 puts
                            // "95".
                            if (ObjRate.Rate__R_Rate != 0)
                            {
                                txtRate.Text = ObjRate.Rate__R_Rate.ToString();
                            }
                            if (ObjRate.Rate__R_Rate == 0)
                            {
                                txtRate.Text = ObjRate.MasterRate.ToString();

                            }

                        }
                    }

                    if (Ss == "2")
                    {
                        Int64 AccId = 0;
                        {
                            // The customer picker's selected id serves as the account for the rate
                            // lookup.
                            AccId = alstcustomerNew.SelId;

                            ObjRate = Program.ObjRateListDL.ReadItemInvoice(AccId, alstItem.SelId);

                            if (ObjRate.Rate__R_Rate != 0)
                            {
                                txtRate.Text = ObjRate.Rate__R_Rate.ToString();
                            }
                            if (ObjRate.Rate__R_Rate == 0)
                            {
                                txtRate.Text = ObjRate.MasterRate.ToString();
                            }
                        }
                    }


                    if (Ss == "4")
                    {
                        Int64 AccId = 0;
                        {
                            // The agent picker's selected id serves as the account for the rate
                            // lookup.
                            AccId = alstAgent.SelId;

                            ObjRate = Program.ObjRateListDL.ReadItemInvoice(AccId, alstItem.SelId);

                            if (ObjRate.Rate__R_Rate != 0)
                            {
                                txtRate.Text = ObjRate.Rate__R_Rate.ToString();
                            }
                            if (ObjRate.Rate__R_Rate == 0)
                            {
                                txtRate.Text = ObjRate.MasterRate.ToString();
                            }
                        }
                    }

                    if (Ss == "1")
                    {
                        // The item is read again here by the same id instead of reusing ItemFill.
                        ABM6_Item.Item ItemFill2 = new ABM6_Item.Item();
                        ItemFill2 = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                        // A sale rate of 0 leaves txtRate as it was rather than writing 0.
                        if (ItemFill2.SaleRate1__IM_SRate1 != 0)
                        {
                            txtRate.Text = ItemFill2.SaleRate1__IM_SRate1.ToString();
                        }
                    }
                }

            }



            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Sets the Haste list's position and size beside the work group box and loads it with the
        /// accounts of the global Haste group number.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = this.gbWork.Location.X + 650;
                alstHaste.Y_Axis = this.gbWork.Location.Y + 20;
                alstHaste.W_Width = 300;
                alstHaste.H_Height = 350;
                // The group number is passed as a string, and the accounts are fetched again each
                // time this runs.
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmNewInvoiceVALVIVEL_KeyDown(object sender, KeyEventArgs e)
        {

        }
        /// <summary>
        /// Design number picker with the same flow as the transport box: a letter key seeds the
        /// search, Enter is flagged, and an empty pick restores the earlier text.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string SelectText = txtDesign.Text.ToString();
                AmisysItem AccountId;
                frmList frmList = new frmList();
                frmList.strKeyCode = "Design No";
                frmList.intKeyNo = (long)Keywords.DesignNo;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> KeywordL = new List<ABM6_Item.Keyword>();
                KeywordL = Program.ObjKeywordDL.FillList((long)Keywords.DesignNo);

                List<AmisysItem> myItem = new List<AmisysItem>();
                for (int i = 0; i < KeywordL.Count; i++)
                {
                    myItem.Add(new AmisysItem(KeywordL[i].KeyValue__Z_KeyValue, KeywordL[i].GrpNo__Z_GrpNo));
                }
                frmList.Myitems = myItem;

                // The fixed offsets from the work group box place the list below and to the right
                // of the box's top-left corner.
                frmList.X_Axis = this.gbWork.Location.X + 275;
                frmList.Y_Axis = this.gbWork.Location.Y + 505;
                frmList.W_Width = 300;
                frmList.H_Height = 350;
                if(e.KeyCode == Keys.Return)
                    frmList.EnterKeyPressed = true;
                else
                    frmList.EnterKeyPressed = false;
                frmList.ShowDialog();
                AccountId = frmList.SelItem;
                frmList.Dispose();
                txtDesign.Text = AccountId.Text;
                SendKeys.Send("{TAB}");
                if (txtDesign.Text.Length == 0)
                {
                    txtDesign.Text = SelectText.ToString();

                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A change of the sales selection recomputes the invoice number through Get_InvNo.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Get_InvNo();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Delivery-at picker with the same flow as the transport box. Unlike that box, a
        /// non-letter key leaves InputText as frmList set it instead of clearing it to empty.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string SelectText = txtDeliveryAt.Text.ToString();
                AmisysItem AccountId;
                frmList frmList = new frmList();

                frmList.strKeyCode = "DeliveryAt";

                frmList.intKeyNo = (long)Keywords.DeliveryAt;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList.InputText = e.KeyCode.ToString();
                }


                List<ABM6_Item.Keyword> KeywordL = new List<ABM6_Item.Keyword>();
                KeywordL = Program.ObjKeywordDL.FillList((long)Keywords.DeliveryAt);

                List<AmisysItem> myItem = new List<AmisysItem>();
                for (int i = 0; i < KeywordL.Count; i++)
                {
                    myItem.Add(new AmisysItem(KeywordL[i].KeyValue__Z_KeyValue, KeywordL[i].GrpNo__Z_GrpNo));
                }
                frmList.Myitems = myItem;

                frmList.X_Axis = this.gbWork.Location.X + 650;
                frmList.Y_Axis = this.gbWork.Location.Y + 45;
                frmList.W_Width = 300;
                frmList.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frmList.EnterKeyPressed = true;
                else
                    frmList.EnterKeyPressed = false;
                frmList.ShowDialog();
                AccountId = frmList.SelItem;
                frmList.Dispose();
                txtDeliveryAt.Text = AccountId.Text;
                SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = SelectText.ToString();

                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// When the remarks text has the form number, separator, number, the product of the two
        /// numbers goes into txtPcs as the piece count; for example, "12x5" gives 60.
        /// </summary>
        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                string Str = txtItemRemarks.Text;
                if (Str.Contains('X') || Str.Contains('x') || Str.Contains('*') || Str.Contains('/'))
                {
                    int Pos = 0;
                    int Len = Str.Length;

                    // Separators are tried in the order '*', '/', 'X', 'x', and the text is split
                    // only at the first occurrence of the chosen one. For "4*3x2" the split is at
                    // '*', which leaves "3x2" for int.Parse; that throws, and the catch shows and
                    // logs the error.
                    if (Str.Contains('*'))
                    {
                        Pos = Str.IndexOf('*');
                    }
                    else if (Str.Contains('/'))
                    {
                        Pos = Str.IndexOf('/');
                    }
                    else if (Str.Contains('X'))
                    {
                        Pos = Str.IndexOf('X');
                    }
                    else if (Str.Contains('x'))
                    {
                        Pos = Str.IndexOf('x');
                    }

                    int FisrtDigit = 0;
                    int SecondDigit = 0;

                    // Both sides must parse as whole ints. "10 x 3" gives 30 because int.Parse
                    // accepts spaces around the digits. An empty side or letters throw a
                    // FormatException, which the catch shows and logs, and txtPcs then keeps its
                    // old value.
                    FisrtDigit = int.Parse(Str.Substring(0, Pos).ToString());
                    SecondDigit = int.Parse(Str.Substring(Pos + 1, Len - (Pos + 1)).ToString());
                    txtPcs.Text = (FisrtDigit * SecondDigit).ToString();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only '0' to '9' (codes 48 to 57) and backspace (code 8) get through. Any other
                // character is marked Handled, so the box never receives it.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #region KeyPressed

        #endregion

        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only records the typed character in stringKeyValue; nothing here filters or
                // blocks the key.
                stringKeyValue = e.KeyChar.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same digits-and-backspace filter as the payment days box. KeyPress does not fire
                // for pasted text, so pasted text is not checked here.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
        /// Attaches a key filter to the grid's editing control each time a cell edit starts, based
        /// on the current cell's column.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)

        {
            try
            {
                DataGridViewCell dgvcc = dataGridView1.CurrentCell;

                int count = dataGridView1.Rows.Count;
                int column = dgvcc.ColumnIndex;
                int row = dgvcc.RowIndex;
                // DataGridView reuses its editing control across cells, so both filters are
                // removed first. Without this, each edit would stack another handler on the same
                // control.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                // When this test passes, column 3 takes any key through AllowAll and column 34
                // gets the invoice digit check. Every other column gets no filter.
                if (column == 34 || row == (count - 1) || dataGridView1[10, row].Value.ToString() != "I")
                {
                    if (column == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (column == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    }

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
        /// Prepares alstcustomerNew before its list opens: it sets the position beside the work
        /// group box, the company object Program.MyCmp2 and the global customer group number as a
        /// string.
        /// </summary>
        private void obbeNixGrid1_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = this.gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = this.gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
        /// Key filtering for the commission percent box is handed to KeyPressValidation, which
        /// receives the text box by ref.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the chosen agent's account and copies its commission into txtAgentComPer. An id of
        /// zero or less, or a null commission, leaves the box as it was.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                Int64 selval = alstAgent.SelId;
                if (selval > 0)
                {
                    ABM6_Account.Account act = new ABM6_Account.Account();
                    act = Program.ObjAccountDL.ReadAccountNew(selval);

                    if (act.AccDetails.Comm__AD_Comm != null)
                    {
                        txtAgentComPer.Text = act.AccDetails.Comm__AD_Comm.ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The challan, LR and order dates follow the invoice date on every change, which
        /// overwrites any date entered there earlier. Changing those three pickers does not change
        /// the invoice date.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the shared selected customer, item, supplier and agent ids so they do not carry
        /// over. It then stores a new instance in Program.frmZInvoiceNew, so later use of that
        /// reference gets a fresh form rather than this closed one.
        /// </summary>
        private void frmNewInvoiceVALVIVEL_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceNew = new frmNewInvoiceVALVIVEL();
        }

        /// <summary>
        /// Disposes the designer components container only when disposing is true and the container
        /// exists, then lets the Form base class release the rest.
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

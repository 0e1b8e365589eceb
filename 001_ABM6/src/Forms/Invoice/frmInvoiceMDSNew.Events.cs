/*
 * Event handlers and helpers for an invoice entry form. They move focus on Enter, select text on
 * entry, filter keys, and open a frmList picker for the transport, delivery and remarks boxes,
 * filled from keyword groups. Picking an item fills its rate and tax percentages, with the
 * ItemRateType INI setting choosing the rate source. A change to pieces or rate flows from
 * Set_Total through Set_GrandTotal into txtNetAmt, and a VAT change runs CalculateTransactionAmt
 * for the tax amounts. Several steps read company INI flags and global state in Program.oGlobal,
 * and Fill_CmbInvType1 depends on the tax type that Fill_CmbTaxType1 binds.
 */
using Weldano;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.IO.Ports;
using System.Data.SqlClient;
using Excel = Microsoft.Office.Interop.Excel;
using ABM_6.MDI;
using ABM6_Item;
using ABM6_Account;
using ABM6_Account.Defination;
using ClassLibrary1;
using Newtonsoft.Json;
using System.Web.Script.Serialization;
using ABM6_Challan;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMDSNew : Form
    {


        /// <summary>
        /// Selecting the whole text on entry lets the first typed character replace the LR number
        /// instead of adding to it; txtNoOfBales_Enter does the same for its box.
        /// </summary>
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception exp)
            {
                // Every catch in this file builds one message of the form "Err ~ <form Name> ~
                // <method>()  :   <message> Source : <source>", shows it in a message box and
                // writes the same text to the exception log, so a failing handler is reported and
                // the exception goes no further.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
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
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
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
        /// Enter (character 13) is turned into a Tab keystroke, so Enter moves focus to the next
        /// control in tab order; other keys pass through because e.Handled is never set.
        /// </summary>
        private void frmInvoiceMDSNew_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same Enter-to-Tab mapping as the form-level handler, for keys typed in the customer list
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
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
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

        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {
        }

        private void alstItem_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Prepares alstItem before it shows its list: places it relative to gbWork, limits it to
        /// the group selected in cmbGroup, passes the company object and reads the ItemFilter flag
        /// (default "false") from the company INI. With nothing selected in cmbGroup the cast
        /// throws after the position is set, so objCmp and SearchFlag stay unset.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {

                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Replaces ordinary typing in the transport box with a picker: the key opens frmList
        /// loaded with keyword group 12, and the chosen entry's text goes into the box. Store_value
        /// keeps the text from before the key so it can be put back when the picker hands back
        /// empty text.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string Store_value = txtTransport.Text.ToString();


                Weldano.AmisysItem SelItem = new Weldano.AmisysItem();
                ABM_6.MDI.frmList FrmExpress = new ABM_6.MDI.frmList();
                FrmExpress.strKeyCode = "Transport";
                FrmExpress.Text = "Transport";
                FrmExpress.intKeyNo = 12;
                // Keys.A through Keys.Z are 65 to 90, so only a letter key becomes the picker's
                // starting text. The check below repeats the test and clears InputText for any
                // other key, so pressing T gives "T" and pressing F2 gives "".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    FrmExpress.InputText = e.KeyCode.ToString();
                }

                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    FrmExpress.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    FrmExpress.InputText = "";
                }
                // FillList's result replaces the empty list made on this line. Each keyword
                // becomes an AmisysItem of its value and group number, the item type frmList is
                // given.
                List<Keyword> MyKeyword = new List<Keyword>();
                MyKeyword = Program.ObjKeywordDL.FillList(Convert.ToInt32(12));
                List<Weldano.AmisysItem> MyItem = new List<Weldano.AmisysItem>();

                for (int i = 0; i < MyKeyword.Count; i++)
                {
                    MyItem.Add(new Weldano.AmisysItem(MyKeyword[i].KeyValue__Z_KeyValue, MyKeyword[i].GrpNo__Z_GrpNo));
                }
                FrmExpress.Myitems = MyItem;
                FrmExpress.X_Axis = gbWork.Location.X + 115;
                FrmExpress.Y_Axis = gbWork.Location.Y - 5;
                FrmExpress.W_Width = 320;
                FrmExpress.H_Height = 350;
                // EnterKeyPressed records whether Enter opened the dialog. All properties are set
                // before ShowDialog, which blocks until the picker closes, and SelItem is read
                // only after it returns.
                if (e.KeyCode == Keys.Enter)
                    FrmExpress.EnterKeyPressed = true;
                else
                    FrmExpress.EnterKeyPressed = false;
                FrmExpress.ShowDialog();
                SelItem = FrmExpress.SelItem;
                txtTransport.Text = SelItem.Text;
                // Tab moves focus on after the pick. The length check runs after the new text is
                // set, so when the picker hands back an item with empty text the box gets its
                // earlier value back.
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = Store_value.ToString();
                }

            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {

        }



        /// <summary>
        /// Runs when a different item is chosen in alstItem. It stores the item id in the global
        /// SelectedItemId and, for a positive id, fills the rate, VAT and add-tax boxes. The
        /// ItemRateType setting from the company INI (default "1") chooses where the rate comes
        /// from.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;

                // An id of 0 or less still reaches the global above, but the rate, VAT and add-tax
                // boxes keep their values.
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item oItem = new ABM6_Item.Item();
                    ABM6_Item.RateList oRateList = new ABM6_Item.RateList();

                    string RateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    Int64 CheckId = 0;
                    // Types "5", "2" and "4" all call ReadItemInvoice for the item, each with a
                    // different first id: the rate list chosen in cmbratelist, the selected
                    // customer, or the selected agent. A non-zero list rate is used, and a zero
                    // rate falls back to MasterRate, e.g. list rate 0 with master rate 250 puts
                    // 250 in txtRate.
                    if (RateType == "5")
                    {
                        CheckId = 0;
                        // The cast assumes cmbratelist has a AmisysItem selected. With nothing
                        // selected, SelectedItem is null and the cast throws, so the rate is not
                        // set and the error is shown and logged.
                        CheckId= ((Weldano.AmisysItem)cmbratelist.SelectedItem).Value;
                        oRateList = Program.ObjRateListDL.ReadItemInvoice(CheckId, alstItem.SelId);
                        if (oRateList.Rate__R_Rate != 0)
                        {
                            txtRate.Text = oRateList.Rate__R_Rate.ToString();
                        }
                        if (oRateList.Rate__R_Rate == 0)
                        {
                            txtRate.Text = oRateList.MasterRate.ToString();
                        }
                    }
                    if (RateType == "2")
                    {
                        CheckId = alstcustomerNew.SelId;
                        oRateList = Program.ObjRateListDL.ReadItemInvoice(CheckId, alstItem.SelId);
                        if (oRateList.Rate__R_Rate != 0)
                        {
                            txtRate.Text = oRateList.Rate__R_Rate.ToString();
                        }
                        if (oRateList.Rate__R_Rate == 0)
                        {
                            txtRate.Text = oRateList.MasterRate.ToString();
                        }
                    }
                    if (RateType == "4")
                    {
                        CheckId = alstAgent.SelId;
                        oRateList = Program.ObjRateListDL.ReadItemInvoice(CheckId, alstItem.SelId);
                        if (oRateList.Rate__R_Rate != 0)
                        {
                            txtRate.Text = oRateList.Rate__R_Rate.ToString();
                        }
                        if (oRateList.Rate__R_Rate == 0)
                        {
                            txtRate.Text = oRateList.MasterRate.ToString();
                        }
                    }
                    // Type "1" takes the item's first sale rate, but only when it is non-zero; a
                    // zero rate leaves txtRate as it was. Any change to txtRate runs Set_Total
                    // through txtRate_TextChanged.
                    if (RateType == "1")
                    {
                        oItem = Program.ObjItemDL.ReadItem(Int64.Parse(alstItem.SelId.ToString()));
                        if (oItem.SaleRate1__IM_SRate1 != 0)
                        {
                            txtRate.Text = oItem.SaleRate1__IM_SRate1.ToString();
                        }
                     } 
                    // Every type but "1" reads the item here, because the branches above read only
                    // a rate list. A value such as "3" that matches no branch still fills VAT and
                    // add tax but leaves the rate alone.
                    if (RateType != "1")
                    {
                        oItem = Program.ObjItemDL.ReadItem(Int64.Parse(alstItem.SelId.ToString()));
                    }
                    // Setting the VAT text first runs txtVatPer_TextChanged, which fills
                    // txtAddTaxper from its own VAT mapping and recalculates the taxes. The next
                    // line then replaces txtAddTaxper with the item's own add-tax percentage.
                    txtVatPer.Text = oItem.Vat__IM_Vat.ToString();
                    txtAddTaxper.Text = oItem.AddTax__IM_AddTax.ToString();
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }





        /// <summary>
        /// Places the alstHaste list to the right inside gbWork and loads it with the accounts of
        /// the group number held in the global GrpHaste.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 650;
                alstHaste.Y_Axis = gbWork.Location.Y + 20;
                alstHaste.W_Width = 300;
                alstHaste.H_Height = 350;
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo((Program.oGlobal.GrpHaste).ToString());
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the numbering boxes from the sales type chosen in cmbSales. The row's AD_CtPerson1
        /// column becomes the prefix, GetInvNoTypeWise gives a number for that prefix, and
        /// GetInvoiceNumber turns it into the invoice number text, which is copied to the bale
        /// number. This method has no try/catch, so a missing selection or a non-numeric number
        /// throws to the caller.
        /// </summary>
        public void Get_InvNo()
        {
           
            DataRowView SelRow = (DataRowView)cmbSales.SelectedItem;
            DataRow InvRow = SelRow.Row;
            string TransValue = InvRow["AD_CtPerson1"].ToString();
            txtPrefix.Text = TransValue;
            string No = txtPrefix.Text;
            // The number is shown in txtInvNo and then read back from it as an Int32 for
            // GetInvoiceNumber.
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(No));
            int invoiceNo = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(invoiceNo);
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();
        }
        /// <summary>
        /// Same picker flow as txtTransport_KeyDown, but for keyword group 11 and placed to the
        /// right inside gbWork. Only the single letter check sets InputText here, so a non-letter
        /// key leaves InputText unset.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            
                try
            {
                    string Store_value = txtDeliveryAt.Text.ToString();


                    Weldano.AmisysItem SelItem = new Weldano.AmisysItem();
                    ABM_6.MDI.frmList FrmExpress = new ABM_6.MDI.frmList();
                    FrmExpress.strKeyCode = "DeliveryAt";
                    FrmExpress.intKeyNo = 11;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        FrmExpress.InputText = e.KeyCode.ToString();
                    }
                    List<Keyword> MyKeyword = new List<Keyword>();
                    MyKeyword = Program.ObjKeywordDL.FillList(Convert.ToInt32(11));
                    List<Weldano.AmisysItem> MyItem = new List<Weldano.AmisysItem>();

                    for (int i = 0; i < MyKeyword.Count; i++)
                    {
                        MyItem.Add(new Weldano.AmisysItem(MyKeyword[i].KeyValue__Z_KeyValue, MyKeyword[i].GrpNo__Z_GrpNo));
                    }
                    FrmExpress.Myitems = MyItem;
                    FrmExpress.X_Axis = gbWork.Location.X + 650;
                    FrmExpress.Y_Axis = gbWork.Location.Y + 45;
                    FrmExpress.W_Width = 300;
                    FrmExpress.H_Height = 350;
                    if (e.KeyCode == Keys.Enter)
                        FrmExpress.EnterKeyPressed = true;
                    else
                        FrmExpress.EnterKeyPressed = false;
                    FrmExpress.ShowDialog();
                    SelItem = FrmExpress.SelItem;
                    txtDeliveryAt.Text = SelItem.Text;
                    SendKeys.Send("{TAB}");
                    // The box gets its old text back when the picker hands back empty text.
                    if (txtDeliveryAt.Text.Length == 0)
                    {
                        txtDeliveryAt.Text = Store_value.ToString();
                    }

                }
                catch (Exception exp)
                {
                    LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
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
        /// The remarks picker is used only when Remarks1 in the company INI is "T" (default "F");
        /// otherwise the key reaches the box as normal typing. Unlike the transport and delivery
        /// pickers, this one sets no EnterKeyPressed, opens at X 195 and Y 0 without reference to
        /// gbWork, and keeps no old text, so an empty pick clears txtTranRemarks.
        /// </summary>
        private void txtTranRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string value1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks1", "F");
                if (value1 == "T")
                {
                    Weldano.AmisysItem SelItem = new Weldano.AmisysItem();
                    ABM_6.MDI.frmList FrmExpress = new ABM_6.MDI.frmList();
                    FrmExpress.strKeyCode = "Remarks2";
                    FrmExpress.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        FrmExpress.InputText = e.KeyCode.ToString();
                    }
                    List<Keyword> MyKeyword = new List<Keyword>();
                    MyKeyword = Program.ObjKeywordDL.FillList(Convert.ToInt32(16));
                    List<Weldano.AmisysItem> MyItem = new List<Weldano.AmisysItem>();

                    for (int i = 0; i < MyKeyword.Count; i++)
                    {
                        MyItem.Add(new Weldano.AmisysItem(MyKeyword[i].KeyValue__Z_KeyValue, MyKeyword[i].GrpNo__Z_GrpNo));
                    }
                    FrmExpress.Myitems = MyItem;
                    FrmExpress.X_Axis = 195;
                    FrmExpress.Y_Axis = 0;
                    FrmExpress.W_Width = 300;
                    FrmExpress.H_Height = 350;
                    FrmExpress.ShowDialog();
                    SelItem = FrmExpress.SelItem;
                    txtTranRemarks.Text = SelItem.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same flow for txtRemarks, switched by the Remarks2 INI key. It also lists keyword group
        /// 16, and an empty pick clears the box.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string value1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (value1 == "T")
                {
                    Weldano.AmisysItem SelItem = new Weldano.AmisysItem();
                    ABM_6.MDI.frmList FrmExpress = new ABM_6.MDI.frmList();
                    FrmExpress.strKeyCode = "Remarks";
                    FrmExpress.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        FrmExpress.InputText = e.KeyCode.ToString();
                    }
                    List<Keyword> MyKeyword = new List<Keyword>();
                    // The list shows keyword group 16 and keeps a typed remark in that group.
                    MyKeyword = Program.ObjKeywordDL.FillList(Convert.ToInt32(16));
                    List<Weldano.AmisysItem> MyItem = new List<Weldano.AmisysItem>();

                    for (int i = 0; i < MyKeyword.Count; i++)
                    {
                        MyItem.Add(new Weldano.AmisysItem(MyKeyword[i].KeyValue__Z_KeyValue, MyKeyword[i].GrpNo__Z_GrpNo));
                    }
                    FrmExpress.Myitems = MyItem;
                    FrmExpress.X_Axis = 195;
                    FrmExpress.Y_Axis = 0;
                    FrmExpress.W_Width = 300;
                    FrmExpress.H_Height = 350;
                    FrmExpress.ShowDialog();
                    SelItem = FrmExpress.SelItem;
                    txtRemarks.Text = SelItem.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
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
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Only the digits 0 to 9 (characters 48 to 57) and Backspace (8) are kept. Setting
        /// e.Handled drops any other character, so typing "12a" key by key gives "12".
        /// txtInvNo_KeyPress applies the same rule.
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
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps the last character typed in the transport box in the form's stringKeyValue field.
        /// </summary>
        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                stringKeyValue = e.KeyChar.ToString();
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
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
                if (((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Runs each time a grid cell enters edit mode and picks the KeyPress filter from the
        /// current cell's column. Removing a handler that was never attached has no effect, so the
        /// three removals are harmless on a fresh editor.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int totRows = dataGridView1.Rows.Count; // tot Rows Count
                int col = cell.ColumnIndex; //0 based index - determine which column it is in
                int row = cell.RowIndex;
                // Each -= builds a new delegate for the same static method, and it compares equal
                // to the one added earlier, so the earlier handler is removed.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForRCPT);
                // Column 3 gets AllowAll here. The block below removes it before adding it
                // again, so a cell in column 3 keeps a single handler.
                if (col == 3)
                {
                    e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                }

                // An empty column 10 counts as not "I".
                if (col == 34 || row == totRows - 1 || Convert.ToString(dataGridView1[10, row].Value) != "I")
                {
                    // For column 34 the test above is always true, so that column always gets
                    // CheckKeyDigitForInvoice. Column 3 ends with one AllowAll whichever way the
                    // test goes.
                    if (col == 3)
                    {
                        e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (col == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
                // Columns 11, 12, 16, 19 and 21 accept only the keys that CheckKeyDigitForRCPT
                // lets through. Handlers from an earlier edit are removed at the start, since
                // editors can be reused.
                if (col == 11 || col == 12 || col == 16 || col == 19 || col == 21)
                {
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForRCPT);
                    }
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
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
        /// Sets up alstcustomerNew before its list shows: its place relative to gbWork, the company
        /// object, and the customer group number from the global GrpCustomer.
        /// </summary>
        private void obbeNixGrid1_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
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
        /// Passes each key typed in the agent commission box to KeyPressValidation, with the box by
        /// ref along with the event; txtCut_KeyPress does the same for its box.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// For a positive agent id, reads the account and copies its commission into
        /// txtAgentComPer. A null commission leaves the box as it was, and an id of 0 or less
        /// changes nothing.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                Int64 AgentId = alstAgent.SelId;
                if (AgentId > 0)
                {
                    ABM6_Account.Account accNew = new ABM6_Account.Account();
                    accNew = Program.ObjAccountDL.ReadAccountNew(AgentId);

                    if (accNew.AccDetails.Comm__AD_Comm != null)
                    {
                        txtAgentComPer.Text = accNew.AccDetails.Comm__AD_Comm.ToString();
                    }

                }

            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any change to the invoice date is copied to the challan, LR and order date pickers, so a
        /// date set earlier in one of those is replaced.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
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
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the global customer, item, supplier and agent selections. It then puts a new form
        /// in Program.frmZInvoiceNew, so later code that goes through that field gets a fresh,
        /// unopened form rather than this closed one.
        /// </summary>
        private void frmInvoiceMDSNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceNew = new frmInvoiceMDSNew();
        }

        private void label34_Click(object sender, EventArgs e)
        {

        }

        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            Set_Total();
        }

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            Set_Total();
        }

        /// <summary>
        /// The line total is pieces times rate, rounded to two places, e.g. 3 pieces at 10.257
        /// gives 30.771 and shows 30.77. An empty box counts as 0, and non-numeric text throws and
        /// is reported. The method then refreshes the net amount.
        /// </summary>
        public void Set_Total()
        {
            try
            {
                double pcs = 0;
                double rate = 0;
                double total = 0;
                if (txtPcs.Text != "")
                {
                    pcs = Convert.ToDouble(txtPcs.Text.ToString());
                }
                if (txtRate.Text != "")
                {
                    rate = Convert.ToDouble(txtRate.Text.ToString());
                }
                total = (pcs * rate);
                total = Math.Round(total, 2);
                txtTotal1.Text = total.ToString();
                Set_GrandTotal();

            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// grand stays 0, so the net amount is the line total rounded to two places, e.g. 30.77
        /// stays 30.77. An empty total gives 0.
        /// </summary>
        public void Set_GrandTotal()
        {
            try
            {
                double total = 0;
                double grand = 0;
                double gtotal = 0;
                if (txtTotal1.Text != "")
                {
                    total = Convert.ToDouble(txtTotal1.Text.ToString());
                }
                gtotal = total - grand;
                gtotal = Math.Round(gtotal, 2);
                txtNetAmt.Text = gtotal.ToString();



            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the add-tax percentage from the exact VAT text. "12.5" and "15" give "2.5", "4"
        /// gives "1", and anything else, including "12.50", clears it. The tax amounts are then
        /// recalculated.
        /// </summary>
        private void txtVatPer_TextChanged(object sender, EventArgs e)
        {

            if (txtVatPer.Text == "12.5")
            {
                txtAddTaxper.Text = "2.5";
            }
            else if (txtVatPer.Text == "15")
            {
                txtAddTaxper.Text = "2.5";
            }
            else if (txtVatPer.Text == "4")
            {
                txtAddTaxper.Text = "1";
            }
            else
            {
                txtAddTaxper.Text = "";
            }
            CalculateTransactionAmt();
        }


        /// <summary>
        /// Computes VAT and add tax on txtNetAmt and the amount after tax. Nothing changes when
        /// txtNetAmt is empty. A percentage of 0 or an empty box clears its amount box and adds
        /// nothing to the total.
        /// </summary>
        public void CalculateTransactionAmt()
        {
            try
            {
                string Rounding = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "RoundOff", "F");
                double vatper = 0;
                double vatvalue = 0;
                double addtaxper = 0;
                double addtaxvalue = 0;
                double netamt = 0;
                if (txtNetAmt.Text.Length > 0)
                {
                    netamt = double.Parse(txtNetAmt.Text.ToString());
                    if (txtVatPer.Text != "")
                    {
                        vatper = Convert.ToDouble(txtVatPer.Text.ToString());
                    }
                    if (txtAddTaxper.Text != "")
                    {
                        addtaxper = Convert.ToDouble(txtAddTaxper.Text.ToString());
                    }
                    if (vatper > 0)
                    {
                        vatvalue = netamt * vatper / 100;
                        vatvalue = Math.Round(vatvalue, 2);
                        // When RoundOff is "T", each tax is rounded to a whole number after the
                        // two-place rounding, and the total is built from those rounded taxes. Net
                        // 1001 with VAT 4 and add tax 1 gives 40.04, 10.01 and a total of 1051.05
                        // with rounding off, or 40, 10 and 1051 with rounding on.
                        if (Rounding == "T")
                        {
                            vatvalue = Math.Round(vatvalue);
                        }
                        txtVatAmt.Text = vatvalue.ToString();

                    }
                    else
                    {
                        txtVatAmt.Text = "";
                    }
                    if (addtaxper > 0)
                    {
                        addtaxvalue = netamt * addtaxper / 100;
                        addtaxvalue = Math.Round(addtaxvalue, 2);
                        if (Rounding == "T")
                        {
                            addtaxvalue = Math.Round(addtaxvalue);
                        }
                        txtAddTaxAmt.Text = addtaxvalue.ToString();
                    }
                    else
                    {
                        txtAddTaxAmt.Text = "";
                    }
                    var totaltax = (netamt + vatvalue + addtaxvalue);
                    totaltax = Math.Round(totaltax, 2);
                    if (Rounding == "T")
                    {
                        totaltax = Math.Round(totaltax);
                    }
                    txtNetAt.Text = totaltax.ToString();
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Binds cmbtaxtype to the tax types read for the company. DisplayMember and ValueMember
        /// are set before DataSource, so the bound list shows z_taxtype and yields Z_Id from the
        /// start. With no rows the combo is left as it was.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType ObjInv = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable DtGetInv = new DataTable();
                ObjInv.ReadAllTaxType_DataTable(ref DtGetInv, 0);

                if (DtGetInv.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = DtGetInv;
                    // Index 1 is selected when there are at least two tax types, otherwise the
                    // only one.
                    cmbtaxtype.SelectedIndex = DtGetInv.Rows.Count > 1 ? 1 : 0;
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the invoice types for the tax type in cmbtaxtype, so Fill_CmbTaxType1 must run
        /// first; a null SelectedValue throws and is reported. When the tax type text is "VAT" the
        /// second invoice type is selected. With only one row that index is out of range, and the
        /// exception is caught and shown.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable DtInv = new DataTable();
                Int32 ChkSrchTypeNo1 = Int32.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType ObjInv = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                ObjInv.Read_InvoiceType_DataTable(ChkSrchTypeNo1, ref DtInv);
                if (DtInv.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = DtInv;
                    if (cmbtaxtype.Text == "VAT")
                    {
                        cmbInvType.SelectedIndex = 1;
                    }
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}

/*
 * Event handlers and helpers for an invoice entry form. Enter is turned into Tab so the keyboard
 * moves through fields, and several text boxes open a modal frmList picker filled from a numbered
 * keyword list, then copy the chosen text back. Picking an item fills the rate from a source
 * chosen by a company INI setting and shows its opening stock. Changing the sales type rebuilds
 * the invoice number, and grid events decide which cells can be edited and which key filter
 * applies. Most handlers share one catch pattern that fills the LogMessage field, shows it and
 * writes it to Program.oGlobal.objLog. Closing the form clears the global selection ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Item;
using ABM_6.Forms.Challan;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMATNew : Form
    {
        /// <summary>
        /// Enter (character 13) is replaced by a Tab keystroke sent through SendKeys, so pressing
        /// Enter moves focus to the next control. Each catch in this file builds its message the
        /// same way: form name, current method name from reflection, exception message and source.
        /// It then shows the message and writes it to the shared exception log, and the text stays
        /// in the LogMessage field.
        /// </summary>
        private void frmInvoiceMATNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same Enter-to-Tab translation while the customer list control has focus.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
        /// Prepares the item list before it is shown. It is placed 125 pixels right of gbWork's
        /// origin and 630 pixels below it, limited to the group held as the value of cmbGroup's
        /// selected item, and given the company object and the ItemFilter search flag from the
        /// company INI, which defaults to "false".
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // The cast and .Value need an AmisysItem to be selected in cmbGroup. Without one
                // this line throws, the catch reports it, and objCmp and SearchFlag are left unset
                // for that call.
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Each time a cell is entered, the whole grid is switched to read-only or editable, so
        /// only the test below decides whether the current cell can be typed into.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell objCell = dataGridView1.CurrentCell;
                int rc = dataGridView1.Rows.Count;
                int dc = objCell.ColumnIndex;
                int dr = objCell.RowIndex;
                // The || operators stop at the first true test, so column 10 is read only for
                // column-34 cells that are not in the last row. For example, with 5 rows, column
                // 34 of row 2 is editable when column 10 holds "S" and read-only when it holds
                // "I". Every cell in row 4 (rc - 1) is read-only. A null in column 10 of a tested
                // row throws, and the catch reports it.
                if (dc != 34 || dr == rc - 1 || dataGridView1[10, dr].Value.ToString() == "I")//lrno
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
            
        }
        
        /// <summary>
        /// Any key pressed in the transport box opens the picker, because nothing filters keys
        /// before ShowDialog. hold keeps the text as it was before the picker runs.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string hold = txtTransport.Text.ToString();
                ABM_6.MDI.frmList frmLst = new ABM_6.MDI.frmList();
                frmLst.strKeyCode = "Transport";
                frmLst.Text = "Transport";
                frmLst.intKeyNo = 12;
                // if Range between A and z then diplay .
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmLst.InputText = e.KeyCode.ToString();
                }
                // This if/else sets the final InputText and replaces what the check above set.
                // Letter keys A to Z (key codes 65 to 90) pass their letter as the picker's
                // starting text, and every other key passes an empty string.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmLst.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmLst.InputText = "";
                }
                // Keyword list 12 is loaded and each entry becomes an AmisysItem pair of keyword
                // value and group number, which the picker displays.
                List<ABM6_Item.Keyword> dt = new List<ABM6_Item.Keyword>();
                dt = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> list = new List<Weldano.AmisysItem>();
                for (int i = 0; i < dt.Count; i++)
                {
                    list.Add(new Weldano.AmisysItem(dt[i].KeyValue__Z_KeyValue, dt[i].GrpNo__Z_GrpNo));
                }

                frmLst.Myitems = list;


                // The picker is 320 by 350. It sits 115 pixels right of gbWork and 5 pixels above
                // the transport box's top.
                frmLst.X_Axis = gbWork.Location.X + 115;
                frmLst.Y_Axis = txtTransport.Location.Y - 5;
                frmLst.W_Width = 320;
                frmLst.H_Height = 350;
                // EnterKeyPressed tells the picker whether Return was the key that opened it.
                if (e.KeyCode == Keys.Return)
                    frmLst.EnterKeyPressed = true;
                else
                    frmLst.EnterKeyPressed = false;
                // ShowDialog blocks until the picker closes, so SelItem is read only after the
                // choice is made. If SelItem is null, reading Text throws before the box is
                // changed, and the catch reports it.
                frmLst.ShowDialog();
                Weldano.AmisysItem SelItem = frmLst.SelItem;
                txtTransport.Text = SelItem.Text;
                frmLst.Dispose();
                // Focus moves on, and an empty returned text is replaced by the value saved in
                // hold, so an empty choice keeps the previous transport.
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = hold.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
        /// <summary>
        /// Runs when the item list selection changes. It stores the id globally, fills txtRate from
        /// the source named by the INI ItemRateType, and shows the item's opening stock.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                // The global id is updated before the check, so a selection of 0 also resets
                // Program.oGlobal.SelectedItemId.
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item dtItem = new ABM6_Item.Item();
                    ABM6_Item.RateList LRate = new ABM6_Item.RateList();
                    // ItemRateType defaults to "1". Each value below is tested on its own, and for
                    // any value other than "1", "2", "4" or "5" txtRate is left as it was.
                    string Type = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    // Type "5" looks up the rate against the party held as the value of
                    // cmbratelist's selected item. With nothing selected, the cast throws and the
                    // catch reports it.
                    if (Type == "5")
                    {
                        long lPartyNo = 0;
                        lPartyNo = ((Weldano.AmisysItem)cmbratelist.SelectedItem).Value;
                        LRate = Program.ObjRateListDL.ReadItemInvoice(lPartyNo, alstItem.SelId);

                        // A party rate of 0 falls back to the master rate. For example,
                        // Rate__R_Rate 0 and MasterRate 120 put "120" in txtRate, while
                        // Rate__R_Rate 95 puts "95".
                        if (LRate.Rate__R_Rate != 0)
                        {
                            txtRate.Text = LRate.Rate__R_Rate.ToString();
                        }
                        if (LRate.Rate__R_Rate == 0)
                        {
                            txtRate.Text = LRate.MasterRate.ToString();
                        }
                    }
                    // Type "2" uses the customer selected in alstcustomerNew as the party for the
                    // lookup, with the same zero fallback.
                    if (Type == "2")
                    {
                        long lPartyNo = alstcustomerNew.SelId;
                        LRate = Program.ObjRateListDL.ReadItemInvoice(lPartyNo, alstItem.SelId);

                        if (LRate.Rate__R_Rate != 0)
                        {
                            txtRate .Text = LRate.Rate__R_Rate.ToString();
                        }
                        if (LRate.Rate__R_Rate == 0)
                        {
                            txtRate.Text  = LRate.MasterRate.ToString();
                        }
                    }

                    // Type "4" uses the agent selected in alstAgent as the party, with the same
                    // zero fallback.
                    if (Type == "4")
                    {
                        long lPartyNo = alstAgent.SelId;
                        LRate = Program.ObjRateListDL.ReadItemInvoice(lPartyNo, alstItem.SelId);
                        if (LRate.Rate__R_Rate != 0)
                        {
                            txtRate.Text = LRate.Rate__R_Rate.ToString();
                        }
                        if (LRate.Rate__R_Rate == 0)
                        {
                            txtRate.Text = LRate.MasterRate.ToString();
                        }
                    }


                    // Type "1" takes the item's first sale rate from its item record. A rate of 0
                    // leaves txtRate unchanged, and there is no master-rate fallback here.
                    if (Type == "1")
                    {
                        dtItem = Program.ObjItemDL.ReadItem(long.Parse((alstItem.SelId).ToString()));
                        if (dtItem.SaleRate1__IM_SRate1 != 0)
                        {
                            txtRate.Text = dtItem.SaleRate1__IM_SRate1.ToString();
                        }
                    }

                        // Opening stock is read for every selected item, whatever the rate type.
                        double OpStock = 0;
                        OpStock = Program.ObjItemDL.GetOpeningStockSummary(alstItem.SelId);

                        txtStockQty.Text = OpStock.ToString();
                    
                }
                else
                {
                    // With no item selected, only the stock box is cleared, and the rate box keeps
                    // its last value.
                    txtStockQty.Text = "";
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void groupBox1_Enter(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Prepares the list filled from alstHaste. It is 300 by 350, placed 650 right of and 20
        /// below gbWork, and filled with the accounts of the group number in
        /// Program.oGlobal.GrpHaste.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 650;
                alstHaste.Y_Axis = gbWork.Location.Y + 20;
                alstHaste.W_Width = 300;
                alstHaste.H_Height = 350;
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmInvoiceMATNew_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Design picker built on keyword list 15, placed 275 right of and 505 below gbWork. Grp
        /// keeps the previous text so it can be restored when the choice comes back empty.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string Grp = txtDesign.Text.ToString();
                ABM_6.MDI.frmList frmLst = new ABM_6.MDI.frmList();
                frmLst.strKeyCode = "Design No";
                frmLst.intKeyNo = 15;
                // if Range between A and z then diplay .
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmLst.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> dt = new List<ABM6_Item.Keyword>();
                dt = Program.ObjKeywordDL.FillList(15);
                List<Weldano.AmisysItem> list = new List<Weldano.AmisysItem>();
                for (int i = 0; i < dt.Count; i++)
                {
                    list.Add(new Weldano.AmisysItem(dt[i].KeyValue__Z_KeyValue, dt[i].GrpNo__Z_GrpNo));
                }

                frmLst.Myitems = list;
                frmLst.X_Axis = gbWork.Location.X + 275;
                frmLst.Y_Axis = gbWork.Location.Y + 505;
                frmLst.W_Width = 300;
                frmLst.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frmLst.EnterKeyPressed = true;
                else
                    frmLst.EnterKeyPressed = false;
                frmLst.ShowDialog();
                Weldano.AmisysItem SelItem = frmLst.SelItem;
                txtDesign.Text = SelItem.Text;
                frmLst.Dispose();
                SendKeys.Send("{TAB}");
                if (txtDesign.Text.Length == 0)
                {
                    txtDesign.Text = Grp.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A change of sales type rebuilds the invoice number. This catch also covers exceptions
        /// raised inside Get_InvNo, which has no handler of its own.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Get_InvNo();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the invoice number for the selected sales type. The type's Text2 becomes the
        /// prefix, the next number for that prefix is fetched, and it is formatted into
        /// txtInvoiceNo and copied into txtBaleNo. Exceptions go to the caller.
        /// </summary>
        public void Get_InvNo()
        {
            // Needs an AmisysItem selected in cmbSales. A null selection or another item type
            // throws here.
            string sInv = ((Weldano.AmisysItem)cmbSales.SelectedItem).Text2.ToString();
            txtPrefix.Text = sInv;
            string t = txtPrefix.Text;
            // The next number is looked up by the prefix text, so two sales types with the same
            // Text2 share one number series.
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(t));
            // The number goes through the text box and back to int. Convert.ToInt32 throws
            // FormatException for non-numeric text and OverflowException beyond the int range.
            int invno = Convert.ToInt32(txtInvNo.Text.ToString());
            // The formatted invoice number is also used as the bale number. txtBaleNo therefore
            // changes whenever the sales type changes.
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(invno);
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();
        }

        /// <summary>
        /// Delivery picker built on keyword list 11, placed 650 right of and 45 below gbWork. Like
        /// the transport box, it opens on any key and restores the old text when the choice comes
        /// back empty.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string Grp = txtDeliveryAt.Text.ToString();
                ABM_6.MDI.frmList frmLst = new ABM_6.MDI.frmList();
                frmLst.strKeyCode = "DeliveryAt";
                frmLst.intKeyNo = 11;
                // if Range between A and z then diplay .
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmLst.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> dt = new List<ABM6_Item.Keyword>();
                dt = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> list = new List<Weldano.AmisysItem>();
                for (int i = 0; i < dt.Count; i++)
                {
                    list.Add(new Weldano.AmisysItem(dt[i].KeyValue__Z_KeyValue, dt[i].GrpNo__Z_GrpNo));
                }

                frmLst.Myitems = list;
                frmLst.X_Axis = gbWork.Location.X + 650;
                frmLst.Y_Axis = gbWork.Location.Y + 45;
                frmLst.W_Width = 300;
                frmLst.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frmLst.EnterKeyPressed = true;
                else
                    frmLst.EnterKeyPressed = false;
                frmLst.ShowDialog();
                Weldano.AmisysItem SelItem = frmLst.SelItem;
                txtDeliveryAt.Text = SelItem.Text;
                frmLst.Dispose();
                SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = Grp.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
        /// The transport remarks picker opens only when the INI SalesInvoiceNew/Remarks1 value is
        /// exactly "T". The default "F" leaves the box as plain text entry.
        /// </summary>
        private void txtTranRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string t = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks1", "F");
                if (t == "T")
                {
                    ABM_6.MDI.frmList frmLst = new ABM_6.MDI.frmList();
                    frmLst.strKeyCode = "Remarks2";
                    frmLst.intKeyNo = 16;
                    // if Range between A and z then diplay .
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frmLst.InputText = e.KeyCode.ToString();
                    }
                    List<ABM6_Item.Keyword> dt = new List<ABM6_Item.Keyword>();
                    dt = Program.ObjKeywordDL.FillList(16);
                    List<Weldano.AmisysItem> list = new List<Weldano.AmisysItem>();
                    for (int i = 0; i < dt.Count; i++)
                    {
                        list.Add(new Weldano.AmisysItem(dt[i].KeyValue__Z_KeyValue, dt[i].GrpNo__Z_GrpNo));
                    }

                    frmLst.Myitems = list;
                    // Unlike the other pickers, this one uses fixed screen coordinates (195, 0)
                    // rather than a position relative to gbWork.
                    frmLst.X_Axis = 195;
                    frmLst.Y_Axis = 0;
                    frmLst.W_Width = 300;
                    frmLst.H_Height = 350;
                    // EnterKeyPressed is not set and no earlier text is kept, so an empty choice
                    // leaves txtTranRemarks empty.
                    frmLst.ShowDialog();

                    Weldano.AmisysItem SelItem = frmLst.SelItem;
                    txtTranRemarks.Text = SelItem.Text;
                    frmLst.Dispose();
                    SendKeys.Send("{TAB}");
                }
                else
                {

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same picker as above for txtRemarks. It is switched on by the INI Remarks2 value and
        /// reads the same keyword list 16, so both remarks boxes offer the same entries.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string t = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (t == "T")
                {
                    ABM_6.MDI.frmList frmLst = new ABM_6.MDI.frmList();
                    frmLst.strKeyCode = "Remarks";
                    frmLst.intKeyNo = 16;
                    // if Range between A and z then diplay .
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frmLst.InputText = e.KeyCode.ToString();
                    }
                    List<ABM6_Item.Keyword> dt = new List<ABM6_Item.Keyword>();
                    dt = Program.ObjKeywordDL.FillList(16);
                    List<Weldano.AmisysItem> list = new List<Weldano.AmisysItem>();
                    for (int i = 0; i < dt.Count; i++)
                    {
                        list.Add(new Weldano.AmisysItem(dt[i].KeyValue__Z_KeyValue, dt[i].GrpNo__Z_GrpNo));
                    }

                    frmLst.Myitems = list;
                    frmLst.X_Axis = 195;
                    frmLst.Y_Axis = 0;
                    frmLst.W_Width = 300;
                    frmLst.H_Height = 350;
                    frmLst.ShowDialog();

                    Weldano.AmisysItem SelItem = frmLst.SelItem;
                    txtRemarks.Text = SelItem.Text;
                    frmLst.Dispose();
                    SendKeys.Send("{TAB}");
                }
                else
                {

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// When focus leaves the item remarks, a text of the form number-separator-number is turned
        /// into a piece count. The two whole numbers are multiplied and the product is written to
        /// txtPcs.
        /// </summary>
        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                string txt = txtItemRemarks.Text;
                if (txt.Contains('X') || txt.Contains('x') || txt.Contains('*') || txt.Contains('/'))
                {
                    int position = 0;
                    int Totcount = txt.Length;
                    // Only one separator is used, chosen in this order: '*', then '/', then 'X',
                    // then 'x'. Whichever is used, the two sides are multiplied.
                    if (txt.Contains('*'))
                    {
                        position = txt.IndexOf('*');
                    }
                    else if (txt.Contains('/'))
                    {
                        position = txt.IndexOf('/');
                    }
                    else if (txt.Contains('X'))
                    {
                        position = txt.IndexOf('X');
                    }
                    else if (txt.Contains('x'))
                    {
                        position = txt.IndexOf('x');
                    }
                    int val1 = 0;
                    int val2 = 0;

                    // For example, "10x5" gives position 2, val1 10 and val2 5, so txtPcs becomes
                    // "50". An empty or non-numeric side, such as "x5" or "3*2/1", makes int.Parse
                    // throw, and the catch reports it without changing txtPcs.
                    val1 = int.Parse(txt.Substring(0, position).ToString());
                    // The right part runs from just after the separator to the end of the text.
                    val2 = int.Parse(txt.Substring(position + 1, Totcount - (position + 1)).ToString());
                    txtPcs.Text = (val1 * val2).ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only digits 0 to 9 and backspace (character 8) are accepted. Handled = true drops any
        /// other typed character.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Records the last character typed in the transport box in the form-level stringKeyValue
        /// field.
        /// </summary>
        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                stringKeyValue = e.KeyChar.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
        /// Same digits-and-backspace filter for the invoice number box.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
        /// Chooses the key filter for the grid's editing control each time a cell starts editing.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell objCell = dataGridView1.CurrentCell;
                int rc = dataGridView1.Rows.Count;
                int dc = objCell.ColumnIndex;
                int dr = objCell.RowIndex;
                // The grid reuses its editing control across cells, so both handlers are removed
                // first. Without this, they would pile up and stay on for the wrong columns.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                // For column 34 the outer test passes at once. Other columns pass it only in the
                // last row or when column 10 is not "I".
                if (dc == 34 || dr == rc - 1 || dataGridView1[10, dr].Value.ToString() != "I")//lrno
                {
                    // Column 3 gets the handler that allows all keys and column 34 gets the
                    // invoice digit check. Other columns get neither handler.
                    if (dc == 3)//narration
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    else if (dc == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
        /// Prepares the customer list alstcustomerNew. It is placed 125 right of and 90 below
        /// gbWork and limited to the customer group in Program.oGlobal.GrpCustomer.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
        /// Typed characters are checked by KeyPressValidation, which receives the box by ref
        /// together with the event args.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When an agent with an id above 0 is selected, the agent's commission from the account
        /// details is copied into txtAgentComPer. A null commission or no selection leaves the box
        /// unchanged.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long lAccountType = alstAgent.SelId;
                if (lAccountType > 0)
                {
                    ABM6_Account.Account o = new ABM6_Account.Account();
                    o = Program.ObjAccountDL.ReadAccountNew(lAccountType);
                    if (o.AccDetails.Comm__AD_Comm != null)
                    {
                        txtAgentComPer.Text = o.AccDetails.Comm__AD_Comm.ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Setting the invoice date copies it into the challan, LR and order date pickers. Each of
        /// those raises its own ValueChanged.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same KeyPressValidation check as the agent commission box, applied to txtCut.
                KeyPressValidation(ref txtCut, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the shared customer, item, supplier and agent ids so other screens do not pick up
        /// this form's choices. It also puts a fresh form in Program.frmZInvoiceNew, so later use
        /// of that reference gets a new instance rather than this closed one.
        /// </summary>
        private void frmInvoiceMATNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceNew = new frmInvoiceMATNew();
        }

        /// <summary>
        /// Marketing picker built on keyword list 34, placed 400 right of and 180 below gbWork.
        /// There is no try/catch here, so any exception, such as a null SelItem, leaves the event
        /// handler.
        /// </summary>
        private void txtMarketing_KeyDown(object sender, KeyEventArgs e)
        {
            string Grp = txtMarketing.Text.ToString();
            ABM_6.MDI.frmList frmLst = new ABM_6.MDI.frmList();
            frmLst.strKeyCode = "Marketing";
            frmLst.intKeyNo = 34;
            // if Range between A and z then diplay .
            if (e.KeyValue >= 65 && e.KeyValue <= 90)
            {
                frmLst.InputText = e.KeyCode.ToString();
            }
            List<ABM6_Item.Keyword> dt = new List<ABM6_Item.Keyword>();
            dt = Program.ObjKeywordDL.FillList(34);
            List<Weldano.AmisysItem> list = new List<Weldano.AmisysItem>();
            for (int i = 0; i < dt.Count; i++)
            {
                list.Add(new Weldano.AmisysItem(dt[i].KeyValue__Z_KeyValue, dt[i].GrpNo__Z_GrpNo));
            }

            frmLst.Myitems = list;
            frmLst.X_Axis = gbWork.Location.X + 400;
            frmLst.Y_Axis = gbWork.Location.Y + 180;
            frmLst.W_Width = 300;
            frmLst.H_Height = 350;
            frmLst.ShowDialog();
            Weldano.AmisysItem SelItem = frmLst.SelItem;
            txtMarketing.Text = SelItem.Text;
            frmLst.Dispose();
            SendKeys.Send("{TAB}");
        }
    }
}

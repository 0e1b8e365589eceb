/*
 * Handles events and fills the lookups for a sales invoice entry form, and keeps the tax, account
 * and rate fields in step with one another. The combo boxes form a chain: the tax type fills the
 * invoice types, the invoice type fills the sales accounts, and the sales account fills the first
 * tax account, which fills the second one. Each tax account is written into a fixed row near the
 * bottom of dataGridView1. Several text boxes open a frmList popup on a key press, fill it from a
 * keyword group and tab onward after a choice. The item rate is taken from the item, customer or
 * agent rate list, chosen by a company INI setting, and then raised or lowered by a percentage.
 * Most handlers catch exceptions, show the message and log it, and the form clears the shared
 * selection ids in Program.oGlobal when it closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ABM6_Item;
using ABM_6.MDI;
using Weldano;
using System.Data.SqlClient;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceSELRELIANew : Form
    {
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            try
            {

               
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". It is shown and also written to the exception log, so the error stops
                // here and the form stays open.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Sets up the item list popup before it shows. It is placed relative to gbWork and limited
        /// to the group chosen in cmbGroup.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // If cmbGroup has no selection, the cast yields null, Value throws, and the catch
                // below reports it.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The INI value is passed on as a raw string, with "false" used when the
                // Common/ItemFilter key is missing.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Turns the whole grid's ReadOnly flag on or off each time a cell is entered, so the flag
        /// always matches the current cell.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell c = dataGridView1.CurrentCell;
                int totalRows = dataGridView1.Rows.Count;
                int Column = c.ColumnIndex;
                int Row = c.RowIndex;

                // A cell is editable only in column 3 or 34, on any row but the last, and only
                // when column 10 of that row is not "I". For example, row 5 column 34 with "T" in
                // column 10 is editable, but the same cell with "I" is read-only. A null column 10
                // value throws, and ReadOnly then keeps its old state.
                if ((Column == 3 || Column == 34) && (Row != (totalRows - 1)) && (dataGridView1[10, Row].Value.ToString()
                    != "I"))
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the Transport keyword list (group 12) on a key press in txtTransport and copies
        /// the chosen keyword into the box.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string PrevStr = txtTransport.Text.ToString();
                AmisysItem newItem;
                frmList frm = new frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                // Key codes 65–90 are the letters A–Z, and KeyCode's name for them is the letter
                // itself. Pressing T therefore seeds the search text with "T", while any other
                // key, Enter included, starts the list with empty search text. This if/else runs
                // after the check above and decides the final value.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frm.InputText = "";
                }
                List<Keyword> items = new List<Keyword>();
                // Each keyword becomes an AmisysItem of its key value and group number, and these
                // items are the list's rows.
                items = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> l = new List<AmisysItem>();
                for (int i = 0; i < items.Count; i++)
                {
                    l.Add(new AmisysItem(items[i].KeyValue__Z_KeyValue , items[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = l;
                frm.X_Axis = gbWork.Location.X + 115;
                frm.Y_Axis = txtTransport.Location.Y - 5;
                frm.W_Width = 320;
                frm.H_Height = 350;
                // Passes on whether Enter opened the list.
                if (e.KeyCode == System.Windows.Forms.Keys.Enter)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has chosen. If SelItem is null, reading Text throws and the catch reports it.
                frm.ShowDialog();

                newItem = frm.SelItem;
                txtTransport.Text = newItem.Text;

                // The Tab moves focus to the next field. If the choice has empty text, the text
                // the box held before the key press is put back.
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = PrevStr.ToString();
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
        /// Runs when the item list's selection changes. It stores the item id globally and, for a
        /// positive id, fills txtMasterRate. That text change in turn recalculates txtRate through
        /// txtMasterRate_TextChanged.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if( alstItem.SelId > 0)
                {
                    ABM6_Item.Item it = new ABM6_Item.Item();
                    ABM6_Item.RateList rt = new ABM6_Item.RateList();
                    // ItemRateType chooses where the rate comes from: "1" (the default) is the
                    // item master, "2" is the customer's rate list and "4" is the agent's rate
                    // list. Any other value leaves txtMasterRate unchanged.
                    String p = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    if (p == "2")
                    {
                        // Rate list lookup keyed by the selected customer and item. A zero list
                        // rate falls back to the MasterRate, so with Rate 0 and MasterRate 120 the
                        // box shows "120".
                        long val1 = alstcustomerNew.SelId;
                        rt = Program.ObjRateListDL.ReadItemInvoice(val1, alstItem.SelId);
                        if (rt.Rate__R_Rate != 0)
                        {
                            txtMasterRate.Text = rt.Rate__R_Rate.ToString();

                        }
                        
                        if (rt.Rate__R_Rate == 0)
                        {
                            txtMasterRate.Text = rt.MasterRate.ToString();
                        }
                    }
                    if(p=="4")
                    {
                        // Same lookup and zero fallback as the customer case, but keyed by the
                        // selected agent.
                        long val1 = alstAgent.SelId;
                        rt = Program.ObjRateListDL.ReadItemInvoice(val1, alstItem.SelId);
                        if (rt.Rate__R_Rate != 0)
                        {
                            txtMasterRate.Text = rt.Rate__R_Rate.ToString();

                        }
                    
                        if(rt.Rate__R_Rate==0)
                        {
                            txtMasterRate.Text = rt.MasterRate.ToString();
                        }
                    }

                   if (p == "1")
                    {
                        // The item master's first sale rate is used only when it is non-zero.
                        // Otherwise the previous txtMasterRate text stays.
                        it = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                       if (it.SaleRate1__IM_SRate1 != 0)
                       {
                           txtMasterRate.Text = it.SaleRate1__IM_SRate1.ToString();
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
        /// Opens the DeliveryAt keyword list (group 11). Unlike Transport, only letter keys set the
        /// search text, and any other key leaves frmList's own starting value.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string PrevStr = txtDeliveryAt.Text.ToString();
                AmisysItem newItem;
                frmList frm = new frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                 frm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> items = new List<Keyword>();
                items = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> l = new List<AmisysItem>();
                for (int i = 0; i < items.Count; i++)
                {
                    l.Add(new AmisysItem(items[i].KeyValue__Z_KeyValue , items[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = l;
             
                    frm.X_Axis = gbWork.Location.X + 650;
                    frm.Y_Axis = gbWork.Location.Y + 118;
                frm.W_Width = 300;
                frm.H_Height = 350;
                if (e.KeyCode == System.Windows.Forms.Keys.Enter)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();

                newItem = frm.SelItem;
                txtDeliveryAt.Text = newItem.Text;

                SendKeys.Send("{TAB}");
                // An empty choice keeps the previous delivery text.
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = PrevStr.ToString();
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
        /// The Remarks keyword list (group 16) opens only when the SalesInvoiceNew/Remarks2 INI key
        /// is "T". With the default "F" the key reaches txtRemarks as normal typing.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
        
            try
            {
                String p = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (p == "T")
                {
                    AmisysItem newItem;
                    frmList frm = new frmList();
                    frm.strKeyCode = "Remarks";
                    frm.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frm.InputText = e.KeyCode.ToString();
                    }
                    List<Keyword> items = new List<Keyword>();
                    items = Program.ObjKeywordDL.FillList((long)16);

                    List<AmisysItem> l = new List<AmisysItem>();
                    for (int i = 0; i < items.Count; i++)
                    {
                        l.Add(new AmisysItem(items[i].KeyValue__Z_KeyValue, items[i].GrpNo__Z_GrpNo));
                    }

                    frm.Myitems = l;
                    // The popup is placed at fixed coordinates, not relative to gbWork like the
                    // other lists.
                    frm.X_Axis = 195;
                    frm.Y_Axis = 0;
                    frm.W_Width = 300;
                    frm.H_Height = 350;

                    frm.ShowDialog();
                    newItem = frm.SelItem;
                    // No earlier text is saved here, so a choice with empty text clears
                    // txtRemarks.
                    txtRemarks.Text = newItem.Text;
                    SendKeys.Send("{TAB}");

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
        /// When the item remarks hold a "boxes x pieces" expression, the product is written to
        /// txtPcs. For example, "12x10" gives 120 and "5*4" gives 20.
        /// </summary>
        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                string str = txtItemRemarks.Text;
                   if (str.Contains('X') || str.Contains('x')||str.Contains('*')||str.Contains('/'))
                {
                    int SeperatedValue=0;
                    int TotalLength = str.Length;
                    int Pcs = 0;
                    int Box = 0;
                    // The separator is picked in the order '*', '/', 'X', 'x', and only the first
                    // occurrence of the chosen one counts. "3*2x5" splits into "3" and "2x5",
                    // which fails to parse.
                    if (str.Contains('*'))
                        SeperatedValue = str.IndexOf('*');
                    else if(str.Contains('/'))
                        SeperatedValue = str.IndexOf('/');
                    else if (str.Contains ('X'))
                        SeperatedValue = str.IndexOf('X');
                    else if(str.Contains ('x'))
                       SeperatedValue = str.IndexOf('x');
                    // Both sides must be plain integers. Text such as "x5" (empty left side) or "2
                    // boxes" throws a FormatException, which is reported, and txtPcs is left
                    // unchanged.
                    Box = int.Parse(str.Substring(0, SeperatedValue).ToString());
                    Pcs = int.Parse(str.Substring(SeperatedValue + 1, TotalLength - (SeperatedValue + 1)).ToString());
                    txtPcs.Text = (Box * Pcs).ToString();
              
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
        /// Lets only the digits 0–9 (codes 48–57) and Backspace (8) into the payment days box.
        /// Every other key is marked handled and dropped.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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

        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Keeps the last character typed into txtTransport in the form-level
                // stringKeyValue field.
                stringKeyValue = e.KeyChar.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same digits-and-Backspace filter as the payment days box, applied to the invoice
                // number.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
        /// Attaches a key filter to the grid's editing control each time an edit starts.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell c = dataGridView1.CurrentCell;
                int totalRows = dataGridView1.Rows.Count;
                int Column = c.ColumnIndex;
                int Row = c.RowIndex;
                // The editing control can be reused from cell to cell, so both filters are removed
                // first to keep handlers from stacking. Removing a handler that was never added
                // does nothing.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                if ((Column == 34) || (Row == (totalRows - 1)) || (dataGridView1[10, Row].Value.ToString()
                    != "I"))
                {
                    // Column 3 accepts any key, while column 34 goes through
                    // CheckKeyDigitForInvoice. Other columns get no filter.
                    if (Column == 3)
                        e.Control.KeyPress +=
                            new KeyPressEventHandler(AmiGridView.AllowAll);
                    else if (Column == 34)
                        e.Control.KeyPress +=
                           new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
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
        /// Places the customer list popup below gbWork's top edge and limits it to the global
        /// customer group for the current company.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Every change to the invoice date overwrites the challan, LR and order dates, so
                // those must be set after the invoice date.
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

        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A tax type change refills the invoice types, which starts the rest of the combo
                // chain.
                Fill_CmbInvType1();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the global customer, item, supplier and agent ids so later screens don't pick up
        /// this invoice's choices. It also puts a new instance in Program.frmZInvoiceNew, so code
        /// that shows that field gets a form that has not been closed.
        /// </summary>
        private void frmInvoiceSELRELIANew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceNew = new frmInvoiceSELRELIANew();
        }

        /// <summary>
        /// Loads every tax type (filter argument 0) into cmbtaxtype and selects the first one by
        /// its display text. An empty result leaves the combo's current binding as it is.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType g = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable dt = new DataTable();
                g.ReadAllTaxType_DataTable(ref dt, 0);
                if (dt.Rows.Count > 0)
                {
                    // DisplayMember and ValueMember are set before DataSource, so SelectedValue is
                    // already the Z_Id value when binding raises change events. Fill_CmbInvType1
                    // parses it as an int.
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dt;
                    cmbtaxtype.Text = cmbtaxtype.GetItemText(cmbtaxtype.Items[0]);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dt = new DataTable();
                // Throws, and is reported below, when cmbtaxtype has no selected value or its
                // value is not an integer.
                int taxtypeid = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType g = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                g.Read_InvoiceType_DataTable(taxtypeid, ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dt;
                    cmbInvType.Text = cmbInvType.Items[0].ToString();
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
        /// Fills cmbSales with sales-group accounts matching the given tax type and invoice type
        /// ids, passing 0 and "SR" to the read as fixed arguments.
        /// </summary>
        public void fill_comboSales1(long SalesId1, int SalesId2)
        {
            try
            {
                DataTable dt = new DataTable();

                int i = 0;
                Program.ObjAccountDL.ReadAccountSales_DataTable(Program.oGlobal.GrpSales.ToString(), SalesId1, SalesId2, 0, "SR", ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dt;
                }
               
                // For "TaxFree" the global default sales account is selected when one is set
                // (greater than 0). Any other tax type selects the first account, since i stays 0.
                if(cmbtaxtype.Text == "TaxFree")
                {
                    if (Program.oGlobal.SalesAcc > 0)
                    {
                        cmbSales.SelectedValue = Program.oGlobal.SalesAcc;
                    }
                }
                else
                {
                    cmbSales.SelectedIndex = i;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }// Fill combo Accounts

        private void cmbtaxtype_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        /// <summary>
        /// The ids come from the selected values of the tax type and invoice type combos. There is
        /// no try here, so a missing or non-numeric value throws out of the handler.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int taxtypeid = int.Parse(cmbtaxtype.SelectedValue.ToString());//TaxType
            int SalesID = int.Parse(cmbInvType.SelectedValue.ToString());//Sales Type
            fill_comboSales1(taxtypeid, SalesID);
        }

        /// <summary>
        /// Works out the first tax account from the chosen sales account's own tax type and
        /// percentage. For example, a VAT account with AD_TaxPer 5 calls Fill_CmbTax1_1(id, 5,
        /// "O"), while any other tax type passes "-".
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            Get_InvNo();
            // The selected item is a DataRowView because cmbSales is bound to a DataTable. With no
            // selection, rView is null and this throws out of the handler.
            DataRowView rView = (DataRowView)cmbSales.SelectedItem;
            DataRow row = rView.Row;
            int taxtypeid;
            taxtypeid = int.Parse(row["AD_TaxTypeId"].ToString());
            double per;
            per = double.Parse(row["AD_TaxPer"].ToString());
            string vattype;
            if (cmbtaxtype.Text == "VAT")
            {
                vattype = "O";
            }
            else
            {
                vattype = "-";
            }
            Fill_CmbTax1_1(taxtypeid, per, vattype);
        }

        /// <summary>
        /// Fills cmbTax1 with tax accounts matching the tax type, percentage and VAT type.
        /// </summary>
        public void Fill_CmbTax1_1(long TaxTypeId, double Per, String VatType)
        {

            try
            {
                DataTable dt = new DataTable();

                Program.ObjAccountDL.ReadTax1Acc_DataTable(TaxTypeId, Per, VatType, ref dt);
                // For "TaxFree" the read result is replaced with a single placeholder row, "---"
                // with id "0". This relies on the returned table having AM_AccName and AM_AccId
                // columns, because otherwise the row writes throw and are reported.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    dt.Rows.Clear();
                    dt.Rows.Add();
                    dt.Rows[0]["AM_AccName"] = "---";
                    dt.Rows[0]["AM_AccId"] = "0";
                    cmbTax1.DisplayMember = "AM_AccName";
                    cmbTax1.ValueMember = "AM_AccId";
                    cmbTax1.DataSource = dt;
                }
                else
                {
                    // For other tax types an empty result leaves cmbTax1's earlier binding as it
                    // is.
                    if (dt.Rows.Count > 0)
                    {
                        cmbTax1.DisplayMember = "AM_AccName";
                        cmbTax1.ValueMember = "AM_AccId";
                        cmbTax1.DataSource = dt;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }// Fill combo tax1

        /// <summary>
        /// Fills the second tax account combo. Only a "VAT" tax type uses the rows that were read,
        /// and every other type gets the "---"/"0" placeholder.
        /// </summary>
        public void Fill_CmbTax2_2(long TaxTypeId, String VatType)
        {
            try
            {
                DataTable dt = new DataTable();
                Program.ObjAccountDL.ReadTax2Acc_DataTable(TaxTypeId, VatType, ref dt);
                if (cmbtaxtype.Text == "VAT")
                {
                    if (dt.Rows.Count > 0)
                    {
                        cmbTax2.DisplayMember = "AM_AccName";
                        cmbTax2.ValueMember = "AM_AccId";
                        cmbTax2.DataSource = dt;
                    }
                }
                else
                {
                    dt.Rows.Clear();
                    dt.Rows.Add();
                    dt.Rows[0]["AM_AccName"] = "---";
                    dt.Rows[0]["AM_AccId"] = "0";
                    cmbTax2.DisplayMember = "AM_AccName";
                    cmbTax2.ValueMember = "AM_AccId";
                    cmbTax2.DataSource = dt;
                }
                // Puts the first row's item text in the combo box.
                if (dt.Rows.Count > 0)
                {
                   
                    cmbTax2.Text = cmbTax2.Items[0].ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }// Fill combo tax 2

        /// <summary>
        /// Runs when the first tax account changes. It refreshes the second tax combo and then
        /// writes this account's name and rate into the grid.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int vAM_TaxTypeId;
            DataRowView rView = (DataRowView)cmbTax1.SelectedItem;
            DataRow row = rView.Row;
            vAM_TaxTypeId = int.Parse(cmbTax1.SelectedValue.ToString());
            String a = "O";
            // The selected account id is passed to Fill_CmbTax2_2 as its tax type id, always with
            // VAT type "O". This runs first, so cmbTax2's handler may write its grid row before
            // the tax1 row below is written.
            Fill_CmbTax2_2(vAM_TaxTypeId, a);
            if (cmbTax1.Text != null)
            {

                // The tax1 line is the 14th row from the end of the grid. With 20 rows that is
                // index 6, so the grid must hold at least 14 rows or this throws with no catch.
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = cmbTax1.Text;
                // Column 34 gets the account's AD_TaxPer as text. A DBNull value, as in the
                // placeholder row when that column is present, is written as an empty string.
                dataGridView1[34, dataGridView1.Rows.Count - 14].Value = row["AD_TaxPer"].ToString(); ;
            }
        }

        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataRowView rView = (DataRowView)cmbTax2.SelectedItem;
            DataRow row = rView.Row;
            if (cmbTax2.Text != null)
            {
                // The tax2 line is the 13th row from the end, one row below tax1. With 20 rows
                // that is index 7.
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = cmbTax2.Text;
                dataGridView1[34, dataGridView1.Rows.Count - 13].Value = row["AD_TaxPer"].ToString(); ;
            }
        }

        private void label15_Click(object sender, EventArgs e)
        {

        }

       

           
        /// <summary>
        /// Opens the Description keyword list (group 51) with no exception handling, so errors here
        /// are not caught in this handler. The Tab sent afterwards makes the box lose focus, and
        /// txtItemRemarks_Leave then tries to read the chosen text as a "boxes x pieces"
        /// expression.
        /// </summary>
        private void txtItemRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            AmisysItem newItem;
            frmList frm = new frmList();
            frm.strKeyCode = "Description";
            frm.Text = "Description";
            frm.intKeyNo = 51;
            if (e.KeyValue >= 65 && e.KeyValue <= 90)
            {
                frm.InputText = e.KeyCode.ToString();
            }
            List<Keyword> items = new List<Keyword>();
            items = Program.ObjKeywordDL.FillList(51);
            List<AmisysItem> l = new List<AmisysItem>();
            for (int i = 0; i < items.Count; i++)
            {
                l.Add(new AmisysItem(items[i].KeyValue__Z_KeyValue , items[i].GrpNo__Z_GrpNo));
            }

            frm.Myitems = l;
            frm.X_Axis = gbWork.Location.X + 250;
            frm.Y_Axis = gbWork.Location.Y + 100;
            frm.W_Width = 300;
            frm.H_Height = 350;
            frm.ShowDialog();

            newItem = frm.SelItem;
            txtItemRemarks.Text = newItem.Text;
            SendKeys.Send("{TAB}");

        }

        private void txtMasterRate_TextChanged(object sender, EventArgs e)
        {
            // Uses the percentage handler to recalculate txtRate whenever the master rate changes.
            txtRatePer_TextChanged(sender,e);
        }

        /// <summary>
        /// Final rate = master rate ± (master rate × percent / 100), rounded to 2 places with
        /// midpoints going away from zero. For example, 250 with 12.5% gives 31.25, so "+" gives
        /// 281.25 and anything else gives 218.75.
        /// </summary>
        private void txtRatePer_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double MasterRate = 0;
                double RatePer = 0;
                double GetPerRate = 0;
                double TotalRate = 0;
                if (txtMasterRate.Text.Trim()!= "")
                {
                    MasterRate = Convert.ToDouble(txtMasterRate.Text.ToString());
                }
                if (txtRatePer.Text.Trim() != "")
                {
                    RatePer = Convert.ToDouble(txtRatePer.Text.ToString());
                }
                // When either value is empty or not greater than 0, no percentage is applied and
                // txtRate simply copies the master rate. Non-numeric text throws a
                // FormatException, which is reported, and txtRate keeps its old value.
                if (MasterRate > 0 && RatePer>0)
                {
                    GetPerRate = MasterRate * RatePer / 100;
                    GetPerRate = Math.Round(GetPerRate, 2, MidpointRounding.AwayFromZero);
                }
                // Only the exact text "+" adds, and any other text in cmbPlusMinus subtracts.
                if (cmbPlusMinus.Text == "+")
                {
                    TotalRate = MasterRate + GetPerRate;
                }
                else
                {
                    TotalRate = MasterRate - GetPerRate;
                }
                txtRate.Text = TotalRate.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPlusMinus_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void txtRate_TextChanged(object sender, EventArgs e)
        {
          


        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container only on an explicit dispose, then lets
            // Form release the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


    }
}

/*
 * Event handlers and helpers for an invoice entry form: they fill header text boxes from modal
 * keyword pickers, set the item rate by a rule read from the company INI file, number the invoice
 * from the chosen sales type, and load the lines of a picked order into dataGridView1. Several
 * values pass between handlers. Picking an order sets SelectedOrderId and txtOrderNo, and in "New"
 * mode the text change refills the grid. Lines loaded that way carry "I" in column 10, which the
 * cell-enter and editor handlers read to decide which cells may be edited. Selected item and party
 * ids are kept in Program.oGlobal and reset to zero when the form closes, and most handlers catch
 * any exception, show it with the form and method name and write it to the exception log.
 */
using System;
using System.Windows.Forms;
using ObbeNix;
using Weldano;
using ABM6_Item;
using ABM6_Account;
using ABM6_Voucher;
using ABM6_Invoice;
using ClassLibrary1;
using System.Data;
using System.Collections.Generic;
using LorraTor;
using System.ComponentModel;
using ABM6_Quote.Defination;
using IxveRix.Defination;
using System.Reflection;
using ABM6_Voucher.Defination;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressOrderNew : Form
    {
        #region Function and Procedure
        
        
        /// <summary>
        /// Prepares the item list before it opens: places it relative to gbWork, limits it to the
        /// group chosen in cmbGroup and reads the ItemFilter switch, default "false", from the
        /// Common section of the company INI file.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                
                    this.alstItem.X_Axis = this.gbWork.Location.X + 125;
                    this.alstItem.Y_Axis = this.gbWork.Location.Y + 630;
            
                // The cast and .Value fail if cmbGroup has no selection; the catch below then
                // reports the error and GrpNo keeps the value it had before.
                this.alstItem.GrpNo = ((AmisysItem)this.cmbGroup.SelectedItem).Value.ToString();
                this.alstItem.objCmp = Program.MyCmp2;                
                this.alstItem.SearchFlag= INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
                
            }
            catch (Exception ex)
            {
                // The message has the shape "Err ~ form ~ method() : message Source : source"; it
                // is shown and appended to the exception log, and the handler then returns
                // normally instead of rethrowing.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Events

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Decides on each cell entry whether the grid may be edited; ReadOnly applies to the whole
        /// grid, so it is set to true first and only switched off for the allowed cells.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                int col = dataGridView1.CurrentCell.ColumnIndex;
                int row = dataGridView1.CurrentCell.RowIndex;
                dataGridView1.ReadOnly = true;
                // A row with nothing in column 10, such as a fresh row, stays read-only.
                if (dataGridView1[10, row].Value == null)
                    return;

                // For a row marked "I" that is not the last grid row, only the last column, column
                // 28 and the rate column 34 can be edited.
                if (dataGridView1.Rows.Count - 1 != row && dataGridView1[10, row].Value.ToString() == "I")
                {
                    if (col == dataGridView1.Columns.Count - 1)
                    {
                        dataGridView1.ReadOnly = false;
                    }
                    else if (col == 28)
                        dataGridView1.ReadOnly = false;
                    else if (col == 34)//Rate column
                        dataGridView1.ReadOnly = false;
                }
                else
                {
                    // Other rows allow only the rate column, and not on the last grid row, not on
                    // rows marked "I" and not on the row whose index equals Rows.Count - 32.
                    if (col == 34 && row != dataGridView1.Rows.Count - 1 && dataGridView1[10, row].Value.ToString() != "I")
                    {
                        // Example: with 40 rows, entering column 34 of row 8 keeps the grid
                        // read-only, while column 34 of row 9 becomes editable.
                        if (dataGridView1.Rows.Count - 32 == row)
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

              
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Any key pressed in txtTransport opens a modal picker over keyword list 12; a letter key
        /// seeds the picker's search text, so pressing T starts it at "T".
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        { 
            try
            {
                MDI.frmList mylist = new MDI.frmList();
                mylist.strKeyCode = "Transport";
                mylist.Text = "Transport";
                mylist.intKeyNo = 12;

                if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)
                {
                    mylist.InputText = e.KeyCode.ToString();
                }

                // This second check decides the final value: letters give the same text as above,
                // and every other key, Enter included, starts the picker with an empty search.
                if (Convert.ToInt32(e.KeyCode) >= (int)Keys.A && Convert.ToInt32(e.KeyCode) <= (int)Keys.Z)
                {

                    mylist.InputText = Convert.ToString(e.KeyCode);

                }
                else
                {
                    mylist.InputText = "";
                }

                List<Keyword> mykeyws = new List<Keyword>();
                mykeyws = Program.ObjKeywordDL.FillList(mylist.intKeyNo);

                List<AmisysItem> items = new List<AmisysItem>();

                for (int i = 0; i < mykeyws.Count; i++)
                {
                    // Each keyword becomes a picker entry holding its text and its group number.
                    items.Add(new AmisysItem(mykeyws[i].KeyValue__Z_KeyValue, (long)mykeyws[i].GrpNo__Z_GrpNo));
                }

                mylist.Myitems = items;

                mylist.X_Axis = this.gbWork.Location.X + 115;
                // The picker takes its horizontal position from gbWork and its vertical position
                // from just above txtTransport.
                mylist.Y_Axis = txtTransport.Location.Y - 5;
                mylist.W_Width = 320;
                mylist.H_Height = 350;

                // Tells the picker whether Enter opened it rather than a typed key.
                if (e.KeyCode == Keys.Return)
                    mylist.EnterKeyPressed = true;
                else
                    mylist.EnterKeyPressed = false;

                mylist.ShowDialog();

                AmisysItem SelKeyword;

                SelKeyword = mylist.SelItem;

                // Assigning the text raises txtTransport_TextChanged, which copies the same value
                // into txtDeliveryBy. If SelItem is null, the dereference throws and the catch
                // reports it.
                txtTransport.Text = SelKeyword.Text;

                // Moves focus to the next control in tab order so entry continues from the
                // keyboard.
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Runs when the item list selection changes: records the id globally and, for a positive
        /// id, fills txtRate by the ItemRateType rule from the SalesInvoiceNew section, default
        /// "1".
        /// </summary>
        private void alstItem_SelIndexChanged()
        {

            try
            {
              
                // The global id is written even when SelId is zero or negative; FormClosed resets
                // it to zero.
                Program.oGlobal.SelectedItemId = alstItem.SelId;

                if (alstItem.SelId > 0)
                {
                  

                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                    RateList ObjRateList = new RateList();

                    // "5" looks up the rate for the rate list chosen in cmbratelist, "2" for the
                    // selected customer, "4" for the selected agent, and "1" takes the item
                    // master's first sale rate; any other value leaves txtRate as it is.
                    string ItemRateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");

                    long SelectedAccountId;

                    if (ItemRateType == "5")
                    {
                        SelectedAccountId = 0;
                        SelectedAccountId = ((AmisysItem)cmbratelist.SelectedItem).Value;
                        ObjRateList = Program.ObjRateListDL.ReadItemInvoice(SelectedAccountId, alstItem.SelId);

                        // A party rate of zero falls back to the master rate; for example
                        // Rate__R_Rate 0 with MasterRate 120 puts "120" in txtRate.
                        if (ObjRateList.Rate__R_Rate != 0)
                        {
                            txtRate.Text = ObjRateList.Rate__R_Rate.ToString();
                        }

                        if (ObjRateList.Rate__R_Rate == 0)
                        {
                            txtRate.Text = ObjRateList.MasterRate.ToString();
                        }

                    }
                    if (ItemRateType == "2")
                    {
                        SelectedAccountId = alstcustomerNew.SelId;
                        ObjRateList = Program.ObjRateListDL.ReadItemInvoice(SelectedAccountId, alstItem.SelId);

                        if (ObjRateList.Rate__R_Rate != 0)
                        {
                            txtRate.Text = ObjRateList.Rate__R_Rate.ToString();
                        }

                        if (ObjRateList.Rate__R_Rate == 0)
                        {
                            txtRate.Text = ObjRateList.MasterRate.ToString();
                        }

                    }
                    if (ItemRateType == "4")
                    {
                        SelectedAccountId = alstAgent.SelId;
                        ObjRateList = Program.ObjRateListDL.ReadItemInvoice(SelectedAccountId, alstItem.SelId);

                        if (ObjRateList.Rate__R_Rate != 0)
                        {
                            txtRate.Text = ObjRateList.Rate__R_Rate.ToString();
                        }

                        if (ObjRateList.Rate__R_Rate == 0)
                        {
                            txtRate.Text = ObjRateList.MasterRate.ToString();
                        }
                    }
                    if (ItemRateType == "1")
                    {
                        ObjItem = Program.ObjItemDL.ReadItem(Int64.Parse(alstItem.SelId.ToString()));
                        // This rule has no fallback: a zero sale rate leaves whatever txtRate
                        // already held.
                        if (ObjItem.SaleRate1__IM_SRate1 != 0)
                        {
                            txtRate.Text = ObjItem.SaleRate1__IM_SRate1.ToString();
                        }
                    }
                  
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Prepares the haste account list: sets its size and its position relative to gbWork,
        /// restricts it to the group number in Program.oGlobal.GrpHaste and passes
        /// "UserAccountList12" as its section name.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {


                this.alstHaste.X_Axis = this.gbWork.Location.X + 580;
                this.alstHaste.Y_Axis = this.gbWork.Location.Y + 160;
                this.alstHaste.W_Width = 420;
                this.alstHaste.H_Height = 350;

                alstHaste.objCmp = Program.MyCmp2;
                alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
                alstHaste.strSectionName = "UserAccountList12";

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmInvoiceDressOrderNew_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Changing the sales type renumbers the invoice; Get_InvNo has no try block, so its errors
        /// are reported here.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Get_InvNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Its Text2 becomes the prefix. The running number for that prefix and type value goes
        /// into txtInvNo, and that number, passed through GetInvoiceNumber, fills both txtInvoiceNo
        /// and txtBaleNo.
        /// </summary>
        public void Get_InvNo()
        {
            string prefix = ((AmisysItem)cmbSales.SelectedItem).Text2.ToString();
            txtPrefix.Text = prefix;

            string InvoicePrefix = txtPrefix.Text;
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(InvoicePrefix, ((AmisysItem)cmbSales.SelectedItem).Value));



            // Convert.ToInt32 throws a FormatException if the returned number is not an integer
            // string, and this public method does not catch it, so each caller must handle that
            // case.
            int InvNumber = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNumber);

            txtBaleNo.Text = txtInvoiceNo.Text.ToString();

            
        }
        /// <summary>
        /// Opens the city picker over keyword list 2 on any key; only a letter key sets a search
        /// text, and other keys leave the picker's own starting value.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                MDI.frmList mylist = new MDI.frmList();
                mylist.strKeyCode = "City";

                mylist.intKeyNo = 2;
                if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)
                {
                    mylist.InputText = e.KeyCode.ToString();
                }

                List<Keyword> mykeyws = new List<Keyword>();
                mykeyws = Program.ObjKeywordDL.FillList(mylist.intKeyNo);

                List<AmisysItem> items = new List<AmisysItem>();

                for (int i = 0; i < mykeyws.Count; i++)
                {
                    items.Add(new AmisysItem(mykeyws[i].KeyValue__Z_KeyValue, (long)mykeyws[i].GrpNo__Z_GrpNo));
                }

                mylist.Myitems = items;

                mylist.X_Axis = this.gbWork.Location.X + 650;
                mylist.Y_Axis = this.gbWork.Location.Y + 45;
                mylist.W_Width = 300;
                mylist.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    mylist.EnterKeyPressed = true;
                else
                    mylist.EnterKeyPressed = false;

                mylist.ShowDialog();

                AmisysItem SelKeyword;

                SelKeyword = mylist.SelItem;

                txtDeliveryAt.Text = SelKeyword.Text;

                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Lets through only the digits 0 to 9 (codes 48 to 57) and Backspace (8); marking
                // any other key as Handled discards it, so '5' is typed but '.' or '-' is not.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Uses the same digit-and-Backspace filter as the payment days box.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Attaches a key filter to the editor that is about to be shown. Column 3 accepts any key,
        /// and the rate column 34 accepts the invoice digit rules. The filters of an earlier edit
        /// are removed first, as the grid reuses its editor.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                #region for create event in grid
                DataGridViewCell cell = dataGridView1.CurrentCell;

                int rowCount =dataGridView1.Rows.Count;
                int col = cell.ColumnIndex;
                int row = cell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);

                    // Filters go on the rate column of any row, on every column of the last grid
                    // row and on rows not marked "I", so column 3 of an "I" row above the last row
                    // gets no filter. Column 10 is read only when the first two tests fail, and a
                    // null there throws and the catch reports it.
                    if (col == 34  || row == rowCount - 1 || dataGridView1[10, row].Value.ToString() != "I")
                    {
                        if (col == 3)
                        {
                            e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);

                        }
                        else if (col == 34)//Rate
                        {
                            e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                        }
                                              
                    }

             
                #endregion

              


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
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

        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Key filtering is handed to KeyPressValidation, which receives the text box by
                // reference.
                KeyPressValidation(ref txtAgentComPer, e);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the agent commission box from the selected agent's account record when a positive
        /// id is selected.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                Int64 SelAid = alstAgent.SelId;

                if (SelAid > 0)
                {
                    DataTable dt_Account = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(SelAid, ref dt_Account);

                    // A DBNull field gives "" through ToString, so a missing or empty AD_Comm
                    // leaves the box unchanged. Rows[0] expects the read to return at least one
                    // row; if it returns none, the catch reports the error.
                    if (dt_Account.Rows[0]["AD_Comm"] != null && dt_Account.Rows[0]["AD_Comm"].ToString() != "")
                    {

                        txtAgentComPer.Text = dt_Account.Rows[0]["AD_Comm"].ToString();
                    }

                   
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Changing the invoice date moves the challan, LR and order dates to the same value; each
        /// can still be edited afterwards until the invoice date changes again.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the global selected ids and puts a new form instance in Program.frmZInvoiceNew,
        /// so the next opening starts with fresh fields instead of reusing this closed form.
        /// </summary>
        private void frmInvoiceDressOrderNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceNew = new frmInvoiceDressOrderNew();


        }

        /// <summary>
        /// Uses the same picker flow as the transport box with keyword list 101; the picker is
        /// placed next to txtTransport, not next to txtDeliveryBy.
        /// </summary>
        private void txtDeliveryBy_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                MDI.frmList mylist = new MDI.frmList();
                mylist.strKeyCode = "DeliveryBy";
                mylist.Text = "DeliveryBy";
                mylist.intKeyNo = 101;

                if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)
                {
                    mylist.InputText = e.KeyCode.ToString();
                }

                if (Convert.ToInt32(e.KeyCode) >= (int)Keys.A && Convert.ToInt32(e.KeyCode) <= (int)Keys.Z)
                {

                    mylist.InputText = Convert.ToString(e.KeyCode);

                }
                else
                {
                    mylist.InputText = "";
                }

                List<Keyword> mykeyws = new List<Keyword>();
                mykeyws = Program.ObjKeywordDL.FillList(mylist.intKeyNo);

                List<AmisysItem> items = new List<AmisysItem>();

                for (int i = 0; i < mykeyws.Count; i++)
                {
                    items.Add(new AmisysItem(mykeyws[i].KeyValue__Z_KeyValue, (long)mykeyws[i].GrpNo__Z_GrpNo));
                }

                mylist.Myitems = items;

                mylist.X_Axis = this.gbWork.Location.X + 115;
                mylist.Y_Axis = txtTransport.Location.Y - 5;
                mylist.W_Width = 320;
                mylist.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    mylist.EnterKeyPressed = true;
                else
                    mylist.EnterKeyPressed = false;

                mylist.ShowDialog();

                AmisysItem SelKeyword;

                SelKeyword = mylist.SelItem;
                txtDeliveryBy.Text = SelKeyword.Text;

                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same picker flow with keyword list 102, placed like the transport picker.
        /// </summary>
        private void txtPackedby_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                MDI.frmList mylist = new MDI.frmList();
                mylist.strKeyCode = "PackedBy";
                mylist.Text = "PackedBy";
                mylist.intKeyNo = 102;

                if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)
                {
                    mylist.InputText = e.KeyCode.ToString();
                }

                if (Convert.ToInt32(e.KeyCode) >= (int)Keys.A && Convert.ToInt32(e.KeyCode) <= (int)Keys.Z)
                {

                    mylist.InputText = Convert.ToString(e.KeyCode);

                }
                else
                {
                    mylist.InputText = "";
                }

                List<Keyword> mykeyws = new List<Keyword>();
                mykeyws = Program.ObjKeywordDL.FillList(mylist.intKeyNo);

                List<AmisysItem> items = new List<AmisysItem>();

                for (int i = 0; i < mykeyws.Count; i++)
                {
                    items.Add(new AmisysItem(mykeyws[i].KeyValue__Z_KeyValue, (long)mykeyws[i].GrpNo__Z_GrpNo));
                }

                mylist.Myitems = items;

                mylist.X_Axis = this.gbWork.Location.X + 115;
                mylist.Y_Axis = txtTransport.Location.Y - 5;
                mylist.W_Width = 320;
                mylist.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    mylist.EnterKeyPressed = true;
                else
                    mylist.EnterKeyPressed = false;

                mylist.ShowDialog();

                AmisysItem SelKeyword;

                SelKeyword = mylist.SelItem;
                txtPackedby.Text = SelKeyword.Text;

                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When a haste account is picked, the AD_Transport field of its record fills
        /// txtDeliveryBy; if the read returns no row, the box keeps its text.
        /// </summary>
        private void alstHaste_SelIndexChanged()
        {
            try
            {
                string SelHaste = alstHaste.SelText;
                Int64 selacccNo = alstHaste.SelId;
                if (selacccNo > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstHaste.SelId, ref dt);
                    if (dt.Rows.Count > 0)
                    {
                        txtDeliveryBy.Text = dt.Rows[0]["AD_Transport"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps txtDeliveryBy in step with txtTransport, so whichever runs last, this handler or a
        /// haste selection, sets its value.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            txtDeliveryBy.Text = txtTransport.Text.ToString();
        }

        private void alstItem_Leave(object sender, EventArgs e)
        {


            // With ItemLeave at its default "T", leaving the item list moves focus straight to
            // txtPcs; any other value leaves the normal tab order.
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemLeave", "T") == "T")
            {
                txtPcs.Focus();
                return;
            }
       
        }

        /// <summary>
        /// frm gets the customer id and the order prefix from SalesOrderNew, default "O", before
        /// the customer check; with no customer selected it warns, focuses the customer list and
        /// does not open.
        /// </summary>
        private void btnOrder_Click(object sender, EventArgs e)
        {
            frm.CustId = alstcustomerNew.SelId;
            string strSInopType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesOrderNew", "Prefix", "O");
            frm.Type = strSInopType;
            if (alstcustomerNew.SelId <= 0)
            {
                MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                alstcustomerNew.Focus();
                return;
            }
            // In edit mode the picker also receives the order and the line being edited.
            if (SaveFlag == "Edit")
            {
                frm.EditOrderId = EditOrderId;
                frm.EditITID = EditId;
            }
            frm.ShowDialog();
            if (frm.SelectedOrderId > 0)
            {
                // If the box held text, clearing it raises txtOrderNo_TextChanged while
                // SelectedOrderId still holds the old value. The next assignment comes after
                // SelectedOrderId is updated and loads the chosen order, and the box is then
                // disabled so the number cannot be retyped.
                txtOrderNo.Text = "";
                SelectedOrderId = frm.SelectedOrderId;
                txtOrderNo.Text = frm.SelectedOrderNo;
                txtOrderNo.Enabled = false;
            }
        }
        private void txtOrderNo_TextChanged(object sender, EventArgs e)
        {
            // The grid is rebuilt from the order only while a new invoice is entered; in edit mode
            // a changed order number leaves the grid as it is.
            if (SaveFlag == "New")
            {
                Fillgv_AgainOrder();
            }
        }
        /// <summary>
        /// Rebuilds the grid for SelectedOrderId: AddColumns runs first, then one row is written
        /// for each line that Read_InvoiceTransaction_ForDress returns for that order and EditId,
        /// and then the grid is recalculated.
        /// </summary>
        public void Fillgv_AgainOrder()
        {
            try
            {

                AddColumns();
                List<OrderTransaction> List_ot = new List<OrderTransaction>();
                List_ot = ObjOrderDL.Read_InvoiceTransaction_ForDress(SelectedOrderId.ToString(),this.EditId, "");
                // blnGridChanged stays false while rows are written and becomes true again only
                // after the recalculation; if an exception stops the fill, it stays false.
                blnGridChanged = false;

                for (int i = 0; i < List_ot.Count; i++)
                {
                    // Rows are inserted from index 1, so row 0 stays first; three order lines
                    // become rows 1 to 3 with serial numbers 1 to 3 in column 0.
                    dataGridView1.Rows.Insert(i + 1, 1);

                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = SelectedOrderId;
                    dataGridView1[2, i + 1].Value = List_ot[i].GrpNo.ToString();
                    dataGridView1[3, i + 1].Value = List_ot[i].GrpName.ToString();
                    dataGridView1[4, i + 1].Value = List_ot[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = List_ot[i].ItemName.ToString();
                    // CellEnter and EditingControlShowing test this "I" marker, which limits
                    // editing on these rows to the last column, column 28 and the rate.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[12, i + 1].Value = List_ot[i].Id__IT_Id.ToString();
                    dataGridView1[21, i + 1].Value = List_ot[i].Remark1__IT_Remark1;
                    dataGridView1[22, i + 1].Value = List_ot[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[23, i + 1].Value = List_ot[i].MRP__IT_MRP.ToString();
                    dataGridView1[24, i + 1].Value = List_ot[i].RcvdQty.ToString();
                    dataGridView1[25, i + 1].Value = List_ot[i].Pcs__IT_Pcs.ToString();
                    // Column 28 starts at "0" for every loaded line.
                    dataGridView1[28, i + 1].Value = "0";
                    dataGridView1[31, i + 1].Value = List_ot[i].RateType__IT_RateType;
                    dataGridView1[34, i + 1].Value = List_ot[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = List_ot[i].SubTotal__IT_SubTotal.ToString();

                    int DGV_Row_Count = dataGridView1.Rows.Count;
                    // On each pass these read columns 28 and 35 of the last grid row, not of the
                    // row just inserted; InvoiceGridCalculate then runs over the whole grid with
                    // "F".
                    txtP.Text = (dataGridView1[28, DGV_Row_Count - 1].Value.ToString());
                    txtTotal.Text = (dataGridView1[35, DGV_Row_Count - 1].Value.ToString());

                }
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1,"F");
                blnGridChanged = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

  
    }
    
}

/*
 * Event handlers for an invoice entry form that fill in fields from lookup lists, keyword pickers
 * and database reads, and limit what the user can type. Keyword boxes (transport, design, delivery
 * city, delivery by, packed by) each open a modal frmList loaded from Program.ObjKeywordDL and
 * copy the chosen text back before tabbing on. Choosing an item, agent or ledger in the alst lists
 * reads rates, commission or transport from the data layer into the text boxes, with company INI
 * settings deciding which rate source is used. The grid handlers toggle grid-wide ReadOnly and
 * swap KeyPress filters cell by cell, and closing the form clears global selection IDs and puts a
 * fresh form into Program.frmZInvoiceNew.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ABM6_Invoice;
using Weldano;
using ABM6_Item;
using ObbeNix;
using System.Windows.Forms.DataVisualization.Charting;
using System.Reflection;
using MySql.Data.MySqlClient;
using ABM_6.MDI;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressNew : Form
    {
        /// <summary>
        /// Fills in the settings alstItem reads: its position offset from gbWork, the group number
        /// from the value of the item selected in cmbGroup, the company object, and the search flag
        /// from the Common/ItemFilter INI key, which is "false" when the key is absent.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {

                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");

            }
            catch (Exception ex)
            {

                // Builds one log line from the form name, the current method name found by
                // reflection, and the exception message and source, then shows it to the user and
                // writes it to the exception log; every handler in this form reports errors this
                // way, so exceptions never leave a handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// ReadOnly is a property of the whole grid, so it is set again on every cell entry from
        /// the cell just entered.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {


                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rows = dataGridView1.Rows.Count;
                int col = cell.ColumnIndex;
                int row = cell.RowIndex;
                // Editable only in column 34, on any row but the last, and only when column 10 of
                // that row does not hold "I"; for example, with 5 rows, entering row 2 column 34
                // where column 10 is "S" unlocks the grid, while row 4 or any other column locks
                // it again.
                if (col == 34 && row != rows - 1 && dataGridView1[10, row].Value.ToString()!="I")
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


                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Any key pressed in the box opens the transport picker; keyword list 12 supplies the
        /// choices.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList f = new ABM_6.MDI.frmList();
                f.strKeyCode = "Transport";
                f.Text = "Transport";
                f.intKeyNo = 12;

                
                    // Key values 65 to 90 are the letter keys A to Z, so a typed letter becomes
                    // the picker's starting search text.
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        f.InputText = e.KeyCode.ToString();
                    }

                    // This second check sets InputText again and its result is the one kept: a
                    // letter key gives the letter, and any other key clears the search text.
                    if ((Convert.ToInt32((e.KeyCode))) >= 65 && (Convert.ToInt32((e.KeyCode))) <= 90)
                    {
                        f.InputText = Convert.ToString(e.KeyCode);
                    }
                    else
                    {
                        f.InputText = "";
                    }
                //Fill Keyword List.
                List<ABM6_Item.Keyword> kl = new List<ABM6_Item.Keyword>();
                // FillList returns the keywords for the list number in intKeyNo; each one is
                // wrapped as an AmisysItem of its key value and group number for the picker.
                kl = Program.ObjKeywordDL.FillList(f.intKeyNo);

                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < kl.Count; i++)
                {
                    Items.Add(new AmisysItem(kl[i].KeyValue__Z_KeyValue, kl[i].GrpNo__Z_GrpNo));
                }

                f.Myitems = Items;
                f.X_Axis = gbWork.Location.X + 115;
                f.Y_Axis = txtTransport.Location.Y - 5;
                f.W_Width = 320; f.H_Height = 350;
                // Tells the picker whether it was opened with the Return key.
                if (e.KeyCode == Keys.Return) f.EnterKeyPressed = true;
                else f.EnterKeyPressed = false;
                // Modal, so the lines below run only after the picker closes.
                f.ShowDialog();

                //Get Selected Transport
                AmisysItem item = f.SelItem;
                txtTransport.Text = item.Text;

                // Moves focus to the next control once the chosen text is in place.
                SendKeys.Send("{TAB}");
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
        /// Stores the selected item ID globally even when it is 0, then fills txtRate only for a
        /// positive ID.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item oItem = new ABM6_Item.Item();
                    ABM6_Item.RateList oRateList = new ABM6_Item.RateList();
                    // ItemRateType picks the rate source and is "1" when the key is absent; values
                    // other than 5, 2, 4 and 1 leave txtRate and cmbUnit unchanged.
                    string award = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    long Unit;
                    // Rate type 5 looks up the rate by the value of the entry selected in
                    // cmbratelist together with the item ID.
                    if (award == "5")
                        {
                            Unit = 0;
                            Unit = ((Weldano.AmisysItem)cmbratelist.SelectedItem).Value;
                            oRateList = Program.ObjRateListDL.ReadItemInvoice(Unit, alstItem.SelId);
                            // A nonzero rate from the lookup wins; a zero rate falls back to the
                            // master rate, so the box is always filled for this type.
                            if (oRateList.Rate__R_Rate != 0)
                            {
                                txtRate.Text = oRateList.Rate__R_Rate.ToString();
                            }
                            if (oRateList.Rate__R_Rate == 0)
                            {
                                txtRate.Text = oRateList.MasterRate.ToString();
                            }
                        }
                    // Rate type 2 looks up by the selected customer ID; for example, customer 15
                    // and item 40 call ReadItemInvoice(15, 40), and if that returns Rate 0 with
                    // MasterRate 120 the box shows 120.
                    if (award == "2")
                            {
                                 Unit = alstcustomerNew.SelId;
                                oRateList = Program.ObjRateListDL.ReadItemInvoice(Unit, alstItem.SelId);
                                if (oRateList.Rate__R_Rate != 0)
                                {
                                    txtRate.Text = oRateList.Rate__R_Rate.ToString();
                                }
                                if (oRateList.Rate__R_Rate == 0)
                                {
                                    txtRate.Text = oRateList.MasterRate.ToString();
                                }
                            }
                     // Rate type 4 looks up by the selected agent ID, with the same zero-rate
                     // fallback to the master rate.
                     if (award == "4")
                        {
                            Unit = alstAgent.SelId;
                            oRateList = Program.ObjRateListDL.ReadItemInvoice(Unit, alstItem.SelId);
                            if (oRateList.Rate__R_Rate != 0)
                            {
                                txtRate.Text = oRateList.Rate__R_Rate.ToString();
                            }
                            if (oRateList.Rate__R_Rate == 0)
                            {
                                txtRate.Text = oRateList.MasterRate.ToString();
                            }
                        }
                    // Rate type 1 reads the item master itself and copies sale rate 1 and the unit
                    // name only when that rate is nonzero, so a zero rate keeps whatever txtRate
                    // and cmbUnit held before.
                    if (award == "1")
                    {
                            oItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                        if (oItem.SaleRate1__IM_SRate1 != 0)
                        {
                            txtRate.Text = oItem.SaleRate1__IM_SRate1.ToString();
                            cmbUnit.Text = oItem.UnitName.ToString();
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

       
      

        /// <summary>
        /// Sets alstHaste's position and size, its company object, the group number held in
        /// Program.oGlobal.GrpHaste and the section name string that the list control reads.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {

                alstHaste.X_Axis = gbWork.Location.X + 580;
                alstHaste.Y_Axis = gbWork.Location.Y + 160;
                alstHaste.W_Width = 420; alstHaste.H_Height = 350;
                alstHaste.objCmp = Program.MyCmp2;
                alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
                alstHaste.strSectionName = "UserAccountList12";

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmInvoiceDressNew_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Design picker backed by keyword list 60; unlike the transport picker, a non-letter key
        /// leaves InputText at whatever frmList starts with instead of clearing it.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList f = new ABM_6.MDI.frmList();
                f.strKeyCode = "DesignNo";
                f.intKeyNo = 60;
                
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        f.InputText = e.KeyCode.ToString();
                    }

                //Fill Keyword List.
                List<ABM6_Item.Keyword> kl = new List<ABM6_Item.Keyword>();
                kl = Program.ObjKeywordDL.FillList(f.intKeyNo);

                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < kl.Count; i++)
                {
                    Items.Add(new AmisysItem(kl[i].KeyValue__Z_KeyValue, kl[i].GrpNo__Z_GrpNo));
                }

                f.Myitems = Items;
                f.X_Axis = gbWork.Location.X + 275;
                f.Y_Axis = gbWork.Location.Y + 505;
                f.W_Width = 300; f.H_Height = 350;
                if (e.KeyCode == Keys.Return) f.EnterKeyPressed = true;
                else f.EnterKeyPressed = false;
                f.ShowDialog();

                //Get Selected Design
                AmisysItem item = f.SelItem;
                txtDesign.Text = item.Text;

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A new sales type means a new prefix and numbering sequence, so the invoice numbers are
        /// worked out again on each change of selection.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Get_InvNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Text2 of the selected sales type becomes the prefix and keys the next number; that
        /// number goes into txtInvNo and is read back as an int to build the formatted invoice
        /// number, which is copied unchanged into the bale number.
        /// </summary>
        public void Get_InvNo()
        {
            
            // Runs outside any try block, so an exception here reaches the caller;
            // cmbSales_SelectedIndexChanged catches and logs it.
            string InvoicePrefix = ((Weldano.AmisysItem)cmbSales.SelectedItem).Text2.ToString();

            txtPrefix.Text = InvoicePrefix;
            string PrefixNo = txtPrefix.Text;
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(PrefixNo));
            int BaleNo = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(BaleNo);
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();    
        }

        /// <summary>
        /// City picker backed by keyword list 2, placed near the top right of gbWork; a non-letter
        /// key leaves InputText as frmList sets it.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList f = new ABM_6.MDI.frmList();
                f.strKeyCode = "City";
                f.intKeyNo = 2;

                
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        f.InputText = e.KeyCode.ToString();
                    }

                //Fill Keyword List.
                List<ABM6_Item.Keyword> kl = new List<ABM6_Item.Keyword>();
                kl = Program.ObjKeywordDL.FillList(f.intKeyNo);

                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < kl.Count; i++)
                {
                    Items.Add(new AmisysItem(kl[i].KeyValue__Z_KeyValue, kl[i].GrpNo__Z_GrpNo));
                }

                f.Myitems = Items;
                f.X_Axis = gbWork.Location.X + 650;
                f.Y_Axis = gbWork.Location.Y + 45;
                f.W_Width = 300; f.H_Height = 350;
                if (e.KeyCode == Keys.Return) f.EnterKeyPressed = true;
                else f.EnterKeyPressed = false;
                f.ShowDialog();

                //Get Selected City 
                AmisysItem item = f.SelItem;
                txtDeliveryAt.Text = item.Text;

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only the digits 0 to 9 and backspace (character code 8) pass through; every other
        /// character, including a minus sign or decimal point, is swallowed by setting Handled.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 8)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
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
        /// Same digits-and-backspace rule as the payment days box, so the invoice number can only
        /// be typed as a whole positive number.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 8)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Both KeyPress filters are removed first, so a cell outside the rule below gets no filter
        /// from this handler and any column gets at most one of each.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rows = dataGridView1.Rows.Count;
                int col = cell.ColumnIndex;
                int row = cell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                // Filters are attached when the cell is in column 34, on the last row, or on a row
                // whose column 10 is not "I"; within that, column 3 gets AllowAll and column 34
                // gets CheckKeyDigitForInvoice.
                if (col==34 || row == rows - 1 || dataGridView1[10, row].Value.ToString() !="I" )
                {
                    
                    if (col == 3)
                    {
                        // The handler is added each time an editing control is shown. The grid can
                        // reuse its editing control, so handlers added earlier are detached above
                        // before any is added.
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    if (col == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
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
        /// Validation is handed to KeyPressValidation with the box passed by reference, so it can
        /// act on the box's current text.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the agent's AD_Comm value into the commission box only when it is present and not
        /// empty, so an agent without a stored commission keeps the percentage already typed.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {

                Int64 AgentId = alstAgent.SelId;

                if (AgentId > 0)
                {

                    DataTable dtAccountLeager = new DataTable();

                    // The account row comes back through the ref DataTable; only its first row is
                    // read.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(AgentId, ref dtAccountLeager);

                    if (dtAccountLeager.Rows[0]["AD_Comm"] != null && dtAccountLeager.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = dtAccountLeager.Rows[0]["AD_Comm"].ToString();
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

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Changing the invoice date overwrites the challan, LR and order dates with it, so any of
        /// those chosen separately beforehand is lost.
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

        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtCut, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the global customer, item, supplier and agent IDs so another form does not pick
        /// up this form's choices.
        /// </summary>
        private void frmInvoiceDressNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Puts a new, unused form into the shared reference so the next open does not get this
            // closed one.
            Program.frmZInvoiceNew = new frmInvoiceDressNew();
        }

        /// <summary>
        /// Delivery-by picker backed by keyword list 101, shown at the same spot as the transport
        /// picker.
        /// </summary>
        private void txtDeliveryBy_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList f = new ABM_6.MDI.frmList();
                f.strKeyCode = "DeliveryBy";
                f.Text = "DeliveryBy";
                f.intKeyNo = 101;


                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    f.InputText = e.KeyCode.ToString();
                }

                // As in the transport picker, this check decides the final search text, clearing
                // it for any non-letter key.
                if ((Convert.ToInt32((e.KeyCode))) >= 65 && (Convert.ToInt32((e.KeyCode))) <= 90)
                {
                    f.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    f.InputText = "";
                }
                //Fill Keyword List.
                List<ABM6_Item.Keyword> kl = new List<ABM6_Item.Keyword>();
                kl = Program.ObjKeywordDL.FillList(f.intKeyNo);

                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < kl.Count; i++)
                {
                    Items.Add(new AmisysItem(kl[i].KeyValue__Z_KeyValue, kl[i].GrpNo__Z_GrpNo));
                }

                f.Myitems = Items;
                f.X_Axis = gbWork.Location.X + 115;
                f.Y_Axis = txtTransport.Location.Y - 5;
                f.W_Width = 320; f.H_Height = 350;
                if (e.KeyCode == Keys.Return) f.EnterKeyPressed = true;
                else f.EnterKeyPressed = false;
                f.ShowDialog();

                //Get Selected Delivery By
                AmisysItem item = f.SelItem;
                txtDeliveryBy.Text = item.Text;

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Packed-by picker backed by keyword list 102, also placed at the transport picker's
        /// position.
        /// </summary>
        private void txtPackedby_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList f = new ABM_6.MDI.frmList();
                f.strKeyCode = "PackedBy";
                f.Text = "PackedBy";
                f.intKeyNo = 102;


                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    f.InputText = e.KeyCode.ToString();
                }

                // Letter keys seed the search text; any other key clears it.
                if ((Convert.ToInt32((e.KeyCode))) >= 65 && (Convert.ToInt32((e.KeyCode))) <= 90)
                {
                    f.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    f.InputText = "";
                }
                //Fill Keyword List.
                List<ABM6_Item.Keyword> kl = new List<ABM6_Item.Keyword>();
                kl = Program.ObjKeywordDL.FillList(f.intKeyNo);

                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < kl.Count; i++)
                {
                    Items.Add(new AmisysItem(kl[i].KeyValue__Z_KeyValue, kl[i].GrpNo__Z_GrpNo));
                }

                f.Myitems = Items;
                f.X_Axis = gbWork.Location.X + 115;
                f.Y_Axis = txtTransport.Location.Y - 5;
                f.W_Width = 320; f.H_Height = 350;
                if (e.KeyCode == Keys.Return) f.EnterKeyPressed = true;
                else f.EnterKeyPressed = false;
                f.ShowDialog();

                //Get Selected Packed By
                AmisysItem item = f.SelItem;
                txtPackedby.Text = item.Text;



                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the selected ledger's account row and copies its AD_Transport value into
        /// txtDeliveryBy, and only when the read returned at least one row.
        /// </summary>
        private void alstHaste_SelIndexChanged()
        {
            try
            {
                string strLedger = alstHaste.SelText;
                Int64 LedgerId = alstHaste.SelId;
                if (LedgerId > 0)
                {
                    DataTable dtAccountLeager = new DataTable();

                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstHaste.SelId, ref dtAccountLeager);

                    if (dtAccountLeager.Rows.Count > 0)
                    {
                        txtDeliveryBy.Text = dtAccountLeager.Rows[0]["AD_Transport"].ToString();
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

        /// <summary>
        /// Keeps the delivery-by box equal to the transport box on every edit, so the transport
        /// text overwrites any delivery-by value set earlier, whether typed, picked or filled from
        /// a ledger.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            txtDeliveryBy.Text = txtTransport.Text.ToString();
        }

        /// <summary>
        /// ItemLeave is "T" when the key is absent, so by default leaving the item list sends focus
        /// straight to the pieces box; any other value leaves focus where Windows Forms puts it.
        /// </summary>
        private void alstItem_Leave(object sender, EventArgs e)
        {
            string award = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemLeave", "T");
            if(award == "T")
            {
                txtPcs.Focus();
            }
        }

        /// <summary>
        /// Disposes the component container only on an explicit dispose, not during finalization,
        /// then lets the base Form release the window and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

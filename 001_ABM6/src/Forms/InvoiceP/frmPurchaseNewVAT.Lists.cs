/*
 * Fills the lookup lists, date pickers and item grid of a purchase entry form and keeps them in
 * step, and can fill the form from one or more challans. Choices drive a chain of list fills: a
 * tax type loads invoice types, an invoice type loads the purchase ledgers, a ledger loads the
 * next invoice number and the first tax list, and the first tax list loads the second. The two tax
 * choices are then copied into grid rows counted back from the bottom of the grid. Two key
 * handlers open a shared picker dialog over keyword lists, and others let only digits through.
 * Most methods catch any exception, show it in a message box and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Voucher;

using ABM6_Invoice.Defination;
using ABM6_Account.Defination;

using ABM6_Utilites;

using ABM6_Challan.Defination;

using Weldano;
using ABM6_Item;

using ABM6_Invoice;
using ABM6_Account;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewVAT : Form
    {
        /// <summary>
        /// Runs when a purchase ledger is picked. It loads that account's details, gets the next
        /// invoice number from them, and refills the first tax list for the ledger's tax type and
        /// rate.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The item's Value holds the account id set by fill_comboSales. The "---"
                // placeholder carries 0.
                int SelLedgId = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
                AccountDetail objAccount = new AccountDetail();
                objAccount = ObjPurchaseDL.Read(SelLedgId);
                // The prefix shown here comes from the account's ContactPerson1 field. It is also
                // the key passed to GetInvNo for the next number.
                txtPrefix.Text = objAccount.ContactPerson1__AD_CtPerson1;
                string strInitial = txtPrefix.Text;

                // GetInvNo's result goes into the text box and is read back as an int. If the
                // result isn't a whole number, Convert.ToInt32 throws and the catch reports it.
                // GetInvoiceNumber then builds the displayed invoice number from that int.
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(strInitial));
                int IN = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(IN);


                string strVatType;
                // Value2 is used as the tax type id and Value3 as the percentage. Both come from
                // the ledger item that fill_comboSales built.
                int TaxTypeId = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value2.ToString());
                double strPer = ((Weldano.AmisysItem)cmbsales.SelectedItem).Value3;
                // Only a tax type text of exactly "VAT" gives the "I" filter. Any other text gives
                // "-".
                if (cmbtaxtype.Text == "VAT")
                { strVatType = "I"; }
                else
                { strVatType = "-"; }
                Fill_CmbTax1(TaxTypeId, strPer, strVatType);
            }
            catch (Exception ex)
            {
                // The message names the form and, by reflection, the running method. It is shown
                // and also logged, and the handler then returns normally, so the event counts as
                // done.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Any key pressed in the box opens the picker dialog. A letter key is also passed on as
        /// the dialog's InputText; for example, pressing K gives "K", since that is
        /// Keys.K.ToString().
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList objFrm = new ABM_6.MDI.frmList();
                objFrm.strKeyCode = "DeliveryAt";
                objFrm.intKeyNo = 11L;
                if ((e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z))
                { objFrm.InputText = e.KeyCode.ToString(); }
                List<ABM6_Item.Keyword> KWList = new List<ABM6_Item.Keyword>();
                // The same number, 11, goes to intKeyNo and to FillList, so the dialog's key
                // number and its items refer to one keyword list.
                KWList = Program.ObjKeywordDL.FillList(11L);
                List<Weldano.AmisysItem> StoreItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < KWList.Count; i++)
                {
                    // Each keyword becomes an item made of the keyword text and its group number.
                    StoreItems.Add(new Weldano.AmisysItem(KWList[i].KeyValue__Z_KeyValue, (long)KWList[i].GrpNo__Z_GrpNo));
                }
                objFrm.Myitems = StoreItems;
                // The dialog is placed by offsets from the gbWork group box's location, not from
                // the text box.
                objFrm.X_Axis = this.gbWork.Location.X + 650; objFrm.Y_Axis = this.gbWork.Location.Y + 40;
                objFrm.W_Width = 320; objFrm.H_Height = 350;
                objFrm.ShowDialog();
                // ShowDialog blocks, so SelItem is read only after the dialog closes. If it is
                // null, reading Text throws and the catch reports it.
                Weldano.AmisysItem SelItm = objFrm.SelItem;
                txtDeliveryAt.Text = SelItm.Text;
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
        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Any change to the piece count resets the unit list to its first entry. If the list is
        /// empty, Items[0] throws and the error is reported.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.cmbPCSMtrs.Text = this.cmbPCSMtrs.Items[0].ToString();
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
        /// Whenever the invoice date changes, the challan and LR dates are set to match it. Code
        /// that sets dtpDate must therefore set those two afterwards if they should differ.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Only digits and backspace (char 8) get through. Setting Handled to true drops every
        /// other typed character before it reaches the box.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Chooses the key filter for the grid's editing control from the column and row of the
        /// current cell.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int RowCt = dataGridView1.Rows.Count;
                int ColIndx = cell.ColumnIndex;
                int RowIndx = cell.RowIndex;
                // DataGridView reuses one editing control across cells, so both handlers are
                // removed first. Without this, each edit would add another copy and the filters
                // would stack. Removing a handler that isn't attached does nothing.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);

                // A filter is considered only for column 34, the last row, or a row whose column
                // 10 is not "I". Rows filled from a challan carry "I", so in those rows only
                // column 34 gets a filter. For example, editing column 3 of such a row, when it
                // isn't the last row, adds nothing.
                if (ColIndx == 34 || RowIndx == RowCt - 1 || dataGridView1[10, RowIndx].Value.ToString() != "I")
                {
                    // Column 3 gets AllowAll and column 34 gets CheckKeyDigitForInvoice. Any other
                    // column gets no handler.
                    if (ColIndx == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (ColIndx == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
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
        /// <summary>
        /// Loads challan header values into the form's controls and the challan lines into the
        /// grid, starting at row 1.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.PChallan> objPchallan = new List<ABM6_Challan.Defination.PChallan>();
                PChallan objchallan = new PChallan();
                // Reads the "custmoreFlag" key from the company INI file, in section
                // "SalesInvoiceNew", with "F" as the default. Only "T" disables the customer
                // picker.
                string strcustFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (strcustFlag == "T")
                {
                    this.alstCustomer.Enabled = false;
                }
                else
                {
                    this.alstCustomer.Enabled = true;
                }

                // Read_ChallanForInvoice can return several rows. The first row supplies every
                // single-value field below, while all rows feed the joined numbers and the total.
                // If the list is empty, indexing [0] throws before any field is filled, and the
                // catch shows the message.
                objPchallan = ObjChallanPDL.Read_ChallanForInvoice(Id);
                objchallan = objPchallan[0];

                string strChallanNo = ""; string strBaleNo = "";
                // Builds comma-joined lists with a trailing comma, which is trimmed afterwards.
                // For example, refs "C1" and "C2" give "C1,C2," and then "C1,C2".
                for (int i = 0; i < objPchallan.Count; i++)
                {
                    strChallanNo = strChallanNo + objPchallan[i].CustRefNo__IM_CustRefNo + ",";
                    strBaleNo = strBaleNo + objPchallan[i].BaleNo__IM_BaleNo + ",";

                }
                if (strChallanNo.Length > 0) { strChallanNo = strChallanNo.Substring(0, strChallanNo.Length - 1); }
                if (strBaleNo.Length > 0) { strBaleNo = strBaleNo.Substring(0, strBaleNo.Length - 1); }
                this.txtChallanNo.Text = strChallanNo;
                this.txtBaleNo.Text = strBaleNo.ToString();
                alstCustomer.SelId = int.Parse(objchallan.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = objchallan.CustName.ToString();
                txtLrNo.Text = objchallan.LRNo__IM_LRNo.ToString();
                // Setting dtpDate can fire dtpDate_ValueChanged, which overwrites the challan and
                // LR dates. Those two are set after this line so that the challan's own LR date
                // ends up in the form.
                dtpDate.Value = objchallan.Date__IM_Date;

                dtpChallanDate.Value = objchallan.Date__IM_Date;
                dtpLrDate.Value = objchallan.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(objchallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = objchallan.AgentName.ToString();
                
                alstHaste.SelId = objchallan.HasteId__IM_HasteId;
                alstHaste.SelText = objchallan.HasteName;
                txtTransport.Text = objchallan.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = objchallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = objchallan.Remarks1__IM_Remarks1;

                ABM6_Item.ItemGroup objItemGrp = new ABM6_Item.ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                List<ABM6_Challan.PChallanTransaction> objOrdTrans = new List<ABM6_Challan.PChallanTransaction>();
                // Rows are inserted at ii + 1, so row 0 is left as it was and the challan lines
                // follow it. Column 0 numbers the lines from 1.
                objOrdTrans = ObjChallanPDL.Read_Transaction_Data_ForInvoice(strChallanId);
                for (int ii = 0; ii < objOrdTrans.Count; ii++)
                {
                    dataGridView1.Rows.Insert(ii + 1, 1);
                    dataGridView1[0, ii + 1].Value = ii + 1;
                    int intItemId = Convert.ToInt32(objOrdTrans[ii].ItemId__IT_ItemId.ToString());
                    objItem = Program.ObjItemDL.ReadItem(intItemId);
                    // Each line's item is read again to get the group number and group name for
                    // columns 2 and 3.
                    int intGrpId = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                    // Column 1 gets the customer id just set on alstCustomer, the same value for
                    // every line.
                    dataGridView1[1, ii + 1].Value = this.alstCustomer.SelId;
                    dataGridView1[2, ii + 1].Value = intGrpId;
                    dataGridView1[3, ii + 1].Value = objItem.GroupName;
                    dataGridView1[4, ii + 1].Value = objOrdTrans[ii].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, ii + 1].Value = objOrdTrans[ii].ItemName.ToString();
                    // Marking column 10 with "I" is what dataGridView1_EditingControlShowing
                    // checks to limit key filters on these rows.
                    dataGridView1[10, ii + 1].Value = "I";
                    dataGridView1[6, ii + 1].Value = objOrdTrans[ii].Desc1__IT_Desc1;
                    dataGridView1[7, ii + 1].Value = objOrdTrans[ii].Desc2__IT_Desc2;
                    dataGridView1[11, ii + 1].Value = objOrdTrans[ii].Desc1__IT_Desc1;
                    dataGridView1[23, ii + 1].Value = objOrdTrans[ii].Desc3__IT_Desc3;
                    dataGridView1[24, ii + 1].Value = objOrdTrans[ii].Desc4__IT_Desc4;

                    dataGridView1[31, ii + 1].Value = objOrdTrans[ii].RateType__IT_RateType.ToString();
                    dataGridView1[22, ii + 1].Value = objOrdTrans[ii].Remark2__IT_Remark2.ToString();
                    dataGridView1[23, ii + 1].Value = objOrdTrans[ii].Desc3__IT_Desc3.ToString();
                    dataGridView1[24, ii + 1].Value = objOrdTrans[ii].Desc4__IT_Desc4.ToString();
                    dataGridView1[33, ii + 1].Value = Convert.ToDouble(objOrdTrans[ii].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, ii + 1].Value = Convert.ToDouble(objOrdTrans[ii].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, ii + 1].Value = Convert.ToDouble(objOrdTrans[ii].Mtrs__IT_Mtrs.ToString());



                    if (objOrdTrans[ii].RateType__IT_RateType == "M")
                    {
                        dataGridView1[32, ii + 1].Value = Convert.ToDouble(objOrdTrans[ii].Mtrs__IT_Mtrs.ToString());
                    }
                    else
                    {
                        dataGridView1[32, ii + 1].Value = Convert.ToDouble(objOrdTrans[ii].Pcs__IT_Pcs.ToString());
                    }
                    dataGridView1[32, ii + 1].Value = objOrdTrans[ii].StockQty__IT_StockQty.ToString();

                    dataGridView1[33, ii + 1].Value = objOrdTrans[ii].Pcs__IT_Pcs.ToString();
                    // Columns 34 and 35 take the line's rate and subtotal as strings.
                    dataGridView1[34, ii + 1].Value = objOrdTrans[ii].Rate__IT_Rate.ToString();
                    dataGridView1[35, ii + 1].Value = objOrdTrans[ii].SubTotal__IT_SubTotal.ToString();
                }
                // The total is the sum of the challans' bill amounts. It is not summed over the
                // rows.
                var billTotal = objchallan.BillAmt__IM_BillAmt;
                // The loop starts at 1 because billTotal already holds the first challan's amount.
                // For example, amounts 100, 250 and 50 give 400.
                for (int i = 1; i < objPchallan.Count; i++) { billTotal += objPchallan[i].BillAmt__IM_BillAmt; }
                this.txtTotal.Text = billTotal.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same digits-and-backspace filter as txtInvNo_KeyPress, used here for the payment days
        /// box.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same picker flow as txtDeliveryAt_KeyDown, but over keyword list 51 with its own dialog
        /// position and size. The choice is written into txtColour.
        /// </summary>
        private void txtColour_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList objFrm = new ABM_6.MDI.frmList();
                objFrm.strKeyCode = "Colour";
                objFrm.intKeyNo = 51L;
                if ((e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z))
                { objFrm.InputText = e.KeyCode.ToString(); }
                List<ABM6_Item.Keyword> KWList = new List<ABM6_Item.Keyword>();
                KWList = Program.ObjKeywordDL.FillList(51L);
                List<Weldano.AmisysItem> StoreItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < KWList.Count; i++)
                {
                    StoreItems.Add(new Weldano.AmisysItem(KWList[i].KeyValue__Z_KeyValue, (long)KWList[i].GrpNo__Z_GrpNo));
                }
                objFrm.Myitems = StoreItems;
                objFrm.X_Axis = this.gbWork.Location.X + 380; objFrm.Y_Axis = this.gbWork.Location.Y + 160;
                objFrm.W_Width = 250; objFrm.H_Height = 300;
                objFrm.ShowDialog();
                Weldano.AmisysItem SelItm = objFrm.SelItem;
                txtColour.Text = SelItm.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the tax type list from the TaxType records of Program.MyCmp2, pairing each
        /// type's text with its Id. The first entry is then chosen through Text. When
        /// cmbtaxtype_SelectedIndexChanged is raised, it starts the chain that refills the invoice
        /// types.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {
                ABM6_Account.Defination.TaxType oToT = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                cmbtaxtype.Items.Clear();
                List<ABM6_Account.Defination.TaxType> TaxType = new List<ABM6_Account.Defination.TaxType>();
                TaxType = oToT.ReadAllTaxType();
                // With no tax types, the list stays empty and nothing is selected.
                if (TaxType.Count > 0)
                {
                    for (int i = 0; i < TaxType.Count; i++)
                    {
                        cmbtaxtype.Items.Add(new Weldano.AmisysItem(TaxType[i].TaxType__z_taxtype.ToString(), TaxType[i].Id__Z_Id));
                    }
                    if (cmbtaxtype.Items.Count > 0)
                    {
                        this.cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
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
        /// <summary>
        /// Loads the invoice types that belong to the selected tax type's id. If no tax type is
        /// selected, reading Value throws and the catch reports it.
        /// </summary>
        public void Fill_CmbInvType()
        {
            try
            {
                int intId = int.Parse(((Weldano.AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ABM6_Account.Defination.InvoiceType oGol = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                List<ABM6_Account.Defination.InvoiceType> Gol = new List<ABM6_Account.Defination.InvoiceType>();
                cmbInvType.Items.Clear();
                Gol = oGol.Read(Convert.ToInt64(intId));
                if (Gol.Count > 0)
                {
                    for (int i = 0; i < Gol.Count; i++)
                    {
                        cmbInvType.Items.Add(new Weldano.AmisysItem(Gol[i].InvType__Z_InvType.ToString(), Gol[i].Id__Z_Id));
                    }
                    if (cmbInvType.Items.Count > 0)
                    {
                        this.cmbInvType.Text = cmbInvType.Items[0].ToString();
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

        /// <summary>
        /// Each tax type change refills the invoice types, and through
        /// cmbInvType_SelectedIndexChanged, the ledgers.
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
        /// Both ids are taken from the items' Value and handed to fill_comboSales.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int SalesId1 = int.Parse(((Weldano.AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                int SalesId2 = int.Parse(((Weldano.AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                fill_comboSales(SalesId1, SalesId2);
            }
             catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists the accounts of the purchase group (Program.oGlobal.GrpPurchase, passed as text)
        /// that match both ids. Each item carries the account id plus its tax type id and tax
        /// percent, which cmbsales_SelectedIndexChanged reads back.
        /// </summary>
        public void fill_comboSales(long SalesId1, int SalesId2)
        {
            try
            {
                cmbsales.Items.Clear();
                List<ABM6_Account.Account> Gol = new List<ABM6_Account.Account>();
                Gol = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpPurchase.ToString(), SalesId1, SalesId2);
                if (Gol.Count > 0)
                {
                    for (int i = 0; i < Gol.Count; i++)
                    {
                        cmbsales.Items.Add(new Weldano.AmisysItem(Gol[i].Name__AM_AccName.ToString(), Gol[i].Id__AM_AccId, "0", Gol[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", Gol[i].AccDetails.TaxPer__AD_TaxPer));
                    }
                }
                else { cmbsales.Items.Add(new Weldano.AmisysItem("---", 0)); }
                // When no account matches, a single "---" item with id 0 is added. The list is
                // therefore never empty here, and Items[0] always exists.
                if (cmbsales.Items.Count > 0)
                {
                    this.cmbsales.Text = cmbsales.Items[0].ToString();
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
        /// Lists the first tax accounts for the given tax type, rate and VAT filter. It preselects
        /// the one whose id equals the chosen ledger's id.
        /// </summary>
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {
            try
            {
                cmbTax1.Items.Clear();
                int SelLedgId = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
                long SelectLedgId = Convert.ToInt64(SelLedgId.ToString());
                // Pos stays 0 when no id matches, so the first entry is chosen. With several
                // matches the last one wins, because the loop keeps going. For example, a ledger
                // id found at index 3 gives Pos 3.
                int Pos = 0;
                List<ABM6_Account.Account> objSO = new List<ABM6_Account.Account>();
                objSO = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);
                // With no accounts, a "---" item with id 0 is added and selected.
                if (objSO.Count > 0)
                {
                    for (int i = 0; i < objSO.Count; i++)
                    {
                        if (SelectLedgId == objSO[i].Id__AM_AccId)
                        {
                            Pos = i;
                        }
                        cmbTax1.Items.Add(new Weldano.AmisysItem(objSO[i].Name__AM_AccName.ToString(), objSO[i].Id__AM_AccId, "0", objSO[i].AccDetails.TaxPer__AD_TaxPer));
                    }
                    if (cmbTax1.Items.Count > 0) { this.cmbTax1.Text = cmbTax1.Items[Pos].ToString(); }
                }
                else { cmbTax1.Items.Add(new Weldano.AmisysItem("---", 0)); this.cmbTax1.Text = cmbTax1.Items[0].ToString(); }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the second tax list. TaxTypeId here is the Value of the selected first tax item,
        /// passed by cmbTax1_SelectedIndexChanged, which always sends VatType "I".
        /// </summary>
        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            try
            {
                cmbTax2.Items.Clear();
                int SelLedgId = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
                long SelectLedgId = Convert.ToInt64(SelLedgId.ToString());
                int Pos = 0;
                List<ABM6_Account.Account> objFO = new List<ABM6_Account.Account>();
                objFO = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);
                // A zero id, as from the "---" placeholder, gives only the "---" item, and so does
                // any tax type text other than "VAT". For "VAT" with no accounts, the list is left
                // empty and nothing is selected.
                if (TaxTypeId > 0)
                {
                    if (cmbtaxtype.Text == "VAT")
                    {
                        if (objFO.Count > 0)
                        {
                            for (int i = 0; i < objFO.Count; i++)
                            {
                                // Same preselection rule as Fill_CmbTax1: the last account whose
                                // id equals the ledger id is chosen, otherwise the first.
                                if (SelectLedgId == objFO[i].Id__AM_AccId)
                                {
                                    Pos = i;
                                }
                                cmbTax2.Items.Add(new Weldano.AmisysItem(objFO[i].Name__AM_AccName.ToString(), objFO[i].Id__AM_AccId, "", objFO[i].AccDetails.TaxPer__AD_TaxPer));
                            }

                        }
                        if (cmbTax2.Items.Count > 0) { this.cmbTax2.Text = cmbTax2.Items[Pos].ToString(); }
                    }
                    else { cmbTax2.Items.Add(new Weldano.AmisysItem("---", 0)); this.cmbTax2.Text = cmbTax2.Items[0].ToString(); }
                }
                else { cmbTax2.Items.Add(new Weldano.AmisysItem("---", 0)); this.cmbTax2.Text = cmbTax2.Items[0].ToString(); }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Refills the second tax list for the chosen first tax account. It then writes that
        /// account's name and Value2 into columns 3 and 34 of the row 14 from the end; for example,
        /// with 20 rows that is row index 6. With fewer than 14 rows the index is negative, and the
        /// catch reports the error.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int TaxId = int.Parse(((Weldano.AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                string strvatcst = "I";
                Fill_CmbTax2(TaxId, strvatcst);
                if (this.cmbTax1.Text != null)
                {
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value
                        = ((Weldano.AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    dataGridView1[34,
                                  dataGridView1.Rows.Count - 14].Value
                        = ((Weldano.AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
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
        /// Writes the second tax choice into row 13 from the end, the row just below the first tax
        /// row. For example, with 20 rows that is row index 7.
        /// </summary>
        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.cmbTax2.Text != null)
                {
                    dataGridView1[3, dataGridView1.Rows.Count - 13].Value
                        = ((Weldano.AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                    dataGridView1[34,
                                  dataGridView1.Rows.Count - 13].Value
                        = ((Weldano.AmisysItem)cmbTax2.SelectedItem).Value2.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The key checks are handed to KeyPressValidation, which takes the text box by
                // ref.
                KeyPressValidation(ref this.txtMeterQty, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the selected customer, item, supplier and agent ids in Program.oGlobal. It then
        /// stores a new form instance in Program.frmZPurchaseNew, so later use of that field gets
        /// fresh controls instead of this closed form.
        /// </summary>
        private void frmPurchaseNewVAT_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZPurchaseNew = new frmPurchaseNewVAT();
        }

        /// <summary>
        /// When focus enters the customer picker, Program.FormTypeFlag is set to "S". The item
        /// picker sets "I", and the ledger list sets "A" and also points Program.GrpFocusId at
        /// Program.oGlobal.GrpSales.
        /// </summary>
        private void alstCustomer_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "S";
        }

        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }

        private void cmbsales_Enter(object sender, EventArgs e)
        {
            Program.GrpFocusId = Program.oGlobal.GrpSales;
            Program.FormTypeFlag = "A";
        }
    }
}

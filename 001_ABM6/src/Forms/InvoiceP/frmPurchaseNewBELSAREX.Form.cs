/*
 * Drives a purchase-invoice entry screen through a chain of combo boxes. Picking a tax type fills
 * the invoice types; an invoice type fills the purchase accounts; a purchase account sets the
 * invoice prefix and number and fills the first tax combo; the first tax combo fills the second.
 * Each tax combo writes its account name and a rate into a fixed row near the end of the grid.
 * Fill_DirectData_FromChallan copies a challan's header and item lines into the fields and the
 * grid, and keyword pickers fill the delivery place and colour. Every handler that does work,
 * apart from the close handler, shows and logs its own exceptions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;
using ABM6_Item;
using ABM6_Utilites;
using ABM6_Challan;
using ABM6_Invoice;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewBELSAREX : Form
    {
        #region  ALL EVENTS

        /// <summary>
        /// Runs when a purchase account is chosen. The account's detail supplies the invoice
        /// prefix, the prefix gives the next invoice number, and that number gives the formatted
        /// invoice number. The item's Value2 and Value3 are then passed on to fill the first tax
        /// combo.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int SalesId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ABM6_Account.AccountDetail ReadSal = new ABM6_Account.AccountDetail();
                ReadSal = ObjPurchaseDL.Read(SalesId);
                txtPrefix.Text = ReadSal.ContactPerson1__AD_CtPerson1; ;
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(txtPrefix.Text));
                int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvNo);
                string VatType;
                int SaleId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value2.ToString());
                double Per = ((AmisysItem)cmbsales.SelectedItem).Value3;
                // Only an exact "VAT" tax type gives VatType "I"; any other text, including an
                // empty one, gives "-".
                if (cmbtaxtype.Text == "VAT")
                    VatType = "I";
                else
                    VatType = "-";
                Fill_CmbTax1(SaleId, Per, VatType);
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". It is shown to the user and also written to the shared exception log;
                // every other catch block in this form does the same.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Any key pressed in the field opens a modal list of keyword group 11. After the dialog
        /// closes, the chosen item's text replaces the field's text.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                ABM_6.MDI.frmList ObjfrmList = new ABM_6.MDI.frmList();
                ObjfrmList.strKeyCode = "DeliveryAt";
                ObjfrmList.intKeyNo = 11;
                // A KeyValue of 65–90 is a letter key A–Z, so its key name is passed as the list's
                // starting text; any other key opens the list without starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    ObjfrmList.InputText = e.KeyCode.ToString();

                List<ABM6_Item.Keyword> objregionlist = new List<ABM6_Item.Keyword>();
                objregionlist = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> Region = new List<AmisysItem>();
                for (int i = 0; i < objregionlist.Count; i++)
                    Region.Add(new AmisysItem(objregionlist[i].KeyValue__Z_KeyValue, (long)objregionlist[i].GrpNo__Z_GrpNo));
                ObjfrmList.Myitems = Region;
                // The popup is placed relative to the gbWork group box and not to the text box, so
                // moving the group box moves the popup with it.
                ObjfrmList.X_Axis = gbWork.Location.X + 650;
                ObjfrmList.Y_Axis = gbWork.Location.Y + 40;
                ObjfrmList.W_Width = 320;
                ObjfrmList.H_Height = 350;
                ObjfrmList.ShowDialog();
                // SelItem is read before Dispose, because the dialog object is not used after it
                // is disposed.
                SelItem = ObjfrmList.SelItem;
                ObjfrmList.Dispose();
                txtDeliveryAt.Text = SelItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Every change to the pieces text resets the unit combo to its first entry. An empty item
        /// list throws here, and the catch reports it.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            try
            {
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Keeps the challan and LR dates equal to the invoice date whenever the invoice date
        /// changes. Code that needs different challan or LR dates must set them after setting
        /// dtpDate.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Accepts only the digits '0'–'9' (48–57) and backspace (8). Every other character,
        /// including '.' and '-', is marked handled and dropped.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 08))
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Decides which key filter the grid's editing control uses for the current cell.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell CurCell = dataGridView1.CurrentCell;
                int TotalRows = dataGridView1.Rows.Count;
                int colNo = CurCell.ColumnIndex;
                int rowNo = CurCell.RowIndex;
                // Both filters are removed first. Editing controls are reused between cells, so
                // without this the handlers would pile up and each key would pass through several
                // filters.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                // A filter is attached only when the cell is in column 34, in the last row, or in
                // a row whose column 10 is not "I". Rows loaded from a challan carry "I" in column
                // 10.
                if (colNo == 34 || rowNo == TotalRows - 1 || dataGridView1[10, rowNo].Value.ToString() != "I")
                {
                    // Both KeyPress handlers are detached above each time an editing control is
                    // shown, so only the one for the current column stays attached.
                    if (colNo == 3)
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    else if (colNo == 34)
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the challans for Id into the form: the header fields come from the first challan,
        /// and the challan and bale numbers of all of them are joined. Item lines are then inserted
        /// into the grid one row each, and the total is taken from the challan's bill amount.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.PChallan> ObjChallanList = new List<ABM6_Challan.Defination.PChallan>();
                ABM6_Challan.Defination.PChallan ObjChallan = new ABM6_Challan.Defination.PChallan();
                // Reads the "custmoreFlag" key of the "SalesInvoiceNew" section from the company
                // INI file, defaulting to "F". Only the exact value "T" locks the customer picker.
                string cutflag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (cutflag == "T")
                    alstCustomer.Enabled = false;
                else
                    alstCustomer.Enabled = true;

                ObjChallanList = ObjChallanPDL.Read_ChallanForInvoice(Id);
                // The header comes from the first challan only. An empty result throws here, the
                // catch reports it, and none of the fields are filled.
                ObjChallan = ObjChallanList[0];

                string strchallanno = "", strbaleno = "";
                // Each reference and bale number is followed by a comma. For example, two challans
                // with references 101 and 102 build "101,102,".
                for (int i = 0; i < ObjChallanList.Count; i++)
                {
                    strchallanno = strchallanno + ObjChallanList[i].CustRefNo__IM_CustRefNo + ",";
                    strbaleno = strbaleno + ObjChallanList[i].BaleNo__IM_BaleNo + ",";
                }
                // Removes the final comma, so "101,102," becomes "101,102". The length check
                // leaves an empty string as it is.
                if (strchallanno.Length > 0) strchallanno = strchallanno.Substring(0, strchallanno.Length - 1);
                if (strbaleno.Length > 0) strbaleno = strbaleno.Substring(0, strbaleno.Length - 1);

                txtChallanNo.Text = strchallanno;
                txtBaleNo.Text = strbaleno.ToString();

                alstCustomer.SelId = int.Parse(ObjChallan.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan.CustName.ToString();
                txtLrNo.Text = ObjChallan.LRNo__IM_LRNo.ToString();
                // dtpDate is set first, and its ValueChanged copies the date into the challan and
                // LR pickers. The next two lines then overwrite those copies with the challan's
                // own dates, so this order must be kept.
                dtpDate.Value = ObjChallan.Date__IM_Date;
                dtpChallanDate.Value = ObjChallan.Date__IM_Date;
                dtpLrDate.Value = ObjChallan.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan.AgentName.ToString();
                alstHaste.SelId = ObjChallan.HasteId__IM_HasteId;
                alstHaste.SelText = ObjChallan.HasteName;
                txtTransport.Text = ObjChallan.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjChallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjChallan.Remarks1__IM_Remarks1;

                ItemGroup ObjIG = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                // Holds the challan's item lines. Each grid row's item group is looked up from the
                // item master by the line's item id.
                List<PChallanTransaction> ObjPChallanTrans = new List<PChallanTransaction>();

                int DiaScience;

                ObjPChallanTrans = ObjChallanPDL.Read_Transaction_Data_ForInvoice(strChallanId);
                // Rows are inserted at I + 1, which leaves row 0 above the loaded lines. Column 0
                // numbers the lines from 1, so three lines become rows 1–3 with serials 1, 2 and
                // 3.
                for (int I = 0; I < ObjPChallanTrans.Count; I++)
                {
                    dataGridView1.Rows.Insert(I + 1, 1);
                    dataGridView1[0, I + 1].Value = I + 1;
                    DiaScience = Convert.ToInt32(ObjPChallanTrans[I].ItemId__IT_ItemId.ToString());
                    ObjItem = Program.ObjItemDL.ReadItem(DiaScience);
                    int grpno = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                    // Every loaded row takes the customer id just set on the picker, not a value
                    // from the line itself.
                    dataGridView1[1, I + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, I + 1].Value = grpno;
                    dataGridView1[3, I + 1].Value = ObjItem.GroupName;
                    dataGridView1[4, I + 1].Value = ObjPChallanTrans[I].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, I + 1].Value = ObjPChallanTrans[I].ItemName.ToString();
                    // Column 10 is set to "I", which is the marker
                    // dataGridView1_EditingControlShowing checks when it picks a key filter.
                    dataGridView1[10, I + 1].Value = ("I");
                    dataGridView1[6, I + 1].Value = ObjPChallanTrans[I].Desc1__IT_Desc1;
                    dataGridView1[7, I + 1].Value = ObjPChallanTrans[I].Desc2__IT_Desc2;
                    dataGridView1[11, I + 1].Value = (ObjPChallanTrans[I].Desc1__IT_Desc1);
                    dataGridView1[23, I + 1].Value = ObjPChallanTrans[I].Desc3__IT_Desc3;
                    dataGridView1[24, I + 1].Value = ObjPChallanTrans[I].Desc4__IT_Desc4;
                    dataGridView1[31, I + 1].Value = ObjPChallanTrans[I].RateType__IT_RateType.ToString();

                    dataGridView1[22, I + 1].Value = ObjPChallanTrans[I].Remark2__IT_Remark2.ToString();
                    dataGridView1[23, I + 1].Value = ObjPChallanTrans[I].Desc3__IT_Desc3.ToString();
                    dataGridView1[24, I + 1].Value = ObjPChallanTrans[I].Desc4__IT_Desc4.ToString();
                    dataGridView1[33, I + 1].Value = Convert.ToDouble(ObjPChallanTrans[I].Pcs__IT_Pcs.ToString());
                    // Columns 28 and 29 keep the challan's pieces and metres as doubles, apart
                    // from the quantity columns further right.
                    dataGridView1[28, I + 1].Value = Convert.ToDouble(ObjPChallanTrans[I].Pcs__IT_Pcs.ToString());//PO Pcs
                    dataGridView1[29, I + 1].Value = Convert.ToDouble(ObjPChallanTrans[I].Mtrs__IT_Mtrs.ToString());//PO Mtrs
                    if (ObjPChallanTrans[I].RateType__IT_RateType == "M")
                        dataGridView1[32, I + 1].Value = Convert.ToDouble(ObjPChallanTrans[I].Mtrs__IT_Mtrs.ToString());   //StockQty
                    else
                        dataGridView1[32, I + 1].Value = Convert.ToDouble(ObjPChallanTrans[I].Pcs__IT_Pcs.ToString());   //StockQty

                    dataGridView1[32, I + 1].Value = ObjPChallanTrans[I].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, I + 1].Value = ObjPChallanTrans[I].Pcs__IT_Pcs.ToString();
                    // Rate and subtotal go into columns 34 and 35 as strings. Column 34 is the
                    // column that gets the digit filter while being edited.
                    dataGridView1[34, I + 1].Value = ObjPChallanTrans[I].Rate__IT_Rate.ToString();
                    dataGridView1[35, I + 1].Value = ObjPChallanTrans[I].SubTotal__IT_SubTotal.ToString();
                }
                txtTotal.Text = ObjChallan.BillAmt__IM_BillAmt.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same filter as the invoice-number box: digits 0–9 and backspace pass, and all other
        /// characters are dropped.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 08))
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Works like the delivery-place picker, but uses keyword group 51 and a smaller popup
        /// placed further down and to the left within gbWork.
        /// </summary>
        private void txtColour_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                ABM_6.MDI.frmList ObjfrmList = new ABM_6.MDI.frmList();
                ObjfrmList.strKeyCode = "Colour";
                ObjfrmList.intKeyNo = 51;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    ObjfrmList.InputText = e.KeyCode.ToString();

                List<ABM6_Item.Keyword> objregionlist = new List<ABM6_Item.Keyword>();
                objregionlist = Program.ObjKeywordDL.FillList(51);
                List<AmisysItem> Region = new List<AmisysItem>();
                for (int i = 0; i < objregionlist.Count; i++)
                    Region.Add(new AmisysItem(objregionlist[i].KeyValue__Z_KeyValue, (long)objregionlist[i].GrpNo__Z_GrpNo));
                ObjfrmList.Myitems = Region;
                ObjfrmList.X_Axis = gbWork.Location.X + 380;
                ObjfrmList.Y_Axis = gbWork.Location.Y+160;
                ObjfrmList.W_Width = 250;
                ObjfrmList.H_Height = 300;
                ObjfrmList.ShowDialog();
                SelItem = ObjfrmList.SelItem;
                ObjfrmList.Dispose();
                txtColour.Text = SelItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the tax-type combo from all stored tax types. Each item carries the type's name
        /// and its id, and the first item is selected.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {
                ABM6_Account.Defination.TaxType ObjTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                cmbtaxtype.Items.Clear();
                List<ABM6_Account.Defination.TaxType> ObjList = new List<ABM6_Account.Defination.TaxType>();
                ObjList = ObjTaxType.ReadAllTaxType();
                if (ObjList.Count > 0)
                {

                    for (int i = 0; i < ObjList.Count; i++)
                    {
                        cmbtaxtype.Items.Add(new AmisysItem(ObjList[i].TaxType__z_taxtype.ToString(), (long)ObjList[i].Id__Z_Id));
                    }

                    if (cmbtaxtype.Items.Count > 0)
                    {
                        // Setting Text to the first item selects it. That raises
                        // cmbtaxtype_SelectedIndexChanged, which starts the combo chain. If the
                        // list is empty, the combo is left cleared.
                        cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lists the invoice types that belong to the selected tax type's id and selects the first
        /// one. The cast throws if the tax-type combo has no selection.
        /// </summary>
        public void Fill_CmbInvType()
        {
            try
            {

                int TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ABM6_Account.Defination.InvoiceType ObjInvoiceType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                List<ABM6_Account.Defination.InvoiceType> ObjList = new List<ABM6_Account.Defination.InvoiceType>();
                cmbInvType.Items.Clear();
                ObjList = ObjInvoiceType.Read(TaxTypeId);
                if (ObjList.Count > 0)
                {
                    for (int i = 0; i < ObjList.Count; i++)
                    {
                        cmbInvType.Items.Add(new AmisysItem(ObjList[i].InvType__Z_InvType.ToString(), (long)ObjList[i].Id__Z_Id));
                    }

                    if (cmbInvType.Items.Count > 0)
                    {
                        cmbInvType.Text = cmbInvType.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_CmbInvType();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Both ids are read from the current selections. fill_comboSales receives the tax
                // type id as SalesId1 and the invoice type id as SalesId2.
                int TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                int Id = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                fill_comboSales(TaxTypeId, Id);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lists accounts of the purchase group, filtered by the two ids. Each item carries the
        /// account's name, id, tax type id and tax percentage, and the first item is selected.
        /// </summary>
        public void fill_comboSales(long SalesId1, int SalesId2)
        {
            try
            {
                cmbsales.Items.Clear();
                List<ABM6_Account.Account> objlst = new List<ABM6_Account.Account>();
                objlst = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpPurchase.ToString(), SalesId1, SalesId2);

                if (objlst.Count > 0)
                {
                    for (int i = 0; i < objlst.Count; i++)
                    {
                        cmbsales.Items.Add(new AmisysItem(objlst[i].Name__AM_AccName.ToString(), objlst[i].Id__AM_AccId, "0", objlst[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", objlst[i].AccDetails.TaxPer__AD_TaxPer));
                    }
                }
                else { cmbsales.Items.Add(new AmisysItem("---", 0)); }
                if (cmbsales.Items.Count > 0)
                {
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lists the tax accounts that match the tax type, percentage and VatType. It preselects
        /// the entry whose id equals the selected purchase account's id.
        /// </summary>
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {
            try
            {
                cmbTax1.Items.Clear();
                int AccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                Int64 SalesId = Convert.ToInt64(AccId.ToString());
                // Stays 0 when no id matches, so the first entry is chosen. If several entries
                // match, the last one wins because the loop does not stop early.
                int SelectedIndex = 0;
                List<ABM6_Account.Account> ObjAccountList = new List<ABM6_Account.Account>();
                ObjAccountList = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);
                if (ObjAccountList.Count > 0)
                {
                    for (int i = 0; i < ObjAccountList.Count; i++)
                    {
                        // For example, with entries whose ids are 7, 12 and 30 and a purchase
                        // account id of 12, SelectedIndex becomes 1 and the second entry is shown.
                        if (SalesId == ObjAccountList[i].Id__AM_AccId)
                            SelectedIndex = i;
                        cmbTax1.Items.Add(new AmisysItem(ObjAccountList[i].Name__AM_AccName.ToString(), ObjAccountList[i].Id__AM_AccId, "0", ObjAccountList[i].AccDetails.TaxPer__AD_TaxPer));
                    }
                    if (cmbTax1.Items.Count > 0)
                    {
                        cmbTax1.Text = cmbTax1.Items[SelectedIndex].ToString();
                    }
                }
                else
                {
                    // An empty result still leaves one "---" entry with value 0 selected, so
                    // cmbTax1_SelectedIndexChanged always finds a selected item.
                    cmbTax1.Items.Add(new AmisysItem("---", 0));
                    cmbTax1.Text = cmbTax1.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the second tax combo. The list is used only when TaxTypeId is positive and the tax
        /// type text is exactly "VAT"; every other case gets a single "---" entry with value 0.
        /// </summary>
        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            try
            {
                cmbTax2.Items.Clear();
                int AccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                Int64 SalesId = Convert.ToInt64(AccId.ToString());
                int SelectedIndex = 0;
                List<ABM6_Account.Account> ObjAccountList = new List<ABM6_Account.Account>();
                // The list is read before the checks below, even in the cases where the "---"
                // entry is used instead.
                ObjAccountList = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);
                if (TaxTypeId > 0)
                {
                    if (cmbtaxtype.Text == "VAT")
                    {

                        if (ObjAccountList.Count > 0)
                        {
                            for (int i = 0; i < ObjAccountList.Count; i++)
                            {
                                if (SalesId == ObjAccountList[i].Id__AM_AccId)
                                    SelectedIndex = i;
                                cmbTax2.Items.Add(new AmisysItem(ObjAccountList[i].Name__AM_AccName.ToString(), ObjAccountList[i].Id__AM_AccId, "", ObjAccountList[i].AccDetails.TaxPer__AD_TaxPer));
                            }
                        }
                        // When the type is "VAT" but the list is empty, no items are added and the
                        // combo stays empty with no selection.
                        if (cmbTax2.Items.Count > 0)
                        {
                            cmbTax2.Text = cmbTax2.Items[SelectedIndex].ToString();
                        }
                    }
                    else
                    {
                        cmbTax2.Items.Add(new AmisysItem("---", 0));
                        cmbTax2.Text = cmbTax2.Items[0].ToString();
                    }
                }
                else
                {
                    cmbTax2.Items.Add(new AmisysItem("---", 0));
                    cmbTax2.Text = cmbTax2.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The selected first-tax entry's Value is passed to Fill_CmbTax2 as its TaxTypeId, always
        /// with VatType "I". The entry is then written into the grid.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int TaxTypeId = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                string VatType = "I";

                // Filling cmbTax2 can raise cmbTax2_SelectedIndexChanged, so the second tax row is
                // written before the first one below it.
                Fill_CmbTax2(TaxTypeId, VatType);
                if (cmbTax1.Text != null)
                {
                    // The first tax row sits 14 rows above the grid's end. With 40 rows, column 3
                    // of row 26 gets the account name and column 34 gets Value2.
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                    // The second tax row sits 13 rows above the grid's end, directly below the
                    // first tax row. With 40 rows it is row 27.
                    dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Value2.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Checks each key through KeyPressValidation, which receives the meter box by
                // reference.
                KeyPressValidation(ref txtMeterQty, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion  END OF ALL EVENTS

        /// <summary>
        /// Clears the global customer, item, supplier and agent selections. Program.frmZPurchaseNew
        /// is then replaced with a new instance, so later code that uses it gets an unopened form
        /// instead of the closed one.
        /// </summary>
        private void frmPurchaseNewBELSAREX_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZPurchaseNew = new frmPurchaseNewBELSAREX();
        }

        private void gbWork_Enter(object sender, EventArgs e)
        {

        }
    }
}

/*
 * Event handlers and fill routines for a purchase invoice form. They chain the tax type, invoice
 * type, purchase account and two tax account combos, open keyword pick lists, restrict typed keys,
 * turn a barcode into an item and rate, and load a challan's header and lines into dataGridView1.
 * Selecting a tax type refills invoice types, whose selection refills the purchase accounts in
 * cmbsales. Choosing an account reads its prefix and next invoice number and refills cmbTax1,
 * whose selection refills cmbTax2 and writes both tax accounts into rows at fixed distances from
 * the bottom of the grid. Most handlers catch any exception, show it in a message box and write it
 * to the exception log under the form and method name.
 */
using System;
using ClassLibrary1;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Item;
using ABM_6.MDI;
using Weldano;
using ABM6_Account;
using ABM6_Account.Defination;
using ABM6_Invoice.Defination;
using System.Data;
using System.Reflection;
using ABM6_Challan.Defination;
using ABM6_Challan;
using ABM6_Invoice.DataLayer;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseZALDANONew : Form
    {
        /// <summary>
        /// Runs when a purchase account is chosen. It reads that account's details, uses the
        /// ContactPerson1 field as the invoice prefix, gets the next number for that prefix and the
        /// formatted invoice number, then refills cmbTax1 using the account's tax type and
        /// percentage.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Value is the account id that fill_comboSales stored in each item. The "---"
                // placeholder carries 0, so account 0 is read when no accounts matched.
                int Sales = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                AccountDetail ObjAccountDetail = new AccountDetail();

                ObjAccountDetail = ObjPurchaseDL.Read(Sales);
                txtPrefix.Text = ObjAccountDetail.ContactPerson1__AD_CtPerson1;

                string strPrefix = txtPrefix.Text;
                // The number comes back as text and is parsed again as an int. A non-numeric
                // result throws here, and the catch reports it before txtInvoiceNo or the tax
                // combo change.
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(strPrefix));
                int lngInvNo = Convert.ToInt32(txtInvNo.Text.ToString());

                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(lngInvNo);

                string strVatType = "-";
                // Value2 and Value3 of the selected item are used as the tax type id and tax
                // percentage that filter the accounts listed in cmbTax1.
                int lngTaxId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value2.ToString());
                double lngPer = ((AmisysItem)cmbsales.SelectedItem).Value3;
                // Only an exact combo text of "VAT" gives the "I" VAT type; any other tax type
                // text keeps "-".
                if (cmbtaxtype.Text == "VAT")
                {
                    strVatType = "I";
                }
                else
                {
                    strVatType = "-";
                }

                Fill_CmbTax1(lngTaxId, lngPer, strVatType);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : "
                   + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the Delivery At box opens a pick list of keyword group 11 near the
        /// work group box, then copies the chosen entry's text into the box.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem Temp;
                frmList frm = new frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;
                // Key values 65 to 90 are the letter keys A to Z; only these seed the list's
                // search text with the pressed letter.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> Keyword = new List<ABM6_Item.Keyword>();
                Keyword = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> array = new List<AmisysItem>();
                // Each keyword becomes a list item holding its value as text and its group number
                // as the item value.
                for (int i = 0; i < Keyword.Count; i++)
                {
                    array.Add(new AmisysItem(Keyword[i].KeyValue__Z_KeyValue, Keyword[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = array;
                frm.X_Axis = gbWork.Location.X + 650;
                frm.Y_Axis = gbWork.Location.Y + 40;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                // SelItem is read after the modal dialog closes. If it is null, Temp.Text throws
                // and the catch block shows and logs the error.
                Temp = frm.SelItem;
                txtDeliveryAt.Text = Temp.Text;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : "
                   + exp.Source;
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
        /// Any edit to the pieces box resets the unit combo to its first entry. If that combo has
        /// no items, Items[0] throws and the error is reported.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            try
            {
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : "
                   + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps the challan date and LR date equal to the invoice date.
        /// Fill_DirectData_FromChallan sets dtpDate first and then sets these two itself, so its
        /// loaded LR date is not replaced by this copy.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : "
                   + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Accepts only the digits 0 to 9 (character codes 48 to 57) and backspace (code 8). Every
        /// other typed character is discarded by marking the event handled.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : "
                   + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The grid reuses its editing control, so both key filters are removed before one is
        /// attached. Otherwise handlers from earlier cells would pile up on the same control.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell Cell = dataGridView1.CurrentCell;
                int intMaxRow = dataGridView1.Rows.Count;

                int intCol = Cell.ColumnIndex;
                int intRow = Cell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // A filter is attached when editing column 34, when on the last row, or when
                // column 10 is not "I". Column 3 then accepts any key, and column 34 uses the
                // invoice digit check. Rows marked "I" in column 10 get no filter in column 3
                // unless they are the last row. An empty column 10 cell makes ToString throw, and
                // the catch reports it.
                if (intCol == 34 || intRow == intMaxRow - 1 || dataGridView1[10, intRow].Value.ToString() != "I")
                {
                    if (intCol == 3)
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    else if (intCol == 34)
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : "
                  + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Loads a challan into the form. Header fields come from the first challan record, challan
        /// and bale numbers are joined from every record, and one grid row is added for each
        /// transaction line.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<PChallan> lstInvChallan = new List<PChallan>();
                PChallan ssChallan = new PChallan();
                // The custmoreFlag key in the SalesInvoiceNew section of the company INI file
                // defaults to "F". Only "T" locks the customer picker.
                string EmblockedCustmore = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (EmblockedCustmore == "T")
                    this.alstCustomer.Enabled = false;
                else
                    this.alstCustomer.Enabled = true;
                // The first returned record supplies the header values. An empty list makes
                // lstInvChallan[0] throw, so nothing on the form changes and the error is logged.
                lstInvChallan = ObjChallanPDL.Read_ChallanForInvoice(Id);
                ssChallan = lstInvChallan[0];
                string strChallanNo = "";
                string strBaleNos = "";
                // Customer reference and bale numbers are joined with commas, and the trailing
                // comma is cut. For example, references 12 and 15 give "12,15", and a single
                // record gives just its value.
                for (var i = 0; i < lstInvChallan.Count; i++)
                {
                    strChallanNo = strChallanNo + lstInvChallan[i].CustRefNo__IM_CustRefNo + ",";
                    strBaleNos = strBaleNos + lstInvChallan[i].BaleNo__IM_BaleNo + ",";
                }
                if (strChallanNo.Length > 0)
                    strChallanNo = strChallanNo.Substring(0, strChallanNo.Length - 1);
                if (strBaleNos.Length > 0)
                    strBaleNos = strBaleNos.Substring(0, strBaleNos.Length - 1);
                txtChallanNo.Text = strChallanNo;
                txtBaleNo.Text = strBaleNos.ToString();

                // The customer, agent and haste pickers are set by id and display text together,
                // straight from the challan header.
                alstCustomer.SelId = int.Parse(ssChallan.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ssChallan.CustName.ToString();

                txtLrNo.Text = ssChallan.LRNo__IM_LRNo.ToString();
                dtpDate.Value = ssChallan.Date__IM_Date;
                dtpChallanDate.Value = ssChallan.Date__IM_Date;
                dtpLrDate.Value = ssChallan.LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(ssChallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ssChallan.AgentName.ToString();

                alstHaste.SelId = ssChallan.HasteId__IM_HasteId;
                alstHaste.SelText = ssChallan.HasteName;

                txtTransport.Text = ssChallan.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ssChallan.DeliveryAt__IM_DeliveryAt.ToString();

                txtRemarks.Text = ssChallan.Remarks1__IM_Remarks1;

                ItemGroup objItemGroup = new ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                
                List<PChallanTransaction> lstInvChallanTran = new List<PChallanTransaction>();
                // Transaction lines are read with the strChallanId field rather than the Id
                // parameter, so that field must already hold the challan being loaded.
                lstInvChallanTran = ObjChallanPDL.Read_Transaction_Data_ForInvoice(strChallanId);

                for (int i = 0; i < lstInvChallanTran.Count; i++)
                {
                    // Rows are inserted from index 1 onward, keeping row 0 above them. Column 0
                    // gets a serial number starting at 1.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;

                    //ItemId
                    int ItmId = Convert.ToInt32(lstInvChallanTran[i].ItemId__IT_ItemId.ToString());
                    // Each line's item is read again to get its group number and group name for
                    // columns 2 and 3.
                    objItem = Program.ObjItemDL.ReadItem(ItmId);
                    int GrpNo = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());

                    // Column 1 holds the customer id chosen from the header, not a value from the
                    // transaction line.
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, i + 1].Value = GrpNo;
                    dataGridView1[3, i + 1].Value = objItem.GroupName;
                    dataGridView1[4, i + 1].Value = lstInvChallanTran[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstInvChallanTran[i].ItemName.ToString();

                    dataGridView1[9, i + 1].Value = lstInvChallanTran[i].Extra4__IT_Extra4;
                    // Column 10 is set to "I" for every loaded row, which is the value
                    // dataGridView1_EditingControlShowing checks before attaching key filters.
                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[6, i + 1].Value = lstInvChallanTran[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = lstInvChallanTran[i].Desc2__IT_Desc2;

                    dataGridView1[11, i + 1].Value = lstInvChallanTran[i].Desc1__IT_Desc1;

                    dataGridView1[23, i + 1].Value = lstInvChallanTran[i].Desc3__IT_Desc3;
                    dataGridView1[24, i + 1].Value = lstInvChallanTran[i].Desc4__IT_Desc4;


                    dataGridView1[31, i + 1].Value = lstInvChallanTran[i].RateType__IT_RateType.ToString();

                    dataGridView1[22, i + 1].Value = lstInvChallanTran[i].Remark2__IT_Remark2.ToString();
                    dataGridView1[23, i + 1].Value = lstInvChallanTran[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[24, i + 1].Value = lstInvChallanTran[i].Desc4__IT_Desc4.ToString();

                    // Pieces go into columns 28 and 33, and meters into column 29. Columns 32 and
                    // 33 are written again further down, and those later values are the ones that
                    // remain.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstInvChallanTran[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstInvChallanTran[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstInvChallanTran[i].Mtrs__IT_Mtrs.ToString());

                    if (lstInvChallanTran[i].RateType__IT_RateType == "M")
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(lstInvChallanTran[i].Mtrs__IT_Mtrs.ToString());
                    else
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(lstInvChallanTran[i].Pcs__IT_Pcs.ToString());

                    dataGridView1[32, i + 1].Value = lstInvChallanTran[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = lstInvChallanTran[i].Pcs__IT_Pcs.ToString();
                    // Rate and subtotal are copied as text without recalculation. The total box
                    // then takes the challan's bill amount rather than a sum of the grid rows.
                    dataGridView1[34, i + 1].Value = lstInvChallanTran[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstInvChallanTran[i].SubTotal__IT_SubTotal.ToString();
                }

                txtTotal.Text = ssChallan.BillAmt__IM_BillAmt.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : "
                   + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Payment days follow the same rule as the invoice number box: only digits and backspace
        /// are kept.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : "
                   + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same pick-list flow as Delivery At, but it uses keyword group 51, a different position
        /// and size, and fills the colour box.
        /// </summary>
        private void txtColour_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem Temp;
                frmList frm = new frmList();
                frm.strKeyCode = "Colour";
                frm.intKeyNo = 51;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> Keyword = new List<ABM6_Item.Keyword>();
                Keyword = Program.ObjKeywordDL.FillList(51);
                List<AmisysItem> array = new List<AmisysItem>();
                for (int i = 0; i < Keyword.Count; i++)
                {
                    array.Add(new AmisysItem(Keyword[i].KeyValue__Z_KeyValue, Keyword[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = array;
                frm.X_Axis = gbWork.Location.X + 380;
                frm.Y_Axis = gbWork.Location.Y + 160;
                frm.W_Width = 250;
                frm.H_Height = 300;
                frm.ShowDialog();
                Temp = frm.SelItem;
                txtColour.Text = Temp.Text;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : "
                   + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the tax type combo from every tax type, storing each type's name as text and its
        /// id as value. Setting Text to the first item's text selects it, which can raise
        /// cmbtaxtype_SelectedIndexChanged and start the refill chain.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {
                TaxType objTaxType = new TaxType(Program.MyCmp2);

                cmbtaxtype.Items.Clear();
                List<TaxType> lst = new List<TaxType>();
                lst = objTaxType.ReadAllTaxType();
                if (lst.Count > 0)
                {
                    for (var i = 0; i < lst.Count; i++)
                    {
                        cmbtaxtype.Items.Add(new AmisysItem(lst[i].TaxType__z_taxtype.ToString(), lst[i].Id__Z_Id));
                    }
                    if (cmbtaxtype.Items.Count > 0)
                    {
                        cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : "
                   + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists the invoice types for the tax type selected in cmbtaxtype and selects the first
        /// one. With no selected tax type, the cast result is null and reading Value throws. With
        /// no matching types, the combo is left empty and gets no "---" placeholder.
        /// </summary>
        public void Fill_CmbInvType()
        {
            try
            {
                int strItems = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());

                InvoiceType objInvType = new InvoiceType(Program.MyCmp2);
                List<InvoiceType> lst = new List<InvoiceType>();

                cmbInvType.Items.Clear();
                lst = objInvType.Read(strItems);
                if (lst.Count > 0)
                {
                    for (var i = 0; i < lst.Count; i++)
                    {
                        cmbInvType.Items.Add(new AmisysItem(lst[i].InvType__Z_InvType.ToString(), lst[i].Id__Z_Id));
                    }
                    if (cmbInvType.Items.Count > 0)
                    {
                        cmbInvType.Text = cmbInvType.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : "
                   + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changing the tax type rebuilds the invoice types, which in turn rebuilds the purchase
        /// accounts.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_CmbInvType();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : "
                   + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Both the tax type id and the invoice type id narrow the purchase account list built by
        /// fill_comboSales.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int SalesId1 = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                int SalesId2 = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                fill_comboSales(SalesId1, SalesId2);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : "
                   + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads accounts of the purchase group in Program.oGlobal filtered by the two ids. Each
        /// item carries the account id plus the tax type id and tax percentage that
        /// cmbsales_SelectedIndexChanged reads back. With no match, a single "---" item with value
        /// 0 is added, and the first item is selected in either case.
        /// </summary>
        public void fill_comboSales(long SalesId1, int SalesId2)
        {
            try
            {
                cmbsales.Items.Clear();
                List<ABM6_Account.Account> lst = new List<ABM6_Account.Account>();

                lst = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpPurchase.ToString(), SalesId1, SalesId2);

                if (lst.Count > 0)
                {
                    for (var i = 0; i < lst.Count; i++)
                    {
                        cmbsales.Items.Add(new AmisysItem(lst[i].Name__AM_AccName.ToString(), lst[i].Id__AM_AccId, "0", lst[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", lst[i].AccDetails.TaxPer__AD_TaxPer));
                    }
                }
                else
                {
                    cmbsales.Items.Add(new AmisysItem("---", 0));
                }
                if (cmbsales.Items.Count > 0)
                {
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : "
                   + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists the tax accounts that match the tax type, percentage and VAT type, and preselects
        /// the one whose id equals the selected purchase account id, or the first if none match.
        /// For example, if purchase account 7 is the third account returned, indexacc becomes 2. If
        /// the id appears more than once, the last match wins. An empty result gives a "---" item
        /// with value 0.
        /// </summary>
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {
            try
            {
                cmbTax1.Items.Clear();

                // This requires a selected item in cmbsales; with none, the cast result is null
                // and reading Value throws before the list is read.
                int SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                long Id = Convert.ToInt64(SalesAccId.ToString());
                int indexacc = 0;

                List<ABM6_Account.Account> ObjLst = new List<ABM6_Account.Account>();

                ObjLst = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);

                if (ObjLst.Count > 0)
                {
                    for (var i = 0; i < ObjLst.Count; i++)
                    {
                        if (Id == ObjLst[i].Id__AM_AccId)
                        {
                            indexacc = i;
                        }
                        cmbTax1.Items.Add(new AmisysItem(ObjLst[i].Name__AM_AccName.ToString(), ObjLst[i].Id__AM_AccId, "0", ObjLst[i].AccDetails.TaxPer__AD_TaxPer));
                    }
                    if (cmbTax1.Items.Count > 0)
                    {
                        cmbTax1.Text = cmbTax1.Items[indexacc].ToString();
                    }
                }
                else
                {
                    cmbTax1.Items.Add(new AmisysItem("---", 0));
                    cmbTax1.Text = cmbTax1.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : "
                   + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the second tax combo only when TaxTypeId is above 0 and the tax type text is
        /// "VAT"; every other case gives a single "---" item. In the VAT case with an empty result,
        /// the combo stays empty and nothing is selected. The preselection by purchase account id
        /// works the same way as in Fill_CmbTax1.
        /// </summary>
        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            try
            {
                cmbTax2.Items.Clear();

                int SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                long Id = Convert.ToInt64(SalesAccId.ToString());
                int indexacc = 0;

                List<ABM6_Account.Account> ObjLst = new List<ABM6_Account.Account>();

                ObjLst = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);



                // cmbTax1_SelectedIndexChanged passes the chosen cmbTax1 account id here. Its
                // "---" item carries 0, so choosing it always leads to the placeholder.
                if (TaxTypeId > 0)
                {
                    if (cmbtaxtype.Text == "VAT")
                    {
                        if (ObjLst.Count > 0)
                        {
                            for (var i = 0; i < ObjLst.Count; i++)
                            {
                                if (Id == ObjLst[i].Id__AM_AccId)
                                {
                                    indexacc = i;
                                }
                                cmbTax2.Items.Add(new AmisysItem(ObjLst[i].Name__AM_AccName.ToString(), ObjLst[i].Id__AM_AccId, "", ObjLst[i].AccDetails.TaxPer__AD_TaxPer));
                            }
                        }
                        if (cmbTax2.Items.Count > 0)
                        {
                            cmbTax2.Text = cmbTax2.Items[indexacc].ToString();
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : "
                   + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When the first tax account changes, cmbTax2 is rebuilt from that account's id with VAT
        /// type "I". The account's name and its Value2 are then written to columns 3 and 34 of the
        /// row 14 above the grid's row count. With 20 rows, that is row 6.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int TaxId = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                string vat = "I";
                Fill_CmbTax2(TaxId, vat);

                if (cmbTax1.Text != null)
                {
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : "
                   + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The second tax account goes into the row 13 above the row count, one row below the
        /// cmbTax1 row, using the same columns 3 and 34.
        /// </summary>
        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbTax2.Text != null)
                {
                    dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Value2.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : "
                   + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Key filtering for the meter quantity box is handed to KeyPressValidation, which receives
        /// the text box by reference.
        /// </summary>
        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtMeterQty, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : "
                   + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// On close, the shared selected customer, item, supplier and agent ids are reset to 0.
        /// Program.frmZPurchaseNew is replaced with a new instance so the next opening starts from
        /// a fresh form. This handler has no try block.
        /// </summary>
        private void frmPurchaseZALDANONew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZPurchaseNew = new frmPurchaseZALDANONew();
        }

        /// <summary>
        /// When the barcode box is left with text, the code is split at its first "Z". The part
        /// before is looked up as an item number, and each character after it is mapped through the
        /// barcode settings table to build the rate. Any failed step shows a message, clears the
        /// item and rate, and returns focus to the barcode box.
        /// </summary>
        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtBarCode.Text.Trim().Length > 0)
                {
                    // Upper-casing means a lowercase z also works as the separator. Because the
                    // first Z is used, the item number part can never contain a Z.
                    string BarCode = txtBarCode.Text.ToString().ToUpper();
                    BarCode = BarCode.ToUpper();
                    int Pos = BarCode.IndexOf("Z");
                    if (Pos < 0)
                    {
                        MessageBox.Show("Invalid Barcode");
                        alstItem.SelText = "";
                        alstItem.SelId = 0;
                        txtRate.Text = "";
                        txtBarCode.Focus();
                        txtBarCode.SelectAll();
                        return;
                    }
                    string ItemNo = "";
                    string Totalweight = "";
                    // For example, "AB12ZXY" gives ItemNo "AB12" and Totalweight "XY". A barcode
                    // ending in Z leaves Totalweight empty, so the loop does not run and the rate
                    // is set to an empty string.
                    ItemNo = BarCode.Substring(0, Pos);
                    Totalweight = BarCode.Substring(Pos + 1, BarCode.Length - Pos - 1);
                    DataTable dt = new DataTable();
                    // Only the first returned row is used to set the item picker's name, group,
                    // group id and item id.
                    Program.ObjItemDL.ReadAllItemNew_DataTable(ref dt, ItemNo, "I", "", 0, "", "", 0);
                    if (dt.Rows.Count == 0)
                    {
                        MessageBox.Show("Item is not available for this barcode");
                        alstItem.SelText = "";
                        alstItem.SelId = 0;
                        txtRate.Text = "";
                        txtBarCode.Focus();
                        txtBarCode.SelectAll();
                        return;
                    }
                    alstItem.SelText = dt.Rows[0]["IM_ItemName"].ToString(); ;
                    alstItem.SelGroup = dt.Rows[0]["GroupName"].ToString();
                    alstItem.SelGroupId = int.Parse(dt.Rows[0]["IM_GrpNo"].ToString());
                    alstItem.SelId = int.Parse(dt.Rows[0]["IM_ItemId"].ToString());
                    dt = new DataTable();
                    // The settings table is loaded once, then filtered for each character through
                    // a DataView instead of querying again.
                    Program.ObjItemDL.ReadALL_BarcodeSetting(ref dt);
                    DataView dv = new DataView(dt);
                    string Finalweight = "";
                    while (Totalweight.Length > 0)
                    {
                        string aa = Totalweight.Substring(0, 1);
                        Totalweight = Totalweight.Substring(1);
                        // Single quotes are doubled so a quote character in the barcode cannot
                        // break the RowFilter expression.
                        string filter = " B_Character = '" + aa.Replace("'", "''") + "'";
                        dv.RowFilter = string.Format(filter);
                        if (dv.Count > 0)
                        {
                            // The first row matching the character adds its B_Number text to the
                            // result. If the table mapped X to "4" and Y to "0", the suffix "XY"
                            // would become "40". A character with no row makes the whole barcode
                            // invalid.
                            Finalweight += dv[0]["B_Number"].ToString();
                        }
                        else
                        {
                            MessageBox.Show("Invalid Barcode");
                            alstItem.SelText = "";
                            alstItem.SelId = 0;
                            txtRate.Text = "";
                            txtBarCode.Focus();
                            txtBarCode.SelectAll();
                            return;
                        }
                    }
                    // The decoded digits are put into the rate box as they stand, with no numeric
                    // check, and focus moves to the pieces box.
                    txtRate.Text = Finalweight.ToString();
                    txtPcs.Focus();
                }
            }
            catch (Exception ex)
            {
                // Any failure during barcode decoding is shown and logged, and the item is cleared.
                alstItem.SelText = "";
                alstItem.SelId = 0;
                txtRate.Text = "";
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : "
                   + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

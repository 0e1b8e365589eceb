/*
 * Event handlers and list-filling routines for a purchase-return entry form. The selection combos
 * are filled in a chain: tax types, then invoice types for the chosen tax type, then purchase
 * accounts filtered by both, then a first and second tax account. Each fill selects its first
 * entry, and the matching SelectedIndexChanged handler reads that choice and fills the next combo.
 * The chosen tax accounts are written into rows counted back from the end of dataGridView1.
 * Fill_DirectData_FromChallan loads a challan's header into the controls and its lines into grid
 * rows. A second grid, DataGridView2, holds payment rows whose recalculation is gated by the
 * shared blnGridChanged flag, and the total and received amount pass between the text boxes and
 * that grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Item;
using ABM_6.MDI;
using ABM6_Invoice;
using System.Data.SqlClient;
using ABM_6.Forms.Order;
using Weldano;
using ABM6_Challan;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnVATMtrsNew : Form
    {
        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                
            }
            catch (Exception Ex)
            {
                // Builds a message of the form "Err ~ form name ~ method name() : text Source :
                // source", shows it in a message box and writes the same text to the exception
                // log; every catch block below repeats this pattern, so a failure in any handler
                // is reported instead of escaping to the caller.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

        private void txtP_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double dblTotal = 0.00;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    dblTotal = Convert.ToDouble(txtTotal.Text.ToString());
                }
                double dblPymtAmt = 0.00;
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    dblPymtAmt = Convert.ToDouble(txtRecAmt.Text.ToString());
                }
                // The payment rows are cleared only when the received amount is above the new
                // total. For example, total 1000 and received 1200 take this branch, while total
                // 1000 and received 800 go to the else branch, which only rewrites rows 1 and 2.
                if (dblPymtAmt > dblTotal)
                {
                    if (dblPymtAmt > 0.00)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            // blnGridChanged is cleared while cells are reset, so
                            // DataGridView2_CellValueChanged, which recalculates only when the
                            // flag is true, skips RcptPymtGridCalculate on each of these edits.
                            // The flag is set back to true before rows 1 and 2 are written, so
                            // those two writes do recalculate and refresh txtRecAmt.
                            blnGridChanged = false;
                            // The loop starts at row 1 and stops before the last row. A row whose
                            // column 0 reads P and whose column 11 holds text gets amount "0" and
                            // has column 1 set to false. A null column 0 makes ToString throw into
                            // the catch, and blnGridChanged then stays false.
                            for (int RowIndex = 1; RowIndex < DataGridView2.Rows.Count - 1; RowIndex++)
                            {
                                if (DataGridView2[0, RowIndex].Value.ToString() == "P")
                                {
                                    if (DataGridView2[11, RowIndex].Value != null && DataGridView2[11, RowIndex].Value.ToString() != "")
                                    {
                                        DataGridView2[11, RowIndex].Value = "0";
                                        DataGridView2[1, RowIndex].Value = false;
                                    }
                                }
                            }
                            blnGridChanged = true;
                            // Rows 1 and 2 both receive the total as text in column 11; for
                            // example, a total of 1000 is written as "1000".
                            DataGridView2[11, 1].Value = dblTotal.ToString();
                            DataGridView2[11, 2].Value = dblTotal.ToString();
                        }
                    }
                }
                else
                {
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = dblTotal.ToString();
                        DataGridView2[11, 2].Value = dblTotal.ToString();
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

        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Value, Value2 and Value3 of the selected AmisysItem are read as the account id,
                // a node id and a percentage. The node id and percentage are passed on to
                // Fill_CmbTax1 as its tax type id and rate.
                int ID = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ABM6_Account.AccountDetail oAccountDetail = new ABM6_Account.AccountDetail();
                // The account's first contact person field serves as the invoice number prefix.
                // GetInvNo turns that prefix into a number, which is shown, parsed back to int and
                // passed to GetInvoiceNumber for the full invoice number.
                oAccountDetail = ObjPurchaseDL.Read(ID);
                txtPrefix.Text = oAccountDetail.ContactPerson1__AD_CtPerson1;
                string Prefix = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString((ObjPurchaseDL.GetInvNo(Prefix)));
                // If GetInvNo yields text that is not a whole number, Convert.ToInt32 throws, and
                // the tax account refill below is skipped.
                int doc = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(doc);

                string strVatType;
                int NodeID = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value2.ToString());
                double Per = ((Weldano.AmisysItem)cmbsales.SelectedItem).Value3;
                if (cmbtaxtype.Text == "VAT")
                {
                    strVatType = "I";
                }
                else
                {
                    strVatType = "-";
                }
                Fill_CmbTax1(NodeID, Per, strVatType);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Any key opens the frmList picker. Keyword group 11 serves both as the picker's
                // intKeyNo and as the list fetched from ObjKeywordDL.
                frmList myforms = new frmList();
                myforms.strKeyCode = "DeliveryAt";
                myforms.Text = "Delivery At";
                myforms.intKeyNo = 11;
                // Key values 65 to 90 are the letter keys A to Z. For these keys, the key code
                // name is passed as the picker's starting text (Keys.A gives "A"). Any other key
                // opens the picker with no input.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    myforms.InputText = e.KeyCode.ToString();
                }
                List<Keyword> keyword = new List<Keyword>();
                keyword = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> myitems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < keyword.Count; i++)
                {
                    // Each keyword becomes an item that shows its value text and carries its group
                    // number.
                    myitems.Add(new Weldano.AmisysItem(keyword[i].KeyValue__Z_KeyValue, (long)keyword[i].GrpNo__Z_GrpNo));
                }
                myforms.Myitems = myitems;
                // The picker is placed 650 pixels right of and 120 below the gbWork group box's
                // origin. It takes the width of the delivery text box and is 350 pixels tall.
                myforms.X_Axis = gbWork.Location.X + 650;
                myforms.Y_Axis = gbWork.Location.Y + 120;
                myforms.W_Width = txtDeliveryAt.Width;
                myforms.H_Height = 350;
                myforms.ShowDialog();

                // ShowDialog blocks until the picker closes, and then its SelItem is copied into
                // the text box. If SelItem is null, reading Text throws and the catch reports it.
                Weldano.AmisysItem SalesSel = myforms.SelItem;
                txtDeliveryAt.Text = SalesSel.Text;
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

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Any edit of the pieces box resets the unit combo to its first entry. With an
                // empty item list, Items[0] throws and the catch shows the error.
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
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

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Whenever the invoice date changes, the challan and LR dates are overwritten with
                // it, whatever they held before.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only the digits 0 to 9 and backspace (char 8) get through. Every other
                // character, including minus and the decimal point, is discarded by marking the
                // key press as handled.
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

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = dataGridView1.CurrentCell;
                // ColCount holds the number of rows, so ColCount - 1 is the grid's bottom row.
                int ColCount = dataGridView1.Rows.Count;
                int ColumnIndex = oCell.ColumnIndex;
                int RowIndex = oCell.RowIndex;
                // The grid reuses its editing control between cells, so both key filters are
                // detached first. Without this, a filter added for one cell would stay attached
                // and stack up as the user moves between cells.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                if (ColumnIndex == 34 || RowIndex == ColCount - 1 || dataGridView1[10, RowIndex].Value.ToString() != "I")
                {
                    if (ColumnIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (ColumnIndex == 34)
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
       

        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.PChallan> oChalan = new List<ABM6_Challan.Defination.PChallan>(); ;
                ABM6_Challan.Defination.PChallan oPh = new ABM6_Challan.Defination.PChallan();
                // Reads the custmoreFlag key of the SalesInvoiceNew section from the company INI
                // file, with F passed as the last argument. A result of T disables the customer
                // list; any other value enables it.
                string CustFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (CustFlag == "T")
                {
                    alstCustomer.Enabled = false;
                }
                else
                {
                    alstCustomer.Enabled = true;
                }
                // The first returned challan row supplies all header fields. An empty result
                // throws at oChalan[0], and the catch reports it before any control other than the
                // customer list's enabled state is changed.
                oChalan = ObjChallanPDL.Read_ChallanForInvoice(Id);
                oPh = oChalan[0];
                string strCustRefNo = "";
                string strBaleNo = "";

                // Every returned challan row contributes its customer reference and bale number,
                // each followed by a comma. The trailing comma is then cut off; for example,
                // references 101 and 102 give "101,102".
                for (int i = 0; i < oChalan.Count; i++)
                {
                    strCustRefNo = strCustRefNo + oChalan[i].CustRefNo__IM_CustRefNo + ",";
                    strBaleNo = strBaleNo + oChalan[i].BaleNo__IM_BaleNo + ",";
                }
                if (strCustRefNo.Length > 0)
                {
                    strCustRefNo = strCustRefNo.Substring(0, strCustRefNo.Length - 1);
                }
                if (strBaleNo.Length > 0)
                {
                    strBaleNo = strBaleNo.Substring(0, strBaleNo.Length - 1);
                }
                txtChallanNo.Text = strCustRefNo;
                txtBaleNo.Text = strBaleNo.ToString();
                alstCustomer.SelId = int.Parse(oPh.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = oPh.CustName.ToString();
                txtLrNo.Text = oPh.LRNo__IM_LRNo.ToString();
                // dtpDate is set before the other two dates. When dtpDate_ValueChanged runs on
                // this change, it copies dtpDate into both the challan date and the LR date, so
                // the two assignments that follow decide their final values. This is what leaves
                // the LR date at the challan's own LR date.
                dtpDate.Value = oPh.Date__IM_Date;
                dtpChallanDate.Value = oPh.Date__IM_Date;
                dtpLrDate.Value = oPh.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(oPh.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = oPh.AgentName.ToString();
                alstHaste.SelId = oPh.HasteId__IM_HasteId;
                alstHaste.SelText = oPh.HasteName;
                txtTransport.Text = oPh.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = oPh.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = oPh.Remarks1__IM_Remarks1;
                ItemGroup oGrp = new ItemGroup();
                ABM6_Item.Item ItemDetails = new ABM6_Item.Item();
                List<ABM6_Challan.PChallanTransaction> tPp = new List<ABM6_Challan.PChallanTransaction>();
                // Line items are read using the form's strChallanId field. Each item becomes a new
                // row inserted at index i + 1, so row 0 stays above them and any rows already
                // there shift down.
                tPp = ObjChallanPDL.Read_Transaction_Data_ForInvoice(strChallanId);
                for (int i = 0; i < tPp.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    // Column 0 gets a running serial number starting at 1.
                    dataGridView1[0, i + 1].Value = i + 1;
                    int ItemNo = Convert.ToInt32(tPp[i].ItemId__IT_ItemId.ToString());
                    ItemDetails = Program.ObjItemDL.ReadItem(ItemNo);
                    int GroupNo = Convert.ToInt32(ItemDetails.GroupNo__IM_GrpNo.ToString());

                    // Column 1 gets the customer id set above. Columns 2 and 3 get the group
                    // number and group name from ReadItem, and columns 4 and 5 get the item id and
                    // name. Column 10 is marked I, which dataGridView1_EditingControlShowing tests
                    // when choosing key filters.
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, i + 1].Value = GroupNo;
                    dataGridView1[3, i + 1].Value = ItemDetails.GroupName;
                    dataGridView1[4, i + 1].Value = tPp[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = tPp[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = tPp[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = tPp[i].Desc2__IT_Desc2;
                    dataGridView1[11, i + 1].Value = tPp[i].Desc1__IT_Desc1;
                    dataGridView1[23, i + 1].Value = tPp[i].Desc3__IT_Desc3;
                    dataGridView1[24, i + 1].Value = tPp[i].Desc4__IT_Desc4;
                    dataGridView1[31, i + 1].Value = tPp[i].RateType__IT_RateType.ToString(); ;
                    dataGridView1[22, i + 1].Value = tPp[i].Remark2__IT_Remark2.ToString(); ;
                    dataGridView1[23, i + 1].Value = tPp[i].Desc3__IT_Desc3.ToString(); ;
                    dataGridView1[24, i + 1].Value = tPp[i].Desc4__IT_Desc4.ToString(); ;
                    // Pieces are stored as doubles in columns 28 and 33, and metres in column 29.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(tPp[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(tPp[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(tPp[i].Mtrs__IT_Mtrs.ToString());
                    if (tPp[i].RateType__IT_RateType == "M")
                    {
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(tPp[i].Mtrs__IT_Mtrs.ToString());
                    }
                    else
                    {
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(tPp[i].Pcs__IT_Pcs.ToString());
                    }
                    dataGridView1[32, i + 1].Value = tPp[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = tPp[i].Pcs__IT_Pcs.ToString();
                    // Rate and subtotal go into columns 34 and 35 as text. Column 34 is the one
                    // that dataGridView1_EditingControlShowing gives the invoice digit filter.
                    dataGridView1[34, i + 1].Value = tPp[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = tPp[i].SubTotal__IT_SubTotal.ToString();
                }
                // The bill total comes from the challan header and is not summed from the rows.
                // When txtTotal_TextChanged runs on this write, it pushes the total into
                // DataGridView2.
                txtTotal.Text = oPh.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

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
        public void Fill_CmbTaxType()
        {
            try
            {
                // Tax types are read through a TaxType object built on Program.MyCmp2. Each
                // becomes an item that shows the type name and carries its id, which
                // Fill_CmbInvType later parses as TaxId.
                ABM6_Account.Defination.TaxType oTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                cmbtaxtype.Items.Clear();
                List<ABM6_Account.Defination.TaxType> oTaxData = new List<ABM6_Account.Defination.TaxType>();
                oTaxData = oTaxType.ReadAllTaxType();
                if (oTaxData.Count > 0)
                {
                    for (int i = 0; i < oTaxData.Count; i++)
                    {
                        cmbtaxtype.Items.Add(new Weldano.AmisysItem(oTaxData[i].TaxType__z_taxtype.ToString(), (long)oTaxData[i].Id__Z_Id));
                    }
                    if (cmbtaxtype.Items.Count > 0)
                    {
                        // Setting Text to the first item's text selects that item.
                        // cmbtaxtype_SelectedIndexChanged answers a selection by calling
                        // Fill_CmbInvType. With no tax types, the combo stays empty and nothing
                        // further down the chain is filled.
                        cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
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
        public void Fill_CmbInvType()
        {
            try
            {
                // The tax id is parsed before Clear runs. If nothing is selected, reading Value
                // throws, and cmbInvType keeps the items it already had.
                int TaxId = int.Parse(((Weldano.AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ABM6_Account.Defination.InvoiceType InvTy = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                List<ABM6_Account.Defination.InvoiceType> oInvType = new List<ABM6_Account.Defination.InvoiceType>();
                cmbInvType.Items.Clear();
                // The invoice types offered depend on the selected tax type's id. Each item shows
                // the type name and carries its id, which cmbInvType_SelectedIndexChanged later
                // parses.
                oInvType = InvTy.Read(TaxId);
                if (oInvType.Count > 0)
                {
                    for (int i = 0; i < oInvType.Count; i++)
                    {
                        cmbInvType.Items.Add(new Weldano.AmisysItem(oInvType[i].InvType__Z_InvType.ToString(), (long)oInvType[i].Id__Z_Id));
                    }
                    if (cmbInvType.Items.Count > 0)
                    {
                        // Selecting the first invoice type leads, through
                        // cmbInvType_SelectedIndexChanged, to fill_comboSales.
                        cmbInvType.Text = cmbInvType.Items[0].ToString();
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

        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_CmbInvType();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Both ids come from the currently selected items, so cmbtaxtype must have a
                // selection. They become the two filters passed to fill_comboSales.
                int TaxIdtype = int.Parse(((Weldano.AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                int InvID = int.Parse(((Weldano.AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                fill_comboSales(TaxIdtype, InvID);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        public void fill_comboSales(long SalesId1, int SalesId2)
        {
            try
            {
                cmbsales.Items.Clear();
                List<ABM6_Account.Account> oAccMaster = new List<ABM6_Account.Account>();
                // Reads accounts under the purchase group held in Program.oGlobal, filtered by the
                // tax type id and the invoice type id.
                oAccMaster = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpPurchase.ToString(), SalesId1, SalesId2);
                if (oAccMaster.Count > 0)
                {
                    for (int i = 0; i < oAccMaster.Count; i++)
                    {
                        // Under TaxFree, only the account equal to
                        // Program.oGlobal.PurchaseReturnedAcc is offered; any other tax type lists
                        // every returned account. For example, with returned accounts 5, 8 and 12
                        // and PurchaseReturnedAcc 8, TaxFree yields the single item for account 8.
                        if (cmbtaxtype.Text == "TaxFree")
                        {
                            if (oAccMaster[i].Id__AM_AccId == Program.oGlobal.PurchaseReturnedAcc)
                            {
                             cmbsales.Items.Add(new Weldano.AmisysItem(oAccMaster[i].Name__AM_AccName.ToString(), oAccMaster[i].Id__AM_AccId, oAccMaster[i].AccDetails.ContactPerson1__AD_CtPerson1, oAccMaster[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", oAccMaster[i].AccDetails.TaxPer__AD_TaxPer));
                            }
                        }
                        else
                        {
                            cmbsales.Items.Add(new Weldano.AmisysItem(oAccMaster[i].Name__AM_AccName.ToString(), oAccMaster[i].Id__AM_AccId, oAccMaster[i].AccDetails.ContactPerson1__AD_CtPerson1, oAccMaster[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", oAccMaster[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                // When an account is found, the first one is selected, which leads through
                // cmbsales_SelectedIndexChanged to the invoice number and the tax combos. When
                // none is found, cmbTax1 is emptied so that no earlier tax account stays visible,
                // and under TaxFree the user is told to set the purchase return account variable.
                if (cmbsales.Items.Count > 0)
                {
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
                else
                {
                    cmbTax1.Items.Clear();
                    if (cmbtaxtype.Text == "TaxFree")
                    {
                        MessageBox.Show("Set Variable - Purchase Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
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
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {
            try
            {
                cmbTax1.Items.Clear();
                // The selected purchase account id is matched against each tax account below. It
                // is parsed as int before widening to long, so an id outside the int range throws
                // here.
                int SalesReturnAccountID = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
                long IntAccNo = Convert.ToInt64(SalesReturnAccountID.ToString());
                int Index = 0;
                List<ABM6_Account.Account> oTax1 = new List<ABM6_Account.Account>();
                // ReadTax1Acc returns the tax accounts that match the tax type, percentage and VAT
                // type received from cmbsales_SelectedIndexChanged.
                oTax1 = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);
                if (oTax1.Count > 0)
                {
                    for (int i = 0; i < oTax1.Count; i++)
                    {
                        // Index ends at the last position whose account id equals the selected
                        // purchase account, or stays 0 if none matches. For example, with tax
                        // accounts 20, 31 and 44 and selected account 31, Index is 1 and the
                        // second entry is shown.
                        if (IntAccNo == oTax1[i].Id__AM_AccId)
                        {
                            Index = i;
                        }
                        cmbTax1.Items.Add(new Weldano.AmisysItem(oTax1[i].Name__AM_AccName.ToString(), oTax1[i].Id__AM_AccId, "0", oTax1[i].AccDetails.TaxPer__AD_TaxPer));
                    }
                    if (cmbTax1.Items.Count > 0)
                    {
                        cmbTax1.Text = cmbTax1.Items[Index].ToString();
                    }
                }
                else
                {
                    // With no tax accounts, a placeholder "---" with id 0 is shown. That 0 is what
                    // cmbTax1_SelectedIndexChanged passes to Fill_CmbTax2, which then also shows
                    // "---" because TaxTypeId is not above 0.
                    cmbTax1.Items.Add(new Weldano.AmisysItem("---", 0));
                    cmbTax1.Text = cmbTax1.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            try
            {
                cmbTax2.Items.Clear();
                int SalesReturnCode = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
                long IntAccNo = Convert.ToInt64(SalesReturnCode.ToString());
                int Index = 0;
                List<ABM6_Account.Account> oTax2 = new List<ABM6_Account.Account>();
                // The list is read before TaxTypeId is checked, but it is used only when TaxTypeId
                // is positive and the tax type combo reads VAT. For example, TaxTypeId 0, or tax
                // type TaxFree, gives a single "---" entry with id 0.
                oTax2 = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);
                if (TaxTypeId > 0)
                {
                    if (cmbtaxtype.Text == "VAT")
                    {
                        if (oTax2.Count > 0)
                        {
                            for (int i = 0; i < oTax2.Count; i++)
                            {
                                // Index picks the last entry whose id equals the selected purchase
                                // account, or 0 if none does.
                                if (IntAccNo == oTax2[i].Id__AM_AccId)
                                {
                                    Index = i;
                                }
                                cmbTax2.Items.Add(new Weldano.AmisysItem(oTax2[i].Name__AM_AccName.ToString(), oTax2[i].Id__AM_AccId, "", oTax2[i].AccDetails.TaxPer__AD_TaxPer));
                            }
                        }
                        // When VAT applies but ReadTax2Acc returned nothing, cmbTax2 is left empty
                        // with no placeholder.
                        if (cmbTax2.Items.Count > 0)
                        {
                            cmbTax2.Text = cmbTax2.Items[Index].ToString();
                        }
                    }
                    else
                    {
                        cmbTax2.Items.Add(new Weldano.AmisysItem("---", 0));
                        cmbTax2.Text = cmbTax2.Items[0].ToString();
                    }
                }
                else
                {
                    cmbTax2.Items.Add(new Weldano.AmisysItem("---", 0));
                    cmbTax2.Text = cmbTax2.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int TaxId = int.Parse(((Weldano.AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                string VatType = "I";
                Fill_CmbTax2(TaxId, VatType);
                if (cmbTax1.Text != null)
                {
                    // The first tax account goes into the row 14 from the end of dataGridView1;
                    // with 20 rows, that is row 6. With fewer than 14 rows, the index is negative
                    // and the write throws into the catch.
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((Weldano.AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    // Column 3 gets the tax account name and column 34 gets the AmisysItem's
                    // Value2, which is the value passed as the fourth constructor argument in
                    // Fill_CmbTax1.
                    dataGridView1[34, dataGridView1.Rows.Count - 14].Value = ((Weldano.AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
                    // The second tax account goes into the row just after the first one's, 13 from
                    // the end, in the same columns 3 and 34; with 20 rows, that is row 7. If
                    // nothing is selected, for instance when Fill_CmbTax2 left the combo empty,
                    // reading Text throws and the catch reports it.
                    dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((Weldano.AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 13].Value = ((Weldano.AmisysItem)cmbTax2.SelectedItem).Value2.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Recalculation runs only while blnGridChanged is true; txtTotal_TextChanged
                // clears the flag while it resets the P rows. RcptPymtGridCalculate receives the
                // grid by reference, and afterwards the last row's column 11 is copied into
                // txtRecAmt as the received amount.
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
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

        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = DataGridView2.CurrentCell;
                int ColCount = DataGridView2.Rows.Count;
                int ColumnIndex = oCell.ColumnIndex;
                int RowIndex = oCell.RowIndex;
                // Rows 0, 1 and 2 and the last row are read-only in every column. In the other
                // rows, columns 0 to 10 and the last column are read-only as well. For example,
                // with 6 rows and 14 columns, only cells in rows 3 and 4, columns 11 and 12, can
                // be edited.
                if (RowIndex == 0 || RowIndex == 1 || RowIndex == 2 || RowIndex == ColCount - 1)
                {
                    // ReadOnly is set on the whole grid each time a cell is entered, so the grid's
                    // state follows the cell entered last.
                    DataGridView2.ReadOnly = true;
                }
                else
                {
                    if (ColumnIndex <= 10 || ColumnIndex == DataGridView2.Columns.Count - 1)
                    {
                        DataGridView2.ReadOnly = true;
                    }
                    else
                    {
                        DataGridView2.ReadOnly = false;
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
    }
}

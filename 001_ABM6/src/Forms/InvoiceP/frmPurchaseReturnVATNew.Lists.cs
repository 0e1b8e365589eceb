using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Weldano;
using size = System.Drawing.Size;

using ABM6_Reports.DataLayer;
using ABM6_Reports.Defination;
using ABM6_Account.DataLayer;
using System.Data.SqlClient;
using ABM6_Account;
using MySql.Data.MySqlClient;
using ABM_6.MDI;
using ABM6_Item.DataLayer;
using ABM6_Item;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Complaint.DataLayer;
using ABM6_Complaint.Defination;

using IxveRix.DataLayer;
using IxveRix.Defination;

using ABM6_Voucher.DataLayer;
using ABM6_Voucher;
using ABM6_Voucher.Defination;




using ABM6_Reference.Defination;


using LorraTor;

using ABM6_Challan.DataLayer;
using ExpandableGridView;
using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using ClassLibrary1;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnVATNew : Form
    {
        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            // Selecting all text on entry lets the first keystroke replace the whole meter
            // quantity instead of adding to it.
            try { txtMeterQty.SelectAll(); }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

        private void txtP_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            // Keeps the receipt grid in line with the invoice total, and the order of steps
            // matters. When the amount already received is greater than the new total, the "P"
            // rows are zeroed first. Rows 1 and 2 then get the total in column 11. For example,
            // with total 500 and received 700, every "P" row's column 11 becomes "0" and its
            // column 1 is unticked, then rows 1 and 2 get "500". With total 500 and received 300,
            // only rows 1 and 2 are set to "500".
            try
            {
                double dblTotalAmt = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    dblTotalAmt = Convert.ToDouble(txtTotal.Text.ToString());
                }
                double dblReceiptAmt = 0;
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    dblReceiptAmt = Convert.ToDouble(txtRecAmt.Text.ToString());
                }

                if (dblReceiptAmt > dblTotalAmt)
                {
                    // This is only false when both amounts are zero or below, for example total
                    // -10 and received -5, and then nothing in the grid changes.
                    if (dblReceiptAmt > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            // Turning the flag off stops DataGridView2_CellValueChanged from
                            // running the receipt calculation once for each cell cleared in the
                            // loop below.
                            blnGridChanged = false;

                            // The loop starts at row 1 and stops before the last row, so row 0 and
                            // the bottom row, which DataGridView2_CellValueChanged reads as the
                            // calculated total, are never cleared.
                            for (int i = 1; i < DataGridView2.Rows.Count - 1; i++)
                            {
                                if (DataGridView2[0, i].Value.ToString() == "P")
                                {
                                    if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                    {
                                        DataGridView2[11, i].Value = "0";
                                        DataGridView2[1, i].Value = false;
                                    }
                                }
                            }
                            // The flag is turned back on before the two writes below, so they
                            // raise a recalculation and txtRecAmt is updated from the grid's
                            // bottom row.
                            blnGridChanged = true;
                            DataGridView2[11, 1].Value = dblTotalAmt.ToString();
                            DataGridView2[11, 2].Value = dblTotalAmt.ToString();
                        }
                    }
                }
                else
                {
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = dblTotalAmt.ToString();
                        DataGridView2[11, 2].Value = dblTotalAmt.ToString();
                    }
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }

        }

        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The selected purchase account item supplies three values here. Value is the
                // account id, Value2 is the tax type id, and Value3 is the tax rate. If nothing is
                // selected, the cast gives null and the access throws into the catch.
                int SalesId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());

                ABM6_Account.AccountDetail ObjAccountDetail = new ABM6_Account.AccountDetail();
                ObjAccountDetail = ObjPurchaseDL.Read(SalesId);
                // The account's first contact person field is used as the invoice prefix. The next
                // number for that prefix is fetched, and the full invoice number text is built
                // from that number.
                txtPrefix.Text = ObjAccountDetail.ContactPerson1__AD_CtPerson1;
                string strPrefix = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(strPrefix));
                // If GetInvNo returns something that is not an integer, this conversion throws,
                // and the invoice-number text and the tax combos are left unchanged.
                int ino = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(ino);
                int TaxTypeId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value2.ToString());
                double Rate = ((AmisysItem)cmbsales.SelectedItem).Value3;

                string VatType;
                // Only the tax type text "VAT" gives the "I" VAT type. Any other tax type, TaxFree
                // included, passes "-", which changes which tax accounts ReadTax1Acc returns.
                if (cmbtaxtype.Text == "VAT")
                {
                    VatType = "I";
                }
                else
                {
                    VatType = "-";
                }
                Fill_CmbTax1(TaxTypeId, Rate, VatType);
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }

        }

        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem  itm;
                // Opens the shared modal list picker over keyword group 11. When the key pressed
                // is a letter, its name is passed as the starting search text. For example,
                // pressing D opens the list with "D" already entered.
                frmList ofrm = new frmList();
                ofrm.strKeyCode = "DeliveryAt";
                ofrm.Text = "Delivery At";
                ofrm.intKeyNo = 11;

                // Key codes 65 to 90 are the letter keys A to Z, so digits, arrows and other keys
                // open the picker with no search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrm.InputText = e.KeyCode.ToString();
                }

                // Pass items
                List<ABM6_Item.Keyword> KeyworkItems = new List<ABM6_Item.Keyword>();
                KeyworkItems = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> LItems = new List<AmisysItem>();
                for (int i = 0; i < KeyworkItems.Count; i++)
                {
                    LItems.Add(new AmisysItem(KeyworkItems[i].KeyValue__Z_KeyValue, KeyworkItems[i].GrpNo__Z_GrpNo));
                }

                ofrm.Myitems = LItems;

                // The picker is placed at a fixed offset from the gbWork group box and is as wide
                // as the delivery box. These are screen positions relative to that group box, not
                // to the text box itself.
                ofrm.X_Axis = this.gbWork.Location.X + 650;
                ofrm.Y_Axis = this.gbWork.Location.Y + 120;

                ofrm.W_Width = txtDeliveryAt.Width;
                ofrm.H_Height = 350;
                ofrm.ShowDialog();
                // SelItem is read only after ShowDialog returns, and its Text replaces whatever
                // was in the delivery box.
                itm = ofrm.SelItem;
                txtDeliveryAt.Text = itm.Text;
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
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
                // Any change to the piece count resets the unit combo to its first item. If that
                // combo has no items, Items[0] throws and the catch reports it.
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Copies the invoice date into the challan and LR date pickers. Code that sets
                // dtpDate has to set any different LR date after it, or this handler overwrites
                // that date.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only the digits 0 to 9 and backspace (char 8) get through. Every other key
                // press, letters, minus and decimal point included, is marked handled and dropped.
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
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
             
                // Decides which key filter the cell's editing control gets. Both shared handlers
                // are removed first so a reused control never has two.
                DataGridViewCell oCurrentCell = dataGridView1.CurrentCell as DataGridViewCell;
                int nRowCnt = this.dataGridView1.Rows.Count;
                int nColsIdx = oCurrentCell.ColumnIndex;
                int nRowIdx = oCurrentCell.RowIndex;

                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);

                // The filters apply only when the column is 34, the row is the last (new) row, or
                // the row is not marked "I" in column 10. So on item rows loaded from a challan,
                // only column 34 gets a filter. Column 10 is read only when the first two tests
                // fail, so a null there on a middle row makes ToString throw into the catch.
                if ((nColsIdx == 34 || nRowIdx == nRowCnt - 1) || (dataGridView1[10, nRowIdx].Value.ToString() != "I"))
                {
                    if (nColsIdx == 3)
                    {
                        // The handler is added each time the editing control is shown. The grid
                        // can reuse that control, so earlier handlers are removed above first.
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                   
                    else if (nColsIdx == 34)
                    {
                        // Column 34 gets the invoice digit check. It is the column that holds the
                        // rate on item rows and the tax account's value on the tax rows.
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice); 
                    }
                   
                }
               
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }



        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.PChallan> theList = new List<ABM6_Challan.Defination.PChallan>();
                ABM6_Challan.Defination.PChallan theData = new ABM6_Challan.Defination.PChallan();

                // The company INI key custmoreFlag in section SalesInvoiceNew defaults to "F" when
                // missing. Only the exact value "T" locks the customer picker, so the customer
                // taken from the challan cannot be changed.
                string TakeChallan = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (TakeChallan == "T")
                {
                    alstCustomer.Enabled = false;
                }
                else
                {
                    alstCustomer.Enabled = true;
                }

                // The first challan record supplies the header fields. Every record in the list
                // adds its customer reference and bale numbers. If the list is empty, theList[0]
                // throws and nothing on the form is filled.
                theList = ObjChallanPDL.Read_ChallanForInvoice(Id);
                theData = theList[0];
                string CustRefNo = "";
                string BaleNo = "";

                for (int i = 0; i < theList.Count; i++)
                {
                    CustRefNo = CustRefNo + theList[i].CustRefNo__IM_CustRefNo + ",";
                    BaleNo = BaleNo + theList[i].BaleNo__IM_BaleNo + ",";
                }

                // Removes the trailing comma left by the loop. For example, references "A1" and
                // "B2" build "A1,B2," and end as "A1,B2". Each record adds one comma, so the
                // string is empty only when there are no records.
                if (CustRefNo.Length > 0)
                {
                    CustRefNo = CustRefNo.Substring(0, CustRefNo.Length - 1);
                }
                if (BaleNo.Length > 0)
                {
                    BaleNo = BaleNo.Substring(0, BaleNo.Length - 1);

                }
                txtChallanNo.Text = CustRefNo;
                txtBaleNo.Text = BaleNo.ToString();
                alstCustomer.SelId = int.Parse(theData.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = theData.CustName.ToString();
                txtLrNo.Text = theData.LRNo__IM_LRNo.ToString();
                // Setting dtpDate raises dtpDate_ValueChanged, which overwrites the challan and LR
                // dates. That is why the LR date is assigned after it, so the challan's own LR
                // date is kept.
                dtpDate.Value = theData.Date__IM_Date;
                dtpChallanDate.Value = theData.Date__IM_Date;
                dtpLrDate.Value = theData.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(theData.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = theData.AgentName.ToString();
                alstHaste.SelId = theData.HasteId__IM_HasteId;
                alstHaste.SelText = theData.HasteName;
                txtTransport.Text = theData.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = theData.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = theData.Remarks1__IM_Remarks1;
                ABM6_Item.ItemGroup ItemGrpNo = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ItemDetail = new ABM6_Item.Item();
                List<ABM6_Challan.PChallanTransaction> Translist = new List<ABM6_Challan.PChallanTransaction>();
                // Each transaction is inserted at row i + 1, starting at row 1, so rows already in
                // the grid shift down below the new lines. Column 0 gets the line number, starting
                // from 1.
                Translist = ObjChallanPDL.Read_Transaction_Data_ForInvoice(strChallanId);
                for (int i = 0; i < Translist.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    int Itemid = Convert.ToInt32(Translist[i].ItemId__IT_ItemId.ToString());
                    // The item is read again for each line to find its group number, which goes
                    // into column 2. The group name goes into column 3, and the selected customer
                    // id goes into column 1.
                    ItemDetail = Program.ObjItemDL.ReadItem(Itemid);
                    int Groupid = Convert.ToInt32(ItemDetail.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, i + 1].Value = Groupid;
                    dataGridView1[3, i + 1].Value = ItemDetail.GroupName;
                    dataGridView1[4, i + 1].Value = Translist[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = Translist[i].ItemName.ToString();
                    // "I" in column 10 marks the row as an item line.
                    // dataGridView1_EditingControlShowing checks this mark to decide which key
                    // filters a cell gets.
                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[6, i + 1].Value = Translist[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = Translist[i].Desc2__IT_Desc2;
  
                    dataGridView1[11, i + 1].Value = Translist[i].Desc1__IT_Desc1;
                    dataGridView1[23, i + 1].Value = Translist[i].Desc3__IT_Desc3;
                    dataGridView1[24, i + 1].Value = Translist[i].Desc4__IT_Desc4;
                    dataGridView1[31, i + 1].Value = Translist[i].RateType__IT_RateType.ToString();
                    dataGridView1[22, i + 1].Value = Translist[i].Remark2__IT_Remark2.ToString();
                    dataGridView1[23, i + 1].Value = Translist[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[24, i + 1].Value = Translist[i].Desc4__IT_Desc4.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(Translist[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(Translist[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(Translist[i].Mtrs__IT_Mtrs.ToString());
                    // Rate type "M" puts the metre quantity in column 32, and any other rate type
                    // puts the piece count there.
                    if (Translist[i].RateType__IT_RateType == "M")
                    {
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(Translist[i].Mtrs__IT_Mtrs.ToString());
                    }
                    else
                    {
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(Translist[i].Pcs__IT_Pcs.ToString());
                    }
                    dataGridView1[32, i + 1].Value = Translist[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = Translist[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = Translist[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = Translist[i].SubTotal__IT_SubTotal.ToString();
                }

                // Setting the total raises txtTotal_TextChanged, which copies the bill amount into
                // the receipt grid.
                txtTotal.Text = theData.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Allows only the digits 0 to 9 and backspace (char 8) in the payment-days box, so
                // the days cannot be negative or a fraction.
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
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        private void txtColour_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem itm;
                // Opens the same modal list picker as the delivery box, but over keyword group 51,
                // at its own offset from gbWork, with a fixed 250 by 300 size.
                frmList ofrm = new frmList();
                ofrm.strKeyCode = "Colour";
                ofrm.Text = "Colour";
                ofrm.intKeyNo = 51;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrm.InputText = e.KeyCode.ToString();
                }

                // Pass items
                List<ABM6_Item.Keyword> KeyworkItems = new List<ABM6_Item.Keyword>();
                KeyworkItems = Program.ObjKeywordDL.FillList(51);

                List<AmisysItem> LItems = new List<AmisysItem>();
                for (int i = 0; i < KeyworkItems.Count; i++)
                {
                    LItems.Add(new AmisysItem(KeyworkItems[i].KeyValue__Z_KeyValue, KeyworkItems[i].GrpNo__Z_GrpNo));
                }

                ofrm.Myitems = LItems;

                ofrm.X_Axis = this.gbWork.Location.X + 300;
                ofrm.Y_Axis = this.gbWork.Location.Y + 170;


                ofrm.W_Width = 250;
                ofrm.H_Height = 300;
                ofrm.ShowDialog();
                itm = ofrm.SelItem;
                txtColour.Text = itm.Text;
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        public void Fill_CmbTaxType()
        {
            try
            {
                // The tax types are read for the company held in Program.MyCmp2. Each item carries
                // the tax type's text and its id, and that id is read later as Value.
                ABM6_Account.Defination.TaxType objTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                cmbtaxtype.Items.Clear();
                List<ABM6_Account.Defination.TaxType> Type = new List<ABM6_Account.Defination.TaxType>();
                Type = objTaxType.ReadAllTaxType();
                if (Type.Count > 0)
                {
                    for (int i = 0; i < Type.Count; i++)
                    {
                        cmbtaxtype.Items.Add(new AmisysItem(Type[i].TaxType__z_taxtype.ToString(), Type[i].Id__Z_Id));
                    }
                    if (cmbtaxtype.Items.Count > 0)
                    {
                        // Setting Text to the first item's text selects it, which runs
                        // cmbtaxtype_SelectedIndexChanged and starts the invoice-type,
                        // purchase-account and tax-account cascade. If no tax types come back, the
                        // combo stays empty and the cascade does not start.
                        cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        public void Fill_CmbInvType()
        {
            try
            {
                // Needs a selected tax type. If SelectedItem is null, the cast gives null and
                // reading Value throws into the catch before the invoice-type list is cleared.
                int TaxId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ABM6_Account.Defination.InvoiceType objInvType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                List<ABM6_Account.Defination.InvoiceType> Invtype = new List<ABM6_Account.Defination.InvoiceType>();
                cmbInvType.Items.Clear();
                Invtype = objInvType.Read(TaxId);
                if (Invtype.Count > 0)
                {
                    for (int i = 0; i < Invtype.Count; i++)
                    {
                        cmbInvType.Items.Add(new AmisysItem(Invtype[i].InvType__Z_InvType.ToString(), Invtype[i].Id__Z_Id));
                    }
                    if (cmbInvType.Items.Count > 0)
                    {
                        // Selecting the first invoice type runs cmbInvType_SelectedIndexChanged,
                        // which fills the purchase accounts. If no invoice types come back for
                        // this tax type, the combo stays empty and the accounts are not refilled.
                        cmbInvType.Text = cmbInvType.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_CmbInvType();
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The tax type id and invoice type id are both read from the selected items' Value
                // and passed to fill_comboSales as its two filter ids.
                int SalesId1 = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                int SalesId2 = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());

                fill_comboSales(SalesId1, SalesId2);
            }


            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        public void fill_comboSales(long SalesId1, int SalesId2)
        {
            try
            {
                cmbsales.Items.Clear();

                List<ABM6_Account.Account> Acc_items = new List<ABM6_Account.Account>();
                // Reads the accounts under the purchase group, filtered by the tax type id and
                // invoice type id. Each combo item carries the account name, id, first contact
                // person (later used as the invoice prefix), tax type id and tax percent.
                Acc_items = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpPurchase.ToString(), SalesId1, SalesId2);

                if (Acc_items.Count > 0)
                {
                 
                    for (int i = 0; i < Acc_items.Count; i++)
                    {
                        // For the "TaxFree" tax type, only the account whose id equals
                        // Program.oGlobal.PurchaseReturnedAcc is listed. For any other tax type,
                        // every account returned is listed.
                        if (cmbtaxtype.Text == "TaxFree")
                        {
                            if (Acc_items[i].Id__AM_AccId == Program.oGlobal.PurchaseReturnedAcc)
                            {
                                cmbsales.Items.Add(new AmisysItem(Acc_items[i].Name__AM_AccName.ToString(), Acc_items[i].Id__AM_AccId, Acc_items[i].AccDetails.ContactPerson1__AD_CtPerson1, Acc_items[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", Acc_items[i].AccDetails.TaxPer__AD_TaxPer));
                            }
                        }
                        else
                        {
                            cmbsales.Items.Add(new AmisysItem(Acc_items[i].Name__AM_AccName.ToString(), Acc_items[i].Id__AM_AccId, Acc_items[i].AccDetails.ContactPerson1__AD_CtPerson1, Acc_items[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", Acc_items[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                        
                    }
                }
                if (cmbsales.Items.Count > 0)
                {
                    // Selecting the first account runs cmbsales_SelectedIndexChanged, which sets
                    // the invoice number and fills cmbTax1.
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
                else
                {
                    // With no account to select, the tax-account combo is emptied so it cannot
                    // show accounts from an earlier selection. Under TaxFree, an empty list means
                    // the purchase return account setting did not match any returned account, and
                    // a warning asks the user to set it.
                    cmbTax1.Items.Clear();
                    if (cmbtaxtype.Text == "TaxFree")
                    {
                        System.Windows.Forms.MessageBox.Show("Set Variable - Purchase Return Account ", "Warning Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning); 
                        return; 
                    }
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }


        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {
            try
            {
                cmbTax1.Items.Clear();
                // Needs a selected purchase account, because its id is used to pick the default
                // tax account. If SelectedItem is null, the cast gives null and reading Value
                // throws into the catch after the combo has been cleared.
                int SalesItemId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                long SalesId = Convert.ToInt64(SalesItemId.ToString());
                int SI = 0;
                List<ABM6_Account.Account> Acc_items = new List<ABM6_Account.Account>();
                Acc_items = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);
                if (Acc_items.Count > 0)
                {
                    for (int i = 0; i < Acc_items.Count; i++)
                    {
                        // SI keeps the index of the tax account whose id equals the purchase
                        // account id. If several match, the last one wins. If none match, SI stays
                        // 0 and the first account is shown.
                        if (SalesId == Acc_items[i].Id__AM_AccId)
                        {
                            SI = i;
                        }
                        cmbTax1.Items.Add(new AmisysItem(Acc_items[i].Name__AM_AccName.ToString(), Acc_items[i].Id__AM_AccId, "0", Acc_items[i].AccDetails.TaxPer__AD_TaxPer));
                    }
                    if (cmbTax1.Items.Count > 0)
                    {
                        cmbTax1.Text = cmbTax1.Items[SI].ToString();
                    }
                }
                else
                {
                    // When no tax accounts come back, a "---" placeholder with id 0 is added and
                    // selected. cmbTax1_SelectedIndexChanged then passes 0 to Fill_CmbTax2, which
                    // also shows its placeholder.
                    cmbTax1.Items.Add(new AmisysItem("---", 0));
                    cmbTax1.Text = cmbTax1.Items[0].ToString();
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            try
            {
                cmbTax2.Items.Clear();
                int SalesItemId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                long SalesId = Convert.ToInt64(SalesItemId.ToString());
                int SI = 0;
                List<ABM6_Account.Account> Acc_items = new List<ABM6_Account.Account>();
                // The second tax list is read even for a zero id, but its result is used only when
                // TaxTypeId is above zero and the tax type text is "VAT". Every other case shows
                // the "---" placeholder.
                Acc_items = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);
                if (TaxTypeId > 0)
                {
                    if (cmbtaxtype.Text == "VAT")
                    {
                        if (Acc_items.Count > 0)
                        {
                            for (int i = 0; i < Acc_items.Count; i++)
                            {
                                // As in Fill_CmbTax1, a tax account whose id equals the purchase
                                // account id becomes the default selection, and otherwise the
                                // first one is selected. If VAT returns no accounts, cmbTax2 is
                                // left empty and nothing is selected.
                                if (SalesId == Acc_items[i].Id__AM_AccId)
                                {
                                    SI = i;
                                }

                                cmbTax2.Items.Add(new AmisysItem(Acc_items[i].Name__AM_AccName.ToString(), Acc_items[i].Id__AM_AccId, "", Acc_items[i].AccDetails.TaxPer__AD_TaxPer));
                            }
                        }
                        if (cmbTax2.Items.Count > 0)
                        {
                            cmbTax2.Text = cmbTax2.Items[SI].ToString();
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
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The selected first tax account's id is passed to Fill_CmbTax2 as its tax type
                // id, always with VAT type "I". Fill_CmbTax2 runs before the grid write below, so
                // cmbTax2's handler fills its own row first.
                int TaxTypeId = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                string VatType = "I";
                Fill_CmbTax2(TaxTypeId, VatType);
            
                if (cmbTax1.Text != null)
                {
                    // The first tax account's name goes into column 3 and its Value2 into column
                    // 34 of the row 14 from the bottom. For example, with 20 rows that is row 6.
                    // If the grid has fewer than 14 rows, the index is negative and the write
                    // throws into the catch.
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbTax2.Text != null)
                {
                    // The second tax account is written one row below the first, at 13 from the
                    // bottom, with the name in column 3 and Value2 in column 34. Adding or
                    // removing rows at the bottom moves both tax rows with it.
                    dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Value2.ToString();
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Recalculation runs only while blnGridChanged is true. txtTotal_TextChanged turns
                // it off while it clears rows in bulk.
                if (blnGridChanged == true)
                {
                    // RcptPymtGridCalculate is given the grid by reference. Afterwards, column 11
                    // of the bottom row holds the value copied into the amount-received box, and
                    // txtTotal_TextChanged compares that amount with the invoice total.
                    AmiGridView.RcptPymtGridCalculate(ref DataGridView2);

                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
    }
}

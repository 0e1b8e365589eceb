/*
 * Event handlers and fill routines for a purchase return entry form that has a header, an item
 * grid (dataGridView1) and a receipt/payment grid (DataGridView2). Selections cascade through the
 * combo handlers. A tax type refills the invoice types, and an invoice type refills the purchase
 * accounts. A purchase account sets the invoice number and refills the first tax account list, and
 * that list refills the second. Both tax choices are written into rows a fixed distance from the
 * end of the item grid. Fill_DirectData_FromChallan copies a challan's header and lines into the
 * form, and the blnGridChanged field controls whether edits to DataGridView2 recalculate it.
 */
using System;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using System.Reflection;
using ABM6_Account;
using ABM6_Account.Defination;
using System.Collections.Generic;
using ABM6_Item;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;
using ABM_6.MDI;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnZALDANONew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Selecting all the text on entry lets a typed value replace the old quantity instead of
        /// being inserted into it.
        /// </summary>
        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtMeterQty.SelectAll();
            }
            catch (Exception ex)
            {
                // Each non-empty method in this file uses the same pattern: it joins the form
                // name, the running method's name (from reflection), the exception message and its
                // source into LogMessage. It then shows that text and writes it to the exception
                // log, so the exception never leaves the event handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                double BillValue = 0;
                double ReceivableAmount = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    BillValue = Convert.ToDouble(txtTotal.Text.ToString());
                }
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    ReceivableAmount = Convert.ToDouble(txtRecAmt.Text.ToString());
                }


                if (ReceivableAmount > BillValue)
                {
                    if (ReceivableAmount > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            // Turning blnGridChanged off makes DataGridView2_CellValueChanged skip
                            // recalculation while the loop resets cells, so the grid is worked out
                            // after the flag is back on and the bill value is written.
                            blnGridChanged = false;
                            // The loop covers rows 1 through Count - 2 and leaves row 0 and the
                            // last row alone. Only rows whose column 0 reads "P" and whose column
                            // 11 holds a non-empty amount are reset to "0" and have their column 1
                            // unticked.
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
                            blnGridChanged = true;

                            // These writes happen with blnGridChanged true. With
                            // DataGridView2_CellValueChanged handling the grid, each write
                            // recalculates it and refreshes txtRecAmt.
                            DataGridView2[11, 1].Value = BillValue.ToString();
                            DataGridView2[11, 2].Value = BillValue.ToString();
                        }
                    }
                }
                else
                {
                    // When the receivable does not exceed the bill, no rows are cleared and only
                    // the bill value is written to rows 1 and 2.
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = BillValue.ToString();
                        DataGridView2[11, 2].Value = BillValue.ToString();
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
        /// Reacts to a new purchase account. It reads the account's details by the selected item's
        /// Value id and uses the ContactPerson1 field as the invoice prefix. It then asks
        /// ObjPurchaseDL for the next number under that prefix and for the formatted invoice
        /// number, and refills the first tax account list. If no item is selected, the cast yields
        /// null and reading Value throws into the catch.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int TaxTypeId;
                string VatType;
                AccountDetail objAccount = new AccountDetail();

                int intCustomerId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());

                objAccount = ObjPurchaseDL.Read(intCustomerId);
                txtPrefix.Text = objAccount.ContactPerson1__AD_CtPerson1;
                string Prefix = txtPrefix.Text;
                // The number passes through txtInvNo and is parsed back with Convert.ToInt32, so
                // the text must be a plain integer for GetInvoiceNumber to be reached.
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(Prefix));

                int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());

                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvNo);
                // Value2 and Value3 of the selected account entry supply the tax type id and the
                // percentage that are handed to Fill_CmbTax1.
                TaxTypeId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value2.ToString());
                double Per = ((AmisysItem)cmbsales.SelectedItem).Value3;
                // VatType is "I" only when the tax type text is exactly "VAT"; any other tax type
                // sends "-" to the tax account lookup.
                if (cmbtaxtype.Text == "VAT")
                { VatType = "I"; }
                else
                { VatType = "-"; }
                Fill_CmbTax1(TaxTypeId, Per, VatType);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the delivery field opens a frmList pop-up of keywords and puts the
        /// chosen entry's text in the box. Key values 65 to 90 are the letter keys A to Z, whose
        /// KeyCode names are the single letters. A typed letter is therefore handed to the pop-up
        /// as InputText, while other keys open it without any InputText.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                AmisysItem objitem;
                frmList Obj = new frmList();
                Obj.strKeyCode = "DeliveryAt";
                Obj.Text = "Delivery At";
                Obj.intKeyNo = 11;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    Obj.InputText = e.KeyCode.ToString();
                }
                List<Keyword> keywords = new List<Keyword>();
                // The same group number 11 is set as intKeyNo above and used here to read the
                // keywords.
                keywords = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> items = new List<AmisysItem>();
                // Each keyword becomes an AmisysItem built from its KeyValue and GrpNo fields,
                // kept in the order FillList returns them.
                for (int i = 0; i < keywords.Count; i++)
                {
                    items.Add(new AmisysItem(keywords[i].KeyValue__Z_KeyValue, keywords[i].GrpNo__Z_GrpNo));
                }
                Obj.Myitems = items;
                // The pop-up sits at a fixed offset from the gbWork group box and takes the
                // delivery field's width and a height of 350.
                Obj.X_Axis = gbWork.Location.X + 650;
                Obj.Y_Axis = gbWork.Location.Y + 120;
                Obj.W_Width = txtDeliveryAt.Width;
                Obj.H_Height = 350;
                // ShowDialog blocks until the pop-up closes, so SelItem is read only after the
                // user has finished with the list.
                Obj.ShowDialog();
                objitem = Obj.SelItem;

                txtDeliveryAt.Text = objitem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Every change to the pieces text resets the unit combo to its first item. If the combo
        /// has no items, the index throws and the catch reports it.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            try
            {
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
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
        /// Keeps the challan date and the LR date equal to the invoice date each time the invoice
        /// date changes.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Character codes 48 to 57 are the digits 0 to 9, and 8 is backspace. Any other key press
        /// is marked handled, so the text box does not insert it.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < 48 || e.KeyChar > 57)) && (e.KeyChar != 8))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Chooses which key filter the grid's editing control gets for the cell being edited. A
        /// filter is considered when the column is 34, when the row is the last row, or when column
        /// 10 of the row is not "I". Within those cases, column 3 gets AllowAll and column 34 gets
        /// CheckKeyDigitForInvoice. Example: editing column 3 of a loaded challan row gets neither
        /// filter, because column 10 is "I" and it is not the last row. Column 34 always gets the
        /// digit check.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                DataGridViewCell cs = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;
                int ColIndex = cs.ColumnIndex;
                int RowIndex = cs.RowIndex;
                // The conditions are evaluated left to right, so column 10 is read only when the
                // column is not 34 and the row is not the last. If that cell holds no value,
                // ToString throws and the catch reports it.
                if (ColIndex == 34 || RowIndex == RowCount - 1 || dataGridView1[10, RowIndex].Value.ToString() != "I")
                {
                    if (ColIndex == 3)
                    {
                        // The handler is added each time an editing control is shown. The grid can
                        // reuse its editing control, so earlier handlers are removed first above.
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    if (ColIndex == 34)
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


        /// <summary>
        /// Loads the challans matching Id into the form. The header fields come from the first
        /// challan returned, and the challan and bale numbers of all returned challans are joined
        /// into comma lists. Each transaction line becomes a row of dataGridView1. An empty result
        /// makes lstChallan[0] throw, so nothing is filled and the error is reported.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<PChallan> lstChallan = new List<PChallan>();
                PChallan objChallan = new PChallan();

                // The custmoreFlag entry in the SalesInvoiceNew section of the company INI file
                // defaults to "F". Only "T" disables the customer list, which keeps the customer
                // taken from the challan.
                string StrcustmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");

                if (StrcustmoreFlag == "T")
                {
                    alstCustomer.Enabled = false;
                }
                else
                {
                    alstCustomer.Enabled = true;
                }
                lstChallan = ObjChallanPDL.Read_ChallanForInvoice(Id);
                objChallan = lstChallan[0];

                string strChallanNo = "", BaleNo = "";
                // Each value is followed by a comma, and the last comma is cut off afterwards. For
                // challans with reference numbers C1 and C2, the text becomes "C1,C2".
                for (int i = 0; i < lstChallan.Count; i++)
                {
                    strChallanNo = strChallanNo + lstChallan[i].CustRefNo__IM_CustRefNo + ",";

                    BaleNo = BaleNo + lstChallan[i].BaleNo__IM_BaleNo + ",";
                }
                if (strChallanNo.Length > 0)
                {
                    strChallanNo = strChallanNo.Substring(0, strChallanNo.Length - 1);
                }
                if (BaleNo.Length > 0)
                {
                    BaleNo = BaleNo.Substring(0, BaleNo.Length - 1);
                }

                txtChallanNo.Text = strChallanNo;
                txtBaleNo.Text = BaleNo.ToString();
                alstCustomer.SelId =
                            int.Parse(objChallan.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = objChallan.CustName.ToString();
                txtLrNo.Text = objChallan.LRNo__IM_LRNo.ToString();
                // dtpLrDate is assigned after dtpDate, so any copy that dtpDate_ValueChanged makes
                // into it is replaced by the challan's own LR date.
                dtpDate.Value = objChallan.Date__IM_Date;
                dtpChallanDate.Value = objChallan.Date__IM_Date;
                dtpLrDate.Value = objChallan.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(objChallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = objChallan.AgentName.ToString();
                alstHaste.SelId = objChallan.HasteId__IM_HasteId;
                alstHaste.SelText = objChallan.HasteName;
                txtTransport.Text = objChallan.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = objChallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = objChallan.Remarks1__IM_Remarks1;

                ItemGroup objRes = new ItemGroup();
                ABM6_Item.Item objResItem = new ABM6_Item.Item();
                List<PChallanTransaction> lstChallanTransaction = new List<PChallanTransaction>();
                lstChallanTransaction = ObjChallanPDL.Read_Transaction_Data_ForInvoice(strChallanId);
                int ItemId;
                // Rows are inserted from index 1 onward, so row 0 stays above them, and column 0
                // gets a 1-based line number. Each line's item is read through ObjItemDL to get
                // the group number and group name for columns 2 and 3.
                for (int i = 0; i < lstChallanTransaction.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    ItemId = Convert.ToInt32((lstChallanTransaction[i].ItemId__IT_ItemId.ToString()));
                    objResItem = Program.ObjItemDL.ReadItem(ItemId);
                    int intGrpNo = Convert.ToInt32(objResItem.GroupNo__IM_GrpNo.ToString());
                    // Every loaded row carries the customer id that was just set on alstCustomer.
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, i + 1].Value = intGrpNo;
                    dataGridView1[3, i + 1].Value = objResItem.GroupName;
                    dataGridView1[4, i + 1].Value = lstChallanTransaction[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstChallanTransaction[i].ItemName.ToString();
                    // Setting column 10 to "I" marks the row as a loaded item line, and
                    // dataGridView1_EditingControlShowing checks this mark when choosing key
                    // filters.
                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[6, i + 1].Value = lstChallanTransaction[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = lstChallanTransaction[i].Desc2__IT_Desc2;
                    dataGridView1[11, i + 1].Value = lstChallanTransaction[i].Desc1__IT_Desc1;
                    dataGridView1[23, i + 1].Value = lstChallanTransaction[i].Desc3__IT_Desc3;
                    dataGridView1[24, i + 1].Value = lstChallanTransaction[i].Desc4__IT_Desc4;
                    dataGridView1[31, i + 1].Value = lstChallanTransaction[i].RateType__IT_RateType.ToString();
                    dataGridView1[22, i + 1].Value = lstChallanTransaction[i].Remark2__IT_Remark2.ToString();
                    dataGridView1[23, i + 1].Value = lstChallanTransaction[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[24, i + 1].Value = lstChallanTransaction[i].Desc4__IT_Desc4.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstChallanTransaction[i].Pcs__IT_Pcs.ToString());
                    // Pieces and metres go into columns 28 and 29 as doubles, converted through
                    // their text form.
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstChallanTransaction[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstChallanTransaction[i].Mtrs__IT_Mtrs.ToString());

                    if (lstChallanTransaction[i].RateType__IT_RateType == "M")
                    {
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(lstChallanTransaction[i].Mtrs__IT_Mtrs.ToString());
                    }
                    else
                    {
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(lstChallanTransaction[i].Pcs__IT_Pcs.ToString());
                    }

                    dataGridView1[32, i + 1].Value = lstChallanTransaction[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = lstChallanTransaction[i].Pcs__IT_Pcs.ToString();
                    // Rate and subtotal are stored as text in columns 34 and 35.
                    dataGridView1[34, i + 1].Value = lstChallanTransaction[i].Rate__IT_Rate.ToString();


                    dataGridView1[35, i + 1].Value = lstChallanTransaction[i].SubTotal__IT_SubTotal.ToString();

                }
                // The form total is taken from the challan's bill amount. When
                // txtTotal_TextChanged runs, it passes this amount on to the payment grid.
                txtTotal.Text = objChallan.BillAmt__IM_BillAmt.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Uses the same digit-and-backspace filter as txtInvNo_KeyPress, applied to the payment
        /// days field.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < 48 || e.KeyChar > 57)) && (e.KeyChar != 8))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like txtDeliveryAt_KeyDown, but it lists keywords of group 51, fills txtColour,
        /// and opens a 250 by 300 pop-up at its own offset from gbWork.
        /// </summary>
        private void txtColour_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem objitem;
                frmList Obj = new frmList();
                Obj.strKeyCode = "Colour";
                Obj.Text = "Colour";
                Obj.intKeyNo = 51;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    Obj.InputText = e.KeyCode.ToString();
                }
                List<Keyword> keywords = new List<Keyword>();
                keywords = Program.ObjKeywordDL.FillList(51);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < keywords.Count; i++)
                {
                    items.Add(new AmisysItem(keywords[i].KeyValue__Z_KeyValue, keywords[i].GrpNo__Z_GrpNo));
                }
                Obj.Myitems = items;
                Obj.X_Axis = gbWork.Location.X + 300;
                Obj.Y_Axis = gbWork.Location.Y + 170;
                Obj.W_Width = 250;
                Obj.H_Height = 300;
                Obj.ShowDialog();
                objitem = Obj.SelItem;
                txtColour.Text = objitem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the tax type combo from every tax type read through a TaxType object bound to
        /// Program.MyCmp2, with each entry pairing the type's name and its Id. With no tax types
        /// the combo stays empty, and the read of its SelectedItem in Fill_CmbInvType then throws
        /// and is reported there.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {
                TaxType TaxType = new TaxType(Program.MyCmp2);

                cmbtaxtype.Items.Clear();

                List<TaxType> lstTaxType = new List<TaxType>();
                lstTaxType = TaxType.ReadAllTaxType();

                if (lstTaxType.Count > 0)
                {
                    for (int i = 0; i < lstTaxType.Count; i++)
                    {
                        cmbtaxtype.Items.Add(new AmisysItem(lstTaxType[i].TaxType__z_taxtype.ToString(), lstTaxType[i].Id__Z_Id));
                    }
                    if (cmbtaxtype.Items.Count > 0)
                    {
                        // Setting Text to an item's text selects that item, and
                        // cmbtaxtype_SelectedIndexChanged answers a selection change by calling
                        // Fill_CmbInvType.
                        cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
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
        /// Rebuilds the invoice type combo for the selected tax type, whose Id comes from the
        /// selected item's Value, and selects the first invoice type by text.
        /// </summary>
        public void Fill_CmbInvType()
        {
            try
            {

                int TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());

                InvoiceType InvoiceTypes = new InvoiceType(Program.MyCmp2);
                List<InvoiceType> lstInvType = new List<InvoiceType>();

                cmbInvType.Items.Clear();

                lstInvType = InvoiceTypes.Read(TaxTypeId);

                if (lstInvType.Count > 0)
                {
                    for (int i = 0; i < lstInvType.Count; i++)
                    {
                        cmbInvType.Items.Add(new AmisysItem(lstInvType[i].InvType__Z_InvType.ToString(), lstInvType[i].Id__Z_Id));
                    }

                    if (cmbInvType.Items.Count > 0)
                    {
                        cmbInvType.Text = cmbInvType.Items[0].ToString();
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

        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_CmbInvType();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the selected tax type id and invoice type id and passes them to fill_comboSales as
        /// its two filter arguments.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                int InvType = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());

                fill_comboSales(TaxTypeId, InvType);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the purchase account combo with the accounts ReadAccountSales returns for the
        /// purchase group and the given tax type and invoice type ids. For the "TaxFree" tax type,
        /// only the account whose id equals PurchaseReturnedAcc is listed; for any other type,
        /// every returned account is listed. Example: three accounts returned under "TaxFree", one
        /// of them the configured return account, leave a single entry.
        /// </summary>
        public void fill_comboSales(long SalesId1, int SalesId2)
        {
            try
            {
                cmbsales.Items.Clear();
                List<ABM6_Account.Account> lstAcData = new List<ABM6_Account.Account>();
                lstAcData = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpPurchase.ToString(), SalesId1, SalesId2);
                if (lstAcData.Count > 0)
                {
                    for (int i = 0; i < lstAcData.Count; i++)
                    {
                        if (cmbtaxtype.Text == "TaxFree")
                        {
                            if (lstAcData[i].Id__AM_AccId == Program.oGlobal.PurchaseReturnedAcc)
                            {
                                // Each entry carries the account's name and id along with its
                                // contact person, tax type id and tax percentage from the account
                                // details.
                                cmbsales.Items.Add(new AmisysItem(lstAcData[i].Name__AM_AccName.ToString(), lstAcData[i].Id__AM_AccId, lstAcData[i].AccDetails.ContactPerson1__AD_CtPerson1, lstAcData[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", lstAcData[i].AccDetails.TaxPer__AD_TaxPer));
                            }
                        }
                        else
                        {
                            cmbsales.Items.Add(new AmisysItem(lstAcData[i].Name__AM_AccName.ToString(), lstAcData[i].Id__AM_AccId, lstAcData[i].AccDetails.ContactPerson1__AD_CtPerson1, lstAcData[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", lstAcData[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                // An empty list clears the first tax combo. Under "TaxFree" it also shows a
                // warning to set the purchase return account, since that account is the only one
                // that could be listed.
                if (cmbsales.Items.Count > 0)
                {
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
                else
                {
                    cmbTax1.Items.Clear();
                    if (cmbtaxtype.Text == "TaxFree")
                    {

                        MessageBox.Show("Set Variable - Purchase Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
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
        /// Fills the first tax account combo from ReadTax1Acc for the given tax type, percentage
        /// and VAT type. It preselects the entry whose id equals the selected purchase account's
        /// id, or the first entry when none matches; if several match, the last one wins. With no
        /// accounts, a single "---" entry with id 0 is added instead.
        /// </summary>
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {
            try
            {
                cmbTax1.Items.Clear();
                long accid = 0;
                // The selected account id is parsed as an int and converted to long for the
                // comparison with each tax account's id.
                int accoundid = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                accid = Convert.ToInt64(accoundid.ToString());
                int SelIndex = 0;
                List<ABM6_Account.Account> lstTax1Acc = new List<ABM6_Account.Account>();
                lstTax1Acc = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);
                if (lstTax1Acc.Count > 0)
                {
                    for (int i = 0; i < lstTax1Acc.Count; i++)
                    {
                        if (accid == lstTax1Acc[i].Id__AM_AccId)
                        {
                            SelIndex = i;
                        }
                        cmbTax1.Items.Add(new AmisysItem(lstTax1Acc[i].Name__AM_AccName.ToString(), lstTax1Acc[i].Id__AM_AccId, "0", lstTax1Acc[i].AccDetails.TaxPer__AD_TaxPer));
                    }

                    if (cmbTax1.Items.Count > 0)
                    {
                        cmbTax1.Text = cmbTax1.Items[SelIndex].ToString();
                    }
                }
                else
                {
                    // The "---" entry's id of 0 makes cmbTax1_SelectedIndexChanged call
                    // Fill_CmbTax2 with 0, which then shows only "---" as well.
                    cmbTax1.Items.Add(new AmisysItem("---", 0L));
                    cmbTax1.Text = cmbTax1.Items[0].ToString();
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
        /// Fills the second tax account combo. The accounts from ReadTax2Acc are used only when
        /// TaxTypeId is above 0 and the tax type text is "VAT". In that case the entry matching the
        /// selected purchase account's id is preselected, or else the first. In every other case
        /// the combo holds just "---" with id 0, and under VAT with no accounts returned it is left
        /// empty.
        /// </summary>
        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            try
            {

                cmbTax2.Items.Clear();
                long accid = 0;
                int accoundid = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                accid = Convert.ToInt64(accoundid.ToString());
                int SelIndex = 0;
                List<ABM6_Account.Account> lstTax2Acc = new List<ABM6_Account.Account>();
                // The lookup runs before the TaxTypeId check, so it is made even when its result
                // is not used.
                lstTax2Acc = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);
                if (TaxTypeId > 0)
                {
                    if (cmbtaxtype.Text == "VAT")
                    {
                        if (lstTax2Acc.Count > 0)
                        {
                            for (int i = 0; i < lstTax2Acc.Count; i++)
                            {
                                if (accid == lstTax2Acc[i].Id__AM_AccId)
                                {
                                    SelIndex = i;
                                }
                                cmbTax2.Items.Add(new AmisysItem(lstTax2Acc[i].Name__AM_AccName.ToString(), lstTax2Acc[i].Id__AM_AccId, "", lstTax2Acc[i].AccDetails.TaxPer__AD_TaxPer));
                            }
                        }
                        if (cmbTax2.Items.Count > 0)
                        {
                            cmbTax2.Text = cmbTax2.Items[SelIndex].ToString();
                        }
                    }
                    else
                    {
                        cmbTax2.Items.Add(new AmisysItem("---", 0L));
                        cmbTax2.Text = cmbTax2.Items[0].ToString();
                    }
                }
                else
                {
                    cmbTax2.Items.Add(new AmisysItem("---", 0L));
                    cmbTax2.Text = cmbTax2.Items[0].ToString();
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
        /// Passes the chosen first tax account's Value to Fill_CmbTax2 as TaxTypeId, always with
        /// VAT type "I". It then copies the entry's name into column 3 and its Value2 into column
        /// 34 of the item grid row 14 from the end. With 20 rows, that is row index 6.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int TaxTypeId = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                string VatType = "I";
                Fill_CmbTax2(TaxTypeId, VatType);
                if (cmbTax1.Text != null)
                {
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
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
        /// Writes the second tax account's name and Value2 into columns 3 and 34 of the row 13 from
        /// the end, just after the row cmbTax1_SelectedIndexChanged fills. With 20 rows, that is
        /// row index 7.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates the receipt/payment grid after a cell change, but only while blnGridChanged
        /// is true. It then copies the last row's column 11 into txtRecAmt when that cell has a
        /// value. txtTotal_TextChanged clears the flag while it resets many cells, so recalculation
        /// is not run for each of those cells.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

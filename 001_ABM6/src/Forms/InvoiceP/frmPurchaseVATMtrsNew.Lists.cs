/*
 * Runs the combo-box chain, keyword pickers, key filters and challan loading for a purchase
 * invoice form. The chain goes from tax type to invoice type, then to account, then to the first
 * tax account and then the second. Each step clears and refills the next combo and sets its Text
 * to a default item, which selects it and raises that combo's SelectedIndexChanged handler, so one
 * call to Fill_CmbTaxType can fill the whole chain. Picking an account also reads its detail to
 * set the invoice prefix and numbers, and the two tax selections are written into fixed rows near
 * the bottom of the grid. Every handler except FormClosed and txtItemRemarks_KeyDown catches
 * exceptions, shows the message and writes it to the exception log in the same format.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseVATMtrsNew : Form
    {
        /// <summary>
        /// Runs when an account is picked in cmbsales. It reads that account's detail and takes its
        /// ContactPerson1 field as the invoice prefix. It then asks the data layer for the next
        /// number for that prefix and the formatted invoice number. Last it refills cmbTax1 from
        /// the second and third values carried by the selected item, which fill_comboSales set when
        /// it built the item.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Throws if nothing is selected. The catch below reports it, and none of the
                // fields that follow are updated.
                int AccId = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());         

                ABM6_Account.AccountDetail ObjAcDetail = new ABM6_Account.AccountDetail();
                
                ObjAcDetail = ObjPurchaseDL.Read((long)AccId);
                
                // The prefix must be in the text box before GetInvNo, because the number is looked
                // up from txtPrefix.Text.
                txtPrefix.Text = ObjAcDetail.ContactPerson1__AD_CtPerson1;

                String mStrPrefix = txtPrefix.Text;
                
                // The number goes through the text box and is parsed back to int. A result that is
                // not an integer throws here, and txtInvoiceNo is then left unchanged.
                txtInvNo.Text = System.Convert.ToString(ObjPurchaseDL.GetInvNo(mStrPrefix));
                
                int InvNo = System.Convert.ToInt32(txtInvNo.Text.ToString());

                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvNo);

                string vattype;

                int accid = int.Parse( ((Weldano.AmisysItem)cmbsales.SelectedItem).Value2.ToString());
                double per = ((Weldano.AmisysItem)cmbsales.SelectedItem).Value3;
                
                // The match is exact and case-sensitive. Only the tax type text "VAT" gives "I",
                // and every other text, including "vat", gives "-".
                if (cmbtaxtype.Text == "VAT")
                {
                    vattype = "I";
                }
                else
                {
                    vattype = "-";
                }

                // This refills cmbTax1, and selecting its default raises
                // cmbTax1_SelectedIndexChanged. That handler then refills cmbTax2 and writes both
                // tax rows into the grid.
                Fill_CmbTax1(accid, per, vattype);
            }
            catch (System.Exception ex)
            {
                // Builds a message such as "Err ~ <form name> ~  cmbsales_SelectedIndexChanged()
                // :   <exception message> Source : <source>". GetCurrentMethod gives the handler's
                // own name, so the same line can be copied into each handler unchanged.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the keyword picker on any key pressed in txtDeliveryAt and copies the chosen
        /// keyword's text into the box. The same number, 11, is given to the dialog as intKeyNo and
        /// to FillList, so the list shown matches the key number.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelItem;

                ABM_6.MDI.frmList frm1 = new ABM_6.MDI.frmList();

                frm1.strKeyCode = "DeliveryAt";
                frm1.intKeyNo = 11;

                // KeyValue 65 to 90 are Keys.A through Keys.Z. A letter key passes its name, for
                // example "D", as the starting search text, and any other key opens the list with
                // no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm1.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> objKeywords = new List<ABM6_Item.Keyword>();

                objKeywords = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> MyItem = new List<Weldano.AmisysItem>();
                
                for (int i = 0; i < objKeywords.Count; i++)
                {
                    // Each keyword becomes a list item with its KeyValue as the shown text and its
                    // GrpNo as the value.
                    MyItem.Add(new AmisysItem(objKeywords[i].KeyValue__Z_KeyValue, objKeywords[i].GrpNo__Z_GrpNo));
                }
                frm1.Myitems = MyItem;

                // Places the dialog at a fixed offset from the gbWork group box, with a fixed
                // size.
                frm1.X_Axis = this.gbWork.Location.X + 650;
                frm1.Y_Axis = this.gbWork.Location.Y + 40;
                frm1.W_Width = 320;
                frm1.H_Height = 350;
                frm1.ShowDialog();

                // ShowDialog blocks until the picker closes, so SelItem is read only after the
                // user has chosen. If SelItem is null, the next line throws and the catch reports
                // it.
                SelItem = frm1.SelItem;

                txtDeliveryAt.Text = SelItem.Text;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
        /// Any edit to the pieces box resets the unit combo to its first entry. An empty combo
        /// throws on Items[0], and the catch reports it.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            try
            {
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void groupBox2_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps the challan date and the LR date equal to the invoice date whenever the invoice
        /// date changes. This also fires when code sets dtpDate, so callers that want other challan
        /// or LR dates must set them after dtpDate.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through only the digits '0' to '9' (0x30 to 0x39) and backspace. For example, '7'
        /// (0x37) is accepted and '-' (0x2D) is swallowed by setting Handled.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 0x30 || e.KeyChar > 0x39) && (e.KeyChar != '\b'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Chooses which key filter the grid's editing control gets for the cell being edited. The
        /// control can be reused across cells, so both filters are first removed. Without that,
        /// handlers would pile up and one cell's filter would carry over to the next.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell CurCell = this.dataGridView1.CurrentCell;
                int RowC = dataGridView1.Rows.Count;
                int ColI = CurCell.ColumnIndex;
                int RowI = CurCell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // The test stops at the first true part. In column 34 or on the last row, column
                // 10 of the current row is not read. On other rows a filter is attached only when
                // column 10 is not "I", the mark that Fill_DirectData_FromChallan writes into
                // loaded rows.
                if ((ColI == 34) || RowI == RowC - 1 || this.dataGridView1[10, RowI].Value.ToString() != "I")
                {
                    // Column 3 gets AllowAll and column 34 gets CheckKeyDigitForInvoice; other
                    // columns get no filter. For example, in a 20-row grid, editing column 3 of
                    // row 19 (the last row) attaches AllowAll, and editing column 3 of a loaded
                    // row marked "I" attaches nothing.
                    if ((ColI == 3))
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if ((ColI == 34))
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                    
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the invoice header and grid from stored challan data. Header rows are read for Id,
        /// their reference and bale numbers are joined, and the header fields come from the first
        /// row. Transaction rows are then read by the form's strChallanId field, so that field must
        /// already hold the right challan before this call.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.PChallan> MChallan = new List<ABM6_Challan.Defination.PChallan>();
                ABM6_Challan.Defination.PChallan Challan = new ABM6_Challan.Defination.PChallan();
                // Reads the custmoreFlag key from the SalesInvoiceNew section of the company INI
                // file, with "F" as the default. Only "T" locks the customer selector.
                string custflag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (custflag == "T")
                {
                    alstCustomer.Enabled = false;
                }
                else
                {
                    alstCustomer.Enabled = true;
                }

                MChallan = ObjChallanPDL.Read_ChallanForInvoice(Id);

                // An empty result throws here before any field is set, and the catch reports it.
                Challan = MChallan[0];

                string strRefNo = "";
                string strBaleNo = "";

                // Each header row adds its value and a comma. For example, refs "A1" and "B2" give
                // "A1,B2,", and the trailing comma is cut below to leave "A1,B2".
                for (int i = 0; i < MChallan.Count; i++)
                {
                    strRefNo = strRefNo + MChallan[i].CustRefNo__IM_CustRefNo + ",";
                    strBaleNo = strBaleNo + MChallan[i].BaleNo__IM_BaleNo + ",";
                }

                if (strRefNo.Length > 0)
                {
                    strRefNo = strRefNo.Substring(0, strRefNo.Length - 1);
                }

                if (strBaleNo.Length > 0)
                {
                    strBaleNo = strBaleNo.Substring(0, strBaleNo.Length - 1);
                }

                this.txtChallanNo.Text = strRefNo;
                this.txtBaleNo.Text = strBaleNo.ToString();

                this.alstCustomer.SelId = int.Parse(Challan.CustomerId__IM_CustId.ToString());
                this.alstCustomer.SelText = Challan.CustName.ToString();
                this.txtLrNo.Text = Challan.LRNo__IM_LRNo.ToString();
                // Setting dtpDate raises dtpDate_ValueChanged, which copies it into both other
                // pickers. The two lines after it therefore have to come second so that the stored
                // challan and LR dates are kept.
                this.dtpDate.Value = Challan.Date__IM_Date;
                this.dtpChallanDate.Value = Challan.Date__IM_Date;
                this.dtpLrDate.Value = Challan.LRDate__IM_LRDate;
                this.alstAgent.SelId = int.Parse(Challan.AgentId__IM_AgentId.ToString());
                this.alstAgent.SelText = Challan.AgentName.ToString();
                this.alstHaste.SelId = Challan.HasteId__IM_HasteId;
                this.alstHaste.SelText = Challan.HasteName;
                this.txtTransport.Text = Challan.TransportName__IM_Transport.ToString();
                this.txtDeliveryAt.Text = Challan.DeliveryAt__IM_DeliveryAt.ToString();
                this.txtRemarks.Text = Challan.Remarks1__IM_Remarks1;

                ABM6_Item.ItemGroup objItem = new ABM6_Item.ItemGroup();
                
                ABM6_Item.Item result1 = new ABM6_Item.Item();
                
                List<ABM6_Challan.PChallanTransaction> objTrans = new List<ABM6_Challan.PChallanTransaction>();

                objTrans = ObjChallanPDL.Read_Transaction_Data_ForInvoice(strChallanId);

                for (int i = 0; i < objTrans.Count; i++)
                {
                    // Inserting at index i + 1 keeps row 0 above the loaded lines. For example,
                    // three transactions land in rows 1, 2 and 3 with serials 1, 2 and 3. Row 0
                    // must already exist, or the first insert at index 1 throws.
                    this.dataGridView1.Rows.Insert(i + 1, 1);
                    this.dataGridView1[0, i + 1].Value = i + 1;
                    
                    int ItemId=Convert.ToInt32(objTrans[i].ItemId__IT_ItemId.ToString());

                    // Each item is read so that its group number and group name can fill columns 2
                    // and 3.
                    result1 = Program.ObjItemDL.ReadItem(ItemId);

                    int GroupNo=Convert.ToInt32(result1.GroupNo__IM_GrpNo.ToString());

                    // Column 1 takes the customer id set on alstCustomer a few lines above, not a
                    // value from the transaction.
                    this.dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    this.dataGridView1[2, i + 1].Value = GroupNo;
                    this.dataGridView1[3, i + 1].Value = result1.GroupName;
                    this.dataGridView1[4, i + 1].Value = objTrans[i].ItemId__IT_ItemId.ToString();
                    this.dataGridView1[5, i + 1].Value = objTrans[i].ItemName.ToString();

                    // This "I" mark is what dataGridView1_EditingControlShowing tests to withhold
                    // key filters from loaded rows.
                    this.dataGridView1[10, i + 1].Value = "I";

                    this.dataGridView1[6, i + 1].Value = objTrans[i].Desc1__IT_Desc1;
                    this.dataGridView1[7, i + 1].Value = objTrans[i].Desc2__IT_Desc2;
                    this.dataGridView1[11, i + 1].Value = objTrans[i].Desc1__IT_Desc1;
                    this.dataGridView1[23, i + 1].Value = objTrans[i].Desc3__IT_Desc3;
                    this.dataGridView1[24, i + 1].Value = objTrans[i].Desc4__IT_Desc4;
                    this.dataGridView1[31, i + 1].Value = objTrans[i].RateType__IT_RateType.ToString();
                    
                    this.dataGridView1[22, i + 1].Value = objTrans[i].Remark2__IT_Remark2.ToString();
                    this.dataGridView1[23, i + 1].Value = objTrans[i].Desc3__IT_Desc3.ToString();
                    this.dataGridView1[24, i + 1].Value = objTrans[i].Desc4__IT_Desc4.ToString();
                    this.dataGridView1[33, i + 1].Value = Convert.ToDouble(objTrans[i].Pcs__IT_Pcs.ToString());
                    this.dataGridView1[28, i + 1].Value = Convert.ToDouble(objTrans[i].Pcs__IT_Pcs.ToString());
                    this.dataGridView1[29, i + 1].Value = Convert.ToDouble(objTrans[i].Mtrs__IT_Mtrs.ToString());


                    if (objTrans[i].RateType__IT_RateType == "M")
                    {
                        this.dataGridView1[32, i + 1].Value = Convert.ToDouble(objTrans[i].Mtrs__IT_Mtrs.ToString());
                    }
                    else
                    {
                        this.dataGridView1[32, i + 1].Value = Convert.ToDouble(objTrans[i].Pcs__IT_Pcs.ToString());
                    }
                    
                    this.dataGridView1[32, i + 1].Value = objTrans[i].StockQty__IT_StockQty.ToString();
                    this.dataGridView1[33, i + 1].Value = objTrans[i].Pcs__IT_Pcs.ToString();
                    this.dataGridView1[34, i + 1].Value = objTrans[i].Rate__IT_Rate.ToString();
                    this.dataGridView1[35, i + 1].Value = objTrans[i].SubTotal__IT_SubTotal.ToString();
                }
                // The total is taken from the challan's stored bill amount, not summed from the
                // grid rows.
                this.txtTotal.Text = Challan.BillAmt__IM_BillAmt.ToString();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same digits-and-backspace filter as txtInvNo_KeyPress.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 0x30 || e.KeyChar > 0x39) && (e.KeyChar != '\b'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the keyword picker with list 51, the same list txtItemRemarks_KeyDown uses, at its
        /// own offset and size.
        /// </summary>
        private void txtColour_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelItem;
                ABM_6.MDI.frmList frm1 = new ABM_6.MDI.frmList();

                frm1.strKeyCode = "Colour";
                frm1.intKeyNo = 51;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm1.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> objKeywords = new List<ABM6_Item.Keyword>();

                objKeywords = Program.ObjKeywordDL.FillList(51);

                List<AmisysItem> MyItem = new List<Weldano.AmisysItem>();
                
                for (int i = 0; i < objKeywords.Count; i++)
                {
                    MyItem.Add(new AmisysItem(objKeywords[i].KeyValue__Z_KeyValue, objKeywords[i].GrpNo__Z_GrpNo));
                }

                frm1.Myitems = MyItem;
                frm1.X_Axis = this.gbWork.Location.X + 380;
                frm1.Y_Axis = this.gbWork.Location.Y + 160;
                frm1.W_Width = 250;
                frm1.H_Height = 300;
                frm1.ShowDialog();

                SelItem = frm1.SelItem;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Starts the combo chain. It loads every tax type for the company in Program.MyCmp2, with
        /// the type text shown and its Id as the value, and selects the first one, which raises
        /// cmbtaxtype_SelectedIndexChanged. If no tax types come back, the combo stays empty and no
        /// later combo is filled.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {
                ABM6_Account.Defination.TaxType ObjTaxType = new ABM6_Account.Defination.TaxType(ABM_6.Program.MyCmp2);
                cmbtaxtype.Items.Clear();
                List<ABM6_Account.Defination.TaxType> MTaxType = new List<ABM6_Account.Defination.TaxType>();

                MTaxType = ObjTaxType.ReadAllTaxType();

                if (MTaxType.Count > 0)
                {
                    for (int i = 0; i < MTaxType.Count; i++)
                    {
                        cmbtaxtype.Items.Add(new Weldano.AmisysItem(MTaxType[i].TaxType__z_taxtype.ToString(), MTaxType[i].Id__Z_Id));
                    }
                    if (cmbtaxtype.Items.Count > 0)
                    {
                        cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the invoice types linked to the selected tax type's Id and selects the first one,
        /// which raises cmbInvType_SelectedIndexChanged. With no tax type selected, the parse
        /// throws and the catch reports it.
        /// </summary>
        public void Fill_CmbInvType()
        {
            try
            {
                int Id1= int.Parse(((Weldano.AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());

                ABM6_Account. Defination.InvoiceType ObjInvType = new ABM6_Account.Defination.InvoiceType(ABM_6.Program.MyCmp2);

                List<ABM6_Account.Defination.InvoiceType> MInvType = new List<ABM6_Account.Defination.InvoiceType>();
                
                cmbInvType.Items.Clear();

                MInvType = ObjInvType.Read(Id1);

                if (MInvType.Count > 0)
                {
                    for (int i = 0; i < MInvType.Count; i++)
                    {
                        cmbInvType.Items.Add(new Weldano.AmisysItem(MInvType[i].InvType__Z_InvType.ToString(), MInvType[i].Id__Z_Id));
                    }
                    if (cmbInvType.Items.Count > 0)
                    {
                        cmbInvType.Text = cmbInvType.Items[0].ToString();
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_CmbInvType();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes the selected tax type Id and invoice type Id on to fill_comboSales. The tax type
        /// Id is widened to long to match that method's signature.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int salesid1=int.Parse(((Weldano.AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                int salesid2 = int.Parse(((Weldano.AmisysItem)cmbInvType.SelectedItem).Value.ToString());

                fill_comboSales((long)salesid1, salesid2);
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lists the accounts under the purchase group in Program.oGlobal.GrpPurchase that match
        /// both ids. Each item carries the account name and id, plus the tax type id and tax
        /// percent from its details, which cmbsales_SelectedIndexChanged later reads back from the
        /// item.
        /// </summary>
        public void fill_comboSales(long SalesId1,int SalesId2)
        {
            try
            {
                    cmbsales.Items.Clear();

                    List<ABM6_Account.Account> MAccount = new List<ABM6_Account.Account>();
                    MAccount = ABM_6.Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpPurchase.ToString(), SalesId1, SalesId2);

                    if (MAccount.Count > 0)
                    {
                        for (int i = 0; i < MAccount.Count; i++)
                        {
                            cmbsales.Items.Add(new Weldano.AmisysItem(MAccount[i].Name__AM_AccName.ToString(), MAccount[i].Id__AM_AccId,"0",MAccount[i].AccDetails.TaxTypeId__AD_TaxTypeId,"0",MAccount[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                    else
                    {
                        // With no matching accounts, a "---" item built with 0 keeps the combo
                        // from being empty.
                        cmbsales.Items.Add(new Weldano.AmisysItem("---", 0));
                    }

                    // Both branches add at least one item, so a first item is always selected
                    // here. That selection raises cmbsales_SelectedIndexChanged and continues the
                    // chain.
                    if (cmbsales.Items.Count > 0)
                    {
                        cmbsales.Text = cmbsales.Items[0].ToString();
                    }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lists the tax accounts that match the given type id, percent and VAT type, all supplied
        /// by cmbsales_SelectedIndexChanged. The default is the entry whose id equals the account
        /// selected in cmbsales. For example, with a selected account 57 and listed ids 12, 57 and
        /// 80, index 1 is selected, and with no match index 0 is used.
        /// </summary>
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {
            try
            {
                cmbTax1.Items.Clear();
                int AccId = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
                Int64 AccId1 = System.Convert.ToInt64(AccId.ToString()) ;
                int SelectedTax = 0;
                    List<ABM6_Account.Account> MAccount = new List<ABM6_Account.Account>();
                    MAccount = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);
                    
                    if (MAccount.Count > 0)
                    {
                        for (int i = 0; i < MAccount.Count; i++)
                        {
                            // If more than one entry has the same id, the last one wins, because
                            // later matches overwrite SelectedTax.
                            if (AccId1 == MAccount[i].Id__AM_AccId)
                            {
                                SelectedTax = i;
                            }
                            cmbTax1.Items.Add(new Weldano.AmisysItem(MAccount[i].Name__AM_AccName.ToString(), MAccount[i].Id__AM_AccId,"0", MAccount[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                        if (cmbTax1.Items.Count > 0)
                        {    
                            cmbTax1.Text = cmbTax1.Items[SelectedTax].ToString();
                        }
                    }
                    else
                    {
                        // With no tax accounts, a "---" item built with 0 is added and selected,
                        // so cmbTax1_SelectedIndexChanged still runs.
                        cmbTax1.Items.Add(new Weldano.AmisysItem("---",0));
                        cmbTax1.Text = cmbTax1.Items[0].ToString();
                    }
                
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the second tax combo from ReadTax2Acc. Real accounts are listed only when
        /// TaxTypeId is positive and the tax type text is exactly "VAT"; otherwise a "---" item
        /// built with 0 is shown. The default entry is chosen by matching the cmbsales account id,
        /// as in Fill_CmbTax1.
        /// </summary>
        public void Fill_CmbTax2(long TaxTypeId,string VatType)
        {
            try
            {
                cmbTax2.Items.Clear();
                int AccId = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
                Int64 AccId1 = System.Convert.ToInt64(AccId.ToString());
                int SelectedTaxByDefault = 0;

                    List<ABM6_Account.Account> MAccount = new List<ABM6_Account.Account>();
                    MAccount = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);

                    if (TaxTypeId > 0)
                    {
                        if (cmbtaxtype.Text == "VAT")
                        {
                            if (MAccount.Count > 0)
                            {
                                for (int i = 0; i < MAccount.Count; i++)
                                {
                                    if (AccId1 == MAccount[i].Id__AM_AccId)
                                    {
                                        SelectedTaxByDefault = i;
                                    }
                                    cmbTax2.Items.Add(new Weldano.AmisysItem(MAccount[i].Name__AM_AccName.ToString(), MAccount[i].Id__AM_AccId, "", MAccount[i].AccDetails.TaxPer__AD_TaxPer));
                                }
                            }
                            // Under VAT with no accounts returned, cmbTax2 is left empty with
                            // nothing selected, so cmbTax2_SelectedIndexChanged does not write its
                            // grid row.
                            if (cmbTax2.Items.Count > 0)
                            {
                                cmbTax2.Text = cmbTax2.Items[SelectedTaxByDefault].ToString();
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
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes the chosen tax account's value to Fill_CmbTax2 as its TaxTypeId. If that value is
        /// 0, as the "---" item appears to carry, Fill_CmbTax2 shows only the placeholder.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int TaxTypeId = int.Parse(((Weldano.AmisysItem)cmbTax1.SelectedItem).Value.ToString()); 

                string vattype = "I";

                // Fill_CmbTax2 runs first and selects its default, so the cmbTax2 grid row is
                // written before this handler writes its own.
                Fill_CmbTax2(TaxTypeId, vattype);
                if (cmbTax1.Text != null)
                {
                    // Writes the tax account name to column 3 and its second value to column 34 of
                    // the row 14 from the end. For example, in a 20-row grid that is row 6. With
                    // fewer than 14 rows the index is negative, and the catch reports it.
                    dataGridView1[3, (dataGridView1.Rows.Count - 14)].Value = ((Weldano.AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    dataGridView1[34, (dataGridView1.Rows.Count - 14)].Value = ((Weldano.AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the second tax account into the row 13 from the end, the row just below the one
        /// cmbTax1_SelectedIndexChanged fills. For example, in a 20-row grid that is row 7.
        /// </summary>
        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbTax2.Text != null)
                {
                    dataGridView1[3, (dataGridView1.Rows.Count - 13)].Value = ((Weldano.AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                    dataGridView1[34, (dataGridView1.Rows.Count - 13)].Value = ((Weldano.AmisysItem)cmbTax2.SelectedItem).Value2.ToString();
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The text box is passed by reference to KeyPressValidation together with the key
                // event.
                KeyPressValidation(ref txtCut, e);
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the shared selected customer, item, supplier and agent ids so the next screen
        /// does not inherit them. A closed form is disposed and cannot be shown again, so
        /// Program.frmZPurchaseNew is given a new instance. This handler has no try/catch.
        /// </summary>
        private void frmPurchaseVATMtrsNew_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            ABM_6.Program.oGlobal.SelectedCustomerId = 0;
            ABM_6.Program.oGlobal.SelectedItemId = 0;
            ABM_6.Program.oGlobal.SelectedSupplierId = 0;
            ABM_6.Program.oGlobal.SelectedAgentId = 0;
            ABM_6.Program.frmZPurchaseNew = new frmPurchaseVATMtrsNew();
        }

        /// <summary>
        /// Opens the picker titled "Description" with keyword list 51 and copies the chosen text
        /// into txtItemRemarks. This handler has no try/catch, so any exception here, including a
        /// null SelItem, goes to the caller.
        /// </summary>
        private void txtItemRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            Weldano.AmisysItem SelItem;

            ABM_6.MDI.frmList frm1 = new ABM_6.MDI.frmList();

            frm1.strKeyCode = "Description";
            frm1.Text = "Description";
            frm1.intKeyNo = 51;
            if (e.KeyValue >= 65 && e.KeyValue <= 90)
            {
                frm1.InputText = e.KeyCode.ToString();
            }

            List<ABM6_Item.Keyword> objKeywords = new List<ABM6_Item.Keyword>();

            objKeywords = Program.ObjKeywordDL.FillList(51);

            List<AmisysItem> MyItem = new List<Weldano.AmisysItem>();
            for (int i = 0; i < objKeywords.Count; i++)
            {
                MyItem.Add(new AmisysItem(objKeywords[i].KeyValue__Z_KeyValue, objKeywords[i].GrpNo__Z_GrpNo));
            }
            frm1.Myitems = MyItem;
            frm1.X_Axis = this.gbWork.Location.X + 250;
            frm1.Y_Axis = this.gbWork.Location.Y + 100;
            frm1.W_Width = 300;
            frm1.H_Height = 350;
            frm1.ShowDialog();

            SelItem = frm1.SelItem;

            txtItemRemarks.Text = SelItem.Text;

            // Sends a Tab key so that focus moves to the next control after the remark is filled.
            SendKeys.Send("{TAB}");
        }
    }
}

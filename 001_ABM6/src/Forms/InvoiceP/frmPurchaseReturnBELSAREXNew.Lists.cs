/*
 * Handles input and selection events of a purchase return form and fills its combos and grids from
 * the data layers. Choosing a tax type reloads the invoice types, an invoice type reloads the
 * accounts in cmbsales, and an account sets the invoice number and reloads cmbTax1, whose choice
 * reloads cmbTax2; both tax combos write into rows counted from the bottom of dataGridView1.
 * Fill_DirectData_FromChallan copies challans into the form, and its write to txtTotal makes
 * txtTotal_TextChanged rewrite DataGridView2 under the blnGridChanged flag that
 * DataGridView2_CellValueChanged checks before recalculating. Each handler catches all exceptions,
 * shows them and logs them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Invoice;
using System.Reflection;
using ABM6_Item;
using ClassLibrary1;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnBELSAREXNew : Form
    {
        /// <summary>
        /// Selecting all text on focus lets a newly typed quantity replace the old one instead of
        /// being inserted into it.
        /// </summary>
        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtMeterQty.SelectAll();
            }
            catch (Exception Ex)
            {
                #region Catch
                // The log line takes the form "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". The same text is shown to the user and then written to the exception
                // log, and every catch in this file builds it this way, so a failure ends only the
                // rest of that handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        #region Events

        private void alstCustomer_Load(object sender, EventArgs e) { }

        private void txtP_TextChanged(object sender, EventArgs e) { }

        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double TotalAmt = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    TotalAmt = Convert.ToDouble(txtTotal.Text.ToString());
                }

                double RecAmt = 0;
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    RecAmt = Convert.ToDouble(txtRecAmt.Text.ToString());
                }

                if (RecAmt > TotalAmt)
                {
                    if (RecAmt > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            // Turning the flag off stops DataGridView2_CellValueChanged from
                            // recalculating on each reset cell. It is turned back on before the
                            // two final writes so that each of those triggers a recalculation.
                            blnGridChanged = false;
                            // The scan starts at row 1 and stops before the last row, which
                            // DataGridView2_CellValueChanged reads as the result row. Column 0
                            // must hold a value in each scanned row, or ToString throws and the
                            // catch takes over.
                            for (int tst = 1; tst < DataGridView2.Rows.Count - 1; tst++)
                            {
                                if (DataGridView2[0, tst].Value.ToString() == "P")
                                {
                                    if (DataGridView2[11, tst].Value != null && DataGridView2[11, tst].Value.ToString() != "")
                                    {
                                        // A reset row gets an amount of "0" and its column 1 check
                                        // cleared.
                                        DataGridView2[11, tst].Value = "0";
                                        DataGridView2[1, tst].Value = false;
                                    }
                                }
                            }
                            blnGridChanged = true;
                            DataGridView2[11, 1].Value = TotalAmt.ToString();
                            DataGridView2[11, 2].Value = TotalAmt.ToString();			// Sundry Debtors
                        }
                    }
                }
                else
                {
                    // Here the received amount is not above the total, so no rows are reset and
                    // the flag is left as it is; whether these writes recalculate depends on its
                    // current value.
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = TotalAmt.ToString();
                        DataGridView2[11, 2].Value = TotalAmt.ToString();			// Sundry Debtors
                    }
                }
            }
            catch (Exception Ex)
            {
                #region Catch
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        /// <summary>
        /// Runs when an account is chosen in cmbsales. The account id comes from the selected
        /// item's Value, and its detail record supplies the prefix. The prefix is used to ask the
        /// data layer for the next invoice number, which is then formatted into txtInvoiceNo. The
        /// item's Value2 and Value3 carry the tax type id and the tax percent that fill_comboSales
        /// stored.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int PAcc = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());  // Sales AccId

                ABM6_Account.AccountDetail ad = new ABM6_Account.AccountDetail();
                // ad.ContactPerson1__AD_CtPerson1 Used As Prefix

                ad = ObjPurchaseDL.Read((Int64)PAcc);
                txtPrefix.Text = ad.ContactPerson1__AD_CtPerson1;

                String master = txtPrefix.Text;

                // The number goes through the text box and back to Int32, so a result outside
                // Int32 range or non-numeric text throws here and leaves txtInvoiceNo unchanged.
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(master));

                Int32 invNoInt32 = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber((Int64)invNoInt32);



                string Type;
                int taxType = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value2.ToString());  // TaxTypeID
                double taxPer = ((AmisysItem)cmbsales.SelectedItem).Value3;// TaxPer
                // Only the exact text "VAT" gives the type "I". Any other tax type text gives "-",
                // which Fill_CmbTax1 passes on to choose its tax accounts.
                if (cmbtaxtype.Text == "VAT")
                {
                    Type = "I";
                }
                else
                {
                    Type = "-";
                }

                Fill_CmbTax1(taxType, taxPer, Type);
            }
            catch (Exception Ex)
            {
                #region Catch
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        /// <summary>
        /// Any key pressed in the box opens the keyword picker for list 11 instead of typing into
        /// it. Letter keys A to Z (key values 65 to 90) pass their key name as the picker's
        /// starting text, so pressing D opens it with "D" already entered.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;
                MDI.frmList oVariable = new MDI.frmList();
                oVariable.strKeyCode = "DeliveryAt";
                oVariable.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oVariable.InputText = e.KeyCode.ToString();
                }
                List<Keyword> ObjList = new List<Keyword>();
                ObjList = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < ObjList.Count; i++)
                {
                    // Each keyword becomes a picker entry holding its text and group number.
                    Myitems.Add(new AmisysItem(ObjList[i].KeyValue__Z_KeyValue, (long)ObjList[i].GrpNo__Z_GrpNo));
                }
                oVariable.Myitems = Myitems;
                oVariable.X_Axis = gbWork.Location.X + 650;
                oVariable.Y_Axis = gbWork.Location.Y + 40;
                oVariable.W_Width = 320;
                oVariable.H_Height = 350;
                // ShowDialog blocks until the picker closes, so SelItem is read only after the
                // user has finished. If SelItem is null, reading its Text throws and the catch
                // leaves the box unchanged.
                oVariable.ShowDialog();
                selItem = oVariable.SelItem;
                oVariable.Dispose();
                txtDeliveryAt.Text = selItem.Text;
            }
            catch (Exception Ex)
            {
                #region Catch Part
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e) { }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e) { }

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Any change to the piece count puts the unit combo back on its first entry. With
                // an empty item list Items[0] throws.
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                #region Catch
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e) { }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The challan and LR dates follow the invoice date. A caller that needs different
                // dates has to set them after dtpDate, as Fill_DirectData_FromChallan does.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
            }
            catch (Exception Ex)
            {
                #region Catch
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only the digits 0 to 9 and backspace (character 8) get through. Every other key
                // is marked handled and so never reaches the box.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8)) e.Handled = true;
                else
                    e.Handled = false;
            }
            catch (Exception Ex)
            {
                #region Catch
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        /// <summary>
        /// Chooses the key filter for the cell editor from the column and row being edited.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cur = dataGridView1.CurrentCell;
                int rows = dataGridView1.Rows.Count;
                int col = cur.ColumnIndex;
                int row = cur.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // Filters are attached only for column 34, for the last row, or for rows whose
                // column 10 is not "I", the marker that Fill_DirectData_FromChallan gives item
                // rows. Column 34 then gets the invoice digit check and column 3 allows all keys.
                // For example, column 3 of a marked item row that is not last gets neither filter.
                // Column 10 must hold a value in the edited row or ToString throws.
                if ((col == 34) || (row == (rows - 1)) || (dataGridView1[10, row].Value.ToString() != "I"))
                {
                    if (col == 3)
                    {
                        // Each time an editor is shown, another handler is added to the same
                        // reused control. Earlier handlers are removed above first.
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (col == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception Ex)
            {
                #region Catch
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        #endregion

        /// <summary>
        /// Loads one or more challans into the form. Header fields come from the first record
        /// returned for Id, the customer reference and bale numbers of all records are joined with
        /// commas, and one grid row is added per challan item. An empty result makes List[0] throw,
        /// which ends in the catch before any field is written.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.PChallan> List = new List<ABM6_Challan.Defination.PChallan>();
                ABM6_Challan.Defination.PChallan Challans = new ABM6_Challan.Defination.PChallan();

                // The company INI value custmoreFlag in section SalesInvoiceNew decides whether
                // the customer picker stays editable. Only "T" locks it, and a missing key reads
                // as "F".
                String custmorReadOnly = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (custmorReadOnly == "T")
                {
                    alstCustomer.Enabled = false;
                }
                else
                {
                    alstCustomer.Enabled = true;
                }

                List = ObjChallanPDL.Read_ChallanForInvoice(Id);
                Challans = List[0];

                //*************************For multiple challans******************

                string custRefNo = "";
                string baleNum = "";

                // Each value is followed by a comma and the last comma is cut off below, so
                // references "A1" and "B2" become "A1,B2".
                for (int i = 0; i < List.Count; i++)
                {
                    custRefNo = custRefNo + List[i].CustRefNo__IM_CustRefNo + ",";
                    baleNum = baleNum + List[i].BaleNo__IM_BaleNo + ",";
                }
                if (custRefNo.Length > 0)
                {
                    custRefNo = custRefNo.Substring(0, custRefNo.Length - 1);
                }
                if (baleNum.Length > 0)
                {
                    baleNum = baleNum.Substring(0, baleNum.Length - 1);
                }

                txtChallanNo.Text = custRefNo;
                txtBaleNo.Text = baleNum.ToString();

                alstCustomer.SelId = int.Parse(Challans.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = Challans.CustName.ToString();

                txtLrNo.Text = Challans.LRNo__IM_LRNo.ToString();

                // Setting dtpDate raises dtpDate_ValueChanged, which copies it into both other
                // pickers. The next two lines then set them explicitly, so the LR date ends as the
                // challan's own LR date.
                dtpDate.Value = Challans.Date__IM_Date;
                dtpChallanDate.Value = Challans.Date__IM_Date;
                dtpLrDate.Value = Challans.LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(Challans.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = Challans.AgentName.ToString();

                alstHaste.SelId = Challans.HasteId__IM_HasteId;
                alstHaste.SelText = Challans.HasteName;

                txtTransport.Text = Challans.TransportName__IM_Transport.ToString();

                txtDeliveryAt.Text = Challans.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = Challans.Remarks1__IM_Remarks1;

                //************************************ Item Rows************************************

                ItemGroup og = new ItemGroup();
                ABM6_Item.Item oitem = new ABM6_Item.Item();
                List<ABM6_Challan.PChallanTransaction> ListDC = new List<ABM6_Challan.PChallanTransaction>();
                ListDC = ObjChallanPDL.Read_Transaction_Data_ForInvoice(strChallanId);
                int i1;
                int x1;
                // Rows are inserted from index 1 down, so row 0 stays above the items, and column
                // 0 holds the 1-based serial number.
                for (int i = 0; i < ListDC.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    i1 = Convert.ToInt32(ListDC[i].ItemId__IT_ItemId.ToString());
                    // Each item is read again to get its group number and group name for columns 2
                    // and 3.
                    oitem = Program.ObjItemDL.ReadItem(i1);
                    x1 = Convert.ToInt32(oitem.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, i + 1].Value = x1;
                    dataGridView1[3, i + 1].Value = oitem.GroupName;
                    dataGridView1[4, i + 1].Value = ListDC[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = ListDC[i].ItemName.ToString();
                    // The "I" in column 10 marks an item row. dataGridView1_EditingControlShowing
                    // reads it to decide which key filters apply.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = ListDC[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = ListDC[i].Desc2__IT_Desc2;
                    dataGridView1[11, i + 1].Value = ListDC[i].Desc1__IT_Desc1;
                    dataGridView1[23, i + 1].Value = ListDC[i].Desc3__IT_Desc3;
                    dataGridView1[24, i + 1].Value = ListDC[i].Desc4__IT_Desc4;
                    dataGridView1[31, i + 1].Value = ListDC[i].RateType__IT_RateType.ToString();
                    dataGridView1[22, i + 1].Value = ListDC[i].Remark2__IT_Remark2.ToString();
                    dataGridView1[23, i + 1].Value = ListDC[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[24, i + 1].Value = ListDC[i].Desc4__IT_Desc4.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ListDC[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ListDC[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ListDC[i].Mtrs__IT_Mtrs.ToString());
                    // Rate type "M" takes metres for column 32, and any other rate type takes
                    // pieces.
                    if (ListDC[i].RateType__IT_RateType == "M")
                    {
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(ListDC[i].Mtrs__IT_Mtrs.ToString());
                    }
                    else
                    {
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(ListDC[i].Pcs__IT_Pcs.ToString());
                    }
                    dataGridView1[32, i + 1].Value = ListDC[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = ListDC[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = ListDC[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ListDC[i].SubTotal__IT_SubTotal.ToString();
                }

                // ********************Footer*********************************
                txtTotal.Text = Challans.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception Ex)
            {
                #region Catch
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        /// <summary>
        /// Uses the same digits-and-backspace filter as txtInvNo_KeyPress, applied to the payment
        /// days box.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8)) e.Handled = true;
                else
                    e.Handled = false;
            }
            catch (Exception Ex)
            {
                #region Catch
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        /// <summary>
        /// Works like txtDeliveryAt_KeyDown but with keyword list 51 and a smaller picker placed
        /// further left and lower. The choice is written to txtColour.
        /// </summary>
        private void txtColour_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;
                MDI.frmList oVariable = new MDI.frmList();
                oVariable.strKeyCode = "Colour";

                oVariable.intKeyNo = 51;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oVariable.InputText = e.KeyCode.ToString();
                }
                List<Keyword> ObjList = new List<Keyword>();
                ObjList = Program.ObjKeywordDL.FillList(51);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < ObjList.Count; i++)
                {
                    Myitems.Add(new AmisysItem(ObjList[i].KeyValue__Z_KeyValue, (long)ObjList[i].GrpNo__Z_GrpNo));
                }

                oVariable.Myitems = Myitems;
                oVariable.X_Axis = gbWork.Location.X + 380;
                oVariable.Y_Axis = gbWork.Location.Y + 160;
                oVariable.W_Width = 250;
                oVariable.H_Height = 300;
                oVariable.ShowDialog();
                selItem = oVariable.SelItem;
                oVariable.Dispose();
                txtColour.Text = selItem.Text;
            }
            catch (Exception Ex)
            {
                #region Catch Part
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }  
        
        /// <summary>
        /// Fills cmbtaxtype with every tax type, each entry carrying its id as Value. Setting Text
        /// to the first entry selects it, which raises cmbtaxtype_SelectedIndexChanged and so
        /// refills the invoice types, accounts and tax combos in turn. With no tax types the combo
        /// is left empty and nothing further is loaded.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {
                ABM6_Account.Defination.TaxType objInvTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                cmbtaxtype.Items.Clear();
                List<ABM6_Account.Defination.TaxType> List = new List<ABM6_Account.Defination.TaxType>();
                List = objInvTaxType.ReadAllTaxType();
                if (List.Count > 0)
                {
                    for (int i = 0; i < List.Count; i++)
                    {
                        cmbtaxtype.Items.Add(new AmisysItem(List[i].TaxType__z_taxtype.ToString(), Convert.ToInt64(List[i].Id__Z_Id)));
                    }

                    if (cmbtaxtype.Items.Count > 0)
                    {
                        cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                #region Catch
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        /// <summary>
        /// Reloads cmbInvType for the tax type selected in cmbtaxtype. With nothing selected,
        /// reading Value throws and the catch leaves the combo as it was.
        /// </summary>
        public void Fill_CmbInvType()
        {// Read only Name Only not MasterName (like cmbTax1)
            try
            {
                int InvTaxType = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ABM6_Account.Defination.InvoiceType objInvType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                List<ABM6_Account.Defination.InvoiceType> List = new List<ABM6_Account.Defination.InvoiceType>();
                cmbInvType.Items.Clear();
                List = objInvType.Read(Convert.ToInt64(InvTaxType));
                if (List.Count > 0)
                {
                    for (int i = 0; i < List.Count; i++)
                    {
                        cmbInvType.Items.Add(new AmisysItem(List[i].InvType__Z_InvType.ToString(), Convert.ToInt64(List[i].Id__Z_Id)));
                    }
                    if (cmbInvType.Items.Count > 0)
                    {
                        // Selecting the first invoice type raises cmbInvType_SelectedIndexChanged,
                        // which refills the account list.
                        cmbInvType.Text = cmbInvType.Items[0].ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                #region Catch
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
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
                #region Catch
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Both ids come from the selected items' Value, so both combos need a selection or
                // the handler ends in the catch.
                int SalesTaxType = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                Int32 SalesVatType = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                fill_comboSales(SalesTaxType, SalesVatType);
            }
            catch (Exception Ex)
            {
                #region Catch
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        /// <summary>
        /// Fills cmbsales with accounts of the purchase group that match the tax type id and
        /// invoice type id. In "TaxFree" mode only entries whose id equals the configured purchase
        /// return account are kept; in any other mode every returned account is added. Items carry
        /// the account id, prefix, tax type id and tax percent that cmbsales_SelectedIndexChanged
        /// reads back.
        /// </summary>
        public void fill_comboSales(long SalesId1, int SalesId2)
        {
            try
            {
                cmbsales.Items.Clear();
                List<ABM6_Account.Account> List = new List<ABM6_Account.Account>();
                List = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpPurchase.ToString(), SalesId1, SalesId2);
                if (List.Count > 0)
                {
                    for (int i = 0; i < List.Count; i++)
                    {
                        if (cmbtaxtype.Text == "TaxFree")
                        {
                            if (List[i].Id__AM_AccId == Program.oGlobal.PurchaseReturnedAcc)
                            {
                                cmbsales.Items.Add(new AmisysItem(List[i].Name__AM_AccName.ToString(), List[i].Id__AM_AccId, List[i].AccDetails.ContactPerson1__AD_CtPerson1, Convert.ToDouble(List[i].AccDetails.TaxTypeId__AD_TaxTypeId), "0", List[i].AccDetails.TaxPer__AD_TaxPer)); //cmbSales id value
                            }
                        }
                        else
                        {
                            cmbsales.Items.Add(new AmisysItem(List[i].Name__AM_AccName.ToString(), List[i].Id__AM_AccId, List[i].AccDetails.ContactPerson1__AD_CtPerson1, Convert.ToDouble(List[i].AccDetails.TaxTypeId__AD_TaxTypeId), "0", List[i].AccDetails.TaxPer__AD_TaxPer)); //cmbSales id value
                        }
                    }
                }
                // Selecting the first account raises cmbsales_SelectedIndexChanged. An empty list
                // warns only in "TaxFree" mode, where it means the purchase return account was not
                // among the results. In any other mode the combo is left empty without a warning.
                if (cmbsales.Items.Count > 0)
                {
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
                else
                {
                    if (cmbtaxtype.Text == "TaxFree")
                    {
                        MessageBox.Show("Set Variable - Purchase Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
            }
            catch (Exception Ex)
            {
                #region Catch
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        /// <summary>
        /// Fills cmbTax1 with tax accounts for the tax type, percent and VAT type, and preselects
        /// the entry whose account id equals the account selected in cmbsales. With ids 5, 9 and 12
        /// returned and account 9 selected, index becomes 1. With no match it stays 0, and if
        /// several match the last one wins. An empty result gives a single "---" entry with id 0.
        /// </summary>
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {
            try
            {
                cmbTax1.Items.Clear();
                // cmbsales must have a selection here. Otherwise reading Value throws before the
                // list is loaded, and cmbTax1 is left cleared.
                int SalesId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString()); // Value--Salesid, From fillcmb Sales
                long SalesId1 = Convert.ToInt64(SalesId.ToString());
                int index = 0;
                List<ABM6_Account.Account> List = new List<ABM6_Account.Account>();
                List = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);
                if (List.Count > 0)
                {
                    for (int i = 0; i < List.Count; i++)
                    {
                        if (SalesId1 == List[i].Id__AM_AccId)
                        {
                            index = i;
                        }
                        cmbTax1.Items.Add(new AmisysItem(List[i].Name__AM_AccName.ToString(), List[i].Id__AM_AccId, "0", List[i].AccDetails.TaxPer__AD_TaxPer));
                    }
                    if (cmbTax1.Items.Count > 0)
                    {
                        // Setting Text selects the entry and raises cmbTax1_SelectedIndexChanged,
                        // which fills cmbTax2 and the tax rows of dataGridView1.
                        cmbTax1.Text = cmbTax1.Items[index].ToString();
                    }
                }
                else
                {
                    cmbTax1.Items.Add(new AmisysItem("---", 0L));
                    cmbTax1.Text = cmbTax1.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                #region Catch
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        /// <summary>
        /// Fills cmbTax2 only when the tax type id is above 0 and cmbtaxtype reads "VAT",
        /// preselecting by the cmbsales account as Fill_CmbTax1 does. In every other case it holds
        /// just the "---" entry with id 0. Under VAT with no accounts returned, the combo stays
        /// empty.
        /// </summary>
        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            try
            {
                cmbTax2.Items.Clear();
                int SalesId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString()); // Value--Salesid, From fillcmb Sales
                long SalesId1 = Convert.ToInt64(SalesId.ToString());
                int index = 0;
                List<ABM6_Account.Account> List = new List<ABM6_Account.Account>();
                List = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType); // Read from Amisys ( live ) 
                // The list is read before this test, so it is fetched even when a "---" entry
                // takes its place.
                if (TaxTypeId > 0)
                {
                    if (cmbtaxtype.Text == "VAT")
                    {
                        if (List.Count > 0)
                        {
                            for (int i = 0; i < List.Count; i++)
                            {
                                if (SalesId1 == List[i].Id__AM_AccId)
                                {
                                    index = i;
                                }
                                cmbTax2.Items.Add(new AmisysItem(List[i].Name__AM_AccName.ToString(), List[i].Id__AM_AccId, "", List[i].AccDetails.TaxPer__AD_TaxPer));
                            }
                        }
                        if (cmbTax2.Items.Count > 0)
                        {
                            cmbTax2.Text = cmbTax2.Items[index].ToString();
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
            catch (Exception Ex)
            {
                #region Catch
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        /// <summary>
        /// Passes the selected tax account's Value to Fill_CmbTax2 as its tax type id, with VAT
        /// type "I". The "---" placeholder has Value 0, so it gives cmbTax2 the "---" entry too.
        /// The handler then writes the entry's text and Value2 into columns 3 and 34 of the row 14
        /// from the end.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int TaxTypeId = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString()); // Value--Salesid
                string VatType = "I";
                Fill_CmbTax2(TaxTypeId, VatType);
                if (cmbTax1.Text != null)
                {
                    // Rows are counted from the bottom, so this row and the cmbTax2 row below it
                    // keep their place while item rows are inserted above them. The grid must hold
                    // at least 14 rows.
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
                }
            }
            catch (Exception Ex)
            {
                #region Catch
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // --Procedure may required as Tax1 take charge of multiple taxes altogether and Tax2 row only takes the account name and value, if it is changed.
                if (cmbTax2.Text != null)
                {
                    // The tax 2 row sits directly below the tax 1 row, 13 rows from the end.
                    dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Value2.ToString();
                }
            }
            catch (Exception Ex)
            {
                #region Catch
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }  

        /// <summary>
        /// Recalculates DataGridView2 after a cell change, but only while blnGridChanged is true,
        /// and then shows the amount from column 11 of the last row in txtRecAmt. A null there
        /// leaves txtRecAmt as it was.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.RcptPymtGridCalculate(ref DataGridView2);               
                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value!=null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                #region Catch
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

    }
}

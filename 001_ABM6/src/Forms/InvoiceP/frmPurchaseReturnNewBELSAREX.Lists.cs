/*
 * Handles the events and list loading of a purchase return entry form. Choosing a tax type refills
 * the invoice types, choosing an invoice type refills the purchase accounts, and choosing an
 * account sets the invoice prefix and number and fills the first tax account list, which in turn
 * fills the second. Fill_DirectData_FromChallan copies a challan's header fields and item lines
 * into the form and its item grid. The payment grid DataGridView2 is kept in step with txtTotal
 * and txtRecAmt, and the shared flag blnGridChanged turns its recalculation off while rows are
 * being reset. Most methods show any exception's message and write it to the exception log instead
 * of letting it propagate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Account;
using Weldano;
using ClassLibrary1;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnNewBELSAREX : Form
    {
        /// <summary>
        /// The Activated event is raised every time the form regains focus, not only when it first
        /// opens, so the theme, user rights, grid columns, cleared controls and focus choice below
        /// are all applied again on each activation.
        /// </summary>
        private void frmPurchaseReturnNewBELSAREX_Activated(object sender, EventArgs e)
        {
            try
            {
                // The start and end log lines name the form and, through reflection, the running
                // method, so a run that fails partway has a start line but no end line.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                AddColumns();
                Clear_Controls();

                // The flag comes from the PurchaseInvoiceNew section of the company INI file and
                // counts as "F" when the key is absent. It only matters when editing an existing
                // entry: "T" locks the customer picker and moves focus to the LR number instead.
                String strCheckflag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "custmoreFlag", "F");

                // A new entry always starts at the customer picker, whatever the INI flag says.
                if (SaveFlag == "New")
                {
                    this.alstCustomer.Focus();
                }
                else
                {
                    if (strCheckflag == "T")
                    {
                        alstCustomer.Enabled = false;
                        txtLrNo.Focus();
                    }
                    else
                    {
                        alstCustomer.Enabled = true;
                        this.alstCustomer.Focus();
                    }

                }
                // The total and txtP boxes are made editable and given the same maroon, bold
                // Calibri 10 look, with the total right aligned like an amount.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                Fill_PrintPreview_CheckBox();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                Double BillAmount = 0.0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    BillAmount = Convert.ToDouble(txtTotal.Text.ToString());
                }
                Double RecAmt = 0;
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    RecAmt = Convert.ToDouble(txtRecAmt.Text.ToString());

                }
                // When more has been received than the new bill amount, the amounts already spread
                // over the "P" rows are cleared before the bill amount is written. For example,
                // with a total of 1000 and 1500 received, every "P" row goes back to "0" and
                // unticked, and rows 1 and 2 then get "1000".
                if (RecAmt > BillAmount)
                {
                    if (RecAmt > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            // Turning blnGridChanged off stops DataGridView2_CellValueChanged from
                            // recalculating the grid after each cleared cell. Turning it back on
                            // before rows 1 and 2 are written lets those two writes trigger one
                            // recalculation with the final values.
                            blnGridChanged = false;
                            // The loop starts at row 1 and stops before the last row, so row 0 and
                            // the last row are never cleared.
                            for (int i = 1; i < DataGridView2.Rows.Count - 1; i++)
                            {
                                if (DataGridView2[0, i].Value.ToString() == "P")
                                {
                                    if ((DataGridView2[11, i].Value != null) && (DataGridView2[11, i].Value.ToString() != ""))
                                    {
                                        DataGridView2[11, i].Value = "0";
                                        DataGridView2[1, i].Value = false;
                                    }
                                }
                            }
                            blnGridChanged = true;
                            // Writing row 2 needs the grid to have at least three rows. With
                            // exactly two, the indexer throws and the catch shows the error.
                            DataGridView2[11, 1].Value = BillAmount.ToString();
                            DataGridView2[11, 2].Value = BillAmount.ToString();
                        }
                    }
                }
                else
                {
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = BillAmount.ToString();
                        DataGridView2[11, 2].Value = BillAmount.ToString();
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
        /// The selected purchase account is read back from the data layer. Its first contact person
        /// field is used as the invoice prefix. The number returned for that prefix goes into
        /// txtInvNo, and that number is parsed again to build the full invoice number text.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int SalesId1 = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());

                ABM6_Account.AccountDetail objaccount = new ABM6_Account.AccountDetail();
                objaccount = ObjPurchaseDL.Read(SalesId1);
                txtPrefix.Text = objaccount.ContactPerson1__AD_CtPerson1;
                string Prefix = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(Prefix));

                int Count = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(Count);

                string Type;
                // Value2 and Value3 of the selected item are taken as the tax type id and the tax
                // percent. The type code is "I" only when the tax type combo reads exactly "VAT"
                // and "-" otherwise, and all three are passed on to fill the first tax account
                // list.
                int TaxTypeId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value2.ToString());
                Double per = ((AmisysItem)cmbsales.SelectedItem).Value3;
                if (cmbtaxtype.Text == "VAT")
                {
                    Type = "I";
                }
                else
                {
                    Type = "-";
                }

                Fill_CmbTax1(TaxTypeId, per, Type);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the box opens a modal pick list of keyword group 11 entries. A letter
        /// key, with a KeyValue from 65 to 90, also passes its key name, such as "A", to the list
        /// as starting input.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.Text = "Delivery At";
                frm.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(11);  //DeliveryAt
                List<Weldano.AmisysItem> lstkey = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    // Each keyword becomes a list item with the keyword text as its display text
                    // and its group number as its value.
                    lstkey.Add(new Weldano.AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = lstkey;

                // The list opens 650 pixels right of and 120 pixels below the work group box's
                // location, as wide as the delivery box and 350 pixels tall.
                frm.X_Axis = this.gbWork.Location.X + 650;
                frm.Y_Axis = this.gbWork.Location.Y + 120;
                frm.W_Width = txtDeliveryAt.Width;
                frm.H_Height = 350;
                frm.ShowDialog();
                // The chosen item is read before the dialog is disposed, and only its text is
                // copied back into the delivery box.
                AmisysItem Item = frm.SelItem;
                frm.Dispose();
                txtDeliveryAt.Text = Item.Text;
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

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The challan date and LR date follow the invoice date whenever it changes, so
                // they must be set after the invoice date if they need to differ.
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
        /// Accepts only the characters '0' to '9' (codes 48 to 57) and backspace (code 8). Setting
        /// Handled to true drops any other key before it reaches the box.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && e.KeyChar != 8)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // The editing control is reused, so the filter added for an earlier cell is
                // removed first. Column 22 holds the free-text remark, so it is left out of the
                // digit filter.
                e.Control.KeyPress -= new KeyPressEventHandler(CheckKeyDigit);
                if (dataGridView1.CurrentCell.ColumnIndex != 22)
                {
                    e.Control.KeyPress += new KeyPressEventHandler(CheckKeyDigit);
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
        /// Digit filter for grid cells: allows digits, backspace (code 8) and the period (code 46)
        /// so decimal amounts can be typed. Char.IsDigit also accepts Unicode decimal digits from
        /// other scripts.
        /// </summary>
        public void CheckKeyDigit(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && Convert.ToInt32(e.KeyChar) != 8 && Convert.ToInt32(e.KeyChar) != 46)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }
        /// <summary>
        /// Reads the challan rows for Id. The first row supplies the customer, dates, agent,
        /// transport and remarks, while every row adds its reference number and bale number to
        /// comma separated lists. An empty result makes lst[0] throw, and the catch reports it.
        /// </summary>
        public void Fill_DirectData_FromChallan(String Id)
        {

            try
            {
                List<ABM6_Challan.Defination.PChallan> lst = new List<ABM6_Challan.Defination.PChallan>();
                ABM6_Challan.Defination.PChallan ObjChallan = new ABM6_Challan.Defination.PChallan();
                // The customer lock flag here is read from the SalesInvoiceNew section of the
                // company INI, with "F" assumed when the key is missing.
                String strCheckflag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");

                if (strCheckflag == "T")
                {
                    alstCustomer.Enabled = false;
                }
                else
                {
                    alstCustomer.Enabled = true;
                }

                lst = ObjChallanPDL.Read_ChallanForInvoice(Id);
                ObjChallan = lst[0];
                string ChallanNo = "";
                string BaleNo = "";

                for (int i = 0; i < lst.Count; i++)
                {
                    ChallanNo += lst[i].CustRefNo__IM_CustRefNo + ",";
                    BaleNo += lst[i].BaleNo__IM_BaleNo + ",";
                }
                // Each value was followed by a comma, so the last character is cut off. For
                // example, rows "C1" and "C2" give "C1,C2,", which becomes "C1,C2". With no rows
                // the string stays empty and is left as is.
                if (ChallanNo.Length > 0)
                {
                    ChallanNo = ChallanNo.Substring(0, ChallanNo.Length - 1);
                }
                if (BaleNo.Length > 0)
                {
                    BaleNo = BaleNo.Substring(0, BaleNo.Length - 1);
                }
                txtChallanNo.Text = ChallanNo;
                txtBaleNo.Text = BaleNo.ToString();


                alstCustomer.SelId = int.Parse(ObjChallan.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan.CustName.ToString();

                txtLrNo.Text = ObjChallan.LRNo__IM_LRNo.ToString();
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
                ABM6_Item.ItemGroup ObjGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                List<ABM6_Challan.PChallanTransaction> LstTran = new List<ABM6_Challan.PChallanTransaction>();
                // The item lines are read with the form's strChallanId field, not with the Id
                // parameter, so that field has to hold the challan id before this method is
                // called.
                LstTran = ObjChallanPDL.Read_Transaction_Data_ForInvoice(strChallanId);
                for (int i = 0; i < LstTran.Count; i++)
                {
                    // Rows are inserted from index 1 onward, so the grid's row 0 stays above the
                    // copied lines, and column 0 numbers the lines from 1.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    int ItemId = Convert.ToInt32(LstTran[i].ItemId__IT_ItemId.ToString());
                    ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                    // The group number and group name come from the item master record read for
                    // each line's item id, not from the challan line.
                    int GrpNo = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, i + 1].Value = GrpNo;
                    dataGridView1[3, i + 1].Value = ObjItem.GroupName;
                    dataGridView1[4, i + 1].Value = LstTran[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = LstTran[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = LstTran[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = LstTran[i].Desc2__IT_Desc2;
                    dataGridView1[11, i + 1].Value = LstTran[i].Desc1__IT_Desc1;
                    dataGridView1[23, i + 1].Value = LstTran[i].Desc3__IT_Desc3;
                    dataGridView1[24, i + 1].Value = LstTran[i].Desc4__IT_Desc4;
                    dataGridView1[31, i + 1].Value = LstTran[i].RateType__IT_RateType.ToString();
                    dataGridView1[22, i + 1].Value = LstTran[i].Remark2__IT_Remark2.ToString();
                    dataGridView1[23, i + 1].Value = LstTran[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[24, i + 1].Value = LstTran[i].Desc4__IT_Desc4.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(LstTran[i].Pcs__IT_Pcs.ToString());//totalpcs
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(LstTran[i].Pcs__IT_Pcs.ToString());//pcs
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(LstTran[i].Mtrs__IT_Mtrs.ToString());//mtrs
                    if (LstTran[i].RateType__IT_RateType == "M")
                    {
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(LstTran[i].Mtrs__IT_Mtrs.ToString());//totalqty
                    }
                    else
                    {
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(LstTran[i].Pcs__IT_Pcs.ToString());
                    }
                    // These later assignments decide the final cell contents: stock quantity in
                    // column 32, pieces in 33, rate in 34 and subtotal in 35, all stored as
                    // strings.
                    dataGridView1[32, i + 1].Value = LstTran[i].StockQty__IT_StockQty.ToString();//totalqty
                    dataGridView1[33, i + 1].Value = LstTran[i].Pcs__IT_Pcs.ToString();//totalpcs
                    dataGridView1[34, i + 1].Value = LstTran[i].Rate__IT_Rate.ToString();//Rate
                    dataGridView1[35, i + 1].Value = LstTran[i].SubTotal__IT_SubTotal.ToString();//Amt
                }
                // Setting the total raises txtTotal_TextChanged, which writes the challan bill
                // amount into rows 1 and 2 of the payment grid.
                txtTotal.Text = ObjChallan.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// The same digit and backspace filter as the invoice number box, used for the payment days
        /// box.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && e.KeyChar != 8)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads every tax type for the company as items that carry the type text and its id, then
        /// shows the first one. An empty list leaves the combo empty.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {
                ABM6_Account.Defination.TaxType ObjTax = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                cmbtaxtype.Items.Clear();
                List<ABM6_Account.Defination.TaxType> lst = new List<ABM6_Account.Defination.TaxType>();
                lst = ObjTax.ReadAllTaxType();
                if (lst.Count > 0)
                {
                    for (int i = 0; i < lst.Count; i++)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Needs a tax type to be selected. A null selection throws when cast and read, and the
        /// catch shows the error. Invoice types are loaded for that tax type's id, and the first
        /// one is shown.
        /// </summary>
        public void Fill_CmbInvType()
        {
            try
            {
                int TaxId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ABM6_Account.Defination.InvoiceType ObjInv = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                List<ABM6_Account.Defination.InvoiceType> lst = new List<ABM6_Account.Defination.InvoiceType>();
                cmbInvType.Items.Clear();
                lst = ObjInv.Read(TaxId);
                if (lst.Count > 0)
                {
                    for (int i = 0; i < lst.Count; i++)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Both the tax type id and the invoice type id must be selected, because together they
        /// narrow the purchase accounts loaded into cmbsales.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int magId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                int inv = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                fill_comboSales(magId, inv);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the accounts of the purchase group that match the tax type id and invoice type id.
        /// For "TaxFree", only the account equal to the configured purchase return account is kept.
        /// If none match, a warning asks for that setting, and cmbsales stays empty.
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
                    for (int i = 0; i < lst.Count; i++)
                    {
                        if (cmbtaxtype.Text == "TaxFree")
                        {

                            if (lst[i].Id__AM_AccId == Program.oGlobal.PurchaseReturnedAcc)
                            {
                                cmbsales.Items.Add(new AmisysItem(lst[i].Name__AM_AccName.ToString(), lst[i].Id__AM_AccId,
                                                       lst[i].AccDetails.ContactPerson1__AD_CtPerson1, lst[i].AccDetails.TaxTypeId__AD_TaxTypeId,
                                                        "0", lst[i].AccDetails.TaxPer__AD_TaxPer));
                            }

                        }
                        else
                        {
                            cmbsales.Items.Add(new AmisysItem(lst[i].Name__AM_AccName.ToString(), lst[i].Id__AM_AccId,
                                                       lst[i].AccDetails.ContactPerson1__AD_CtPerson1, lst[i].AccDetails.TaxTypeId__AD_TaxTypeId,
                                                        "0", lst[i].AccDetails.TaxPer__AD_TaxPer));
                        }


                    }

                }

                // The first account is shown when any were loaded. An empty list outside "TaxFree"
                // just leaves the combo empty with no message.
                if (cmbsales.Items.Count > 0)
                {
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
                else
                {
                    if (cmbtaxtype.Text == "TaxFree")
                    {
                        MessageBox.Show("Set Variable - Purchase Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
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
        /// Loads the tax accounts for the given tax type, percent and type code. It preselects the
        /// entry whose id equals the selected purchase account's id, using index 0 when none match.
        /// For example, ids 5, 9 and 12 with account 9 selected pick index 1. If an id appears
        /// twice, the later one wins.
        /// </summary>
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {
            try
            {
                cmbTax1.Items.Clear();
                int AccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());

                long NewAccId = Convert.ToInt64(AccId.ToString());
                int indzx = 0;
                List<ABM6_Account.Account> lst = new List<ABM6_Account.Account>();
                lst = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);
                if (lst.Count > 0)
                {
                    for (int i = 0; i < lst.Count; i++)
                    {
                        if (NewAccId == lst[i].Id__AM_AccId)
                        {
                            indzx = i;
                        }
                        cmbTax1.Items.Add(new AmisysItem(lst[i].Name__AM_AccName.ToString(), lst[i].Id__AM_AccId,
                                               "0", lst[i].AccDetails.TaxPer__AD_TaxPer));
                    }
                    if (cmbTax1.Items.Count > 0)
                    {
                        cmbTax1.Text = cmbTax1.Items[indzx].ToString();
                    }
                }
                else
                {
                    // With no matching tax accounts, a "---" item with id 0 is shown. When that id
                    // reaches Fill_CmbTax2, it also shows only "---".
                    cmbTax1.Items.Add(new AmisysItem("---", 0));
                    cmbTax1.Text = cmbTax1.Items[0].ToString();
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
        /// The TaxTypeId received here is the id of the account selected in cmbTax1. The list is
        /// read every time, but it is shown only when that id is positive and the tax type combo
        /// reads "VAT". Otherwise a "---" item with id 0 is shown.
        /// </summary>
        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            try
            {
                cmbTax2.Items.Clear();
                int AccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());

                long NewAccId = Convert.ToInt64(AccId.ToString());
                int indzx = 0;
                List<ABM6_Account.Account> lst = new List<ABM6_Account.Account>();
                lst = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);

                if (TaxTypeId > 0)
                {
                    if (cmbtaxtype.Text == "VAT")
                    {
                        // In the VAT case an empty list adds no items, not even the placeholder,
                        // so cmbTax2 is left empty.
                        if (lst.Count > 0)
                        {
                            for (int i = 0; i < lst.Count; i++)
                            {
                                if (NewAccId == lst[i].Id__AM_AccId)
                                {
                                    indzx = i;
                                }
                                cmbTax2.Items.Add(new AmisysItem(lst[i].Name__AM_AccName.ToString(), lst[i].Id__AM_AccId,
                                                       "", lst[i].AccDetails.TaxPer__AD_TaxPer));
                            }

                        }
                        if (cmbTax2.Items.Count > 0)
                        {
                            cmbTax2.Text = cmbTax2.Items[indzx].ToString();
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes the id of the selected first tax account to the second list, always with the type
        /// code "I".
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int TaxId = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                string Type = "I";
                Fill_CmbTax2(TaxId, Type);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates the payment grid only while blnGridChanged is on, so the bulk resets in
        /// txtTotal_TextChanged do not trigger a recalculation after every cell. The last row's
        /// column 11 is then copied to txtRecAmt as the received amount.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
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
        /// ReadOnly is a setting for the whole grid, so it is switched on each time a cell is
        /// entered. Rows 0, 1 and 2 and the last row are always locked. Other rows can be edited
        /// only in columns after 10, excluding the last column. For example, with 14 columns only
        /// columns 11 and 12 are editable.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = DataGridView2.CurrentCell;
                int Rows = DataGridView2.Rows.Count;
                int ColNo = cell.ColumnIndex;
                int RowNo = cell.RowIndex;
                if (RowNo == 0 || RowNo == 1 || RowNo == 2 || RowNo == Rows - 1)
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }
                else
                {
                    if (ColNo > 10 && (ColNo != DataGridView2.Columns.Count - 1))
                    {
                        DataGridView2.ReadOnly = false; return;
                    }
                    else
                    { DataGridView2.ReadOnly = true; return; }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}

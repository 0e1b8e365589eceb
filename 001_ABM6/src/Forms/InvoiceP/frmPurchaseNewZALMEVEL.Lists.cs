/*
 * Runs the purchase invoice entry form: the first activation prepares the grid and controls, and
 * later activations only reapply theme, user rights and the cancel button. The tax selectors form
 * a chain. Choosing a tax type refills the invoice types, an invoice type refills the purchase
 * accounts, and a purchase account sets the invoice prefix and number and refills the first tax
 * list. The first tax refills the second, and each tax choice is written into fixed rows near the
 * bottom of the grid. Fill_DirectData_FromChallan copies a purchase challan's header and item
 * lines into the form, marking each copied item row with "I" in column 10.
 */
using System;

using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ABM6_Account.Defination;
using ABM6_Account;
using ABM6_Item;
using ABM6_Invoice.Defination;
using Weldano;
using System.Collections.Generic;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using System.Reflection;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;
using ClassLibrary1;
using MySql.Data.MySqlClient;

using Excel = Microsoft.Office.Interop.Excel;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewZALMEVEL : Form
    {
        /// <summary>
        /// Set once the first activation has run; it stays true for the life of this form instance,
        /// and FormClosed replaces the instance, so a newly opened form starts uninitialised again.
        /// </summary>
        private bool blnActivatedInit = false;

        /// <summary>
        /// Activated fires every time the form gains focus, so logging, the theme, the user rights
        /// and the cancel button are reapplied each time, while the setup after the guard runs only
        /// once.
        /// </summary>
        private void frmPurchaseNewZALMEVEL_Activated(object sender, EventArgs e)
        {
            try
            {               
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                CancelButton = btnCancel;
                if (blnActivatedInit) return;
                blnActivatedInit = true;
                // Columns are added and the controls cleared on the first activation only, so
                // returning to the form keeps what was typed.
                AddColumns();             
                Clear_Controls();
                Clear_GridTextBoxes();

                // The company INI setting decides whether the customer can be changed. A missing
                // key reads as "F", which leaves the customer editable.
                string custmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "custmoreFlag", "F");

                // A new invoice always starts at the customer. When editing, a "T" flag locks the
                // customer and moves focus to the LR number instead.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();              
                }
                else
                {
                    if (custmoreFlag == "T")
                    {
                        alstCustomer.Enabled = false;
                        txtLrNo.Focus();
                    }
                    else
                    {
                        alstCustomer.Enabled = true;
                        alstCustomer.Focus();
                    }
                }

                // The total and the txtP box are left editable and styled the same way: maroon,
                // bold 10 pt Calibri. The total is also right-aligned.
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

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {              
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting the whole text on entry lets a typed quantity replace the old one instead of
        /// being appended to it.
        /// </summary>
        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtMeterQty.SelectAll();
            }
            catch (Exception ex)
            {              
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
        }

        /// <summary>
        /// Sets the invoice prefix and number from the chosen purchase account, then refills the
        /// first tax list for that account's tax type and percent.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Value of the selected item is the account id. A "---" placeholder carries 0, and
                // a null selection throws, which is reported by the catch below.
                int accId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());

                ABM6_Account.AccountDetail acc = new ABM6_Account.AccountDetail();

                acc = ObjPurchaseDL.Read(accId);
                // The prefix comes from the account detail's first contact-person field, and the
                // next number is looked up for that prefix.
                txtPrefix.Text = acc.ContactPerson1__AD_CtPerson1;


                string Pref = txtPrefix.Text;
              
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(Pref));

                // The number just written to txtInvNo is parsed back and turned into the invoice
                // number string shown in txtInvoiceNo.
                int InvoiceNo = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvoiceNo);

                string VatType; 

                // Value2 and Value3 of the selected purchase item are read as the tax type id and
                // tax percent.
                int SalesTaxID = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value2.ToString());
                double SalesTaxPer = ((AmisysItem)cmbsales.SelectedItem).Value3;

                // Only the tax type text "VAT" gives "I". Any other text passes "-" to the tax
                // account lookup.
                if (cmbtaxtype.Text == "VAT")
                    VatType = "I";
                else
                    VatType = "-";

                Fill_CmbTax1(SalesTaxID, SalesTaxPer, VatType);
            }
            catch (Exception ex)
            {             
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Any key in the Delivery At box opens a pick list of the keyword group 11 entries, and
        /// the chosen entry replaces the box's text.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem sel;

                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;


                // Key values 65 to 90 are the letters A to Z. A letter key seeds the list's search
                // text with that letter, while other keys open the list with no seed text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                List<Keyword> keyword = new List<Keyword>();
                keyword = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < keyword.Count; i++)
                {
                    // Each keyword becomes a list item of its text and group number.
                    Myitems.Add(new AmisysItem(keyword[i].KeyValue__Z_KeyValue, keyword[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = Myitems;
                // The popup is placed relative to the gbWork group box, 650 pixels right and 95
                // pixels down from it, with a fixed 320 by 350 size.
                frm.X_Axis = gbWork.Location.X + 650;
                frm.Y_Axis = gbWork.Location.Y + 95;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();

                // If the dialog returns no selected item, reading Text throws and the catch
                // reports it.
                sel = frm.SelItem;
                txtDeliveryAt.Text = sel.Text;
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
        /// Recomputes the meter quantity as pieces times cut whenever pieces change. For example,
        /// 12 pieces at a cut of 2.5 gives 30.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // An empty box is replaced with "0" so the conversion below does not fail. Setting
                // txtPcs.Text here raises this handler again, and that run finds "0" and computes
                // normally. Non-numeric text throws a FormatException, which the catch reports.
                if (txtPcs.Text.ToString() == "")
                    txtPcs.Text = "0";
                if (txtCut.Text == "")
                    txtCut.Text = "0";

                double pcs = Convert.ToDouble(txtPcs.Text);
                double cutr = Convert.ToDouble(txtCut.Text);
                txtMeterQty.Text = (pcs * cutr).ToString();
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
        /// Keeps the challan date and the LR date in step with the invoice date whenever the
        /// invoice date changes.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.dtpChallanDate.Value = this.dtpDate.Value;
                this.dtpLrDate.Value = this.dtpDate.Value;
            }
            catch (Exception ex)
            {              
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows only the digits '0' to '9' (codes 48 to 57) and backspace (8); every other
        /// character is swallowed by setting Handled.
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
                    e.Handled = false;
            }
            catch (Exception ex)
            {               
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picks the key filter for the grid cell about to be edited, based on its column and row.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell ssCell = dataGridView1.CurrentCell;
                int noofRows = dataGridView1.Rows.Count;
                int ColumnIndex = ssCell.ColumnIndex;
                int RowIndex = ssCell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // Column 34 always gets its filter. Other columns are filtered only in the last
                // row, or in rows whose column 10 is not "I". Rows copied from a challan carry
                // "I", so their column 3 gets no AllowAll handler.
                if (ColumnIndex == 34 || RowIndex == noofRows - 1 || dataGridView1[10, RowIndex].Value.ToString() != "I")
                {
                    if (ColumnIndex == 3)
                    {
                        // The handler is added each time the editing control is shown, and the
                        // grid may reuse that control, so earlier handlers are removed above.
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (ColumnIndex == 34)
                    {           
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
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
        /// Loads the challan or challans returned for Id, copying header details and item lines
        /// into the form for invoicing.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<PChallan> LstChallan = new List<PChallan>();
                PChallan objPrchallan = new PChallan();

                // A "T" flag locks the customer to the challan's customer; anything else,
                // including a missing key read as "F", leaves it editable.
                string custmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");

                if (custmoreFlag == "T")
                {
                    alstCustomer.Enabled = false;
                }
                else
                {
                    alstCustomer.Enabled = true;
                }


                LstChallan = ObjChallanPDL.Read_ChallanForInvoice(Id);
            
                // Header fields are taken from the first challan returned. An empty result throws
                // ArgumentOutOfRangeException here, which the catch reports, and no fields are
                // filled.
                objPrchallan = LstChallan[0];

                string CustRefNo = "";
                string strBaleNo = "";

                int i = 0;

                // Joins the customer reference and bale numbers of every returned challan with
                // commas. For example, references A1 and B2 build "A1,B2," and the trailing comma
                // is cut to give "A1,B2".
                for (i = 0; i < LstChallan.Count; i++)
                {
                    CustRefNo = CustRefNo + LstChallan[i].CustRefNo__IM_CustRefNo + ",";
                    strBaleNo = strBaleNo + LstChallan[i].BaleNo__IM_BaleNo + ",";
                }

                if (CustRefNo.Length > 0)
                    CustRefNo = CustRefNo.Substring(0, CustRefNo.Length - 1);


                if (strBaleNo.Length > 0)
                    strBaleNo = strBaleNo.Substring(0, strBaleNo.Length - 1);


                txtChallanNo.Text = CustRefNo;
                txtBaleNo.Text = strBaleNo.ToString();

             
                alstCustomer.SelId = int.Parse(objPrchallan.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = objPrchallan.CustName.ToString();

                txtLrNo.Text = objPrchallan.LRNo__IM_LRNo.ToString();
                // Only a new invoice gets the current time as its entry date, while the modified
                // date is set on every load. Both are set on this local challan object.
                if (SaveFlag == "New")
                    objPrchallan.EntryDate__IM_EntryDate = DateTime.Now;

                objPrchallan.ModifiedDate__IM_ModifiedDate = DateTime.Now;

                // dtpDate is set first because its ValueChanged copies the value into both other
                // dates. The LR date is set afterwards so the challan's own LR date is what
                // remains.
                this.dtpDate.Value = objPrchallan.Date__IM_Date;
                this.dtpChallanDate.Value = objPrchallan.Date__IM_Date;
                this.dtpLrDate.Value = objPrchallan.LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(objPrchallan.AgentId__IM_AgentId.ToString());

                alstAgent.SelText = objPrchallan.AgentName.ToString();

                alstHaste.SelId = objPrchallan.HasteId__IM_HasteId;
                alstHaste.SelText = objPrchallan.HasteName;

                txtTransport.Text = objPrchallan.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = objPrchallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = objPrchallan.Remarks1__IM_Remarks1;

                ItemGroup Group = new ItemGroup();
                ABM6_Item.Item Itm = new ABM6_Item.Item();

                List<PChallanTransaction> transaction = new List<PChallanTransaction>();


                transaction = ObjChallanPDL.Read_Transaction_Data_ForInvoice(strChallanId);
               
                // Item rows are inserted from index 1 onward, so the row at index 0 stays above
                // them. Column 0 gets a running serial number starting at 1.
                for (int i1 = 0; i1 < transaction.Count; i1++)
                {
                    dataGridView1.Rows.Insert(i1 + 1, 1);
                    dataGridView1[0, i1 + 1].Value = i1 + 1;

                    int ItemId = Convert.ToInt32(transaction[i1].ItemId__IT_ItemId.ToString());
                    Itm = Program.ObjItemDL.ReadItem(ItemId);
                    // The item is read to find its group number and group name for columns 2 and
                    // 3.
                    int groupid = Convert.ToInt32(Itm.GroupNo__IM_GrpNo.ToString());

                    dataGridView1[1, i1 + 1].Value = (alstCustomer.SelId);
                    dataGridView1[2, i1 + 1].Value = groupid;
                    dataGridView1[3, i1 + 1].Value = Itm.GroupName;
                    dataGridView1[4, i1 + 1].Value = transaction[i1].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i1 + 1].Value = (transaction[i1].ItemName.ToString());
                    // "I" in column 10 marks the row as a copied item line. EditingControlShowing
                    // checks this value to decide which key filters to attach.
                    dataGridView1[10, i1 + 1].Value = ("I");

                    dataGridView1[6, i1 + 1].Value = (transaction[i1].Desc1__IT_Desc1);
                    dataGridView1[7, i1 + 1].Value = transaction[i1].Desc2__IT_Desc2;

                    dataGridView1[23, i1 + 1].Value = (transaction[i1].Desc3__IT_Desc3);

                    dataGridView1[31, i1 + 1].Value = (transaction[i1].RateType__IT_RateType.ToString());
                    dataGridView1[22, i1 + 1].Value = (transaction[i1].Remark2__IT_Remark2.ToString());
                    dataGridView1[33, i1 + 1].Value = Convert.ToDouble(transaction[i1].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i1 + 1].Value = Convert.ToDouble(transaction[i1].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i1 + 1].Value = Convert.ToDouble(transaction[i1].Mtrs__IT_Mtrs.ToString());
                
                    // Rate type "M" chooses the meters for column 32; any other rate type chooses
                    // the pieces.
                    if (transaction[i1].RateType__IT_RateType == "M")
                    {
                        dataGridView1[32, i1 + 1].Value = (Convert.ToDouble(transaction[i1].Mtrs__IT_Mtrs.ToString()));
                    }
                    else
                    {
                        dataGridView1[32, i1 + 1].Value = (Convert.ToDouble(transaction[i1].Pcs__IT_Pcs.ToString()));
                    }
                    dataGridView1[32, i1 + 1].Value = (transaction[i1].StockQty__IT_StockQty.ToString());
                    dataGridView1[33, i1 + 1].Value = (transaction[i1].Pcs__IT_Pcs.ToString());      
                    dataGridView1[34, i1 + 1].Value = (transaction[i1].Rate__IT_Rate.ToString());
                   
                    dataGridView1[35, i1 + 1].Value = (transaction[i1].SubTotal__IT_SubTotal.ToString());
                }               
               
                // The bill total is taken from the challan header rather than summed from the grid
                // rows.
                txtTotal.Text = objPrchallan.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {              
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        

        /// <summary>
        /// Allows only digits and backspace in the payment days box, using the same character codes
        /// as txtInvNo_KeyPress.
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
                    e.Handled = false;
            }
            catch (Exception ex)
            {               
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same recomputation as txtPcs_TextChanged, pieces times cut, so changing either box
        /// updates the meter quantity.
        /// </summary>
        private void txtCut_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtPcs.Text.ToString() == "")
                    txtPcs.Text = "0";
                if (txtCut.Text == "")
                    txtCut.Text = "0";

                double pcs = Convert.ToDouble(txtPcs.Text);
                double cutr = Convert.ToDouble(txtCut.Text);
                txtMeterQty.Text = (pcs * cutr).ToString();
            }
            catch (Exception ex)
            {              
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Key filtering for the cut box is delegated to KeyPressValidation.
        /// </summary>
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
        /// Reloads the tax type list for the company and selects the first entry. Each item carries
        /// the tax type text and its id, and Fill_CmbInvType later reads that id back.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {
                ABM6_Account.Defination.TaxType ObjTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);

                cmbtaxtype.Items.Clear();

                List<ABM6_Account.Defination.TaxType> taxtype = new List<ABM6_Account.Defination.TaxType>();

                taxtype = ObjTaxType.ReadAllTaxType();

                if (taxtype.Count > 0)
                {
                    for (int i = 0; i < taxtype.Count; i++)
                    {
                        cmbtaxtype.Items.Add(new AmisysItem(taxtype[i].TaxType__z_taxtype.ToString(), taxtype[i].Id__Z_Id));
                    }
                    // Setting Text to the first item's text selects it, which can raise
                    // SelectedIndexChanged and so start the refill chain of invoice types,
                    // accounts and taxes.
                    if (cmbtaxtype.Items.Count > 0)
                        cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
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
        /// Reloads the invoice types for the selected tax type's id and selects the first. With no
        /// tax type selected the cast throws and the catch reports it, leaving the list cleared
        /// only if the throw came after Clear.
        /// </summary>
        public void Fill_CmbInvType()
        {
            try
            {
                // The id is read before the list is cleared, so a failure here leaves the old
                // invoice types in place.
                int TaxId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());

                ABM6_Account.Defination.InvoiceType ObjInvType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                List<ABM6_Account.Defination.InvoiceType> invType = new List<ABM6_Account.Defination.InvoiceType>();

                cmbInvType.Items.Clear();
                invType = ObjInvType.Read(TaxId);

                if (invType.Count > 0)
                {
                    for (int i = 0; i < invType.Count; i++)
                    {
                        cmbInvType.Items.Add(new AmisysItem(invType[i].InvType__Z_InvType.ToString(), invType[i].Id__Z_Id));
                    }
                    if (cmbInvType.Items.Count > 0)
                        cmbInvType.Text = cmbInvType.Items[0].ToString();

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
        /// Both the tax type id and the invoice type id are needed to look up the matching purchase
        /// accounts.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int Taxid = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                int InvType = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                fill_comboSales(Taxid, InvType);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists the purchase-group accounts that match the tax type and invoice type ids. When
        /// none match, a single "---" item with id 0 is shown so the list is never empty.
        /// </summary>
        public void fill_comboSales(long SalesId1, int SalesId2)
        {
            try
            {
                cmbsales.Items.Clear();

                List<ABM6_Account.Account> AccSales = new List<ABM6_Account.Account>();
                // The group comes from the global purchase group setting, passed as a string.
                AccSales = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpPurchase.ToString(), SalesId1, SalesId2);

                if (AccSales.Count > 0)
                {
                    for (int i = 0; i < AccSales.Count; i++)
                    {
                        // cmbsales_SelectedIndexChanged reads Value, Value2 and Value3 of the
                        // chosen item.
                        cmbsales.Items.Add(new AmisysItem(AccSales[i].Name__AM_AccName.ToString(), AccSales[i].Id__AM_AccId, ((int)0).ToString(), AccSales[i].AccDetails.TaxTypeId__AD_TaxTypeId, ((int)0).ToString(), AccSales[i].AccDetails.TaxPer__AD_TaxPer));
                    }
                }
                else
                    cmbsales.Items.Add(new AmisysItem("---", 0));

                // Selecting the first entry can raise cmbsales_SelectedIndexChanged, which sets
                // the prefix and invoice number for that account.
                if (cmbsales.Items.Count > 0)
                    cmbsales.Text = cmbsales.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the first tax list for the tax type, percent and VAT flag, and preselects the
        /// entry whose account id matches the selected purchase account.
        /// </summary>
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {
            try
            {
                cmbTax1.Items.Clear();
                int value = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                long SalesId = Convert.ToInt64(value.ToString());
                int k = 0;
                List<ABM6_Account.Account> Tax1 = new List<ABM6_Account.Account>();
                Tax1 = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);
                if (Tax1.Count > 0)
                {
                    for (int i = 0; i < Tax1.Count; i++)
                    {

                        // k keeps the index of the last matching account and defaults to 0. For
                        // example, if only the third account has the purchase account's id, k is 2
                        // and that entry is selected; with no match the first entry is selected.
                        if (SalesId == Tax1[i].Id__AM_AccId)
                        {
                            k = i;
                        }
                        cmbTax1.Items.Add(new AmisysItem(Tax1[i].Name__AM_AccName.ToString(), Tax1[i].Id__AM_AccId, ((int)0).ToString(), Tax1[i].AccDetails.TaxPer__AD_TaxPer));
                    }
                    if (cmbTax1.Items.Count > 0)
                        cmbTax1.Text = cmbTax1.Items[k].ToString();
                }
                else
                {
                    // With no matching tax accounts a "---" item with id 0 is shown and selected,
                    // so cmbTax1 always has a selection after this method.
                    cmbTax1.Items.Add(new AmisysItem("---", 0));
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
        /// Refills the second tax list. Real entries appear only when the tax type id is above zero
        /// and the tax type text is "VAT"; otherwise a single "---" item with id 0 is shown.
        /// </summary>
        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            try
            {
                cmbTax2.Items.Clear();
                int value = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                long SalesId = Convert.ToInt64(value.ToString());
                int k = 0;
                List<ABM6_Account.Account> Tax2 = new List<ABM6_Account.Account>();
                Tax2 = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);

                if (TaxTypeId > 0)
                {
                    if (cmbtaxtype.Text == "VAT")
                    {
                        // In the VAT case an empty lookup leaves cmbTax2 with no items and nothing
                        // selected.
                        if (Tax2.Count > 0)
                        {
                            for (int i = 0; i < Tax2.Count; i++)
                            {
                                // The same matching rule as Fill_CmbTax1: the last account whose
                                // id equals the selected purchase account's id is preselected,
                                // otherwise the first.
                                if (SalesId == Tax2[i].Id__AM_AccId)
                                {
                                    k = i;
                                }
                                cmbTax2.Items.Add(new AmisysItem(Tax2[i].Name__AM_AccName.ToString(), Tax2[i].Id__AM_AccId, "", Tax2[i].AccDetails.TaxPer__AD_TaxPer));
                            }
                        }
                        if (cmbTax2.Items.Count > 0)
                            cmbTax2.Text = cmbTax2.Items[k].ToString();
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The first tax's account id, with a fixed "I" flag, drives the second tax list. The
        /// chosen tax's name and the item's Value2 are then written into the grid.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int TaxId = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());

                string VatType1 = "I";

                Fill_CmbTax2(TaxId, VatType1);

                if (cmbTax1.Text != null)
                {
                    // The row is counted from the grid's end, so it moves down as item rows are
                    // added above it. For example, with 20 rows it is index 6. Column 3 gets the
                    // tax name and column 34 gets Value2.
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
        /// Writes the second tax's name and Value2 into the row one below the first tax's row, at
        /// Rows.Count - 13.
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
        /// Key filtering for the meter quantity is delegated to KeyPressValidation, the same helper
        /// the cut box uses.
        /// </summary>
        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtMeterQty, e);
            }
            catch (Exception ex)
            {               
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the customer, item, supplier and agent ids kept in the global state, then stores
        /// a fresh form instance in Program.frmZPurchaseNew so the next open starts with
        /// uninitialised controls.
        /// </summary>
        private void frmPurchaseNewZALMEVEL_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZPurchaseNew = new frmPurchaseNewZALMEVEL();
        }
    }
}

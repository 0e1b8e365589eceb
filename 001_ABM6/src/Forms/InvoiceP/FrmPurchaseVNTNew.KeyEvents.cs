/*
 * Fills and filters the fields of a purchase invoice form. When the form is activated, it rebuilds
 * the grid columns, clears the controls, loads the sales list and sets focus from an INI flag. Key
 * handlers limit what can be typed into text boxes and grid cells. Fill_DirectData_FromChallan
 * copies challan header and line data into the form and grid. fill_TransactionData adds up the
 * pieces and metres of the checked bales. Most handlers share the LogMessage field and the
 * ObjPurchaseDL data layer, and they report errors by showing and logging them instead of letting
 * them escape.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM_6.MDI;
using ObbeNix;
using ABM6_Item;
using ABM6_Invoice;
using ABM6_Account;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using ABM6_Reports;
using ABM6_Reference;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;
using ABM6_Invoice.DataLayer;
using ABM6_Account.DataLayer;
using ABM6_Reference.DataLayer;
using ABM6_Item.DataLayer;
using ABM6_Quote.DataLayer;
using ABM6_Attendence.DataLayer;
using IxveRix.DataLayer;
using ClassLibrary1;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseVNTNew : Form
    {
        #region  Form Events
        /// <summary>
        /// Activated fires each time the form becomes active again, not only when it is first
        /// shown, so every step below, including AddColumns and Clear_Controls, runs again whenever
        /// the user comes back to this form.
        /// </summary>
        private void frmPurchaseVNTNew_Activated(object sender, EventArgs e)
        {
            try
            {
                // The start and end log lines name the method through reflection, so each entry
                // reads as "form ~ method() ~ Start." or "End." without hard-coded names.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                //Set CancelButton
                this.CancelButton = btnCancel;

                AddColumns();

                Clear_Controls();
                fill_comboSales();

                // Reads key custmoreFlag from section PurchaseInvoiceNew of the company INI file.
                // When the key is missing, the default "F" applies and the customer list stays
                // editable.
                string Cust_flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "custmoreFlag", "F");

                // A new invoice always focuses the customer list, whatever the flag says. Any
                // other SaveFlag value is treated as an existing invoice, and then "T" locks the
                // customer and sends focus to the LR number.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {

                    if (Cust_flag == "T")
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

                // The total and the P box are made editable and styled alike: maroon, bold Calibri
                // 10. The total is also right-aligned for figures.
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
                // The list is cleared before "Rate" and "Qty" are added. Because Activated can run
                // many times, adding without clearing would pile up duplicate entries. "Rate" is
                // then selected as the default.
                cmbComm.Items.Clear();
                cmbComm.Items.Add("Rate");
                cmbComm.Items.Add("Qty");
                cmbComm.Text = cmbComm.Items[0].ToString();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // This is the error pattern used across the form. LogMessage is built from the
                // form name, the method name, the message and the source, then shown to the user
                // and written to the exception log. The exception is swallowed, so the form stays
                // open.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Control Events
        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all the text on entry lets the first keystroke replace the old
                // quantity instead of adding to it.
                txtMeterQty.SelectAll();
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
        }
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The selected entry is cast to AmisysItem and its Value is parsed as the sale
                // account id. If nothing is selected, reading Value throws, and the catch below
                // reports it.
                int saleId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                AccountDetail obj = new AccountDetail();

                // The prefix comes from the account's ContactPerson1 field. It is passed to
                // GetInvNo to get the next number, which is then turned back into an int so
                // GetInvoiceNumber can build the displayed invoice number from it.
                obj = ObjPurchaseDL.Read(saleId);
                txtPrefix.Text = obj.ContactPerson1__AD_CtPerson1;

                string strPrefix = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(strPrefix));
                int OrdNo = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(OrdNo);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Any key pressed in the box opens the keyword picker for group 11, which matches both
        /// intKeyNo and the FillList argument. Whatever the user picks replaces the box's text.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelectedItem;
                frmList DispList = new frmList();
                DispList.strKeyCode = "DeliveryAt";
                DispList.intKeyNo = 11;

                // Key values 65 to 90 are the keys A to Z. Their KeyCode text, such as "D" for the
                // D key, is passed in as the starting filter. This text is upper case even without
                // Shift, because KeyCode does not depend on modifiers. Other keys open the list
                // with no filter.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    DispList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> SIs = new List<AmisysItem>();
                for (int j = 0; j < lstKeyword.Count; j++)
                {
                    // Each keyword becomes one picker entry, built from its KeyValue__Z_KeyValue
                    // and GrpNo__Z_GrpNo.
                    SIs.Add(new AmisysItem(lstKeyword[j].KeyValue__Z_KeyValue, lstKeyword[j].GrpNo__Z_GrpNo));
                }
                DispList.Myitems = SIs;
                // The picker is placed at a fixed offset from the work group box: 650 to the right
                // and 40 down, with a size of 320 by 350.
                DispList.X_Axis = gbWork.Location.X + 650;
                DispList.Y_Axis = gbWork.Location.Y + 40;
                DispList.W_Width = 320;
                DispList.H_Height = 350;
                DispList.ShowDialog();
                SelectedItem = DispList.SelItem;

                txtDeliveryAt.Text = SelectedItem.Text;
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

        private void txtPcs_TextChanged(object sender, EventArgs e)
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
        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Changing the invoice date also sets the challan and LR dates. Those can be
                // edited afterwards, but any later change of the invoice date overwrites them
                // again.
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
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Verify that the pressed key isn't CTRL or any non-numeric digit
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
                {
                    // Setting Handled to true stops the character from reaching the box, so only
                    // the digits 0 to 9 and Backspace get through.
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
                DataGridViewCell oCell;
                oCell = dataGridView1.CurrentCell;

                // The row count includes the last row, which the condition below treats separately
                // from the filled rows.
                int rows = dataGridView1.Rows.Count;
                int columnIndex = oCell.ColumnIndex;
                int rowIndex = oCell.RowIndex;
                // Both shared handlers are removed before either one is attached. Without this, an
                // editing control reused from another column would keep the filter from the column
                // it was last used in.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);

                // The first branch is left empty, so no key filter is attached when the cell is
                // not in column 34, is not in the last row, and the row is marked "I" in column
                // 10. For example, editing column 5 of a challan row in a three-row grid gives 5 ≠
                // 34, 0 ≠ 2 and "I", so any key is accepted. Column 34 of that same row fails the
                // first test and gets the digit check below.
                if (columnIndex != 34 && rowIndex != rows - 1 && dataGridView1[10, rowIndex].Value.ToString() == "I")
                {
                }
                else
                {
                    if (columnIndex == 3)
                    {
                        // A handler is added every time an editing control is shown. Because the
                        // grid reuses editing controls, earlier handlers are removed above first.
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (columnIndex == 34)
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
        /// The first challan record supplies the header fields, and every record adds to the
        /// challan and bale number lists and to the total. If Read_ChallanForInvoice returns no
        /// records, reading index 0 throws before any field is set, and the catch below reports it.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<PChallan> lstChallanList = new List<PChallan>();
                PChallan ObjChallan = new PChallan();

                // This flag comes from the SalesInvoiceNew section, a different INI key from the
                // PurchaseInvoiceNew flag read in Activated, so the two can differ.
                string custFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");

                if (custFlag == "T")
                {
                    alstCustomer.Enabled = false;
                }
                else
                {
                    alstCustomer.Enabled = true;
                }


                lstChallanList = ObjChallanPDL.Read_ChallanForInvoice(Id);
                ObjChallan = lstChallanList[0];
                string ChallanNo = "";
                string BaleNo = "";
                for (int i1 = 0; i1 < lstChallanList.Count; i1++)
                {
                    // Each record adds its reference and bale number followed by a comma. With
                    // references 101 and 102 this gives "101,102,", and the trailing comma is then
                    // trimmed.
                    ChallanNo = ChallanNo + lstChallanList[i1].CustRefNo__IM_CustRefNo + ",";
                    BaleNo = BaleNo + lstChallanList[i1].BaleNo__IM_BaleNo + ",";
                }
                if (ChallanNo.Length > 0) { ChallanNo = ChallanNo.Substring(0, ChallanNo.Length - 1); }
                if (BaleNo.Length > 0) { BaleNo = BaleNo.Substring(0, BaleNo.Length - 1); }


                txtChallanNo.Text = ChallanNo;
                txtBaleNo.Text = BaleNo.ToString();
                // The ids are turned into text and parsed back into the int that SelId takes, so a
                // value that is not a whole number throws here.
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
                ItemGroup ObjItemGroup = new ItemGroup();
                ABM6_Item.Item ItemObj = new ABM6_Item.Item();
                List<PChallanTransaction> lstTrans = new List<PChallanTransaction>();
                // The line data is read with the strChallanId field, not the Id parameter, so that
                // field must already hold the challan whose lines belong on this invoice.
                lstTrans = ObjChallanPDL.Read_Transaction_Data_ForInvoice(strChallanId);

                int ItemId;
                int GroupId;
                for (int i = 0; i < lstTrans.Count; i++)
                {
                    // Rows are inserted from index 1 onward, so row 0 stays above the challan
                    // lines, and column 0 numbers them from 1.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (int)(i + 1);
                    ItemId = Convert.ToInt32(lstTrans[i].ItemId__IT_ItemId.ToString());
                    ItemObj = Program.ObjItemDL.ReadItem(ItemId);
                    GroupId = Convert.ToInt32(ItemObj.GroupNo__IM_GrpNo.ToString());
                    // The line items are placed in fixed columns: customer id in 1, item group id
                    // in 2, group name in 3, item id in 4 and item name in 5.
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, i + 1].Value = GroupId;
                    dataGridView1[3, i + 1].Value = ItemObj.GroupName;
                    dataGridView1[4, i + 1].Value = lstTrans[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstTrans[i].ItemName.ToString();
                    // The "I" in column 10 marks a row loaded from a challan.
                    // dataGridView1_EditingControlShowing reads this mark to leave those rows
                    // unfiltered outside column 34.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = lstTrans[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = lstTrans[i].Desc2__IT_Desc2;
                    dataGridView1[23, i + 1].Value = lstTrans[i].Remark1__IT_Remark1;
                    dataGridView1[24, i + 1].Value = lstTrans[i].Remark3__IT_Remark3;
                    dataGridView1[31, i + 1].Value = lstTrans[i].RateType__IT_RateType.ToString();
                    dataGridView1[22, i + 1].Value = lstTrans[i].Remark2__IT_Remark2.ToString();
                    // Columns 28 and 29 keep pieces and metres as doubles. Columns 32 and 33 are
                    // assigned more than once, and the text assignments that come later decide
                    // what they end up holding.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstTrans[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstTrans[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstTrans[i].Mtrs__IT_Mtrs.ToString());
                    if (lstTrans[i].RateType__IT_RateType == "M") { dataGridView1[32, i + 1].Value = Convert.ToDouble(lstTrans[i].Mtrs__IT_Mtrs.ToString()); }
                    else { dataGridView1[32, i + 1].Value = Convert.ToDouble(lstTrans[i].Pcs__IT_Pcs.ToString()); }
                    // After this assignment, column 32 holds the stock quantity as text, replacing
                    // the metres-or-pieces value chosen by rate type just above.
                    dataGridView1[32, i + 1].Value = lstTrans[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = lstTrans[i].Pcs__IT_Pcs.ToString();

                    dataGridView1[34, i + 1].Value = lstTrans[i].Rate__IT_Rate.ToString();

                    dataGridView1[35, i + 1].Value = lstTrans[i].SubTotal__IT_SubTotal.ToString();

                }
                // The total is the sum of the challans' bill amounts.
                var billTotal = ObjChallan.BillAmt__IM_BillAmt;
                // The loop starts at 1 because the first challan's amount is already the seed. For
                // example, 1500 and 2500 give 4000.
                for (int i = 1; i < lstChallanList.Count; i++) { billTotal += lstChallanList[i].BillAmt__IM_BillAmt; }
                txtTotal.Text = billTotal.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Verify that the pressed key isn't CTRL or any non-numeric digit
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
                {
                    // As with the invoice number box, only the digits 0 to 9 and Backspace reach
                    // the payment days box.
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
        #endregion

        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref txtMeterQty, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmPurchaseVNTNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the global selected ids stops a customer, item, supplier or agent chosen
            // here from carrying over to the next form that reads them.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // A new instance replaces the closed one in Program.frmZPurchaseNew, so code that
            // reaches the form through that field gets one that has not been closed.
            Program.frmZPurchaseNew = new frmPurchaseVNTNew();
        }
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.KeyPressValidation(ref txtAgentComPer, e);
        }

        private void alstAgent_SelIndexChanged()
        {
            long Id;

            Id = alstAgent.SelId;
            // Only a real agent id, greater than zero, triggers a lookup. The commission field is
            // copied only when it is not null, so otherwise the previous percentage stays.
            if (Id > 0)
            {
                ABM6_Account.Account obj = new ABM6_Account.Account();

                obj = Program.ObjAccountDL.ReadAccountNew(Id);
                if (obj.AccDetails.Comm__AD_Comm != null) { txtAgentComPer.Text = obj.AccDetails.Comm__AD_Comm.ToString(); }
            }
        }

        private void txtPurchaseInvNo_Leave(object sender, EventArgs e)
        {
            // An empty supplier reference shows a warning and pulls focus back to the box. The
            // warning comes back each time the user leaves the box while it is still empty.
            if (txtPurchaseInvNo.Text == "")
            {
                MessageBox.Show("Please enter SupplierRefNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtPurchaseInvNo.Focus();
            }
        }

        private void lstBaleNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_TransactionData();
        }

        public void fill_TransactionData()
        {
            // The totals and the three text boxes are reset first, so unchecking every bale leaves
            // zeros and empty history rather than stale figures.
            double tot_pcs = 0;
            double tot_mtrs = 0;
            txtMeterQty.Text = "0";
            txtHistory.Text = "";
            txtPcsHistory.Text = "";

            for (int i = 0; i < lstBaleNo.Items.Count; i++)
            {
                if (lstBaleNo.GetItemChecked(i) == true)
                {
                    double Pcs = 0;
                    double Mtrs = 0;
                    // Each checked bale's pieces and metres are looked up for the selected item
                    // and the bale's text. They are stored back on the list entry in Value2 and
                    // Value4 and added to the totals.
                    ObjPurchaseDL.Read_QtyPerBale(alstItem.SelId, ((AmisysItem)lstBaleNo.Items[i]).Text.ToString(), ref Pcs, ref Mtrs);
                    ((AmisysItem)lstBaleNo.Items[i]).Value2 = Pcs;
                    ((AmisysItem)lstBaleNo.Items[i]).Value4 = Mtrs;
                    tot_pcs = tot_pcs + Pcs;
                    tot_mtrs = tot_mtrs + Mtrs;
                }

            }
            // The bale count is the number of checked entries. For example, bales of 10 pcs / 95.5
            // m and 12 pcs / 110 m give 2 bales, 22 pcs and 205.5 m, and the history boxes show
            // the same totals.
            txtNoOfBale.Text = lstBaleNo.CheckedItems.Count.ToString();
            this.txtMeterQty.Text = tot_mtrs.ToString();
            txtPcs.Text = tot_pcs.ToString();
            txtPcsHistory.Text = tot_pcs.ToString();
            txtHistory.Text = tot_mtrs.ToString();
        }
    }
}

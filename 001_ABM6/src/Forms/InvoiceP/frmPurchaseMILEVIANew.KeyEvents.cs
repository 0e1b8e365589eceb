/*
 * Handles keyboard, selection and date events for a purchase invoice form, and loads a challan
 * into the form's header fields and item grid. Choosing an entry in the sales combo fills in the
 * bill prefix and the next invoice numbers. Fill_DirectData_FromChallan writes grid rows tagged
 * with "I" in column 10, and dataGridView1_EditingControlShowing reads that tag to decide which
 * key filter an edited cell gets. Most handlers catch any exception, show it in a message box and
 * write it to the shared exception log rather than letting it escape. Closing the form clears the
 * global selection ids and puts a new form instance in the shared Program field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Invoice.Defination;
using System.Drawing.Text;
using System.Drawing.Printing;
using ABM6_Account;
using ABM6_Account.DataLayer;
using ABM6_Item;
using LorraTor;
using Weldano;
using ABM6_Challan;
using System.Runtime.Remoting.Messaging;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice;

using ClassLibrary1;
using ABM6_Challan.Defination;
using IxveRix.Defination;
using ABM6_Reference;
using ABM6_Quote.Defination;
using Keys = System.Windows.Forms.Keys;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseMILEVIANew : Form
    {
        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting the whole value means the first key typed replaces the old quantity
                // instead of adding to it.
                txtMeterQty.SelectAll();
            }
            catch (Exception ex)
            {
                // This message format, with form name, method name, message and source, is
                // repeated in every handler so log entries can be traced back to the event that
                // failed.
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

        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {

                // If nothing is selected, the cast yields null and reading Value throws, which the
                // catch below reports. A non-numeric Value makes int.Parse throw in the same way.
                int selected = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
                AccountDetail abd = new AccountDetail();
                abd = ObjPurchaseDL.Read(selected);
                // The account's first contact person field is used as the bill prefix, and the
                // invoice lookups below depend on it.
                txtPrefix.Text = abd.ContactPerson1__AD_CtPerson1;                
                string BillPrefix = txtPrefix.Text;
                // The next bill number comes from the prefix. It is shown, read back as an integer
                // and then passed on to build the full invoice number, so a non-numeric result
                // stops the chain at ToInt32.
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(BillPrefix));
                int BillNo = System.Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(BillNo);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }  

        }

        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem ai;
                // Any key pressed in the delivery field opens the pick list dialog, so the field
                // is filled by choosing from the list rather than by typing.
                ABM_6.MDI.frmList frmL = new ABM_6.MDI.frmList();
                frmL.strKeyCode = "DeliveryAt";
                frmL.intKeyNo = 11;
                // Only the letter keys A to Z are passed on as the dialog's starting search text.
                // Digits, Space and other keys open the list with no input text.
                if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)
                {
                    frmL.InputText = e.KeyCode.ToString();
                }
                List<Keyword> d = new List<Keyword>();
                // Keyword group 11 is the same number given to intKeyNo above, so the list shows
                // the delivery place keywords.
                d = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> ItemList = new List<AmisysItem>();
                for (int k = 0; k < d.Count; k++)
                {
                    // Each keyword becomes one list item, with its key value as the text and its
                    // group number as the value.
                    ItemList.Add(new AmisysItem(d[k].KeyValue__Z_KeyValue, d[k].GrpNo__Z_GrpNo));
                }
                frmL.Myitems = ItemList;
                // The dialog is placed at a fixed offset from the work group box rather than from
                // the text box itself.
                frmL.X_Axis = gbWork.Location.X + 650;
                frmL.Y_Axis = gbWork.Location.Y + 40;
                frmL.W_Width = 320;
                frmL.H_Height = 350;
                frmL.ShowDialog();
                ai = frmL.SelItem;
                // If the dialog returns no selection and SelItem is null, reading Text throws and
                // the catch reports it.
                txtDeliveryAt.Text = ai.Text;
               
             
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

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Typing a piece count switches the unit combo to its second entry. If the combo
                // has fewer than two items, the index throws and the error is logged.
                this.cmbPCSMtrs.Text = this.cmbPCSMtrs.Items[1].ToString();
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

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The challan date and the LR date are kept equal to the invoice date each time
                // that date changes.
                this.dtpChallanDate.Value = dtpDate.Value;
                this.dtpLrDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only the digits 0 to 9 and Backspace (character 8) are accepted. Any other key,
                // including '.', '-' and Space, is swallowed.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rowsCount = dataGridView1.Rows.Count;
                int colIndex = cell.ColumnIndex;
                int rowIndex = cell.RowIndex;
                // The grid reuses its editing control between cells, so both handlers are removed
                // first. Otherwise a handler added for an earlier cell would stay attached and
                // stack up.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                // The condition is checked left to right. Column 34 and the last grid row pass at
                // once, and only other rows have column 10 read. If that cell is null there,
                // ToString throws and the catch reports it. Rows loaded from a challan carry "I",
                // so outside column 34 they get no key filter.
                if (colIndex == 34 || rowIndex == (rowsCount - 1) || dataGridView1[10, rowIndex].Value.ToString() != "I") 
                {
                    if (colIndex == 3)
                    {
                        // Column 3 gets the AllowAll filter and column 34 gets the invoice digit
                        // check. Every other column keeps the control with neither handler
                        // attached.
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (colIndex == 34)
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
         

        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<PChallan> dataList = new List<PChallan>();
                PChallan dataProdBroken = new PChallan();
                // The INI flag is read with "F" as its default, so the customer list stays
                // editable unless the company file sets it to "T".
                string editFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (editFlag == "T")
                {
                    this.alstCustomer.Enabled = false;                   
                }
                else
                {               
                    this.alstCustomer.Enabled = true;                   
                }
                {
                    // The challan's rows are read by the Id argument, and the first row supplies
                    // all the header fields. An empty result makes dataList[0] throw, and nothing
                    // after it runs.
                    dataList = ObjChallanPDL.Read_ChallanForInvoice(Id);
                    dataProdBroken = dataList[0];
                    string CustRefNo = "";
                    string BaleNo = "";

                    // The reference and bale numbers of all rows are joined with commas. For
                    // example, references "A1" and "B2" build "A1,B2,", and the trailing comma is
                    // cut below to give "A1,B2".
                    for (int i = 0; i < dataList.Count; i++)
                    {
                        CustRefNo = CustRefNo + dataList[i].CustRefNo__IM_CustRefNo + ",";
                        BaleNo = BaleNo + dataList[i].BaleNo__IM_BaleNo + ",";
                    }
                    // Each string gets at least one comma per row, so this check only fails when
                    // there are no rows.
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
                    alstCustomer.SelId = int.Parse(dataProdBroken.CustomerId__IM_CustId.ToString());
                    alstCustomer.SelText = dataProdBroken.CustName.ToString();
                    txtLrNo.Text = dataProdBroken.LRNo__IM_LRNo.ToString();

                    // The invoice date and challan date both take the challan date. Setting
                    // dtpDate also fires dtpDate_ValueChanged, which copies the same value into
                    // the challan and LR date pickers.
                    dtpDate.Value = Convert.ToDateTime(dataProdBroken.Date__IM_Date);
                    dtpChallanDate.Value = Convert.ToDateTime(dataProdBroken.Date__IM_Date);

                    alstAgent.SelId = int.Parse(dataProdBroken.AgentId__IM_AgentId.ToString());
                    alstAgent.SelText = dataProdBroken.AgentName.ToString();
                    alstHaste.SelId = dataProdBroken.HasteId__IM_HasteId;
                    alstHaste.SelText = dataProdBroken.HasteName;
                    txtTransport.Text = dataProdBroken.TransportName__IM_Transport.ToString();
                    txtDeliveryAt.Text = dataProdBroken.DeliveryAt__IM_DeliveryAt.ToString();               
                    txtRemarks.Text = dataProdBroken.Remarks1__IM_Remarks1;
                    ABM6_Item.ItemGroup IG = new ItemGroup();
                    ABM6_Item.Item IE = new ABM6_Item.Item();

                    {                       
                        List<PChallanTransaction> Ptv = new List<PChallanTransaction>();
                        // Transaction rows are read using the form's strChallanId field, not the
                        // Id argument used for the header rows above.
                        Ptv = ObjChallanPDL.Read_Transaction_Data_ForInvoice(strChallanId);
                        for (int i = 0; i < Ptv.Count; i++)
                        {
                            // Rows are inserted from index 1 onward, so row 0 stays as it was.
                            // Column 0 gets a 1-based serial, so the first transaction shows 1.
                            this.dataGridView1.Rows.Insert(i + 1, 1);
                            dataGridView1[0, i + 1].Value = i + 1;  
                            int ItmId = System.Convert.ToInt32(Ptv[i].ItemId__IT_ItemId.ToString());
                            // Each item is read from the item store to get its group number and
                            // group name for columns 2 and 3.
                            IE = Program.ObjItemDL.ReadItem(ItmId);
                            int GrpId= System.Convert.ToInt32(IE.GroupNo__IM_GrpNo.ToString());
                            dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                            dataGridView1[2, i + 1].Value = GrpId;
                            dataGridView1[3, i + 1].Value = IE.GroupName;                            
                            dataGridView1[4, i + 1].Value = Ptv[i].ItemId__IT_ItemId.ToString();
                            dataGridView1[5, i + 1].Value = Ptv[i].ItemName.ToString();
                            // The "I" tag in column 10 is what dataGridView1_EditingControlShowing
                            // checks when limiting key input for these rows.
                            dataGridView1[10, i + 1].Value = "I";
                            dataGridView1[6, i + 1].Value = Ptv[i].Desc1__IT_Desc1;   
                            dataGridView1[7, i + 1].Value = Ptv[i].Desc2__IT_Desc2;  
                            dataGridView1[23, i + 1].Value = Ptv[i].Remark1__IT_Remark1;  
                            dataGridView1[24, i + 1].Value = Ptv[i].Cut__IT_Cut.ToString();
                            dataGridView1[31, i + 1].Value = Ptv[i].RateType__IT_RateType.ToString();
                            dataGridView1[22, i + 1].Value = Ptv[i].Remark2__IT_Remark2.ToString();
                            dataGridView1[33, i + 1].Value = System.Convert.ToDouble(Ptv[i].Pcs__IT_Pcs.ToString());
                            dataGridView1[28, i + 1].Value = System.Convert.ToDouble(Ptv[i].PTS__IT_PTS.ToString());
                            dataGridView1[29, i + 1].Value = System.Convert.ToDouble(Ptv[i].Mtrs__IT_Mtrs.ToString());
                            dataGridView1[32, i + 1].Value = System.Convert.ToDouble(Ptv[i].Mtrs__IT_Mtrs.ToString());
                            // Column 31 ends up as "K", replacing the rate type written just
                            // above. Columns 32 and 33 are likewise rewritten below, with stock
                            // quantity and piece count as strings.
                            dataGridView1[31, i + 1].Value = "K"; 
                            
                            dataGridView1[32, i + 1].Value = Ptv[i].StockQty__IT_StockQty.ToString();
                            dataGridView1[33, i + 1].Value = Ptv[i].Pcs__IT_Pcs.ToString();
                            dataGridView1[34, i + 1].Value = Ptv[i].Rate__IT_Rate.ToString();
                            dataGridView1[35, i + 1].Value = Ptv[i].SubTotal__IT_SubTotal.ToString();
                        }
                    }
                    // The total comes from the challan header's bill amount, not from adding up
                    // the grid's subtotals.
                    txtTotal.Text = dataProdBroken.BillAmt__IM_BillAmt.ToString();
                }
                

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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

        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Validation of the meter quantity keys is done by KeyPressValidation, which
                // receives the text box by reference.
                KeyPressValidation(ref txtMeterQty, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

         private void frmPurchaseMILEVIANew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The shared selection ids are reset to 0 so the next form opened does not start with
            // this form's customer, item, supplier or agent.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // A new instance replaces the closed one in the shared Program field, so later code
            // using that field gets a form that has not been closed.
            Program.frmZPurchaseNew = new frmPurchaseMILEVIANew();
        }

        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Unlike the other handlers, this one has no try block, so any exception from
            // KeyPressValidation is not caught here.
            KeyPressValidation(ref txtCut, e);
        }

    }
}

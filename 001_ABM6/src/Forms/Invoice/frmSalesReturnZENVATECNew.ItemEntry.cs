/*
 * Handles the item-entry part of an invoice form and the loading and clearing of the whole form.
 * btnAdd_Click checks the piece or metre quantity and may build per-colour size entries in
 * lstInvoiceTran. It then hands off to SetAddItemNew for pieces or SetAddItemNew_Mtrs for metres,
 * and finally moves focus as set in the company INI file. Rows are written into dataGridView1 by
 * column index: column 10 holds "I" for item rows and column 31 holds "P" or "M" for the unit.
 * After a row is written, the entry controls are cleared, Grid_Calculation recomputes quantities,
 * and the shared charge calculation runs. Fill_ControlsWithData loads a saved invoice into the
 * controls, and Clear_Controls resets them.
 */
namespace ABM_6.Forms.Invoice
{
    using IxveRix.Defination;
    using Weldano;
    using ObbeNix;
    using ClassLibrary1;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class frmSalesReturnZENVATECNew : Form
    {
        //................................................. ******Added For Mtrs Item   ***********************   .................................................
        #region

        public void SetAddItemNew_Mtrs()
        {
            // Writes one grid row from the entry controls. In add mode (Flag "N") the row is new;
            // otherwise the row at IntRow is overwritten. The amount is the piece or metre count
            // times the rate. Any exception, including one rethrown by Grid_Calculation, is logged
            // and shown, and the steps after the failing one are skipped.
            try
            {
                // SelId 0 means no item has been picked, so nothing is written and focus goes back
                // to the item list.
                if (this.alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.alstItem.Focus();

                    return;
                }

                if (txtmtrs.Text.ToString() == "") { txtmtrs.Text = "0"; }
                if (txtPcs.Text.ToString() == "") { txtPcs.Text = "0"; }
                if (txtRate.Text.ToString() == "") { txtRate.Text = "0"; }

                // A zero or negative rate is allowed only after the user confirms it. Choosing No
                // returns with focus on the rate box.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult objResult = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (objResult == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                int intIndex = 0;
                int introw = 1;
                double dbMtrsConvFactor, dblRate, dblAmt;

                // In add mode the insert position is one past the number of item rows, counting
                // from 1. Example: with three rows marked "I" in column 10, introw becomes 4, and
                // the new row is inserted at index 4 and numbered 4.
                if (this.Flag == "N")
                {
                    for (intIndex = 0; intIndex <= this.dataGridView1.Rows.Count - 1; intIndex++)
                    {
                        if (this.dataGridView1[10, intIndex].Value.ToString() == "I")
                        {
                            introw = introw + 1;
                        }
                    }
                }
                else
                {
                    // 'Update Item'
                    introw = this.IntRow;
                }
                // blnGridChanged stays false while the row is being written. It is set back to
                // true only after all steps succeed, so after an exception it remains false.
                this.blnGridChanged = false;
                //'Add Item'
                if (this.Flag == "N")
                {
                    // Rows are inserted only in add mode. In update mode the existing row at
                    // IntRow is reused and its cells are overwritten.
                    this.dataGridView1.Rows.Insert(introw, 1);
                }
                this.dataGridView1[0, introw].Value = introw;
                //Id
                this.dataGridView1[1, introw].Value = 0;
                //Group Id
                this.dataGridView1[2, introw].Value = this.alstItem.SelGroupId.ToString();
                //Group Name
                this.dataGridView1[3, introw].Value = this.alstItem.SelGroup.ToString();
                //Item Id
                this.dataGridView1[4, introw].Value = this.alstItem.SelId;
                //Item Name
                this.dataGridView1[5, introw].Value = this.alstItem.SelText;
                //Barcode
                this.dataGridView1[6, introw].Value = this.txtBarCode.Text.ToString();
                this.dataGridView1[10, introw].Value = "I";
                this.dataGridView1[21, introw].Value = this.txtColor.Text.ToString();
                this.dataGridView1[22, introw].Value = this.txtColorId.Text.ToString();
                // The size quantity columns 11 to 17 start at "0". Grid_Calculation reads these
                // columns, so for a "P" row it sets columns 23 and 28 from these zeros.
                this.dataGridView1[11, introw].Value = "0";
                this.dataGridView1[12, introw].Value = "0";
                this.dataGridView1[13, introw].Value = "0";
                this.dataGridView1[14, introw].Value = "0";
                this.dataGridView1[15, introw].Value = "0";
                this.dataGridView1[16, introw].Value = "0";
                this.dataGridView1[17, introw].Value = "0";
                this.dataGridView1[10, introw].Value = "I";
                // The unit picks which quantity sets the amount. MTRS uses the metre box and PCS
                // uses the piece box, and that value is also stored in column 33.
                if (cmbPCSMtrs.Text == "MTRS")
                {
                    this.dataGridView1[31, introw].Value = "M";
                    dbMtrsConvFactor = Convert.ToDouble(txtmtrs.Text);
                    this.dataGridView1[33, introw].Value = txtmtrs.Text.ToString();
                }
                else
                {
                    this.dataGridView1[31, introw].Value = "P";
                    dbMtrsConvFactor = Convert.ToDouble(txtPcs.Text);
                    this.dataGridView1[33, introw].Value = txtPcs.Text.ToString();
                }
                this.dataGridView1[34, introw].Value = double.Parse(this.txtRate.Text);
                this.dataGridView1[27, introw].Value = txtPcs.Text.ToString(); ;
                this.dataGridView1[28, introw].Value = txtPcs.Text.ToString();
                this.dataGridView1[29, introw].Value = txtmtrs.Text.ToString();
                this.dataGridView1[23, introw].Value = "1";
                dblRate = Convert.ToDouble(txtRate.Text);
                // Example: 12.5 metres at a rate of 40 gives 500 in column 35.
                dblAmt = dbMtrsConvFactor * dblRate;
                this.dataGridView1[35, introw].Value = dblAmt;
                // Flag goes back to "N" so that the next Add press inserts a new row rather than
                // editing this one.
                this.Flag = "N";
                this.btnAdd.Text = "&Add";
                this.dataGridView1.CurrentCell = dataGridView1[0, introw];
                introw = introw + 1;
                //'... Clear Textboxes...'
                this.Flag = "N";
                this.btnAdd.Text = "&Add";
                // The entry controls are cleared only after their values have been copied into the
                // row. Clearing also sets frmflag back to false.
                this.Clear_GridTextBoxes();
                // The row quantities are recomputed before the invoice-wide charge calculation,
                // which runs afterwards on the whole grid.
                this.Grid_Calculation();
                //'Call Calculation Procedure'
                Weldano.AmiGridView.InvoiceGridCalculate_EveryCharge(ref this.dataGridView1, "F");
                this.blnGridChanged = true;
            }
            catch (Exception ex)
            {

                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        //................................................. ******Added For Mtrs Item   ***********************   .................................................


        private void btnAdd_Click(object sender, EventArgs e)
        {

            // Checks the quantity for the chosen unit and may rebuild the per-colour size list. It
            // then calls the writer for the unit and moves focus to the control named in the INI
            // file.
            try
            {
                // For invalid grid value
                if (txtmtrs.Text.ToString() == "")
                {
                    txtmtrs.Text = "0";
                }

                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                //End of validation
                // Vlalidation for checking PCS & MTR contant it should be 0 for PCS item & Mtrs item With Out Validation
                #region
                if (cmbPCSMtrs.Text == "PCS")
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) == 0)
                    {
                        MessageBox.Show("Add Pcs");
                        txtPcs.Focus();
                        return;
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtmtrs.Text.ToString()) == 0)
                    {
                        MessageBox.Show("Add Mtrs");
                        txtmtrs.Focus();
                        return;
                    }
                }
                #endregion
                // Vlalidation for checking PCS & MTR contant it should be 0 for PCS item & Mtrs item  Over



                // Choice -  ye if for New Add on Qty 
                if (lstInvoiceTran.Count == 0 && cmbPCSMtrs.Text == "PCS")
                {
                    int intIndex = 0;

                    string strsIds = txtColorId.Text.ToString();
                    string strs = txtColor.Text.ToString();

                    // A trailing comma is added so the last colour also ends in a comma. The loop
                    // then takes one piece per pass and stops once no comma is left. Example: ids
                    // "3,7", names "Red,Blue" and 5 pieces give two entries, (3, Red) and (7,
                    // Blue), each with 5 in every size.
                    strsIds += ",";
                    strs += ",";

                    while (strsIds.Contains(","))
                    {
                        int position = strsIds.IndexOf(',');
                        string strId = strsIds.Substring(0, position);

                        // Names are matched to ids by position. If the name text has fewer commas
                        // than the id text, IndexOf returns -1, Substring throws, and the catch
                        // block handles it.
                        int position1 = strs.IndexOf(',');
                        string strar = strs.Substring(0, position1);
                        OrderTransaction objInvTran = new OrderTransaction();

                        objInvTran.M__IT_M = Convert.ToDouble(txtPcs.Text.ToString());
                        objInvTran.S__IT_S = objInvTran.M__IT_M;
                        objInvTran.L__IT_L = objInvTran.M__IT_M;
                        objInvTran.XL__IT_XL = objInvTran.M__IT_M;
                        objInvTran.TwoXL__IT_2XL = objInvTran.M__IT_M;
                        objInvTran.Color__IT_Color = strar.ToString();
                        objInvTran.ColorIds__IT_ColorIds = strId.ToString();
                        // Each pass removes the piece it has just read, up to and including its
                        // comma, from both strings.
                        strsIds = strsIds.Substring(position + 1);
                        strs = strs.Substring(position1 + 1);
                        intIndex++;

                        this.lstInvoiceTran.Add(objInvTran);
                    }
                }
                else
                {
                    // In edit mode, with frmflag false and unit PCS, the user may replace the
                    // whole size list. On Yes, a new list is built the same way as above with the
                    // current piece count in every size.
                    if (this.Flag == "E" && (frmflag == false) && (cmbPCSMtrs.Text == "PCS"))
                    {
                        DialogResult objResult = MessageBox.Show("You want to update " + txtPcs.Text + " qty in All Size", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (objResult == DialogResult.Yes)
                        {
                            // A new list is created, so entries built earlier are dropped rather
                            // than merged.
                            lstInvoiceTran = new List<OrderTransaction>();

                            int intIndex = 0;
                            string strsIds = txtColorId.Text.ToString();
                            string strs = txtColor.Text.ToString();

                            strsIds += ",";
                            strs += ",";

                            while (strsIds.Contains(","))
                            {
                                int position = strsIds.IndexOf(',');
                                string strId = strsIds.Substring(0, position);

                                int position1 = strs.IndexOf(',');
                                string strar = strs.Substring(0, position1);
                                OrderTransaction objInvTran = new OrderTransaction();

                                objInvTran.M__IT_M = Convert.ToDouble(txtPcs.Text.ToString());
                                objInvTran.S__IT_S = objInvTran.M__IT_M;
                                objInvTran.L__IT_L = objInvTran.M__IT_M;
                                objInvTran.XL__IT_XL = objInvTran.M__IT_M;
                                objInvTran.TwoXL__IT_2XL = objInvTran.M__IT_M;
                                objInvTran.Color__IT_Color = strar.ToString();
                                objInvTran.ColorIds__IT_ColorIds = strId.ToString();
                                strsIds = strsIds.Substring(position + 1);
                                strs = strs.Substring(position1 + 1);
                                intIndex++;

                                this.lstInvoiceTran.Add(objInvTran);
                            }
                        }
                    }
                }
                //Ok - if for item mtr   
                if (cmbPCSMtrs.Text == "PCS")
                {
                    // for PCS Function 
                    this.SetAddItemNew();
                }
                else
                {
                    // Fro Item Function
                    this.SetAddItemNew_Mtrs();

                }
                // end near ok if for item mtr

                string Strag;
                // The INI value "Invoice/AddItemFocus" decides where focus goes after an add:
                // "Item" or "Barcode" select those controls, and any other value, including the
                // default "Group", selects the group combo.
                Strag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (Strag == "Item")
                {
                    alstItem.Focus();
                }
                else if (Strag == "Barcode")
                {
                    txtBarCode.Focus();
                }
                else
                {
                    cmbGroup.Focus();
                }

            }
            catch (Exception ex)
            {

                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        public void Clear_GridTextBoxes()
        {
            // Resets the item-entry controls for the next line. cmbPCSMtrs is refilled with PCS
            // then MTRS, and PCS is selected.
            try
            {
                // SelId is set to 0, which makes SetAddItemNew_Mtrs reject an Add until a new item
                // is picked.
                this.alstItem.Items.Clear();
                this.alstItem.SelId = 0;
                this.alstItem.SelText = "";
                this.txtColor.Text = "";
                this.txtColorId.Text = "";
                this.txtPcs.Text = "";
                this.txtmtrs.Text = "";             
                this.txtRate.Text = "";
                this.txtmtrs.Enabled = true;
                this.txtBarCode.Text = "";
                this.txtmtrs.Enabled = true;
                this.cmbPCSMtrs.Items.Clear();
                this.cmbPCSMtrs.Items.Add("PCS");
                this.cmbPCSMtrs.Items.Add("MTRS");
                this.cmbPCSMtrs.Text = this.cmbPCSMtrs.Items[0].ToString();
                //Newly added bcos multi tran are added in lets function..
                this.frmflag = false; 

            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Grid_Calculation()
        {
            // Recomputes quantities for item rows. Blank or null size cells count as 0. Only "P"
            // rows are updated; "M" rows are left as they are. Unlike the other methods here, it
            // logs and then rethrows, so the caller's catch block handles the error.
            try
            {
                // The loop stops one short of Rows.Count, so the grid's last row is never read or
                // changed.
                for (int i = 0; i < this.dataGridView1.Rows.Count - 1; i++)
                {
                    double dblm = 0;
                    double dbls = 0;
                    double dbll = 0;
                    double dblxl = 0;
                    double dbl2xl = 0;
                    double dbl3xl = 0;
                    double dbl4xl = 0;
                    double dblqty = 0;
                    double dblsQty = 0;
                    if ((this.dataGridView1[10, i].Value.ToString() != "" && this.dataGridView1[10, i].Value.ToString() == "I"))
                    {
                        if ((this.dataGridView1[11, i].Value != null && this.dataGridView1[11, i].Value.ToString().Trim() != ""))
                        {
                            dblm = Convert.ToDouble(this.dataGridView1[11, i].Value.ToString());
                        }
                        if ((this.dataGridView1[12, i].Value != null && this.dataGridView1[12, i].Value.ToString().Trim() != ""))
                        {
                            dbls = Convert.ToDouble(this.dataGridView1[12, i].Value.ToString());
                        }
                        if ((this.dataGridView1[13, i].Value != null && this.dataGridView1[13, i].Value.ToString().Trim() != ""))
                        {
                            dbll = Convert.ToDouble(this.dataGridView1[13, i].Value.ToString());
                        }
                        if ((this.dataGridView1[14, i].Value != null && this.dataGridView1[14, i].Value.ToString().Trim() != ""))
                        {
                            dblxl = Convert.ToDouble(this.dataGridView1[14, i].Value.ToString());
                        }
                        if ((this.dataGridView1[15, i].Value != null && this.dataGridView1[15, i].Value.ToString().Trim() != ""))
                        {
                            dbl2xl = Convert.ToDouble(this.dataGridView1[15, i].Value.ToString());
                        }
                        if ((this.dataGridView1[16, i].Value != null && this.dataGridView1[16, i].Value.ToString().Trim() != ""))
                        {
                            dbl3xl = Convert.ToDouble(this.dataGridView1[16, i].Value.ToString());
                        }
                        if ((this.dataGridView1[17, i].Value != null && this.dataGridView1[17, i].Value.ToString().Trim() != ""))
                        {
                            dbl4xl = Convert.ToDouble(this.dataGridView1[17, i].Value.ToString());
                        }
                        // Entries in column 21 are counted as the pieces of a comma split:
                        // "Red,Blue,Green" counts as 3. Text with no comma, including empty text,
                        // counts as 1.
                        string strColorIds = this.dataGridView1[21, i].Value.ToString();
                        int increment = 1;
                        if (strColorIds.Contains(","))
                        {
                            increment = strColorIds.Split(',').Length - 1;
                            increment++;
                        }

                        // Column 23 gets the sum of the seven size columns. Column 28 gets that
                        // sum times the colour count, rounded to 2 places. Example: sizes
                        // 2,2,2,2,2,0,0 with 3 colours give 10 and 30.
                        if ((this.dataGridView1[31, i].Value.ToString() == "P"))
                        {
                            dblqty = dblm + dbls + dbll + dblxl + dbl2xl + dbl3xl + dbl4xl;
                            this.dataGridView1[23, i].Value = dblqty;
                            dblsQty = dblqty * increment;
                            dblsQty = Math.Round(dblsQty, 2);
                            this.dataGridView1[28, i].Value = dblsQty;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }

        }
        public void Fill_SequenceNo()
        {
            // Numbers each item row by its own grid index, so the numbers follow row position.
            // Rows not marked "I" keep their current column 0 value. Example: item rows at indexes
            // 1, 2 and 3 get 1, 2 and 3.
            try
            {
                long lngCount = this.dataGridView1.Rows.Count;
                for (int i = 0; i < lngCount; i++)
                {
                    if (this.dataGridView1[10, i].Value.ToString() == "I")
                    {
                        this.dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ControlsWithData(long Id)
        {
            // Reads the invoice with the given Id through Read_Invoice_ZENVATEC with mode "I" and
            // copies its header fields into the controls. It then loads the lines through Fillgv.
            // If a conversion fails partway, the form is left partly filled and the error is
            // shown.
            try
            {
                this.ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_ZENVATEC(Id, "I");
                this.alstcustomerNew.SelId=int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                this.alstcustomerNew.SelText=ObjInvoice.CustName.ToString();
                this.dtpDate.Value=ObjInvoice.Date__IM_Date;
                this.cmbtaxtype.SelectedValue=ObjInvoice.TaxTypeId__IM_TaxTypeId;
                this.cmbInvType.SelectedValue=ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                this.cmbSales.SelectedValue=ObjInvoice.SalesAccId__IM_SalesAccId;
                this.cmbTax1.SelectedValue=ObjInvoice.Tax1AccId__IM_Tax1AccId;
                this.cmbTax2.SelectedValue=ObjInvoice.Tax2AccId__IM_Tax2AccId;
                // Only the stored value "Cash" maps to "Cash Sale". Any other value, including
                // empty, shows "Credit Sale".
                if ((this.ObjInvoice.CashCredit__IM_CashCredit == "Cash"))
                {
                    this.cmbCashCredit.Text="Cash Sale";
                }
                else
                {
                    this.cmbCashCredit.Text="Credit Sale";
                }
                this.txtPrefix.Text=this.ObjInvoice.Prefix__IM_Prefix.ToString();
                this.txtInvNo.Text=this.ObjInvoice.InvNo__IM_InvNo.ToString();
                this.txtInvoiceNo.Text=this.ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                this.txtChallanNo.Text = this.ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                this.txtLrNo.Text=this.ObjInvoice.LRNo__IM_LRNo.ToString();
                this.dtpChallanDate.Value=this.ObjInvoice.ChallanDate__IM_ChallanDate;
                this.dtpOrderDate.Value=this.ObjInvoice.OrderDate__IM_OrderDate;
                this.dtpLrDate.Value=this.ObjInvoice.LRDate__IM_LRDate;
                this.txtOrderNo.Text=this.ObjInvoice.OrderNo__IM_OrderNo.ToString();             
                this.alstAgent.SelId=int.Parse(this.ObjInvoice.AgentId__IM_AgentId.ToString());
                this.alstAgent.SelText=this.ObjInvoice.AgentName.ToString();         
                this.txtSuffix.Text=this.ObjInvoice.Suffix__IM_Suffix.ToString();
                this.alstTransport.SelText=this.ObjInvoice.TransportName.ToString();
                this.alstTransport.SelId=int.Parse(this.ObjInvoice.TransportId__IM_TransportId.ToString());
                this.txtDeliveryAt.Text=this.ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                this.alstSalesMan.SelText=this.ObjInvoice.SalesMan.ToString();
                this.alstSalesMan.SelId=this.ObjInvoice.SalesManId__IM_SalesManId;
                this.txtSalesManPer.Text=this.ObjInvoice.SComm__IM_SComm.ToString();
                this.cmbSCommtype.Text=this.ObjInvoice.SCommType__IM_SCommType.ToString();
                this.txtRemarks.Text=this.ObjInvoice.Remarks1__IM_Remarks1;
                this.txtBaleNo.Text=this.ObjInvoice.BaleNo__IM_BaleNo.ToString();
                this.txtTransportDetail.Text=this.ObjInvoice.PackedBy__IM_PackedBy.ToString();
                this.txtAgentComPer.Text=this.ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                this.txtNoOfBales.Text=this.ObjInvoice.NoOFBale__IM_NoOfBale.ToString();    
                this.alstHaste.SelId=this.ObjInvoice.HasteId__IM_HasteId;
                // The haste name is set only when there is a positive haste id, so an invoice with
                // no haste keeps the list text as it is.
                if ((this.alstHaste.SelId > 0))
                {
                    this.alstHaste.SelText=this.ObjInvoice.HasteName;
                }            
                this.txtTotal.Text=this.ObjInvoice.BillAmt__IM_BillAmt.ToString();
                // The grid is filled from both the invoice id and the linked order id.
                // blnGridChanged is set only after that, so grid-change handling stays off while
                // the lines load.
                this.Fillgv(Id,this.ObjInvoice.OrderId__IM_OrderId);
                this.txtInvNo.Focus();
                this.blnGridChanged=true;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Clear_Controls()
        {
            // Resets the whole form for a new entry. blnGridChanged is cleared first and is not
            // set back here. The theme helper clears the controls in general, then the list
            // controls and fields are reset one by one.
            try
            {
                this.blnGridChanged = false;
                AmiTheme.ClearFormControls(this);
                this.alstcustomerNew.Clear();
                this.alstAgent.SelId = 0;
                this.alstAgent.SelText = "";
                this.alstTransport.SelId = 0;
                this.alstTransport.SelText = "";
                this.txtChallanNo.Text = "";
                this.txtRemarks.Text = "";
                this.txtBaleNo.Text = "";
                this.alstHaste.SelId = 0;
                this.alstHaste.SelText = "";
                this.txtOrderNo.Text = "";
                this.txtNoOfBales.Text = "";
                this.txtAgentComPer.Text = "";
                this.alstSalesMan.SelId = 0;
                this.alstSalesMan.SelText = "";
                // The salesman percent starts at "0", not blank.
                this.txtSalesManPer.Text = "0";
                this.txtCity.Text = "";
                this.alstcustomerNew.Focus();
                // The commission type list is refilled with "Pcs" and "Per(%)", and "Pcs" is
                // selected.
                this.cmbSCommtype.Items.Clear();
                this.cmbSCommtype.Items.Add("Pcs");
                this.cmbSCommtype.Items.Add("Per(%)");
                this.cmbSCommtype.Text = this.cmbSCommtype.Items[0].ToString();
                //'Update Grid TextBoxes'
                this.Clear_GridTextBoxes();
                this.alstItem.Visible = true;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}

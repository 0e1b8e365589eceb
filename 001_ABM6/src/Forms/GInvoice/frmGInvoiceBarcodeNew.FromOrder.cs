/*
 * Runs the events of a barcode invoice form. Keyword pickers fill the delivery text boxes, key
 * filters guard numeric boxes and grid cells, and the transactions of a chosen order are loaded
 * into dataGridView1 with stock, tax rates and totals. Combo handlers cascade: tax type reloads
 * invoice types, invoice type reloads sales accounts, and the sales account sets the invoice
 * number. btnOrder_Click sets SelectedOrderId and txtOrderNo, and the TextChanged of txtOrderNo
 * reloads the grid only while SaveFlag is "New". GST_Fuction works out amount, discount, taxable
 * value, CGST, SGST, IGST and net from the entry text boxes.
 */
using ObbeNix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Weldano;
using System.Windows.Forms.VisualStyles;
using System.Reflection;
using IxveRix.DataLayer;
using IxveRix.Defination;
using ABM6_Reports.DataLayer;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBarcodeNew : Form
    {

        /// <summary>
        /// Places alstHaste relative to gbWork, gives it a 420 by 350 size, and points it at
        /// Program.MyCmp2 and the group number in Program.oGlobal.GrpHaste. Every value it sets is
        /// fixed, so repeated calls give the same layout. Any exception is shown in a message box
        /// and written to the exception log.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                this.alstHaste.X_Axis = gbWork.Location.X + 580;
                this.alstHaste.Y_Axis = gbWork.Location.Y + 160;
                this.alstHaste.W_Width = 420;
                this.alstHaste.H_Height = 350;
                this.alstHaste.objCmp = Program.MyCmp2;
                this.alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
                this.alstHaste.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGInvoiceBarcodeNew_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs on every KeyDown in txtDeliveryAt, not just on letters. It loads the keyword list
        /// for key number 2 into FL, shows it with ShowDialog, writes the chosen item's text back,
        /// then sends Tab to move focus on.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem amtItem;
                ABM_6.MDI.frmList FL = new ABM_6.MDI.frmList();

                FL.strKeyCode = "City";
                FL.intKeyNo = 2;

                // Key values 65 to 90 are Keys.A to Keys.Z, so a typed letter seeds the search
                // text with its key name (Keys.A gives "A"). Any other key leaves InputText unset.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    FL.InputText = (e.KeyCode).ToString();
                }

                List<ABM6_Item.Keyword> lstData = new List<ABM6_Item.Keyword>();
                lstData = Program.ObjKeywordDL.FillList(FL.intKeyNo);

                List<AmisysItem> itemList = new List<AmisysItem>();

                // Each keyword becomes an AmisysItem built from its key value and group number, in
                // the order FillList returned them.
                for (int i = 0; i < lstData.Count; i++)
                {
                    itemList.Add(new AmisysItem(lstData[i].KeyValue__Z_KeyValue, lstData[i].GrpNo__Z_GrpNo));
                }
                FL.Myitems = itemList;
                FL.X_Axis = gbWork.Location.X + 650;
                FL.Y_Axis = gbWork.Location.Y +45;
                FL.W_Width = 300;
                FL.H_Height = 350;
                // Enter is passed on as a flag so FL can tell whether the popup was opened with
                // Return.
                if (e.KeyCode == Keys.Return)
                    FL.EnterKeyPressed = true;
                else
                    FL.EnterKeyPressed = false;
                FL.ShowDialog();
                // If SelItem is null after the dialog closes, reading its Text throws, and the
                // catch shows and logs the error.
                amtItem = FL.SelItem;
                txtDeliveryAt.Text = amtItem.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Digit characters '0' to '9' (48 to 57) and backspace (8) pass. Any other character sets
        /// Handled so the box drops it, which also rejects a decimal point and a minus sign.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
        /// Uses the same filter as txtpymtdays: only digits and backspace reach txtInvNo.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
        /// Runs each time a grid cell enters edit mode and decides which KeyPress filter the
        /// editing control carries.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell SelectedCelss = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;
                int intColIndex = SelectedCelss.ColumnIndex;

                int intRowIndex = SelectedCelss.RowIndex;
                // Key filters are attached for the rate column (34), for the last row, and for any
                // row not marked "I". Imported rows keep their other cells unfiltered. This reads
                // column 10 on the current row, so a null there throws. Each call first removes
                // the handlers added earlier to the reused editing control.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                if (intColIndex == 34 || intRowIndex == RowCount - 1 || dataGridView1[10, intRowIndex].Value.ToString() != "I")
                {
                    // Inside the condition only two columns get a filter: column 3 gets AllowAll
                    // and column 34 gets CheckKeyDigitForInvoice. Any other column is left with
                    // neither handler, because both were removed just above.
                    if (intColIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }

                    else if (intColIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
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
        /// Hands the key to KeyPressValidation along with the text box by reference. Exceptions are
        /// shown and logged here instead of reaching the caller.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stores the agent id in Program.oGlobal before the id is checked, so a zero or negative
        /// selection still overwrites the global agent id.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedAgentId = alstAgent.SelId;
                Int64 iRow = alstAgent.SelId;
                // The account is read only for a positive id. Rows[0] then needs at least one row;
                // an empty result throws into the catch.
                if (iRow > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(iRow, ref dt);

                    // A database null becomes "" through ToString, so a blank commission keeps
                    // whatever txtAgentComPer already holds instead of clearing it.
                    if (dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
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

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each change of the invoice date overwrites the challan, LR and order dates, including
        /// any value typed into them earlier.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = this.dtpDate.Value;
                dtpLrDate.Value = this.dtpDate.Value;
                dtpOrderDate.Value = this.dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

      

        

        /// <summary>
        /// Sends txtMtrs keys through the shared KeyPressValidation, as txtAgentComPer does.
        /// </summary>
        private void txtMtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtMtrs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the four selection ids in Program.oGlobal so the next form starts with no
        /// customer, item, supplier or agent. It then puts a new instance into
        /// Program.frmZGInvoiceNew in place of the closed one.
        /// </summary>
        private void frmGInvoiceBarcodeNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceNew = new frmGInvoiceBarcodeNew();
        }

        /// <summary>
        /// Works like txtDeliveryAt_KeyDown but uses key number 101, titles the popup "DeliveryBy"
        /// and places it by txtTransport.
        /// </summary>
        private void txtDeliveryBy_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem amtItem;
                ABM_6.MDI.frmList FL = new ABM_6.MDI.frmList();

                FL.strKeyCode = "DeliveryBy";
                FL.Text = "DeliveryBy";
                FL.intKeyNo = 101;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    FL.InputText = (e.KeyCode).ToString();
                }

                // This second check sets InputText last, so it decides the value: a letter key
                // gives its key name (Keys.D gives "D") and any other key gives "".
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    FL.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    FL.InputText = "";
                }

                List<ABM6_Item.Keyword> lstData = new List<ABM6_Item.Keyword>();
                lstData = Program.ObjKeywordDL.FillList(FL.intKeyNo);

                List<AmisysItem> itemList = new List<AmisysItem>();

                for (int i = 0; i < lstData.Count; i++)
                {
                    itemList.Add(new AmisysItem(lstData[i].KeyValue__Z_KeyValue, lstData[i].GrpNo__Z_GrpNo));
                }
                FL.Myitems = itemList;
                FL.X_Axis = gbWork.Location.X + 115;
                FL.Y_Axis = txtTransport.Location.Y - 5;
                FL.W_Width = 320;
                FL.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    FL.EnterKeyPressed = true;
                else
                    FL.EnterKeyPressed = false;
                FL.ShowDialog();
                amtItem = FL.SelItem;
                txtDeliveryBy.Text = amtItem.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies every edit of txtTransport into txtDeliveryBy, replacing anything picked or typed
        /// there.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            txtDeliveryBy.Text = txtTransport.Text.ToString();
        }

        /// <summary>
        /// The customer id and the INI prefix are copied onto frm before the customer check, so
        /// they are set even when the warning stops the method.
        /// </summary>
        private void btnOrder_Click(object sender, EventArgs e)
        {
            frm.CustId = alstcustomerNew.SelId;

            string agn = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesOrderNew", "Prefix", "O");
            frm.Type = agn;
            if (alstcustomerNew.SelId <= 0)
            {
                MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                alstcustomerNew.Focus();
            }
            else
            {
                // In Edit mode the order and invoice ids being edited are passed along before the
                // dialog opens.
                if (SaveFlag == "Edit")
                {
                    frm.EditOrderId = EditOrderId;
                    frm.EditITID = EditId;
                }
                frm.ShowDialog();
                // Only a positive SelectedOrderId takes the result. Clearing txtOrderNo first
                // raises TextChanged, which in New mode reloads the grid with the previous
                // SelectedOrderId. Setting the new number raises it again with the new id.
                if (frm.SelectedOrderId > 0)
                {
                    txtOrderNo.Text = "";
                    SelectedOrderId = frm.SelectedOrderId;
                    txtOrderNo.Text = frm.SelectedOrderNo;
                    // Disabling txtOrderNo keeps the loaded order number from being edited by hand
                    // after a pick.
                    txtOrderNo.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Reloads the grid on every text change, but only while SaveFlag is "New". In Edit mode
        /// the grid keeps its rows.
        /// </summary>
        private void txtOrderNo_TextChanged(object sender, EventArgs e)
        {
            if (SaveFlag == "New")
            {
                Fillgv_AgainOrder();
            }
        }

        /// <summary>
        /// Fills the grid with the transactions of the selected order.
        /// </summary>
        public void Fillgv_AgainOrder()
        {
            // AddColumns runs first on each call. Rows are then inserted at i + 1, which needs at
            // least one row in the grid already (row 0 stays ahead of them). Any exception leaves
            // blnGridChanged false and skips the GST calculation.
            try
            {
                AddColumns();

                List<OrderTransaction> lstTransaction = new List<OrderTransaction>();
                lstTransaction = ObjOrderDL.Read_InvoiceTransaction_ForBarcode(SelectedOrderId,EditId);
               
                // blnGridChanged is false while rows are written and goes back to true only after
                // InvoiceGridCalculate_GST succeeds.
                blnGridChanged = false;
                for (int i = 0; i < lstTransaction.Count; i++)
                {
                    // alstHaste is overwritten on each pass, so after the loop it holds the last
                    // transaction's id and name.
                    alstHaste.SelId = lstTransaction[i].HasteId;

                    alstHaste.SelText = lstTransaction[i].HasteName;
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    dataGridView1[1, i + 1].Value = SelectedOrderId;
                    dataGridView1[2, i + 1].Value = lstTransaction[i].GrpNo.ToString();

                    dataGridView1[3, i + 1].Value = lstTransaction[i].GrpName.ToString();
                    dataGridView1[4, i + 1].Value = lstTransaction[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstTransaction[i].ItemName.ToString();
                    dataGridView1[6, i + 1].Value = lstTransaction[i].SrNo__IT_SrNo.ToString();


                    // Marks each loaded row "I". dataGridView1_EditingControlShowing reads this
                    // mark to limit key filters on these rows.
                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[15, i + 1].Value = lstTransaction[i].ColorIds__IT_ColorIds.ToString();
                    dataGridView1[16, i + 1].Value = lstTransaction[i].Color__IT_Color.ToString();


                    dataGridView1[17, i + 1].Value = lstTransaction[i].Size__IT_Size.ToString();
                    dataGridView1[18, i + 1].Value = lstTransaction[i].Desc4__IT_Desc4.ToString();

                    dataGridView1[21, i + 1].Value = lstTransaction[i].Remark1__IT_Remark1;

                    DataTable dt1 = new DataTable();
                    dt1 = ObjLedgerDL.GetOpening_DNX(lstTransaction[i].ItemId__IT_ItemId, lstTransaction[i].ColorIds__IT_ColorIds, lstTransaction[i].Size__IT_Size, lstTransaction[i].Desc4__IT_Desc4);
                    // Stock stays 0 when GetOpening_DNX returns no rows; column 22 is then left
                    // unset and the row takes the zero-stock branch below.
                    double Stock = 0;
                    if (dt1.Rows.Count > 0)
                    {
                        Stock = double.Parse(dt1.Rows[0]["Stock"].ToString());
                        dataGridView1[22, i + 1].Value = Stock.ToString();
                    }


                    dataGridView1[23, i + 1].Value = lstTransaction[i].MRP__IT_MRP.ToString();

                    dataGridView1[24, i + 1].Value = lstTransaction[i].RcvdQty.ToString();
                    dataGridView1[25, i + 1].Value = lstTransaction[i].Pcs__IT_Pcs.ToString();

                    // Column 28 gets the smaller of stock and ordered pieces. With stock 5 and Pcs
                    // 8 it is "5"; with stock 10 and Pcs 8 it is "8". Only zero or negative stock
                    // writes "0" to column 29 as well.
                    if (Stock > 0)
                    {
                        if (Stock >= lstTransaction[i].Pcs__IT_Pcs)
                        {
                            dataGridView1[28, i + 1].Value = lstTransaction[i].Pcs__IT_Pcs.ToString();
                        }
                        else
                        {
                            dataGridView1[28, i + 1].Value = Stock.ToString();
                        }
                    }
                    else
                    {
                        dataGridView1[28, i + 1].Value = "0";
                        dataGridView1[29, i + 1].Value = "0";
                    }

                    dataGridView1[31, i + 1].Value = lstTransaction[i].RateType__IT_RateType;
                    dataGridView1[34, i + 1].Value = lstTransaction[i].Rate__IT_Rate.ToString();



                    dataGridView1[35, i + 1].Value = lstTransaction[i].SubTotal__IT_SubTotal.ToString();
                   
                    dataGridView1[11, i + 1].Value = lstTransaction[i].HSNCode.ToString();
                    dataGridView1[12, i + 1].Value = lstTransaction[i].HSNId__IT_HSNId.ToString();
                    // Columns 40 and 41 both get the same Discount value, and it is the same for
                    // every row.
                    dataGridView1[40, i + 1].Value = Discount.ToString();
                    dataGridView1[41, i + 1].Value = Discount.ToString();

                    // IGST applies only when txtGStateCode holds a code different from
                    // Program.oGlobal.StateCode. An empty state code counts as the same state and
                    // gives CGST plus SGST.
                    bool boolIGST = true;

                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        boolIGST = false;
                    }

                    if (lstTransaction[i].HSNId__IT_HSNId > 0)
                    {

                        DataTable dtTax = new DataTable();

                        Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtTax, lstTransaction[i].HSNId__IT_HSNId);




                        // Slabs are checked against the item rate, not the subtotal. The first
                        // slab with start ≤ rate ≤ end writes its rates and stops the scan. A slab
                        // with end 0 that did not match also writes rates but lets the scan go on,
                        // so a later match replaces them. Example: slabs 0–1000 at 2.5/2.5 and
                        // 1001–0 at 6/6. A rate of 500 takes 2.5/2.5; a rate of 1500 falls to the
                        // end-0 slab and takes 6/6.
                        for (int j = 0; j < dtTax.Rows.Count; j++)
                        {
                            double dblStart = 0;
                            double dblAmount = 0;
                            double dblEnd = 0;
                            dblAmount = lstTransaction[i].Rate__IT_Rate;

                            dblStart = Convert.ToDouble(dtTax.Rows[j]["HT_StartRate"].ToString());
                            dblEnd = Convert.ToDouble(dtTax.Rows[j]["HT_EndRate"].ToString());

                            if (dblStart <= dblAmount && dblEnd >= dblAmount)
                            {
                                if (boolIGST == false)
                                {
                                    dataGridView1[46, i + 1].Value = dtTax.Rows[j]["HT_CGST"].ToString();
                                    dataGridView1[48, i + 1].Value = dtTax.Rows[j]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, i + 1].Value = dtTax.Rows[j]["HT_IGST"].ToString();
                                }
                                break;
                            }
                            else if (dblEnd == 0)
                            {
                                if (boolIGST == false)
                                {
                                    dataGridView1[46, i + 1].Value = dtTax.Rows[j]["HT_CGST"].ToString();
                                    dataGridView1[48, i + 1].Value = dtTax.Rows[j]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, i + 1].Value = dtTax.Rows[j]["HT_IGST"].ToString();
                                }
                            }
                        }
                    }
                    // Each pass reads columns 28 and 35 of the grid's current last row. A null
                    // Value there throws and ends the whole load in the catch.
                    int k = dataGridView1.Rows.Count;
                  
                    txtP.Text = dataGridView1[28, k - 1].Value.ToString();
                   
                    txtTotal.Text = dataGridView1[35, k - 1].Value.ToString();
                   
                }
                // Grid-wide GST totals are worked out once, after all rows are in.
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// A new tax type reloads the invoice types that belong to it.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        /// <summary>
        /// A new invoice type reloads the sales accounts for the current tax and invoice type.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboSales1();
        }

        /// <summary>
        /// A new sales account sets a new invoice number from that account's prefix.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            Get_InvNo();
        }

        /// <summary>
        /// Reads AM_Prefix from the selected account row, gets the next number for that prefix,
        /// then turns it into the invoice number shown in txtInvoiceNo and txtBaleNo. With no
        /// selection the cast gives null, and the Row access throws into the catch, which shows the
        /// message only and writes no log.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                System.Data.DataRowView view2 = (System.Data.DataRowView)cmbSales.SelectedItem;
                System.Data.DataRow data = view2.Row;

                object val = data["AM_Prefix"];
                string Prefix = val.ToString();
                txtPrefix.Text = Prefix;

                txtPrefix.Text = Prefix;



                string so = txtPrefix.Text;

                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(so));
                // GetInvNoTypeWise must return a whole number; non-numeric text makes
                // Convert.ToInt32 throw, and the invoice and bale numbers keep their old text.
                int id = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(id);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Binds cmbtaxtype to the tax types read for 10 and selects the entry whose Z_Id is 10. An
        /// empty result leaves the combo unbound, and any exception ends the method with no
        /// message.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType ObjTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable dtTaxType = new DataTable();
                ObjTaxType.ReadAllTaxType_DataTable(ref dtTaxType, 10);
                if (dtTaxType.Rows.Count > 0)
                {
                    this.cmbtaxtype.DisplayMember = "z_taxtype";
                    this.cmbtaxtype.ValueMember = "Z_Id";
                    this.cmbtaxtype.DataSource = dtTaxType;
                    this.cmbtaxtype.SelectedValue = 10;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Reads invoice types for the selected tax type id and selects Z_ID 2. cmbtaxtype must
        /// already have a SelectedValue, or int.Parse fails and the combo stays as it was.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dt = new DataTable();
                int TT_ID = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType ObjInvType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                ObjInvType.Read_InvoiceType_DataTable(TT_ID, ref dt);
                if (dt.Rows.Count > 0)
                {
                    this.cmbInvType.DisplayMember = "Z_InvType";
                    this.cmbInvType.ValueMember = "Z_ID";
                    this.cmbInvType.DataSource = dt;
                    cmbInvType.SelectedValue = 2;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Needs both cmbtaxtype and cmbInvType to hold selected values. The configured GST sales
        /// account is selected by value when it is positive; otherwise the first entry (index is
        /// always 0) is selected.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                int TT_ID = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int cmbinvTypeid = int.Parse(cmbInvType.SelectedValue.ToString());
                DataTable dt = new DataTable(); int index = 0;
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), TT_ID, cmbinvTypeid, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dt);
                if (dt.Rows.Count > 0)
                {
                    this.cmbSales.DisplayMember = "AM_AccName";
                    this.cmbSales.ValueMember = "AM_AccId";
                    this.cmbSales.DataSource = dt;
                }
                if (Program.oGlobal.GSTSalesAcc > 0)
                {
                    cmbSales.SelectedValue = Program.oGlobal.GSTSalesAcc;
                }
                else
                {
                    cmbSales.SelectedIndex = index;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Reads each entry box, treating a blank one as 0. A non-numeric entry makes double.Parse
        /// throw into the catch, which shows and logs it, and the output boxes after that point
        /// keep their old text.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                double pcs = 0, pQty = 0, rate = 0, amount = 0, DiscPer = 0, DiscAmt = 0, taxable = 0, CGSTAmt = 0;
                double SGSTAmt = 0;
                double IGSTAmt = 0, total = 0;
                double CGSTP = 0, SGSTP = 0, IGSTP = 0;
                if (txtPcs.Text.ToString().Trim() != "")
                {
                    pcs = double.Parse(txtPcs.Text.ToString());
                }
                if (txtMtrs.Text.ToString().Trim() != "")
                {
                    pQty = double.Parse(txtMtrs.Text.ToString());
                }
                if (txtRate.Text.ToString().Trim() != "")
                {
                    rate = double.Parse(txtRate.Text.ToString());
                }
                // Only the exact text "PCS" multiplies the rate by pieces; any other unit text
                // uses txtMtrs. The result is rounded to two places, half away from zero.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    amount = rate * pcs;
                }
                else
                {
                    amount = rate * pQty;
                }
                amount = Math.Round(amount, 2, MidpointRounding.AwayFromZero);
                txtTotal1.Text = amount.ToString();
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    // A "%" suffix means a percentage of the amount. That branch rounds DiscAmt
                    // to two places, like the plain branch.
                    if (txtDiscper.Text.Contains("%"))
                    {
                        string disc = txtDiscper.Text.ToString();
                        disc = disc.Replace("%", string.Empty);
                        // A text of just "%" leaves DiscAmt at 0.
                        if (disc.Trim().Length > 0)
                        {
                            DiscPer = double.Parse(disc.ToString());
                            DiscAmt = amount * DiscPer / 100;
                            DiscAmt = Math.Round(DiscAmt, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        string disc = txtDiscper.Text.ToString();
                        disc = disc.Replace("=", string.Empty);
                        if (disc.Trim().Length > 0)
                        {
                            DiscAmt = double.Parse(disc.ToString());
                        }
                    }
                    else
                    {
                        DiscPer = double.Parse(txtDiscper.Text.ToString());
                        DiscAmt = amount * DiscPer / 100;
                        DiscAmt = Math.Round(DiscAmt, 2, MidpointRounding.AwayFromZero);
                    }
                }
                txtDiscAmt.Text = DiscAmt.ToString();
                taxable = amount - DiscAmt;
                txtTaxableAmt.Text = taxable.ToString();

                if (txtcgstper.Text.ToString().Trim() != "")
                { CGSTP = double.Parse(txtcgstper.Text.ToString()); }

                // Each tax is a percentage of the taxable value, rounded to two places. All three
                // are added, so filling both CGST/SGST and IGST charges all of them.
                CGSTAmt = taxable * CGSTP / 100;
                CGSTAmt = Math.Round(CGSTAmt, 2, MidpointRounding.AwayFromZero);
                txtcgstAmt.Text = CGSTAmt.ToString();

                if (txtsgstper.Text.ToString().Trim() != "")
                { SGSTP = double.Parse(txtsgstper.Text.ToString()); }

                SGSTAmt = taxable * SGSTP / 100;
                SGSTAmt = Math.Round(SGSTAmt, 2, MidpointRounding.AwayFromZero);
                txtsgstAmt.Text = SGSTAmt.ToString();

                if (txtIgstPer.Text.ToString().Trim() != "")
                { IGSTP = double.Parse(txtIgstPer.Text.ToString()); }

                IGSTAmt = taxable * IGSTP / 100;
                IGSTAmt = Math.Round(IGSTAmt, 2, MidpointRounding.AwayFromZero);
                txtigstAmt.Text = IGSTAmt.ToString();
                // Worked example: PCS, rate 100, 3 pieces gives 300. A discount of "10%" gives 30,
                // so taxable is 270. CGST 2.5 and SGST 2.5 give 6.75 each, total GST 13.5 and net
                // 283.5.
                total = CGSTAmt + SGSTAmt + IGSTAmt;
                txtTotalGST.Text = total.ToString();
                total = taxable + total;
                txtNetAmt.Text = total.ToString();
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

/*
 * Fills and recalculates a purchase-entry form: loads header fields and item lines from challan
 * records, picks GST slab rates per line from HSN tables, fills batch details, and drives a
 * receipt/payment adjustment grid plus GST amount totals. Fill_DirectData_FromChallan writes item
 * rows from index 1 of dataGridView1, hands the grid to the shared purchase GST calculation, then
 * reads totals back from the grid's last row. The DataGridView2 handlers share the blnGridChanged
 * flag: while it is false, cell writes do not trigger RcptPymtGridCalculate in
 * DataGridView2_CellValueChanged. In DataGridView2, rows 0–2 and the last row are fixed summary
 * rows, and column 11 carries the amounts. Most handlers catch any exception, show it in a message
 * box and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Reflection;

using Weldano;
using ObbeNix;
using ABM6_Challan;
using ABM6_Item;
using LorraTor;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRPharmaNew : Form
    {
        #region  Function Fill Direct Data
        /// <summary>
        /// Builds the header from the first challan returned for Id and joins every returned
        /// challan's invoice and bale numbers with commas. For example, invoices 12 and 15 give
        /// "12,15". Item lines then go into the grid with their tax columns before the shared GST
        /// calculation runs. Any failure, including an empty challan list, ends in the catch block,
        /// and controls already filled stay filled.
        /// </summary>
        public void Fill_DirectData_FromChallan(String Id)
        {
            try
            {
                List<ABM6_Challan.Defination.Challan> LstChallan = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan objChallan = new ABM6_Challan.Defination.Challan();

                // The custmoreFlag key in the SalesInvoiceNew section defaults to "F". Only "T"
                // locks the supplier and challan number controls.
                string Customercmb = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");

                if (Customercmb == "T")
                {
                    alstSupplierNew.Enabled = false;
                    txtChallanNo.Enabled = false;
                }
                else
                {
                    alstSupplierNew.Enabled = true;
                    txtChallanNo.Enabled = true;
                }

                LstChallan = this.ObjChallanDL.Read_ChallanForInvoice(Id);

                // Index 0 throws when no challan is returned, so nothing below runs in that case.
                objChallan = LstChallan[0];
                string ChallanNo = "";
                string BalesNo = "";
                for (int i = 0; i < LstChallan.Count; i++)
                {
                    ChallanNo = ChallanNo + LstChallan[i].InvoiceNumber__IM_InvoiceNo + ",";
                    BalesNo = BalesNo + LstChallan[i].BaleNo__IM_BaleNo + ",";
                }
                // Drops the trailing comma left by the loop, e.g. "12,15," becomes "12,15". The
                // length check keeps Substring from getting a negative length when nothing was
                // appended.
                if (ChallanNo.Length > 0)
                {
                    ChallanNo = ChallanNo.Substring(0, ChallanNo.Length - 1);
                }
                if (BalesNo.Length > 0)
                {
                    BalesNo = BalesNo.Substring(0, BalesNo.Length - 1);
                }

                txtChallanNo.Text = ChallanNo.ToString();
                txtBaleNo.Text = BalesNo.ToString();

                alstSupplierNew.SelId = int.Parse(objChallan.CustomerId__IM_CustId.ToString());
                alstSupplierNew.SelText = objChallan.CustName.ToString();
                txtLrNo.Text = objChallan.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = objChallan.OrderNo__IM_OrderNo.ToString();
                // The bale-count box takes the form's SelectedChallanNo value, not the number of
                // challans read above.
                txtNoOfBales.Text = this.SelectedChallanNo.ToString();
                dtpDate.Value = objChallan.Date__IM_Date;
                dtpChallanDate.Value = objChallan.Date__IM_Date;
                dtpLrDate.Value = objChallan.LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(objChallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = objChallan.AgentName.ToString();
                alstHaste.SelId = objChallan.HasteId__IM_HasteId;
                alstHaste.SelText = objChallan.HasteName;

                txtDeliveryAt.Text = objChallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = objChallan.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = objChallan.Remarks2__IM_Remarks2;
                txtTransport.Text = objChallan.TransportName__IM_Transport.ToString();

                ItemGroup objIG = new ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();

                List<ChallanTransaction> lstCTD = new List<ChallanTransaction>();
                // Lines are read with the form's strChallanId field, not the Id argument, so that
                // field must already hold the challan id before this call.
                lstCTD = this.ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);
                int ItemId, GroupId;
                // Intra-state when the party state code is blank or equal to the company's. For
                // example, company "24" with party "24" fills the CGST/SGST columns 46 and 48,
                // while party "27" fills only the IGST column 50.
                bool IsIGST = true;
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                {
                    IsIGST = false;
                }
                // Cleared while rows are written and set again after the grid calculation, so code
                // that checks the flag does not treat these writes as user edits.
                blnGridChanged = false;
                for (int i = 0; i < lstCTD.Count; i++)
                {
                    // Line i goes into a new row at index i+1, leaving row 0 above the item rows.
                    // Column 0 gets the serial number, so three lines fill rows 1–3 numbered 1–3.
                    dataGridView1.Rows.Insert((i + 1), 1);
                    dataGridView1[0, (i + 1)].Value = i + 1;

                    // Each line's item record supplies its group number and name. Columns 1–5 hold
                    // supplier id, group id, group name, item id and item name, and column 10 is
                    // marked "I".
                    ItemId = Convert.ToInt32(lstCTD[i].ItemId__IT_ItemId.ToString());
                    objItem = Program.ObjItemDL.ReadItem(ItemId);
                    GroupId = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[1, i + 1].Value = alstSupplierNew.SelId;
                    dataGridView1[2, i + 1].Value = GroupId;
                    dataGridView1[3, i + 1].Value = objItem.GroupName;
                    dataGridView1[4, i + 1].Value = lstCTD[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstCTD[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[6, i + 1].Value = (lstCTD[i].Id__IT_Id.ToString());
                    dataGridView1[7, i + 1].Value = lstCTD[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = lstCTD[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, i + 1].Value = lstCTD[i].Desc4__IT_Desc4;

                    // Quantities and amounts: column 28 holds pieces, 29 metres, 32 stock
                    // quantity, 34 rate and 35 subtotal. Columns 40 and 41 take the form's
                    // Discount value.
                    dataGridView1[31, i + 1].Value = (lstCTD[i].RateType__IT_RateType.ToString());
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstCTD[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstCTD[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstCTD[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = (lstCTD[i].StockQty__IT_StockQty.ToString());
                    dataGridView1[33, i + 1].Value = (lstCTD[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[34, i + 1].Value = (lstCTD[i].Rate__IT_Rate.ToString());
                    dataGridView1[35, i + 1].Value = (lstCTD[i].SubTotal__IT_SubTotal.ToString());
                    dataGridView1[40, i + 1].Value = (Discount.ToString());
                    dataGridView1[41, i + 1].Value = (Discount.ToString());

                    dataGridView1[12, i + 1].Value = lstCTD[i].HSNId__IT_HSNId.ToString(); ;// GSTHSNId
                    dataGridView1[11, i + 1].Value = lstCTD[i].HSNCode.ToString(); ;
                    // The slab lookup runs only for a positive HSN id. Otherwise the line's tax
                    // columns are left untouched. The header percentage boxes are reset to "0"
                    // before each lookup.
                    if (lstCTD[i].HSNId__IT_HSNId > 0)
                    {
                        DataTable dt_HSNRate = new DataTable();
                        Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt_HSNRate, lstCTD[i].HSNId__IT_HSNId);

                        txtcgstper.Text = "0";
                        txtsgstper.Text = "0";
                        txtIgstPer.Text = "0";
                        // The first slab with StartRate ≤ rate ≤ EndRate is applied and ends the
                        // loop. A slab with EndRate 0 is applied as open-ended but the loop goes
                        // on, so a later matching slab overrides it. Example: slabs 0–1000 at
                        // 2.5/2.5 and 1000.01–0 at 6/6 with rate 1200. The first slab fails
                        // because 1000 < 1200, and the second fails the range test but has EndRate
                        // 0, so 6/6 is written.
                        for (int t = 0; t < dt_HSNRate.Rows.Count; t++)
                        {
                            double rate = 0;
                            double StartRate = 0;
                            double EndRate = 0;

                            rate = lstCTD[i].Rate__IT_Rate;
                            StartRate = double.Parse(dt_HSNRate.Rows[t]["HT_StartRate"].ToString());
                            EndRate = double.Parse(dt_HSNRate.Rows[t]["HT_EndRate"].ToString());
                            if (StartRate <= rate && EndRate >= rate)
                            {
                                if (IsIGST == false)
                                {
                                    dataGridView1[46, i + 1].Value = dt_HSNRate.Rows[t]["HT_CGST"].ToString();
                                    dataGridView1[48, i + 1].Value = dt_HSNRate.Rows[t]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, i + 1].Value = dt_HSNRate.Rows[t]["HT_IGST"].ToString();
                                }
                                break;
                            }
                            else if (EndRate == 0)
                            {
                                if (IsIGST == false)
                                {
                                    dataGridView1[46, i + 1].Value = dt_HSNRate.Rows[t]["HT_CGST"].ToString();
                                    dataGridView1[48, i + 1].Value = dt_HSNRate.Rows[t]["HT_SGST"].ToString();

                                }
                                else
                                {
                                    dataGridView1[50, i + 1].Value = dt_HSNRate.Rows[t]["HT_IGST"].ToString();
                                }
                            }
                        }
                    }
                }

                // Computes the grid's GST and totals from the registration type and the
                // reverse-charge box. The last row is then read as the total row, with column 28
                // giving total pieces and column 55 the grand total. A null there throws into the
                // catch block.
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                blnGridChanged = true;
                int rows_count;
                rows_count = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, rows_count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, rows_count - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                // Message format: "Err ~ form name ~ method() : exception message Source :
                // source". It is shown to the user and appended to the exception log; the other
                // catch blocks use the same pattern.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        #endregion


        #region GSTFunction
        /// <summary>
        /// The HSN selection handler runs before GST_Fuction on every rate edit.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            alstHSNCode_SelIndexChanged();
            GST_Fuction();
        }
        #endregion

        #region Other Function
        /// <summary>
        /// Left empty, so edits to PTR, PTS, MRP or expiry date trigger no recalculation.
        /// </summary>
        private void txtptr_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtpts_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtmrp_TextChanged(object sender, EventArgs e)
        {

        }

        private void dtpExpdate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The selected entry must be an AmisysItem, because its Value is used as the batch id.
        /// Stock comes from the opening stock summary for the current item and batch. The batch
        /// record, read with "P", fills packing, MRP (PRate4), PTS (PRate2), PTR (PRate3), expiry
        /// and rate (PRate1). This handler has no catch block, so any exception leaves it.
        /// </summary>
        private void cmbbatch_SelectedIndexChanged(object sender, EventArgs e)
        {
            ABM6_Item.Item ItemBatch = new ABM6_Item.Item();
            long BatchId = ((AmisysItem)cmbbatch.SelectedItem).Value;
            txtstock.Text = (Program.ObjItemDL.GetOpeningStockSummary(this.alstItem.SelId, BatchId)).ToString();
            ItemBatch = Program.ObjItemDL.ReadItemNew(long.Parse(BatchId.ToString()), "P");
            txtPacking.Text = ItemBatch.Packing__IM_Packing.ToString();
            txtmrp.Text = ItemBatch.PurchaseRate4__IM_PRate4.ToString();
            txtpts.Text = ItemBatch.PurchaseRate2__IM_PRate2.ToString();
            txtptr.Text = ItemBatch.PurchaseRate3__IM_PRate3.ToString();
            dtpExpdate.Value = Convert.ToDateTime(ItemBatch.ExpDate__IM_ExpDate.ToString());
            txtRate.Text = ItemBatch.PurchaseRate1__IM_PRate1.ToString();


        }

        /// <summary>
        /// Opens the batch entry dialog modally for the current item with flag "T". The batch list
        /// is reloaded after the dialog closes, whatever its result, so a batch added there shows
        /// up at once.
        /// </summary>
        private void btnaddnewBatch_Click(object sender, EventArgs e)
        {
            ABM_6.Forms.Item.BatchNew NewForm = new ABM_6.Forms.Item.BatchNew();
            NewForm.PItemId = this.alstItem.SelId;
            NewForm.PFlag = "T";
            NewForm.ShowDialog();
            this.Fill_ComboBatch(this.alstItem.SelId);
        }

        /// <summary>
        /// Rebuilds the batch list for item Id from comboItem(Id, "P"), each entry pairing a batch
        /// name with its id. When batches exist, the combo shows the first one's text; an empty
        /// result leaves the combo empty.
        /// </summary>
        public void Fill_ComboBatch(long Id)
        {
            try
            {
                cmbbatch.Items.Clear();
                List<ABM6_Item.Item> lst = new List<ABM6_Item.Item>();
                lst = Program.ObjItemDL.comboItem(Id, "P");
                if (lst.Count > 0)
                {
                    for (int i = 0; i < lst.Count; i++)
                    {
                        cmbbatch.Items.Add(new AmisysItem(lst[i].Name__IM_ItemName.ToString(), lst[i].Id__IM_ItemId));
                    }
                    cmbbatch.Text = cmbbatch.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Recomputes the header GST before the grid GST when the registration type changes. The
        /// reverse-charge box below does the same.
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            GST_Fuction_Grid();
        }

        #endregion


        #region CheckBoxClick

        /// <summary>
        /// Toggles the check box in column 1 for data rows only; header rows 0–2 and the last row
        /// are ignored. In column 11, row 1 holds the amount, row 2 the excess available, and the
        /// last row the total already adjusted. Column 20 holds each row's received amount. A
        /// checked row gets the smaller of excess and received, e.g. excess 500 and received 800
        /// give 500. An unchecked row gets 0.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                String ChequedValue = "F";
                if (e.RowIndex > 2 && DataGridView2.Rows.Count - 1 != e.RowIndex)
                {

                    if (e.ColumnIndex == 1)
                    {
                        blnGridChanged = true;

                        double amt = 0;
                        double ExcessAmt = 0;
                        double ReceivedAmt = 0;
                        double AdvanceAmt = 0;

                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                        {
                            amt = double.Parse(DataGridView2[11, 1].Value.ToString());
                        }

                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            ExcessAmt = double.Parse(DataGridView2[11, 2].Value.ToString());
                        }

                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            ReceivedAmt = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        }

                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            AdvanceAmt = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }

                        // When the adjusted total already exceeds the amount, the row is cleared
                        // and unchecked with recalculation held off. The value-changed handler is
                        // then called directly so the totals are recomputed once.
                        if (AdvanceAmt > amt)
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;

                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        }

                        // The check value may be stored as "0"/"1" or as a boolean, so both forms
                        // are tested. A row can be checked only while some excess remains; with
                        // zero excess, the click leaves the row as it was.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            if (ExcessAmt == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            ChequedValue = "T";
                        }
                        else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == false)
                        {
                            if (ExcessAmt == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            ChequedValue = "T";
                        }
                        else
                        {
                            if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                ChequedValue = "F";
                            }
                            else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == true)
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                ChequedValue = "F";
                            }
                        }

                        if (ChequedValue == "T")
                        {
                            if (ExcessAmt >= ReceivedAmt)
                            {
                                DataGridView2[11, e.RowIndex].Value = ReceivedAmt.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = ExcessAmt.ToString();
                            }
                        }
                        else
                        {
                            DataGridView2[11, e.RowIndex].Value = 0;
                        }


                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Recalculates only when blnGridChanged is true. It runs RcptPymtGridCalculate over the
        /// whole grid, then copies the last row's column 11 total into the received amount box.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.RcptPymtGridCalculate(ref this.DataGridView2);

                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }

        }
        #endregion

        #region "Function UnCheck"
        /// <summary>
        /// Sets ReadOnly on the whole grid each time a cell is entered. In data rows, only columns
        /// after index 10 and before the last column become editable. The check box in column 1
        /// stays read-only and is changed through the click handler instead.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = DataGridView2.CurrentCell;
                int Count = DataGridView2.Rows.Count;
                int ColIndex = cell.ColumnIndex;
                int RowIndex = cell.RowIndex;

                // The fixed header rows and the total row are made read-only.
                if (RowIndex == 0 || RowIndex == 1 || RowIndex == 2 || RowIndex == Count - 1)
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }

                if ((ColIndex > 10) && ColIndex != DataGridView2.Columns.Count - 1)
                {
                    DataGridView2.ReadOnly = false;
                }
                else
                {
                    DataGridView2.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        #endregion

        #region "Function ChecKBox Value Change"



        /// <summary>
        /// Keeps rows 1 and 2 of column 11 equal to the form total. If the received amount already
        /// exceeds the total, every "P" row between the header and the total row is first zeroed
        /// and unchecked with recalculation held off. Example: total 1000 and received 1200 clear
        /// those rows, then set amount and excess to 1000. Blank text counts as zero, and
        /// non-numeric text throws into the catch block.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double amount = 0;
                double ExAmt = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    amount = Convert.ToDouble(txtTotal.Text.ToString());
                }

                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    ExAmt = Convert.ToDouble(txtRecAmt.Text.ToString());
                }
                if (ExAmt > amount)
                {
                    if (ExAmt > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            blnGridChanged = false;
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

                            // The flag is restored before rows 1 and 2 are written, so those two
                            // writes go through the value-changed recalculation.
                            blnGridChanged = true;
                            DataGridView2[11, 1].Value = amount.ToString();
                            DataGridView2[11, 2].Value = amount.ToString();
                        }
                    }
                }
                else
                {
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = amount.ToString();
                        DataGridView2[11, 2].Value = amount.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        #endregion

        #region KeyPressText box
        /// <summary>
        /// All three GST amount boxes pass their own control by ref to the shared
        /// KeyPressValidation.
        /// </summary>
        private void txtcgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref this.txtcgstAmt, e);
        }

        private void txtsgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref this.txtsgstAmt, e);
        }

        private void txtigstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref this.txtigstAmt, e);
        }

        /// <summary>
        /// Blank boxes count as zero. The three GST amounts are summed into the total GST, and the
        /// taxable amount is added to give the net amount. Example: CGST 90, SGST 90, blank IGST
        /// and taxable 1000 give 180 and 1180. Non-numeric text throws into the catch block.
        /// </summary>
        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double cgst = 0;
                double sgst = 0;
                double igst = 0;
                double amt = 0;
                double TaxA = 0;

                if (txtcgstAmt.Text.ToString().Trim() != "")
                {
                    cgst = double.Parse(txtcgstAmt.Text.ToString());
                }
                if (txtsgstAmt.Text.ToString().Trim() != "")
                {
                    sgst = double.Parse(txtsgstAmt.Text.ToString());
                }
                if (txtigstAmt.Text.ToString().Trim() != "")
                {
                    igst = double.Parse(txtigstAmt.Text.ToString());
                }

                amt = cgst + sgst + igst;
                txtTotalGST.Text = amt.ToString();
                if (txtTaxableAmt.Text.ToString().Trim() != "")
                {
                    TaxA = double.Parse(txtTaxableAmt.Text.ToString());
                }

                double AmtWithGST = 0;

                AmtWithGST = TaxA + amt;

                txtNetAmt.Text = AmtWithGST.ToString();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }



        }

        #endregion

        #region "Check Box Reverse Charge "


        /// <summary>
        /// A reverse-charge change recomputes the header GST before the grid GST.
        /// </summary>
        private void chkReverseCharge_CheckedChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            GST_Fuction_Grid();
        }
        #endregion

        /// <summary>
        /// Suppresses the grid's data error only for these exact message texts and only when the
        /// cell value is null. Any other message, or a non-null value, leaves ThrowException as the
        /// grid set it.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                    e.ThrowException = false;
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                }

            }

            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                    e.ThrowException = false;
            }

        }

        /// <summary>
        /// When disposing, releases the components container, if one exists, before the base form
        /// disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

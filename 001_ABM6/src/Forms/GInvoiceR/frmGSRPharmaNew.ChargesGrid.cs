/*
 * Fills and maintains a sales invoice form. It copies challan headers and their item rows into the
 * invoice grid, picking GST rates from HSN rate bands, and keeps the batch combo, stock and rate
 * fields in step with the chosen item. It also runs a receipt allocation grid whose rows 1 and 2
 * hold reference amounts and whose last row holds totals, and recomputes the tax and net amount
 * boxes. The shared field blnGridChanged is cleared whenever code writes allocation cells, so
 * DataGridView2_CellValueChanged skips recalculation until it is set again. The invoice grid is
 * filled first, then InvoiceGridCalculate_GST runs, and only then are totals read from its last
 * row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ObbeNix;
using Weldano;
using ClassLibrary1;
using System.Collections.Generic;
using System.Reflection;


using ABM6_Reference.DataLayer;
using ABM6_Challan;
using ABM6_Item;
using ABM6_Challan.DataLayer;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRPharmaNew : Form
    {
        #region ControlFunctions User-Event-Controls

        /// <summary>
        /// Reads the challan headers for Id and joins their invoice numbers and bale numbers into
        /// comma-separated text. It copies the first header's fields into the form, inserts one
        /// invoice grid row per challan transaction with GST rates taken from the item's HSN bands,
        /// runs the GST grid calculation and copies the pieces and total from the grid's last row.
        /// Any exception is shown, logged and not rethrown.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.Challan> lstchallan = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan sampr = new ABM6_Challan.Defination.Challan();
                // Reads the custmoreFlag key from the SalesInvoiceNew section of the company INI.
                // "T" locks the customer and challan number fields; any other value, including the
                // default "F", unlocks them.
                string fromChallan = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (fromChallan == "T")
                {
                    alstcustomerNew.Enabled = false;
                    txtChallanNo.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                    txtChallanNo.Enabled = true;
                }

                lstchallan = ObjChallanDL.Read_ChallanForInvoice(Id);
                // Header fields come from the first challan only, and an empty list throws here,
                // which the catch below reports.
                sampr = lstchallan[0];

                string mstrChallan = "";
                string mstrBaleNo = "";

                // Example: challans 5 and 7 build "5,7," in the loop, and the trim below turns it
                // into "5,7".
                for (int i = 0; i < lstchallan.Count; i++)
                {
                    mstrChallan = mstrChallan + lstchallan[i].InvoiceNumber__IM_InvoiceNo + ",";
                    mstrBaleNo = mstrBaleNo + lstchallan[i].BaleNo__IM_BaleNo + ",";
                }
                // Drops the trailing comma left by the last loop pass.
                if (mstrChallan.Length > 0)
                {
                    mstrChallan = mstrChallan.Substring(0, mstrChallan.Length - 1);
                }
                if (mstrBaleNo.Length > 0)
                {
                    mstrBaleNo = mstrBaleNo.Substring(0, mstrBaleNo.Length - 1);
                }
                txtChallanNo.Text = mstrChallan.ToString();
                txtBaleNo.Text = mstrBaleNo.ToString();

                // The customer and agent ids pass through their text form into int.Parse, so they
                // must be integers that fit in an int.
                alstcustomerNew.SelId = int.Parse(sampr.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = sampr.CustName.ToString();

                txtLrNo.Text = sampr.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = sampr.OrderNo__IM_OrderNo.ToString();
                // The bale count box takes the form's SelectedChallanNo field, not a count of the
                // list read above.
                txtNoOfBales.Text = SelectedChallanNo.ToString();
                dtpDate.Value = sampr.Date__IM_Date;
                dtpChallanDate.Value = sampr.Date__IM_Date;
                dtpLrDate.Value = sampr.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(sampr.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = sampr.AgentName.ToString();
                alstHaste.SelId = sampr.HasteId__IM_HasteId;
                alstHaste.SelText = sampr.HasteName;
                txtDeliveryAt.Text = sampr.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = sampr.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = sampr.Remarks2__IM_Remarks2;
                txtTransport.Text = sampr.TransportName__IM_Transport.ToString();

                ItemGroup sm = new ItemGroup();
                ABM6_Item.Item sitem = new ABM6_Item.Item();
                List<ABM6_Challan.ChallanTransaction> lstsamr = new List<ABM6_Challan.ChallanTransaction>();
                // Transactions are read by the form's strChallanId field rather than by the Id
                // parameter, so that field must already hold the wanted challan before this method
                // runs.
                lstsamr = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);

                int ItemId = 0;
                int GroupNo;
                bool blnGSTApplicable = true;
                // When the party state code is empty or equals the company state code,
                // blnGSTApplicable becomes false and rows get CGST and SGST rates in columns 46
                // and 48. Otherwise rows get only the IGST rate in column 50.
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                {
                    blnGSTApplicable = false;
                }
                #region Grid

                // Cleared while rows are written and set again after the grid calculation, the
                // same flag that gates recalculation in DataGridView2_CellValueChanged.
                blnGridChanged = false;
                for (int i = 0; i < lstsamr.Count; i++)
                {
                    // Each transaction i goes to grid row i + 1, leaving row 0 above the data.
                    // Column 0 gets the serial number i + 1.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;

                    // Each row costs one item read, used for the group number and group name in
                    // columns 2 and 3.
                    ItemId = Convert.ToInt32(lstsamr[i].ItemId__IT_ItemId.ToString());
                    sitem = Program.ObjItemDL.ReadItem(ItemId);

                    GroupNo = Convert.ToInt32(sitem.GroupNo__IM_GrpNo.ToString());

                    dataGridView1[1, i + 1].Value = alstcustomerNew.SelId;
                    dataGridView1[2, i + 1].Value = GroupNo;
                    dataGridView1[3, i + 1].Value = sitem.GroupName;

                    dataGridView1[4, i + 1].Value = lstsamr[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstsamr[i].ItemName.ToString();

                    // Column 10 is set to "I" on every row inserted here.
                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[6, i + 1].Value = lstsamr[i].Id__IT_Id.ToString();
                    dataGridView1[7, i + 1].Value = lstsamr[i].Desc2__IT_Desc2;

                    dataGridView1[21, i + 1].Value = lstsamr[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, i + 1].Value = lstsamr[i].Desc4__IT_Desc4;


                    //InvoiceGrid
                    dataGridView1[31, i + 1].Value = lstsamr[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstsamr[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstsamr[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstsamr[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = lstsamr[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = lstsamr[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = lstsamr[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstsamr[i].SubTotal__IT_SubTotal.ToString();
                    // The form's Discount field is written unchanged into both columns 40 and 41
                    // of every row.
                    dataGridView1[40, i + 1].Value = Discount.ToString();
                    dataGridView1[41, i + 1].Value = Discount.ToString();

                    //GST
                    #region

                    dataGridView1[12, i + 1].Value = lstsamr[i].HSNId__IT_HSNId.ToString();
                    dataGridView1[11, i + 1].Value = lstsamr[i].HSNCode.ToString();


                    // Rates are only looked up for a positive HSN id; otherwise the GST rate
                    // columns are left as the grid holds them.
                    if (lstsamr[i].HSNId__IT_HSNId > 0)
                    {
                        DataTable dtwithData = new DataTable();

                        Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtwithData, lstsamr[i].HSNId__IT_HSNId);

                        // The three percent boxes are reset to "0" for each row that has an HSN
                        // id. Only the grid cells receive the band rates.
                        txtcgstper.Text = "0";
                        txtsgstper.Text = "0";
                        txtIgstPer.Text = "0";
                        for (int j = 0; j < dtwithData.Rows.Count; j++)
                        {

                            double startamt = 0;
                            double endamt = 0;
                            double grdamt = 0;
                            grdamt = lstsamr[i].Rate__IT_Rate;
                            startamt = double.Parse(dtwithData.Rows[j]["HT_StartRate"].ToString());
                            endamt = double.Parse(dtwithData.Rows[j]["HT_EndRate"].ToString());
                            // A band matches when its start and end rates both include the item
                            // rate. Example: with rate 500 and band 0 to 1000 the band's rates are
                            // written and the search stops.
                            if (startamt <= grdamt && endamt >= grdamt)
                            {
                                if (blnGSTApplicable == false)
                                {
                                    dataGridView1[46, i + 1].Value = dtwithData.Rows[j]["HT_CGST"].ToString();
                                    dataGridView1[48, i + 1].Value = dtwithData.Rows[j]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, i + 1].Value = dtwithData.Rows[j]["HT_IGST"].ToString();
                                }
                                break;
                            }
                            else if (endamt == 0)
                            {
                                if (blnGSTApplicable == false)
                                {
                                    dataGridView1[46, i + 1].Value = dtwithData.Rows[j]["HT_CGST"].ToString();
                                    dataGridView1[48, i + 1].Value = dtwithData.Rows[j]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, i + 1].Value = dtwithData.Rows[j]["HT_IGST"].ToString();
                                }
                            }
                        }
                    }


                    #endregion
                }

                // Recomputes the invoice grid, including the totals row read below, before the
                // flag is set again.
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;

                int rowCount = this.dataGridView1.Rows.Count;
                // The last grid row holds totals: column 28 gives the pieces and column 55 the
                // total amount. A null cell throws, and the catch reports it.
                txtP.Text = dataGridView1[28, rowCount - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, rowCount - 1].Value.ToString();
                #endregion

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }
        /// <summary>
        /// Re-runs the HSN selection before the GST calculation, so GST uses the HSN state that
        /// matches the new rate.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            alstHSNCode_SelIndexChanged();
            GST_Fuction();
        }
        /// <summary>
        /// Treats the selected batch item's Value as a batch id. It shows stock for the current
        /// item and that batch, then reads the batch record with "P" and copies packing, MRP, PTS,
        /// PTR, expiry and sale rate into the entry fields.
        /// </summary>
        private void cmbbatch_SelectedIndexChanged(object sender, EventArgs e)
        {
            ABM6_Item.Item ditem = new ABM6_Item.Item();
            long mblId = ((AmisysItem)cmbbatch.SelectedItem).Value;
            txtstock.Text = Program.ObjItemDL.GetOpeningStockSummary((long)alstItem.SelId, mblId).ToString();
            ditem = Program.ObjItemDL.ReadItemNew(long.Parse(mblId.ToString()), "P");
            txtPacking.Text = ditem.Packing__IM_Packing.ToString();
            txtmrp.Text = ditem.PurchaseRate4__IM_PRate4.ToString();
            txtpts.Text = ditem.PurchaseRate2__IM_PRate2.ToString();
            txtptr.Text = ditem.PurchaseRate3__IM_PRate3.ToString();
            // The expiry date passes through its string form, so it must be text that
            // Convert.ToDateTime can parse.
            dtpExpdate.Value = Convert.ToDateTime(ditem.ExpDate__IM_ExpDate.ToString());
            txtRate.Text = ditem.SaleRate1__IM_SRate1.ToString();
        }
        /// <summary>
        /// Opens the new-batch dialog modally for the current item and disposes it on close. The
        /// batch combo is then reloaded so a batch added in the dialog shows up.
        /// </summary>
        private void btnaddnewBatch_Click(object sender, EventArgs e)
        {
            ABM_6.Forms.Item.BatchNew ofrmBatchNew = new ABM_6.Forms.Item.BatchNew();
            ofrmBatchNew.PItemId = alstItem.SelId;
            ofrmBatchNew.PFlag = "T";
            ofrmBatchNew.ShowDialog();
            ofrmBatchNew.Dispose();
            Fill_ComboBatch(alstItem.SelId);
        }
        /// <summary>
        /// Clears the batch combo and refills it with one AmisysItem, holding name and id, per
        /// batch returned for the item with "P". When batches exist the combo text is set to the
        /// first entry; when none exist the combo stays empty.
        /// </summary>
        public void Fill_ComboBatch(Int64 Id)
        {
            try
            {
                cmbbatch.Items.Clear();
                List<ABM6_Item.Item> lstbatch = new List<ABM6_Item.Item>();
                lstbatch = Program.ObjItemDL.comboItem(Id, "P");
                if (lstbatch.Count > 0)
                {
                    for (int i = 0; i < lstbatch.Count; i++)
                    {
                        cmbbatch.Items.Add(new AmisysItem(lstbatch[i].Name__IM_ItemName.ToString(), lstbatch[i].Id__IM_ItemId));
                    }
                    cmbbatch.Text = cmbbatch.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets ReadOnly on the whole receipt grid on each cell entry. Rows 0, 1 and 2 and the last
        /// (totals) row are locked. Other rows are editable only in columns past 10, except the
        /// last column. Example: row 3, column 11 is editable; row 3, column 5 is not.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = this.DataGridView2.CurrentCell;
                int totRowCount = this.DataGridView2.Rows.Count;
                int columnIndex = cell.ColumnIndex;
                int rowIndex = cell.RowIndex;
                if (rowIndex == 0 || rowIndex == 1 || rowIndex == 2 || rowIndex == totRowCount - 1)
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }
                if (columnIndex > 10 && columnIndex != DataGridView2.Columns.Count - 1)
                {
                    DataGridView2.ReadOnly = false;
                }
                else
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs only while blnGridChanged is true. It recalculates the receipt grid and copies the
        /// last row's column 11 total into txtRecAmt when that cell is not null.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            #region Grid Changed
            try
            {
                if (blnGridChanged == true)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }
        /// <summary>
        /// Handles clicks on column 1 of data rows only, that is rows after 2 other than the totals
        /// row. Each click toggles the row's selection and sets its column 11 allocation.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string flag = "F";
                if (e.RowIndex > 2 && DataGridView2.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        blnGridChanged = true;

                        #region GridCell Nummerical check
                        // Blank or null cells count as 0. InvoiceAmt is row 1 column 11, SoAmt is
                        // row 2 column 11, InvSoAmt is the clicked row's column 20, and CurAmt is
                        // the totals row's column 11.
                        double InvoiceAmt = 0;
                        double SoAmt = 0;
                        double InvSoAmt = 0;
                        double CurAmt = 0;

                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                        {
                            InvoiceAmt = double.Parse(DataGridView2[11, 1].Value.ToString());
                        }
                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            SoAmt = double.Parse(DataGridView2[11, 2].Value.ToString());
                        }
                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            InvSoAmt = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        }
                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            CurAmt = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }
                        #endregion

                        #region Check Tot CurAmt with  GridSO[IRow][ColIdxGSCurAmt].Value())

                        // If the allocated total already exceeds the invoice amount, the clicked
                        // row is zeroed and unticked with recalculation suppressed. One
                        // recalculation then runs by calling the change handler directly, and the
                        // click goes no further.
                        if (CurAmt > InvoiceAmt)
                        {
                            blnGridChanged = false;
                            {
                                DataGridView2[11, e.RowIndex].Value = "0";
                                DataGridView2[1, e.RowIndex].Value = false;
                            }
                            blnGridChanged = true;

                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        }
                        #endregion

                        #region Invoice Grid

                        // A value of "0", or any text other than "1" that reads as false, ticks
                        // the row, but only when SoAmt is not 0. When SoAmt is 0 the method
                        // returns and leaves the row unchanged.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            if (SoAmt == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            flag = "T";
                        }
                        else if (DataGridView2[1, e.RowIndex].Value.ToString() != "1" && Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == false)
                        {
                            if (SoAmt == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            flag = "T";
                        }
                        else
                        {

                            // A value of "1" or true unticks the row, which then receives 0 below.
                            if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                flag = "F";
                            }
                            else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == true)
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                flag = "F";
                            }

                        }


                        // A ticked row gets the smaller of SoAmt and its own column 20 amount.
                        // Example: SoAmt 1000 with row amount 400 gives 400; SoAmt 300 with row
                        // amount 400 gives 300.
                        if (flag == "T")
                        {
                            if (SoAmt >= InvSoAmt)
                            {
                                DataGridView2[11, e.RowIndex].Value = InvSoAmt.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = SoAmt.ToString();
                            }
                        }
                        else
                        {
                            DataGridView2[11, e.RowIndex].Value = 0;
                        }

                        #endregion

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Compares the invoice total, held in RecAmt, with the allocated receipt amount, held in
        /// RANo. It writes the total into column 11 of reference rows 1 and 2. Blank boxes count as
        /// 0.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double RecAmt = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    RecAmt = Convert.ToDouble(txtTotal.Text.ToString());
                }

                double RANo = 0;
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    RANo = Convert.ToDouble(txtRecAmt.Text.ToString());
                }

                #region Make cell for Over-Allocation
                // Over-allocation, for example total 800 against 1000 allocated, zeroes and
                // unticks every row whose column 0 is "I" before the new total is written.
                // Recalculation is suppressed while that happens.
                if (RANo > RecAmt)
                {
                    if (RANo > 0)
                    {
                        // The writes to rows 1 and 2 need at least three rows; with exactly two
                        // rows the index error is caught and reported below.
                        if (DataGridView2.Rows.Count > 1)
                        {
                            blnGridChanged = false;
                            // Starts at row 1 and stops before the totals row.
                            for (int i = 1; i < DataGridView2.Rows.Count - 1; i++)
                            {
                                if (DataGridView2[0, i].Value.ToString() == "I")
                                {
                                    if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                    {
                                        {
                                            DataGridView2[11, i].Value = "0";
                                            DataGridView2[1, i].Value = false;
                                        }
                                    }
                                }
                            }
                            blnGridChanged = true;

                            //for CurAmt
                            DataGridView2[11, 1].Value = RecAmt.ToString();
                            DataGridView2[11, 2].Value = RecAmt.ToString();
                        }
                    }
                }
                #endregion

                #region Allocation
                else
                {
                    // Otherwise only the reference amounts are updated, and existing allocations
                    // stay as they are.
                    if (DataGridView2.Rows.Count > 1)
                    {
                        //for CurAmt
                        DataGridView2[11, 1].Value = RecAmt.ToString();
                        DataGridView2[11, 2].Value = RecAmt.ToString();
                    }
                }
                #endregion

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds the CGST, SGST and IGST amounts into the total GST box and adds that to the taxable
        /// amount for the net amount. Blank boxes count as 0, and non-numeric text throws, which is
        /// reported below. Example: CGST 45, SGST 45, IGST 0 and taxable 1000 give total GST 90 and
        /// net 1090.
        /// </summary>
        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double cgstAmt = 0;
                double sgstAmt = 0;
                double igstAmt = 0;
                double totalgst = 0;
                double netamt = 0;
                double taxableamt = 0;
                if (txtcgstAmt.Text.ToString().Trim() != "")
                {
                    cgstAmt = double.Parse(txtcgstAmt.Text.ToString());
                }
                if (txtsgstAmt.Text.ToString().Trim() != "")
                {
                    sgstAmt = double.Parse(txtsgstAmt.Text.ToString());
                }
                if (txtigstAmt.Text.ToString().Trim() != "")
                {
                    igstAmt = double.Parse(txtigstAmt.Text.ToString());
                }
                totalgst = cgstAmt + sgstAmt + igstAmt;
                txtTotalGST.Text = totalgst.ToString();

                if (txtTaxableAmt.Text.ToString().Trim() != "")
                {
                    taxableamt = double.Parse(txtTaxableAmt.Text.ToString());
                }
                netamt = taxableamt + totalgst;
                txtNetAmt.Text = netamt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        private void txtcgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // double number validation 

            KeyPressValidation(ref txtcgstAmt, e);

        }

        /// <summary>
        /// Applies the same KeyPressValidation to the SGST amount box.
        /// </summary>
        private void txtsgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstAmt, e);
        }

        /// <summary>
        /// Applies the same KeyPressValidation to the IGST amount box.
        /// </summary>
        private void txtigstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtigstAmt, e);
        }

        /// <summary>
        /// Suppresses invoice grid data errors for three exact exception messages, and only when
        /// the cell's value is null. Any other message, or a non-null value, is left to the grid's
        /// default handling of ThrowException.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            object value;
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                    return;
                }
            }

            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                }
            }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container only on an explicit dispose and only when
            // it exists, then lets the base form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}

/*
 * Fills an invoice form from saved challans and keeps its item grid, batch fields, tax totals and
 * a second allocation grid in step through WinForms event handlers. Fill_DirectData_FromChallan
 * copies challan header fields into text boxes, adds one grid row per challan transaction with
 * slab-based tax percentages, runs the grid total routine and copies the totals row into txtP and
 * txtTotal. Changing txtTotal then resets the allocation amounts in DataGridView2, and ticking its
 * column 1 assigns part of an amount to a row. The shared blnGridChanged flag is turned off while
 * rows are written in bulk, so DataGridView2_CellValueChanged does not recalculate halfway
 * through. Choosing a batch refills the rate fields, and the rate handler then recalculates tax.
 */
namespace ABM_6.Forms.GInvoiceR
{
    using ABM6_Challan.DataLayer;
    using ABM6_Challan.Defination;
    using ABM6_Item;
    using Weldano;
    using ObbeNix;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class frmGSRPharmaNew1 : Form
    {
        /// <summary>
        /// Item line grid. Row 0 is skipped when rows are inserted from challans, and its last row
        /// is read back as the totals row after InvoiceGridCalculate_NoGST_Final runs.
        /// </summary>
        private DataGridView dataGridView1;
        private TextBox txtRemarks;
        private DateTimePicker dtpChallanDate;
        private DateTimePicker dtpLrDate;
        private DateTimePicker dtpDate;
        private TextBox txtChallanNo;
        private TextBox txtLrNo;
        private TextBox txtNoOfBales;
        private TextBox txtBaleNo;
        private TextBox txtDeliveryAt;
        private TextBox txtTransport;
        private TextBox txtRate;
        private ObbeNixGrid alstcustomerNew;
        private WeldanoItemListGrid alstItem;
        private TextBox txtOrderNo;
        private ObbeNixGrid alstAgent;
        private ObbeNixGrid alstHaste;
        private TextBox txtTaxableAmt;
        private TextBox txtsgstAmt;
        private TextBox txtcgstAmt;
        private TextBox txtsgstper;
        private TextBox txtcgstper;
        private TextBox txtigstAmt;
        private TextBox txtIgstPer;
        private TextBox txtNetAmt;
        private TextBox txtTotalGST;
        private TextBox txtGStateCode;
        private TextBox txtTranRemarks;
        /// <summary>
        /// Holds AmisysItem entries whose Value is the batch item id; the text shown is the batch
        /// item name.
        /// </summary>
        private ComboBox cmbbatch;
        private TextBox txtstock;
        private DateTimePicker dtpExpdate;
        private TextBox txtptr;
        private TextBox txtpts;
        private TextBox txtmrp;
        private TextBox txtPacking;
        /// <summary>
        /// Receives column 11 of DataGridView2's last row after each recalculation and is compared
        /// against txtTotal in txtTotal_TextChanged.
        /// </summary>
        private TextBox txtRecAmt;
        private TextBox txtP;
        private TextBox txtTotal;
        /// <summary>
        /// Allocation grid recalculated by AmiGridView.RcptPymtGridCalculate; rows 0–2 and the last
        /// row are fixed rows, and only the rows between them can be ticked or edited.
        /// </summary>
        private DataGridView DataGridView2;
        /// <summary>
        /// Holds the text of the most recent caught exception, built in the same "Err ~ form ~
        /// method() : message Source : source" shape by every handler here before it is shown and
        /// logged.
        /// </summary>
        private string LogMessage;

        /// <summary>
        /// Id selects the challans for the header, but the line items are read with the
        /// strChallanId field, so that field must already be set before this is called. An empty
        /// challan list makes list[0] throw, and the catch block shows and logs the error.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<Challan> list = new List<Challan>();
                Challan challan = new Challan();
                List<ABM6_Challan.ChallanTransaction> list2 = new List<ABM6_Challan.ChallanTransaction>();
                // The INI flag decides whether customer and challan number stay editable: "T"
                // locks both, and any other value (default "F") unlocks them.
                string s = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (s == "T")
                {
                    this.alstcustomerNew.Enabled = false;
                    this.txtChallanNo.Enabled = false;
                }
                else
                {
                    this.alstcustomerNew.Enabled = true;
                    this.txtChallanNo.Enabled = true;
                }
                list = this.ObjChallanDL.Read_ChallanForInvoice(Id);
                challan = list[0];
                string str5 = "";
                string str6 = "";
                // Builds comma-joined lists of every challan's invoice and bale numbers, e.g.
                // invoices 12 and 15 give "12,15,", and the trailing comma is trimmed just below.
                for (int i = 0; i < list.Count; i++)
                {
                    str5 = str5 + list[i].InvoiceNumber__IM_InvoiceNo + ",";
                    str6 = str6 + list[i].BaleNo__IM_BaleNo + ",";
                }
                if (str5.Length > 0)
                {
                    str5 = str5.Substring(0, str5.Length - 1);
                }
                if (str6.Length > 0)
                {
                    str6 = str6.Substring(0, str6.Length - 1);
                }
                this.txtChallanNo.Text = str5.ToString();
                this.txtBaleNo.Text = str6.ToString();
                // Every other header field is taken from the first challan only, so if challans
                // differ, the values from the first one are kept.
                this.alstcustomerNew.SelId = int.Parse(challan.CustomerId__IM_CustId.ToString());
                this.alstcustomerNew.SelText = challan.CustName.ToString();
                this.txtLrNo.Text = challan.LRNo__IM_LRNo.ToString();
                this.txtOrderNo.Text = challan.OrderNo__IM_OrderNo.ToString();
                // The bale count box shows SelectedChallanNo, not a count taken from the challans
                // read above.
                this.txtNoOfBales.Text = this.SelectedChallanNo.ToString();
                this.dtpDate.Value = challan.Date__IM_Date;
                this.dtpChallanDate.Value = challan.Date__IM_Date;
                this.dtpLrDate.Value = challan.LRDate__IM_LRDate;
                this.alstAgent.SelId = int.Parse(challan.AgentId__IM_AgentId.ToString());
                this.alstAgent.SelText = challan.AgentName.ToString();
                this.alstHaste.SelId = challan.HasteId__IM_HasteId;
                this.alstHaste.SelText = challan.HasteName;
                this.txtDeliveryAt.Text = challan.DeliveryAt__IM_DeliveryAt.ToString();
                this.txtRemarks.Text = challan.Remarks1__IM_Remarks1;
                this.txtTranRemarks.Text = challan.Remarks2__IM_Remarks2;
                this.txtTransport.Text = challan.TransportName__IM_Transport.ToString();
                ItemGroup group = new ItemGroup();
                Item item = new Item();
                list2 = this.ObjChallanDL.Read_Transaction_Data_ForInvoice(this.strChallanId);
                int num2 = 0;
                // flag2 is true only when a party state code is entered and differs from the
                // company's own, which sends tax to the IGST column (50) instead of CGST/SGST (46
                // and 48).
                bool flag2 = true;
                if ((this.txtGStateCode.Text == "") || (this.txtGStateCode.Text == Program.oGlobal.StateCode))
                {
                    flag2 = false;
                }
                // Turns off blnGridChanged while rows are written in bulk, then turns it on again
                // after the totals routine has run.
                this.blnGridChanged = false;
                for (int j = 0; j < list2.Count; j++)
                {
                    // Each transaction j goes into row j+1 with a serial number j+1, because row 0
                    // is left in place above the inserted rows.
                    this.dataGridView1.Rows.Insert(j + 1, 1);
                    this.dataGridView1[0, j + 1].Value = j + 1;
                    num2 = Convert.ToInt32(list2[j].ItemId__IT_ItemId.ToString());
                    // Each line reads its item again to get the group number and group name shown
                    // in columns 2 and 3.
                    item = Program.ObjItemDL.ReadItem((long) num2);
                    int num4 = Convert.ToInt32(item.GroupNo__IM_GrpNo.ToString());
                    this.dataGridView1[1, j + 1].Value = this.alstcustomerNew.SelId;
                    this.dataGridView1[2, j + 1].Value = num4;
                    this.dataGridView1[3, j + 1].Value = item.GroupName;
                    this.dataGridView1[4, j + 1].Value = list2[j].ItemId__IT_ItemId.ToString();
                    this.dataGridView1[5, j + 1].Value = list2[j].ItemName.ToString();
                    this.dataGridView1[10, j + 1].Value = "I";
                    this.dataGridView1[6, j + 1].Value = list2[j].Id__IT_Id.ToString();
                    this.dataGridView1[7, j + 1].Value = list2[j].Desc2__IT_Desc2;
                    this.dataGridView1[0x15, j + 1].Value = list2[j].Desc3__IT_Desc3.ToString();
                    this.dataGridView1[0x17, j + 1].Value = list2[j].Desc4__IT_Desc4;
                    this.dataGridView1[0x1f, j + 1].Value = list2[j].RateType__IT_RateType.ToString();
                    this.dataGridView1[0x21, j + 1].Value = Convert.ToDouble(list2[j].Pcs__IT_Pcs.ToString());
                    this.dataGridView1[0x1c, j + 1].Value = Convert.ToDouble(list2[j].Pcs__IT_Pcs.ToString());
                    this.dataGridView1[0x1d, j + 1].Value = Convert.ToDouble(list2[j].Mtrs__IT_Mtrs.ToString());
                    this.dataGridView1[0x20, j + 1].Value = list2[j].StockQty__IT_StockQty.ToString();
                    this.dataGridView1[0x21, j + 1].Value = list2[j].Pcs__IT_Pcs.ToString();
                    this.dataGridView1[0x22, j + 1].Value = list2[j].Rate__IT_Rate.ToString();
                    this.dataGridView1[0x23, j + 1].Value = list2[j].SubTotal__IT_SubTotal.ToString();
                    // Columns 40 and 41 both receive the form's single Discount value, so every
                    // line starts with the same discount.
                    this.dataGridView1[40, j + 1].Value = this.Discount.ToString();
                    this.dataGridView1[0x29, j + 1].Value = this.Discount.ToString();
                    this.dataGridView1[12, j + 1].Value = list2[j].HSNId__IT_HSNId.ToString();
                    this.dataGridView1[11, j + 1].Value = list2[j].HSNCode.ToString();
                    // Tax percentages are set only for lines with a positive HSN id; lines without
                    // one keep whatever their tax cells held.
                    if (list2[j].HSNId__IT_HSNId > 0L)
                    {
                        DataTable dtTable = new DataTable();
                        Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtTable, list2[j].HSNId__IT_HSNId);
                        // The header percentage boxes are set to "0" for each line with an HSN id,
                        // and not per slab.
                        this.txtcgstper.Text = "0";
                        this.txtsgstper.Text = "0";
                        this.txtIgstPer.Text = "0";
                        // Scans the HSN slab rows in order. The first slab whose start ≤ rate ≤
                        // end sets the line's percentages and ends the scan. A slab with end rate
                        // 0 sets them too but does not stop the scan, so a later matching slab can
                        // replace its values. Example: slabs (0–1000) and (1000.01–0) with rate
                        // 1500: the first fails, the second fails the range test, and the second's
                        // end of 0 applies its rates.
                        for (int k = 0; k < dtTable.Rows.Count; k++)
                        {
                            double num6 = 0.0;
                            double num7 = 0.0;
                            double num8 = 0.0;
                            num8 = list2[j].Rate__IT_Rate;
                            num6 = double.Parse(dtTable.Rows[k]["HT_StartRate"].ToString());
                            num7 = double.Parse(dtTable.Rows[k]["HT_EndRate"].ToString());
                            if ((num6 <= num8) && (num7 >= num8))
                            {
                                if (!flag2)
                                {
                                    this.dataGridView1[0x2e, j + 1].Value = dtTable.Rows[k]["HT_CGST"].ToString();
                                    this.dataGridView1[0x30, j + 1].Value = dtTable.Rows[k]["HT_SGST"].ToString();
                                    break;
                                }
                                this.dataGridView1[0x32, j + 1].Value = dtTable.Rows[k]["HT_IGST"].ToString();
                                break;
                            }
                            if (num7 == 0.0)
                            {
                                if (!flag2)
                                {
                                    this.dataGridView1[0x2e, j + 1].Value = dtTable.Rows[k]["HT_CGST"].ToString();
                                    this.dataGridView1[0x30, j + 1].Value = dtTable.Rows[k]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    this.dataGridView1[0x32, j + 1].Value = dtTable.Rows[k]["HT_IGST"].ToString();
                                }
                            }
                        }
                    }
                }
                // Recalculates the whole grid after blnGridChanged has been off for the inserts,
                // then turns the flag back on.
                AmiGridView.InvoiceGridCalculate_NoGST_Final(ref this.dataGridView1, "", "");
                this.blnGridChanged = true;
                int rowIndex = this.dataGridView1.Rows.Count;
                // Reads column 28 and column 55 from the grid's last row, so the totals routine
                // must have filled that row. Setting txtTotal also fires txtTotal_TextChanged.
                this.txtP.Text = this.dataGridView1[0x1c, rowIndex - 1].Value.ToString();
                this.txtTotal.Text = this.dataGridView1[0x37, rowIndex - 1].Value.ToString();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Each edit of the rate, typed or set by cmbbatch_SelectedIndexChanged, runs the HSN
        /// selection first and then the GST calculation, in that order.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            this.alstHSNCode_SelIndexChanged();
            this.GST_Fuction();
        }

        /// <summary>
        /// The selected item's Value is a batch item id. Stock comes from the opening stock summary
        /// for the chosen item and batch, and the batch's own record supplies packing, the three
        /// purchase rates, expiry date and sale rate. Writing txtRate last fires
        /// txtRate_TextChanged, so tax is recalculated with the new rate. This handler has no
        /// try/catch, so an exception here is not shown or logged by the pattern used elsewhere in
        /// this form.
        /// </summary>
        private void cmbbatch_SelectedIndexChanged(object sender, EventArgs e)
        {
            Item item = new Item();
            long num = ((AmisysItem) this.cmbbatch.SelectedItem).Value;
            this.txtstock.Text = Program.ObjItemDL.GetOpeningStockSummary((long) this.alstItem.SelId, num).ToString();
            item = Program.ObjItemDL.ReadItemNew(long.Parse(num.ToString()), "P");
            this.txtPacking.Text = item.Packing__IM_Packing.ToString();
            this.txtmrp.Text = item.PurchaseRate4__IM_PRate4.ToString();
            this.txtpts.Text = item.PurchaseRate2__IM_PRate2.ToString();
            this.txtptr.Text = item.PurchaseRate3__IM_PRate3.ToString();
            this.dtpExpdate.Value = Convert.ToDateTime(item.ExpDate__IM_ExpDate.ToString());
            this.txtRate.Text = item.SaleRate1__IM_SRate1.ToString();
        }

        /// <summary>
        /// ShowDialog blocks until the batch window closes, so the combo is refilled only
        /// afterwards and then includes any batch added there.
        /// </summary>
        private void btnaddnewBatch_Click(object sender, EventArgs e)
        {
            new ABM_6.Forms.Item.BatchNew { PItemId = this.alstItem.SelId, PFlag = "T" }.ShowDialog();
            this.Fill_ComboBatch(this.alstItem.SelId);
        }

        /// <summary>
        /// Clears the combo first, so batches from a previously chosen item never stay in the list.
        /// When the item has no batches the combo is left empty. Otherwise the first batch's text
        /// is shown.
        /// </summary>
        public void Fill_ComboBatch(long Id)
        {
            try
            {
                this.cmbbatch.Items.Clear();
                List<Item> list = Program.ObjItemDL.comboItem(Id, "P");
                if (list.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        this.cmbbatch.Items.Add(new AmisysItem(list[i].Name__IM_ItemName.ToString(), list[i].Id__IM_ItemId));
                    }
                    this.cmbbatch.Text = this.cmbbatch.Items[0].ToString();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// ReadOnly is set on the whole grid each time a cell is entered, based on that cell's
        /// position. Rows 0–2, the last row, columns 0–10 and the last column are locked. Example:
        /// entering row 4, column 11 of a 10-row grid makes the grid editable, and moving to column
        /// 5 locks it again.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell currentCell = this.DataGridView2.CurrentCell;
                int num = this.DataGridView2.Rows.Count;
                int columnIndex = currentCell.ColumnIndex;
                switch (currentCell.RowIndex)
                {
                    case 0:
                    case 1:
                    case 2:
                        this.DataGridView2.ReadOnly = true;
                        return;
                }
                if (currentCell.RowIndex == (num - 1))
                {
                    this.DataGridView2.ReadOnly = true;
                    return;
                }
                if (columnIndex <= 10)
                {
                    this.DataGridView2.ReadOnly = true;
                }
                else if (columnIndex == (this.DataGridView2.Columns.Count - 1))
                {
                    this.DataGridView2.ReadOnly = true;
                }
                else
                {
                    this.DataGridView2.ReadOnly = false;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Runs only while blnGridChanged is true, so bulk writes made with the flag off do not
        /// trigger a recalculation. After RcptPymtGridCalculate, column 11 of the last row is
        /// copied into txtRecAmt when it is not null. DataGridView2_CellClick also calls this
        /// directly after resetting a row.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (this.blnGridChanged)
                {
                    AmiGridView.RcptPymtGridCalculate(ref this.DataGridView2);
                    if (this.DataGridView2[11, this.DataGridView2.Rows.Count - 1].Value != null)
                    {
                        this.txtRecAmt.Text = this.DataGridView2[11, this.DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Acts only on column 1 of a middle row (index &gt; 2 and not the last row). num is the
        /// amount in row 1, num2 the amount in row 2, num3 this row's column 20 value, and num4 the
        /// allocated total in the last row. Blank or null cells count as 0.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string str = "F";
                if ((e.RowIndex > 2) && ((this.DataGridView2.Rows.Count - 1) != e.RowIndex))
                {
                    if (e.ColumnIndex == 1)
                    {
                        this.blnGridChanged = true;
                        double num = 0.0;
                        double num2 = 0.0;
                        double num3 = 0.0;
                        double num4 = 0.0;
                        if ((this.DataGridView2[11, 1].Value != null) && (this.DataGridView2[11, 1].Value.ToString() != ""))
                        {
                            num = double.Parse(this.DataGridView2[11, 1].Value.ToString());
                        }
                        if ((this.DataGridView2[11, 2].Value != null) && (this.DataGridView2[11, 2].Value.ToString() != ""))
                        {
                            num2 = double.Parse(this.DataGridView2[11, 2].Value.ToString());
                        }
                        if ((this.DataGridView2[20, e.RowIndex].Value != null) && (this.DataGridView2[20, e.RowIndex].Value.ToString() != ""))
                        {
                            num3 = double.Parse(this.DataGridView2[20, e.RowIndex].Value.ToString());
                        }
                        if ((this.DataGridView2[11, this.DataGridView2.Rows.Count - 1].Value != null) && (this.DataGridView2[11, this.DataGridView2.Rows.Count - 1].Value.ToString() != ""))
                        {
                            num4 = double.Parse(this.DataGridView2[11, this.DataGridView2.Rows.Count - 1].Value.ToString());
                        }
                        // When the allocated total already exceeds row 1's amount, the clicked row
                        // is cleared and unticked with recalculation paused, and then one
                        // recalculation is run by calling DataGridView2_CellValueChanged directly.
                        if (num4 > num)
                        {
                            this.blnGridChanged = false;
                            this.DataGridView2[11, e.RowIndex].Value = "0";
                            this.DataGridView2[1, e.RowIndex].Value = false;
                            this.blnGridChanged = true;
                            this.DataGridView2_CellValueChanged(sender, e);
                        }
                        else
                        {
                            // The checkbox value can be "0"/"1" or a boolean. "0" and "1" are
                            // tested before Convert.ToBoolean because Convert.ToBoolean on a
                            // string accepts only "True"/"False" and throws FormatException on
                            // digits. An unticked row stays unticked when row 2's amount is 0.
                            if (this.DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                            {
                                if (num2 == 0.0)
                                {
                                    return;
                                }
                                this.DataGridView2[1, e.RowIndex].Value = true;
                                str = "T";
                            }
                            else if (!Convert.ToBoolean(this.DataGridView2[1, e.RowIndex].Value.ToString()))
                            {
                                if (num2 == 0.0)
                                {
                                    return;
                                }
                                this.DataGridView2[1, e.RowIndex].Value = true;
                                str = "T";
                            }
                            else if (this.DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                            {
                                this.DataGridView2[1, e.RowIndex].Value = false;
                                str = "F";
                            }
                            else if (Convert.ToBoolean(this.DataGridView2[1, e.RowIndex].Value.ToString()))
                            {
                                this.DataGridView2[1, e.RowIndex].Value = false;
                                str = "F";
                            }
                            // A ticked row gets the smaller of row 2's amount and its own column
                            // 20 value. For example, num2 300 and num3 500 give 300, while num2
                            // 800 and num3 500 give 500. An unticked row gets 0. With
                            // blnGridChanged on, this write fires DataGridView2_CellValueChanged,
                            // which recalculates the grid and refreshes txtRecAmt.
                            if (str == "T")
                            {
                                if (num2 >= num3)
                                {
                                    this.DataGridView2[11, e.RowIndex].Value = num3.ToString();
                                }
                                else
                                {
                                    this.DataGridView2[11, e.RowIndex].Value = num2.ToString();
                                }
                            }
                            else
                            {
                                this.DataGridView2[11, e.RowIndex].Value = 0;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Compares the new total with the received amount in txtRecAmt, with blanks counted as 0.
        /// If more has been received than the total, every middle row marked "I" in column 0 with
        /// an amount is reset to "0" and unticked, with recalculation paused, and then rows 1 and 2
        /// get the total. Otherwise rows 1 and 2 simply get the total. Example: total 1000 and
        /// received 1200 clear the allocations and set both rows to 1000.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double num = 0.0;
                if ((this.txtTotal.Text != null) && (this.txtTotal.Text.ToString() != ""))
                {
                    num = Convert.ToDouble(this.txtTotal.Text.ToString());
                }
                double num2 = 0.0;
                if ((this.txtRecAmt.Text != null) && (this.txtRecAmt.Text.ToString() != ""))
                {
                    num2 = Convert.ToDouble(this.txtRecAmt.Text.ToString());
                }
                if (num2 > num)
                {
                    if (num2 > 0.0)
                    {
                        int num3;
                        if (this.DataGridView2.Rows.Count > 1)
                        {
                            this.blnGridChanged = false;
                            for (num3 = 1; num3 < (this.DataGridView2.Rows.Count - 1); num3++)
                            {
                                if ((this.DataGridView2[0, num3].Value.ToString() == "I") && ((this.DataGridView2[11, num3].Value != null) && (this.DataGridView2[11, num3].Value.ToString() != "")))
                                {
                                    this.DataGridView2[11, num3].Value = "0";
                                    this.DataGridView2[1, num3].Value = false;
                                }
                            }
                            // The flag is turned back on before rows 1 and 2 are written, so those
                            // two writes do fire the value-changed recalculation.
                            this.blnGridChanged = true;
                            this.DataGridView2[11, 1].Value = num.ToString();
                            this.DataGridView2[11, 2].Value = num.ToString();
                        }
                    }
                }
                else if (this.DataGridView2.Rows.Count > 1)
                {
                    this.DataGridView2[11, 1].Value = num.ToString();
                    this.DataGridView2[11, 2].Value = num.ToString();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Total GST is the sum of the CGST, SGST and IGST boxes, and net amount is taxable amount
        /// plus total GST, with blank boxes counted as 0. Example: 90 + 90 + 0 = 180 and taxable
        /// 1000 give net 1180. Non-numeric text makes double.Parse throw, and the catch block shows
        /// and logs the error.
        /// </summary>
        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double num = 0.0;
                double num2 = 0.0;
                double num3 = 0.0;
                double num4 = 0.0;
                double num5 = 0.0;
                double num6 = 0.0;
                if (this.txtcgstAmt.Text.ToString().Trim() != "")
                {
                    num = double.Parse(this.txtcgstAmt.Text.ToString());
                }
                if (this.txtsgstAmt.Text.ToString().Trim() != "")
                {
                    num2 = double.Parse(this.txtsgstAmt.Text.ToString());
                }
                if (this.txtigstAmt.Text.ToString().Trim() != "")
                {
                    num3 = double.Parse(this.txtigstAmt.Text.ToString());
                }
                num4 = (num + num2) + num3;
                this.txtTotalGST.Text = num4.ToString();
                if (this.txtTaxableAmt.Text.ToString().Trim() != "")
                {
                    num6 = double.Parse(this.txtTaxableAmt.Text.ToString());
                }
                num5 = num6 + num4;
                this.txtNetAmt.Text = num5.ToString();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Each of the three tax amount boxes passes its own field by ref to the shared
        /// KeyPressValidation routine.
        /// </summary>
        private void txtcgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.KeyPressValidation(ref this.txtcgstAmt, e);
        }

        private void txtsgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.KeyPressValidation(ref this.txtsgstAmt, e);
        }

        private void txtigstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.KeyPressValidation(ref this.txtigstAmt, e);
        }

        /// <summary>
        /// Suppresses the grid's error dialog only when the exception message matches one of these
        /// exact English texts and the cell's value is null. Every other error keeps its default
        /// ThrowException setting.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                if (this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
                {
                    e.ThrowException = false;
                }
            }
            else if ((e.Exception.Message == " is not a valid value for Boolean.") || (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type."))
            {
                if (this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
                {
                    e.ThrowException = false;
                }
            }
        }
    }
}

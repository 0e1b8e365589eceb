/*
 * Loads one saved agency invoice into this form: the header controls come from
 * Read_Invoice_AgencyNew, then Fillgv rebuilds dataGridView1 from the invoice's item lines, then
 * FillSetChargesAndTotal runs and the stored bill amount is shown as the total. Double-clicking a
 * grid row marked "I" in column 10 puts the form into edit mode for that line and calls
 * Fill_Trandata, which copies the row's cells back into the single-item entry controls.
 * ReversSetChargesPerc unpacks a comma-separated charge string into one grid row. The methods
 * share form state: ObjInvoice, SelectedOrderId, SaveFlag, Flag, GroupId, ItemId, UpdateSrNo,
 * Introw and blnGridChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ABM6_Item;
using ABM6_Invoice.Defination;
using ABM6_Invoice;
using Weldano;
using AmisysItem = Weldano.AmisysItem;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyOrderNew : Form
    {
        #region "Fillcontrols"
        /// <summary>
        /// Fills every header control from the invoice with this Id, in one pass. The assignments
        /// run in order inside one try block, so any failure, such as a null field hitting ToString
        /// or a bad date string, stops the remaining assignments and leaves the form partly filled
        /// before the error is shown and logged.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // The result goes into the form-level ObjInvoice, not a local, so the rest of the
                // form sees the loaded invoice.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_AgencyNew(Id, "IS");
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();

                // Only the party names and the second customer are null-checked; the customer,
                // supplier and agent names are converted directly, so a null there ends the load
                // in the catch block.
                if (ObjInvoice.PartyNameCustomer != null)
                {

                    this.alstCustParty.SelText = ObjInvoice.PartyNameCustomer.ToString();
                    // The id is turned into a string and parsed as Int32, so a value outside the
                    // int range throws OverflowException.
                    this.alstCustParty.SelId = Convert.ToInt32(ObjInvoice.PartyId__IM_CPartyId.ToString());
                }

                this.alstCustomer1.SelText = ObjInvoice.CustName.ToString();
                this.alstCustomer1.SelId = Convert.ToInt32(ObjInvoice.CustomerId__IM_CustId.ToString());

                if (ObjInvoice.PartyNameSupplier != null)
                {
                    this.alstSupplierParty.SelText = ObjInvoice.PartyNameSupplier.ToString();
                    this.alstSupplierParty.SelId = Convert.ToInt32(ObjInvoice.SuppPartyId__IM_SPartyId.ToString());
                }

                this.alstSupplier1.SelText = ObjInvoice.SuppName.ToString();
                this.alstSupplier1.SelId = Convert.ToInt32(ObjInvoice.SuppId__IM_SuppId.ToString());
                txtCustRefNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                // Dates are round-tripped through ToString and Convert.ToDateTime, so parsing
                // follows the current culture; a string that does not parse throws and stops the
                // load.
                dtpEntryDate.Value = Convert.ToDateTime(ObjInvoice.EntryDate__IM_EntryDate.ToString());
                dtpDeliverdate.Value = Convert.ToDateTime(ObjInvoice.DeliverDate__IM_DeliverDate.ToString());
                dtpInvoiceDate.Value = Convert.ToDateTime(ObjInvoice.Date__IM_Date.ToString());

                // order link start
                this.SelectedOrderId = ObjInvoice.OrderId__IM_OrderId;
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                dtpOrderDate.Value = Convert.ToDateTime(ObjInvoice.OrderDate__IM_OrderDate.ToString());

                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                dtpChallanDate.Value = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                dtpLrDate.Value = Convert.ToDateTime(ObjInvoice.LRDate__IM_LRDate.ToString());
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                this.cmbStation.Text = ObjInvoice.Remarks2__IM_Remarks2.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();

                if (ObjInvoice.Customer2Name != null)
                {
                    this.alstcust2.SelText = ObjInvoice.Customer2Name.ToString();
                    this.alstcust2.SelId = Convert.ToInt32(ObjInvoice.Customer2Id__IM_Cust2Id.ToString());
                }

                this.cmbTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                // Selecting from 0 to the text length highlights the whole transport name just
                // placed in the combo.
                this.cmbTransport.Select(0, cmbTransport.Text.Length);

                txtbaleno.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtDisc.Text = ObjInvoice.DiscPer__IM_DiscPer.ToString();
                txtSdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtEdays.Text = ObjInvoice.NetPymtDays__IM_NetPymtDays.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1.ToString();
                txtRemarks2.Text = ObjInvoice.Note1__IM_Note1.ToString();
                txtRemarks3.Text = ObjInvoice.Note2__IM_Note2.ToString();
                txtParty.Text = ObjInvoice.Remarks3__IM_Remarks3.ToString();
                // This value is assigned without ToString, so a null gives an empty text box
                // instead of an exception.
                txtOrderChangeRemarks.Text = ObjInvoice.Rno__IM_RNo;
                txtBank.Text = ObjInvoice.Note3__IM_Note3.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtfrom.Text = ObjInvoice.From__IM_From.ToString();

                #region "After Comboboxfill"

                // Matches the stored Paid text against the combo's items, which must already be
                // filled and must all be AmisysItem, or the cast throws. The loop does not stop at
                // a match; if nothing matches, cmbTypeDis keeps its current text.
                int j = 0;
                for (j = 0; j < cmbTypeDis.Items.Count; j++)
                {
                    Weldano.AmisysItem Rel = new AmisysItem();
                    Rel = (Weldano.AmisysItem)cmbTypeDis.Items[j];
                    if (Rel.Text == ObjInvoice.Paid__IM_Paid)
                    {
                        this.cmbTypeDis.Text = Rel.Text;
                    }
                }
                #endregion
                txtCommPer.Text = ObjInvoice.CommPer__IM_CommPer.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();

                this.SelectedOrderId = ObjInvoice.OrderId__IM_OrderId;

                this.alstAgent.SelText = ObjInvoice.AgentName.ToString();
                this.alstAgent.SelId = Convert.ToInt32(ObjInvoice.AgentId__IM_AgentId.ToString());

                // Order matters: the grid is rebuilt first, then charges and totals are set, and
                // txtTotal is then overwritten with the stored BillAmt. Whatever total the earlier
                // steps displayed is replaced by the saved bill amount.
                Fillgv(Id);
                FillSetChargesAndTotal();
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the item rows of dataGridView1 for the invoice Id. blnGridChanged is false for
        /// the whole fill and becomes true only after the final recalculation, so an exception
        /// part-way leaves it false.
        /// </summary>
        public void Fillgv(Int64 Id)
        {
            try
            {
                blnGridChanged = false;
                // Columns are set up before any rows are inserted, because the loop writes to
                // fixed column indexes up to 37.
                AddColumns();

                int icmbValue = 0;
                int cmbgrpvalue = 0;
                ItemGroup CtnGrp = new ItemGroup();
                ABM6_Item.Item CtnItem = new ABM6_Item.Item();

                List<InvoiceTransaction> lstInvent = new List<InvoiceTransaction>();
                // Loads the invoice's item lines. An empty list adds no rows, but the
                // recalculation and the blnGridChanged reset below still run.
                lstInvent = Program.ObjInvoiceDL.ReadInvoiceItem(Id, 0);

                blnGridChanged = false;
                for (int i = 0; i < lstInvent.Count; i++)
                {
                    // Rows go in starting at index 1, so item i lands at grid row i + 1 (the first
                    // item at 1, the second at 2). Inserting at index 1 needs at least one row
                    // already in the grid. Column 0 holds the 1-based serial number.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    #region Item Combo Fill

                    // Each line costs two lookups, ReadItem and then ReadGrpItem, to get the
                    // item's group number and group name.
                    icmbValue = Convert.ToInt32(lstInvent[i].ItemId__IT_ItemId.ToString());
                    CtnItem = Program.ObjItemDL.ReadItem(icmbValue);

                    cmbgrpvalue = Convert.ToInt32(CtnItem.GroupNo__IM_GrpNo.ToString());
                    CtnGrp = Program.ObjItemDL.ReadGrpItem(cmbgrpvalue);
                    // Columns 1 to 3 hold the invoice Id, the group number and the group name;
                    // Fill_Trandata later reads the group from columns 2 and 3.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = cmbgrpvalue;
                    dataGridView1[3, i + 1].Value = CtnGrp.Name__IM_ItemName;
                    #endregion

                    dataGridView1[4, i + 1].Value = lstInvent[i].ItemId__IT_ItemId.ToString();

                    dataGridView1[5, i + 1].Value = lstInvent[i].ItemName.ToString();

                    dataGridView1[6, i + 1].Value = lstInvent[i].UnitId__IT_UnitId.ToString();


                    // The "I" in column 10 marks an item row; the double-click handler acts only
                    // on rows carrying this mark.
                    dataGridView1[10, i + 1].Value = "I";

                    // The double-click handler parses column 11 with int.Parse into UpdateSrNo, so
                    // this flag must be integer text for the row to be editable.
                    dataGridView1[11, i + 1].Value = lstInvent[i].Flag__IT_Flag.ToString();

                    dataGridView1[12, i + 1].Value = lstInvent[i].Desc2__IT_Desc2;

                    dataGridView1[13, i + 1].Value = lstInvent[i].Extra4__IT_Extra4;

                    dataGridView1[27, i + 1].Value = lstInvent[i].Desc1__IT_Desc1;

                    dataGridView1[25, i + 1].Value = lstInvent[i].Desc3__IT_Desc3;

                    dataGridView1[26, i + 1].Value = lstInvent[i].Desc4__IT_Desc4;

                    // Numeric columns are stored as double via a string round-trip, so a value
                    // whose text does not parse throws and aborts the rest of the fill.
                    dataGridView1[30, i + 1].Value = Convert.ToDouble(lstInvent[i].Cut__IT_Cut.ToString());

                    dataGridView1[32, i + 1].Value = Convert.ToDouble(lstInvent[i].StockQty__IT_StockQty.ToString());


                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstInvent[i].InvQty__IT_InvQty.ToString());


                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstInvent[i].Pcs__IT_Pcs.ToString());


                    { dataGridView1[29, i + 1].Value = Convert.ToDouble(lstInvent[i].Mtrs__IT_Mtrs.ToString()); }

                    // Item rows get "P" in column 31, the same column where ReversSetChargesPerc
                    // writes a charge name.
                    dataGridView1[31, i + 1].Value = "P";

                    dataGridView1[34, i + 1].Value = lstInvent[i].Rate__IT_Rate.ToString();


                    dataGridView1[35, i + 1].Value = lstInvent[i].SubTotal__IT_SubTotal.ToString();


                    // Only the exact text "T" ticks the manual-clear cell; any other value,
                    // including lower-case "t", leaves it unticked.
                    if (lstInvent[i].ManualClear__IT_ManualCLeared.ToString() == "T")
                        dataGridView1[37, i + 1].Value = true;
                    else
                        dataGridView1[37, i + 1].Value = false;

                    // Reads the last grid row (index Count - 1) on each pass, so after the loop
                    // txtP and txtTotal hold that row's pieces and subtotal. A null in either cell
                    // throws.
                    int rowindex1 = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, rowindex1 - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rowindex1 - 1].Value.ToString();


                }

                // The grid-wide recalculation runs once, after all rows are in and while
                // blnGridChanged is still false.
                AmiGridView.InvoiceGridCalculateForBRIBERIO(ref dataGridView1);
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "dataGridView1_DoubleClick"
        /// <summary>
        /// Double-click puts the clicked row into edit. The button text changes to "Edit" before
        /// the row type is checked, so it changes even for rows not marked "I". A null in column
        /// 10, or no current row, throws into the catch.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
                DataGridViewRow rw = new DataGridViewRow();
                rw = dataGridView1.CurrentRow;
                Introw = rw.Index;
                if (dataGridView1[10, Introw].Value.ToString() == "I")
                {

                    // A form still in "New" mode stays "New" and takes GroupId from column 2.
                    // Otherwise it switches to "Edit" and GroupId takes the row index. Both
                    // branches set Flag to "E" and UpdateSrNo from column 11.
                    if (this.SaveFlag == "New")
                    {
                        this.GroupId = Convert.ToInt64(dataGridView1[2, rw.Index].Value.ToString());
                        this.ItemId = Convert.ToInt64(dataGridView1[4, rw.Index].Value.ToString());
                        this.UpdateSrNo = int.Parse(dataGridView1[11, rw.Index].Value.ToString());
                        this.SaveFlag = "New";
                        this.Flag = "E";
                        Fill_Trandata(ItemId, GroupId);
                        // The first cell of the row is selected only if giving the grid focus
                        // succeeds.
                        dataGridView1[0, rw.Index].Selected = dataGridView1.Focus();

                    }
                    else
                    {
                        this.GroupId = rw.Index;
                        this.ItemId = Convert.ToInt64(dataGridView1[4, rw.Index].Value.ToString());
                        this.UpdateSrNo = int.Parse(dataGridView1[11, rw.Index].Value.ToString());
                        this.SaveFlag = "Edit";
                        this.Flag = "E";
                        Fill_Trandata(ItemId, GroupId);
                        dataGridView1[0, rw.Index].Selected = dataGridView1.Focus();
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
        /// Copies the current grid row into the item entry controls. The two branches do the same
        /// work, and all values come from dataGridView1.CurrentRow rather than from the parameters;
        /// GrpId is overwritten from column 2.
        /// </summary>
        public void Fill_Trandata(Int64 ItemId, Int64 GrpId)
        {
            try
            {
                if (this.SaveFlag == "New")
                {
                    ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                    DataGridViewRow rw = new DataGridViewRow();
                    rw = dataGridView1.CurrentRow;
                    int Index = rw.Index;

                    // Columns 2 and 4 are parsed with int.Parse, so they must hold integer text;
                    // the group combo receives the name from column 3 as text.
                    GrpId = int.Parse(dataGridView1[2, rw.Index].Value.ToString());
                    string Dgrp = dataGridView1[3, rw.Index].Value.ToString();
                    this.cmbGroup.Text = Dgrp.ToString();

                    int matId = int.Parse(dataGridView1[4, rw.Index].Value.ToString());
                    string itemname = dataGridView1[5, rw.Index].Value.ToString();
                    this.alstItem.SelText = itemname.ToString();
                    this.alstItem.SelId = matId;

                    // The unit lookup is skipped when column 6 is empty. Otherwise the first combo
                    // item whose Value equals the unit id is matched; with no match, cmbUnit keeps
                    // its previous text.
                    if (dataGridView1[6, rw.Index].Value != null && dataGridView1[6, rw.Index].Value.ToString() != "")
                    {
                        int iunit = int.Parse(dataGridView1[6, rw.Index].Value.ToString());
                        int icount = 0;
                        for (icount = 0; icount < this.cmbUnit.Items.Count; icount++)
                        {
                            Weldano.AmisysItem Rel = new AmisysItem();
                            Rel = (Weldano.AmisysItem)cmbUnit.Items[icount];
                            if (Rel.Value == iunit)
                            {
                                cmbUnit.Text = Rel.Text;
                            }
                        }
                    }



                    // Quantity comes from column 32 (stock quantity) and rate from column 34.
                    // Neither has a null check, so both cells must be filled.
                    txtQty.Text = dataGridView1[32, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();

                    if (dataGridView1[27, dataGridView1.CurrentRow.Index].Value == null)
                    { txtItemBale.Text = ""; }
                    else
                    { txtItemBale.Text = dataGridView1[27, dataGridView1.CurrentRow.Index].Value.ToString(); }

                    if (dataGridView1[25, dataGridView1.CurrentRow.Index].Value == null)
                    { txtSize.Text = ""; }
                    else
                    { txtSize.Text = dataGridView1[25, dataGridView1.CurrentRow.Index].Value.ToString(); }

                    // Unlike the remark, size and bale columns, which clear their text boxes when
                    // null, a null in column 30 or 26 leaves txtBales or txtbaleno unchanged.
                    // txtbaleno is the same box the header bale number was loaded into, so editing
                    // a row with column 26 filled replaces it.
                    if (dataGridView1[30, dataGridView1.CurrentRow.Index].Value != null)
                        txtBales.Text = dataGridView1[30, dataGridView1.CurrentRow.Index].Value.ToString();

                    if (dataGridView1[26, dataGridView1.CurrentRow.Index].Value != null)
                        txtbaleno.Text = dataGridView1[26, dataGridView1.CurrentRow.Index].Value.ToString();

                    if (dataGridView1[12, dataGridView1.CurrentRow.Index].Value == null)
                        txtItemRemarks.Text = "";
                    else
                        txtItemRemarks.Text = dataGridView1[12, dataGridView1.CurrentRow.Index].Value.ToString();

                    if (dataGridView1[13, dataGridView1.CurrentRow.Index].Value == null)
                        txtItemRemarks2.Text = "";
                    else
                        txtItemRemarks2.Text = dataGridView1[13, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                    DataGridViewRow rw = new DataGridViewRow();
                    rw = dataGridView1.CurrentRow;
                    int Index = rw.Index;

                    GrpId = int.Parse(dataGridView1[2, rw.Index].Value.ToString());
                    string Dgrp = dataGridView1[3, rw.Index].Value.ToString();
                    this.cmbGroup.Text = Dgrp.ToString();

                    int matId = int.Parse(dataGridView1[4, rw.Index].Value.ToString());
                    string itemname = dataGridView1[5, rw.Index].Value.ToString();
                    this.alstItem.SelText = itemname.ToString();
                    this.alstItem.SelId = matId;

                    // Same unit lookup as the "New" branch: skipped when column 6 is empty, first
                    // match taken, otherwise cmbUnit left unchanged.
                    if (dataGridView1[6, rw.Index].Value != null && dataGridView1[6, rw.Index].Value.ToString() != "")
                    {
                        int iunit = int.Parse(dataGridView1[6, rw.Index].Value.ToString());
                        int icount = 0;
                        for (icount = 0; icount < this.cmbUnit.Items.Count; icount++)
                        {
                            Weldano.AmisysItem Rel = new AmisysItem();
                            Rel = (Weldano.AmisysItem)cmbUnit.Items[icount];
                            if (Rel.Value == iunit)
                            {
                                cmbUnit.Text = Rel.Text;
                            }
                        }
                    }


                    txtQty.Text = dataGridView1[32, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();

                    if (dataGridView1[27, dataGridView1.CurrentRow.Index].Value == null)
                    { txtItemBale.Text = ""; }
                    else
                    { txtItemBale.Text = dataGridView1[27, dataGridView1.CurrentRow.Index].Value.ToString(); }

                    if (dataGridView1[25, dataGridView1.CurrentRow.Index].Value == null)
                    { txtSize.Text = ""; }
                    else
                    { txtSize.Text = dataGridView1[25, dataGridView1.CurrentRow.Index].Value.ToString(); }

                    // As in the other branch, nulls in columns 30 and 26 leave the previous box
                    // contents in place.
                    if (dataGridView1[30, dataGridView1.CurrentRow.Index].Value != null)
                        txtBales.Text = dataGridView1[30, dataGridView1.CurrentRow.Index].Value.ToString();

                    if (dataGridView1[26, dataGridView1.CurrentRow.Index].Value != null)
                        txtbaleno.Text = dataGridView1[26, dataGridView1.CurrentRow.Index].Value.ToString();

                    if (dataGridView1[12, dataGridView1.CurrentRow.Index].Value == null)
                        txtItemRemarks.Text = "";
                    else
                    {
                        txtItemRemarks.Text = dataGridView1[12, dataGridView1.CurrentRow.Index].Value.ToString();

                    }
                    if (dataGridView1[13, dataGridView1.CurrentRow.Index].Value == null)
                        txtItemRemarks2.Text = "";
                    else
                    {
                        txtItemRemarks2.Text = dataGridView1[13, dataGridView1.CurrentRow.Index].Value.ToString();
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
        /// Unpacks a charge string of the form name,value,rate,strRate,mult into row intRow. For
        /// "Freight,2.5,10,3,#", name becomes "Freight" and the remainder "2.5,10,3,#"; value
        /// becomes 2.5 and the remainder "10,3,#"; rate becomes "10" and the remainder "3,#";
        /// strRate becomes "3"; mult becomes "#". An empty string returns without touching the
        /// grid.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string chgPerc = "";
                chgPerc = strPerc;
                if (chgPerc == "")
                {
                    return;
                }
                // Each step cuts the text before the next comma, then keeps what follows it. With
                // fewer than four commas IndexOf returns -1, Substring throws
                // ArgumentOutOfRangeException, and no grid cell is written, because every write
                // comes after parsing.
                string chgName = chgPerc.Substring(0, chgPerc.IndexOf(','));
                chgPerc = chgPerc.Substring(chgPerc.IndexOf(',') + 1, chgPerc.Length - chgName.Length - 1);

                string strVal = chgPerc.Substring(0, chgPerc.IndexOf(','));
                chgPerc = chgPerc.Substring(chgPerc.IndexOf(',') + 1, chgPerc.Length - strVal.Length - 1);
                double chgVal = Convert.ToDouble(strVal);

                string chgRate = chgPerc.Substring(0, chgPerc.IndexOf(','));
                chgPerc = chgPerc.Substring(chgPerc.IndexOf(',') + 1, chgPerc.Length - chgRate.Length - 1);
                string strRate = chgPerc.Substring(0, chgPerc.IndexOf(','));
                chgPerc = chgPerc.Substring(chgPerc.IndexOf(',') + 1, chgPerc.Length - strRate.Length - 1);
                // mult is everything after the fourth comma, so it may itself contain commas.
                string mult = chgPerc;

                // Column 31 receives the charge name, column 5 the value, column 2 the strRate
                // field, and column 34 the rate.
                dataGridView1[31, intRow].Value = chgName;
                dataGridView1[5, intRow].Value = chgVal.ToString();
                dataGridView1[34, intRow].Value = chgRate;
                dataGridView1[2, intRow].Value = strRate;
                // "#" means no suffix: column 34 shows the plain rate. Any other mult is appended,
                // so rate "10" with mult "%" gives "10%".
                if (mult == "#")
                {
                    dataGridView1[34, intRow].Value = chgRate;
                }
                else
                {
                    dataGridView1[34, intRow].Value = chgRate + mult;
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

    }
}

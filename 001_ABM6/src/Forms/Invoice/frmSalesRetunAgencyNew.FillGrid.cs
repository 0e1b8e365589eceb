/*
 * Loads a saved sales-return invoice into this form and moves item rows between the item grid and
 * the entry controls. Fill_ControlsWithData reads the invoice header into the party, date and text
 * controls, then calls Fillgv, which fills dataGridView1 with item rows and DataGridView2 with
 * pending references. The shared flag blnGridChanged is cleared while grids are filled by code, so
 * dataGridView1_CurrentCellChanged does not recalculate mid-fill; it is set back to true once
 * filling ends. Double-clicking an item row, or calling Fill_Trandata, copies that row back into
 * the item entry controls, and ReversSetChargesPerc writes a comma-separated string into a grid
 * row.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using ABM6_Invoice.Defination;
using Microsoft.VisualBasic;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesRetunAgencyNew : System.Windows.Forms.Form
    {
        #region "** User Functions **"

        /// <summary>
        /// Recalculates the item grid with mode "F" and shows the last row's column 35 as the
        /// total, but only while blnGridChanged is true. With no rows the index is -1, so the
        /// lookup throws and the catch block shows and logs the error.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int intRow = dataGridView1.Rows.Count;

                    txtTotal.Text = dataGridView1[35, intRow - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                // Every handler in this file builds the message the same way (form name, method
                // name, message, source), shows it and writes it to the exception log. Controls
                // filled before the exception keep their new values.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the whole form from the invoice with the given Id, header first and then both
        /// grids through Fillgv. Header fields are copied without null checks, except the two party
        /// names.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {

                // Reads the invoice with the "IC" code. The result is kept in the ObjInvoice
                // field, where later code in the form can reach it.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_AgencyNew(Id, "IC");


                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();

                // The customer party is set only when a party name is present; otherwise
                // alstCustParty keeps whatever it held before.
                if (ObjInvoice.PartyNameCustomer != null)
                {
                    this.alstCustParty.SelId = Convert.ToInt32(ObjInvoice.PartyId__IM_CPartyId.ToString());
                    this.alstCustParty.SelText = ObjInvoice.PartyNameCustomer.ToString();
                }

                txtprifix.Text = ObjInvoice.Prefix__IM_Prefix;

                alstCustomer1.SelText = ObjInvoice.CustName.ToString();
                alstCustomer1.SelId = Convert.ToInt32(ObjInvoice.CustomerId__IM_CustId.ToString());

                if (ObjInvoice.PartyNameSupplier != null)
                {
                    alstSupplierParty.SelText = ObjInvoice.PartyNameSupplier.ToString();
                    alstSupplierParty.SelId = Convert.ToInt32(ObjInvoice.SuppPartyId__IM_SPartyId.ToString());
                }

                this.alstSupplier1.SelText = ObjInvoice.SuppName.ToString();
                this.alstSupplier1.SelId = Convert.ToInt32(ObjInvoice.SuppId__IM_SuppId.ToString());
                this.alstAgent.SelText = ObjInvoice.AgentName.ToString();
                this.alstAgent.SelId = Convert.ToInt32(ObjInvoice.AgentId__IM_AgentId.ToString());
                txtCustRefNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                this.dtpEntryDate.Value = Convert.ToDateTime(ObjInvoice.EntryDate__IM_EntryDate.ToString());
                this.txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                this.dtpInvoiceDate.Value = Convert.ToDateTime(ObjInvoice.Date__IM_Date.ToString());
                this.txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                this.dtpOrderDate.Value = Convert.ToDateTime(ObjInvoice.OrderDate__IM_OrderDate.ToString());
                this.txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                this.dtpChallanDate.Value = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                this.txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                this.dtpLrDate.Value = Convert.ToDateTime(ObjInvoice.LRDate__IM_LRDate.ToString());
                this.cmbStation.Text = ObjInvoice.Remarks2__IM_Remarks2.ToString();
                this.txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                this.cmbTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                // Selecting from 0 to the text length highlights the whole transport name in the
                // combo.
                this.cmbTransport.Select(0, cmbTransport.Text.Length);
                this.txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                this.txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                this.txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                this.txtfrom.Text = ObjInvoice.From__IM_From.ToString();
                this.txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1.ToString();

                this.txtCommPer.Text = ObjInvoice.CommPer__IM_CommPer.ToString();
                this.txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();

                // Fillgv sets blnGridChanged back to true when it ends, so it is cleared again
                // here before FillSetChargesAndTotal runs.
                Fillgv(Id);

                blnGridChanged = false;
                FillSetChargesAndTotal();
                // The bill amount stored with the invoice overwrites the total that Fillgv
                // calculated from the grid.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                Weldano.AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                // Recalculation on cell changes is switched back on only after both grids and the
                // total are in place.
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
        /// Fills dataGridView1 with the invoice's item rows, then fills DataGridView2 with the
        /// pending references for the selected supplier and customer. It runs two lookups per item,
        /// one for the item and one for its group.
        /// </summary>
        public void Fillgv(Int64 Id)
        {
            try
            {
                Int32 intGrpId, intItmId;
                ABM6_Item.ItemGroup objGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                List<InvoiceTransaction> objinvoice = new List<InvoiceTransaction>();
                objinvoice = Program.ObjInvoiceDL.ReadInvoiceItem(Id, 0);
                // Cleared so that inserting rows and writing cells does not trigger the
                // recalculation in dataGridView1_CurrentCellChanged.
                blnGridChanged = false;
                for (int i = 0; i < objinvoice.Count; i++)
                {
                    // Rows go in at i + 1, so row 0 is never touched. For three items, rows 1, 2
                    // and 3 get serial numbers 1, 2 and 3 in column 0.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;

                    intItmId = Convert.ToInt32(objinvoice[i].ItemId__IT_ItemId.ToString());
                    ObjItem = Program.ObjItemDL.ReadItem(intItmId);

                    intGrpId = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                    objGroup = Program.ObjItemDL.ReadGrpItem(intGrpId);

                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = intGrpId;
                    dataGridView1[3, i + 1].Value = objGroup.Name__IM_ItemName;
                    dataGridView1[4, i + 1].Value = objinvoice[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = objinvoice[i].ItemName.ToString();
                    // "I" in column 10 marks an item row; Fill_Controls_From_GridView acts only on
                    // rows carrying this marker.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[12, i + 1].Value = objinvoice[i].Desc2__IT_Desc2;
                    dataGridView1[27, i + 1].Value = objinvoice[i].Desc3__IT_Desc3;

                    dataGridView1[31, i + 1].Value = objinvoice[i].RateType__IT_RateType.ToString();
                    dataGridView1[32, i + 1].Value = Convert.ToDouble(objinvoice[i].StockQty__IT_StockQty.ToString());
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(objinvoice[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(objinvoice[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(objinvoice[i].Mtrs__IT_Mtrs.ToString());

                    dataGridView1[34, i + 1].Value = objinvoice[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = objinvoice[i].SubTotal__IT_SubTotal.ToString();
                    // This reads whatever row is last in the grid at this point, which is not
                    // always the row just inserted; the value is replaced after the loop.
                    int intRow = dataGridView1.Rows.Count;
                    txtTotal.Text = dataGridView1[35, intRow - 1].Value.ToString();
                }
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                // The total is taken from the last row only when at least one item was loaded,
                // which avoids a -1 index on an empty grid.
                if (objinvoice.Count > 0) txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();

                ABM6_reference.referenceM y = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                List<ABM6_reference.referenceM> ar = new List<ABM6_reference.referenceM>();
                // Uses the supplier and customer ids already set by Fill_ControlsWithData, so
                // those controls must be filled before this call.
                ar = y.Read_Pending_references_EditAgencyPYMTSVT(alstSupplier1.SelId.ToString(), alstCustomer1.SelId.ToString(), "I", "SR", Id, 0);
                Int32 intCount = ar.Count;

                Set_DataGridView();

                blnGridChanged = false;
                // Row 1, column 11 of DataGridView2 gets the invoice total, or 0 when the text box
                // is empty. Non-numeric text makes Double.Parse throw, which ends in the catch
                // block.
                if (txtTotal.Text.Length > 0) DataGridView2[11, 1].Value = Double.Parse(txtTotal.Text); else DataGridView2[11, 1].Value = 0;
                for (int i = 0; i < intCount; i++)
                {
                    Int32 j;
                    // Each reference is inserted before the current last row, so that row stays at
                    // the bottom. With 3 rows, the first reference goes in at index 2 and the old
                    // row 2 moves to index 3.
                    int rowNum = DataGridView2.Rows.Count - 1;
                    DataGridView2.Rows.Insert(rowNum, 1);

                    DataGridView2[0, rowNum].Value = "I";
                    DataGridViewCheckBoxCell oCell = new DataGridViewCheckBoxCell();
                    // Column 1 is replaced with a new checkbox cell for each inserted row, and it
                    // starts unchecked.
                    DataGridView2.Rows[rowNum].Cells[1] = oCell;

                    DataGridView2[1, rowNum].Value = false;

                    DataGridView2[2, rowNum].Value = ar[i].Id__R_Id;
                    DataGridView2[3, rowNum].Value = ar[i].Type__R_Type;
                    DataGridView2[4, rowNum].Value = ar[i].No__R_No;
                    DataGridView2[5, rowNum].Value = "";
                    DataGridView2[6, rowNum].Value = ar[i].Date__R_Date.ToShortDateString();
                    DataGridView2[7, rowNum].Value = "";
                    DataGridView2[8, rowNum].Value = ar[i].Amount__R_Amt;
                    DataGridView2[9, rowNum].Value = ar[i].TotalAmountRcvd;
                    DataGridView2[10, rowNum].Value = ar[i].AmountPending;

                    // Pink marks rows that hold a pending reference.
                    DataGridView2.Rows[rowNum].DefaultCellStyle.BackColor = Color.Pink;
                    // Row 0 of DataGridView2, columns 11 to 18, holds account ids. Each detail
                    // amount goes into the column whose row-0 id matches its account id. Only a
                    // match in column 11 also ticks the checkbox. Details that match none of these
                    // columns are ignored, and the first matching column wins.
                    for (j = 0; j < ar[i].ItemDetail.Count; j++)
                    {
                        if (ar[i].ItemDetail[j].AccId__R_AccId.ToString() == DataGridView2[11, 0].Value.ToString())
                        {
                            DataGridView2[1, rowNum].Value = true;
                            DataGridView2[11, rowNum].Value = ar[i].ItemDetail[j].Amt__R_Amt;
                        }
                        else if (ar[i].ItemDetail[j].AccId__R_AccId.ToString() == DataGridView2[12, 0].Value.ToString())
                        {
                            DataGridView2[12, rowNum].Value = ar[i].ItemDetail[j].Amt__R_Amt;
                        }
                        else if (ar[i].ItemDetail[j].AccId__R_AccId.ToString() == DataGridView2[13, 0].Value.ToString())
                        {
                            DataGridView2[13, rowNum].Value = ar[i].ItemDetail[j].Amt__R_Amt;
                        }
                        else if (ar[i].ItemDetail[j].AccId__R_AccId.ToString() == DataGridView2[14, 0].Value.ToString())
                        {
                            DataGridView2[14, rowNum].Value = ar[i].ItemDetail[j].Amt__R_Amt;
                        }
                        else if (ar[i].ItemDetail[j].AccId__R_AccId.ToString() == DataGridView2[15, 0].Value.ToString())
                        {
                            DataGridView2[15, rowNum].Value = ar[i].ItemDetail[j].Amt__R_Amt;
                        }
                        else if (ar[i].ItemDetail[j].AccId__R_AccId.ToString() == DataGridView2[16, 0].Value.ToString())
                        {
                            DataGridView2[16, rowNum].Value = ar[i].ItemDetail[j].Amt__R_Amt;
                        }

                        else if (ar[i].ItemDetail[j].AccId__R_AccId.ToString() == DataGridView2[17, 0].Value.ToString())
                        {
                            DataGridView2[17, rowNum].Value = ar[i].ItemDetail[j].Amt__R_Amt;
                        }
                        else if (ar[i].ItemDetail[j].AccId__R_AccId.ToString() == DataGridView2[18, 0].Value.ToString())
                        {
                            DataGridView2[18, rowNum].Value = ar[i].ItemDetail[j].Amt__R_Amt;
                        }

                    }
                }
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
        /// Sets the add button's caption to "Edit" before filling the controls, even if the clicked
        /// row is not an item row and nothing else changes.
        /// </summary>
        private void dataGridView1_DoubleClick(System.Object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Copies the current item row of dataGridView1 into the entry controls and sets Flag to
        /// "E". It does nothing unless column 10 holds "I".
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;

                //*** Item Details *************
                if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                    {
                        // Introw and GvId keep the grid index and serial number of the row being
                        // edited, for use elsewhere in the form.
                        Introw = dr.Index;

                        GvId = System.Convert.ToInt64(dataGridView1[0, dr.Index].Value.ToString());
                        GrpId = Int32.Parse(dataGridView1[2, dr.Index].Value.ToString());

                        string strGrpName = dataGridView1[3, dr.Index].Value.ToString();
                        cmbGroup.Text = strGrpName.ToString();

                        Int32 intItemId = Int32.Parse(dataGridView1[4, dr.Index].Value.ToString());
                        string strItemName = dataGridView1[5, dr.Index].Value.ToString();
                        alstItem.SelText = strItemName.ToString();
                        alstItem.SelId = intItemId;

                        // Column 27 is copied only when it holds text; otherwise txtChartNo keeps
                        // its previous value.
                        if (dataGridView1[27, dr.Index].Value != null && dataGridView1[27, dr.Index].Value.ToString() != "")
                        {
                            txtChartNo.Text = dataGridView1[27, dr.Index].Value.ToString();
                        }


                        if (dataGridView1[12, dataGridView1.CurrentRow.Index].Value == null)
                        {
                            txtItemRemarks.Text = "";
                        }
                        else
                        {
                            txtItemRemarks.Text = dataGridView1[12, dataGridView1.CurrentRow.Index].Value.ToString();
                        }

                        // "P" in column 31 shows PCS; any other value, including an empty string,
                        // shows MTRS. Columns 28, 29, 31 and 34 are read without null checks, so
                        // those cells must be filled.
                        if (dataGridView1[31, dr.Index].Value.ToString() == "P")
                        {
                            cmbPCSMtrs.Text = "PCS";
                        }
                        else
                        {
                            cmbPCSMtrs.Text = "MTRS";
                        }

                        // Column 28 (pieces) goes to txtQty here, whereas Fill_Trandata takes
                        // quantity from column 32.
                        txtQty.Text = dataGridView1[28, dr.Index].Value.ToString();
                        txtMtrs.Text = dataGridView1[29, dr.Index].Value.ToString();

                        txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();

                        Flag = "E";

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
        /// Copies the current row of dataGridView1 into the group, item, quantity, rate and remarks
        /// controls. Both SaveFlag branches read the same columns into the same controls. Columns
        /// 0, 2, 3, 4, 5, 32 and 34 are read without null checks, so any of them being empty ends
        /// in the catch block.
        /// </summary>
        public void Fill_Trandata(Int64 Id, Int64 ItemId, Int64 GrpId)
        {
            try
            {

                if (SaveFlag == "New")
                {

                    ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();

                    DataGridViewRow dr = new DataGridViewRow();
                    dr = dataGridView1.CurrentRow;

                    //*** Item Details *************
                    int IntIndex = dr.Index;

                    GvId = System.Convert.ToInt64(dataGridView1[0, dr.Index].Value.ToString());

                    GrpId = Int32.Parse(dataGridView1[2, dr.Index].Value.ToString());

                    string strGrpName = dataGridView1[3, dr.Index].Value.ToString();
                    cmbGroup.Text = strGrpName.ToString();


                    Int32 intItemId = Int32.Parse(dataGridView1[4, dr.Index].Value.ToString());
                    string strItemName = dataGridView1[5, dr.Index].Value.ToString();
                    alstItem.SelText = strItemName.ToString();
                    alstItem.SelId = intItemId;

                    // Quantity comes from column 32, which Fillgv fills from the stock quantity.
                    txtQty.Text = dataGridView1[32, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();


                    if (dataGridView1[12, dataGridView1.CurrentRow.Index].Value == null)
                    {
                        txtItemRemarks.Text = "";
                    }
                    else
                    {
                        txtItemRemarks.Text = dataGridView1[12, dataGridView1.CurrentRow.Index].Value.ToString();
                    }
                }
                else
                {
                    ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();

                    DataGridViewRow dr = new DataGridViewRow();
                    dr = dataGridView1.CurrentRow;

                    //*** Item Details *************
                    int IntIndex = dr.Index;

                    GvId = System.Convert.ToInt64(dataGridView1[0, dr.Index].Value.ToString());

                    GrpId = Int32.Parse(dataGridView1[2, dr.Index].Value.ToString());

                    string strGrpName = dataGridView1[3, dr.Index].Value.ToString();
                    cmbGroup.Text = strGrpName.ToString();


                    Int32 intItemId = Int32.Parse(dataGridView1[4, dr.Index].Value.ToString());
                    string strItemName = dataGridView1[5, dr.Index].Value.ToString();
                    alstItem.SelText = strItemName.ToString();
                    alstItem.SelId = intItemId;

                    txtQty.Text = dataGridView1[32, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();

                    if (dataGridView1[12, dataGridView1.CurrentRow.Index].Value == null)
                    {
                        txtItemRemarks.Text = "";
                    }
                    else
                    {
                        txtItemRemarks.Text = dataGridView1[12, dataGridView1.CurrentRow.Index].Value.ToString();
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
        /// Splits strPerc into five comma-separated parts and writes them into row intRow of
        /// dataGridView1. The parts go to columns 31, 5, 34 and 2, and column 34 is then rewritten
        /// as the third part joined with the fifth. An empty string does nothing. The method has no
        /// try block, so its exceptions reach the caller.
        /// </summary>
        private void ReversSetChargesPerc(Int32 intRow, string strPerc)
        {
            if (strPerc != "")
            {
                string strLocalPer = "";
                strLocalPer = strPerc;
                // Each step takes the text before the first comma, then keeps the rest after that
                // comma. For "P,2.5,abc,X,#", the remainder becomes "2.5,abc,X,#" (length 13 - 1 -
                // 1 = 11). Fewer than four commas make IndexOf return -1, and Substring then
                // throws.
                string strPPCS = strLocalPer.Substring(0, strLocalPer.IndexOf(","));
                strLocalPer = strLocalPer.Substring(strLocalPer.IndexOf(",") + 1, strLocalPer.Length - strPPCS.Length - 1);
                string strPParty = strLocalPer.Substring(0, strLocalPer.IndexOf(","));
                strLocalPer = strLocalPer.Substring(strLocalPer.IndexOf(",") + 1, strLocalPer.Length - strPParty.Length - 1);
                // The second part must parse as a number. Column 5 later gets the parsed value as
                // text, so "2.50" is stored as "2.5".
                double dblPParty = Convert.ToDouble(strPParty);
                string strPDesc = strLocalPer.Substring(0, strLocalPer.IndexOf(","));
                strLocalPer = strLocalPer.Substring(strLocalPer.IndexOf(",") + 1, strLocalPer.Length - strPDesc.Length - 1);
                string strPUnProsType = strLocalPer.Substring(0, strLocalPer.IndexOf(","));
                strLocalPer = strLocalPer.Substring(strLocalPer.IndexOf(",") + 1, strLocalPer.Length - strPUnProsType.Length - 1);
                // Everything after the fourth comma, including any further commas, becomes the
                // last part.
                string strPrate = strLocalPer;

                dataGridView1[31, intRow].Value = strPPCS;
                dataGridView1[5, intRow].Value = dblPParty.ToString();
                dataGridView1[34, intRow].Value = strPDesc;
                dataGridView1[2, intRow].Value = strPUnProsType;
                // "#" as the last part leaves column 34 as the third part alone; any other value
                // is appended to it, so "abc" with "5" gives "abc5".
                if (strPrate == "#")
                {
                    dataGridView1[34, intRow].Value = strPDesc;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strPDesc + strPrate;
                }
            }
        }
        #endregion

    }
}

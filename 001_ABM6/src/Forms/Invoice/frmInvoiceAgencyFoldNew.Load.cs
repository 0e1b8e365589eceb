/*
 * Loads a saved agency invoice into this form's header controls and item grid, checks for
 * duplicates before a save, and copies a chosen grid row back into the item-entry controls.
 * Fill_ControlsWithData reads the invoice and fills the header, then calls Fillgv to add one grid
 * row per item line, then FillSetChargesAndTotal, and finally writes the stored bill amount. The
 * shared blnGridChanged flag stops CurrentCellChanged from recalculating while Fillgv inserts
 * rows. Double-click and Fill_Trandata copy the current row's cells into the entry controls and
 * set the form's GvId (and, for double-click, Introw, GrpId and Flag) for later use. Every method
 * except ReversSetChargesPerc catches its exceptions, shows them and writes them to the exception
 * log.
 */
#region Using ...
using Weldano;

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyFoldNew: Form
    {
        #region function Validate Entry

        /// <summary>
        /// Returns true only when both duplicate checks pass. Both checks always run, so a record
        /// failing both shows two warnings and leaves focus on the prefix box, not the customer
        /// list.
        /// </summary>
        private Boolean Validate_Entry()
        {
            try
            {
                 long lngCustId=alstCustomer1.SelId;
                 long lngSuppId = alstSupplier1.SelId;
                 string strCustRefNo = txtCustRefNo.Text.ToString();

                Boolean valid = true;
                // The duplicate test combines customer, supplier, customer reference number and
                // the current year with the form's ItemId member.
                Boolean chkexist = Program.ObjInvoiceDL.IsDuplicate_Record(lngCustId, lngSuppId, strCustRefNo, Program.CurrentYear, ItemId);
                if (chkexist == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer1.Focus();
                    valid = false;
                }

                // int.Parse throws on an empty or non-numeric invoice number. The catch below then
                // reports it and the entry counts as invalid.
                chkexist = Program.ObjInvoiceDL.IsDuplicate_InvoiceNoFOrAgency(txtprifix.Text, int.Parse(txtInvNo.Text.ToString()), ItemId);
                if (chkexist == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtprifix.Focus();
                    valid = false;
                }
                return valid;
            }
            catch (Exception ex)
            {
                // Log text is "Err ~ <form name> ~ <method name>() : <message> Source : <source>".
                // The same layout is used in every handler in this class.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any exception during validation blocks the save, because false means invalid.
                return false;
            }
        }
        #endregion

        #region Fill gv With Data
        /// <summary>
        /// Fills the header controls from the invoice with the given Id and then builds the item
        /// grid. An exception in any step stops the remaining steps, so the form can be left partly
        /// filled.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                // Replaces the form-level ObjInvoice with the record read for the fixed "IC" code.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_AgencyNew(Id, "IC");
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();

                // Party names are optional. When one is null, its party selector keeps its
                // previous value. Customer, supplier and agent names are not checked, and a null
                // there throws.
                if (ObjInvoice.PartyNameCustomer != null)
                {
                    alstCustParty.SelText = ObjInvoice.PartyNameCustomer.ToString();
                    alstCustParty.SelId = Convert.ToInt32(ObjInvoice.PartyId__IM_CPartyId.ToString());
                }
                alstCustomer1.SelText = ObjInvoice.CustName.ToString();
                alstCustomer1.SelId = Convert.ToInt32(ObjInvoice.CustomerId__IM_CustId.ToString());
              
                if (ObjInvoice.PartyNameSupplier != null)
                {
                    alstSupplierParty.SelText = ObjInvoice.PartyNameSupplier.ToString();
                    alstSupplierParty.SelId = Convert.ToInt32(ObjInvoice.SuppPartyId__IM_SPartyId.ToString());
                }
                alstSupplier1.SelText = ObjInvoice.SuppName.ToString();
                alstSupplier1.SelId = Convert.ToInt32(ObjInvoice.SuppId__IM_SuppId.ToString());

                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                alstAgent.SelId = Convert.ToInt32(ObjInvoice.AgentId__IM_AgentId.ToString());

                // The prefix box is filled from the Suffix field, the same box that Validate_Entry
                // passes to the invoice-number duplicate check.
                txtprifix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtCustRefNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                // Dates go through ToString and Convert.ToDateTime, so they depend on the current
                // culture's date format parsing back its own output.
                dtpEntryDate.Value = Convert.ToDateTime(ObjInvoice.EntryDate__IM_EntryDate.ToString());
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();

                dtpInvoiceDate.Value = Convert.ToDateTime(ObjInvoice.Date__IM_Date.ToString());
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();

                dtpOrderDate.Value = Convert.ToDateTime(ObjInvoice.OrderDate__IM_OrderDate.ToString());
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();

                dtpChallanDate.Value = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();

                dtpLrDate.Value = Convert.ToDateTime(ObjInvoice.LRDate__IM_LRDate.ToString());
                cmbStation.Text = ObjInvoice.Remarks2__IM_Remarks2.ToString();

                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                // The transport name goes into both the text box and the combo. Select(0, length)
                // then highlights the whole combo text.
                cmbTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();

                cmbTransport.Select(0, (cmbTransport.Text.Length));
              
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtfrom.Text = ObjInvoice.From__IM_From.ToString();
                txtIssues.Text = ObjInvoice.Note1__IM_Note1.ToString();
               
                // Only 'Q' shows "Qty". Any other flag value, including an unset one, shows
                // "Rate".
                if (ObjInvoice.CommFlag__IM_CommFlag == 'Q')
                {
                    cmbComm.Text = "Qty";
                }
                else
                {
                    cmbComm.Text = "Rate";
                }
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1.ToString();
                txtCommPer.Text = ObjInvoice.CommPer__IM_CommPer.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();

                // The grid must be filled before the charges and total are set. Fillgv also writes
                // txtP and txtTotal from the grid.
                Fillgv(Id);
                FillSetChargesAndTotal();

                // Set last so that the stored bill amount replaces whatever the grid calculations
                // wrote into txtTotal.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();

                // In "View" mode only Save is disabled. The other controls stay editable.
                if (SaveFlag == "View")
                {
                    btnSave.Enabled = false;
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

        #region Read Data From DataBase and fill GV
        /// <summary>
        /// Adds one grid row per stored item line of invoice Id, then runs the grid calculation.
        /// Rows are inserted at index i + 1, so the grid must already contain row 0 or the first
        /// Insert fails. With three lines the new rows are 1, 2 and 3, numbered 1, 2 and 3 in
        /// column 0.
        /// </summary>
        public void Fillgv(Int64 Id)
        {
            try
            {
                int ItemId, GrpNo;

                ABM6_Item.ItemGroup objitem = new ABM6_Item.ItemGroup();

                ABM6_Item.Item Item = new ABM6_Item.Item();
               
                List<ABM6_Invoice.Defination.InvoiceTransaction> lstTrans = new List<ABM6_Invoice.Defination.InvoiceTransaction>();

                lstTrans = Program.ObjInvoiceDL.ReadInvoiceItem(Id, 0);
                // Cleared so that dataGridView1_CurrentCellChanged skips recalculation while rows
                // are being inserted. It is set back only on success. If an exception is caught,
                // the flag stays false and later cell changes no longer recalculate.
                blnGridChanged = false;
                for (int i = 0; i < lstTrans.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    // Each row costs two extra reads: the item gives the group number, and the
                    // group gives the group name shown in column 3.
                    ItemId = Convert.ToInt32(lstTrans[i].ItemId__IT_ItemId.ToString());
                    Item = Program.ObjItemDL.ReadItem(ItemId);
                    GrpNo = Convert.ToInt32(Item.GroupNo__IM_GrpNo.ToString());
                    objitem = Program.ObjItemDL.ReadGrpItem(GrpNo);

                    // Column 1 receives the invoice Id, so every row of one invoice carries the
                    // same value there.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = GrpNo;
                    dataGridView1[3, i + 1].Value = objitem.Name__IM_ItemName;
                    dataGridView1[4, i + 1].Value = lstTrans[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstTrans[i].ItemName.ToString();

                    // "I" marks an item row. Fill_Controls_From_GridView acts only on rows
                    // carrying this marker.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[12, i + 1].Value = lstTrans[i].Desc2__IT_Desc2;
                    dataGridView1[32, i + 1].Value = Convert.ToDouble(lstTrans[i].StockQty__IT_StockQty.ToString());
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstTrans[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[26, i + 1].Value = Convert.ToDouble(lstTrans[i].Cut__IT_Cut.ToString());
                    dataGridView1[27, i + 1].Value = Convert.ToDouble(lstTrans[i].FreeQty__IT_FreeQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstTrans[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstTrans[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = lstTrans[i].RateType__IT_RateType.ToString();
                    // Column 22 (shown in txtBale) and column 23 (shown in txtChartNo) are set
                    // only for non-empty values. Otherwise they keep whatever the new row holds.
                    if (lstTrans[i].Desc4__IT_Desc4 != null && lstTrans[i].Desc4__IT_Desc4.ToString() != "")
                    {
                        dataGridView1[22, i + 1].Value = lstTrans[i].Desc4__IT_Desc4.ToString();
                    }
                    if (lstTrans[i].Desc3__IT_Desc3 != null && lstTrans[i].Desc3__IT_Desc3.ToString() != "")
                    {
                        dataGridView1[23, i + 1].Value = lstTrans[i].Desc3__IT_Desc3.ToString();
                    }
                    dataGridView1[34, i + 1].Value = lstTrans[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstTrans[i].SubTotal__IT_SubTotal.ToString();

                    // Reads the grid's last row, not row i + 1. For example, a grid that starts
                    // with 2 rows and gains 3 has a count of 5, so row 4 supplies txtP (column 28)
                    // and txtTotal (column 35).
                    int count = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, count - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, count - 1].Value.ToString();
                }

                // Recalculates the whole grid in "F" mode once after all inserts, then re-enables
                // per-cell recalculation.
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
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

        #region Events
        /// <summary>
        /// After loading, every move to another cell recalculates the grid and refreshes txtP and
        /// txtTotal from the last row's columns 28 and 35.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                { 
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int count = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, count - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, count - 1].Value.ToString();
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
        /// Sets the add button's caption to "Edit" before loading the row, so the caption changes
        /// even if the row is not an item row.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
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
        /// Copies the current item row into the entry controls and records Introw (row index), GvId
        /// (serial in column 0) and GrpId (column 2) for the later edit. A null CurrentRow or a
        /// missing cell value throws, and the catch reports it.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow DR = new DataGridViewRow();
                DR = dataGridView1.CurrentRow;
                // Rows whose column 10 is empty or not "I" are ignored, so Flag stays unchanged.
                if (dataGridView1[10, DR.Index].Value != null && dataGridView1[10, DR.Index].Value.ToString() != "") // Items  
                {
                    if (dataGridView1[10, DR.Index].Value.ToString() == "I")
                    {
                        Introw = DR.Index;
                        GvId = Convert.ToInt64(dataGridView1[0, DR.Index].Value.ToString());

                        GrpId = int.Parse(dataGridView1[2, DR.Index].Value.ToString());
                        string ItemGroup = dataGridView1[3, DR.Index].Value.ToString();
                        cmbGroup.Text = ItemGroup.ToString(); // read group text

                        int Item_Id = int.Parse(dataGridView1[4, DR.Index].Value.ToString());
                        string ItemName = dataGridView1[5, DR.Index].Value.ToString();
                        alstItem.SelText = ItemName.ToString();
                        alstItem.SelId = Item_Id;
                        // Bale and chart boxes are cleared first so that a row without those
                        // values does not show the previous row's text.
                        txtBale.Text = "";
                        txtChartNo.Text = "";
                        if (dataGridView1[12, dataGridView1.CurrentRow.Index].Value == null)
                        {
                            txtItemRemarks.Text = "";
                        }
                        else
                        {
                            txtItemRemarks.Text = dataGridView1[12, dataGridView1.CurrentRow.Index].Value.ToString();
                        }

                        if (dataGridView1[22, DR.Index].Value != null && dataGridView1[22, DR.Index].Value.ToString() != "")
                        {
                            txtBale.Text = dataGridView1[22, DR.Index].Value.ToString();
                        }
                        if (dataGridView1[23, DR.Index].Value != null && dataGridView1[23, DR.Index].Value.ToString() != "")
                        {
                            txtChartNo.Text = dataGridView1[23, DR.Index].Value.ToString();
                        }
                        
                        // Rate type "P" selects PCS. Any other value selects MTRS. A null value in
                        // column 31 throws.
                        if (dataGridView1[31, DR.Index].Value.ToString() == "P")
                        {
                            cmbPCSMtrs.Text = "PCS";
                        }
                        else
                        {
                            cmbPCSMtrs.Text = "MTRS";
                        }
                        // Cut comes from column 26, fold from column 27 (the free quantity in
                        // Fillgv), quantity from column 28 (pieces) and meters from column 29.
                        txtCut.Text = dataGridView1[26, DR.Index].Value.ToString();
                        txtFold.Text = dataGridView1[27, DR.Index].Value.ToString();
                        txtQty.Text = dataGridView1[28, DR.Index].Value.ToString();
                        txtMtrs.Text = dataGridView1[29, DR.Index].Value.ToString();
                        
                        // The rate label's caption decides whether the rate box shows the row
                        // subtotal (column 35) or the unit rate (column 34).
                        if (lblrate.Text == "SubTotal")
                        {
                            txtRate.Text = dataGridView1[35, DR.Index].Value.ToString();
                        }
                        else
                        {
                            txtRate.Text = dataGridView1[34, DR.Index].Value.ToString();
                        }
                        // "E" marks that the entry controls now hold an existing row being edited.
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
        #endregion

        #region Fill Data For old or New Items Data
        /// <summary>
        /// Copies the current grid row into the entry controls. Both SaveFlag branches perform the
        /// same steps. Unlike Fill_Controls_From_GridView, it takes quantity from column 32 (stock
        /// quantity), does not check the row-type marker, and leaves Introw, Flag, rate type, cut,
        /// fold, meters and chart number unchanged.
        /// </summary>
        public void Fill_Trandata(Int64 Id, long ItemId, long GrpId)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                    DataGridViewRow DR = new DataGridViewRow();
                    DR = dataGridView1.CurrentRow;
                    int i = DR.Index;
                    GvId = Convert.ToInt64(dataGridView1[0, DR.Index].Value.ToString());
                    txtBale.Text = "";

                    // GrpId here is the method's parameter, so this assignment does not change the
                    // form's GrpId member.
                    GrpId = int.Parse(dataGridView1[2, DR.Index].Value.ToString());
                    string ItemGroup = dataGridView1[3, DR.Index].Value.ToString();
                    cmbGroup.Text = ItemGroup.ToString(); // read group text

                    int Item_Id = int.Parse(dataGridView1[4, DR.Index].Value.ToString());
                    string ItemName = dataGridView1[5, DR.Index].Value.ToString();
                    alstItem.SelText = ItemName.ToString();
                    alstItem.SelId = Item_Id;

                    if (dataGridView1[22, dataGridView1.CurrentRow.Index].Value != null && dataGridView1[22, dataGridView1.CurrentRow.Index].Value.ToString() != "")
                    {
                        txtBale.Text = dataGridView1[22, dataGridView1.CurrentRow.Index].Value.ToString();
                    }
                   

                    // Stock quantity from column 32 is used here, where
                    // Fill_Controls_From_GridView uses pieces from column 28.
                    txtQty.Text = dataGridView1[32, dataGridView1.CurrentRow.Index].Value.ToString();
                    if (lblrate.Text == "SubTotal")
                    {
                        txtRate.Text = dataGridView1[35, dataGridView1.CurrentRow.Index].Value.ToString();
                    }
                    else
                    {
                        txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    }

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
                    DataGridViewRow DR = new DataGridViewRow();
                    DR = dataGridView1.CurrentRow;
                    int i = DR.Index;
                    // GvId is the form-level member, so the row serial from column 0 stays set
                    // after this method returns.
                    GvId = Convert.ToInt64(dataGridView1[0, DR.Index].Value.ToString());
                    txtBale.Text = "";
                    GrpId = int.Parse(dataGridView1[2, DR.Index].Value.ToString());
                    string ItemGroup = dataGridView1[3, DR.Index].Value.ToString();
                    cmbGroup.Text = ItemGroup.ToString(); // read group text

                    int Item_Id = int.Parse(dataGridView1[4, DR.Index].Value.ToString());
                    string ItemName = dataGridView1[5, DR.Index].Value.ToString();
                    alstItem.SelText = ItemName.ToString();
                    alstItem.SelId = Item_Id;

                    if (dataGridView1[22, dataGridView1.CurrentRow.Index].Value != null && dataGridView1[22, dataGridView1.CurrentRow.Index].Value.ToString() != "")
                    {
                        txtBale.Text = dataGridView1[22, dataGridView1.CurrentRow.Index].Value.ToString();
                    }

                    txtQty.Text = dataGridView1[32, dataGridView1.CurrentRow.Index].Value.ToString();
                    if (lblrate.Text == "SubTotal")
                    {
                        txtRate.Text = dataGridView1[35, dataGridView1.CurrentRow.Index].Value.ToString();
                    }
                    else
                    {
                        txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    }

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
        #endregion

        #region  void ReversSetChargesPerc(int intRow, string strPerc)
        /// <summary>
        /// Splits strPerc into comma-separated fields and writes them into row intRow. Field 1 goes
        /// to column 31, field 2 (numeric) to column 5, field 3 to column 34 and field 4 to column
        /// 2. The rest of the string decides the final column 34 value. An empty string changes
        /// nothing. There is no try/catch here, so errors reach the caller.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            string strCaseQty = "";  
            string strCompleted = "";
            if (strPerc.Length > 0)
            {
                strCaseQty = strPerc;
                // Each step cuts the leading field and keeps the text after its comma. For
                // "P,12.5,100,3,#", str1 = "P" and the rest is "12.5,100,3,#" (length 14 − 1 − 1 =
                // 12). When fewer than five fields are present, IndexOf returns −1 and Substring
                // throws ArgumentOutOfRangeException.
                string str1 = strCaseQty.Substring(0, strCaseQty.IndexOf(','));
                strCaseQty = strCaseQty.Substring(strCaseQty.IndexOf(',') + 1, strCaseQty.Length - str1.Length - 1);

                string strItemName = strCaseQty.Substring(0, strCaseQty.IndexOf(','));
                strCaseQty = strCaseQty.Substring(strCaseQty.IndexOf(',') + 1, strCaseQty.Length - strItemName.Length - 1);

                // The second field must parse as a number, or FormatException is thrown. Column 5
                // gets the number's own text, so "12.50" is written as "12.5".
                double strItemN = Convert.ToDouble(strItemName);

                string str2 = strCaseQty.Substring(0, strCaseQty.IndexOf(','));
                strCaseQty = strCaseQty.Substring(strCaseQty.IndexOf(',') + 1, strCaseQty.Length - str2.Length - 1);

                string strRateType = strCaseQty.Substring(0, strCaseQty.IndexOf(','));
                strCaseQty = strCaseQty.Substring(strCaseQty.IndexOf(',') + 1, strCaseQty.Length - strRateType.Length - 1);

                strCompleted = strCaseQty;

                dataGridView1[31, intRow].Value = str1; //RateType
                dataGridView1[5, intRow].Value = strItemN.ToString(); //Item Name
                dataGridView1[34, intRow].Value = str2; //New Rate
                dataGridView1[2, intRow].Value = strRateType; //GrpId=strRateType

                // A remainder of "#" leaves column 34 as field 3 alone. Any other remainder is
                // appended directly, so "P,12.5,100,3,X" writes "100X".
                if (strCompleted == "#")
                {
                    dataGridView1[34, intRow].Value = str2;
                }
                else
                {
                    dataGridView1[34, intRow].Value = str2 + strCompleted;
                }
            }
        }
        #endregion  
    }
}

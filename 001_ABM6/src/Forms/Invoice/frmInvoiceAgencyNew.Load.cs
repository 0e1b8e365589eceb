/*
 * Loads a saved agency invoice into the form and moves item rows between the grid and the item
 * entry controls. Fill_ControlsWithData reads the invoice header by id and copies each field into
 * the header controls. It then calls Fillgv to insert one grid row per invoice item, runs
 * FillSetChargesAndTotal, and sets the bill total last. Fillgv and
 * dataGridView1_CurrentCellChanged share blnGridChanged: the handler recalculates the grid and
 * copies the last row's column 28 and 35 values into txtP and txtTotal only while the flag is
 * true. Double-clicking a row calls Fill_Controls_From_GridView, which copies an item row back
 * into the entry controls and sets Flag to "E". Validate_Entry runs two duplicate lookups, and
 * ReversSetChargesPerc splits a comma-separated string into one grid row's cells.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ABM6_Reference.Defination;
using ABM6_Invoice.Defination;
using ABM6_Item;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyNew : Form
    {
        /// <summary>
        /// Returns true only when neither duplicate lookup finds a match. Both lookups always run,
        /// so when both match the user sees two warnings and focus ends on txtprifix. Any exception
        /// is logged and turns into false, so the caller sees it as a failed check. That includes
        /// int.Parse throwing on an empty or non-numeric txtInvNo.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {

                long lngCust = alstCustomer1.SelId;
                long lngSupp = alstSupplier1.SelId;
                string strRefNo = txtCustRefNo.Text.ToString();

                bool flag = true;
                // The first lookup keys on the selected customer and supplier ids, the customer
                // reference text, Program.CurrentYear and ItemId.
                bool duplicate = Program.ObjInvoiceDL.IsDuplicate_Record(lngCust, lngSupp, strRefNo, Program.CurrentYear, ItemId);
                if (duplicate)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer1.Focus();
                    flag = false;
                }
                // The second lookup keys on the prefix text and the numeric invoice number with
                // ItemId. It runs even when the first lookup has already cleared the flag.
                duplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNoFOrAgency(txtprifix.Text, int.Parse(txtInvNo.Text.ToString()), ItemId);
                if (duplicate)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtprifix.Focus();
                    flag = false;
                }


                return flag;
            }
            catch (Exception ex)
            {
                // Builds a line of the form "Err ~ <form name> ~  <method name>()  :   <message>
                // Source : <source>", shows it to the user, then writes it to the exception log;
                // the other handlers in this form use the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

     

        /// <summary>
        /// Fires on every current-cell change. The blnGridChanged gate keeps it from recalculating
        /// while Fillgv is still inserting rows.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    // Values are taken from the grid's last row at index Rows.Count - 1. With no
                    // rows the index is -1, and with a null cell ToString throws; either way the
                    // catch logs it and the text boxes keep their old text.
                    int Rowcount = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, Rowcount - 1].Value.ToString();

                    txtTotal.Text = dataGridView1[35, Rowcount - 1].Value.ToString();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
       
       
        /// <summary>
        /// The order of steps matters: header controls first, then Fillgv and
        /// FillSetChargesAndTotal, and txtTotal last. The stored bill amount therefore replaces
        /// whatever the grid loading wrote into txtTotal. The "IC" argument is passed through
        /// unchanged.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_AgencyNew(Id,"IC");
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();

                // Customer party and supplier party are optional, and a control keeps its earlier
                // selection when the name is null. Customer, supplier and agent names are read
                // without a check, so a null there throws and stops loading at that point.
                if (ObjInvoice.PartyNameCustomer != null)
                {
                    alstCustParty.SelText = ObjInvoice.PartyNameCustomer.ToString();
                    // Ids go through ToString and Convert.ToInt32, so an id above Int32.MaxValue
                    // throws OverflowException and is caught below.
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
                txtprifix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtCustRefNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                // Each date round-trips through ToString and Convert.ToDateTime, so it is parsed
                // with the current culture's date format.
                dtpEntryDate.Value = Convert.ToDateTime(ObjInvoice.EntryDate__IM_EntryDate.ToString());
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                dtpInvoiceDate.Value = Convert.ToDateTime(ObjInvoice.Date__IM_Date.ToString());
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                dtpOrderDate.Value = Convert.ToDateTime(ObjInvoice.OrderDate__IM_OrderDate.ToString());
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                dtpChallanDate.Value = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                dtpLrDate.Value = Convert.ToDateTime(ObjInvoice.LRDate__IM_LRDate.ToString());
                // The station combo is loaded from the Remarks2 field.
                cmbStation.Text = ObjInvoice.Remarks2__IM_Remarks2.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                // The same transport name fills both the text box and the combo. Select then
                // highlights the combo's whole text, from 0 to its length.
                cmbTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                cmbTransport.Select(0, cmbTransport.Text.Length);
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtfrom.Text = ObjInvoice.From__IM_From.ToString();
                txtIssues.Text = ObjInvoice.Note1__IM_Note1.ToString();
                // Only the character 'Q' shows "Qty"; every other value, including an unset one,
                // shows "Rate".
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

                Fillgv(Id);
                FillSetChargesAndTotal();
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();


                // In "View" mode saving is disabled. Other modes leave the button's state as it
                // was.
                if (SaveFlag == "View")
                {
                    btnSave.Enabled = false;
                }


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Reads the item rows for invoice Id, passing 0 as the second argument, and adds one grid
        /// row per item. Each item needs two more reads: the item itself, to get its group number,
        /// and then that group, to get the group name shown in column 3.
        /// </summary>
        public void Fillgv(long Id) 
        {
            try 
            {
                int itemId, grpId;
                ABM6_Item.ItemGroup objGIm = new ABM6_Item.ItemGroup();
                ABM6_Item.Item objIm = new ABM6_Item.Item();

                List<InvoiceTransaction> InvoiceSub = new List<InvoiceTransaction>();
                InvoiceSub = Program.ObjInvoiceDL.ReadInvoiceItem(Id,0);
                // Turned off so the CurrentCellChanged handler does not recalculate half-loaded
                // rows. It is turned back on after the final recalculation. If an exception
                // occurs inside the loop, the catch below turns it back on.
                blnGridChanged = false;
                for (int i = 0; i < InvoiceSub.Count; i++)
                {
                    // Rows go in at index i + 1, so the row at index 0 stays above them and the
                    // first item lands at row 1. With three items they fill rows 1, 2 and 3, and
                    // column 0 gets the serial numbers 1, 2 and 3.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    itemId = Convert.ToInt32(InvoiceSub[i].ItemId__IT_ItemId.ToString());

                    objIm = Program.ObjItemDL.ReadItem(itemId);

                    grpId = Convert.ToInt32(objIm.GroupNo__IM_GrpNo.ToString());
                    objGIm = Program.ObjItemDL.ReadGrpItem(grpId);
                    // Column 1 holds the invoice id on every row, and column 2 holds the group
                    // number that Fill_Controls_From_GridView later parses back into GrpId.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = grpId;
                    dataGridView1[3, i + 1].Value = objGIm.Name__IM_ItemName;
                    dataGridView1[4, i + 1].Value = InvoiceSub[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = InvoiceSub[i].ItemName.ToString();
                    // "I" in column 10 marks the row as an item row. Fill_Controls_From_GridView
                    // acts only on rows with this marker.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[12, i + 1].Value = InvoiceSub[i].Desc2__IT_Desc2;
                    // Quantities, pieces and metres are stored as doubles, parsed from the string
                    // form of each field.
                    dataGridView1[32, i + 1].Value = Convert.ToDouble(InvoiceSub[i].StockQty__IT_StockQty.ToString());
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(InvoiceSub[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(InvoiceSub[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(InvoiceSub[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = InvoiceSub[i].RateType__IT_RateType.ToString();
                    // Desc4 goes to column 26 and Desc3 to column 27 only when they are not empty;
                    // otherwise the cell stays null. The readers of these columns check for null
                    // or empty before using them.
                    if (InvoiceSub[i].Desc4__IT_Desc4 != null && InvoiceSub[i].Desc4__IT_Desc4.ToString() != "")
                    {
                        dataGridView1[26, i + 1].Value = InvoiceSub[i].Desc4__IT_Desc4.ToString();
                    }
                    if (InvoiceSub[i].Desc3__IT_Desc3 != null && InvoiceSub[i].Desc3__IT_Desc3.ToString() != "")
                    {
                        dataGridView1[27, i + 1].Value = InvoiceSub[i].Desc3__IT_Desc3.ToString();
                    }
                    dataGridView1[34, i + 1].Value = InvoiceSub[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = InvoiceSub[i].SubTotal__IT_SubTotal.ToString();
                    // Each pass copies columns 28 and 35 from the grid's last row, which is not
                    // necessarily the row just filled. The last pass wins, and
                    // Fill_ControlsWithData then overwrites txtTotal with the stored bill amount.
                    Int32 Rowcount = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, Rowcount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, Rowcount - 1].Value.ToString();
                }
                // A single recalculation runs after all rows are in, and only then is the change
                // handler re-enabled.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Re-enabled here as well, so an exception part-way through the loop does not
                // leave the change handler switched off.
                blnGridChanged = true;

            }
        }

        private void dataGridView1_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {

                // The button caption becomes "Edit" before the row is checked, so it changes even
                // when the current row is not an item row.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        /// <summary>
        /// Copies the current grid row into the item entry controls only when column 10 holds "I";
        /// any other row leaves the controls untouched. It also sets Introw, GvId and GrpId for
        /// later use. If no cell is current, CurrentRow is null, so reading its Index throws and
        /// the catch logs it.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow objRow = new DataGridViewRow();
                objRow = dataGridView1.CurrentRow;

                if (dataGridView1[10, objRow.Index].Value != null && dataGridView1[10, objRow.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, objRow.Index].Value.ToString() == "I")      
                    {
                        Introw = objRow.Index;
                        GvId = Convert.ToInt64(dataGridView1[0, objRow.Index].Value.ToString());
                        GrpId = (int)(int.Parse(dataGridView1[2, objRow.Index].Value.ToString()));
                        string strGroup = dataGridView1[3, objRow.Index].Value.ToString();
                        cmbGroup.Text = strGroup.ToString();
                        int itemId = (int)(int.Parse(dataGridView1[4, objRow.Index].Value.ToString()));
                        string strItem = dataGridView1[5, objRow.Index].Value.ToString();
                        alstItem.SelText = strItem.ToString();
                        alstItem.SelId = itemId;
                        // Bale and chart number are cleared first, so a row with empty columns 26
                        // or 27 does not keep showing the previous row's values.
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
                        if (dataGridView1[26, objRow.Index].Value != null && dataGridView1[26, objRow.Index].Value.ToString() != "")
                        {
                            txtBale.Text = dataGridView1[26, objRow.Index].Value.ToString();
                        }
                        if (dataGridView1[27, objRow.Index].Value != null && dataGridView1[27, objRow.Index].Value.ToString() != "")
                        {
                            txtChartNo.Text = dataGridView1[27, objRow.Index].Value.ToString();
                        }
                        // "P" in column 31 selects "PCS", and any other value selects "MTRS". A
                        // null in column 31 throws before the quantity is copied.
                        if (dataGridView1[31, objRow.Index].Value.ToString() == "P")
                        {
                            cmbPCSMtrs.Text = "PCS";
                        }
                        else
                        {
                            cmbPCSMtrs.Text = "MTRS";
                        }

                        // The quantity box takes column 28, the pieces value written by Fillgv,
                        // and the metres box takes column 29.
                        txtQty.Text = dataGridView1[28, objRow.Index].Value.ToString();
                        txtMtrs.Text = dataGridView1[29, objRow.Index].Value.ToString();
                        // The caption of lblrate decides what the rate box shows. "SubTotal" loads
                        // the row subtotal from column 35; any other caption loads the rate from
                        // column 34.
                        if (lblrate.Text == "SubTotal")
                        {
                            txtRate.Text = dataGridView1[35, objRow.Index].Value.ToString();
                        }
                        else
                        {
                            txtRate.Text = dataGridView1[34, objRow.Index].Value.ToString();
                        }

                        // Flag is set to "E" only after an item row has been fully copied.
                        Flag = "E";

                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
      

       

        /// <summary>
        /// Copies the current grid row into the item entry controls, and both SaveFlag branches
        /// perform the same steps. Unlike Fill_Controls_From_GridView, it does not check the column
        /// 10 marker and takes the quantity from column 32. It also leaves txtBale unchanged when
        /// column 26 is empty, so a previous value stays on screen.
        /// </summary>
        public void Fill_Trandata(Int64 Id, Int64 ItemId, Int64 GrpId)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    ABM6_Invoice.Defination.Invoice objsIn = new ABM6_Invoice.Defination.Invoice();
                    DataGridViewRow objRow = new DataGridViewRow();
                    objRow = dataGridView1.CurrentRow;
                    int which = objRow.Index;
                    GvId = Convert.ToInt64(dataGridView1[0, objRow.Index].Value.ToString());
                    // this.GrpId is needed because the GrpId parameter hides the field of the same
                    // name; without the prefix only the parameter would change.
                    this.GrpId = (int)(int.Parse(dataGridView1[2, objRow.Index].Value.ToString()));
                    string strGroup = dataGridView1[3, objRow.Index].Value.ToString();
                    cmbGroup.Text = strGroup.ToString();
                    int itemId = (int)(int.Parse(dataGridView1[4, objRow.Index].Value.ToString()));
                    string strItem = dataGridView1[5, objRow.Index].Value.ToString();
                    alstItem.SelText = strItem.ToString();
                    alstItem.SelId = itemId;
                    if (dataGridView1[26, dataGridView1.CurrentRow.Index].Value != null && dataGridView1[26, dataGridView1.CurrentRow.Index].Value.ToString() != "")
                    {
                        txtBale.Text = dataGridView1[26, dataGridView1.CurrentRow.Index].Value.ToString();
                    }
                    // Column 32 holds the stock quantity written by Fillgv.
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
                    ABM6_Invoice.Defination.Invoice objsIn = new ABM6_Invoice.Defination.Invoice();
                    DataGridViewRow objRow = new DataGridViewRow();
                    objRow = dataGridView1.CurrentRow;
                    int which = objRow.Index;
                    GvId = Convert.ToInt64(dataGridView1[0, objRow.Index].Value.ToString());
                    // Same field assignment as in the "New" branch; the this prefix is again
                    // needed because of the GrpId parameter.
                    this.GrpId = (int)(int.Parse(dataGridView1[2, objRow.Index].Value.ToString()));
                    string strGroup = dataGridView1[3, objRow.Index].Value.ToString();
                    cmbGroup.Text = strGroup.ToString();
                    int itemId = (int)(int.Parse(dataGridView1[4, objRow.Index].Value.ToString()));
                    string strItem = dataGridView1[5, objRow.Index].Value.ToString();
                    alstItem.SelText = strItem.ToString();
                    alstItem.SelId = itemId;
                    if (dataGridView1[26, dataGridView1.CurrentRow.Index].Value != null && dataGridView1[26, dataGridView1.CurrentRow.Index].Value.ToString() != "")
                    {
                        txtBale.Text = dataGridView1[26, dataGridView1.CurrentRow.Index].Value.ToString();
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Expects five comma-separated fields. Example: "5,2.5,100,1,#" gives "5" in column 31,
        /// "2.5" in column 5, "100" in column 34 and "1" in column 2. Because the last field is
        /// "#", column 34 stays "100"; a last field "x" would make it "100x". An empty string
        /// changes nothing. With fewer than five fields, IndexOf returns -1 and Substring throws;
        /// nothing here catches it, so the exception reaches the caller.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            string strF;
            if (strPerc.Length > 0)
            {
                strF = strPerc;

                string strChargesPerc = strF.Substring(0, strF.IndexOf(','));
                // Each step drops the field just read plus its comma. In the example,
                // "5,2.5,100,1,#" (13 characters) becomes Substring(2, 11), which is
                // "2.5,100,1,#".
                strF = strF.Substring(strF.IndexOf(',') + 1, strF.Length - strChargesPerc.Length - 1);
                string strT = strF.Substring(0, strF.IndexOf(','));
                strF = strF.Substring(strF.IndexOf(',') + 1, strF.Length - strT.Length - 1);
                // The second field is parsed with the current culture and written back through
                // ToString, so "2.50" is stored as "2.5".
                double dblT = Convert.ToDouble(strT);
                string strTotal = strF.Substring(0, strF.IndexOf(','));
                strF = strF.Substring(strF.IndexOf(',') + 1, strF.Length - strTotal.Length - 1);

                string strPrim = strF.Substring(0, strF.IndexOf(','));
                strF = strF.Substring(strF.IndexOf(',') + 1, strF.Length - strPrim.Length - 1);
                string strValue = strF;

                dataGridView1[31, intRow].Value = strChargesPerc;
                dataGridView1[5, intRow].Value = dblT.ToString();
                dataGridView1[34, intRow].Value = strTotal;
                dataGridView1[2, intRow].Value = strPrim;
                if (strValue == "#")
                {
                    dataGridView1[34, intRow].Value = strTotal;
                }
                 
                else
                {
                    dataGridView1[34, intRow].Value = strTotal + strValue;
                }

            }
        }
    }
}

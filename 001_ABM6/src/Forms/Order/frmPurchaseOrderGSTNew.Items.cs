/*
 * Runs the supplier and item-line part of the GST purchase order form. Choosing a supplier loads
 * its account defaults, item entry fields are checked and written into dataGridView1, and a saved
 * order can be loaded back into the controls. Column 10 holds "I" on item rows, and both the
 * duplicate check and the insert position depend on it; IntRow and Flag decide whether Add inserts
 * a new row or overwrites the one being edited. After each change the grid is recalculated with
 * AmiGridView.PurchaseGridCalculate_GST, and txtP and txtTotal are then read from its last row.
 * Every method catches its own exceptions, shows them and writes them to the exception log.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using IxveRix.DataLayer;
using ClassLibrary1;
using IxveRix.Defination;
using IxveRix;
using ABM6_Item;
using ObbeNix;
using System.Drawing.Drawing2D;

namespace ABM_6.Forms.Order
{
    public partial class frmPurchaseOrderGSTNew : Form
    {
        /// <summary>
        /// Fills the order header from the chosen supplier's account row, checks its GST state and
        /// credit, and then refreshes the HSN selection. A SelId of 0 or less skips the account
        /// read and goes straight to the HSN refresh.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                // Stores the supplier id in the shared global, so it is set even when the id is 0.
                Program.oGlobal.SelectedSupplierId = alstcustomerNew.SelId;
                // Clearing first means a half-entered item line never carries over to the new
                // supplier; it also resets IntRow to -1 and Flag to "N", so the next Add inserts a
                // new row instead of editing one.
                Clear_GridTextBoxes();
                Flag = "N";
                btnAdd.Text = "&Add";
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    // ReadAccountNew_DataTable fills dt by ref. Only row 0 is read, and an empty
                    // table leaves the header fields as they were.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dt);
                    if (dt.Rows.Count > 0)
                    {
                        // The agent is copied only when AD_AgentId1 is non-blank. int.Parse throws
                        // on a non-numeric value, and the catch below reports it.
                        if (dt.Rows[0]["AD_AgentId1"] != null && dt.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(dt.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dt.Rows[0]["SubAgent"].ToString();
                        }
                        // Transport and delivery text are always overwritten, even with blanks, so
                        // values from the previous supplier do not remain.
                        txtTransport.Text = dt.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = dt.Rows[0]["AD_DeliveryAt"].ToString();
                        Discount = 0;
                        ClosingBal = 0;
                        CreaditLimit = 0;
                        if (dt.Rows[0]["AD_Discount"] != null && dt.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            // Discount, ClosingBal and CreaditLimit are fields, reset to 0 above,
                            // so a blank column leaves them at 0.
                            Discount = Convert.ToDouble(dt.Rows[0]["AD_Discount"].ToString());
                        }
                        if (dt.Rows[0]["AB_Closing"] != null && dt.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            ClosingBal = Convert.ToDouble(dt.Rows[0]["AB_Closing"].ToString());
                        }
                        if (dt.Rows[0]["AD_CreditLimit"] != null && dt.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreaditLimit = Convert.ToDouble(dt.Rows[0]["AD_CreditLimit"].ToString());
                        }
                        cmbRegisterd.Text = dt.Rows[0]["AD_GSTType"].ToString();
                        // The supplier's discount becomes the default in the item discount box.
                        // Clear_GridTextBoxes later restores this same value after each Add.
                        txtDiscper.Text = Discount.ToString();
                        // The old state code is kept before it is overwritten, so the grid is
                        // rebuilt only when the state really changes.
                        string prestate = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = dt.Rows[0]["AD_GStateCode"].ToString();

                        // A supplier without a GST state code disables Add and Save and returns
                        // early. The credit check and the HSN refresh do not run, and the two
                        // buttons stay disabled until a supplier with a state code is chosen.
                        if (txtGStateCode.Text == "")
                        {
                            MessageBox.Show("Add GST State In Account ");
                            btnAdd.Enabled = false;
                            btnSave.Enabled = false;
                            alstcustomerNew.Focus();
                            return;
                        }
                        else
                        {
                            btnAdd.Enabled = true;
                            btnSave.Enabled = true;
                        }
                        if (txtGStateCode.Text != prestate)
                        {
                            // AddColumns clears every grid row, so changing to a supplier in
                            // another state discards item lines already entered.
                            AddColumns();

                        }
                        // A credit limit of 0 means no limit is checked. For example, a limit of
                        // 50000 with an outstanding 62000 shows the error, but the supplier stays
                        // selected and entry can go on.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {
                                string creditMsg = "Credit Limit exceeds...!!!" + System.Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + System.Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ";
                                MessageBox.Show(creditMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        int RatelistId = 0;
                        // A non-blank AD_RatelistId is parsed into the local RatelistId and is
                        // otherwise left at 0.
                        if (dt.Rows[0]["AD_RatelistId"] != null && dt.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            RatelistId = int.Parse(dt.Rows[0]["AD_RatelistId"].ToString());
                        }
                    }
                }
                // Runs for every supplier choice that gets past the state-code check, including a
                // cleared selection.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception Ex)
            {
                // Builds a message of the form "Err ~ form ~ method() : message Source : source",
                // shows it, and writes the same text to the exception log. The other methods
                // handle errors in the same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
     
        /// <summary>
        /// Reloads the unit list from ObjUnitMasterDL each time it is called and selects the first
        /// unit. An empty list leaves the combo with no items.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<UnitMaster> ObjUnit = new List<UnitMaster>();
                ObjUnit = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                if (ObjUnit.Count > 0)
                {
                    for (int i = 0; i < ObjUnit.Count; i++)
                    {
                        // Each AmisysItem pairs the unit name shown to the user with its id.
                        // SetAddItemNew later reads both values from SelectedItem.
                        cmbUnit.Items.Add(new AmisysItem(ObjUnit[i].Unit__UM_Unit.ToString(), ObjUnit[i].UnitID__UM_Id));
                    }
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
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
        /// Sets up the agent picker: its popup position relative to gbWork, its size, company and
        /// list section. GrpNo joins two account group ids with a comma, so accounts from both the
        /// agent and the supplier-agent groups can be listed.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {

                alstAgent.X_Axis = gbWork.Location.X + 580;
                alstAgent.Y_Axis = gbWork.Location.Y + 130;
                alstAgent.W_Width = 420;
                alstAgent.H_Height = 350;
                alstAgent.objCmp = Program.MyCmp2;
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString() + "," + Program.oGlobal.GrpSupplierAgent.ToString();
                alstAgent.strSectionName = "UserAccountList12";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the item group combo with "--ALL--" (value 0) first, followed by every group from
        /// ComboItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> ObjItem = new List<ItemGroup>();
                ObjItem = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (ObjItem.Count > 0)
                {
                    for (int i = 0; i < ObjItem.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ObjItem[i].Name__IM_ItemName.ToString(), ObjItem[i].Id__IM_ItemId));
                        if (ObjItem[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // Group i sits at combo index i + 1 because "--ALL--" takes index 0.
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }

                    }
                    // Selects "--ALL--", the entry added before the loop.
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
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
        /// Rebuilds the grid's columns and rows from the "PurchaseGOrderNew" layout. blnGridChanged
        /// is held false while this runs and set back to true only if it finishes.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                // Rows and columns were cleared just above and users cannot add rows, so every row
                // indexed below must come from this call. If the layout has no rows, indexing
                // Rows[0] throws and the catch below reports it.
                AmiGridView.SetGridViewInvoice_GST("PurchaseGOrderNew", ref dataGridView1);

                // Row 0 is kept but hidden. New item rows are inserted after it, starting at index
                // 1.
                dataGridView1.Rows[0].Visible = false;
               
                DataGridViewCheckBoxCell CellChk = new DataGridViewCheckBoxCell();
                // Swaps cell 0 of the second-to-last row for a checkbox cell and checks it.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = CellChk;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
               
                blnGridChanged = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks the item entry fields, then writes them into a new grid row or into the row being
        /// edited, recalculates the grid and clears the entry fields. Any failed check returns
        /// before the grid is touched.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }

                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (txtMtrs.Text == "" || Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
                    {
                        DialogResult dr = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                         if (dr == DialogResult.No)
                        {                           
                            txtMtrs.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (txtPcs.Text == "" || Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult dr = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                         if (dr == DialogResult.No)
                        {                           
                            txtPcs.Focus();
                            return;
                        }
                    }
                }
                if (txtRate.Text == "" || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dr = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {                       
                        txtRate.Focus();
                        return;
                    }
                }


                int intNew = 1;
                string Tag = "";
                int count = dataGridView1.Rows.Count;
                // Duplicate check: an item row (column 10 is "I") whose item id in column 4
                // matches the selected item blocks the add. The row being edited (IntRow) is
                // skipped so it can be saved unchanged. The scan stops 34 rows before the end of
                // the grid.
                for (int i = 0; i < count - 34; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            Tag = "T";
                        }
                    }
                }
                if (Tag.ToString() == "T")
                {
                    MessageBox.Show("Already added this item", " ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    alstItem.Focus();
                    return;
                }
                blnGridChanged = false;

                // For a new line, the insert index is 1 plus the number of item rows. With item
                // rows at indexes 1 and 2, intNew becomes 3, so the new row goes directly after
                // them. Otherwise the row being edited, IntRow, is overwritten in place.
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            intNew = intNew + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(intNew, 1);
                }
                else
                {
                    intNew = IntRow;
                }

                // Column 0 gets the row's own index as its serial number, and column 1 is reset to
                // 0.
                dataGridView1[0, intNew].Value = intNew;
                dataGridView1[1, intNew].Value = 0;
                dataGridView1[2, intNew].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, intNew].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, intNew].Value = alstItem.SelId;
                dataGridView1[5, intNew].Value = alstItem.SelText;
                // Column 8 gets the unit id and column 9 its name, both taken from the AmisysItem
                // selected in cmbUnit.
                dataGridView1[8, intNew].Value = ((AmisysItem)cmbUnit.SelectedItem).Value.ToString();
                dataGridView1[9, intNew].Value = ((AmisysItem)cmbUnit.SelectedItem).Text.ToString();
                // Marks the row as an item row. Both the duplicate scan and the next insert
                // position depend on this mark.
                dataGridView1[10, intNew].Value = "I";

            
                dataGridView1[16, intNew].Value = txtpartyname.Text.ToString();
                dataGridView1[17, intNew].Value = txtCustPONoT.Text.ToString();
                dataGridView1[18, intNew].Value = dtpCustPOdateT.Value;
                dataGridView1[19, intNew].Value = txtDeliveryschedule.Text.ToString();
                dataGridView1[22, intNew].Value = dateTimePicker1.Value;
                dataGridView1[23, intNew].Value = txtPartNo.Text.ToString();


                // Meters are written to columns 26 and 29, and pieces to columns 28 and 33.
                dataGridView1[26, intNew].Value = txtMtrs.Text.ToString();
                dataGridView1[28, intNew].Value = txtPcs.Text.ToString();

                dataGridView1[29, intNew].Value = txtMtrs.Text.ToString();
                // Column 31 records the quantity basis. Only an exact "PCS" gives "P", and
                // anything else gives "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, intNew].Value = "P";
                }
                else
                {
                    dataGridView1[31, intNew].Value = "M";
                }
                dataGridView1[33, intNew].Value = txtPcs.Text.ToString();
                dataGridView1[34, intNew].Value = txtRate.Text;
                dataGridView1[35, intNew].Value = txtTotal1.Text.ToString();
               

                dataGridView1[11, intNew].Value = alstHSNCode.SelText;
                dataGridView1[12, intNew].Value = alstHSNCode.SelId;
                string disc = txtDiscper.Text.ToString();
                // Column 40 keeps the discount text as typed. Column 41 gets it with "%" and "="
                // removed and then trimmed, so "5 %" becomes "5" and "=10" becomes "10".
                dataGridView1[40, intNew].Value = disc.ToString(); 
                disc = disc.Replace("%", string.Empty);
                disc = disc.Replace("=", string.Empty);
                dataGridView1[41, intNew].Value = disc.Trim();
                dataGridView1[42, intNew].Value = txtDiscAmt.Text.ToString();
                dataGridView1[45, intNew].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, intNew].Value = txtcgstper.Text.ToString();
                dataGridView1[47, intNew].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, intNew].Value = txtsgstper.Text.ToString();
                dataGridView1[49, intNew].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, intNew].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, intNew].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, intNew].Value = txtTotalGST.Text.ToString();
                dataGridView1[55, intNew].Value = txtNetAmt.Text.ToString();

                // Moves the current cell to the row that was just written.
                dataGridView1.CurrentCell = dataGridView1[0, intNew];
              
                // Recalculates the grid using the registration type and the reverse-charge flag.
                // The two totals below must be read after this call.
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                blnGridChanged = true;

                // txtP takes column 28 and txtTotal takes column 55, both from the last grid row.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                // Resets Add mode. Clear_GridTextBoxes also sets IntRow back to -1, so the next
                // Add inserts a new row.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Adds the entered line, then sets focus according to the AddItemFocus key in the company
        /// INI. This focus step runs whether or not the line was added.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {

                SetAddItemNew();
                string txtaddnew = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                // "Item" focuses the item picker, "Barcode" leaves focus where it is, and any
                // other value, including the default "Group", focuses the group combo.
                if (txtaddnew == "Item")
                {
                    alstItem.Focus();
                }
                else if (txtaddnew == "Barcode")
                {
                }
                else
                {
                    cmbGroup.Focus();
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
        /// Resets only the item entry fields and the edit position. The order header and the grid
        /// are left as they are.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                // IntRow -1 means no grid row is being edited. The duplicate scan in SetAddItemNew
                // then checks every row it covers.
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtpartyname.Text = "";
                txtDeliveryschedule.Text = "";
                txtPartNo.Text = "";
                txtMtrs.Text = "";
                // The discount box goes back to the current supplier discount, not to blank.
                // Clear_Controls sets Discount to 0 before calling this method, so a fresh form
                // shows 0.
                txtDiscper.Text = Discount.ToString();
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                txtCustPONoT.Text = "";
                dtpCustPOdateT.Value = DateTime.Now;
                dateTimePicker1.Value = DateTime.Now;
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";
                // Rebuilds the PCS/MTRS choices and selects PCS, so each new line starts on a
                // pieces basis.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                Fill_ComboUnit();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the purchase order GvId into the header controls and the grid, then recalculates
        /// it. The grid is filled first, then charges and totals, then the GST recalculation, and
        /// the two summary boxes are read last.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {

                ObjInvoice = ObjOrderDL.Read_PurchaeOrder(GvId,0);

                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();

                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                // Each reference, AO and order date is copied only when its number is non-blank.
                // Otherwise the date picker keeps its current value.
                if (txtPurchaseInvNo.Text != "")
                {
                    dtpcustrefdate.Value = ObjInvoice.CustRefDate__IM_CustRefDate;
                }

                txtAONo.Text = ObjInvoice.AONo__IM_AONo;
                if (txtAONo.Text != "")
                {
                    dtpAODate.Value = ObjInvoice.AODate__IM_AODate;
                }
              
                if (txtOrderNo.Text != "")
                {
                    dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
                }
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                // The registration type is stored in the Remarks3 field and copied straight into
                // cmbRegisterd.
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;
                txtNote1.Text = ObjInvoice.Note1__IM_Note1.ToString();
                txtNote2.Text = ObjInvoice.Note2__IM_Note2.ToString();
                txtAttn.Text = ObjInvoice.Note3__IM_Note3.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtPaymentTerms.Text = ObjInvoice.PaymentRemarks__IM_PaymentRemarks.ToString();

                // Reverse charge is stored as "T" for checked. Any other value unchecks the box.
                if (ObjInvoice.ReverseCharge__IM_ReverseCharge == "T") { chkReverseCharge.Checked = true; } else { chkReverseCharge.Checked = false; }
                Fillgv(GvId, ObjInvoice);
                FillSetChargesAndTotal();

                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                blnGridChanged = true;

                // A received amount above 0 shows txtRcvdAmt, and further down it also locks the
                // supplier picker. With 0 or less, txtRcvdAmt's visibility is left unchanged.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                // Read after the recalculation, from the last row, in the same way as in
                // SetAddItemNew.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();



                if (ObjInvoice.ReceivedAmount > 0)
                {
                    alstcustomerNew.Enabled = false;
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
        /// Resets the whole form for a new order: generic control clearing, the "PO" prefix, the
        /// three registration types with Registered selected, the item groups, the supplier figures
        /// and the item entry fields, and then the next number from Get_InvNo.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                txtPrefix.Text = "PO";
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
                // If the NumberFormate setting (default "00000") contains M, Y or D in either
                // case, blnDateWiseNumber is set. This method only ever sets it to true and never
                // clears it.
                string NumberFormatype = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGOrderNew", "NumberFormate", "00000");
                if (NumberFormatype.Contains("M") || NumberFormatype.Contains("m") || NumberFormatype.Contains("Y") || NumberFormatype.Contains("y") || NumberFormatype.Contains("D") || NumberFormatype.Contains("d"))
                {
                    blnDateWiseNumber = true;
                }
                Fill_ComboItemGrp();
                // These are zeroed before Clear_GridTextBoxes so the discount box shows 0 and no
                // earlier supplier's figures remain.
                Discount = 0;
                ClosingBal = 0;
                CreaditLimit = 0;
                Clear_GridTextBoxes();
                // Get_InvNo runs last, after blnDateWiseNumber and the other fields have been set.
                Get_InvNo();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

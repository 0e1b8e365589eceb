/*
 * Backs a GST sales challan form by loading order lines, account defaults and typed item entries
 * into one invoice grid, keeping tax and total fields in step with it. The grid that AddColumns
 * builds has a hidden row 0 and item rows marked "I" in column 10. Its last row carries the totals
 * that are copied into txtP and txtTotal after each recalculation. Programmatic grid edits run
 * with blnGridChanged set to false and set it back to true afterwards. IntRow and Flag decide
 * whether an add appends a row or overwrites the row being edited. Every method catches its own
 * exceptions, then shows and logs a message built from the form and method names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Web.Script.Serialization;
using ClassLibrary1;
using Newtonsoft.Json;
using System.Text.RegularExpressions;

namespace ABM_6.Forms.Challan
{
    public partial class frmSalesChallanGSTNew : Form
    {
        #region Fill Grid Against Order
        /// <summary>
        /// Rebuilds the grid from the order in SelectedOrderId, fills the header controls from that
        /// order, then copies each order line into its own grid row. Nothing happens when
        /// SelectedOrderId is zero or less.
        /// </summary>
        public void Fillgv_AgainOrder()
        {
            try
            {
                if (SelectedOrderId > 0)
                {
                    // AddColumns clears all rows and columns first, so any lines already typed on
                    // the challan are lost before the order lines are loaded.
                    AddColumns();
                    IxveRix.Defination.Order objOrder = new IxveRix.Defination.Order();
                    List<IxveRix.Defination.OrderTransaction> lstOrderTrans = new List<IxveRix.Defination.OrderTransaction>();
                    // The same call returns the order lines and fills objOrder, passed by ref,
                    // with the order header used by the assignments below.
                    lstOrderTrans = ObjOrderDL.Read_PurchaseOrderTransactionNew_FromChallan(SelectedOrderId, ref objOrder);
                    dtpOrderDate.Value = objOrder.OrderDate__IM_OrderDate;
                    alstAgent.SelId = int.Parse(objOrder.AgentId__IM_AgentId.ToString());
                    alstAgent.SelText = objOrder.AgentName.ToString();
                    txtTransport.Text = objOrder.TransportName__IM_Transport.ToString();
                    txtDeliveryAt.Text = objOrder.DeliveryAt__IM_DeliveryAt.ToString();
                    txtRemarks.Text = objOrder.Remarks1__IM_Remarks1;
                    cmbRegisterd.Text = objOrder.Remarks3__IM_Remarks3;
                    txtNote1.Text = objOrder.Note1__IM_Note1.ToString();
                    txtNote2.Text = objOrder.Note2__IM_Note2.ToString();
                    txtAttn.Text = objOrder.Note3__IM_Note3.ToString();
                    txtpymtdays.Text = objOrder.PymtDays__IM_PymtDays.ToString();
                    txtPaymentTerms.Text = objOrder.PaymentRemarks__IM_PaymentRemarks.ToString();
                    txtAONo.Text = objOrder.AONo__IM_AONo;
                    // The AO date is copied only when an AO number is present, so dtpAODate keeps
                    // its current value for orders without one.
                    if (txtAONo.Text != "")
                    {
                        dtpAODate.Value = objOrder.AODate__IM_AODate;
                    }
                    // Kept false while rows are written so that grid-change handling does not
                    // react to each cell set here.
                    blnGridChanged = false;
                    for (int i = 0; i < lstOrderTrans.Count; i++)
                    {
                        // Order lines start at grid row 1 because row 0 of the layout is hidden;
                        // for example, the third order line (i = 2) lands in row 3 and is numbered
                        // 3 in column 0.
                        int intRow = i + 1;
                        dataGridView1.Rows.Insert(intRow, 1);
                        dataGridView1[0, intRow].Value = intRow;
                        // Column 20 keeps the source order id and column 21 the order line's
                        // serial number for each row.
                        dataGridView1[20, intRow].Value = SelectedOrderId;
                        dataGridView1[21, intRow].Value = lstOrderTrans[i].SrNo__IT_SrNo.ToString();
                        dataGridView1[3, intRow].Value = lstOrderTrans[i].GrpName;
                        dataGridView1[4, intRow].Value = lstOrderTrans[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, intRow].Value = lstOrderTrans[i].ItemName.ToString();
                        dataGridView1[8, intRow].Value = lstOrderTrans[i].UnitId__IT_UnitId.ToString();
                        // The "I" marker in column 10 is what the other methods test to tell item
                        // rows from layout and total rows.
                        dataGridView1[10, intRow].Value = "I";
                        dataGridView1[16, intRow].Value = lstOrderTrans[i].Desc2__IT_Desc2;
                        dataGridView1[17, intRow].Value = lstOrderTrans[i].CustRefNo__IT_CustRefNo;
                        dataGridView1[18, intRow].Value = lstOrderTrans[i].CustRefDate__IT_CustRefDate;
                        dataGridView1[19, intRow].Value = lstOrderTrans[i].Desc3__IT_Desc3;
                        dataGridView1[22, intRow].Value = lstOrderTrans[i].ExpDate__IT_ExpDate;
                        dataGridView1[23, intRow].Value = lstOrderTrans[i].Desc4__IT_Desc4;
                        dataGridView1[31, intRow].Value = lstOrderTrans[i].RateType__IT_RateType.ToString();
                        dataGridView1[25, intRow].Value = Convert.ToDouble(lstOrderTrans[i].Pcs__IT_Pcs.ToString());
                        // Column 26 takes the received quantity, while columns 27, 33 and 28 all
                        // start from the pending quantity.
                        dataGridView1[26, intRow].Value = Convert.ToDouble(lstOrderTrans[i].RcvdQty.ToString());
                        dataGridView1[27, intRow].Value = Convert.ToDouble(lstOrderTrans[i].PendingQty.ToString());
                        dataGridView1[33, intRow].Value = Convert.ToDouble(lstOrderTrans[i].PendingQty.ToString());
                        dataGridView1[28, intRow].Value = Convert.ToDouble(lstOrderTrans[i].PendingQty.ToString());
                        dataGridView1[29, intRow].Value = Convert.ToDouble(lstOrderTrans[i].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[32, intRow].Value = lstOrderTrans[i].StockQty__IT_StockQty.ToString();
                        dataGridView1[34, intRow].Value = lstOrderTrans[i].Rate__IT_Rate.ToString();
                        dataGridView1[35, intRow].Value = lstOrderTrans[i].Total1__IT_Total1.ToString();
                        dataGridView1[11, intRow].Value = lstOrderTrans[i].HSNCode;
                        dataGridView1[12, intRow].Value = lstOrderTrans[i].HSNId__IT_HSNId;
                        dataGridView1[40, intRow].Value = lstOrderTrans[i].Remark4__IT_Remark4.ToString();
                        dataGridView1[41, intRow].Value = lstOrderTrans[i].DisPer__IT_DisPer.ToString();
                        dataGridView1[42, intRow].Value = lstOrderTrans[i].DisAmt__IT_DisAmt.ToString();
                        dataGridView1[45, intRow].Value = lstOrderTrans[i].TaxablAmt__IT_TaxablAmt.ToString();
                        dataGridView1[46, intRow].Value = lstOrderTrans[i].CGSTPer__IT_CGSTPer.ToString();
                        dataGridView1[47, intRow].Value = lstOrderTrans[i].CGSTAmt__IT_CGSTAmt.ToString();
                        dataGridView1[48, intRow].Value = lstOrderTrans[i].SGSTPer__IT_SGSTPer.ToString();
                        dataGridView1[49, intRow].Value = lstOrderTrans[i].SGSTAmt__IT_SGSTAmt.ToString();
                        dataGridView1[50, intRow].Value = lstOrderTrans[i].IGSTPer__IT_IGSTPer.ToString();
                        dataGridView1[51, intRow].Value = lstOrderTrans[i].IGSTAmt__IT_IGSTAmt.ToString();
                        dataGridView1[52, intRow].Value = lstOrderTrans[i].TotalGST__IT_TotalGST.ToString();
                        dataGridView1[55, intRow].Value = lstOrderTrans[i].SubTotal__IT_SubTotal.ToString();
                    }
                    blnGridChanged = false;
                    // Recalculates the grid's tax and totals using the GST registration type and
                    // the reverse-charge setting before the totals are read back.
                    Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                    int intRcount = dataGridView1.Rows.Count;
                    // The last grid row holds the totals: column 28 supplies txtP and column 55
                    // supplies txtTotal.
                    txtP.Text = dataGridView1[28, intRcount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, intRcount - 1].Value.ToString();
                    blnGridChanged = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region key press Validation for txtbox
        /// <summary>
        /// Filters keystrokes so the text box only accepts digits, backspace and at most one
        /// decimal point, and it does this by setting e.Handled to true to drop a key.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // When the text already holds a point, a second '.' is rejected. For example, with
                // "12.5" a '.' key is dropped, and with "12" it is accepted.
                if (t.Text.Contains('.') == true)
                {
                    // Codes 48 to 57 are the characters '0' to '9' and 8 is backspace; any other
                    // key is marked handled and never reaches the box.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Standard_Source_Code
        /// <summary>
        /// On load, the form writes start and end log entries around applying the theme and putting
        /// focus on the customer list.
        /// </summary>
        private void frmSalesChallanGSTNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Standard_Source_Code
        /// <summary>
        /// Sets where the customer pick list appears, offset from the gbWork group box, and limits
        /// it to the customer account group of Program.MyCmp2.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Standard_Source_Code
        /// <summary>
        /// Loads the chosen customer's account row and uses it to fill the agent, transport,
        /// delivery, discount, GST type and state code, and to run a credit check.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;
                // The item entry fields are cleared first, so a half-entered line from the
                // previous customer does not survive the switch.
                Clear_GridTextBoxes();
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable dtacc = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dtacc);
                    if (dtacc.Rows.Count > 0)
                    {
                        // The agent is replaced only when the account has an agent id, so an empty
                        // value keeps whatever agent was already selected.
                        if (dtacc.Rows[0]["AD_AgentId1"] != null && dtacc.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(dtacc.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = (dtacc.Rows[0]["SubAgent"].ToString());
                        }
                        txtTransport.Text = dtacc.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = dtacc.Rows[0]["AD_DeliveryAt"].ToString();
                        // Discount, ClosingBal and CreaditLimit are form fields that are only
                        // assigned when their column has a value, so a blank column leaves the
                        // previous value in place.
                        if (dtacc.Rows[0]["AD_Discount"] != null && dtacc.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            Discount = Convert.ToDouble(dtacc.Rows[0]["AD_Discount"].ToString());
                        }
                     
                        if (dtacc.Rows[0]["AB_Closing"] != null && dtacc.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            ClosingBal = Convert.ToDouble(dtacc.Rows[0]["AB_Closing"].ToString());
                        }
                        if (dtacc.Rows[0]["AD_CreditLimit"] != null && dtacc.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreaditLimit = Convert.ToDouble(dtacc.Rows[0]["AD_CreditLimit"].ToString());
                        }
                        cmbRegisterd.Text = dtacc.Rows[0]["AD_GSTType"].ToString();
                        // txtDiscper shows the account discount, and Clear_GridTextBoxes puts the
                        // same value back after each line is added.
                        txtDiscper.Text = Discount.ToString();
                        // The old state code is kept before it is overwritten so the two can be
                        // compared below.
                        string Statecode = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = dtacc.Rows[0]["AD_GStateCode"].ToString();
                        // Without a GST state code, Add and Save stay disabled and the method
                        // returns early, which also skips the HSN refresh at the end.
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
                        // The grid is rebuilt only when the state code differs from the previous
                        // customer's, and AddColumns then discards every line already in the grid.
                        if (txtGStateCode.Text != Statecode)
                        {
                            this.AddColumns();
                        }

                        string message;
                        // The credit check runs only for a positive limit. For example, a limit of
                        // 50000 with a closing balance of 62000 shows the error message, and a
                        // limit of 0 shows none.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {
                                message = "Credit Limit exceeds...!!!" + System.Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + System.Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ";

                                MessageBox.Show(message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        int intRateListId = 0;
                        if (dtacc.Rows[0]["AD_RatelistId"] != null && dtacc.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            intRateListId = int.Parse(dtacc.Rows[0]["AD_RatelistId"].ToString());
                        }
                    }
                }
                // This runs for every selection that has a state code and also when SelId is 0,
                // after all the account fields above have been set.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Standard_Source_Code
        /// <summary>
        /// Reloads the unit combo from the unit master and selects the first unit. Each item holds
        /// the unit text and its id, and SetAddItemNew later reads both from the selection.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<ABM6_Item.UnitMaster> ObjUnitCol = new List<ABM6_Item.UnitMaster>();
                ObjUnitCol = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                // With an empty unit list the combo is left with no items and nothing selected.
                if (ObjUnitCol.Count > 0)
                {
                    for (int i = 0; i < ObjUnitCol.Count; i++)
                    {
                        cmbUnit.Items.Add(new Weldano.AmisysItem(ObjUnitCol[i].Unit__UM_Unit.ToString(), ObjUnitCol[i].UnitID__UM_Id));
                    }
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Standard_Source_Code
        /// <summary>
        /// Sets the position and size of the agent pick list and limits it to two account groups,
        /// agents and supplier agents, passed as a comma-separated list.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Standard_Source_Code
        /// <summary>
        /// Fills the item group combo from the item groups and puts a "--ALL--" entry with id 0 at
        /// index 0.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> ObjItemCol = new List<ABM6_Item.ItemGroup>();
                ObjItemCol = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--", 0));
                if (ObjItemCol.Count > 0)
                {
                    for (int i = 0; i < ObjItemCol.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(ObjItemCol[i].Name__IM_ItemName.ToString(), ObjItemCol[i].Id__IM_ItemId));
                        if (ObjItemCol[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // Because of the leading "--ALL--" entry, group i of the list sits at
                            // combo index i + 1.
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region
        /// <summary>
        /// Clears the grid and rebuilds the "SalesGChallanNew" GST layout. Row 0 is hidden and cell
        /// 0 of the second-to-last row is replaced with a checkbox cell set to true.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Guards the structural changes below from grid-change handling until the layout
                // is complete.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;

                Weldano.AmiGridView.SetGridViewInvoice_GST("SalesGChallanNew", ref dataGridView1);
                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                // The layout must have at least two rows here, and Rows.Count - 2 counts from the
                // end so the cell stays correct whatever number of rows the layout call adds.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = chk;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region
        /// <summary>
        /// Validates the entry fields and then writes them into the grid as an item row. The row is
        /// new when Flag is "N" and is the row in IntRow otherwise. The grid is then recalculated,
        /// the totals are read back and the entry fields are reset for the next line.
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

                // In MTRS mode the metres field is checked, otherwise the pieces field. An empty
                // or non-positive value asks for confirmation, and "No" returns focus to the
                // field.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (txtMtrs.Text == "" || Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
                    {
                        DialogResult drmsg = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (drmsg == DialogResult.No)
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
                        DialogResult drmsg = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (drmsg == DialogResult.No)
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }

                if (txtRate.Text == "" || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult drmsg = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (drmsg == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                int intInsertrow = 1;
                string Status = "";


                int intRcount = dataGridView1.Rows.Count;
                // Looks for another item row, skipping the row being edited, that holds the
                // selected item id in column 4. The scan covers rows from 0 up to the row count
                // minus 34.
                for (int i = 0; i < intRcount - 34; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            Status = "T";
                        }
                    }
                }
                // A duplicate is allowed only when the user confirms it, so answering No leaves
                // the grid untouched.
                if (Status.ToString() == "T")
                {
                    DialogResult drmsg = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (drmsg == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                blnGridChanged = false;
                // A new line goes directly after the last item row. With two item rows in rows 1
                // and 2, intInsertrow counts up from 1 to 3 and the row is inserted at 3.
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            intInsertrow += 1;
                        }
                    }
                    dataGridView1.Rows.Insert(intInsertrow, 1);
                }
                else
                {
                    // In edit mode the values below overwrite the row recorded in IntRow in place,
                    // without inserting a row.
                    intInsertrow = IntRow;
                }
                dataGridView1[0, intInsertrow].Value = intInsertrow;
                dataGridView1[1, intInsertrow].Value = 0;

                dataGridView1[2, intInsertrow].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, intInsertrow].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, intInsertrow].Value = alstItem.SelId;
                dataGridView1[5, intInsertrow].Value = alstItem.SelText;
                // Column 8 takes the unit id and column 9 its text, both from the AmisysItem in
                // cmbUnit.
                dataGridView1[8, intInsertrow].Value = ((Weldano.AmisysItem)cmbUnit.SelectedItem).Value.ToString();
                dataGridView1[9, intInsertrow].Value = ((Weldano.AmisysItem)cmbUnit.SelectedItem).Text.ToString();
                dataGridView1[10, intInsertrow].Value = "I";
                //-----------------
                dataGridView1[16, intInsertrow].Value = txtpartyname.Text.ToString();
                dataGridView1[17, intInsertrow].Value = txtCustPONoT.Text.ToString();
                dataGridView1[18, intInsertrow].Value = dtpCustPOdateT.Value;
                dataGridView1[19, intInsertrow].Value = txtDeliveryschedule.Text.ToString();
                dataGridView1[22, intInsertrow].Value = dateTimePicker1.Value;
                dataGridView1[23, intInsertrow].Value = txtPartNo.Text.ToString();

                dataGridView1[28, intInsertrow].Value = txtPcs.Text.ToString();
                dataGridView1[29, intInsertrow].Value = txtMtrs.Text.ToString();
                if (cmbPCSMtrs.Text == "PCS")
                {
                    // Column 31 stores the rate basis as "P" for pieces and "M" for metres.
                    dataGridView1[31, intInsertrow].Value = "P";
                }
                else
                {
                    dataGridView1[31, intInsertrow].Value = "M";
                }
                dataGridView1[33, intInsertrow].Value = txtPcs.Text.ToString();

                dataGridView1[34, intInsertrow].Value = txtRate.Text;
                dataGridView1[35, intInsertrow].Value = txtTotal1.Text.ToString();
                dataGridView1[11, intInsertrow].Value = alstHSNCode.SelText;
                dataGridView1[12, intInsertrow].Value = alstHSNCode.SelId;

                //New Tax Column......

                string strDisc = txtDiscper.Text.ToString();
                // Column 40 keeps the discount text as typed, and column 41 gets it with "%" and
                // "=" removed and trimmed, so "5 %" becomes "5".
                dataGridView1[40, intInsertrow].Value = strDisc.ToString();
                strDisc = strDisc.Replace("%", string.Empty);
                strDisc = strDisc.Replace("=", string.Empty);
                dataGridView1[41, intInsertrow].Value = strDisc.Trim();

                dataGridView1[42, intInsertrow].Value = txtDiscAmt.Text.ToString();

                dataGridView1[45, intInsertrow].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, intInsertrow].Value = txtcgstper.Text.ToString();
                dataGridView1[47, intInsertrow].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, intInsertrow].Value = txtsgstper.Text.ToString();

                dataGridView1[49, intInsertrow].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, intInsertrow].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, intInsertrow].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, intInsertrow].Value = txtTotalGST.Text.ToString();

                dataGridView1[55, intInsertrow].Value = txtNetAmt.Text.ToString();
                //----------------
                dataGridView1.CurrentCell = dataGridView1[0, intInsertrow];

                // Recomputes the grid's tax and totals, and the totals row is read only after this
                // call.
                Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");

                blnGridChanged = true;
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                // Resets to add mode so the next Add appends a row instead of overwriting the
                // edited one.
                Flag = "N";
                btnAdd.Text = "&Add";
                this.Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Standard_Source_Code
        /// <summary>
        /// Adds the current entry and then moves focus as set by AddItemFocus in the Invoice
        /// section of the company INI file, which defaults to "Group".
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Focus moves after this call even when SetAddItemNew returned early on a failed
                // check.
                SetAddItemNew();
                string strSelection;
                strSelection = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                // "Item" focuses the item list, "Barcode" leaves focus where it is, and any other
                // value focuses the group combo.
                if (strSelection == "Item")
                {
                    alstItem.Focus();
                }
                else if (strSelection == "Barcode")
                {
                    ;
                }
                else
                {
                    cmbGroup.Focus();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region 
        /// <summary>
        /// Resets every item entry control and sets IntRow to -1 so that no grid row is marked for
        /// editing.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtpartyname.Text = "";
                txtDeliveryschedule.Text = "";
                txtPartNo.Text = "";
                txtCustPONoT.Text = "";
                txtMtrs.Text = "";
                // The discount goes back to the current customer's account discount instead of
                // blank.
                txtDiscper.Text = Discount.ToString();

                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";

                txtCustPONoT.Text = "";
                dtpCustPOdateT.Value = DateTime.Now;

                dateTimePicker1.Value = DateTime.Now;

                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";

                // The PCS/MTRS list is rebuilt each time with PCS selected, so a new line starts
                // in pieces mode.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();


                // Refilling the units reselects the first unit for the next line.
                Fill_ComboUnit();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}

/*
 * Lets the form fill a sales invoice grid and its header fields from saved challans, and supplies
 * the customer, agent, delivery and transport pick lists and the item-group combo.
 * Fill_DirectData_FromChallan and Fill_TransactionINvoice write rows into dataGridView1 using
 * fixed column indexes, and each row is tagged "I" in column 10. Set_Existing_Value reads those
 * same columns back into invoice transaction objects, so the indexes must agree across these
 * methods and the layout set by AddColumns. btnAdd_Click links the two directions: it snapshots
 * the grid and hands it to the pending-roll dialog, then refills the grid from what the dialog
 * returns. Every method catches its own exceptions, shows the message and writes it to the
 * exception log, so a failure stops only that method and leaves the grid as far as it got.
 */
#region using...

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Account;
using ABM6_Invoice;
using System.Reflection;
using ObbeNix;
using ClassLibrary1;
using CrystalDecisions.CrystalReports.Engine;
using ABM6_Reports;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;

#endregion

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRKTTNew : Form
    {
        #region Functions...

        /// <summary>
        /// Fills the header controls from the first challan returned for Id and joins the invoice
        /// and bale numbers of all returned challans. It then appends one grid row per challan
        /// transaction, runs the GST grid calculation and copies the grand total into txtTotal. It
        /// does not clear the grid first, so callers are expected to have rebuilt it with
        /// AddColumns.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.Challan> lstChallan = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan oChallan = new ABM6_Challan.Defination.Challan();
                // The INI flag defaults to "F", so the customer list stays editable unless the
                // company file sets it to "T".
                string Flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (Flag == "T")
                {
                    alstcustomerNew.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                }

                // If no challan comes back, lstChallan[0] throws. The catch then shows the error,
                // and no header field or grid row is filled.
                lstChallan = ObjChallanDL.Read_ChallanForInvoice(Id);
                oChallan = lstChallan[0];
                // Builds comma-separated lists across all challans. For example, invoice numbers
                // 12 and 15 give "12,15," during the loop and "12,15" after the trailing comma is
                // cut off below.
                String strInvoiceNo = "";
                string strBaleNo = "";
                for (int k = 0; k < lstChallan.Count; k++)
                {
                    strInvoiceNo = strInvoiceNo + lstChallan[k].InvoiceNumber__IM_InvoiceNo + ",";
                    strBaleNo = strBaleNo + lstChallan[k].BaleNo__IM_BaleNo + ",";
                }
                // The loop adds a comma for each challan, so the length is above zero whenever at
                // least one challan was read. The check only protects the Substring call from the
                // empty case.
                if (strInvoiceNo.Length > 0)
                    strInvoiceNo = strInvoiceNo.Substring(0, strInvoiceNo.Length - 1);
                if (strBaleNo.Length > 0)
                    strBaleNo = strBaleNo.Substring(0, strBaleNo.Length - 1);
                txtChallanNo.Text = strInvoiceNo.ToString();
                txtBaleNo.Text = strBaleNo.ToString();

                // Code for show customer details 
                // SelId = Id ,SelText = Text , lblText = Show with Label , SelName = Show with Name
                alstcustomerNew.SelId = int.Parse(oChallan.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = oChallan.CustName.ToString();
                txtLrNo.Text = oChallan.LRNo__IM_LRNo.ToString();
                txtcustrefNo.Text = oChallan.CustRefNo__IM_CustRefNo.ToString();
                txtNoOfBales.Text = oChallan.NoOFBale__IM_NoOfBale.ToString();



                // Both the invoice date and the challan date pickers take the challan's date. Only
                // the LR date has its own source.
                dtpDate.Value = oChallan.Date__IM_Date;
                dtpChallanDate.Value = oChallan.Date__IM_Date;
                dtpLrDate.Value = oChallan.LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(oChallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = oChallan.AgentName.ToString();

                alstHaste.SelId = oChallan.HasteId__IM_HasteId;
                alstHaste.SelText = oChallan.HasteName;

                // The transport name goes into both the pick list text and the plain text box,
                // which keeps them in step.
                alstTrasport.SelText = oChallan.TransportName__IM_Transport.ToString();
                txtTransport.Text = oChallan.TransportName__IM_Transport.ToString();

                alstDelivery.SelText = oChallan.DeliveryAt__IM_DeliveryAt.ToString();

                txtRemarks.Text = oChallan.Remarks1__IM_Remarks1;

                ItemGroup oItemGroup = new ItemGroup();
                ABM6_Item.Item oItem = new ABM6_Item.Item();

                List<ChallanTransaction> lstChallanTransaction = new List<ChallanTransaction>();
                // The line items are read with the form-level strChallanId rather than the Id
                // parameter, so that field must already hold the matching challan id before this
                // method runs.
                lstChallanTransaction = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);
                int ItemId = 0; int ID = 0;
                for (int j = 0; j < lstChallanTransaction.Count; j++)
                {
                    // Each new row is inserted at index j + 1 so that row 0, hidden by AddColumns,
                    // stays first. Column 0 gets the serial number 1, 2, 3 and so on.
                    dataGridView1.Rows.Insert(j + 1, 1);
                    dataGridView1[0, j + 1].Value = (j + 1);
                    ItemId = System.Convert.ToInt32(lstChallanTransaction[j].ItemId__IT_ItemId.ToString());
                    oItem = Program.ObjItemDL.ReadItem(ItemId);
                    ID = System.Convert.ToInt32(oItem.GroupNo__IM_GrpNo.ToString());
                    // Column 1 holds the selected customer id here. Set_Existing_Value later reads
                    // column 1 back as the transaction Id.
                    dataGridView1[1, j + 1].Value = alstcustomerNew.SelId;
                    dataGridView1[2, j + 1].Value = ID;
                    dataGridView1[3, j + 1].Value = oItem.GroupName;

                    dataGridView1[4, j + 1].Value = lstChallanTransaction[j].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, j + 1].Value = lstChallanTransaction[j].ItemName.ToString();
                    // The "I" in column 10 marks the row as an item row. Set_Existing_Value only
                    // collects rows that carry this marker.
                    dataGridView1[10, j + 1].Value = "I";
                    dataGridView1[6, j + 1].Value = lstChallanTransaction[j].Desc1__IT_Desc1;
                    dataGridView1[7, j + 1].Value = lstChallanTransaction[j].Desc2__IT_Desc2;

                    dataGridView1[8, j + 1].Value = lstChallanTransaction[j].Desc3__IT_Desc3;
                    // Column 31 carries the rate type, and Set_Existing_Value reads it back
                    // without a null check, so every item row needs a value here.
                    dataGridView1[31, j + 1].Value = lstChallanTransaction[j].RateType__IT_RateType.ToString();
                    dataGridView1[21, j + 1].Value = lstChallanTransaction[j].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, j + 1].Value = lstChallanTransaction[j].Desc4__IT_Desc4; // Remarks
                    dataGridView1[22, j + 1].Value = lstChallanTransaction[j].Remark2__IT_Remark2.ToString(); // Machine

                    dataGridView1[33, j + 1].Value = System.Convert.ToDouble(lstChallanTransaction[j].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, j + 1].Value = System.Convert.ToDouble(lstChallanTransaction[j].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, j + 1].Value = System.Convert.ToDouble(lstChallanTransaction[j].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, j + 1].Value = lstChallanTransaction[j].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, j + 1].Value = lstChallanTransaction[j].Pcs__IT_Pcs.ToString();

                    dataGridView1[34, j + 1].Value = lstChallanTransaction[j].Rate__IT_Rate.ToString();
                    dataGridView1[35, j + 1].Value = lstChallanTransaction[j].SubTotal__IT_SubTotal.ToString();
                }
                // The GST calculation must run after all rows are in, because the total read next
                // comes from the grid's last row. This code relies on that calculation to fill
                // column 55 of that row.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                int RowCount = dataGridView1.Rows.Count;
                txtTotal.Text = dataGridView1[55, RowCount - 1].Value.ToString();

            }

            catch (Exception ex)
            {
                // Builds the log text as form name, method name, exception message and source. It
                // shows it to the user, then writes it to the exception log. Rows already inserted
                // before the failure stay in the grid.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Form Events ...
        /// <summary>
        /// Writes a start entry to the form log, applies the theme and the current user's rights to
        /// the controls, then writes an end entry through the general log.
        /// </summary>
        private void frmGSRKTTNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region alstcustomerNew ...
        /// <summary>
        /// Places the customer popup 30 pixels to the right of the control at the same height, with
        /// a fixed size of 500 by 500.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = alstcustomerNew.Location.X + 30;
                alstcustomerNew.Y_Axis = alstcustomerNew.Location.Y;
                alstcustomerNew.W_Width = 500;
                alstcustomerNew.H_Height = 500;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// When a customer is picked, fills agent, transport, city, credit days, GST state code,
        /// registration type and closing balance from that customer's account. It also turns Add
        /// and Save on or off depending on whether a GST state code exists.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                // The global customer id is stored before the id check, so a selection with id 0
                // still overwrites it even though nothing else is loaded.
                Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;
                string SelTxt = alstcustomerNew.SelText;
                long SelID = alstcustomerNew.SelId;
                if (SelID > 0)
                {
                    ABM6_Account.Account objAccount = new ABM6_Account.Account();
                    objAccount = Program.ObjAccountDL.ReadAccountNew(SelID);
                    // The agent name is only copied when present, but the agent id is always
                    // parsed. An account with no agent name can therefore leave the old agent text
                    // beside a new id.
                    if (objAccount.AccDetails.AgentName1 != null)
                    {
                        alstAgent.SelText = objAccount.AccDetails.AgentName1;
                    }
                    alstAgent.SelId = int.Parse(objAccount.AccDetails.AgentId1__AD_AgentId1.ToString());

                    if (objAccount.AccDetails.Transport__AD_Transport != null)
                    {
                        alstTrasport.SelText = objAccount.AccDetails.Transport__AD_Transport;
                    }

                    if (objAccount.AccDetails.Transport__AD_Transport != null)
                    {
                        txtTransport.Text = objAccount.AccDetails.Transport__AD_Transport.ToString();
                    }

                    if (objAccount.AccDetails.City__AD_City != null)
                    {
                        txtCity.Text = objAccount.AccDetails.City__AD_City;
                    }

                    txtpymtdays.Text = objAccount.AccDetails.creditDays__AD_CreditDays.ToString();
                    double Disc = objAccount.AccDetails.Discount__AD_Discount;

                    txtGStateCode.Text = objAccount.AccDetails.GStateCode__AD_GStateCode.ToString();
                    cmbRegisterd.Text = objAccount.AccDetails.GSTType__AD_GSTType;

                    string GstCode = txtGStateCode.Text.ToString();
                    // An account without a GST state code blocks invoicing. Add and Save are
                    // disabled and the method returns before the closing balance and discount are
                    // shown.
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

                    DateTime dt = dtpDate.Value;
                    double cb = objAccount.Closing__AM_Closing;
                    // Shows the closing balance followed by a space and the sign. For example, a
                    // closing of 1500 appears as "1500 " and then the sign text.
                    txtCustClosing.Text = cb.ToString() + " " + objAccount.ClosingSign__AM_ClosingSign.ToString();
                    // The account discount is applied only when the INI flag is "T" and a new
                    // invoice is being entered, and only if the target cell is visible.
                    string CustomerDiscount = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "F");
                    if (CustomerDiscount == "T")
                    {
                        if (SaveFlag == "New")
                        {
                            // The row is counted from the end of the grid, 20 rows before the
                            // last. With 25 rows, row 5 is used. The grid needs at least 20 rows,
                            // or the index is negative and the catch reports the error.
                            if (dataGridView1[34, dataGridView1.Rows.Count - 20].Visible == true)
                            {
                                dataGridView1[34, dataGridView1.Rows.Count - 20].Value = Disc;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region alstDelivery  ...
        /// <summary>
        /// Loads keyword list 2 and turns each entry into a list item of its key value and id for
        /// the delivery pick list. The list is rebuilt each time it is shown.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> lstAccount = new List<ABM6_Item.Keyword>();
                lstAccount = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> lstAmisysItem = new List<AmisysItem>();
                for (int i = 0; i < lstAccount.Count; i++)
                {
                    lstAmisysItem.Add(new AmisysItem(lstAccount[i].KeyValue__Z_KeyValue, lstAccount[i].Id__Z_Id));
                }
                alstDelivery.Items = lstAmisysItem;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region alstAgent ...
        /// <summary>
        /// Positions the agent popup from the work group box rather than from the agent control. It
        /// fills the popup with accounts of the global agent group.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y - 10;
                alstAgent.W_Width = alstAgent.Width;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region alstTrasport ...
        /// <summary>
        /// Works like the delivery list, but loads keyword list 1 for the transport pick list.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> lstAccount = new List<ABM6_Item.Keyword>();
                lstAccount = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> lstAmisysItem = new List<AmisysItem>();
                for (int i = 0; i < lstAccount.Count; i++)
                {
                    lstAmisysItem.Add(new AmisysItem(lstAccount[i].KeyValue__Z_KeyValue, lstAccount[i].Id__Z_Id));
                }
                alstTrasport.Items = lstAmisysItem;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Group ...
        /// <summary>
        /// Reloads the item-group combo and preselects the group whose id matches the global item
        /// group.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> lstAccount = new List<ItemGroup>();
                lstAccount = Program.ObjItemDL.ComboItemGroup();
                // Items are cleared first so that repeated calls do not add duplicate groups.
                cmbGroup.Items.Clear();
                if (lstAccount.Count > 0)
                {
                    for (int j = 0; j < lstAccount.Count; j++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstAccount[j].Name__IM_ItemName.ToString(), lstAccount[j].Id__IM_ItemId));
                        // The item index j matches the list index because items are added in the
                        // same order, which lets the matching group's text be set by position.
                        if (lstAccount[j].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[j].ToString();
                        }
                    }
                    // With no global item group set (0), the first group is shown. A nonzero id
                    // that matches no group leaves the combo text unchanged.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                    else
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        } 
        #endregion
        #region AddColumns....
        /// <summary>
        /// Rebuilds the invoice grid from the "SalesGInvoiceNew" layout. It clears rows and
        /// columns, turns on full-row selection and stops users from adding rows. It hides row 0
        /// and puts a ticked check box in column 0 of the second-to-last row.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // The flag stays false while the grid is rebuilt and is set back to true only at
                // the end. If any step throws, it stays false.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                // Everything after this depends on the layout setup creating at least two rows.
                // Row 0 and the row at Count - 2 are addressed directly.
                AmiGridView.SetGridViewInvoice("SalesGInvoiceNew", ref dataGridView1);
                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell chkCell = new DataGridViewCheckBoxCell();
                // Replacing the cell with a check box lets column 0 of that row hold a boolean
                // instead of a serial number.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = chkCell;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Check Duplicate Entry...
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #endregion

        #region  Event ...
        #region btnAdd_Click
        /// <summary>
        /// Checks that a customer and an item are selected, then opens the pending-roll dialog for
        /// that item. The dialog is modal. When it closes without cancelling, the grid is refilled
        /// from the rows it returns.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Both checks return early and move focus to the empty selector, so the dialog
                // never opens without a customer and an item.
                if (alstcustomerNew.SelText.ToString() == "")
                {
                    MessageBox.Show("Select Customer First ");
                    alstcustomerNew.Focus();
                    return;
                }
                if (alstItem.SelText.ToString() == "")
                {
                    MessageBox.Show("Select First Item");
                    alstItem.Focus();
                    return;
                }

                ABM_6.Forms.Invoice.frmPendinRoll ObjPendingRoll = new ABM_6.Forms.Invoice.frmPendinRoll();
                ObjPendingRoll.ItemId = alstItem.SelId;
                // The grid id is passed only when editing, so the dialog can tell an existing
                // invoice's rows apart.
                if (SaveFlag == "Edit")
                {
                    ObjPendingRoll.GvId = GvId;
                }
                ObjPendingRoll.ItemName =  alstItem.SelText;
                ObjPendingRoll.SaveFlag = SaveFlag;
                // "SR" is passed as the invoice flag for this form's entries.
                ObjPendingRoll.InvoiceFlag = "SR";
                ObjPendingRoll.CustId = alstcustomerNew.SelId;
                // Must run before the next line. Set_Existing_Value replaces
                // TemplstPendingInvoiceTran with a new list built from the grid, and the dialog
                // receives that list.
                Set_Existing_Value();
                ObjPendingRoll.tempObjlstInvoiceTran = TemplstPendingInvoiceTran;
                ObjPendingRoll.ShowDialog();
                // Only a "N" cancel flag applies the dialog's list. Any other value leaves the
                // grid untouched.
                if (ObjPendingRoll.CancelFlag == "N")
                {
                    lstPendingInvoiceTran = ObjPendingRoll.ObjlstInvoiceTran;
                    Fillgv_FromPendingRoll(lstPendingInvoiceTran);
                }
                if (SaveFlag == "New")
                {
                }
                else if (SaveFlag == "Edit")
                {
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// Rebuilds TemplstPendingInvoiceTran from every grid row marked "I" in column 10,
        /// converting the cell texts back into transaction fields. It logs each row's key values as
        /// it goes.
        /// </summary>
        public void Set_Existing_Value()
        {
            try
            {
                // A new list is made on each call, so earlier snapshots held elsewhere are not
                // changed.
                TemplstPendingInvoiceTran = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Reading column 10 calls ToString on the value directly. A row whose column
                    // 10 is null throws, and the catch leaves the list holding only the rows
                    // before it.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction oInvoicetemp = new ABM6_Invoice.Defination.InvoiceTransaction();
                        // Columns 0, 1, 4 and 5 are required and have no null check. Empty or
                        // non-numeric text in the numeric ones stops the whole snapshot through
                        // the catch.
                        oInvoicetemp.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";

                        oInvoicetemp.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";

                        oInvoicetemp.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";

                        oInvoicetemp.ItemName = dataGridView1[5, i].Value.ToString(); // To Get Name For GST Calc
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";

                        // Optional columns are copied only when they hold non-empty text, so a
                        // blank cell keeps the transaction object's default value.
                        if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                        {
                            oInvoicetemp.Desc1__IT_Desc1 = dataGridView1[7, i].Value.ToString();
                        }

                        if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                        {
                            oInvoicetemp.Desc3__IT_Desc3 = dataGridView1[8, i].Value.ToString();
                        }

                        if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                        {
                            oInvoicetemp.Desc4__IT_Desc4 = dataGridView1[11, i].Value.ToString();
                        }

                        if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                        {
                            oInvoicetemp.PTS__IT_PTS = Convert.ToDouble(dataGridView1[16, i].Value.ToString());
                        }

                        if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                        {
                            oInvoicetemp.PTR__IT_PTR = Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                        }

                        if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                        {
                            oInvoicetemp.Packing__IT_Packing = Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                        }

                        if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                        {
                            oInvoicetemp.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[19, i].Value.ToString());
                        }

                        if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                        {
                            oInvoicetemp.StockRemarks__IT_StockRemarks = dataGridView1[24, i].Value.ToString();
                        }

                        // Columns 20, 21 and 22 are read without a null check, and 21 and 22 must
                        // parse as numbers. Rows filled by the challan loaders must therefore set
                        // them for this method to succeed.
                        oInvoicetemp.Extra1__IT_Extra1 = dataGridView1[20, i].Value.ToString();
                        oInvoicetemp.Flag__IT_Flag = Convert.ToInt32(dataGridView1[21, i].Value.ToString());
                        oInvoicetemp.RefId__IT_refId = Convert.ToInt64(dataGridView1[22, i].Value.ToString());

                        oInvoicetemp.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";

                        oInvoicetemp.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, i].Value.ToString());

                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            oInvoicetemp.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }

                        TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, i].Value.ToString() + " ,";
                        oInvoicetemp.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());

                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";

                        oInvoicetemp.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        oInvoicetemp.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();

                        oInvoicetemp.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";

                        // Each row is added in grid order, so the list order follows the on-screen
                        // order.
                        TemplstPendingInvoiceTran.Add(oInvoicetemp);

                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        // TransactionLogString is only appended to here and never reset. Each log
                        // entry includes all text gathered before it, including earlier rows and
                        // earlier calls.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region Fill_TransactionINvoice
        /// <summary>
        /// This fills the grid from the item details of every challan in the list. AddColumns runs
        /// once before the first item row is inserted, which clears the grid.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int ItemId;
                int ID;
                ItemGroup oItemGroup = new ItemGroup();
                ABM6_Item.Item oItem = new ABM6_Item.Item();
                // The challan count is taken before AddColumns clears the grid, so the outer loop
                // runs once per challan in the list.
                int a = ObjlstChallanTran.Count;
                AddColumns();
                for (int j = 0; j < a; j++)
                {
                    for (int i = 0; i < ObjlstChallanTran[j].ItemDetail.Count; i++)
                    {
                        // Rows are inserted from index 1 for each challan, below the hidden row 0.
                        // Serial numbers in column 0 start again at 1 for every challan.
                        dataGridView1.Rows.Insert(i + 1, 1);
                        dataGridView1[0, i + 1].Value = (i + 1);
                        ItemId = System.Convert.ToInt32(ObjlstChallanTran[j].ItemDetail[i].ItemId__IT_ItemId.ToString());
                        oItem = Program.ObjItemDL.ReadItem(ItemId);
                        ID = System.Convert.ToInt32(oItem.GroupNo__IM_GrpNo.ToString());
                        // The group name here comes from a separate group lookup by the item's
                        // group number. Fill_DirectData_FromChallan uses the name carried on the
                        // item instead.
                        oItemGroup = Program.ObjItemDL.ReadGrpItem(ID);
                        // Column 1 is set to the fixed text "1", which Set_Existing_Value later
                        // parses as the transaction Id.
                        dataGridView1[1, i + 1].Value = "1";
                        dataGridView1[2, i + 1].Value = ID;
                        dataGridView1[3, i + 1].Value = oItemGroup.Name__IM_ItemName;

                        dataGridView1[4, i + 1].Value = ObjlstChallanTran[j].ItemDetail[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, i + 1].Value = ObjlstChallanTran[j].ItemDetail[i].ItemName.ToString();
                        dataGridView1[10, i + 1].Value = "I";
                        dataGridView1[6, i + 1].Value = ObjlstChallanTran[j].ItemDetail[i].Desc1__IT_Desc1;

                        dataGridView1[7, i + 1].Value = ObjlstChallanTran[j].ItemDetail[i].Desc2__IT_Desc2;
                        dataGridView1[32, i + 1].Value = System.Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, i + 1].Value = System.Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, i + 1].Value = System.Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].Pcs__IT_Pcs.ToString());
                        // Column 29 receives the metres value.
                        dataGridView1[29, i + 1].Value = System.Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].Mtrs__IT_Mtrs.ToString());

                        // Unlike Fill_DirectData_FromChallan, this loader does not run the GST
                        // calculation or set txtTotal after filling rates and subtotals.
                        dataGridView1[34, i + 1].Value = ObjlstChallanTran[j].ItemDetail[i].Rate__IT_Rate.ToString();
                        dataGridView1[35, i + 1].Value = ObjlstChallanTran[j].ItemDetail[i].SubTotal__IT_SubTotal.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #endregion
    }
}

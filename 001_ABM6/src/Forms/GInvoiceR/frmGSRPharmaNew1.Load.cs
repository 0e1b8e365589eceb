/*
 * Drives the entry screen for a sales return. Picking a customer fills terms, discount, GST state,
 * a credit check and the rate list from the customer's account row, and lists the customer's
 * pending bills in DataGridView2. Entered items go into dataGridView1 and are totalled. The
 * customer selection handler is the main path: it clears the entry fields and reads the account.
 * When the GST state changes it rebuilds the item grid through AddColumns, then calls
 * Fill_PendingBill, which rebuilds the bill grid through Set_DataGridView before adding rows. The
 * fields IntRow, Flag, Discount and blnGridChanged are shared: IntRow and Flag choose between
 * adding and editing a row, and Discount refills txtDiscper on every clear. Each method catches
 * its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LorraTor;
using Weldano;
using ClassLibrary1;
using ABM6_Item;
using ABM6_Voucher;
using ABM6_Account;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRPharmaNew1 : Form
    {
        /// <summary>
        /// Edit-mode version of Fill_PendingBill. It lists the selected customer's pending bills,
        /// passing the Id of the record being edited to the reader. It also ticks each bill that
        /// carries item details and fills that bill's adjusted amount.
        /// </summary>
        public void Fill_PendingBill_Edit(Int64 Id)
        {
            try
            {
                Int32 Id1 = 0;
                // The customer comes from the list control, not from Id. With no customer selected
                // (SelId 0) nothing is read and the grid is left as it was.
                Id1 = alstcustomerNew.SelId;
                if (Id1 > 0)
                {
                    List<ABM6_reference.referenceM> oIncomes = new List<ABM6_reference.referenceM>();
                    ABM6_reference.referenceM oAccInfo = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    oIncomes = oAccInfo.Read_Pending_references_RCPTPYMT_Edit_July_18(Id1, "I", Id, "", "SR");
                    Int32 j = oIncomes.Count;
                    // The bill grid is rebuilt first so that the summary rows at indices 1 to 3
                    // exist before column 11 of row 1 is written below.
                    Set_DataGridView();
                    //total to set on A/c
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else
                        DataGridView2[11, 1].Value = 0;

                    // Each bill is inserted at Rows.Count - 1, ahead of the last row.
                    // Set_DataGridView has already written rows 0 to 3, so rows 1 and 2 keep their
                    // indices and the bills collect before the final row.
                    for (Int32 i = 0; i < j; i++)
                    {
                        Int32 oRow = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(oRow, 1);
                        DataGridView2[0, oRow].Value = "I";
                        // Column 1 of each new row is replaced with a checkbox cell so the bill
                        // can be ticked; it starts unticked.
                        DataGridViewCheckBoxCell myChkBox = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[oRow].Cells[1] = myChkBox;
                        DataGridView2[1, oRow].Value = false;

                        DataGridView2[2, oRow].Value = oIncomes[i].Id__R_Id;
                        DataGridView2[3, oRow].Value = oIncomes[i].Type__R_Type;
                        DataGridView2[4, oRow].Value = oIncomes[i].No__R_No;
                        DataGridView2[5, oRow].Value = "";
                        DataGridView2[6, oRow].Value = oIncomes[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, oRow].Value = "";
                        DataGridView2[8, oRow].Value = oIncomes[i].Amount__R_Amt;
                        DataGridView2[9, oRow].Value = oIncomes[i].TotalAmountRcvd;
                        DataGridView2[10, oRow].Value = oIncomes[i].AmountPending;
                        DataGridView2.Rows[oRow].DefaultCellStyle.BackColor = Color.Pink;
                        // A bill with item details is ticked and gets the detail amount in column
                        // 11. With several details each one overwrites the one before, so for
                        // details of 100 and 250 the cell ends at 250.
                        for (int k = 0; k < oIncomes[i].ItemDetail.Count; k++)
                        {
                            DataGridView2[11, oRow].Value = oIncomes[i].ItemDetail[k].Amt__R_Amt;
                            DataGridView2[1, oRow].Value = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error text joins the form name, method name, message and source. It is shown
                // to the user and written to the exception log, and the grid stays as far as the
                // loop got.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Key filter for numeric text boxes. Digits (48 to 57) and backspace (8) always pass, and
        /// a dot (46) passes only while the text has no dot yet. For text "12.5" a second dot is
        /// blocked; for "12" it is allowed. Setting Handled to true stops the key from reaching the
        /// box.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {

                if ((t.Text.Contains(".")))
                {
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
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
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Sets chkPrintPreview from the PrintPreview key of the SalesInvoiceNew section in the
        /// company INI file, using "T" when the key is absent. Any value other than "T" or "F"
        /// leaves the checkbox as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string s = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                if (s == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (s == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Fills cmbratelist with a "------" entry of value 0, then each account in the rate-list
        /// group, and selects the placeholder. Because the placeholder is added first, Items[0]
        /// exists even when no accounts come back.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> lstRatelist = new List<ABM6_Account.Account>();
                lstRatelist = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                cmbratelist.Items.Add(new AmisysItem("------", 0));
                if (lstRatelist.Count > 0)
                {
                    for (int i = 0; i < lstRatelist.Count; i++)
                    {
                        // Each entry pairs the account name with its Id. The customer handler
                        // later matches that Id against AD_RatelistId.
                        cmbratelist.Items.Add(new AmisysItem(lstRatelist[i].Name__AM_AccName.ToString(), lstRatelist[i].Id__AM_AccId));
                    }
                }
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
            }
        }
        /// <summary>
        /// On load the theme is applied and focus goes to the customer list, with a log line
        /// written at the start and at the end.
        /// </summary>
        private void frmGSRPharmaNew1_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Places the customer popup 125 pixels right of and 90 pixels below gbWork's corner, and
        /// sets its group to the customer group.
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
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Runs when a customer is picked. It records the Id globally, clears the item entry
        /// fields, then fills credit days, agent, transport, delivery, commission, discount, GST
        /// type, GST state and rate list from the customer's account row. It then warns on the
        /// credit limit, lists pending bills and puts the current total on the On A/c. rows.
        /// Selecting nothing (SelId 0) only clears the fields and refreshes the HSN code.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
              
                Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;

                // Clearing here still uses the previous customer's Discount for txtDiscper; the
                // new discount is written into the box further down.
                Clear_GridTextBoxes();
                if (alstcustomerNew.SelId > 0)
                {
                    string addstate;
                    DataTable dt = new DataTable();
                    // Only the first row of the returned table is used. An empty table skips all
                    // field filling, but the pending bills are still listed.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dt);
                    if (dt.Rows.Count > 0)
                    {

                        txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
                        // The agent is set only when AD_AgentId1 is non-empty; otherwise the agent
                        // chosen for the previous customer stays.
                        if (dt.Rows[0]["AD_AgentId1"] != null && dt.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(dt.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dt.Rows[0]["SubAgent"].ToString();
                        }
                        txtTransport.Text = dt.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = dt.Rows[0]["AD_DeliveryAt"].ToString();
                        //Agent Comm
                        if (dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();                         
                        }                        
                        //Payment Days
                        if (dt.Rows[0]["AD_CreditDays"] != null && dt.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
                        }
                        // These are reset before reading, so an empty column for this customer
                        // gives 0 rather than the last customer's value.
                        Discount = 0;
                        ClosingBal = 0;
                        CreaditLimit = 0;
                        //Discount
                        if (dt.Rows[0]["AD_Discount"] != null && dt.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            // Discount, ClosingBal and CreaditLimit are only assigned when their
                            // column is non-empty. An empty column leaves the field at 0.
                            Discount = Convert.ToDouble(dt.Rows[0]["AD_Discount"].ToString());
                            
                        }
                        //Outstanding
                        if (dt.Rows[0]["AB_Closing"] != null && dt.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            ClosingBal = Convert.ToDouble(dt.Rows[0]["AB_Closing"].ToString());
                        }
                        //Creadit Limit
                        if (dt.Rows[0]["AD_CreditLimit"] != null && dt.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreaditLimit = Convert.ToDouble(dt.Rows[0]["AD_CreditLimit"].ToString());
                        }

                        cmbRegisterd.Text = dt.Rows[0]["AD_GSTType"].ToString();
                        txtDiscper.Text = Discount.ToString();
                        // Keeps the state code shown before this customer, so a change of state
                        // can be detected below.
                        addstate = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = dt.Rows[0]["AD_GStateCode"].ToString();

                        // Without a GST state, Add and Save are disabled and the method returns at
                        // once. Pending bills, the rate list and the HSN refresh are then skipped
                        // for this customer.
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


                        // A different state rebuilds the item grid through AddColumns, which drops
                        // any rows already entered. Picking another customer in the same state
                        // keeps them; moving from state code "24" to "27" clears the grid.
                        if (txtGStateCode.Text != addstate)
                        {
                            AddColumns();
                        }

                        // The warning shows only when a limit is set. For a limit of 50000 it
                        // fires at a closing balance of 60000 but not at exactly 50000. It is a
                        // message only and does not block entry.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {

                                string message = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ";
                                System.Windows.Forms.MessageBox.Show(message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        Int32 lst2id = 0;
                        // An empty AD_RatelistId leaves lst2id at 0, which matches the "------"
                        // placeholder.
                        if (dt.Rows[0]["AD_RatelistId"] != null && dt.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            lst2id = int.Parse(dt.Rows[0]["AD_RatelistId"].ToString());
                        }


                        // Every entry is checked and the last match wins; with no match the combo
                        // text stays as before.
                        for (int i = 0; i < cmbratelist.Items.Count; i++)
                        {
                            AmisysItem obj = new AmisysItem();
                            obj = (AmisysItem)cmbratelist.Items[i];
                            if (obj.Value == lst2id)
                            {
                                cmbratelist.Text = obj.Text;
                            }
                        }

                    }
                    // Bills are listed even when the account row is missing, and DataGridView2 is
                    // rebuilt from scratch here.
                    Fill_PendingBill();
                    double totalamt=0;
                    // An empty total counts as 0; a non-numeric total throws and is caught below.
                    if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                    {
                        totalamt = Convert.ToDouble(txtTotal.Text.ToString());
                    }
                    // Rows 1 and 2 are the "Total On A/c." and "On A/c." rows written by
                    // Set_DataGridView; both get the current invoice total as text.
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = totalamt.ToString();
                        DataGridView2[11, 2].Value = totalamt.ToString();
                    }
                }

                // Runs for every selection, including SelId 0, except when the missing-state
                // return above was taken.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Lists the selected customer's pending bills in DataGridView2. Each is inserted unticked
        /// ahead of the last row and shaded pink. Unlike the edit version, it does not tick rows or
        /// fill column 11.
        /// </summary>
        public void Fill_PendingBill()
        {
            try
            {
                ABM6_reference.referenceM oAccInfo = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                List<ABM6_reference.referenceM> oIncomes = new List<ABM6_reference.referenceM>();
                // SelId is passed directly, so a customer Id of 0 is still sent to the reader.
                oIncomes = oAccInfo.Read_Pending_references_RCPTPYMT_New_July_18(alstcustomerNew.SelId, "I", "", "");
                Int32 j = oIncomes.Count;

                Set_DataGridView();
                for (Int32 i = 0; i < j; i++)
                {
                    Int32 oRow = DataGridView2.Rows.Count - 1;
                    DataGridView2.Rows.Insert(oRow, 1);
                    DataGridView2[0, oRow].Value = "I";
                    DataGridViewCheckBoxCell myChkBox = new DataGridViewCheckBoxCell();
                    DataGridView2.Rows[oRow].Cells[1] = myChkBox;
                    DataGridView2[1, oRow].Value = false;
                    DataGridView2[2, oRow].Value = oIncomes[i].Id__R_Id;
                    DataGridView2[3, oRow].Value = oIncomes[i].Type__R_Type;
                    DataGridView2[4, oRow].Value = oIncomes[i].No__R_No;
                    DataGridView2[5, oRow].Value = "";
                    DataGridView2[6, oRow].Value = oIncomes[i].Date__R_Date.ToShortDateString();
                    DataGridView2[7, oRow].Value = "";
                    DataGridView2[8, oRow].Value = oIncomes[i].Amount__R_Amt;
                    DataGridView2[9, oRow].Value = oIncomes[i].TotalAmountRcvd;
                    DataGridView2[10, oRow].Value = oIncomes[i].AmountPending;
                    DataGridView2.Rows[oRow].DefaultCellStyle.BackColor = Color.Pink;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Reloads cmbUnit from the unit master and selects the first unit. An empty list leaves
        /// the combo empty with nothing selected.
        /// </summary>
        public void Fill_ComboUnit()
        {

            try
            {
                List<UnitMaster> lst = new List<UnitMaster>();
                lst = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();

                if (lst.Count > 0)
                {
                    for (int i = 0; i < lst.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(lst[i].Unit__UM_Unit.ToString(), lst[i].UnitID__UM_Id));
                    }
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Places the agent popup 580 and 130 pixels from gbWork's corner at a size of 420 by 350,
        /// and sets its group to the agent group and its section name.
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
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
                alstAgent.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Fills cmbGroup with "--ALL--" (value 0) and every item group, then selects the group
        /// stored in Program.oGlobal.ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {

            try
            {

                List<ItemGroup> lst = new List<ItemGroup>();
                lst = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (lst.Count > 0)
                {
                    for (int i = 0; i < lst.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lst[i].Name__IM_ItemName.ToString(), lst[i].Id__IM_ItemId));
                        if (lst[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // The "--ALL--" entry at index 0 shifts every group by one, so the
                            // group at list position i sits at combo index i + 1. For i = 2 the
                            // text comes from Items[3].
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }

                    }
                    // A stored group of 0 selects "--ALL--". This check only runs when groups came
                    // back, so with no groups nothing is selected.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Rebuilds dataGridView1 with the invoice column layout, hides row 0 and puts a ticked
        /// checkbox in the second-last row. blnGridChanged is held false during the rebuild and set
        /// true only if the rebuild finishes; on an exception it stays false.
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
                // The layout and its rows come from SetGridViewInvoice_GST, and the writes below
                // need it to have created at least two rows.
                AmiGridView.SetGridViewInvoice_GST("SalesGInvoiceNew", ref dataGridView1);
                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell myChkBox = new DataGridViewCheckBoxCell();
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = myChkBox;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;

                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Rebuilds DataGridView2 for pending bills. Column 0 of rows 0 to 3 is set to 0, and
        /// column 4 of rows 1 to 3 labels them "Total On A/c.", "On A/c." and "Total". Row 0 is
        /// shown while it is written and hidden afterwards. Both bill-filling methods call this, so
        /// each refill starts from an empty grid.
        /// </summary>
        public void Set_DataGridView()
        {

            try
            {
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                DataGridView2.AllowUserToAddRows = false;
                AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);

                DataGridView2.Rows[0].Visible = true;
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";
                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";
                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";
                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";
                DataGridView2.Rows[0].Visible = false;

                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
            }
        }
        
        /// <summary>
        /// Validates the entry fields and writes them into dataGridView1, adding a row when Flag is
        /// "N" and overwriting row IntRow otherwise. It then recalculates the grid and copies the
        /// totals out. Each failed check focuses the field and returns before the grid is touched.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelId == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }

                // Empty quantity and rate become "0" so the parses below succeed and the zero
                // prompts can run.
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }


                DialogResult dt;
                // Zero or negative values are accepted only if the user answers Yes.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    dt = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dt == DialogResult.No)
                    {
                        txtPcs.Focus();
                        return;
                    }
                }

                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    dt = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dt == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }


                Int32 iRow = 1, iCol = 0;
                string a = "";

                // Looks for the same item among the item rows (column 10 "I", column 4 the item
                // Id). Row IntRow is skipped so an item being edited is not counted against
                // itself. The last 34 rows are not scanned.
                for (int i = 0; i < dataGridView1.Rows.Count - 34; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            a = "T";
                        }
                    }
                }
                if (a.ToString() == "T")
                {
                    dt = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dt == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // The batch Id is read before any row is inserted or written, so a missing batch
                // throws here and leaves the grid as it was.
                string strBatchId = ((AmisysItem)cmbbatch.SelectedItem).Value.ToString();
                // blnGridChanged stays false while cells are written and recalculated, and is set
                // back to true only after a successful calculation.
                blnGridChanged = false;
                if (Flag == "N")
                {
                    // The new row goes right after the item rows. Counting starts from 1 and each
                    // row marked "I" adds one, so with three item rows the insert lands at index
                    // 4.
                    for (iCol = 0; iCol <= dataGridView1.Rows.Count - 1; iCol++)
                    {
                        if (dataGridView1[10, iCol].Value.ToString() == "I")
                        {
                            iRow++;
                        }
                    }
                    dataGridView1.Rows.Insert(iRow, 1);
                }
                else
                {
                    // In edit mode IntRow is the row being changed, and its cells are overwritten
                    // in place.
                    iRow = IntRow;
                }

               
                string remarks;
               
                // Column 0 gets the row index as its serial number.
                dataGridView1[0, iRow].Value = iRow;


                dataGridView1[1, iRow].Value = 0;
                dataGridView1[2, iRow].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, iRow].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, iRow].Value = alstItem.SelId;
                dataGridView1[5, iRow].Value = alstItem.SelText;
                dataGridView1[7, iRow].Value = cmbbatch.Text;
                dataGridView1[6, iRow].Value = strBatchId;
                dataGridView1[10, iRow].Value = "I";
                // Quantity is stored as a number in columns 28 and 33 and as text in column 14;
                // rate and line total go to columns 34 and 35.
                dataGridView1[28, iRow].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[16, iRow].Value = txtPacking.Text;
                dataGridView1[17, iRow].Value = dtpExpdate.Value.ToString();
                dataGridView1[18, iRow].Value = txtmrp.Text.ToString();
                dataGridView1[19, iRow].Value = txtpts.Text.ToString();
                dataGridView1[20, iRow].Value = txtptr.Text.ToString();
                dataGridView1[14, iRow].Value = txtPcs.Text.ToString();
                dataGridView1[15, iRow].Value = txtFreeQty.Text.ToString();
                dataGridView1[31, iRow].Value = "P";
                dataGridView1[33, iRow].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, iRow].Value = double.Parse(txtRate.Text);
                dataGridView1[35, iRow].Value = double.Parse(txtTotal1.Text.ToString());
                dataGridView1[11, iRow].Value = alstHSNCode.SelText;
                dataGridView1[12, iRow].Value = alstHSNCode.SelId;
                // The discount text is stored as typed in column 40. Column 41 gets it with "%"
                // and "=" removed and trimmed, so "5 %" gives "5".
                remarks = txtDiscper.Text.ToString();
                dataGridView1[40, iRow].Value = remarks.ToString();
                remarks = remarks.Replace("%", string.Empty);
                remarks = remarks.Replace("=", string.Empty);
                dataGridView1[41, iRow].Value = remarks.Trim();
                dataGridView1[42, iRow].Value = txtDiscAmt.Text.ToString();
                dataGridView1[45, iRow].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, iRow].Value = txtcgstper.Text.ToString();
                dataGridView1[47, iRow].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, iRow].Value = txtsgstper.Text.ToString();
                dataGridView1[49, iRow].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, iRow].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, iRow].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, iRow].Value = txtTotalGST.Text.ToString();
                dataGridView1[55, iRow].Value = txtNetAmt.Text.ToString();
                dataGridView1.CurrentCell = dataGridView1[0, iRow];


                // The recalculation fills the last row. Column 28 (quantity) and column 55 (net
                // amount) of that row are copied to txtP and txtTotal.
                AmiGridView.InvoiceGridCalculate_NoGST_Final(ref dataGridView1, "", "");
                blnGridChanged = true;
                //set labels
                
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                   
                // Returns to add mode; Clear_GridTextBoxes also resets IntRow to -1.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Adds the entered item, then moves focus by the AddItemFocus key of the Invoice section
        /// (default "Group"). "Item" focuses the item list, "Barcode" leaves focus alone, and any
        /// other value focuses cmbGroup. This focus move also runs when SetAddItemNew returned
        /// early after a failed check.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();

                string f = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (f == "Item")
                {
                    alstItem.Focus();
                }
                else if (f != "Barcode")
                {
                    cmbGroup.Focus();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Resets the item entry fields for the next line. IntRow -1 marks no row under edit, the
        /// discount box gets the customer's Discount back, and the unit combo is reloaded. Free
        /// quantity, expiry date and batch are left as they are.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtDiscper.Text = Discount.ToString();
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";
                txtptr.Text = "";
                txtpts.Text = "";
                txtmrp.Text = "";
                txtPacking.Text = "";
                Fill_ComboUnit();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
            }
        }
    }
	
}

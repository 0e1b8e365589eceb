/*
 * Drives item entry for a sales-return form: it fills the customer, agent, transport, delivery and
 * group pickers, shows a customer's pending references, and writes item rows into the main grid.
 * Picking a customer loads the account and rebuilds DataGridView2 with that customer's pending
 * references. SetAddItemNew, SetAddItemEdit and FillItemGV turn the entry text boxes into a grid
 * row, choosing between adding and overwriting from the Flag field ("N" adds, "E" overwrites the
 * row in IntRow) and from SaveFlag ("New" or "Edit"). Clear_GridTextBoxes resets the boxes and
 * IntRow after an add. Every method catches its own exceptions, shows the message and writes it to
 * the exception log.
 */
#region Packges
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using ObbeNix;
using Weldano;
using ABM6_reference;
using ABM6_Item;
using ABM6_Challan.Defination;
using ABM6_Challan;
using ABM6_Account;
#endregion
namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnNew : Form
    {
        #region Weldano List
        /// <summary>
        /// Runs when the customer picker's selection changes. A customer id of 0 or less does
        /// nothing, so clearing the picker leaves the agent, transport and city fields as they
        /// were.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                string Name = alstCustomer.SelText;
                long CityGrpId = alstCustomer.SelId;
                if (CityGrpId > 0)
                {
                    ABM6_Account.Account objAcc = new ABM6_Account.Account();
                    // Loads the full account so its details can prefill the agent, transport and
                    // city fields below.
                    objAcc = Program.ObjAccountDL.ReadAccountNew(CityGrpId);
                    // The agent id goes through ToString and int.Parse. A value outside the int
                    // range throws, and the catch block below handles it, so nothing after this
                    // line runs, including the reference grid.
                    alstAgent.SelId = int.Parse(objAcc.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = objAcc.AccDetails.AgentName1;
                    alstTrasport.SelText = objAcc.AccDetails.Transport__AD_Transport;
                    txtTransport.Text = objAcc.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = objAcc.AccDetails.City__AD_City;
                    List<referenceM> Getreferencelist = new List<referenceM>();
                    referenceM objSales = new referenceM(Program.MyCmp2, Program.oGlobal);
                    // Asks for the pending references of this customer, filtered by the "I" type
                    // code with both extra filters empty. Each entry becomes one row in
                    // DataGridView2.
                    Getreferencelist = objSales.Read_Pending_references_RCPTPYMT_New_July_18(alstCustomer.SelId, "I", "", "");
                    int n = Getreferencelist.Count;
                    // Rebuilds DataGridView2 before any rows go in, so references from an earlier
                    // customer don't remain.
                    Set_DataGridView();
                    for (int i = 0; i < n; i++)
                    {
                        // Inserting at Count - 1 puts each new row just above the grid's last row,
                        // which stays at the bottom. With one row present, the first reference
                        // goes in at index 0, the second at index 1, and so on.
                        int Ind = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(Ind, 1);
                        DataGridView2[0, Ind].Value = "I";
                        // Column 1 gets a fresh checkbox cell, which starts unchecked on the next
                        // line, so the user can tick the references to apply.
                        var chk = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[Ind].Cells[1] = chk;
                        DataGridView2[1, Ind].Value = false;
                        DataGridView2[2, Ind].Value = Getreferencelist[i].Id__R_Id;
                        DataGridView2[3, Ind].Value = Getreferencelist[i].Type__R_Type;
                        DataGridView2[4, Ind].Value = Getreferencelist[i].No__R_No;
                        DataGridView2[5, Ind].Value = "";
                        // The date is stored as short-date text, not as a DateTime, so sorting
                        // this column sorts text.
                        DataGridView2[6, Ind].Value = Getreferencelist[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, Ind].Value = "";
                        DataGridView2[8, Ind].Value = Getreferencelist[i].Amount__R_Amt;
                        DataGridView2[9, Ind].Value = Getreferencelist[i].TotalAmountRcvd;
                        DataGridView2[10, Ind].Value = Getreferencelist[i].AmountPending;
                        // Pink marks rows that came from the pending-reference lookup.
                        DataGridView2.Rows[Ind].DefaultCellStyle.BackColor = Color.Pink;
                    }
                }
            }
            catch (Exception ex)
            {
                // The log text joins the form name, the method name taken by reflection, the
                // exception message and the source. The same text is shown to the user and then
                // written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the delivery picker from keyword list number 2. Each keyword becomes an item with
        /// its value as the text and its id as the key.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {
                List<Keyword> ObjList = new List<Keyword>();
                ObjList = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> lst1 = new List<AmisysItem>();
                for (int i = 0; i < ObjList.Count; i++)
                {
                    lst1.Add(new AmisysItem(ObjList[i].KeyValue__Z_KeyValue, ObjList[i].Id__Z_Id));
                }
                // The new list replaces the picker's items outright instead of adding to them.
                alstDelivery.Items = lst1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Combo Fill              
        /// <summary>
        /// Fills the sales combo with only the account whose id equals the configured goods-return
        /// account, taken from the accounts in the sales group. If nothing matches, the combo stays
        /// empty and the user gets a warning.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                // Clearing first means each call rebuilds the combo instead of adding duplicate
                // entries.
                cmbSales.Items.Clear();
                long GSrAc = Program.oGlobal.GoodsReturnAcc;
                List<ABM6_Account.Account> lstSales = new List<ABM6_Account.Account>();
                lstSales = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                if (lstSales.Count > 0)
                {
                    for (int i = 0; i < lstSales.Count; i++)
                    {
                        if (GSrAc == lstSales[i].Id__AM_AccId)
                        {
                            cmbSales.Items.Add(new AmisysItem(lstSales[i].Name__AM_AccName.ToString(), lstSales[i].Id__AM_AccId));
                        }
                    }
                }
                // Selects the first entry when one exists. Only one account can match the id, so
                // this is that account.
                if (cmbSales.Items.Count > 0)
                {
                    cmbSales.Text = cmbSales.Items[0].ToString();
                }
                else
                {
                    MessageBox.Show("Set Variable - Goods Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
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

        #region Agent
        /// <summary>
        /// Sets where and how large the agent popup appears, relative to the gbWork group box (650
        /// to the right and 15 down, 350 high, as wide as the picker), then loads every account in
        /// the agent group into it.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = this.gbWork.Location.X + 650;
                alstAgent.Y_Axis = this.gbWork.Location.Y + 15;
                alstAgent.W_Width = this.alstAgent.Width;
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

        #region Delivery Transport
        /// <summary>
        /// Fills the transport picker from keyword list number 1, in the same way that the delivery
        /// picker uses list 2.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {
                List<Keyword> ObjList = new List<Keyword>();
                ObjList = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> lst1 = new List<AmisysItem>();
                for (int i = 0; i < ObjList.Count; i++)
                {
                    lst1.Add(new AmisysItem(ObjList[i].KeyValue__Z_KeyValue, ObjList[i].Id__Z_Id));
                }
                alstTrasport.Items = lst1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            } 
        }
        #endregion

        #region Combo Fill
        /// <summary>
        /// Fills the group combo with a "---All---" entry keyed 0 first, then each item group. It
        /// selects either the group that matches the global ItemGroup setting or "---All---" when
        /// that setting is 0.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {

                List<ItemGroup> lstIG = new List<ItemGroup>();
                lstIG = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                // The "---All---" entry takes index 0, so the group at list position i sits at
                // combo index i + 1.
                cmbGroup.Items.Add(new AmisysItem("---All---", 0));
                if (lstIG.Count > 0)
                {
                    for (int i = 0; i < lstIG.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstIG[i].Name__IM_ItemName.ToString(), lstIG[i].Id__IM_ItemId));
                        if (lstIG[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // With the offset above, a matching group at list position 2 is
                            // selected through Items[3].
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A nonzero ItemGroup that matches no group leaves the combo text unchanged.
                    // An empty group list skips all selection, leaving only "---All---" in the
                    // combo and nothing selected.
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

        #region DataGridView
        /// <summary>
        /// Rebuilds the item grid's columns from the "SalesReturnNew" layout. blnGridChanged is
        /// false while the grid is cleared and rebuilt and is set back to true once the layout is
        /// applied.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With AllowUserToAddRows off, every row in the grid comes from code, so row
                // indexes only move when this code inserts or adds rows.
                dataGridView1.AllowUserToAddRows = false;

                Weldano.AmiGridView.SetGridViewInvoice("SalesReturnNew", ref dataGridView1);
                blnGridChanged = true;
                // Hides row 0, which the layout call must have created. If the layout leaves no
                // rows, this line throws and the catch block reports it.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Design
        /// <summary>
        /// Builds a list of keyword items from list number 1 inside a try block that reports any
        /// error.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {
                List<Keyword> ObjList = new List<Keyword>();
                ObjList = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> lst1 = new List<AmisysItem>();
                for (int i = 0; i < ObjList.Count; i++)
                {
                    lst1.Add(new AmisysItem(ObjList[i].KeyValue__Z_KeyValue, ObjList[i].Id__Z_Id));
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);           
            }
        }
        #endregion

        #region DuplicateData
        /// <summary>
        /// Shows a yes/no question about duplicate items inside a try block that reports any error.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dlgMsg;
                dlgMsg = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgMsg != DialogResult.No)
                {
                }
                else
                    return;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region ButtonAdd
        /// <summary>
        /// Checks the entry boxes and writes them into the item grid, either as a new row or, when
        /// Flag is not "N", into the row in IntRow. The fields in the form stand in for parameters,
        /// so IntRow and Flag must be set before this is called.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                // An item id of 0 means nothing is picked. The method stops and moves focus back
                // to the item picker.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }

                // Empty pieces, rate or cut boxes become "0", so the Convert and Parse calls below
                // get a number. Text that isn't a number still throws and ends up in the catch
                // block.
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                if (txtCut.Text.ToString() == "")
                {
                    txtCut.Text = "0";
                }
                // Zero or negative pieces only pass if the user answers Yes. Answering No returns
                // with focus on the pieces box, and no grid change is made.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    DialogResult dlgMsg;
                    dlgMsg = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgMsg != DialogResult.No)
                    {
                    }
                    else
                    {
                        txtPcs.Focus();
                        return;
                    }

                }
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dlgMsg;
                    dlgMsg = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgMsg != DialogResult.No) { }
                    else
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                // DataId starts at 1 and becomes the row index that the item is written to.
                int DataId = 1;
                string strDup = "";
                int X = dataGridView1.Rows.Count;
                // The duplicate scan stops 34 rows short of the row count. With 40 rows, only
                // indexes 0 to 5 are checked. Rows marked "I" in column 10 are compared on the
                // item id in column 4, and the row being edited (IntRow) is skipped so it doesn't
                // count as its own duplicate.
                for (int i = 0; i < X - 34; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            strDup = "T";
                        }
                    }
                }
                // A duplicate is only a warning. Yes keeps going, and No returns with focus on the
                // item picker.
                if (strDup.ToString() == "T")
                {
                    DialogResult dlgMsg;
                    dlgMsg = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgMsg != DialogResult.No)
                    {
                    }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // In add mode, the new row goes in right after the existing item rows. Each row
                // marked "I" adds 1 to the starting value of 1, so with two item rows DataId
                // becomes 3 and the new row is inserted at index 3.
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            DataId++;
                        }
                    }
                    dataGridView1.Rows.Insert(DataId, 1);
                }
                else
                {
                    // In edit mode, no row is inserted. The row in IntRow is overwritten, so
                    // IntRow must point at a real row.
                    DataId = IntRow;
                }
                // Column 0 holds the row's own index as its serial number.
                dataGridView1[0, DataId].Value = DataId;
                dataGridView1[1, DataId].Value = alstCustomer.SelId;
                dataGridView1[2, DataId].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, DataId].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, DataId].Value = alstItem.SelId.ToString();
                dataGridView1[5, DataId].Value = alstItem.SelText.ToString();
                dataGridView1[7, DataId].Value = txtDesign.Text;
                dataGridView1[21, DataId].Value = txtItemRemarks.Text;
                dataGridView1[23, DataId].Value = txtTrnasBaleNo.Text;
                // The "I" marker in column 10 is what the duplicate scan and the DataId count look
                // for, so rows written here take part in both on later adds.
                dataGridView1[10, DataId].Value = "I";

                dataGridView1[26, DataId].Value = double.Parse(txtCut.Text.ToString());
                dataGridView1[28, DataId].Value = double.Parse(txtPcs.Text.ToString());
                // Pieces go into both column 28 and column 33, and column 31 is set to "P".
                dataGridView1[31, DataId].Value = "P";
                dataGridView1[33, DataId].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, DataId].Value = double.Parse(txtRate.Text);

                // The amount is pieces times rate. For example, 12 pieces at a rate of 45.5 stores
                // 546 in column 35.
                double OrderQuantity, OrderRate, TotOrderQty;
                OrderQuantity = Convert.ToDouble(txtPcs.Text);
                OrderRate = Convert.ToDouble(txtRate.Text);
                TotOrderQty = OrderQuantity * OrderRate;
                dataGridView1[35, DataId].Value = TotOrderQty;


                // The current cell goes to the last row first and then to the written row, so the
                // grid ends with the written row current.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, DataId];

                // The pieces and total boxes are read from the grid's last row, not from the row
                // just written.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();

                // Switches back to add mode and resets the button caption. Clearing the boxes also
                // sets IntRow to -1, so the next call adds a row unless an edit is started again.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Overwrites the row in IntRow with the entry boxes and never inserts a row. Unlike
        /// SetAddItemNew, it doesn't fill empty boxes with "0", so an empty pieces or rate box
        /// throws, and it doesn't clear the boxes afterwards.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int DataId = IntRow;
                int X = dataGridView1.Rows.Count;

                // A zero or negative value in either box brings up one Yes/No question. No stops
                // the method.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dlgMsg;
                    dlgMsg = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgMsg != DialogResult.No)
                    {
                    }
                    else
                        return;
                }
                // Pieces of 0 or less are refused even after a Yes above. For example, 0 pieces at
                // rate 10 asks the question, and on Yes it still stops with this message. A zero
                // rate alone gets through.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }

                // The columns written here and the pieces-times-rate amount in column 35 match
                // SetAddItemNew, so added and edited rows have the same layout.
                dataGridView1[0, DataId].Value = DataId;
                dataGridView1[1, DataId].Value = alstCustomer.SelId;
                dataGridView1[2, DataId].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, DataId].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, DataId].Value = alstItem.SelId.ToString();
                dataGridView1[5, DataId].Value = alstItem.SelText.ToString();
                dataGridView1[7, DataId].Value = txtDesign.Text;
                dataGridView1[21, DataId].Value = txtItemRemarks.Text;
                dataGridView1[23, DataId].Value = txtTrnasBaleNo.Text;
                dataGridView1[10, DataId].Value = "I";

                dataGridView1[26, DataId].Value = double.Parse(txtCut.Text.ToString());
                dataGridView1[28, DataId].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, DataId].Value = "P";
                dataGridView1[33, DataId].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, DataId].Value = double.Parse(txtRate.Text);

                double OrderQuantity, OrderRate, TotOrderQty;
                OrderQuantity = Convert.ToDouble(txtPcs.Text);
                OrderRate = Convert.ToDouble(txtRate.Text);
                TotOrderQty = OrderQuantity * OrderRate;
                dataGridView1[35, DataId].Value = TotOrderQty;

                // X was read before the writes. No row is inserted here, so X - 1 is still the
                // last row.
                txtP.Text = dataGridView1[28, X - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, X - 1].Value.ToString();

                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            } 
        }
        /// <summary>
        /// Calls SetAddItemNew when Flag is "N" or SetAddItemEdit when Flag is "E", but only while
        /// SaveFlag is "New" or "Edit". Any other flag value does nothing.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                // An empty item text only shows a message. The method carries on to the calls
                // below, and SetAddItemNew then refuses the item if its id is 0.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                }
                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        SetAddItemNew();
                    }
                    else if (Flag == "E")
                    {
                        SetAddItemEdit();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            } 
        }
        /// <summary>
        /// The Add button always calls SetAddItemNew directly. An edit still works because
        /// SetAddItemNew writes into IntRow whenever Flag is not "N".
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetAddItemNew();
                string IAFocus = "";
                // Where focus goes after adding comes from the AddItemFocus key in the SalesReturn
                // section of the company INI file, and defaults to "Group". "Item" moves focus to
                // the item picker, "Barcode" leaves focus where it is, and any other value moves
                // it to the group combo.
                IAFocus = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturn", "AddItemFocus", "Group");
                if (IAFocus == "Item")
                {
                    alstItem.Focus();
                }
                else if (IAFocus == "Barcode")
                {
                }
                else
                {
                    cmbGroup.Focus();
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

        #region other Methods
        /// <summary>
        /// Empties the entry boxes and the item picker and sets IntRow to -1, so no row counts as
        /// being edited. The cut box isn't cleared, so its last value carries over to the next
        /// entry.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtTrnasBaleNo.Text = "";
                // Focus moves to the group combo here, and btnAdd_Click may move it again
                // afterwards.
                cmbGroup.Focus();
                txtDesign.Text = "";
                IntRow = -1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes the entry boxes into the grid using a different column layout from SetAddItemNew:
        /// group id and name in columns 1 and 2, item id in 3, pieces in 7, rate in 8, amount in 9
        /// and remarks in 10. Which branch runs depends on SaveFlag and Flag together.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                int DataId = 0;
                if (SaveFlag == "New")
                {
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstItem.Focus();
                        return;
                    }
                    if (Flag == "N")
                    {
                        int X = dataGridView1.Rows.Count;
                        DataId = 0;
                        // The duplicate check parses column 3 of every row as an int and compares
                        // it with the picked item id cast to int. A row whose column 3 is empty or
                        // not a number throws, and the catch block reports it.
                        for (int ii = 0; ii < X; ii++)
                        {
                            int temp = int.Parse(dataGridView1[3, ii].Value.ToString());
                            if (temp == (int)alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        // The new row's index equals the row count before the add, and at most 23
                        // rows fit. With 22 rows the item goes in at index 22 with serial 23. With
                        // 23 rows the add is refused.
                        DataId = dataGridView1.Rows.Count;
                        if (DataId > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            // The serial in column 0 is the row index plus one, and the edit
                            // branches below depend on that to find the row.
                            dataGridView1[0, DataId].Value = DataId + 1;
                            AmisysItem ObjImg;
                            ObjImg = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, DataId].Value = alstItem.SelGroupId.ToString();
                            dataGridView1[2, DataId].Value = alstItem.SelGroup.ToString();
                            dataGridView1[3, DataId].Value = alstItem.SelId.ToString();
                            // In this branch pieces are stored as a number, while the other
                            // branches of this method store them as the box's text.
                            dataGridView1[7, DataId].Value = Convert.ToDouble(txtPcs.Text.ToString());
                            dataGridView1[8, DataId].Value = Convert.ToDouble(txtRate.Text);
                            double OrderQuantity, OrderRate, TotOrderQty;
                            OrderQuantity = Convert.ToDouble(txtPcs.Text);
                            OrderRate = Convert.ToDouble(txtRate.Text);
                            // The amount is pieces times rate, as in SetAddItemNew. For example, 4
                            // pieces at 250 gives 1000 in column 9.
                            TotOrderQty = OrderQuantity * OrderRate;
                            dataGridView1[9, DataId].Value = TotOrderQty;
                            dataGridView1[10, DataId].Value = txtRemarks.Text;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // The row to overwrite comes from the current row's serial minus one, so
                        // serial 5 points at row index 4. This only works while each serial equals
                        // its index plus one.
                        DataId = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        DataId = DataId - 1;
                        if (DataId > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, DataId].Value = DataId + 1;
                            dataGridView1[1, DataId].Value = alstItem.SelGroupId.ToString();
                            dataGridView1[2, DataId].Value = alstItem.SelGroup.ToString();
                            dataGridView1[3, DataId].Value = alstItem.SelId.ToString();
                            dataGridView1[4, DataId].Value = alstItem.SelText.ToString();
                            dataGridView1[7, DataId].Value = txtPcs.Text.ToString();
                            dataGridView1[8, DataId].Value = Convert.ToDouble(txtRate.Text);
                            double OrderQuantity, OrderRate, TotOrderQty;
                            OrderQuantity = Convert.ToDouble(txtPcs.Text);
                            OrderRate = Convert.ToDouble(txtRate.Text);
                            TotOrderQty = OrderQuantity * OrderRate;
                            dataGridView1[9, DataId].Value = TotOrderQty;
                            dataGridView1[10, DataId].Value = txtRemarks.Text;
                            // After an edit is saved, the form goes back to add mode.
                            Flag = "N";
                        }
                    }
                }
                // The same rules apply when the whole document is being edited, with small
                // differences in which columns get written.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        int X = dataGridView1.Rows.Count;
                        DataId = 0;
                        for (int ii = 0; ii < X; ii++)
                        {
                            int temp = int.Parse(dataGridView1[3, ii].Value.ToString());
                            if (temp == (int)alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..");
                                return;
                            }
                        }
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs Must be greater then zero");
                            return;
                        }
                        DataId = dataGridView1.Rows.Count;
                        if (DataId > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, DataId].Value = DataId + 1;
                            AmisysItem ObjImg;
                            ObjImg = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, DataId].Value = alstItem.SelGroupId.ToString();
                            dataGridView1[2, DataId].Value = alstItem.SelGroup.ToString();
                            dataGridView1[3, DataId].Value = alstItem.SelId.ToString();
                            dataGridView1[4, DataId].Value = alstItem.SelText.ToString();
                            dataGridView1[7, DataId].Value = txtPcs.Text.ToString();
                            dataGridView1[8, DataId].Value = Convert.ToDouble(txtRate.Text);
                            double OrderQuantity, OrderRate, TotOrderQty;
                            OrderQuantity = Convert.ToDouble(txtPcs.Text);
                            OrderRate = Convert.ToDouble(txtRate.Text);
                            TotOrderQty = OrderQuantity * OrderRate;
                            dataGridView1[9, DataId].Value = TotOrderQty;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        DataId = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        DataId = DataId - 1;
                        if (DataId > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, DataId].Value = DataId + 1;
                            AmisysItem ObjImg;
                            ObjImg = (AmisysItem)cmbGroup.SelectedItem;
                            // In this branch, the group id and name come from the group combo's
                            // selected item instead of from the item picker. If nothing is
                            // selected, the cast gives null, the next line throws, and the catch
                            // block reports it.
                            dataGridView1[1, DataId].Value = ObjImg.Value.ToString();
                            dataGridView1[2, DataId].Value = ObjImg.Text.ToString();
                            dataGridView1[3, DataId].Value = alstItem.SelId;
                            dataGridView1[4, DataId].Value = alstItem.SelText;
                            dataGridView1[7, DataId].Value = txtPcs.Text.ToString();
                            dataGridView1[8, DataId].Value = Convert.ToDouble(txtRate.Text);
                            double OrderQuantity, OrderRate, TotOrderQty;
                            OrderQuantity = Convert.ToDouble(txtPcs.Text);
                            OrderRate = Convert.ToDouble(txtRate.Text);
                            TotOrderQty = OrderQuantity * OrderRate;
                            dataGridView1[9, DataId].Value = TotOrderQty;
                            dataGridView1[10, DataId].Value = txtRemarks.Text;
                            Flag = "N";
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
        /// <summary>
        /// Loads the current grid row back into the entry boxes so it can be edited. For a new
        /// document, it copies pieces, rate and remarks from columns 28, 34 and 21. Otherwise it
        /// also reads the item and the group from the data layer.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                if (SaveFlag == "New")
                {
                        ABM6_Challan.Defination.Challan objHeader = new ABM6_Challan.Defination.Challan();
                        ChallanTransaction objTran = new ChallanTransaction();
                        ABM6_Item.Item objItem = new ABM6_Item.Item();
                        string strItem = alstItem.SelText;
                        string Group = cmbGroup.Text;
                        // Every read uses the grid's current row. If there is no current row,
                        // CurrentRow is null and the catch block handles the error.
                        txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                        txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                        txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    PChallan objHeader = new PChallan();
                    ChallanTransaction objTran = new ChallanTransaction();
                    ABM6_Item.Item objItem = new ABM6_Item.Item();                    
                    // Looks the item up by ItemId and puts its name and id into the item picker,
                    // so a later save writes this item back.
                    objItem = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = objItem.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(objItem.Id__IM_ItemId);

                    ItemGroup objIG = new ItemGroup();
                    // The group is read with the Id argument, and its name is put into the group
                    // combo's text.
                    objIG = Program.ObjItemDL.ReadGrpItem(Id);
                    cmbGroup.Text = objIG.Name__IM_ItemName.ToString();

                    // Remarks are copied back only for a new document, so in this branch the
                    // remarks box keeps whatever it held before.
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();                  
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
    }
}

/*
 * Fills this invoice form's pick lists, builds its item grid and moves item entries between the
 * entry boxes and that grid. Items typed into alstItem, txtPcs, txtRate and the related boxes pass
 * through SetAddItemNew or SetAddItemEdit. These write them into fixed grid columns: 4 for item
 * id, 10 for the marker "I", 28 for pcs, 34 for rate and 35 for amount. Clear_GridTextBoxes then
 * empties the boxes for the next item. The shared field Flag decides whether a row is inserted
 * ("N") or row IntRow is overwritten, and SaveFlag gates AddItem and disables saving in "View"
 * mode. Existing invoices load through Fill_ControlsWithData and challan lines through
 * Fill_TransactionINvoice, and every method catches all exceptions, shows them and logs them
 * instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using ABM6_Item;
using Weldano;
using ABM6_Account;
using ABM6_Account.Defination;
using ABM6_Challan.Defination;
using ABM6_Challan;
using ClassLibrary1;
using System.Data.OleDb;
using ABM_6;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceTORVAVONew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rebuilds the rate-list combo from the accounts in the group numbered
        /// Program.oGlobal.RateListAcc. A "------" entry with id 0 is always placed first; when the
        /// group has no accounts, only that entry remains.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> lstAcctDetail = new List<ABM6_Account.Account>();
                // The three empty strings are passed as they stand, and the returned list replaces
                // the empty one created just above.
                lstAcctDetail = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                cmbratelist.Items.Add(new AmisysItem("------", 0));
                if (lstAcctDetail.Count > 0)
                {
                    for (int RcdIndex = 0; RcdIndex < lstAcctDetail.Count; RcdIndex++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(lstAcctDetail[RcdIndex].Name__AM_AccName.ToString(), lstAcctDetail[RcdIndex].Id__AM_AccId));
                      
                    }
                }
                // Index 0 is always the placeholder, so the combo shows "------" whatever accounts
                // were loaded.
                cmbratelist.Text = cmbratelist.Items[0].ToString();
              
               
            }
            catch (Exception Ex)
            {
                // The message takes the form "Err ~ <form name> ~  <method>()  :   <message>
                // Source : <source>". It is shown to the user and written to the exception log,
                // and the method then returns normally without rethrowing, as every handler in
                // this file does.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
          

        }

        private void frmInvoiceTORVAVONew_Load(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Prepares the customer pick list before it opens. It places the list 125 pixels right of
        /// and 90 below the gbWork group box's corner and gives it Program.MyCmp2 and the customer
        /// group number to draw its entries from.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        /// <summary>
        /// Runs when a customer is picked and copies that account's agent, transport, city and
        /// credit days into the form. It also shows the closing balance, warns about the credit
        /// limit and may copy the discount into the grid. Nothing happens when SelId is 0 or less.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                string strAccName = alstcustomerNew.SelText;
                long lngAccId = alstcustomerNew.SelId;
                if (lngAccId > 0)
                {
                    System.Data.DataTable dtAcct = new System.Data.DataTable();
                    // Fills dtAcct by reference; only its first row is read below, so an empty
                    // result makes Rows[0] throw and the catch reports it.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(lngAccId, ref dtAcct);

                    // int.Parse throws on an empty or non-numeric AD_AgentId1, which ends the
                    // method through the catch before the remaining boxes are filled.
                    alstAgent.SelId = int.Parse(dtAcct.Rows[0]["AD_AgentId1"].ToString());
                    if (dtAcct.Rows[0]["SubAgent"] != null)
                    { alstAgent.SelText = dtAcct.Rows[0]["SubAgent"].ToString(); }
                    if (dtAcct.Rows[0]["AD_Transport"] != null)
                    { txtTransport.Text = dtAcct.Rows[0]["AD_Transport"].ToString(); }
                    if (dtAcct.Rows[0]["AD_City"] != null)
                    { txtCity.Text = dtAcct.Rows[0]["AD_City"].ToString(); }
                    txtpymtdays.Text = dtAcct.Rows[0]["AD_CreditDays"].ToString();

                    double dblLimit = double.Parse(dtAcct.Rows[0]["AM_Closing"].ToString());
                    // Shows the balance followed by its sign column, for example "62000 D".
                    txtCustClosing.Text = dblLimit.ToString() + " " + dtAcct.Rows[0]["AM_ClosingSign"].ToString();

                    // Here dblLimit holds AM_Closing and outstandingam holds AD_CreditLimit; a
                    // limit of 0 or less skips the check below.
                    double outstandingam = double.Parse(dtAcct.Rows[0]["AD_CreditLimit"].ToString());
                    if (outstandingam > 0)
                    {
                        // This is a warning only and the customer stays selected. With a limit of
                        // 50000 and a closing of 62000 D the message appears, while 62000 C or
                        // 45000 D shows nothing, because balances whose sign starts with "C" are
                        // never checked.
                        if (dblLimit > outstandingam && !dtAcct.Rows[0]["AM_ClosingSign"].ToString().Trim().ToUpper().StartsWith("C"))
                        {                         
                                string strmsg = "Credit Limit exceeds...!!!" + System.Environment.NewLine + "Credit Limit : " + outstandingam + " " + System.Environment.NewLine + "Outstanding Amount : " + dblLimit + " ";
                                MessageBox.Show(strmsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);                           
                        }
                    }

                    // Reads the CustDiscoutFlag key from the SalesInvoiceNew section of the
                    // company INI file, defaulting to "F". Only the exact value "T" copies
                    // AD_Discount into the grid, but AD_Discount is parsed in either case, so a
                    // non-numeric value still reaches the catch.
                    string CustDiscoutFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "F");
                    double disc = double.Parse(dtAcct.Rows[0]["AD_Discount"].ToString());
                    if (CustDiscoutFlag == "T")
                    {
                        // The discount goes into column 34 of row Rows.Count - 20, and only while
                        // that cell is visible. With fewer than 20 rows the index is negative and
                        // the indexer throws into the catch.
                        if (dataGridView1[34, dataGridView1.Rows.Count - 20].Visible == true)
                        {
                            dataGridView1[34, dataGridView1.Rows.Count - 20].Value = disc;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prepares the agent pick list as a 300 by 350 popup placed 650 right of and 68 below
        /// gbWork. Its entries are reloaded from the agent group on each opening.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y + 68;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Fills the item-group combo with "--ALL--" (id 0) first, then every group, and selects
        /// the one whose id equals Program.oGlobal.ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> lstItemGroup = new List<ItemGroup>();
                lstItemGroup = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (lstItemGroup.Count > 0)
                {
                    for (int RcdIndex = 0; RcdIndex < lstItemGroup.Count; RcdIndex++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstItemGroup[RcdIndex].Name__IM_ItemName.ToString(), lstItemGroup[RcdIndex].Id__IM_ItemId));
                        if (lstItemGroup[RcdIndex].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // The code uses Items[RcdIndex + 1] because "--ALL--" sits at index 0
                            // and shifts every group by one: a match at list position 2 selects
                            // combo item 3.
                            cmbGroup.Text = cmbGroup.Items[RcdIndex + 1].ToString();
                        }
                    }
                    // A setting of 0 selects "--ALL--". A nonzero setting with no matching group
                    // leaves the combo text unchanged, and so does an empty group list, since this
                    // check sits inside the Count test.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the item grid and rebuilds its columns from the "SalesInvoiceNew" layout through
        /// AmiGridView.SetGridViewInvoice, with full-row selection and no user-added rows.
        /// blnGridChanged stays false while this runs and is set to true afterwards.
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
                AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);
                blnGridChanged = true;

                // Row 0 stays in the grid but hidden, which is why item rows are inserted from
                // index 1 on by SetAddItemNew and Fill_TransactionINvoice. If setup leaves no row
                // at all, this line throws and the catch reports it.
                dataGridView1.Rows[0].Visible = false;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        public void  Duplicate_ItemEntry()
        {
            try
            {
                    DialogResult rslt = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (rslt == DialogResult.No) { }                    else return;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes the entry boxes into the grid. It validates the input, warns about duplicates,
        /// then either inserts a row below the existing item rows (Flag "N") or overwrites row
        /// IntRow. Finally it resets Flag to "N" and clears the boxes. It is called from
        /// btnAdd_Click and from AddItem.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                // An item must be chosen; every later rule in this method can be waved through by
                // answering Yes.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                if (txtPcs.Text.ToString() == "") { txtPcs.Text = "0"; }
                if (txtRate.Text.ToString() == "") { txtRate.Text = "0"; }
                // Zero or negative pcs and zero or negative rates each need their own Yes.
                // Answering No puts the cursor back on that box and leaves the grid unchanged.
                if ((System.Convert.ToDouble(txtPcs.Text.ToString()) <= 0))
                {
                    DialogResult rslt = MessageBox.Show("Do You want to allow Zero pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (rslt == DialogResult.No)
                    {
                        txtPcs.Focus();
                        return;
                    }
                }
                if ((System.Convert.ToDouble(txtRate.Text.ToString()) <= 0))
                {
                    DialogResult rslt = MessageBox.Show("Do You want to allow Zero Rate ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (rslt == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                int RcdIndex;
                RcdIndex = 1;
                string Ans = "";
                int RowCnt = dataGridView1.Rows.Count;
                // Looks for another item row (column 10 "I") that already holds the selected item
                // id in column 4. The row at IntRow is skipped, so a row being edited is not
                // counted as a duplicate of itself; after Clear_GridTextBoxes, IntRow is -1 and no
                // row is skipped.
                for (int RowIndex = 0; RowIndex < RowCnt; RowIndex++)
                {
                    if (dataGridView1[10, RowIndex].Value.ToString() == "I" && RowIndex != IntRow)
                    {
                        if (dataGridView1[4, RowIndex].Value.ToString() == alstItem.SelId.ToString())
                        {
                            Ans = "T";
                        }
                    }
                }
                if (Ans.ToString() == "T")
                {
                    DialogResult rslt = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (rslt == DialogResult.No) { alstItem.Focus(); return; }
                }

                if (Flag == "N")
                {
                    // Counts item rows to find the insert position just below them, starting from
                    // 1 to step past the hidden row 0. With items in rows 1 to 3, RcdIndex becomes
                    // 4 and the new row goes in at index 4, ahead of any rows that follow the
                    // items.
                    for (int RowIndex = 0; RowIndex <= (dataGridView1.Rows.Count - 1); RowIndex++)
                    {
                        if (dataGridView1[10, RowIndex].Value.ToString() == "I")
                        {
                            RcdIndex = RcdIndex + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(RcdIndex, 1);
                }
                else
                {
                    // In any other mode, the row picked for editing is overwritten in place, so
                    // IntRow must hold a valid row index here.
                    RcdIndex = IntRow;
                }
                // Column 0 takes the row index as the line number, and column 1 takes the selected
                // customer id.
                dataGridView1[0, RcdIndex].Value = RcdIndex;
                dataGridView1[1, RcdIndex].Value = alstcustomerNew.SelId;
                dataGridView1[2, RcdIndex].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, RcdIndex].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, RcdIndex].Value = alstItem.SelId;
                dataGridView1[5, RcdIndex].Value = alstItem.SelText;

                dataGridView1[7, RcdIndex].Value = txtDesign.Text;
                dataGridView1[21, RcdIndex].Value = txtItemRemarks.Text;
                dataGridView1[10, RcdIndex].Value = "I";
                // The quantity is stored as a number in both column 28 and column 33.
                dataGridView1[28, RcdIndex].Value = double.Parse(txtPcs.Text.ToString());
                // The unit code is "P" when the unit combo reads exactly "PCS" and "M" for any
                // other text.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, RcdIndex].Value = "P";
                }
                else
                {
                    dataGridView1[31, RcdIndex].Value = "M";
                }
                dataGridView1[33, RcdIndex].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, RcdIndex].Value = double.Parse(txtRate.Text);
                double dblMtr, dblRate, dblsubtotal;
                dblMtr = System.Convert.ToDouble(txtPcs.Text);
                dblRate = System.Convert.ToDouble(txtRate.Text);
                // The amount in column 35 is pcs times rate, so 12 × 150.5 gives 1806.
                dblsubtotal = dblMtr * dblRate;
                dataGridView1[35, RcdIndex].Value = dblsubtotal;
                dataGridView1[21, RcdIndex].Value = txtItemRemarks.Text;

                // Setting CurrentCell first to the last row and then to the written row leaves the
                // new row selected and scrolled into view.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, RcdIndex];

                // Both totals boxes read the grid's last row (pcs from column 28, amount from
                // column 35), not the row just written.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();

                // Returns the form to add mode, so the next press of Add inserts a row rather than
                // overwriting one.
                Flag = "N";
                btnAdd.Text = "&Add";

                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Overwrites the grid row at IntRow with the entry boxes. Unlike SetAddItemNew, it does
        /// not require an item, check for duplicates, clear the boxes or move the current cell. It
        /// stores item id, pcs, quantity and rate as the typed text; only the amount in column 35
        /// is computed as a number.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int RcdIndex = IntRow;
                int RowCnt = dataGridView1.Rows.Count;

                if (txtPcs.Text.ToString() == "") { txtPcs.Text = "0"; }
                if (txtRate.Text == "") { txtRate.Text = "0"; }
                if (txtPcs.Text == "") { txtPcs.Text = "0"; }
                if (txtRate.Text == "") { txtRate.Text = "0"; }
                // A single Yes/No question covers a zero or negative value in either box, and No
                // leaves the row unchanged. Non-numeric text throws into the catch.
                if ((System.Convert.ToDouble(txtPcs.Text.ToString()) <= 0) || (System.Convert.ToDouble(txtRate.Text.ToString()) <= 0))
                {
                    DialogResult rslt = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (rslt == DialogResult.No) { return; }
                }

                // An IntRow of -1, as left by Clear_GridTextBoxes, makes these writes throw, and
                // the catch reports it.
                dataGridView1[1, RcdIndex].Value = alstcustomerNew.SelId;
                dataGridView1[2, RcdIndex].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, RcdIndex].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, RcdIndex].Value = alstItem.SelId.ToString();
                dataGridView1[5, RcdIndex].Value = alstItem.SelText.ToString();
                dataGridView1[7, RcdIndex].Value = txtDesign.Text;
                dataGridView1[21, RcdIndex].Value = txtItemRemarks.Text;
                dataGridView1[10, RcdIndex].Value = "I";
                dataGridView1[28, RcdIndex].Value = txtPcs.Text.ToString();
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, RcdIndex].Value = "P";
                }
                else
                {
                    dataGridView1[31, RcdIndex].Value = "M";
                }
                dataGridView1[33, RcdIndex].Value = txtPcs.Text.ToString();
                dataGridView1[34, RcdIndex].Value = txtRate.Text;
                double dblMtr, dblRate, dblsubtotal;
                dblMtr = System.Convert.ToDouble(txtPcs.Text);
                dblRate = System.Convert.ToDouble(txtRate.Text);
                // The amount is pcs times rate, for example 5 × 200 = 1000.
                dblsubtotal = dblMtr * dblRate;
                dataGridView1[35, RcdIndex].Value = dblsubtotal;
                
                
                dataGridView1[21, RcdIndex].Value = txtItemRemarks.Text;
                // Back to add mode, so the next entry is inserted as a new row.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Dispatches an entry by mode. Only when SaveFlag is "New" or "Edit" does Flag "N" go to
        /// SetAddItemNew and Flag "E" to SetAddItemEdit; any other combination does nothing.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                // This message does not stop the method. On the "N" path, SetAddItemNew shows its
                // own warning and returns.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                }
                if ((SaveFlag == "New") || (SaveFlag == "Edit"))
                {
                    if (Flag == "N")
                    {
                        SetAddItemNew();
                    }
                    else
                        if (Flag == "E")
                        {
                            SetAddItemEdit();
                        }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Always goes through SetAddItemNew, which itself chooses between inserting a row and
        /// overwriting row IntRow according to Flag.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Empties the item entry boxes and sets IntRow to -1 so that no row is marked for editing.
        /// Focus then moves to the group combo for the next item.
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
                cmbGroup.Focus();
                txtDesign.Text = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the grid with AddColumns and fills it with the item lines of the given
        /// challans. Each item's group id and name are looked up through ReadItem and ReadGrpItem.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int ItemGrp, Itemid;
                ItemGroup objGrp = new ItemGroup();
                ABM6_Item.Item objitem = new ABM6_Item.Item();

                int Count = ObjlstChallanTran.Count;
                AddColumns();
                for (int i = 0; i < Count; i++)
                {
                    for (int j = 0; j < ObjlstChallanTran[i].ItemDetail.Count; j++)
                    {
                        // Each line is inserted at index j + 1, below the hidden row 0, and gets j
                        // + 1 in column 0.
                        dataGridView1.Rows.Insert(j + 1, 1);
                        dataGridView1[0, (j + 1)].Value = (j + 1);
                        // Each line needs two lookups: the item record gives the group number, and
                        // the group record gives the name written to column 3.
                        Itemid = System.Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString());
                        objitem = Program.ObjItemDL.ReadItem(Itemid);
                        ItemGrp = System.Convert.ToInt32(objitem.GroupNo__IM_GrpNo.ToString());
                        objGrp = Program.ObjItemDL.ReadGrpItem(ItemGrp);
                        // Column 1 is set to "1" for every loaded line.
                        dataGridView1[1, (j + 1)].Value = "1";
                        dataGridView1[2, (j + 1)].Value = ItemGrp;
                        dataGridView1[3, (j + 1)].Value = objGrp.Name__IM_ItemName;
                        dataGridView1[4, (j + 1)].Value = ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, (j + 1)].Value = ObjlstChallanTran[i].ItemDetail[j].ItemName.ToString();
                        dataGridView1[10, (j + 1)].Value = "I";
                        dataGridView1[6, (j + 1)].Value = ObjlstChallanTran[i].ItemDetail[j].Desc1__IT_Desc1;
                        dataGridView1[7, (j + 1)].Value = ObjlstChallanTran[i].ItemDetail[j].Desc2__IT_Desc2;
                        dataGridView1[32, (j + 1)].Value = System.Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, (j + 1)].Value = System.Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, (j + 1)].Value = System.Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, (j + 1)].Value = System.Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[29, (j + 1)].Value = "Mtrs.";
                        // Rate and subtotal are copied as text from the challan line; no amount is
                        // recomputed here.
                        dataGridView1[34, (j + 1)].Value = ObjlstChallanTran[i].ItemDetail[j].Rate__IT_Rate.ToString();
                        dataGridView1[35, (j + 1)].Value = ObjlstChallanTran[i].ItemDetail[j].SubTotal__IT_SubTotal.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads invoice Id through Read_Invoice_ForVat with "I" into the shared ObjInvoice field
        /// and copies its header into the form. It then fills the grid with Fillgv and the charges
        /// with FillSetChargesAndTotal.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_ForVat(Id,"I");

                txtid.Text = (System.Convert.ToInt64(ObjInvoice.Id__IM_Id)).ToString();
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // Only the exact value "Cash" shows "Cash Sale"; anything else, including an empty
                // value, shows "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                // The invoice's challan id list is kept in the strChallanId field rather than in a
                // control.
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;

                cmbformreq.Text = ObjInvoice.From__IM_From.ToString();

                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();

                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;

                // These combos are set by SelectedValue, so they must already be bound to lists
                // with a ValueMember for the stored ids to select an entry.
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                cmbTax1.SelectedValue = ObjInvoice.Tax1AccId__IM_Tax1AccId;
                cmbTax2.SelectedValue = ObjInvoice.Tax2AccId__IM_Tax2AccId;
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();

                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                txtCustRefNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                txtOthersRefNo.Text = ObjInvoice.OtherRef__IM_OtherRef.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                // The order date is set only when an order number exists and the stored date is
                // not DateTime.MinValue, because DateTimePicker rejects values below its MinDate.
                if (ObjInvoice.OrderNo__IM_OrderNo != null)
                {
                    if (ObjInvoice.OrderNo__IM_OrderNo.ToString() != "")
                    {
                        if (ObjInvoice.OrderDate__IM_OrderDate.Date != DateTime.MinValue)
                        {
                            dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
                        }
                    }
                }
                // Order matters here: the grid is filled before the charges and totals, and
                // blnGridChanged is turned on only after both.
                Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();
                blnGridChanged = true;

                // The received-amount label and box are made visible only for a positive amount;
                // they are not hidden again here when the amount is zero.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // The total box is set last, from the stored bill amount.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();

                // In "View" mode the data is shown but Save is disabled.
                if (SaveFlag == "View")
                {
                    btnSave.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clears every control through AmiTheme.ClearFormControls, then resets the customer, agent
        /// and haste pick lists by id and text. It also empties the header boxes, sets the number
        /// of bales to "1" and hides the rate-list combo.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstcustomerNew.SelId = 0;
                alstcustomerNew.SelText = "";
                alstHaste.SelId = 0;
                alstHaste.SelText = "";
                alstHaste.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "1";
                txtCity.Text = "";
                txtTranRemarks.Text = "";
                cmbratelist.Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

    }
}

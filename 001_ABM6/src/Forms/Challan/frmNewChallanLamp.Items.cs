/*
 * Manages the item lines of a challan form's DataGridView: it rebuilds the grid layout, adds or
 * overwrites item rows from the entry controls, reloads rows from stored challans and fills the
 * header controls from a stored record. Adding starts at btnAdd_Click, which checks the entries
 * and calls AddItem; AddItem uses SaveFlag and Flag to pick SetAddItemNew or SetAddItemEdit, and
 * the entry controls are then cleared. Item rows carry "I" in column 10 and sit from index 1 down,
 * under a hidden row 0. The methods share the form fields Flag, SaveFlag, IntRow and
 * blnGridChanged, and each one catches its own exceptions, shows the message and writes it to the
 * exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using ObbeNix;

namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallanLamp : Form
    {
        /// <summary>
        /// Rebuilds the grid from nothing: rows and columns are cleared, the layout comes from
        /// AmiGridView.SetGridViewInvoice under the key "ChallanItemNew", and row 0 is hidden. It
        /// must run before any item row is inserted, which is why Fill_TransactionINvoice calls it
        /// first. Rows added later go in at index 1 or higher, so the hidden row stays first.
        /// </summary>
        public  void AddColumns()
        {
            try
            {
                // With user-added rows off the grid has no new-row placeholder, so the row counts
                // used by the loops below cover only real rows.
                dataGridView1.AllowUserToAddRows = false;
                // blnGridChanged is held false while the grid is emptied and laid out again, and
                // is set back to true once the layout is in place.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewInvoice("ChallanItemNew", ref dataGridView1);
                blnGridChanged = true;
                // This needs at least one row after SetGridViewInvoice; if there is none, the
                // index throws and the catch below reports it.
                dataGridView1.Rows[0].Visible = false;
                int RowCount = dataGridView1.Rows.Count;
                RD = dataGridView1[3, RowCount - 25].Value.ToString();
            }
            catch (Exception error)
            {
                // The logged text has the form "Err ~ <form name> ~ <method>() : <message> Source
                // : <source>", and the same pattern is used in every catch block here.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       
        #region Item Entry
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult msgresult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (msgresult == DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Appends one item row built from the entry controls. It first checks whether the selected
        /// item already has a row and asks before allowing a second one. Empty quantity fields are
        /// defaulted to "0". The insert index is the number of item rows plus one, and column 35
        /// gets pieces times rate. For example, with 10 pieces at a rate of 12.5, column 35 gets
        /// 125.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                int rowscount, No = 1;
                string Flag = "";
                int oldrows = dataGridView1.Rows.Count;
                // The duplicate test compares item ids in column 4 as strings, and only rows
                // marked "I" take part. Every row must have a non-null column 10, because calling
                // ToString on a null value throws.
                for (int i = 0; i < oldrows; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            Flag = "T";
                        }
                    }
                }
                // If the user answers No, focus goes back to the item picker and the method
                // returns without adding a row.
                if (Flag.ToString() == "T")
                {
                    DialogResult msgresult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (msgresult == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }

                }
                // The empty fields are set to "0" so that the double.Parse calls below do not
                // throw on empty text. Text that is not a number still throws and ends up in the
                // catch.
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                if (txtmtrs.Text == "")
                {
                    txtmtrs.Text = "0";
                }
                // No starts at 1, so after this loop it equals the number of item rows plus one.
                // For example, the hidden row 0 plus three item rows give No = 4. That is the
                // index just after the last item row, as long as the item rows run on without gaps
                // from index 1.
                for (rowscount = 0; rowscount <= dataGridView1.Rows.Count - 1; rowscount++)
                {
                    if (dataGridView1[10, rowscount].Value.ToString() == "I")
                    {
                        No = No + 1;
                    }
                }

                // One row is inserted at index No, and any rows already at that index or below
                // move down by one.
                dataGridView1.Rows.Insert(No, 1);

                dataGridView1[0, No].Value = No;
                dataGridView1[1, No].Value = alstCustomer.SelId;
                dataGridView1[2, No].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, No].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, No].Value = alstItem.SelId;
                dataGridView1[5, No].Value = alstItem.SelText;
                dataGridView1[7, No].Value = txtDesign.Text;
                dataGridView1[11, No].Value = txtstrmtrs.Text;
                dataGridView1[21, No].Value = txtItemRemarks.Text;
                dataGridView1[23, No].Value = txtTrnasBaleNo.Text;
                dataGridView1[10, No].Value = "I";
                // Column 10 of the new row is already "I" at this point, but its column 17 is
                // still null, so GetMaxNo_srno skips it and the serial comes only from the
                // existing rows.
                Int32 No_Srno = GetMaxNo_srno();
                dataGridView1[17, No].Value = No_Srno.ToString();
                // Metres go to columns 26 and 29, pieces to columns 28 and 33, the rate to column
                // 34 and the unit "M" to column 31. The pieces cell also gets the text of
                // txtstrmtrs as its tooltip.
                dataGridView1[26, No].Value = double.Parse(txtmtrs.Text.ToString());
                dataGridView1[28, No].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1.Rows[No].Cells[28].ToolTipText = txtstrmtrs.Text;
                dataGridView1[29, No].Value = double.Parse(txtmtrs.Text.ToString());
                dataGridView1[31, No].Value = "M";
                dataGridView1[33, No].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, No].Value = double.Parse(txtRate.Text);
                Double Pcs = Convert.ToDouble(txtPcs.Text);
                Double Rate =Convert.ToDouble(txtRate.Text);
                Double itemamt = (Pcs *  Rate);

                dataGridView1[35, No].Value = itemamt;

                dataGridView1[21, No].Value = txtItemRemarks.Text;
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, No];
                // oldrows is the row count before the insert, so index oldrows is the grid's last
                // row now. For example, with 5 rows before, index 5 is the last of the 6 rows. Its
                // pieces and amount are copied into txtP and txtTotal.
                txtP.Text = dataGridView1[28, oldrows].Value.ToString();
                txtTotal.Text = dataGridView1[35, oldrows].Value.ToString();
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns one more than the largest serial in column 17 among the item rows, or 1 if no
        /// item row has a serial. Null and empty cells are skipped. For example, with serials 1, 5
        /// and 3: 1 raises lMax to 2, 5 raises it to 6, and 3 is below 6, so the result is 6. A
        /// serial that is not a number makes int.Parse throw.
        /// </summary>
        public int GetMaxNo_srno()
        {
            try
            {
                int iRows = dataGridView1.Rows.Count;
                int lMax = 1;
                for (int i = 0; i < iRows; i++)
                {

                    if (dataGridView1[10, i].Value != null && dataGridView1[10, i].Value.ToString() == "I")
                    {
                        int lCurr = 0;
                        if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                        {
                            lCurr = int.Parse(dataGridView1[17, i].Value.ToString());
                            // The test uses <= so that a serial equal to the current lMax still
                            // moves lMax one past it. For example, lMax 2 and serial 2 give 3.
                            if (lMax <= lCurr)
                            {
                                lMax = lCurr;
                                lMax = lMax + 1;
                            }
                        }
                    }
                }
                return lMax;

            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On failure the method returns 0, a value the loop can never produce because lMax
                // starts at 1, so a result of 0 shows that the scan failed.
                return 0;
            }
        }


        /// <summary>
        /// Overwrites the row at IntRow in place with the entry values. It does not check for
        /// duplicates and does not assign a new serial, so column 17 keeps its value. It asks
        /// before accepting zero or negative pieces or rate. At the end it sets Flag to "N" and the
        /// button caption back to "&amp;Add", which puts the form back in add mode for the next
        /// entry.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                // IntRow must be a valid row index when this runs; an index outside the grid
                // throws and the catch reports it.
                int i = IntRow;
                int oldrows = dataGridView1.Rows.Count;
                if (txtPcs.Text == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                if (txtmtrs.Text == "")
                {
                    txtmtrs.Text = "0";
                }
                // The check is <= 0, so negative pieces or rates also bring up the zero-value
                // question.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult msgresult = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (msgresult == DialogResult.No)
                    {
                        return;
                    }
                }
                // Column 0 is set to the row index itself. With the hidden row 0, this matches the
                // running numbers that SetAddItemNew gives.
                dataGridView1[0, i].Value = i;
                dataGridView1[1, i].Value = alstCustomer.SelId;
                dataGridView1[2, i].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, i].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, i].Value = alstItem.SelId.ToString();
                dataGridView1[5, i].Value = alstItem.SelText.ToString();
                dataGridView1[7, i].Value = txtDesign.Text;
                dataGridView1[11, i].Value = txtstrmtrs.Text;
                dataGridView1[21, i].Value = txtItemRemarks.Text;
                dataGridView1[23, i].Value = txtTrnasBaleNo.Text; ;
                dataGridView1[10, i].Value = "I";
                dataGridView1[26, i].Value = double.Parse(txtmtrs.Text.ToString());
                dataGridView1[28, i].Value = double.Parse(txtPcs.Text.ToString()); ;
                dataGridView1.Rows[i].Cells[28].ToolTipText = txtstrmtrs.Text;
                dataGridView1[29, i].Value = double.Parse(txtmtrs.Text.ToString());
                dataGridView1[31, i].Value = "M";
                dataGridView1[33, i].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, i].Value = double.Parse(txtRate.Text);
                Double Pcs = Convert.ToDouble(txtPcs.Text);
                Double Rate = Convert.ToDouble(txtRate.Text);
                Double itemamt = (Pcs * Rate);

                dataGridView1[35, i].Value = itemamt;

                dataGridView1[21, i].Value = txtItemRemarks.Text;
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes the entry on only while SaveFlag is "New" or "Edit". Flag "N" adds a new row and
        /// Flag "E" overwrites the row at IntRow. Any other Flag value leaves the grid unchanged.
        /// </summary>
        public void AddItem(Int64 Id)
        {
            try
            {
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
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        /// <summary>
        /// Handler for the Add button. It requires a selected item, sets an empty rate or pieces
        /// field to "0" and asks before accepting a zero or negative value. It then adds the entry
        /// for SaveFlag "New" or "Edit" and clears the entry controls; for any other SaveFlag
        /// nothing happens. Metres are not defaulted here; SetAddItemNew and SetAddItemEdit do
        /// that.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {

                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                if (txtPcs.Text == "")
                {
                    txtPcs.Text = "0";
                }
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult msgresult = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (msgresult == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                //AddNew Item in Update
                if (SaveFlag == "New")
                {
                    AddItem(0);
                    Clear_GridTextBoxes();
                }
                else if (SaveFlag == "Edit")
                {
                    // In Edit mode txtid must hold a whole number. If it is empty or not a number,
                    // Convert.ToInt64 throws before AddItem is reached, and the catch reports the
                    // error.
                    ItemId = Convert.ToInt64(txtid.Text);
                    Int32 ItemNmae = alstItem.SelId;
                    AddItem(ItemId);
                    Clear_GridTextBoxes();

                }
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Clear Grid
        /// <summary>
        /// Empties the item entry fields and the item picker so that the next item can be entered,
        /// and moves focus to the group combo. The group combo's text is left as it is.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtPcs.Text = "";
                //Clear Generic Item
                alstItem.Clear();
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtstrmtrs.Text = "";
                txtmtrs.Text = "";
                cmbGroup.Focus();
                txtDesign.Text = "";
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region Item Select Row
        /// <summary>
        /// Copies the grid's current row back into the entry controls. In New mode it reads design
        /// (column 7), pieces (28), rate (34) and remarks (21). In the other modes it reads the
        /// item from the store by ItemId and the group by GrpId, sets the item picker and group
        /// combo from them, and then takes design, pieces and rate from the grid; remarks are not
        /// loaded in that branch.
        /// </summary>
        public void Fill_Trandata(Int64 Id, Int32 ItemId, Int32 GrpId, Int32 DesginId)
        {
            try
            {
                ABM6_Challan.Defination.Challan ObjChallan;
                ABM6_Challan.ChallanTransaction ObjChallanDL;
                ABM6_Item.Item ObjItem;
                if (SaveFlag == "New")
                {
                    ObjChallan = new ABM6_Challan.Defination.Challan();
                    ObjChallanDL = new ABM6_Challan.ChallanTransaction();
                    ObjItem = new ABM6_Item.Item();
                    String Item = alstItem.SelText;
                    string strGrp = cmbGroup.Text;
                    // A current row must exist and these cells must be non-null; otherwise the
                    // access throws and the catch reports it.
                    txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    ABM6_Challan.Defination.PChallan ObjChallan1 = new ABM6_Challan.Defination.PChallan();
                    ObjChallanDL = new ABM6_Challan.ChallanTransaction();
                    ObjItem = new ABM6_Item.Item();
                    // In other modes the item name and id are read back from the store by ItemId,
                    // and the group name by GrpId.
                    ObjItem = Program.ObjItemDL.ReadItem((Int64)ItemId);
                    alstItem.SelText = ObjItem.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(ObjItem.Id__IM_ItemId);
                    
                    ABM6_Item.ItemGroup lstITem = new ABM6_Item.ItemGroup();
                    lstITem = Program.ObjItemDL.ReadGrpItem((Int64)GrpId);
                    // The group name is read from the ItemGroup's Name__IM_ItemName member, the
                    // same member name that Item uses.
                    cmbGroup.Text = lstITem.Name__IM_ItemName.ToString();
                    txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                }
            }

            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        /// <summary>
        /// Fills the header controls from the first challan in the list and then loads the item
        /// lines of every challan in it. An empty list makes ObjChallan[0] throw, so the catch runs
        /// and no fields are filled.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            int i = ObjChallan.Count;
            string strChallanNo = "";
            try
            {
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                // Each challan number is followed by a comma and TrimEnd removes the last one. For
                // example, numbers 12, 13 and 15 give "12,13,15".
                for (int ij = 0; ij < i; ij++)
                {
                strChallanNo = strChallanNo + ObjChallan[ij].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = strChallanNo.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                alstTrasport.SelText = ObjChallan[0].TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjChallan[0].DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjChallan[0].Remarks2__IM_Remarks2;
                Fill_TransactionINvoice(ObjChallan);
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid and inserts one row for each item line of each challan, in list order.
        /// Each line costs two store reads: the item gives its group number, and that number gives
        /// the group name. Column 1 is always "1" and column 31 is always "Mtrs.". Rate and
        /// subtotal are stored as strings here, while SetAddItemNew stores doubles. Column 17 is
        /// not written, so GetMaxNo_srno skips these rows when it computes the next serial.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int ck;
                ABM6_Item.ItemGroup ObjItemGrp = new ABM6_Item.ItemGroup();
               
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                Int32 icount = ObjlstChallanTran.Count;
                AddColumns();
               
                int iRow = 0;
                for (int i = 0; i < icount; i++)
                {
                    for (int ij = 0; ij < ObjlstChallanTran[i].ItemDetail.Count; ij++)
                    {
                        // Lines of all notes are inserted one after another starting at index 1,
                        // and column 0 numbers run on through every note.
                        iRow++;
                        dataGridView1.Rows.Insert(iRow, 1);
                        dataGridView1[0, iRow].Value = iRow;
                        // The item id goes through ToString and Convert.ToInt32 so that the lookup
                        // gets an int; an id too large for Int32 would throw here.
                        ck = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[ij].ItemId__IT_ItemId.ToString());
                        ObjItem = Program.ObjItemDL.ReadItem((Int64)ck);
                        Int32 iName = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                        ObjItemGrp = Program.ObjItemDL.ReadGrpItem((Int64)iName);
                        dataGridView1[1, iRow].Value = "1";
                        dataGridView1[2, iRow].Value = iName;
                        dataGridView1[3, iRow].Value = ObjItemGrp.Name__IM_ItemName;
                        dataGridView1[4, iRow].Value = ObjlstChallanTran[i].ItemDetail[ij].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, iRow].Value = ObjlstChallanTran[i].ItemDetail[ij].ItemName.ToString();
                        dataGridView1[10, iRow].Value = "I";
                        dataGridView1[6, iRow].Value = ObjlstChallanTran[i].ItemDetail[ij].Desc1__IT_Desc1;
                        dataGridView1[7, iRow].Value = ObjlstChallanTran[i].ItemDetail[ij].Desc2__IT_Desc2;
                        dataGridView1[32, iRow].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[ij].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, iRow].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[ij].InvQty__IT_InvQty.ToString());

                        dataGridView1[28, iRow].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[ij].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, iRow].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[ij].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[31, iRow].Value = "Mtrs.";
                        dataGridView1[34, iRow].Value = ObjlstChallanTran[i].ItemDetail[ij].Rate__IT_Rate.ToString();
                        dataGridView1[35, iRow].Value = ObjlstChallanTran[i].ItemDetail[ij].SubTotal__IT_SubTotal.ToString();
                    }
                }


            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Fill Invoice Data
        /// <summary>
        /// Loads one challan by Id into the header controls, then fills the grid with Fillgv, then
        /// gets the charges. txtTotal is set after FillSetChargesAndTotal, so it shows the stored
        /// bill amount whatever that call wrote there. blnGridChanged is set true only after all of
        /// this, at the end.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                // The record is kept in the ObjChallan field, so other methods of the form can use
                // it after this call.
                ObjChallan = ObjChallanDL.Read_Challan_271120(Id);

                txtid.Text = Convert.ToInt64(ObjChallan.Id__IM_Id).ToString();
                InvoiceId = Convert.ToInt64(ObjChallan.Id__IM_Id.ToString());
                alstCustomer.SelId = int.Parse(ObjChallan.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan.CustName.ToString();
                dtpDate.Value = ObjChallan.Date__IM_Date;

                Weldano.AmisysItem ptrItem;
                // Picks the sales account by matching each combo entry's Value with the stored
                // SalesAccId. The loop does not stop at a match, so if several entries match, the
                // last one sets the text; if none match, the combo keeps its current text. An
                // entry that is not an AmisysItem makes the cast throw.
                for (int i = 0; i < cmbSales.Items.Count; i++)
                {
                    ptrItem = new AmisysItem();
                    ptrItem = (AmisysItem)cmbSales.Items[i];
                    if (ptrItem.Value == ObjChallan.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = ptrItem.Text;
                    }
                }
                txtSuffix.Text = ObjChallan.Suffix__IM_Suffix;
                // Only the exact stored value "Cash" gives "Cash Sale"; any other value, empty
                // included, gives "Credit Sale".
                if (ObjChallan.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }

                txtPrefix.Text = ObjChallan.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan.InvoiceNumber__IM_InvoiceNo.ToString();

                txtChallanNo.Text = ObjChallan.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjChallan.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjChallan.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjChallan.NoOFBale__IM_NoOfBale.ToString();
                dtpChallanDate.Value = ObjChallan.ChallanDate__IM_ChallanDate;

                txtOrderNo.Text = ObjChallan.OrderNo__IM_OrderNo.ToString();
                // DateTime.MinValue is skipped so the picker keeps its current value instead of
                // showing year 1. The check compares the date with DateTime.MinValue.
                if (ObjChallan.LRDate__IM_LRDate.ToString() != "")
                {
                    if (ObjChallan.LRDate__IM_LRDate.Date != DateTime.MinValue)
                    {
                        dtpLrDate.Value = ObjChallan.LRDate__IM_LRDate;
                    }
                }
                alstAgent.SelId = int.Parse(ObjChallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan.AgentName.ToString();
                if (ObjChallan.OrderDate__IM_OrderDate.ToString() != "")
                {
                    if (ObjChallan.OrderDate__IM_OrderDate.Date != DateTime.MinValue)
                    {
                        dtpOrderdate.Value = ObjChallan.OrderDate__IM_OrderDate;
                    }
                }
                // The agent and haste pickers get both id and name, while transport and delivery
                // get only their text, which is also copied into the plain text boxes txtTransport
                // and txtDeliveryAt.
                alstHaste.SelId = ObjChallan.HasteId__IM_HasteId;
                alstHaste.SelText = ObjChallan.HasteName;
                alstTrasport.SelText = ObjChallan.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjChallan.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjChallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjChallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjChallan.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjChallan.Remarks2__IM_Remarks2;
                Fillgv(Id, ObjChallan);
                //Get Charges
                FillSetChargesAndTotal();
                txtTotal.Text = ObjChallan.BillAmt__IM_BillAmt.ToString();
                blnGridChanged = true;
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// Resets the header to a blank challan. AmiTheme.ClearFormControls runs first, and then
        /// each picker and field is reset by itself. The cash/credit combo is set to its first
        /// entry, so it needs at least one item, or the index throws. txtNoOfBales is emptied and
        /// then set to "1"; the last assignment wins, so a blank form starts with one bale.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);
                alstCustomer.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstTrasport.Clear();
                alstDelivery.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                alstHaste.SelText = "";
                txtNoOfBales.Text = "";
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                txtNoOfBales.Text = "1";
                txtCity.Text = "";
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

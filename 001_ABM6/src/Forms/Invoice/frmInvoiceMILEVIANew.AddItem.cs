/*
 * Builds and maintains the item grid of an invoice form, where each item row carries the marker
 * "I" in column 10 and row 0 stays hidden. AddItem sends the entry panel to SetAddItemNew or
 * SetAddItemEdit according to the Flag and SaveFlag strings. Both of those methods validate the
 * typed pcs, quantity and rate, copy them with the selected item into fixed column indexes and
 * compute the amount in column 35. Fill_ControlsForInvoice and Fill_TransactionINvoice rebuild the
 * grid from challan records, and Fill_ControlsWithData fills the header from a stored invoice. The
 * methods share form fields such as IntRow (the row being edited) and Flag, and each method
 * catches its own exceptions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Challan.Defination;
using System.Data.Odbc;
using Weldano;
using System.IO.IsolatedStorage;
using ABM6_Reports;

using System.Windows;
using ObbeNix;

using ClassLibrary1;


using ABM6_Invoice.Defination;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMILEVIANew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Resets the grid to its invoice layout. Rows and columns are both removed before the
        /// named layout is applied, so existing item rows are lost. The column held in Ochk is
        /// appended last and narrowed to 20 pixels through index 36.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Held false while the grid is rebuilt and set true only once the columns are in
                // place; if a step throws, it stays false.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With no new-row placeholder, Rows.Count and the index Count - 1 used across this
                // file refer to real rows only.
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.Columns[36].Width = 20;
                blnGridChanged = true;
                // All rows were cleared above, so row 0 exists here only if the layout call added
                // it; it is hidden, and item rows are placed from index 1.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                // Each catch in this file builds a message of the form "Err ~ form ~ Method()  :
                // message Source : source", shows it and writes it to the exception log, then ends
                // without rethrowing.
                LogMessage = ("Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source)))));
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo,MessageBoxIcon.Question);
                if (result == (DialogResult.No)) 
                {
                    return;
                }
                

            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source)))));
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        
        /// <summary>
        /// Adds the item typed in the entry panel as a new grid row, or rewrites row IntRow when
        /// Flag is not "N". Each refusal by the user returns before the grid is touched and moves
        /// focus to the field concerned.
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
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }

                if (txtMeterQty.Text.ToString() == "")
                {
                    txtMeterQty.Text = "0";
                }

                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                
                int tmpIntIndex = 1;
                string tmpItem = "";
                int tmpIntrows = dataGridView1.Rows.Count;

                DialogResult result1;
                int tmpIntMaxNo = 1;
                // The zero check follows the unit: KG in any letter case tests the meter/quantity
                // box, and every other unit tests the pcs box.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "KG")
                {
                    
                    if (Convert.ToDouble(this.txtMeterQty.Text.ToString()) <= 0)
                    {
                        result1 = MessageBox.Show("Do You want to allow Zero KG ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result1 == (DialogResult.No))
                        {
                            this.txtMeterQty.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(this.txtPcs.Text.ToString()) <= 0)
                    
                    {
                        result1 = MessageBox.Show("Do You want to allow Zero Pcs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);                        
                        if (result1 == (DialogResult.No))
                        {
                            this.txtPcs.Focus();
                            return;
                        }
                    }
                }

                // Rate is checked for every unit; a zero or negative rate passes only when the
                // user answers Yes.
                if (Convert.ToDouble(this.txtRate.Text.ToString()) <= 0)
                {
                    result1 = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 == (DialogResult.No))
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                #region Checking Duplicate Item Names
                // Marks a duplicate when another item row already holds the selected item id in
                // column 4. Row IntRow is skipped so a row being re-saved does not match itself,
                // and IntRow -1 skips nothing.
                for (int j = 0; j < tmpIntrows; ++j)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I" && j != IntRow)
                    {
                        if (dataGridView1[4, j].Value.ToString() == alstItem.SelId.ToString())
                        {
                            tmpItem = "T";
                        }
                    }
                }
                #endregion
                if (tmpItem.ToString() == "T")
                {
                    result1 = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 == (DialogResult.No))
                    {
                        this.alstItem.Focus();
                        return;
                    }
                }
                // For a new row the insert position is 1 plus the number of item rows. With hidden
                // row 0 and items in rows 1 to 3 the count gives 4, so the row goes in at index 4
                // and any row already there moves down.
                if (Flag == "N")
                {
                    for (int i1 = 0; i1 <= this.dataGridView1.Rows.Count - 1; i1++)
                    {
                        if (this.dataGridView1[10, i1].Value.ToString() == "I")
                        {
                            tmpIntIndex++;
                        }
                    }
                    dataGridView1.Rows.Insert(tmpIntIndex, 1);
                }
                else
                {
                    // Otherwise the row at IntRow is overwritten in place and no row is inserted.
                    tmpIntIndex = int.Parse(IntRow.ToString());
                }
                // Column 0 takes the row index itself as the serial number.
                dataGridView1[0, tmpIntIndex].Value = tmpIntIndex;
                dataGridView1[1, tmpIntIndex].Value = alstCustomer.SelId;
                dataGridView1[2, tmpIntIndex].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, tmpIntIndex].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, tmpIntIndex].Value = alstItem.SelId;
                dataGridView1[5, tmpIntIndex].Value = alstItem.SelText;
                
                dataGridView1[10, tmpIntIndex].Value = "I";
                dataGridView1[23, tmpIntIndex].Value = txtColor.Text.ToString();
                dataGridView1[24, tmpIntIndex].Value = cmbSize.Text.ToString();
                dataGridView1[28, tmpIntIndex].Value = txtPcs.Text.ToString();
                dataGridView1[29, tmpIntIndex].Value = txtMeterQty.Text.ToString();
                // Column 31 stores the unit code: "P" only for the exact text "PCS" and "K" for
                // anything else; column 32 copies the quantity of that unit.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, tmpIntIndex].Value = "P";
                }
                else
                {
                    dataGridView1[31, tmpIntIndex].Value = "K";
                }
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, tmpIntIndex].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, tmpIntIndex].Value = txtMeterQty.Text.ToString();
                }
                dataGridView1[33, tmpIntIndex].Value = txtPcs.Text.ToString();
                dataGridView1[34, tmpIntIndex].Value = Double.Parse(txtRate.Text.ToString());
                // The amount in column 35 is quantity times rate, stored as text. PCS with 5 pcs
                // at rate 12.5 gives "62.5", and KG with 2.5 at rate 100 gives "250".
                double tmpTotal = 0;
                if (cmbPCSMtrs.Text == "PCS")
                {
                    tmpTotal = Convert.ToDouble(txtPcs.Text);

                    double tmpRate = Convert.ToDouble(txtRate.Text);
                    double tmpDTotal = tmpTotal * tmpRate;
                    dataGridView1[35, tmpIntIndex].Value = tmpDTotal.ToString();
                }
                else
                {
                    if (this.txtMeterQty.Text != null && (this.txtMeterQty.Text.ToString() != ""))
                    {
                        tmpTotal = Convert.ToDouble(txtMeterQty.Text);
                    }

                    double tmpRate = Convert.ToDouble(txtRate.Text);
                    double tmpDTotal = tmpTotal * tmpRate;
                    dataGridView1[35, tmpIntIndex].Value = tmpDTotal.ToString();
                }
                dataGridView1[21, tmpIntIndex].Value = txtItemRemarks.Text;

                // Order-linked rows get the next serial from GetMaxNo_srno in column 6. When an
                // order is selected, column 30 takes the running SRFlag counter, which advances
                // once per row written here; otherwise column 30 repeats the column 6 value.
                if (txtOrderNo.Text != "")
                {
                    tmpIntMaxNo = GetMaxNo_srno();
                    dataGridView1[6, tmpIntIndex].Value = tmpIntMaxNo.ToString();
                    if (this.SelectedOrderId > 0)
                    {
                        dataGridView1[30, tmpIntIndex].Value = SRFlag;
                        SRFlag++;
                    }
                    else
                    {
                        dataGridView1[30, tmpIntIndex].Value = dataGridView1[6, tmpIntIndex].Value;
                    }
                }
                dataGridView1[36, tmpIntIndex].Value = false;//Check Box

                // The first assignment moves the current cell to the grid's last row; the second
                // leaves the written row current.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                this.dataGridView1.CurrentCell = dataGridView1[0, tmpIntIndex];

                // The pcs and amount boxes are read from the grid's last row, which is the row
                // just written only when that row is at the bottom.
                this.txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                this.txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                // Setting Flag back to "N" and the caption back to "&Add" returns the panel to add
                // mode. Clear_GridTextBoxes then empties the panel and resets IntRow to -1.
                Flag = "N";
                this.btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
                

            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source)))));
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns one more than the largest column 6 number among item rows, or 1 when no item row
        /// has a number; values 3, 7 and 5 give 8. Rows with a null marker or a null number are
        /// skipped. A non-numeric number makes the method return 0 through the catch.
        /// </summary>
        public int GetMaxNo_srno()
        {
            try
            {
                int tmpIntrows = this.dataGridView1.Rows.Count;
                int tmpIntMaxNo = 1;
                for (int i = 0; i < tmpIntrows; i++)
                {
                    if (this.dataGridView1[10, i].Value != null && this.dataGridView1[10, i].Value.ToString() == "I")
                    {
                        int tmpMaxNo = 0;
                        if (this.dataGridView1[6, i].Value != null)
                        {
                            tmpMaxNo = int.Parse(this.dataGridView1[6, i].Value.ToString());
                            if (tmpIntMaxNo <= tmpMaxNo)
                            {
                                tmpIntMaxNo = tmpMaxNo;
                                tmpIntMaxNo++;
                            }
                        }
                    }
                }
                return tmpIntMaxNo;
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source)))));
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Writes the entry panel back into row IntRow without inserting a row. Unlike
        /// SetAddItemNew, it does not check for an empty item or duplicates and does not call
        /// Clear_GridTextBoxes, so IntRow and the panel values stay as they were.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int IntIndex = IntRow;
                int tIntGridRows = dataGridView1.Rows.Count;
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtMeterQty.Text == "")
                {
                    txtMeterQty.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                if (txtMeterQty.Text.ToString() == "")
                {
                    txtMeterQty.Text = "0";
                }
                // One prompt covers both quantity and rate: a zero in either asks about zero KG or
                // zero Pcs, and No puts Flag back to "N".
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "KG")
                {
                    if (Convert.ToDouble(this.txtMeterQty.Text.ToString()) <= 0 || Convert.ToDouble(this.txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult result = MessageBox.Show("Do You want to allow Zero KG ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == (DialogResult.No))
                        {
                            Flag = "N";
                            return;
                        }

                    }
                }
                else
                {
                    if (Convert.ToDouble(this.txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(this.txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult result = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == (DialogResult.No))
                        {
                            Flag = "N";
                            return;
                        }

                    }
                }
               // This check comes after the prompts and applies to KG rows too. A pcs value of
               // zero or below ends the edit with a message even if the user answered Yes, and
               // Flag keeps its value on this path.
               if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }
                dataGridView1[2, IntIndex].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, IntIndex].Value = alstItem.SelGroup.ToString();
                dataGridView1[0, IntIndex].Value = IntIndex;
                dataGridView1[1, IntIndex].Value = alstCustomer.SelId;
                dataGridView1[4, IntIndex].Value = alstItem.SelId.ToString();
                dataGridView1[5, IntIndex].Value = alstItem.SelText.ToString();
                dataGridView1[10, IntIndex].Value = "I";
                dataGridView1[23, IntIndex].Value = txtColor.Text.ToString();
                dataGridView1[24, IntIndex].Value = cmbSize.Text.ToString();
                dataGridView1[28, IntIndex].Value = txtPcs.Text.ToString();
                dataGridView1[29, IntIndex].Value = txtMeterQty.Text.ToString();
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, IntIndex].Value = "P";
                }
                else
                {
                    dataGridView1[31, IntIndex].Value = "K";
                }
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, IntIndex].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, IntIndex].Value = txtMeterQty.Text.ToString();
                }
                dataGridView1[33, IntIndex].Value = txtPcs.Text.ToString();
                dataGridView1[29, IntIndex].Value = txtMeterQty.Text.ToString();
                // Rate is written as text here, while SetAddItemNew stores it as a double.
                dataGridView1[34, IntIndex].Value = txtRate.Text.ToString();
                double tmpTotal = 0;
                if (cmbPCSMtrs.Text == "PCS")
                {
                    tmpTotal = Convert.ToDouble(txtPcs.Text); ;
                    double tmpRate = Convert.ToDouble(txtRate.Text);
                    double tmpDTotal = tmpTotal * tmpRate;
                    dataGridView1[35, IntIndex].Value = tmpDTotal.ToString();
                }
                else
                {
                    if (this.txtMeterQty.Text != null && (this.txtMeterQty.Text.ToString() != ""))
                    {
                        tmpTotal = Convert.ToDouble(this.txtMeterQty.Text);
                    }
                    double tmpRate = Convert.ToDouble(this.txtRate.Text);
                    double tmpDTotal = (tmpTotal * tmpRate);
                    dataGridView1[35, IntIndex].Value = tmpDTotal.ToString();
                }
                dataGridView1[21, IntIndex].Value = txtItemRemarks.Text;

                // tIntGridRows was counted before the writes and no row is added, so this still
                // reads the bottom row.
                this.txtP.Text = dataGridView1[28, tIntGridRows - 1].Value.ToString();
                this.txtTotal.Text = dataGridView1[35, tIntGridRows - 1].Value.ToString();
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source)))));
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs only while SaveFlag is "New" or "Edit". Flag "N" adds a row and "E" edits row
        /// IntRow; any other Flag value, or any other SaveFlag, does nothing.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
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
                LogMessage = ("Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source)))));
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Empties the entry panel after a row is written. The unit list is rebuilt with PCS and KG
        /// and left on KG at index 1, whereas Clear_Controls selects PCS. Size, group and customer
        /// selections are not cleared.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtColor.Text = "";
                txtPcs.Text = "";
                alstItem.Clear();
                txtMeterQty.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("KG");
                cmbPCSMtrs.Text = this.cmbPCSMtrs.Items[1].ToString();
                cmbGroup.Focus();
                // IntRow -1 means no row is being edited, so the duplicate check in SetAddItemNew
                // compares against every row.
                IntRow = -1;
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source)))));
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the header from the first challan in the list and the grid from all of them. An
        /// empty list makes ObjChallan[0] throw, which the catch reports with nothing filled.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int tmpIntRecordCount = ObjChallan.Count;
                string tmpStrChallanNo = "";
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                GvId = ObjChallan[0].Id__IM_Id;
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                // Challan numbers are joined with a comma after each one, so 101 and 102 give
                // "101,102,".
                for (int i = 0; i < tmpIntRecordCount; i++)
                {
                    tmpStrChallanNo = tmpStrChallanNo + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = tmpStrChallanNo;
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                // The grid rebuild must come before the two reads below, which take pcs and amount
                // from the bottom row it leaves.
                Fill_TransactionINvoice(ObjChallan);
                int c = this.dataGridView1.Rows.Count;
                this.txtP.Text = dataGridView1[28, c - 1].Value.ToString();
                this.txtTotal.Text = dataGridView1[35, c - 1].Value.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source)))));
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Item details are written to consecutive rows from row 1, which keeps hidden row 0 free.
        /// AddColumns runs once before the details and clears the grid.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                #region Section Object Declaration
                ABM6_Item.ItemGroup ObjItemGrp = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                #endregion
                int tmpItemId, tmpItemGroupId;
                int tmpGridRecordCount = ObjlstChallanTran.Count;
                // The row index keeps counting across challans, so two items from the first
                // challan and one from the second land in rows 1, 2 and 3.
                int tmpRowIndex = 0;
                AddColumns();
                for (int j = 0; j < tmpGridRecordCount; j++)
                {
                    for (int i = 0; i < ObjlstChallanTran[j].ItemDetail.Count; i++)
                    {
                        tmpRowIndex++;
                        dataGridView1.Rows.Insert(tmpRowIndex, 1);
                        dataGridView1[0, tmpRowIndex].Value = tmpRowIndex;
                        tmpItemId = Convert.ToInt32(ObjlstChallanTran[j].ItemDetail[i].ItemId__IT_ItemId.ToString());
                        // Each item row makes two data reads, first the item and then its group,
                        // to fill the group id and name in columns 2 and 3.
                        ObjItem = Program.ObjItemDL.ReadItem(tmpItemId);
                        tmpItemGroupId = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                        ObjItemGrp = Program.ObjItemDL.ReadGrpItem(tmpItemGroupId);

                        // Column 1 gets the literal "1" here, not a customer id as in the manual
                        // add paths.
                        dataGridView1[1, tmpRowIndex].Value = "1";
                        dataGridView1[2, tmpRowIndex].Value = tmpItemGroupId;
                        dataGridView1[3, tmpRowIndex].Value = ObjItemGrp.Name__IM_ItemName;

                        dataGridView1[4, tmpRowIndex].Value = ObjlstChallanTran[j].ItemDetail[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, tmpRowIndex].Value = ObjlstChallanTran[j].ItemDetail[i].ItemName.ToString();
                        dataGridView1[10, tmpRowIndex].Value = "I";
                     // Quantities are written as doubles while rate and amount stay text. The
                     // amount is copied from the stored subtotal, not recomputed, and the unit
                     // code in column 31 is not set.
                     dataGridView1[32, tmpRowIndex].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, tmpRowIndex].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, tmpRowIndex].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, tmpRowIndex].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, tmpRowIndex].Value = ObjlstChallanTran[j].ItemDetail[i].Rate__IT_Rate.ToString();
                        dataGridView1[35, tmpRowIndex].Value = ObjlstChallanTran[j].ItemDetail[i].SubTotal__IT_SubTotal.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source)))));
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads invoice Id with type "I" into ObjInvoice and copies its header fields into the
        /// form. Only an invoice with no order number refills the item grid here, through Fillgv.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                txteditOrderId.Text = Convert.ToInt64(ObjInvoice.OrderId__IM_OrderId).ToString();
                EdityOrderId = Convert.ToInt64(ObjInvoice.OrderId__IM_OrderId.ToString());
                // The direct-dyeing box is only ever ticked here; it is not cleared when the note
                // differs.
                if (ObjInvoice.Note1__IM_Note1 == "Dyeing")
                {
                    chkDirectDyeingsale.Checked = true;
                }
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();

                int Count1 = 0;
                // Selects the sales account whose item Value equals the stored account id. Every
                // item must be an AmisysItem or the cast throws, the last match wins, and with no
                // match the text is left as it was.
                for (Count1 = 0; Count1 < this.cmbsales.Items.Count; Count1++)
                {
                    AmisysItem ObjItem = new AmisysItem();
                    ObjItem = (AmisysItem)(this.cmbsales.Items[Count1]);
                    if (ObjItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        this.cmbsales.Text = ObjItem.Text;
                    }
                }

                this.SelectedOrderId = ObjInvoice.OrderId__IM_OrderId;
                this.OldSelectedOrderId = ObjInvoice.OrderId__IM_OrderId;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                // Only the exact value "Cash" gives Cash Sales; any other value, null included,
                // shows Credit Sales.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sales";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sales";
                }
                // The customer lookup is locked whenever the challan id string is anything but
                // empty, null included.
                if (!(strChallanId == ""))
                {

                    alstCustomer.Enabled = false;
                }
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtOrefNo.Text = ObjInvoice.OtherRef__IM_OtherRef.ToString();
                if (this.txtOrderNo.Text == "")
                {
                    Fillgv(Id);
                }

                // Charges and totals are set after the grid is filled; the bill amount written to
                // txtTotal further down then replaces whatever total is shown.
                FillSetChargesAndTotal();
                // View mode disables the work group and the save button; every other mode enables
                // both.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                    btnSave.Enabled = false;
                }
                else
                {
                    this.gbWork.Enabled = true;
                    this.btnSave.Enabled = true;
                }
                // The received amount is shown only when above zero; nothing here hides it again
                // for a smaller value.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    this.lblRcvd.Visible = true;
                    this.txtRcvdAmt.Visible = true;
                    this.txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                this.txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                this.chkDirectDyeingsale.Enabled = false;
                

            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source)))));
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the whole form for a new entry. After the generic clear, lookups and text fields
        /// are reset explicitly and the sales and item-group lists are reloaded. The unit and
        /// cash/credit lists are then rebuilt with PCS and Credit Sales selected.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                alstCustomer.SelId = 0;
                alstCustomer.SelText = "";
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstItem.SelId = 0;
                alstItem.SelText = "";
                chkDirectDyeingsale.Checked = false;
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtDeliveryAt.Text = "";
                txtLrNo.Text = "";
                txtPurchaseInvNo.Text = "";
                fill_comboSales();
                Fill_ComboItemGrp();
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("KG");
                cmbPCSMtrs.Text = this.cmbPCSMtrs.Items[0].ToString();
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sales");
                cmbCashCredit.Items.Add("Cash Sales");
                cmbCashCredit.Text = this.cmbCashCredit.Items[0].ToString();
                // The default item is filled only when the company INI entry reads "T", and a
                // missing entry reads as "F". That item then starts with pcs and quantity of 1.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DefaultPurchaseItem", "F") == "T")
                {
                    alstItem.SelId = int.Parse(Program.oGlobal.DefaultPurchaseItem.ToString());
                    alstItem.SelText = Program.ObjItemDL.GetItemName(alstItem.SelId);
                    txtPcs.Text = "1";
                    txtMeterQty.Text = "1";
                }

            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source)))));
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

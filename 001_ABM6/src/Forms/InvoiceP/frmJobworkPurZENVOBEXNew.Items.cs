/*
 * Item entry and record loading for a jobwork purchase invoice form. Items typed into the entry
 * controls are checked and written into rows of dataGridView1, and column 10 holds "I" on every
 * row that is an item. The shared fields Flag ("N" or "E") and IntRow decide whether an entry is
 * appended as a new row or overwrites the row being edited. AddItem routes each Add press to the
 * matching path, and Clear_GridTextBoxes resets the entry controls and IntRow afterwards. Saved
 * jobwork records are loaded through Fill_ControlsWithData, challans through
 * Fill_ControlsForInvoice and Fill_TransactionINvoice, and Clear_Controls resets the whole form
 * for a fresh entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using ClassLibrary1;
using ABM6_Invoice.Defination;
using IxveRix.Defination;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Quote.Defination;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurZENVOBEXNew : Form
    {
        /// <summary>
        /// Checks the entry controls, then writes one item row. When Flag is "N" the row is
        /// inserted after the existing item rows; otherwise the row at IntRow is overwritten.
        /// Afterwards it returns the form to add mode and clears the entry boxes.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                //item name - 100% validation
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item","Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }

                //pcs/mtrs
               
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                if (txtMeterQty.Text.ToString() == "")
                {
                    txtMeterQty.Text = "0";
                }
                
                // This check is case-insensitive, but the unit and total code further down
                // compares with an exact "PCS", so any text other than "PCS" is stored as meters
                // there.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0)
                    {
                        // Answering Yes lets the zero quantity through. Only No sends focus back
                        // to the quantity box and stops the add.
                        DialogResult res = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (res != DialogResult.No)
                        { }
                        else
                        {
                            txtMeterQty.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult res = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (res != DialogResult.No)
                        { }
                        else
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }

                // The rate is checked separately from the quantity, so one entry can raise two
                // zero prompts in a row.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult res = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (res != DialogResult.No)
                    { }
                    else
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                

                // Starts at 1 because the first item row sits at index 1. After the count below,
                // it becomes the insertion index and serial number of the new row.
                int intRowCnt = 1;
                string strItemRowno = "";
                int gridrowcnt = dataGridView1.Rows.Count;
                // Looks for an item row, other than the row being edited (IntRow), whose item id
                // in column 4 matches the selected item. Skipping IntRow stops an edited row from
                // matching itself.
                for (int i = 0; i < gridrowcnt - 34; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (IntRow != i)
                        {
                            if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                            {
                                strItemRowno = "T";
                            }
                        }
                    }
                }
                // The user is asked only once, however many rows hold the same item.
                if (strItemRowno.ToString() == "T")
                {
                    DialogResult Res = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Res != DialogResult.No)
                    {
                    }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // Counts the rows marked "I" to find where the new row goes. For example, with
                // three item rows at indexes 1 to 3, intRowCnt ends at 4, and a row is inserted at
                // index 4 with serial 4.
                if (Flag == "N")
                {
                    for (int j = 0; j <= ((dataGridView1.Rows.Count) - 1); j++)//Calculate no of Items
                    {
                        if (dataGridView1[10, j].Value.ToString() == "I")
                        {
                            intRowCnt = intRowCnt + 1;
                        }
                    }
                    //Insert a new row at bottom
                    dataGridView1.Rows.Insert(intRowCnt, 1);
                }
                else
                {
                    // In edit mode no row is inserted; the values below overwrite the row chosen
                    // for editing.
                    intRowCnt = IntRow;
                }
                // Column layout: 0 serial, 1 customer id, 2 and 3 item group id and name, 4 and 5
                // item id and name, 6 and 7 design id and text, 8 pieces. The save code and the
                // other fill methods in this form rely on these same positions.
                dataGridView1[0, intRowCnt].Value = intRowCnt;
                dataGridView1[1, intRowCnt].Value = alstCustomer.SelId;
                dataGridView1[2, intRowCnt].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, intRowCnt].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, intRowCnt].Value = alstItem.SelId;
                dataGridView1[5, intRowCnt].Value = alstItem.SelText;
                dataGridView1[6, intRowCnt].Value = alstDesign.SelId;
                dataGridView1[7, intRowCnt].Value = alstDesign.SelText;
                dataGridView1[8, intRowCnt].Value = txtPcs.Text;
                
                // Purchase rate, sale rate and costing rate are copied as raw text into columns
                // 11, 12 and 9.
                dataGridView1[11, intRowCnt].Value = txtPrate.Text;
                dataGridView1[12, intRowCnt].Value = txtSrate.Text;
                dataGridView1[9, intRowCnt].Value = txtCostingRate.Text;

                // Setting the "I" marker makes the row count as an item in later duplicate checks
                // and row counts.
                dataGridView1[10, intRowCnt].Value = "I";
                
                //pcs
                dataGridView1[28, intRowCnt].Value = txtPcs.Text.ToString();
                //pmtrs
                if (cmbPCSMtrs.Text == "PCS")
                {
                    // Column 31 records the unit chosen for this row: "P" for pieces and "M" for
                    // meters.
                    dataGridView1[31, intRowCnt].Value = "P";
                }
                else
                {
                    dataGridView1[31, intRowCnt].Value = "M";
                }
                //selqty
                if (cmbPCSMtrs.Text == "PCS")
                {
                    // Column 32 holds the quantity in the chosen unit. Columns 28 and 33 always
                    // hold the pieces value, and column 29 always holds the meters value.
                    dataGridView1[32, intRowCnt].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, intRowCnt].Value = txtMeterQty.Text.ToString();
                }
                //invqty
                dataGridView1[33, intRowCnt].Value = txtPcs.Text.ToString();
                //mtrs
                dataGridView1[29, intRowCnt].Value = txtMeterQty.Text.ToString();
                // The rate is stored as text here, while SetAddItemEdit stores it as a double.
                dataGridView1[34, intRowCnt].Value = txtRate.Text;

                // The line amount is quantity times rate in the chosen unit. For example, 10 pcs
                // at a rate of 25 gives "250", and 12.5 mtrs at 40 gives "500".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    double pcs = Convert.ToDouble(txtPcs.Text);
                    double rate = Convert.ToDouble(txtRate.Text);
                    double Total = pcs * rate;
                    dataGridView1[35, intRowCnt].Value = Total.ToString();
                }
                else
                {
                    double pcs = 0;
                    // Meters were already defaulted to "0" above, so this guard only matters if
                    // the box text changes in between.
                    if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                    {
                        pcs = Convert.ToDouble(txtMeterQty.Text);
                    }
                    double rate = Convert.ToDouble(txtRate.Text);
                    double Total = pcs * rate;
                    dataGridView1[35, intRowCnt].Value = Total.ToString();
                }
                dataGridView1[21, intRowCnt].Value = txtItemRemarks.Text;
                // Moves the current cell to the last grid row first, then onto the row just
                // written, so that row ends up selected.
                dataGridView1.CurrentCell = dataGridView1[0, this.dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, intRowCnt];

                // The pieces and amount cells of the last grid row are copied into the summary
                // boxes.
                txtP.Text = dataGridView1[28, this.dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, this.dataGridView1.Rows.Count - 1].Value.ToString();
                // Returns the form to add mode, so the next press of Add appends a row unless an
                // edit is started again.
                Flag = "N";
                btnAdd.Text = "&Add";

                // Clears the entry boxes and sets IntRow to -1, so the next duplicate check
                // compares against every scanned row.
                Clear_GridTextBoxes();

            }
            catch (Exception ex)
            {
                // Any exception is shown and logged, and nothing is rolled back. A failure after
                // the insert or the first cell writes leaves that row partly filled.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Older add path that always appends. It takes the group from cmbGroup instead of the item
        /// selector and stores the quantities and rate as doubles. It does not reset Flag or clear
        /// the entry boxes.
        /// </summary>
        public void SetAddItemNewOld()
        {
            try
            {
                int CntIntRow;
                int cntr = 1;

                //Check for Duplicate Item Entry while Adding a Row
                int cnt = dataGridView1.Rows.Count;
                // This version prompts once for each matching row, so two rows that already hold
                // the item produce two prompts. Answering No to any of them stops the add.
                for (int i = 0; i < cnt; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            DialogResult Res = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (Res != DialogResult.No)
                            {
                            }
                            else
                                return;
                        }
                    }
                }
                //Check  for Zero Pcs and Rate
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    // Pieces and rate share one prompt here. This check runs before the blank
                    // boxes are defaulted to "0".
                    DialogResult res = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (res != DialogResult.No)
                    { }
                    else
                        return;
                }//rowcount
                // Gives the same insertion index as the count in SetAddItemNew: the number of item
                // rows plus one.
                for (int j = 0; j <= ((dataGridView1.Rows.Count) - 1); j++)//Calculate no of Items
                {
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        cntr = cntr + 1;
                    }
                }
                //Insert a new row at bottom
                dataGridView1.Rows.Insert(cntr, 1);
                dataGridView1[0, cntr].Value = cntr;
                // The cast assumes cmbGroup's selected entry is an AmisysItem, with the group id
                // in Value and the name in Text.
                AmisysItem objGrp = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, cntr].Value = objGrp.Value.ToString();
                dataGridView1[3, cntr].Value = objGrp.Text.ToString();
                dataGridView1[4, cntr].Value = alstItem.SelId;
                dataGridView1[5, cntr].Value = alstItem.SelText;
                dataGridView1[6, cntr].Value = alstDesign.SelId;
                dataGridView1[7, cntr].Value = alstDesign.SelText;
                CntIntRow = cntr;
                dataGridView1[10, CntIntRow].Value = "I";
                // A blank pieces box becomes "0" before it is parsed into columns 28 and 33.
                if (txtPcs.Text != "")
                {
                }
                else
                    txtPcs.Text = "0";
                dataGridView1[28, cntr].Value = Double.Parse(txtPcs.Text.ToString());
                // The unit marker is always a lowercase "p" here, whatever cmbPCSMtrs shows.
                dataGridView1[31, cntr].Value = "p".ToString();
                dataGridView1[33, CntIntRow].Value = double.Parse(txtPcs.Text.ToString());
                if (txtRate.Text != "")
                {
                }
                else
                    txtRate.Text = "0.0";
                dataGridView1[34, CntIntRow].Value = double.Parse(txtRate.Text);
                double P = Convert.ToDouble(txtPcs.Text);
                double R = Convert.ToDouble(txtRate.Text);
                // The amount is always pieces times rate and is stored as a double. For example, 4
                // × 12.5 gives 50.
                var A = (P) * (R);
                dataGridView1[35, CntIntRow].Value = A;
                dataGridView1[21, CntIntRow].Value = txtItemRemarks.Text;


            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Overwrites the grid row at IntRow with the current entry values. No row is inserted and
        /// no duplicate check is made. On success it switches the form back to add mode.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                // IntRow must already point at an existing item row; a value of -1 or out of range
                // throws, and the catch block reports it.
                int CntIntRow = IntRow;
                // The row count is taken once. No rows are added here, so dRow - 1 is still the
                // last row when the totals are read.
                int dRow = dataGridView1.Rows.Count;

                //Check  for Zero Pcs and Rate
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
               
                // Quantity and rate share one prompt, so a zero in either one asks once per mode.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult res = MessageBox.Show("Do You want to allow Zero Value In Mtrs", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (res != DialogResult.No)
                        { }
                        else
                        {
                            // Declining stays in edit mode, so the next press of Add finishes
                            // this edit.
                            Flag = "E";
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult res = MessageBox.Show("Do You want to allow Zero Value in Pcs", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (res != DialogResult.No)
                        { }
                        else
                        {
                            Flag = "E";
                            return;
                        }
                    }
                }

                // The serial in column 0 is set to the row index, which matches the numbering used
                // when rows are inserted.
                dataGridView1[0, CntIntRow].Value = CntIntRow;
                dataGridView1[1, CntIntRow].Value = alstCustomer.SelId;
                dataGridView1[2, CntIntRow].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, CntIntRow].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, CntIntRow].Value = alstItem.SelId.ToString();
                dataGridView1[5, CntIntRow].Value = alstItem.SelText.ToString();
                dataGridView1[6, CntIntRow].Value = alstDesign.SelId;
                dataGridView1[7, CntIntRow].Value = alstDesign.SelText;
                dataGridView1[10, CntIntRow].Value = "I";
                // Pieces and rate are stored as doubles here, while SetAddItemNew stores them as
                // text.
                dataGridView1[28, CntIntRow].Value = double.Parse(txtPcs.Text.ToString());
                //pcs/mtrs
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, CntIntRow].Value = "P";
                }
                else
                {
                    dataGridView1[31, CntIntRow].Value = "M";
                }
                //selqty
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, CntIntRow].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, CntIntRow].Value = txtMeterQty.Text.ToString();
                }
                // The layout of columns 32, 33 and 29 matches SetAddItemNew, so saving reads an
                // edited row the same way as a new one.
                dataGridView1[33, CntIntRow].Value = txtPcs.Text.ToString(); //Invqty
                dataGridView1[29, CntIntRow].Value = txtMeterQty.Text.ToString(); 
                dataGridView1[34, CntIntRow].Value = double.Parse(txtRate.Text);

                if (cmbPCSMtrs.Text == "PCS")
                {
                    double pcs = Convert.ToDouble(txtPcs.Text);
                    double rate = Convert.ToDouble(txtRate.Text);
                    double Total = pcs * rate;
                    dataGridView1[35, CntIntRow].Value = Total.ToString();
                }
                else
                {
                    double pcs = 0;
                    if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                    {
                        pcs = Convert.ToDouble(txtMeterQty.Text);
                    }

                    double rate = Convert.ToDouble(txtRate.Text);
                    double Total = pcs * rate;
                    dataGridView1[35, CntIntRow].Value = Total.ToString();
                }
                dataGridView1[21, CntIntRow].Value = txtItemRemarks.Text;

                // Reads the summary values from the last grid row, as SetAddItemNew does.
                txtP.Text = dataGridView1[28, dRow-1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dRow - 1].Value.ToString();
                // The entry boxes are not cleared here, and IntRow keeps pointing at the edited
                // row until Clear_GridTextBoxes runs.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Entry point for the Add action. It only acts while the form is creating or editing a
        /// record, and Flag picks between appending and overwriting.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                // An empty item name only shows a message here. The dispatch below still runs, and
                // SetAddItemNew makes its own check on the selected id.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                }
                // Any other SaveFlag value, such as "View", does nothing, and a Flag other than
                // "N" or "E" is ignored as well.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the item entry boxes after a row is written. Design, unit and group are left as
        /// they are, so consecutive entries can share them.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtPcs.Text = "";
                alstItem.Clear();
                txtMeterQty.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                
                txtPrate.Text = "";
                txtCostingRate.Text = "";
                txtSrate.Text = "";
                cmbGroup.Focus();
                // Setting IntRow to -1 means no row is being edited, so the duplicate scan skips
                // no row.
                IntRow = -1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the header from the first challan in the list and the grid from the items of all
        /// of them. An empty list throws on ObjChallan[0], and the catch block reports it.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan > ObjChallan)
        {
            try
            {
                int cnt = ObjChallan.Count;
                string Challans = "";

                // Customer, numbering, LR, dates, agent and remarks all come from the first
                // challan only, even when several challans are merged.
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
               
                // Builds a comma-separated list of challan numbers. For example, challans 12 and
                // 15 give "12,15,", which TrimEnd turns into "12,15".
                for (int i = 0; i < cnt; i++)
                {
                    Challans = Challans + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = Challans.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();

                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();

                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;

                //fill gridview
                Fill_TransactionINvoice(ObjChallan);
                // After the grid is filled, the summary boxes copy the last row's pieces and
                // amount, as in the add paths.
                int RowCount = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, RowCount - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, RowCount - 1].Value.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Items from all challans are inserted from row 1 onward in challan order, and serial
        /// numbers run on across challans.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan > ObjlstChallanTran)
        {
            try
            {
                // The loop variables c and g hold the current item id and its group number.
                int c;
                int g;
                ABM6_Item.ItemGroup ObjGItem=new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItem=new ABM6_Item.Item();
                int rows = ObjlstChallanTran.Count;
                int rowNo = 0;
                // AddColumns runs before any row is inserted, so rows go into the column layout
                // the index writes below depend on.
                AddColumns();
                for (int j = 0; j < rows; j++)
                {
                    for (int i = 0; i < ObjlstChallanTran[j].ItemDetail.Count; i++)
                    {
                        // rowNo is not reset between challans. For example, two items in the first
                        // challan take rows 1 to 2, and three in the second take rows 3 to 5.
                        rowNo = rowNo + 1;
                        dataGridView1.Rows.Insert(rowNo, 1);
                        dataGridView1[0, rowNo].Value = rowNo;
                        // Each item is read again through the item data layer to find its group
                        // number, and then its group is read to get the group name for column 3.
                        c = Convert.ToInt32(ObjlstChallanTran[j].ItemDetail[i].ItemId__IT_ItemId.ToString());
                        ObjItem = Program.ObjItemDL.ReadItem(c);
                        g = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());// -- 100% Validation                        
                        ObjGItem = Program.ObjItemDL.ReadGrpItem(g);
                        // Column 1 is always set to "1" for challan rows, instead of a customer
                        // id.
                        dataGridView1[1, rowNo].Value = "1";
                        dataGridView1[2, rowNo].Value = g;// -- 100% Validation
                        dataGridView1[3, rowNo].Value = ObjGItem.Name__IM_ItemName;
                        dataGridView1[4, rowNo].Value = ObjlstChallanTran[j].ItemDetail[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, rowNo].Value = ObjlstChallanTran[j].ItemDetail[i].ItemName.ToString();
                        dataGridView1[10, rowNo].Value = "I";
                        dataGridView1[6, rowNo].Value = ObjlstChallanTran[j].ItemDetail[i].Desc1__IT_Desc1;
                        dataGridView1[7, rowNo].Value = ObjlstChallanTran[j].ItemDetail[i].Desc2__IT_Desc2;
                        
                        //Stock Qty
                        dataGridView1[32, rowNo].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].StockQty__IT_StockQty.ToString());
                       //Actual Qty
                        dataGridView1[33, rowNo].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].InvQty__IT_InvQty.ToString());
                        // Columns 32 and 33 get the stock and invoice quantities. Column 28 gets
                        // the pieces, column 29 the meters, and column 8 is left unset.
                        dataGridView1[28, rowNo].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].Pcs__IT_Pcs.ToString());
                        // The meter value is read as a double, so fractional meters are kept.
                        dataGridView1[29, rowNo].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].Mtrs__IT_Mtrs.ToString());
                        // Rate and line amount are copied as stored, not recomputed from quantity
                        // and rate, and no unit marker is written to column 31.
                        dataGridView1[34, rowNo].Value = ObjlstChallanTran[j].ItemDetail[i].Rate__IT_Rate.ToString();
                        dataGridView1[35, rowNo].Value = ObjlstChallanTran[j].ItemDetail[i].SubTotal__IT_SubTotal.ToString();                        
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
        #region Displaying Records in controls

        #region Fill Controls with Data
        /// <summary>
        /// Loads a saved jobwork purchase by Id into the header controls, fills the grid and the
        /// charges, then sets editability and the TDS and received-amount displays. ObjInvoice
        /// keeps the loaded record for later use by the form.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = ObjPurchaseDL.Read_Jobwork(Id);
                // The delivery-paid flag from the record is kept in ProcessStockSaveFlag for later
                // use by the form.
                ProcessStockSaveFlag = ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag;
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                alstSupp.SelId = ObjInvoice.SuppId__IM_SuppId;
                alstSupp.SelText = ObjInvoice.SuppName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                // The challan ids linked to this record are kept in strJobworkId, while the
                // challan numbers go to txtChallanNo.
                strJobworkId = ObjInvoice.ChallanId__IM_ChallanIds.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();

                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                //cmb sales fill
                int cnt = 0;
                // Sets cmbsales to the entry whose Value matches the record's sales account. There
                // is no break, so if several entries match, the last one wins. If none match, the
                // text is left unchanged.
                for (cnt = 0; cnt < cmbsales.Items.Count; cnt++)
                {
                    AmisysItem o = new AmisysItem();
                    o = (AmisysItem)cmbsales.Items[cnt];
                    if (o.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = o.Text;
                    }
                }

                // Only the exact value "Cash" maps to "Cash Purchase". Any other value, including
                // empty, shows "Credit Purchase".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }

                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();

                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;

                // The grid rows are loaded before charges and totals are filled, so
                // FillSetChargesAndTotal runs with the items already in place.
                Fillgv(Id);

                FillSetChargesAndTotal();

                // In View mode the item entry group box is disabled; any other mode enables it.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                }

                cnt = 0;
                // Selects each TDS entry in turn until its Value matches the record's order id. If
                // nothing matches, the last entry stays selected.
                for (cnt = 0; cnt < cmbTDS.Items.Count; cnt++)
                {
                    cmbTDS.Text = cmbTDS.Items[cnt].ToString();
                    if (ObjInvoice.OrderId__IM_OrderId.ToString() == ((AmisysItem)cmbTDS.SelectedItem).Value.ToString())
                    {
                        break;
                    }
                }
                // The received amount is shown only when it is positive. This method never hides
                // these controls, so their visibility otherwise depends on their earlier state.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                // Set last, so the box shows the stored bill amount, whatever the earlier fill
                // steps put in it.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region For Clear Controls
        /// <summary>
        /// Resets the form for a new entry. It clears the controls, reloads the sales, TDS and item
        /// group lists, and sets the cash/credit and unit defaults. It can also preset a default
        /// item.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // The shared theme helper clears the form generally, and the lines after it
                // explicitly clear the selectors and boxes this form depends on.
                AmiTheme.ClearFormControls(this);
                alstCustomer.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";

                txtChallanNo.Text = "";

                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                
                txtTransport.Text = "";
                txtDeliveryAt.Text = "";

                txtLrNo.Text = "";

                txtPurchaseInvNo.Text = "";

                // The combo lists are reloaded from their sources rather than kept, so each new
                // entry sees current accounts, TDS entries and groups.
                fill_comboSales();

                fill_comboTDS();

                Fill_ComboItemGrp();

                // Credit Purchase is added first, so index 0 makes credit the default.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");                
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // "PCS" is the default unit. These two entries are the exact texts that the "PCS"
                // and "MTRS" comparisons in the add paths expect.
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();


                // The INI value defaults to "F". Only "T" enables a preset default item, with
                // pieces and meters set to 1 so that a single entry can be added right away.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultPurchaseItem", "F") == "T")
                {
                    this.alstItem.SelId = int.Parse(Program.oGlobal.DefaultPurchaseItem.ToString());
                    this.alstItem.SelText = Program.ObjItemDL.GetItemName(alstItem.SelId);
                    txtPcs.Text = "1";
                    txtMeterQty.Text = "1";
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
        #endregion
    }
}

/*
 * Manages the item lines of the order form. Values typed into the pcs, rate, cut, design and
 * remarks boxes, together with the selected group and item, are written into rows of
 * dataGridView1, and a selected row can be copied back into those boxes. Two string fields choose
 * the path: SaveFlag ("New" or "Edit") and Flag ("N" or "E"). btnAdd_Click checks that an item is
 * chosen, then calls AddItem, which sends Flag "N" to SetAddItemNew and "E" to SetAddItemEdit, and
 * then clears the entry boxes. Other methods load a stored order or a list of challans into the
 * header controls and grid, or reset the whole form; apart from one count read before a try, each
 * method reports its own exceptions by message box and exception log instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using ABM_6.Forms;
using Weldano;
using ObbeNix;

namespace ABM_6.Forms.Order
{
    #region Detail - Add Challan
    //-----------------------------------------------------------------------------
    public partial class frmNewOrder : Form
    {

        #region Functions
        //==================DataGridView Methods=====================

        /// <summary>
        /// To Change Datagridview To Edit Mode
        /// </summary>
        public void SetAddItemEdit()
        {
            // Overwrites the existing grid row at index IntRow with the current entry values and
            // adds no row, so IntRow must already point at a row or the cell indexer throws into
            // the catch.
            try
            {
                int rowId = IntRow;
                int n = dataGridView1.Rows.Count;
                AmisysItem weldanoItem;
                double onepcs; double Rate; double Total;
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    System.Windows.Forms.DialogResult result = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == System.Windows.Forms.DialogResult.No) { return; }
                }
                // Even after a Yes, pcs of zero or below is refused, so only the rate can end up
                // zero. For example, pcs 0 with rate 50 asks and then stops here, while pcs 5 with
                // rate 0 asks and then carries on.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }

                // This path fills the wide column layout (indices up to 35): customer in 1, group
                // value and text in 2 and 3, item id and name in 4 and 5. Column 0 gets rowId
                // itself, not rowId + 1 as FillItemGV writes.
                dataGridView1[0, rowId].Value = rowId;
                dataGridView1[1, rowId].Value = alstCustomer.SelId;
                weldanoItem = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, rowId].Value = weldanoItem.Value.ToString();
                dataGridView1[3, rowId].Value = weldanoItem.Text.ToString();
                dataGridView1[4, rowId].Value = alstItem.SelId.ToString();
                dataGridView1[5, rowId].Value = alstItem.SelText.ToString();
                dataGridView1[7, rowId].Value = txtDesign.Text;
                dataGridView1[21, rowId].Value = txtItemRemarks.Text;
                dataGridView1[10, rowId].Value = "I";
                // The cut value goes into both columns 26 and 29, and pcs into both 28 and 33;
                // txtCut must hold a number, or double.Parse throws.
                dataGridView1[26, rowId].Value = double.Parse(txtCut.Text.ToString());
                dataGridView1[28, rowId].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[29, rowId].Value = double.Parse(txtCut.Text.ToString());
                dataGridView1[31, rowId].Value = "P";
                dataGridView1[33, rowId].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, rowId].Value = double.Parse(txtRate.Text);
                onepcs = Convert.ToDouble(txtPcs.Text);
                Rate = Convert.ToDouble(txtRate.Text);
                // Column 35 holds pcs times rate. For example, 12 pcs at a rate of 45.5 gives 546.
                Total = onepcs * Rate;
                dataGridView1[35, rowId].Value = Total;
                dataGridView1[21, rowId].Value = txtItemRemarks.Text;
                // Setting Flag back to "N" and the button caption to &Add returns the form to add
                // mode, so the next AddItem call goes to SetAddItemNew.
                Flag = "N";
                btnAdd.Text = "&Add";

            }
            catch (Exception ex)
            {
                // The message reads "Err ~ <form name> ~  <method>()  :   <exception message>
                // Source : <source>". It is stored in LogMessage, shown to the user and then
                // written through the global log object.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// To Add Item in Datagridview
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                // This message does not return, so the dispatch below still runs with an empty
                // item. btnAdd_Click tests the same condition and returns before calling here.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                }

                // Nothing is written unless SaveFlag is "New" or "Edit" and Flag is "N" or "E";
                // any other combination returns silently.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// button add Click in Datagridview
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Both branches refuse an empty item and move focus back to the item control. Any
                // SaveFlag other than "New" or "Edit" makes the click do nothing.
                if (SaveFlag == "New")
                {

                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    AddItem(0);
                    // Clearing follows AddItem whatever it did, so an entry turned down by a
                    // validation message is also wiped from the boxes.
                    Clear_GridTextBoxes();
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    else
                    {
                        // In Edit mode txtid must hold a whole number, or Convert.ToInt64 throws
                        // into the catch before anything is added. The parsed value is kept in the
                        // ItemId field.
                        ItemId = Convert.ToInt64(txtid.Text);
                        string strItem = alstItem.SelText; long lstItem = alstItem.SelId;

                        AddItem(ItemId);
                        Clear_GridTextBoxes();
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
        /// To Clear Item Entry Controls
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                // Only the item-entry boxes are reset. txtCut, the group selection and the header
                // fields keep their values, and focus moves to the group combo for the next entry.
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
        /// To Bind Data In Datagridview
        /// </summary>
        public void FillItemGV(long Id)
        {

            try
            {
                // Writes the narrow column layout: 0 row number, 1 and 2 group value and text, 3
                // and 4 item id and name, 6 design, 7 pcs, 8 rate, 9 total and 10 remarks. Flag
                // "N" appends a row and "E" rewrites the row picked through the current row.
                int n = 0;
                if (SaveFlag == "New")
                {
                    // Only the New branch checks for an empty item; the Edit branch below relies
                    // on the caller.
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }

                    if (Flag == "N")
                    {
                        int n1 = dataGridView1.Rows.Count;
                        n = 0;
                        // Duplicate check: column 3 of every row is parsed as an int and compared
                        // with the selected item id. An empty, null or non-integer cell in column
                        // 3 throws and ends the method in the catch.
                        for (; n < n1; n++)
                        {
                            int value = int.Parse(dataGridView1[3, n].Value.ToString());
                            if (value == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        // The pcs check comes after the duplicate scan, so a repeated item is
                        // reported first even if pcs is also invalid.
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // n is the row count before adding, so the new row gets index n and
                        // displays n + 1. With 23 or more rows (n > 22) nothing is added, which
                        // caps this path at 23 rows.
                        n = dataGridView1.Rows.Count;
                        if (n > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, n].Value = n + 1;
                            AmisysItem groupItem = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, n].Value = groupItem.Value.ToString();
                            dataGridView1[2, n].Value = groupItem.Text.ToString();
                            dataGridView1[3, n].Value = alstItem.SelId.ToString();
                            dataGridView1[4, n].Value = alstItem.SelText.ToString();
                            dataGridView1[6, n].Value = txtDesign.Text;
                            // Pcs is stored here as a double, while the Edit branches below store
                            // the raw text in column 7.
                            dataGridView1[7, n].Value = Convert.ToDouble(txtPcs.Text.ToString());
                            dataGridView1[8, n].Value = Convert.ToDouble(txtRate.Text);
                            double onepcs = Convert.ToDouble(txtPcs.Text);
                            double Rate = Convert.ToDouble(txtRate.Text);
                            double Total = onepcs * Rate;
                            dataGridView1[9, n].Value = Total;
                            // Remarks come from txtRemarks, the header remarks box, not from
                            // txtItemRemarks as in SetAddItemEdit.
                            dataGridView1[10, n].Value = txtRemarks.Text;

                        }

                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // The row to update comes from the number shown in column 0 of the current
                        // row, minus one. For example, a row showing 4 updates index 3, which
                        // holds only while those numbers still match row positions.
                        n = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        n--;
                        // The n > 22 test guards the index range, but it reuses the add-refused
                        // message.
                        if (n > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, n].Value = n + 1;
                            AmisysItem groupItem = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, n].Value = groupItem.Value.ToString();
                            dataGridView1[2, n].Value = groupItem.Text.ToString();
                            dataGridView1[3, n].Value = alstItem.SelId.ToString();
                            dataGridView1[4, n].Value = alstItem.SelText.ToString();
                            dataGridView1[6, n].Value = txtDesign.Text;
                            dataGridView1[7, n].Value = (txtPcs.Text.ToString());
                            dataGridView1[8, n].Value = Convert.ToDouble(txtRate.Text);
                            double onepcs = Convert.ToDouble(txtPcs.Text);
                            double Rate = Convert.ToDouble(txtRate.Text);
                            double Total = onepcs * Rate;
                            dataGridView1[9, n].Value = Total;
                            dataGridView1[10, n].Value = txtRemarks.Text;
                            // After an update Flag returns to "N", so the next call appends again.
                            Flag = "N";
                        }


                    }
                }
                // This is a separate if, not else-if, but SaveFlag cannot hold both values, so at
                // most one of the two blocks runs.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        int n1 = dataGridView1.Rows.Count;
                        n = 0;
                        for (; n < n1; n++)
                        {
                            // This is the same duplicate scan as in New mode, with the same throw
                            // on an empty or non-integer column 3 cell.
                            int value = int.Parse(dataGridView1[3, n].Value.ToString());
                            if (value == alstItem.SelId)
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


                        n = dataGridView1.Rows.Count;
                        if (n > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            // This is the same append as the New branch.
                            dataGridView1.Rows.Add();
                            dataGridView1[0, n].Value = n + 1;
                            AmisysItem groupItem = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, n].Value = groupItem.Value.ToString();
                            dataGridView1[2, n].Value = groupItem.Text.ToString();
                            dataGridView1[3, n].Value = alstItem.SelId.ToString();
                            dataGridView1[4, n].Value = alstItem.SelText.ToString();
                            dataGridView1[6, n].Value = txtDesign.Text;
                            // In this Edit-mode append, pcs is stored as text and not as the
                            // double used by the New branch.
                            dataGridView1[7, n].Value = (txtPcs.Text.ToString());
                            dataGridView1[8, n].Value = Convert.ToDouble(txtRate.Text);
                            double onepcs = Convert.ToDouble(txtPcs.Text);
                            double Rate = Convert.ToDouble(txtRate.Text);
                            double Total = onepcs * Rate;
                            dataGridView1[9, n].Value = Total;
                            dataGridView1[10, n].Value = txtRemarks.Text;
                        }

                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }

                        n = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        n--;
                        if (n > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, n].Value = n + 1;
                            AmisysItem groupItem = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, n].Value = groupItem.Value.ToString();
                            dataGridView1[2, n].Value = groupItem.Text.ToString();
                            // The item id and name go in as their raw values here, whereas the
                            // other branches convert them to strings.
                            dataGridView1[3, n].Value = alstItem.SelId;
                            dataGridView1[4, n].Value = alstItem.SelText;
                            dataGridView1[6, n].Value = txtDesign.Text;
                            dataGridView1[7, n].Value = (txtPcs.Text.ToString());
                            dataGridView1[8, n].Value = Convert.ToDouble(txtRate.Text);
                            double onepcs = Convert.ToDouble(txtPcs.Text);
                            double Rate = Convert.ToDouble(txtRate.Text);
                            double Total = onepcs * Rate;
                            dataGridView1[9, n].Value = Total;
                            dataGridView1[10, n].Value = txtRemarks.Text;
                            // Flag is reset to "N" only when the update actually happened; the
                            // rejected n > 22 case leaves it at "E".
                            Flag = "N";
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
        /// To Bind Data In Controls
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                // New mode copies design, pcs, rate and item remarks from the current row
                // (wide-layout columns 7, 28, 34 and 21) into the boxes. The Id, ItemId, GrpId and
                // DesginId arguments play no part in this branch.
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan objChallan;
                    objChallan = new ABM6_Challan.Defination.Challan();
                    ABM6_Challan.ChallanTransaction ObjChallanTran;
                    ObjChallanTran = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item ObjItem;
                    ObjItem = new ABM6_Item.Item();
                    string stritem = alstItem.SelText;
                    string strgroup = cmbGroup.Text;


                    // CurrentRow must be set and these cells non-null, or ToString throws into the
                    // catch.
                    txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    ABM6_Challan.Defination.PChallan objChallan;
                    objChallan = new ABM6_Challan.Defination.PChallan();
                    ABM6_Challan.ChallanTransaction ObjChallanTran;
                    ObjChallanTran = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item ObjItem;
                    ObjItem = new ABM6_Item.Item();

                    // In any other mode the item is read by ItemId and the group by GrpId. The
                    // DesginId parameter is not used.
                    ObjItem = Program.ObjItemDL.ReadItem((long)ItemId);
                    // The item name and id from the record read by ItemId are pushed back into the
                    // item control. The id is narrowed with Convert.ToInt32, which throws if it is
                    // outside the int range.
                    alstItem.SelText = ((ABM6_Item.baseItem)ObjItem).Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32((((ABM6_Item.baseItem)ObjItem).Id__IM_ItemId));
                    ABM6_Item.ItemGroup ObjGrp = new ABM6_Item.ItemGroup();
                    ObjGrp = Program.ObjItemDL.ReadGrpItem(GrpId);
                    // The group is shown by setting cmbGroup.Text to the group record's name, not
                    // by selecting an AmisysItem.
                    cmbGroup.Text = ((ABM6_Item.baseItem)ObjGrp).Name__IM_ItemName.ToString();
                    // Unlike the New branch, item remarks are not copied back into txtItemRemarks
                    // here.
                    txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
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
        /// To Bind Data In Datagridview For Invoice
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                ABM6_Item.Item ObjItem;
                ABM6_Item.ItemGroup ObjGroup;
                ObjItem = new ABM6_Item.Item();
                ObjGroup = new ABM6_Item.ItemGroup();
                // The item details of all challans are written one after another, starting at
                // row 1, so each challan's lines follow those of the challans before it.
                int n = ObjlstChallanTran.Count;
                int rowBase = 0;
                for (int i = 0; i < n; i++)
                {
                    for (int j = 0; j < ObjlstChallanTran[i].ItemDetail.Count; j++)
                    {
                        // Example: two challans with 2 and 3 item lines give rows 1 and 2 for the
                        // first (rowBase 0) and rows 3, 4 and 5 for the second (rowBase 2).
                        int row = rowBase + j + 1;
                        AddColumns();
                        // Rows.Insert at index row needs the grid to already have at least row
                        // rows, or it throws ArgumentOutOfRangeException. Each line is inserted
                        // after the rows placed before it, and row 0 stays first.
                        dataGridView1.Rows.Insert(row, 1);
                        dataGridView1[0, row].Value = row;
                        // Each line's group is found in two data-layer reads: the item record
                        // first, then the group record named by its group number.
                        int itmid = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString());
                        ObjItem = Program.ObjItemDL.ReadItem(itmid);
                        int grpid = Convert.ToInt32(((ABM6_Item.baseItem)ObjItem).GroupNo__IM_GrpNo.ToString());
                        ObjGroup = Program.ObjItemDL.ReadGrpItem(grpid);

                        dataGridView1[1, row].Value = "1";
                        // From here the wide layout is used, as in SetAddItemEdit: group id and
                        // name in 2 and 3, item id and name in 4 and 5.
                        dataGridView1[2, row].Value = grpid;
                        dataGridView1[3, row].Value = ((ABM6_Item.baseItem)ObjGroup).Name__IM_ItemName;
                        dataGridView1[4, row].Value = ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, row].Value = ObjlstChallanTran[i].ItemDetail[j].ItemName.ToString();

                        dataGridView1[10, row].Value = "I";
                        dataGridView1[6, row].Value = ObjlstChallanTran[i].ItemDetail[j].Desc1__IT_Desc1;
                        dataGridView1[7, row].Value = ObjlstChallanTran[i].ItemDetail[j].Desc2__IT_Desc2;
                        dataGridView1[32, row].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, row].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, row].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Pcs__IT_Pcs.ToString());
                        // Column 29 takes the metres as an integer. A non-integer metres string
                        // throws at Convert.ToInt32.
                        dataGridView1[29, row].Value = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].Mtrs__IT_Mtrs.ToString());
                        // Rate and subtotal are stored as strings here, whereas SetAddItemEdit
                        // stores doubles in the same columns 34 and 35.
                        dataGridView1[34, row].Value = ObjlstChallanTran[i].ItemDetail[j].Rate__IT_Rate.ToString();
                        dataGridView1[35, row].Value = ObjlstChallanTran[i].ItemDetail[j].SubTotal__IT_SubTotal.ToString();
                    }
                    // rowBase grows by this challan's line count, so the next challan starts right
                    // after it.
                    rowBase += ObjlstChallanTran[i].ItemDetail.Count;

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
        /// To Bind Data In Fields
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            // Count is read before the try, so a null list throws to the caller instead of being
            // logged.
            int _count = ObjChallan.Count;
            string strResult = "";
            try
            {
                // All header fields come from the first challan. An empty list makes ObjChallan[0]
                // throw into the catch.
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = (int.Parse)(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = (ObjChallan[0].CustName.ToString());
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();

                int i = 0;
                // The challan numbers of all challans are joined with commas. For example, 101,
                // 102 and 105 give "101,102,105", with the trailing comma removed by TrimEnd.
                for (; (i < _count); i++)
                {
                    strResult = strResult + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = strResult.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = (int.Parse)(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = (ObjChallan[0].AgentName.ToString());
                alstTrasport.SelText = (ObjChallan[0].TransportName__IM_Transport.ToString());
                alstDelivery.SelText = (ObjChallan[0].DeliveryAt__IM_DeliveryAt.ToString());
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjChallan[0].Remarks2__IM_Remarks2;
                // The grid is filled last, from the same list, after the header controls.
                Fill_TransactionINvoice(ObjChallan);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// To Bind Data In Controls
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // The order is read by Id and kept in the ObjOrder field, which is also passed to
                // Fillgv below.
                ObjOrder = ObjOrderDL.Read_orderNew(Id);

                txtid.Text = Convert.ToInt64(ObjOrder.Id__IM_Id).ToString();
                alstCustomer.SelId = (int.Parse)(ObjOrder.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = (ObjOrder.CustName.ToString());
                dtpDate.Value = ObjOrder.Date__IM_Date;
                txtSuffix.Text = ObjOrder.Suffix__IM_Suffix;
                int i = 0;

                // Every sales entry is checked and the one whose Value equals the order's sales
                // account id is shown. The loop does not stop at a match, so a later equal entry
                // wins, and with no match cmbSales keeps its text.
                for (; i < cmbSales.Items.Count; i++)
                {
                    AmisysItem _item = new AmisysItem();
                    _item = (AmisysItem)cmbSales.Items[i];
                    if (_item.Value == (ObjOrder.SalesAccId__IM_SalesAccId))
                    {
                        cmbSales.Text = _item.Text;
                    }
                }
                // Only the exact string "Cash" selects Cash Sale. Any other value, including an
                // empty one, shows Credit Sale.
                if (ObjOrder.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                txtPrefix.Text = ObjOrder.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjOrder.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjOrder.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjOrder.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjOrder.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjOrder.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjOrder.NoOFBale__IM_NoOfBale.ToString();
                dtpChallanDate.Value = ObjOrder.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjOrder.LRDate__IM_LRDate;
                alstAgent.SelId = (int.Parse)(ObjOrder.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = (ObjOrder.AgentName.ToString());
                alstHaste.SelId = ObjOrder.HasteId__IM_HasteId;
                alstHaste.SelText = ObjOrder.HasteName;
                alstTrasport.SelText = (ObjOrder.TransportName__IM_Transport.ToString());
                // Transport and delivery are written both to their lookup controls and to their
                // plain text boxes.
                txtTransport.Text = (ObjOrder.TransportName__IM_Transport.ToString());
                alstDelivery.SelText = ObjOrder.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjOrder.DeliveryAt__IM_DeliveryAt.ToString();

                txtRemarks.Text = ObjOrder.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjOrder.Remarks2__IM_Remarks2;
                // Order matters: the grid is filled, then charges and totals are set. After that
                // txtTotal is overwritten with the stored bill amount, replacing whatever total
                // was there.
                Fillgv(Id, ObjOrder);
                FillSetChargesAndTotal();
                txtTotal.Text = ObjOrder.BillAmt__IM_BillAmt.ToString();
                // blnGridChanged is set only after every control and the grid have been filled.
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// To Clear Controls
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // After the theme helper clears the form, the lookups and several boxes are reset
                // one by one.
                AmiTheme.ClearFormControls(this);
                alstCustomer.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstTrasport.Clear();
                alstDelivery.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                alstHaste.SelText = "";
                txtBaleNo.Text = "";
                txtNoOfBales.Text = "";
                // The cash/credit combo is rebuilt with Credit Sale first and selected, the same
                // default that Fill_ControlsWithData falls back to.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                // The number of bales ends at "1", replacing the empty value set above.
                txtNoOfBales.Text = "1";
                txtCity.Text = "";
                // The print preview check box is refilled last, after every other control has been
                // reset.
                Fill_PrintPreview_CheckBox();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        //------------------
    }
}

#endregion

/*
 * Part of a WinForms job-work purchase form that moves line items between the entry controls and
 * dataGridView1, and loads a stored invoice or a list of challans into the form. Values from
 * txtPcs, txtRate and the item, design and group pickers are checked and written into fixed grid
 * column indexes, with the subtotal worked out as pieces times rate; Fill_Trandata goes the other
 * way and copies the current row back into the fields. Two string fields steer the flow: SaveFlag
 * ("New", "Edit", "View") decides whether entries are accepted, and Flag ("N" or "E") decides
 * whether an entry adds a row or overwrites one, and the overwrite paths set Flag back to "N"
 * afterwards. Fill_ControlsWithData and Fill_ControlsForInvoice fill the header controls from a
 * data-layer read or a challan list, then fill the grid. Every method catches any exception, shows
 * it in a message box and writes it to the program's exception log instead of rethrowing.
 */
#region Using directives

using ABM6_Account;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Complaint;
using ABM6_Invoice;
using ABM6_Item;
using LorraTor;
using ABM6_Voucher;
using Weldano;
using ObbeNix;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using DataTable = System.Data.DataTable;
using Font = System.Drawing.Font;
using Timer = System.Windows.Forms.Timer;

#endregion

namespace ABM_6.Forms.InvoiceP
{
    using Challan = ABM6_Challan.Defination.Challan;
    using Item = ABM6_Item.Item;


    public partial class frmJobworkPurchaseGSMNew : Form
    {
        #region Methods

        /// <summary>
        /// Inserts the entered item as a new row after the existing item rows. In this layout
        /// column 10 holds "I" on item rows, column 4 the item id, columns 28 and 33 the pieces, 34
        /// the rate and 35 the subtotal. The user is asked first about duplicates and zero values,
        /// and either "No" answer leaves the grid untouched.
        /// </summary>
        public void SetAddItemNewOld()
        {
            try
            {
                int intsrno = 1;
                int intTotalRows = dataGridView1.Rows.Count;

                int intj;
                for (intj = 0; intj < intTotalRows; intj++)
                {

                    // Only rows marked "I" in column 10 take part in the duplicate check. Any row
                    // whose column 10 is null throws here and ends in the catch.
                    if (dataGridView1[10, intj].Value.ToString() == "I")
                    {

                        if (dataGridView1[4, intj].Value.ToString() == alstItem.SelId.ToString())
                        {
                            // The prompt appears once for each matching row. If the item is
                            // already on two rows, the user has to answer "Yes" twice before the
                            // method goes on.
                            DialogResult dr1 = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo,
                                                               MessageBoxIcon.Question);

                            if (dr1 != DialogResult.No)
                            {
                            }
                            else
                            {
                                return;
                            }

                        }
                    }
                }
                // An empty Pcs or Rate defaults to zero before parsing. Non-numeric text still
                // throws here.
                if (txtPcs.Text == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0.0";
                }
                // Negative values also take this path. Answering "Yes" lets a zero or negative
                // pieces or rate value through unchanged.
                if ((Convert.ToDouble(txtPcs.Text.ToString()) <= 0) || (Convert.ToDouble(txtRate.Text.ToString()) <= 0))
                {

                    DialogResult dr1 = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo,
                                                       MessageBoxIcon.Question);
                    if (dr1 != DialogResult.No)
                    {
                    }
                    else
                    {
                        return;
                    }
                }

                // The new serial number is one more than the count of item rows. For example,
                // three "I" rows give intsrno = 4, so the row is inserted at index 4 and numbered
                // 4.
                for (int cnt = 0; cnt <= dataGridView1.Rows.Count - 1; cnt++)
                {
                    if (dataGridView1[10, cnt].Value.ToString() == "I")
                    {
                        intsrno = intsrno + 1;

                    }

                }
                // Rows.Insert throws when the index is greater than Rows.Count. With three item
                // rows the index is 4, so the grid needs at least one row not marked "I", such as
                // a row at index 0, for the insert to succeed.
                dataGridView1.Rows.Insert(intsrno, 1);
                dataGridView1[0, intsrno].Value = intsrno;
                // cmbGroup must have a selected AmisysItem. A null selection makes the next line
                // throw.
                AmisysItem ObjWeldanoGroup = (AmisysItem)cmbGroup.SelectedItem;
                // Column 2 gets the group's Value and column 3 its display Text.
                dataGridView1[2, intsrno].Value = ObjWeldanoGroup.Value.ToString();
                dataGridView1[3, intsrno].Value = ObjWeldanoGroup.Text.ToString();


                dataGridView1[4, intsrno].Value = alstItem.SelId;
                dataGridView1[5, intsrno].Value = alstItem.SelText;
                dataGridView1[6, intsrno].Value = alstDesign.SelId;
                dataGridView1[7, intsrno].Value = alstDesign.SelText;
                dataGridView1[10, intsrno].Value = "I";
                // Both fields were already defaulted before the zero check, so by this point these
                // empty checks find text in them.
                if (txtPcs.Text != "")
                {
                }
                else
                {
                    txtPcs.Text = "0";
                }

                // The same pieces value goes into columns 28 and 33, and column 31 gets the fixed
                // marker "p".
                dataGridView1[28, intsrno].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, intsrno].Value = "p".ToString();
                dataGridView1[33, intsrno].Value = double.Parse(txtPcs.Text.ToString());
                if (txtRate.Text != "")
                {
                }
                else
                {
                    txtRate.Text = "0.0";
                }
                dataGridView1[34, intsrno].Value = double.Parse(txtRate.Text);
                double intpcs = Convert.ToDouble(txtPcs.Text);
                double introt = Convert.ToDouble(txtRate.Text);
                // The subtotal is pieces times rate. For example, 12 pieces at 45.5 gives 546,
                // which is stored in column 35 as a double.
                double intsubtot = intpcs * introt;
                dataGridView1[35, intsrno].Value = intsubtot;

                dataGridView1[21, intsrno].Value = txtItemRemarks.Text;





            }
            catch (Exception ex)
            {
                // The log text holds the form name, the method name found by reflection, the
                // exception message and its source. It is kept in the shared LogMessage field,
                // shown, then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Overwrites the grid row at index IntRow with the current entry values, then refreshes
        /// the totals and returns the form to add mode. IntRow has to point at an existing row; an
        /// out-of-range index throws and ends in the catch.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int intGridRowNo = IntRow;
                int intGrid = dataGridView1.Rows.Count;



                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                // txtMeterQty is only given a default here. No grid column in this method is
                // filled from it.
                if (txtMeterQty.Text == "")
                {
                    txtMeterQty.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                // The "Yes" answer only lets a zero rate through. A pieces value of zero or less
                // is still rejected by the hard check that follows.
                if ((Convert.ToDouble(txtPcs.Text.ToString()) <= 0) || (Convert.ToDouble(txtRate.Text.ToString()) <= 0))
                {

                    DialogResult dr1 = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo,
                                                       MessageBoxIcon.Question);
                    if (dr1 != DialogResult.No)
                    {
                    }
                    else
                    {
                        return;
                    }
                }


                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }
                dataGridView1[0, intGridRowNo].Value = intGridRowNo;
                // This method fills its own column layout. Column 1 gets the customer id, columns
                // 2 and 3 the item's group, columns 6 to 9 the remarks and the pieces, damaged and
                // faint text, and column 10 the "I" marker.
                dataGridView1[1, intGridRowNo].Value = alstCustomer.SelId;
                dataGridView1[2, intGridRowNo].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, intGridRowNo].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, intGridRowNo].Value = alstItem.SelId.ToString();
                dataGridView1[5, intGridRowNo].Value = alstItem.SelText.ToString();

                dataGridView1[6, intGridRowNo].Value = txtItemRemarks.Text.ToString();
                dataGridView1[7, intGridRowNo].Value = txtPcs.Text.ToString();
                dataGridView1[8, intGridRowNo].Value = txtDamagedPcs.Text.ToString();
                dataGridView1[9, intGridRowNo].Value = txtFaint.Text.ToString();
                dataGridView1[10, intGridRowNo].Value = "I";
                dataGridView1[28, intGridRowNo].Value = double.Parse(txtPcs.Text.ToString());
                // Column 31 gets the marker "P" here, while the insert path writes "p".
                dataGridView1[31, intGridRowNo].Value = "P";
                dataGridView1[33, intGridRowNo].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, intGridRowNo].Value = double.Parse(txtRate.Text);

                double intpcs = Convert.ToDouble(txtPcs.Text);
                double introt = Convert.ToDouble(txtRate.Text);
                double intsubtot = intpcs * introt;
                // The subtotal is stored as text in this path. The insert path stores it as a
                // double.
                dataGridView1[35, intGridRowNo].Value = intsubtot.ToString();



                // The totals are read from the last grid row, Rows.Count - 1, in columns 28 and
                // 35, so they show whatever that last row holds after the edit.
                txtP.Text = dataGridView1[28, intGrid - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, intGrid - 1].Value.ToString();

                // Setting Flag to "N" sends the next AddItem call down the new-item path. The
                // ampersand in "&Add" makes Alt+A the button's shortcut key.
                Flag = "N";
                btnAdd.Text = "&Add";

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Entry point for the Add button logic. Id is not read. With SaveFlag set to anything
        /// other than "New" or "Edit" (such as "View"), or Flag set to anything other than "N" or
        /// "E", nothing happens after the item check.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                // An empty item shows a message and stops the method.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                    return;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empties the per-item entry fields and clears the item picker. cmbGroup and alstDesign
        /// keep their selections, so the next entry starts with the same group and design.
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
                txtFaint.Text = "";
                txtDamagedPcs.Text = "";
                // Focus goes back to the group combo box, the first field of the next entry.
                cmbGroup.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds or overwrites a row using a compact column layout. Column 0 holds the serial, 1 and
        /// 2 the group value and text, 3 and 4 the item id and name, 5 and 6 the design, 7 the
        /// pieces, 8 the rate, 9 the subtotal and 10 the remarks. Unlike SetAddItemNewOld, a
        /// duplicate item is refused outright here.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                int intGrid = 0;
                int IntItemId;
                if (SaveFlag == "New")
                {
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    // "N" appends a new row. "E" rewrites the row that the current row's serial
                    // number points to.
                    if (Flag == "N")
                    {
                        int introw = dataGridView1.Rows.Count;
                        intGrid = 0;
                        for (; intGrid < introw; intGrid++)
                        {
                            // Every existing row must have an integer in column 3. A null cell or
                            // non-numeric text throws, and the catch aborts the add.
                            IntItemId = int.Parse(dataGridView1[3, intGrid].Value.ToString());
                            if (IntItemId == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK,
                                                MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                            return;
                        }
                        intGrid = dataGridView1.Rows.Count;
                        // Adding is allowed while the grid has at most 22 rows, so it can grow to
                        // 23. With 22 rows the new row lands at index 22 and gets serial 23. With
                        // 23 rows the add is refused.
                        if (intGrid > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();

                            // The serial is the row's index plus one, because the new row is
                            // appended at index intGrid.
                            dataGridView1[0, intGrid].Value = intGrid + 1;
                            AmisysItem ObjWeldanoGroup = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, intGrid].Value = ObjWeldanoGroup.Value.ToString();
                            dataGridView1[2, intGrid].Value = ObjWeldanoGroup.Text.ToString();
                            dataGridView1[3, intGrid].Value = alstItem.SelId;
                            dataGridView1[4, intGrid].Value = alstItem.SelText;
                            dataGridView1[5, intGrid].Value = alstDesign.SelId;
                            dataGridView1[6, intGrid].Value = alstDesign.SelText;
                            dataGridView1[7, intGrid].Value = Convert.ToDouble(txtPcs.Text.ToString());
                            dataGridView1[8, intGrid].Value = Convert.ToDouble(txtRate.Text);
                            // Subtotal is pieces times rate. For example, 10 pieces at 25 stores
                            // 250 in column 9.
                            double intpcs = Convert.ToDouble(txtPcs.Text);
                            double introt = Convert.ToDouble(txtRate.Text);
                            double intsubtot = intpcs * introt;
                            dataGridView1[9, intGrid].Value = intsubtot;
                            dataGridView1[10, intGrid].Value = txtRemarks.Text;


                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // The target index comes from the serial in column 0 of the current row,
                        // minus one. A row showing serial 5 is rewritten at index 4. CurrentRow
                        // must not be null.
                        intGrid = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        intGrid = intGrid - 1;
                        if (intGrid > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, intGrid].Value = intGrid + 1; ;
                            AmisysItem ObjWeldanoGroup = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, intGrid].Value = ObjWeldanoGroup.Value.ToString();
                            dataGridView1[2, intGrid].Value = ObjWeldanoGroup.Text.ToString();
                            dataGridView1[3, intGrid].Value = alstItem.SelId;
                            dataGridView1[4, intGrid].Value = alstItem.SelText;
                            dataGridView1[5, intGrid].Value = alstDesign.SelId;
                            dataGridView1[6, intGrid].Value = alstDesign.SelText;
                            // In this overwrite path the pieces go into column 7 as text, while
                            // the append path stores a double.
                            dataGridView1[7, intGrid].Value = txtPcs.Text.ToString();
                            dataGridView1[8, intGrid].Value = Convert.ToDouble(txtRate.Text);
                            double intpcs = Convert.ToDouble(txtPcs.Text);
                            double introt = Convert.ToDouble(txtRate.Text);
                            double intsubtot = intpcs * introt;
                            dataGridView1[9, intGrid].Value = intsubtot;
                            dataGridView1[10, intGrid].Value = txtRemarks.Text;
                            // The form returns to append mode after one successful overwrite.
                            Flag = "N";
                        }
                    }
                }
                // In an "Edit" document the item-name check used for "New" is not repeated, so an
                // empty item selection is written into the row as is.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        int introw = dataGridView1.Rows.Count;
                        intGrid = 0;
                        for (; intGrid < introw; intGrid++)
                        {
                            IntItemId = int.Parse(dataGridView1[3, intGrid].Value.ToString());
                            if (IntItemId == alstItem.SelId)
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
                        intGrid = dataGridView1.Rows.Count;
                        if (intGrid > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            // Same append steps as the "New" branch. Column 10 is not written
                            // here.
                            dataGridView1.Rows.Add();

                            dataGridView1[0, intGrid].Value = intGrid + 1;
                            AmisysItem ObjWeldanoGroup = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, intGrid].Value = ObjWeldanoGroup.Value.ToString();
                            dataGridView1[2, intGrid].Value = ObjWeldanoGroup.Text.ToString();
                            dataGridView1[3, intGrid].Value = alstItem.SelId;
                            dataGridView1[4, intGrid].Value = alstItem.SelText;
                            dataGridView1[5, intGrid].Value = alstDesign.SelId;
                            dataGridView1[6, intGrid].Value = alstDesign.SelText;
                            dataGridView1[7, intGrid].Value = txtPcs.Text.ToString();
                            dataGridView1[8, intGrid].Value = Convert.ToDouble(txtRate.Text);
                            double intpcs = Convert.ToDouble(txtPcs.Text);
                            double introt = Convert.ToDouble(txtRate.Text);
                            double intsubtot = intpcs * introt;
                            dataGridView1[9, intGrid].Value = intsubtot;

                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // Same mapping as above: the serial in column 0 minus one gives the row
                        // index to overwrite.
                        intGrid = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        intGrid = intGrid - 1;
                        if (intGrid > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, intGrid].Value = intGrid + 1; ;
                            AmisysItem ObjWeldanoGroup = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, intGrid].Value = ObjWeldanoGroup.Value.ToString();
                            dataGridView1[2, intGrid].Value = ObjWeldanoGroup.Text.ToString();
                            dataGridView1[3, intGrid].Value = alstItem.SelId;
                            dataGridView1[4, intGrid].Value = alstItem.SelText;
                            dataGridView1[5, intGrid].Value = alstDesign.SelId;
                            dataGridView1[6, intGrid].Value = alstDesign.SelText;
                            dataGridView1[7, intGrid].Value = txtPcs.Text.ToString();
                            dataGridView1[8, intGrid].Value = Convert.ToDouble(txtRate.Text);
                            double intpcs = Convert.ToDouble(txtPcs.Text);
                            double introt = Convert.ToDouble(txtRate.Text);
                            double intsubtot = intpcs * introt;
                            dataGridView1[9, intGrid].Value = intsubtot;
                            dataGridView1[10, intGrid].Value = txtRemarks.Text;
                            Flag = "N";
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This loads the current grid row back into the entry fields. Only the "New" path restores
        /// remarks from column 21. The other path reloads the item and group from storage using
        /// ItemId and GrpId.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan ObjChallan = new Challan();
                    ABM6_Challan.ChallanTransaction txn = new ABM6_Challan.ChallanTransaction();
                    Item item = new Item();



                    string itmnm = alstItem.SelText;

                    string strRem = cmbGroup.Text;

                    // Both paths read the row under dataGridView1.CurrentRow. The design id in
                    // column 6 must be an integer, and with no current row the first access throws
                    // into the catch.
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7,
                                                       dataGridView1.CurrentRow.Index].Value.ToString();


                    // Pieces come from column 28 and rate from column 34, the same columns that
                    // SetAddItemNewOld writes.
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    ABM6_Challan.Defination.PChallan ObjChallan = new PChallan();
                    ABM6_Challan.ChallanTransaction txn = new ABM6_Challan.ChallanTransaction();
                    Item item = new Item();

                    // ReadItem returns the stored item. Its name and id are read through the
                    // baseItem cast to refill the item picker.
                    item = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = ((baseItem)item).Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(((baseItem)item).Id__IM_ItemId);

                    ItemGroup grpitem = new ItemGroup();
                    // The group is read with GrpId.
                    grpitem = Program.ObjItemDL.ReadGrpItem(GrpId);
                    // Setting cmbGroup.Text shows the group name read from storage, not the group
                    // value held in the grid.
                    cmbGroup.Text = ((baseItem)grpitem).Name__IM_ItemName.ToString();

                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7,
                                                       dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the header controls from the first challan in the list and the line items from
        /// every challan. An empty list makes ObjChallan[0] throw an ArgumentOutOfRangeException,
        /// which the catch reports. The list is passed by reference but not replaced here.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int icnt = ObjChallan.Count;
                string strChallanno = "";
                // Id, customer, prefix, invoice numbers, LR details, agent and remarks all come
                // from element 0, so values on later challans are not shown.
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                // Challan numbers are joined with a trailing comma, which TrimEnd removes. For
                // example, challans 12, 15 and 18 give "12,15,18".
                for (int k = 0; k < icnt; k++)
                {
                    strChallanno = strChallanno + ObjChallan[k].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = strChallanno.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                // The grid has to be filled before the totals below, because they are read from
                // its last row.
                Fill_TransactionINvoice(ObjChallan);
                int igrd = dataGridView1.Rows.Count;
                // txtP and txtTotal take columns 28 and 35 of the last grid row, Rows.Count - 1.
                txtP.Text = dataGridView1[28, igrd - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, igrd - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Items of all challans are inserted from row 1 onward in challan order and numbered in
        /// one running sequence.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int inti;
                int intm;
                int intRowNo = 0;
                int k = ObjlstChallanTran.Count;
                ItemGroup grpitem = new ItemGroup();
                Item item = new Item();
                // AddColumns clears the grid, so it is called once, before the first insert.
                AddColumns();
                for (int j = 0; j < k; j++)
                {
                    for (int i = 0; i < ObjlstChallanTran[j].ItemDetail.Count; i++)
                    {
                        intRowNo = intRowNo + 1;
                        // Rows are inserted at indexes 1, 2, 3 and so on, so the grid must already
                        // have a row at index 0 when the first insert runs. For example, two
                        // challans with 2 and 3 items give rows 1 to 5 with serials 1 to 5.
                        dataGridView1.Rows.Insert(intRowNo, 1);
                        dataGridView1[0, intRowNo].Value = intRowNo;
                        inti = Convert.ToInt32(ObjlstChallanTran[j].ItemDetail[i].ItemId__IT_ItemId.ToString());
                        // Each detail row takes two lookups: ReadItem to get the item's group
                        // number, then ReadGrpItem to get that group's name for column 3.
                        item = Program.ObjItemDL.ReadItem(inti);
                        intm = Convert.ToInt32(item.GroupNo__IM_GrpNo.ToString());
                        grpitem = Program.ObjItemDL.ReadGrpItem(intm);
                        // Column 1 gets the constant "1" for every inserted row.
                        dataGridView1[1, intRowNo].Value = "1";


                        dataGridView1[2, intRowNo].Value = intm;
                        dataGridView1[3, intRowNo].Value = grpitem.Name__IM_ItemName;
                        dataGridView1[4, intRowNo].Value = ObjlstChallanTran[j].ItemDetail[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, intRowNo].Value = ObjlstChallanTran[j].ItemDetail[i].ItemName.ToString();
                        dataGridView1[10, intRowNo].Value = "I";
                        dataGridView1[6, intRowNo].Value = ObjlstChallanTran[j].ItemDetail[i].Desc1__IT_Desc1;
                        dataGridView1[7, intRowNo].Value = ObjlstChallanTran[j].ItemDetail[i].Desc2__IT_Desc2;
                        // Column 32 gets the stock quantity and column 33 the invoice quantity,
                        // both as doubles. Column 28 gets the pieces.
                        dataGridView1[32, intRowNo].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, intRowNo].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, intRowNo].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].Pcs__IT_Pcs.ToString());
                        // Column 29 gets the meters parsed as a number.
                        dataGridView1[29, intRowNo].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].Mtrs__IT_Mtrs.ToString());

                        // Rate and subtotal are copied as text, not parsed, so a blank value
                        // passes through without throwing.
                        dataGridView1[34, intRowNo].Value = ObjlstChallanTran[j].ItemDetail[i].Rate__IT_Rate.ToString();
                        dataGridView1[35, intRowNo].Value = ObjlstChallanTran[j].ItemDetail[i].SubTotal__IT_SubTotal.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads a stored job-work record by Id into ObjInvoice and fills the header controls from
        /// it. It then calls Fillgv for the grid and FillSetChargesAndTotal, and sets the edit
        /// state and header label from SaveFlag and the suffix. ObjInvoice stays in the form's
        /// field after this method returns.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {


                ObjInvoice = ObjPurchaseDL.Read_Jobwork(Id);
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                alstSupp.SelId = ObjInvoice.SuppId__IM_SuppId;
                alstSupp.SelText = ObjInvoice.SuppName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtJobID.Text = ObjInvoice.ChallanId__IM_ChallanIds.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;

                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtNoOfBale.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                int i = 0;

                // The loop finds the sales account whose Value equals the stored SalesAccId and
                // shows its text. It does not stop at a match, so the last matching entry wins.
                // With no match, cmbsales.Text is left as it was.
                for (; i < cmbsales.Items.Count; i++)
                {
                    AmisysItem OBJACCITEM = new AmisysItem();
                    OBJACCITEM = (AmisysItem)cmbsales.Items[i];
                    if (OBJACCITEM.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = OBJACCITEM.Text;
                    }
                }
                Suffix = ObjInvoice.Suffix__IM_Suffix.ToString();
                // Any value other than exactly "Cash", including an empty one, is shown as "Credit
                // Purchase".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }
                i = 0;
                // Each entry is selected by setting Text to its string, then its Value is compared
                // with OrderId. The loop stops at the first match, and with no match the last
                // entry stays selected. If setting Text selects nothing, SelectedItem is null and
                // the cast throws.
                for (; i < cmbTDS.Items.Count; i++)
                {
                    cmbTDS.Text = cmbTDS.Items[i].ToString();
                    if (ObjInvoice.OrderId__IM_OrderId.ToString() == ((AmisysItem)cmbTDS.SelectedItem).Value.ToString())
                    {
                        break;
                    }
                }

                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;



                // Fillgv runs before FillSetChargesAndTotal, so the grid is filled before the
                // charges and totals step runs.
                Fillgv(Id);
                FillSetChargesAndTotal();


                // Only "View" disables the gbWork group box. Every other SaveFlag enables it.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                }
                // "P1" and "P2" get their own headers. Any other suffix, including an empty one,
                // shows the process 3 header.
                if (ObjInvoice.Suffix__IM_Suffix == "P1")
                {
                    lblHeader.Text = "ADD NEW JOB WORK FOR PROCESS 1";
                }
                else if (ObjInvoice.Suffix__IM_Suffix == "P2")
                {
                    lblHeader.Text = "ADD NEW JOB WORK FOR PROCESS 2";
                }
                else
                {
                    lblHeader.Text = "ADD NEW JOB WORK FOR PROCESS 3";
                }

                // The received-amount controls are shown only when ReceivedAmount is above zero.
                // This method does not hide them when it is zero.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                // This runs last, so the stored bill amount replaces any value put in txtTotal
                // earlier in this method or its calls.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


    }
}

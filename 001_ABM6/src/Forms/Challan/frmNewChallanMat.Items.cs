/*
 * Lets the user build and edit the item lines of a challan in dataGridView1, and fills the form
 * from a stored challan or from a list of challans. btnAdd_Click checks that an item is chosen and
 * calls AddItem, which picks SetAddItemNew or SetAddItemEdit from SaveFlag and Flag, and then
 * clears the entry boxes. Flag "N" adds a new line, while "E" makes SetAddItemEdit overwrite the
 * row at IntRow; the edit paths set Flag back to "N" once the row is written. FillItemGV writes a
 * different, shorter column layout in which the item id sits in column 3. Exceptions raised inside
 * each method's try block are shown and written to the exception log rather than passed to the
 * caller, so a non-numeric text box ends the method part-way.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Challan;
using ObbeNix;
using CrystalDecisions.Shared;
using ABM6_Challan.Defination;

namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallanMat : Form
    {
        /// <summary>
        /// Adds one item line built from the entry boxes. A row counts as an item line when column
        /// 10 holds "I". After the duplicate and zero-value prompts, the new row is inserted at one
        /// plus the number of such rows.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                // flag becomes the insert index and serial, e.g. with three rows marked "I" it
                // ends at 4, so the row goes to index 4 and gets serial 4.
                int flag = 1;
                string Str = "";
                int Cnt = dataGridView1.Rows.Count;
                for (int i = 0; i < Cnt; i++)
                {
                    // Only item lines are compared, matching the item id in column 4 against the
                    // id chosen in alstItem.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            Str = "T";
                        }

                    }
                }

                if (Str.ToString() == "T")
                {
                    DialogResult dr;
                    // Any answer other than No goes on and adds the duplicate; No puts focus back
                    // on the item list and adds nothing.
                    dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr != DialogResult.No)
                    {
                    }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // Empty boxes become "0" so the conversions below get a number; text that is not a
                // number still throws and lands in the catch block.
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }

                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }

                if (txtCut.Text == "")
                {
                    txtCut.Text = "0";
                }

                // A zero or negative pcs or rate only asks for confirmation; Yes lets the line be
                // added with that value.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dr;
                    dr = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr != DialogResult.No)
                    {
                    }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        flag++;
                    }
                }

                // Inserting at flag moves any rows already at or after that index down by one.
                dataGridView1.Rows.Insert(flag, 1);

                dataGridView1[0, flag].Value = flag;
                dataGridView1[1, flag].Value = alstCustomer.SelId;
                // Group and item come from the selected list entries: Value goes to the id column
                // and Text to the name column.
                AmisysItem ob = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, flag].Value = ob.Value.ToString();
                dataGridView1[3, flag].Value = ob.Text.ToString();
                AmisysItem oItem = (AmisysItem)alstItem.SelectedItem;
                dataGridView1[4, flag].Value = oItem.Value.ToString();
                dataGridView1[5, flag].Value = oItem.Text.ToString();
                dataGridView1[7, flag].Value = txtDesign.Text;
                dataGridView1[21, flag].Value = txtItemRemarks.Text;
                dataGridView1[23, flag].Value = txtTrnasBaleNo.Text;
                // Marking column 10 with "I" makes this row count as an item line for the next
                // duplicate check and for the next insert position.
                dataGridView1[10, flag].Value = "I";
                // Column 26 and column 29 both receive the cut value. Column 28 and column 33 both
                // receive pcs. An empty cut box is defaulted to zero above, the same way as pcs
                // and rate.
                dataGridView1[26, flag].Value = double.Parse(txtCut.Text.ToString());
                dataGridView1[28, flag].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[29, flag].Value = double.Parse(txtCut.Text.ToString());
                dataGridView1[31, flag].Value = "P";
                dataGridView1[33, flag].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, flag].Value = double.Parse(txtRate.Text);
                double pcs = Convert.ToDouble(txtPcs.Text);
                double rate = Convert.ToDouble(txtRate.Text);
                // The line total in column 35 is pcs times rate, e.g. 10 pcs at rate 25.5 gives
                // 255.
                double sTotal = pcs * rate;
                dataGridView1[35, flag].Value = sTotal;
                dataGridView1[21, flag].Value = txtItemRemarks.Text;
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                // The selection ends on the serial cell of the row just inserted.
                dataGridView1.CurrentCell = dataGridView1[0, flag];

                // These two boxes are read from index flag, the newly inserted row.
                txtP.Text = dataGridView1[28, flag].Value.ToString();
                txtTotal.Text = dataGridView1[35, flag].Value.ToString();


            }
            catch (Exception ex)
            {
                // Builds a message from the form name, method name, exception text and source,
                // shows it and writes it to the exception log; cells already written before the
                // failure keep their values.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Overwrites the existing row at index IntRow with the entry boxes, using the same columns
        /// as SetAddItemNew. Unlike that method, it neither defaults empty boxes nor checks for
        /// duplicates, so an empty pcs, rate or cut box throws and is reported by the catch block.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int intRows = IntRow;
                int cont = dataGridView1.Rows.Count;

                // Answering Yes here only lets a zero rate through, because the next check still
                // rejects pcs at or below zero and leaves the row unchanged.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dr;
                    dr = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr != DialogResult.No)
                    {
                    }
                    else
                        return;
                }

                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;

                }

                // Column 0 gets the row index itself, so the serial equals IntRow; the item id and
                // name come from SelId and SelText instead of the selected entry.
                dataGridView1[0, intRows].Value = intRows;
                dataGridView1[1, intRows].Value = alstCustomer.SelId;
                AmisysItem ob = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, intRows].Value = ob.Value.ToString();
                dataGridView1[3, intRows].Value = ob.Text.ToString();
                dataGridView1[4, intRows].Value = alstItem.SelId.ToString();
                dataGridView1[5, intRows].Value = alstItem.SelText.ToString();
                dataGridView1[7, intRows].Value = txtDesign.Text;
                dataGridView1[21, intRows].Value = txtItemRemarks.Text;
                dataGridView1[23, intRows].Value = txtTrnasBaleNo.Text;
                dataGridView1[10, intRows].Value = "I";
                dataGridView1[26, intRows].Value = double.Parse(txtCut.Text.ToString());
                dataGridView1[28, intRows].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[29, intRows].Value = double.Parse(txtCut.Text.ToString());
                dataGridView1[31, intRows].Value = "P";
                dataGridView1[33, intRows].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, intRows].Value = double.Parse(txtRate.Text);
                double pcs = Convert.ToDouble(txtPcs.Text);
                double rate = Convert.ToDouble(txtRate.Text);
                double sTotal = pcs * rate;
                dataGridView1[35, intRows].Value = sTotal;
                dataGridView1[21, intRows].Value = txtItemRemarks.Text;
                // Setting Flag back to "N" and the caption to "&Add" returns the form to adding
                // lines. After an early return or an exception, Flag stays "E" and the next Add
                // edits the same row again.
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
        /// Calls SetAddItemNew when Flag is "N" or SetAddItemEdit when Flag is "E", but only while
        /// SaveFlag is "New" or "Edit"; any other combination does nothing. The Id argument is not
        /// read.
        /// </summary>
        public void AddItem(long Id)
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Handles the Add button. In both modes it refuses an empty item name, then calls AddItem
        /// and clears the entry boxes. The boxes are cleared whether or not a row was written, so
        /// declining a prompt also empties them.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    AddItem(0);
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
                    // In Edit mode txtid must hold a whole number; an empty or non-numeric id
                    // throws here, before AddItem runs, and is reported by the catch block.
                    ItemId = Convert.ToInt64(txtid.Text);
                    AmisysItem oItem = (AmisysItem)alstItem.SelectedItem;
                    string  t = alstItem.SelText;
                    long  v = alstItem.SelId;
                    AddItem(ItemId);
                    Clear_GridTextBoxes();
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
        /// Empties the item entry boxes and the item list and moves focus to the group box; txtCut
        /// is not cleared, so its value carries into the next line.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtPcs.Text = "";
                alstItem.Clear();
                txtTrnasBaleNo.Text = "";

                txtRate.Text = "";
                txtItemRemarks.Text = "";
                cmbGroup.Focus();
                txtDesign.Text = "";

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds or replaces a line in a shorter layout. Columns 1 to 4 hold group id, group name,
        /// item id and item name, columns 6 to 9 hold design, pcs, rate and total, and column 10
        /// holds remarks. A new line is refused if its item id is already in column 3, if pcs is
        /// not above zero, or if the grid already has more than 22 rows.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                int rows = 0;
                if (SaveFlag == "New")
                {
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }

                    if (Flag == "N")
                    {
                        int gCnt = dataGridView1.Rows.Count;
                        AmisysItem Sub = (AmisysItem)alstItem.SelectedItem;
                        rows = 0;
                        for (int i = 0; i < gCnt; i++)
                        {
                            // Every row's column 3 is parsed as an integer, so a row with an empty
                            // or non-numeric value there throws and ends the method in the catch
                            // block.
                            int glId = int.Parse(dataGridView1[3, i].Value.ToString());
                            if (glId == Sub.Value)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }

                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;

                        }

                        rows = dataGridView1.Rows.Count;
                        // With 23 or more rows the line is refused; with 22 rows the new row goes
                        // to index 22 and gets serial 23.
                        if (rows > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            // The appended row is addressed by the old row count, and its serial
                            // is one more than that index.
                            dataGridView1.Rows.Add();
                            dataGridView1[0, rows].Value = rows + 1;
                            AmisysItem oGroup = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, rows].Value = oGroup.Value.ToString();
                            dataGridView1[2, rows].Value = oGroup.Text.ToString();
                            AmisysItem obj = (AmisysItem)alstItem.SelectedItem;
                            dataGridView1[3, rows].Value = obj.Value.ToString();
                            dataGridView1[4, rows].Value = obj.Text.ToString();

                            dataGridView1[6, rows].Value = txtDesign.Text;
                            dataGridView1[7, rows].Value = Convert.ToDouble(txtPcs.Text.ToString());
                            dataGridView1[8, rows].Value = Convert.ToDouble(txtRate.Text);
                            double pcs = Convert.ToDouble(txtPcs.Text);
                            double rate = Convert.ToDouble(txtRate.Text);
                            double sTotal = pcs * rate;
                            dataGridView1[9, rows].Value = sTotal;
                            dataGridView1[10, rows].Value = txtRemarks.Text;
                        }
                    }

                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;

                        }
                        // The row to replace is found from the current row's serial in column 0
                        // minus one, e.g. serial 5 gives index 4, so serials must match row
                        // positions.
                        rows = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        rows = rows - 1;
                        if (rows > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, rows].Value = rows + 1;
                            AmisysItem oGroup = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, rows].Value = oGroup.Value.ToString();
                            dataGridView1[2, rows].Value = oGroup.Text.ToString();
                            AmisysItem obj = (AmisysItem)alstItem.SelectedItem;
                            dataGridView1[3, rows].Value = obj.Value.ToString();
                            dataGridView1[4, rows].Value = obj.Text.ToString();
                            
                            dataGridView1[6, rows].Value = txtDesign.Text;
                            dataGridView1[7, rows].Value = txtPcs.Text.ToString();
                            dataGridView1[8, rows].Value = Convert.ToDouble(txtRate.Text);
                            double pcs = Convert.ToDouble(txtPcs.Text);
                            double rate = Convert.ToDouble(txtRate.Text);
                            double sTotal = pcs * rate;
                            dataGridView1[9, rows].Value = sTotal;
                            dataGridView1[10, rows].Value = txtRemarks.Text;
                            // Flag goes back to "N" only after the row has been rewritten.
                            Flag = "N";
                        }
                    }


                }

                // This is a separate if, not an else, but SaveFlag is not changed above, so at
                // most one of the two blocks runs.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        int gCnt = dataGridView1.Rows.Count;
                        AmisysItem Sub = (AmisysItem)alstItem.SelectedItem;
                        rows = 0;
                        for (int i = 0; i < gCnt; i++)
                        {
                            int glId = int.Parse(dataGridView1[3, i].Value.ToString());
                            if (glId == Sub.Value)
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
                        rows = dataGridView1.Rows.Count;
                        if (rows > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, rows].Value = rows + 1;
                            AmisysItem oGroup = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, rows].Value = oGroup.Value.ToString();
                            dataGridView1[2, rows].Value = oGroup.Text.ToString();
                            AmisysItem obj = (AmisysItem)alstItem.SelectedItem;
                            dataGridView1[3, rows].Value = obj.Value.ToString(); ;
                            dataGridView1[4, rows].Value = obj.Text.ToString();
                            dataGridView1[6, rows].Value = txtDesign.Text;
                            dataGridView1[7, rows].Value = txtPcs.Text.ToString();
                            dataGridView1[8, rows].Value = Convert.ToDouble(txtRate.Text);
                            double pcs = Convert.ToDouble(txtPcs.Text);
                            double rate = Convert.ToDouble(txtRate.Text);
                            double sTotal = pcs * rate;
                            dataGridView1[9, rows].Value = sTotal;
                            // Remarks go into column 10, as on the other paths.
                            dataGridView1[10, rows].Value = txtRemarks.Text;
                        }

                    }

                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                            {
                                MessageBox.Show("Pcs. Must be greater then zero");
                                return;

                            }
                        // This uses the same serial-minus-one lookup as the New branch, but the
                        // item id and name come from SelId and SelText here.
                        rows = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        rows = rows - 1;
                        if (rows > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, rows].Value = rows + 1;
                            AmisysItem oGroup = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, rows].Value = oGroup.Value.ToString();
                            dataGridView1[2, rows].Value = oGroup.Text.ToString();
                            dataGridView1[3, rows].Value = alstItem.SelId;
                            dataGridView1[4, rows].Value = alstItem.SelText;
                            dataGridView1[6, rows].Value = txtDesign.Text;
                            dataGridView1[7, rows].Value = txtPcs.Text.ToString();
                            dataGridView1[8, rows].Value = Convert.ToDouble(txtRate.Text);
                            double pcs = Convert.ToDouble(txtPcs.Text);
                            double rate = Convert.ToDouble(txtRate.Text);
                            double sTotal = pcs * rate;
                            dataGridView1[9, rows].Value = sTotal;
                            dataGridView1[10, rows].Value = txtRemarks.Text;
                            Flag = "N";
                        }
                         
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
        /// ItemId, GrpId and DesginId are not used on the "New" path. On the other path, the group
        /// is read using GrpId. The objects created at the top of each branch are not used.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                // Both branches copy the current grid row back into the entry boxes: design from
                // column 7, pcs from column 28 and rate from column 34.
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan obj = new ABM6_Challan.Defination.Challan();
                    ChallanTransaction objTran = new ChallanTransaction();
                    ABM6_Item.Item objItem = new ABM6_Item.Item();

                    string cItem = alstItem.SelText;
                    string cGrp = cmbGroup.Text;

                    // A current row must be set; with none, the index access throws and the catch
                    // block reports it.
                    txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();

                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    // Only this branch copies the item remarks from column 21 into txtItemRemarks.
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString(); 


                }
                else
                {
                    PChallan objtran = new PChallan();
                    ChallanTransaction objchalTran = new ChallanTransaction();
                    ABM6_Item.Item objItem = new ABM6_Item.Item();

                    // The item list is set to the name and id of the item read for ItemId, and the
                    // group box text to the name of the group read for GrpId.
                    objItem = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = objItem.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(objItem.Id__IM_ItemId);

                    ABM6_Item.ItemGroup obj = new ABM6_Item.ItemGroup();
                    obj = Program.ObjItemDL.ReadGrpItem(GrpId);
                    cmbGroup.Text = obj.Name__IM_ItemName.ToString();

                    txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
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
        /// Fills the header controls from the first challan in the list, joins every challan's
        /// number into txtChallanNo, then passes the whole list to Fill_TransactionINvoice for the
        /// lines. The list is passed by reference but not reassigned here.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            int cnt = ObjChallan.Count;
            string ChallanNO="";

            try
            {
                // Customer, agent, dates, transport and remarks all come from the first challan
                // even when several are joined; an empty list makes this index throw, which the
                // catch block reports.
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                
                for (int i = 0 ; i < cnt; i++)
                {
                    // Each number gets a trailing comma, which TrimEnd removes afterwards, e.g.
                    // challans 12 and 15 give "12,15".
                    ChallanNO = ChallanNO + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() +","; 
                }

                txtChallanNo.Text = ChallanNO.TrimEnd(',');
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Each challan's lines are inserted after the lines of earlier challans, and the serials
        /// in column 0 continue across challans.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int Cnt = ObjlstChallanTran.Count;
                int ItemId;
                int GrpNo;
                ABM6_Item.ItemGroup objgit = new ABM6_Item.ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                // nRow is raised before each insert, so the first line goes to index 1 with serial
                // 1; two challans with two and three lines fill rows 1 to 5.
                int nRow = 0;
                // AddColumns clears the grid, so it runs once, before the first insert.
                AddColumns();
                for (int i = 0; i < Cnt; i++)
                {
                    for (int j = 0; j < ObjlstChallanTran[i].ItemDetail.Count; j++)
                    {
                        nRow++;
                        dataGridView1.Rows.Insert(nRow, 1);
                        dataGridView1[0, nRow].Value = nRow;
                        // Each line needs two reads: the item record, to get its group number,
                        // then the group record, to get its name for column 3.
                        ItemId = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString());
                        objItem = Program.ObjItemDL.ReadItem(ItemId);
                        GrpNo = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                        objgit = Program.ObjItemDL.ReadGrpItem(GrpNo);
                        // Columns 2 and 3 get the group's number and name, while column 1 is set
                        // to the fixed text "1".
                        dataGridView1[1, nRow].Value = "1";
                        dataGridView1[2, nRow].Value = GrpNo;
                        dataGridView1[3, nRow].Value = objgit.Name__IM_ItemName;

                        dataGridView1[4, nRow].Value = ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, nRow].Value = ObjlstChallanTran[i].ItemDetail[j].ItemName.ToString();
                        dataGridView1[10, nRow].Value = "I";
                        dataGridView1[6, nRow].Value = ObjlstChallanTran[i].ItemDetail[j].Desc1__IT_Desc1;
                        dataGridView1[7, nRow].Value = ObjlstChallanTran[i].ItemDetail[j].Desc2__IT_Desc2;

                        // Quantities, pcs and metres are converted to double, while rate and
                        // subtotal are stored as text and are not recomputed from pcs and rate.
                        dataGridView1[32, nRow].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, nRow].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, nRow].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, nRow].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, nRow].Value = ObjlstChallanTran[i].ItemDetail[j].Rate__IT_Rate.ToString();
                        dataGridView1[35, nRow].Value = ObjlstChallanTran[i].ItemDetail[j].SubTotal__IT_SubTotal.ToString();

                    }
                }

            }
            catch (Exception ex)
            {
                // A failed read or conversion stops the loop, and the lines inserted so far stay
                // in the grid.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Reads the challan with the given Id into the ObjChallan field and copies its header
        /// values into the form controls before the lines, charges and total are filled.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjChallan = ObjChallanDL.Read_Challan_271120(Id);
                txtid.Text = Convert.ToInt64(ObjChallan.Id__IM_Id).ToString();
                alstCustomer.SelId = int.Parse(ObjChallan.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan.CustName.ToString();
                dtpDate.Value = ObjChallan.Date__IM_Date;
                int i = 0;
                AmisysItem objSales;
                // The sales combo's text is set to the entry whose Value equals the stored sales
                // account id; if no entry matches, the text is left as it was.
                for (i = 0; i < cmbSales.Items.Count; i++)
                {
                    objSales = new AmisysItem();
                    objSales = (AmisysItem)cmbSales.Items[i];
                    if (objSales.Value == ObjChallan.SalesAccId__IM_SalesAccId)
                        cmbSales.Text = objSales.Text ;
                }

                txtSuffix.Text = ObjChallan.Suffix__IM_Suffix;
                // Only the exact text "Cash" shows "Cash Sale"; any other stored value, including
                // an empty one, shows "Credit Sale".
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
                dtpLrDate.Value = ObjChallan.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan.AgentName.ToString();
                alstHaste.SelId = ObjChallan.HasteId__IM_HasteId;
                alstHaste.SelText = ObjChallan.HasteName;
                // The transport and delivery values are written both to the list control and to
                // the matching text box.
                alstTrasport.SelText = ObjChallan.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjChallan.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjChallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjChallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjChallan.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjChallan.Remarks2__IM_Remarks2;
                SelectedOrderId = ObjChallan.OrderId__IM_OrderId;
                txtOrderNo.Text=ObjChallan.OrderNo__IM_OrderNo;
                OldOrderId = SelectedOrderId;



                // The saved bill amount is written after FillSetChargesAndTotal, so txtTotal shows
                // the stored amount rather than the recalculated one. The lines go in first, as
                // the charges are found by their place below them. A challan of an order has
                // them already: its order number's TextChanged read them with the order's counts.
                if (txtOrderNo.Text == "") Fillgv(Id, ObjChallan);
                FillSetChargesAndTotal();
                txtTotal.Text = ObjChallan.BillAmt__IM_BillAmt.ToString();
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                // If the read or any conversion fails, the controls set before the failure keep
                // their new values, and blnGridChanged is not set.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }











    }
}

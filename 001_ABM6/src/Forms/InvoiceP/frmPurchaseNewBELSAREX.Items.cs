/*
 * Loads, edits and shows the item lines of a purchase invoice form, held in dataGridView1, and
 * fills the invoice header from a saved purchase or from one or more challans. The entry controls
 * (alstItem, alstDesign, cmbGroup, cmbPCSMtrs and the Pcs, metre, rate and remark boxes) are
 * written into grid cells, and Fill_Trandata copies the current row back into them. AddItem picks
 * the path from two form fields: SaveFlag ("New", "Edit" or another value such as "View") and Flag
 * ("N" to append a line, "E" to rewrite one). Fill_ControlsForInvoice sets the header from the
 * first challan and then calls Fill_TransactionINvoice to rebuild the grid from the challans' item
 * details. Fill_ControlsWithData reads a stored purchase by id, then calls Fillgv and
 * FillSetChargesAndTotal. Every method catches its exceptions, shows the message and writes it to
 * the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Weldano;
using ABM6_Challan;
using ABM6_Item;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewBELSAREX : Form
    {
        #region func for Item

        public void SetAddItemEdit()
        {
            try
            {

                // IntRow must hold a valid row index before this runs. Clear_GridTextBoxes leaves
                // it at -1, and with -1 the first cell write throws and goes to the catch below.
                int RIndex = this.IntRow;
                // Only used at the end, to read the totals from the last row.
                int TotalRow = dataGridView1.Rows.Count;
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtMeterQty.Text == "")
                    txtMeterQty.Text = "0";

                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }

                double value = 0;
                double rate = 0;
                double subtotal = 0;
                DialogResult result1;
                // The zero check follows the chosen unit. In MTRS mode it tests metres and rate,
                // and in any other mode it tests pieces and rate. For example, MTRS with 0 metres
                // at rate 50 asks the question. Answering No sets Flag to "N", so the row is left
                // unchanged and edit mode ends.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        result1 = MessageBox.Show("Do You want to allow Zero Meters ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result1 == DialogResult.No)
                        {
                            this.Flag = "N";
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        result1 = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result1 == DialogResult.No)
                        {
                            this.Flag = "N";
                            return;
                        }
                    }
                }

                // This check runs whatever the unit is. A metre line with 0 pieces is still
                // refused here, even after the zero prompt was accepted. Flag is not reset on this
                // return, so the form stays in edit mode.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }

                // Columns 2 and 3 take the group id and name, 4 and 5 the item id and name, and 6
                // and 7 the design id and text. Column 1 takes the customer id.
                dataGridView1[2, RIndex].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, RIndex].Value = alstItem.SelGroup.ToString();

                // Column 0 gets the row index itself. In rows built by Fill_TransactionINvoice,
                // the serial in column 0 also equals the row index.
                dataGridView1[0, RIndex].Value = RIndex;
                dataGridView1[1, RIndex].Value = alstCustomer.SelId;
                dataGridView1[4, RIndex].Value = alstItem.SelId.ToString();
                dataGridView1[5, RIndex].Value = alstItem.SelText.ToString();
                dataGridView1[6, RIndex].Value = alstDesign.SelId;
                dataGridView1[7, RIndex].Value = alstDesign.SelText;

                // The same "I" marker that Fill_TransactionINvoice writes into column 10.
                dataGridView1[10, RIndex].Value = "I";
                dataGridView1[11, RIndex].Value = txtColour.Text;
                dataGridView1[23, RIndex].Value = txtTrnasBaleNo.Text.ToString();
                dataGridView1[24, RIndex].Value = txtItemRemarks.Text.ToString();

                // Columns 28 and 29 get pieces and metres as text, whereas Fill_TransactionINvoice
                // stores them as doubles.
                dataGridView1[28, RIndex].Value = txtPcs.Text.ToString();
                dataGridView1[29, RIndex].Value = txtMeterQty.Text.ToString();
               
                // This test is case-sensitive, unlike the upper-cased check above. Any unit text
                // other than exactly "PCS" is stored as "M".
                if (cmbPCSMtrs.Text == "PCS")
                    dataGridView1[31, RIndex].Value = "P";
                else
                    dataGridView1[31, RIndex].Value = "M";

                // Column 32 holds the quantity in the chosen unit, column 33 the pieces and column
                // 34 the rate.
                if (cmbPCSMtrs.Text == "PCS")
                    dataGridView1[32, RIndex].Value = txtPcs.Text.ToString();
                else
                    dataGridView1[32, RIndex].Value = txtMeterQty.Text.ToString();

                dataGridView1[33, RIndex].Value = txtPcs.Text.ToString();
                dataGridView1[29, RIndex].Value = txtMeterQty.Text.ToString();
                dataGridView1[34, RIndex].Value = txtRate.Text.ToString();

                // The subtotal in column 35 is the quantity in the chosen unit times the rate. For
                // example, PCS with 3 pieces at 40 gives "120", and MTRS with 12.5 metres at 40
                // gives "500".
                value = 0;
                if (cmbPCSMtrs.Text == "PCS")
                {
                    value = Convert.ToDouble(txtPcs.Text);
                    rate = Convert.ToDouble(txtRate.Text);
                    subtotal = value * rate;
                    dataGridView1[35, RIndex].Value = subtotal.ToString();
                }
                else
                {
                    if ((txtMeterQty.Text != null) && (txtMeterQty.Text.ToString() != ""))
                    {
                        value = Convert.ToDouble(txtMeterQty.Text);
                    }
                    rate = Convert.ToDouble(txtRate.Text);
                    subtotal = value * rate;
                    dataGridView1[35, RIndex].Value = subtotal.ToString();
                }

                // txtP and txtTotal show the pieces and subtotal of the last grid row, not a sum
                // over all rows. If the edited row is not the last one, they show another row's
                // values.
                txtP.Text = dataGridView1[28, TotalRow - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, TotalRow - 1].Value.ToString();
                // Ends edit mode. The "&" in the caption makes Alt+A the access key for the
                // button.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                // Builds "Err ~ form ~ method() : message Source : source", shows it, then logs
                // it. Every method below handles errors the same way, so a failure leaves any
                // cells written before it in place.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
  
        /// <summary>
        /// Does nothing unless SaveFlag is "New" or "Edit", and does nothing when Flag holds a
        /// value other than "N" or "E".
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                if (this.SaveFlag == "New" || this.SaveFlag == "Edit")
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
        /// Resets the entry controls for a new line and moves the focus to the group picker.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {

                txtTrnasBaleNo.Text = "";
                txtPcs.Text = "";
                alstItem.Clear();
                txtMeterQty.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";         
                txtColour.Text = "";
                cmbGroup.Focus();
                // The unit list is rebuilt with "PCS" at index 0 and "MTRS" at index 1, so each
                // clear leaves the unit set to MTRS.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                // -1 means no row is chosen. A caller must set IntRow again before SetAddItemEdit
                // can write a row.
                this.IntRow = -1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the entry controls into the grid using its own column layout. Columns 1 and 2
        /// hold the group id and name, 3 and 4 the item id and name, 5 and 6 the design, 7 the
        /// pieces, 8 the rate, 9 the value and 10 the form remarks. Flag "N" appends a row and "E"
        /// rewrites the current one, in both New and Edit modes.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                Int32 i = 0;
                int count = 0;
                if (this.SaveFlag == "New")
                {
                    // Only New mode refuses to continue without a chosen item. The Edit mode
                    // branch below has no such check.
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstItem.Focus();
                        return;
                    }

                    if (this.Flag == "N")
                    {
                        // The duplicate scan parses column 3 of every row as an int and compares
                        // it with the chosen item id. A row whose column 3 is not an integer
                        // string makes int.Parse throw, and that goes to the catch.
                        count = dataGridView1.Rows.Count;
                        i = 0;
                        for (i = 0; i < count; i++)
                        {
                            int ItemId = int.Parse(dataGridView1[3, i].Value.ToString()); ;
                            if (ItemId == alstItem.SelId)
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

                        count = dataGridView1.Rows.Count;
                        // Appends only while the grid has 22 rows or fewer. For example, a grid of
                        // 22 rows gets a 23rd row with serial 23, and a grid of 23 rows is
                        // refused.
                        if (count > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            // Writes the new cells at index count, which is the row count before
                            // the add.
                            this.dataGridView1.Rows.Add();
                            // Serials here are 1-based, so row index 4 gets serial 5.
                            this.dataGridView1[0, count].Value = count + 1;
                            // If no group is selected, SelectedItem is null, and reading
                            // ObjGrp.Value throws into the catch.
                            Weldano.AmisysItem ObjGrp = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, count].Value = ObjGrp.Value.ToString();
                            dataGridView1[2, count].Value = ObjGrp.Text.ToString();
                            dataGridView1[3, count].Value = alstItem.SelId.ToString();
                            dataGridView1[4, count].Value = alstItem.SelText.ToString();
                            dataGridView1[5, count].Value = alstDesign.SelId;
                            dataGridView1[6, count].Value = alstDesign.SelText;
                            // Pieces are stored as a double in this branch, but as text in the
                            // other branches. The value in column 9 is pieces times rate, for
                            // example 4 × 25.5 = 102.
                            dataGridView1[7, count].Value = Convert.ToDouble(txtPcs.Text.ToString());
                            dataGridView1[8, count].Value = Convert.ToDouble(txtRate.Text);
                            double q = Convert.ToDouble(txtPcs.Text);
                            double r = Convert.ToDouble(txtRate.Text);
                            double v = q * r;
                            dataGridView1[9, count].Value = v;
                            dataGridView1[10, count].Value = txtRemarks.Text;
                        }
                    }

                    else if (this.Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // Finds the row to rewrite from the serial in the current row's column 0,
                        // minus one. For example, serial 5 gives row 4. This works only while
                        // serials equal the index plus one, as the append path writes them.
                        count = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        count = count - 1;
                        if (count > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {

                            this.dataGridView1[0, count].Value = count + 1;

                            Weldano.AmisysItem ObjGrp = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, count].Value = ObjGrp.Value.ToString();
                            dataGridView1[2, count].Value = ObjGrp.Text.ToString();

                            dataGridView1[3, count].Value = alstItem.SelId.ToString();
                            dataGridView1[4, count].Value = alstItem.SelText.ToString();
                            dataGridView1[5, count].Value = alstDesign.SelId;
                            dataGridView1[6, count].Value = alstDesign.SelText;

                            dataGridView1[7, count].Value = txtPcs.Text.ToString();
                            dataGridView1[8, count].Value = Convert.ToDouble(txtRate.Text);
                            double q = Convert.ToDouble(txtPcs.Text);
                            double r = Convert.ToDouble(txtRate.Text);
                            double v = q * r;
                            dataGridView1[9, count].Value = v;
                            dataGridView1[10, count].Value = txtRemarks.Text;
                            // Rewriting ends edit mode, so the next add appends a new row.
                            Flag = "N";
                        }
                    }
                }

                // Edit mode repeats the New mode paths. Its append path writes no remarks into
                // column 10.
                if (this.SaveFlag == "Edit")
                {
                    if (this.Flag == "N")
                    {
                        count = dataGridView1.Rows.Count;
                        i = 0;
                        for (i = 0; i < count; i++)
                        {
                            int ItemId = int.Parse(dataGridView1[3, i].Value.ToString()); ;
                            if (ItemId == alstItem.SelId)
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

                        count = dataGridView1.Rows.Count;
                        if (count > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            this.dataGridView1.Rows.Add();
                            this.dataGridView1[0, count].Value = count + 1;
                            Weldano.AmisysItem ObjGrp = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, count].Value = ObjGrp.Value.ToString();
                            dataGridView1[2, count].Value = ObjGrp.Text.ToString();
                            dataGridView1[3, count].Value = alstItem.SelId.ToString();
                            dataGridView1[4, count].Value = alstItem.SelText.ToString();
                            dataGridView1[5, count].Value = alstDesign.SelId;
                            dataGridView1[6, count].Value = alstDesign.SelText;
                            dataGridView1[7, count].Value = txtPcs.Text.ToString();
                            dataGridView1[8, count].Value = Convert.ToDouble(txtRate.Text);

                            double q = Convert.ToDouble(txtPcs.Text);
                            double r = Convert.ToDouble(txtRate.Text);
                            double v = q * r;
                            dataGridView1[9, count].Value = v;
                        }
                    }

                    else if (this.Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        count = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        count = count - 1;
                        if (count > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {

                            this.dataGridView1[0, count].Value = count + 1;

                            Weldano.AmisysItem ObjGrp = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, count].Value = ObjGrp.Value.ToString();
                            dataGridView1[2, count].Value = ObjGrp.Text.ToString();

                            // The item id and text go in as they are here, not converted to
                            // strings as in the other branches.
                            dataGridView1[3, count].Value = alstItem.SelId;
                            dataGridView1[4, count].Value = alstItem.SelText;
                            dataGridView1[5, count].Value = alstDesign.SelId;
                            dataGridView1[6, count].Value = alstDesign.SelText;

                            dataGridView1[7, count].Value = txtPcs.Text.ToString();
                            dataGridView1[8, count].Value = Convert.ToDouble(txtRate.Text);

                            double q = Convert.ToDouble(txtPcs.Text);
                            double r = Convert.ToDouble(txtRate.Text);
                            double v = q * r;
                            dataGridView1[9, count].Value = v;
                            dataGridView1[10, count].Value = txtRemarks.Text;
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
        /// Copies the current grid row back into the entry controls for editing. In New mode it
        /// keeps the current item and group choices and copies only the design, pieces and rate. In
        /// other modes it also reloads the item and group by ItemId and GrpId and copies the bale
        /// number and item remarks.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan objcha = new ABM6_Challan.Defination.Challan();
                    ABM6_Challan.ChallanTransaction obj1 = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item objitem = new ABM6_Item.Item();
                    string x = alstItem.SelText;
                    string Group = cmbGroup.Text;
                    // A design id cell that is empty or not an integer makes int.Parse throw, and
                    // that goes to the catch. The controls filled before that keep their new
                    // values.
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();


                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();

                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    ABM6_Challan.Defination.PChallan objcha = new ABM6_Challan.Defination.PChallan();
                    ABM6_Challan.ChallanTransaction obj1 = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item objitem = new ABM6_Item.Item();
                    // Item and group come from Program.ObjItemDL, so each call makes two reads by
                    // id.
                    objitem = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = objitem.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(objitem.Id__IM_ItemId);
                    ABM6_Item.ItemGroup objGrp = new ABM6_Item.ItemGroup();
                    objGrp = Program.ObjItemDL.ReadGrpItem(GrpId);
                    // The group is chosen by setting the combo's text to the group name.
                    cmbGroup.Text = objGrp.Name__IM_ItemName.ToString();
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();


                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtTrnasBaleNo.Text = dataGridView1[23, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[24, dataGridView1.CurrentRow.Index].Value.ToString();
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
        /// Fills the header from the first challan in the list and joins the numbers of all
        /// challans. The list must not be empty, because ObjChallan[0] on an empty list throws into
        /// the catch.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {             
                int c = ObjChallan.Count;
                String ChallanNo = "";

                this.txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                // Each number is followed by a comma and the last one is trimmed off. For example,
                // challans 101, 102 and 105 give "101,102,105".
                for (int i = 0; i < c; i++)
                {
                    ChallanNo = ChallanNo + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = ChallanNo.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                this.dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                this.dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                // The grid is rebuilt before txtP and txtTotal are read from its last row. As in
                // SetAddItemEdit, they show that row's values rather than a sum.
                Fill_TransactionINvoice(ObjChallan);
                int count = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, count - 1].Value.ToString();
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }  
        
        /// <summary>
        /// Flattens the item details of every challan into grid rows, one row per detail, in list
        /// order. Each line costs two data reads, one for the item and one for its group.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int itemid;
                int GrpId;
                ABM6_Item.ItemGroup ObjItemGrp = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                int c = ObjlstChallanTran.Count;
                int n = 0;
                // AddColumns clears the grid, so it runs once before the lines are added.
                AddColumns();
                for (int k = 0; k < c; k++)
                {
                    for (int j = 0; j < ObjlstChallanTran[k].ItemDetail.Count; j++)
                    {
                        // Rows are inserted from index 1, so row 0 keeps its place above them. n
                        // runs on across challans, so each line gets its own position and serial.
                        n = n + 1;
                        dataGridView1.Rows.Insert(n, 1);
                        this.dataGridView1[0, n].Value = n;
                        // The group id is not taken from the challan line. It comes from the
                        // item's GroupNo.
                        itemid = Convert.ToInt32(ObjlstChallanTran[k].ItemDetail[j].ItemId__IT_ItemId.ToString());
                        ObjItem = Program.ObjItemDL.ReadItem(itemid);
                        GrpId = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                        ObjItemGrp = Program.ObjItemDL.ReadGrpItem(GrpId);

                        // Column 1 gets the challan's supplier id here, while column 2 gets the
                        // group id looked up from the item.
                        dataGridView1[1, n].Value = int.Parse(ObjlstChallanTran[k].CustomerId__IM_CustId.ToString());
                        dataGridView1[2, n].Value = GrpId;
                        dataGridView1[3, n].Value = ObjItemGrp.Name__IM_ItemName;

                        dataGridView1[4, n].Value = ObjlstChallanTran[k].ItemDetail[j].ItemId__IT_ItemId.ToString();

                        dataGridView1[5, n].Value = ObjlstChallanTran[k].ItemDetail[j].ItemName.ToString();
                        dataGridView1[10, n].Value = "I";
                        dataGridView1[6, n].Value = ObjlstChallanTran[k].ItemDetail[j].Desc1__IT_Desc1;
                        dataGridView1[7, n].Value = ObjlstChallanTran[k].ItemDetail[j].Desc2__IT_Desc2;

                        // Columns 32 and 33 get the stock and invoice quantities, and 28 and 29
                        // get pieces and metres, all as doubles.
                        dataGridView1[32, n].Value = Convert.ToDouble(ObjlstChallanTran[k].ItemDetail[j].StockQty__IT_StockQty.ToString());

                        dataGridView1[33, n].Value = Convert.ToDouble(ObjlstChallanTran[k].ItemDetail[j].InvQty__IT_InvQty.ToString());

                        dataGridView1[28, n].Value = Convert.ToDouble(ObjlstChallanTran[k].ItemDetail[j].Pcs__IT_Pcs.ToString());
                        // Column 29 holds the numeric metre quantity.
                        dataGridView1[29, n].Value = Convert.ToDouble(ObjlstChallanTran[k].ItemDetail[j].Mtrs__IT_Mtrs.ToString());
                        // Rate and subtotal are copied as stored strings, not recomputed from
                        // quantity and rate.
                        dataGridView1[34, n].Value = ObjlstChallanTran[k].ItemDetail[j].Rate__IT_Rate.ToString();
                        dataGridView1[35, n].Value = ObjlstChallanTran[k].ItemDetail[j].SubTotal__IT_SubTotal.ToString();

                        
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

        #endregion Func for Item

        #region FormControl Funcs

        /// <summary>
        /// Loads the stored purchase with this id into ObjInvoice and fills the header controls
        /// from it. It then fills the grid with Fillgv and the charges with FillSetChargesAndTotal,
        /// sets what can be edited from SaveFlag, and shows the stored bill total.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = ObjPurchaseDL.Read_Purchase(Id);
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                // Setting the same date twice has no further effect.
                this.dtpDate.Value = ObjInvoice.Date__IM_Date;
                this.dtpDate.Value = ObjInvoice.Date__IM_Date;
                this.dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                this.dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();

                // Each combo is matched by scanning all its items for the stored id and setting
                // Text to the match. If nothing matches, the previous text stays, and if several
                // match, the last one wins. Every item must be an AmisysItem, or the cast throws
                // into the catch.
                int i = 0;
                AmisysItem oAmsItem;
                for (i = 0; i < cmbtaxtype.Items.Count; i++)
                {
                    oAmsItem = new AmisysItem();
                    oAmsItem = (AmisysItem)cmbtaxtype.Items[i];
                    if (oAmsItem.Value == ObjInvoice.TaxTypeId__IM_TaxTypeId)
                    {
                        cmbtaxtype.Text = oAmsItem.Text;
                    }
                }

                for (i = 0; i < cmbInvType.Items.Count; i++)
                {
                    oAmsItem = new AmisysItem();
                    oAmsItem = (AmisysItem)cmbInvType.Items[i];
                    if (oAmsItem.Value == ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId)
                    {
                        cmbInvType.Text = oAmsItem.Text;
                    }
                }

                for (i = 0; i < cmbsales.Items.Count; i++)
                {
                    oAmsItem = new AmisysItem();
                    oAmsItem = (AmisysItem)cmbsales.Items[i];
                    if (oAmsItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = oAmsItem.Text;
                    }
                }

                for (i = 0; i < cmbTax1.Items.Count; i++)
                {
                    oAmsItem = new AmisysItem();
                    oAmsItem = (AmisysItem)cmbTax1.Items[i];
                    if (oAmsItem.Value == ObjInvoice.Tax1AccId__IM_Tax1AccId)
                    {
                        cmbTax1.Text = oAmsItem.Text;
                    }
                }

                for (i = 0; i < cmbTax2.Items.Count; i++)
                {
                    oAmsItem = new AmisysItem();
                    oAmsItem = (AmisysItem)cmbTax2.Items[i];
                    if (oAmsItem.Value == ObjInvoice.Tax2AccId__IM_Tax2AccId)
                    {
                        cmbTax2.Text = oAmsItem.Text;
                    }
                }

                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                // The challan id list from the stored purchase is kept in strChallanId for later
                // use by the form.
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;

                // Any value other than exactly "Cash", including empty, is shown as "Credit".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash";
                }
                else
                {
                    cmbCashCredit.Text = "Credit";
                }

                // A purchase linked to challans has its customer picker disabled, so the customer
                // cannot be changed.
                if (strChallanId != "")
                {
                    alstCustomer.Enabled = false;
                }

                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                // The grid is filled first, then the charges and totals.
                Fillgv(Id);
                FillSetChargesAndTotal();
                // Only "View" locks the work area and the Save button. Any other SaveFlag enables
                // both.
                if (this.SaveFlag == "View")
                {
                    this.gbWork.Enabled = false;
                    this.btnSave.Enabled = false;
                }
                else
                {
                    this.gbWork.Enabled = true;
                    this.btnSave.Enabled = true;
                }

                // The received amount is shown only when it is above zero. Otherwise the controls
                // keep their previous visibility.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                // Set last, so txtTotal shows the stored bill amount after the grid and charges
                // have been filled.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion FormControl Funcs
    }  
}

/*
 * Handles the item grid of the purchase return form: it checks the entry boxes, writes them into a
 * grid row and fills the form from a stored purchase or from a list of challans. AddItem is the
 * entry point for the add button; it uses SaveFlag and the shared Flag ("N" for a new row, "E" for
 * an edit) to choose between SetAddItemNew and SetAddItemEdit. The edit path writes into the row
 * held in IntRow, and Clear_GridTextBoxes resets IntRow to -1 after a new row is added. Every
 * method catches its own exceptions, shows the message and writes it to the exception log, so a
 * bad number or a missing grid cell ends the method without an error reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Web;
using Weldano;
using ABM6_Attendence;
using ABM6_Item;
using ABM6_Invoice;
using ABM6_Challan;
using ABM6_Voucher;
using IxveRix;
using ABM6_Reference;
using Excel = Microsoft.Office.Interop.Excel;

using ABM6_Reports;

using System.Security;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using ClassLibrary1;
using ExcelApp = Microsoft.Office.Interop.Excel;



namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnZALDANONew : Form
    {
        #region Perform_Task

        public void SetAddItemNew()
        {

            try
            {
                // The item list must have a selection; with no text there is no id to write into
                // column 4 or to check for duplicates.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }

                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }

                if (txtMeterQty.Text.ToString() == "") { txtMeterQty.Text = "0"; }
                // The unit decides which quantity is checked for zero: meters when the unit combo
                // reads MTRS in any letter case, pieces otherwise.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0)
                    {
                        DialogResult objResult = MessageBox.Show("Do You want to allow Zero Meters ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (objResult != DialogResult.No)
                        {

                        }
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
                        DialogResult objResult = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (objResult != DialogResult.No)
                        {

                        }
                        else
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }

                // Rate is checked apart from the quantity, so a row can carry a zero rate and a
                // zero quantity only when both prompts are answered Yes.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult objResult = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (objResult != DialogResult.No)
                    {

                    }
                    else
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                int i, j, k;
                int intFlag = 1;
                string strDup = "";
                // A row is an item row when column 10 holds "I"; column 4 holds its item id.
                j = dataGridView1.Rows.Count;

                //Duplication
                for (k = 0; k < j; k++)
                {
                    // The row in IntRow is skipped so that rewriting a row does not count as a
                    // duplicate of itself. After Clear_GridTextBoxes IntRow is -1, which matches
                    // no row, so every item row is compared. Any match sets strDup, and the user
                    // is asked only once however many rows match.
                    if ((dataGridView1[10, k].Value.ToString() == "I") && (k != IntRow))
                    {

                        if (dataGridView1[4, k].Value.ToString() == alstItem.SelId.ToString())
                        {
                                    strDup = "T";
                        }
                    }
                }
                if (strDup.ToString() == "T")
                {
                    DialogResult objResult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (objResult != DialogResult.No)
                    {

                    }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // A new row goes at the index one past the count of item rows, because intFlag
                // starts at 1. For example, with two item rows in the grid intFlag ends at 3 and
                // the row is inserted at index 3, after index 0 and the two existing item rows.
                if (Flag == "N")
                {
                    for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            intFlag = intFlag + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(intFlag, 1);
                }
                else
                {
                    intFlag = IntRow;

                }

                // Column 0 takes the row index itself as its serial number, so serials follow grid
                // positions and are not renumbered by this method.
                dataGridView1[0, intFlag].Value = (intFlag);
                // Column 1 takes the selected customer id, and columns 2 and 3 take the group id
                // and group name that come with the selected item.
                dataGridView1[1, intFlag].Value = alstCustomer.SelId;
                dataGridView1[2, intFlag].Value = (this.alstItem.SelGroupId.ToString());
                dataGridView1[3, intFlag].Value = (this.alstItem.SelGroup.ToString());
                dataGridView1[4, intFlag].Value = alstItem.SelId;
                dataGridView1[5, intFlag].Value = alstItem.SelText;
                dataGridView1[6, intFlag].Value = alstDesign.SelId;
                dataGridView1[7, intFlag].Value = alstDesign.SelText;

                dataGridView1[9, intFlag].Value = txtBarCode.Text.ToString();
                // Marks the row as an item row; both the duplicate check and the insert position
                // count rows by this "I".
                dataGridView1[10, intFlag].Value = "I";
                dataGridView1[11, intFlag].Value = txtColour.Text;
                dataGridView1[23, intFlag].Value = txtTrnasBaleNo.Text.ToString();
                dataGridView1[24, intFlag].Value = txtItemRemarks.Text.ToString();
                // Column 28 always keeps the piece count and column 29 the meter count, stored as
                // text, whatever unit is chosen.
                dataGridView1[28, intFlag].Value = txtPcs.Text.ToString();
                dataGridView1[29, intFlag].Value = txtMeterQty.Text.ToString();

                // Column 31 stores the unit code: "P" only when the combo text is exactly "PCS",
                // and "M" for any other text.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, intFlag].Value = "P";
                }
                else
                {
                    dataGridView1[31, intFlag].Value = "M";
                }

                // Column 32 holds the quantity in the chosen unit, pieces for PCS and meters
                // otherwise; column 33 always takes the piece count again.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, intFlag].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, intFlag].Value = txtMeterQty.Text.ToString();
                }
                dataGridView1[33, intFlag].Value = txtPcs.Text.ToString();
                // Here the rate goes into column 34 as a double; the edit path stores it as text,
                // so code that reads this column must accept either type.
                dataGridView1[34, intFlag].Value = double.Parse(txtRate.Text.ToString());
                double numPcs;
                double numRate;
                double numTotal;

                numPcs = 0;

                // Column 35 is quantity times rate, using the quantity of the chosen unit. For
                // example, 12.5 meters at a rate of 40 gives 500, and 3 pieces at a rate of 150
                // gives 450. The amount is stored as text.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    numPcs = Convert.ToDouble(txtPcs.Text);
                    numRate = Convert.ToDouble(txtRate.Text);
                    numTotal = numPcs * numRate;
                    dataGridView1[35, intFlag].Value = numTotal.ToString();
                }
                else
                {
                    // If the meter box is empty at this point, numPcs stays 0 and the amount is 0.
                    // The box was set to "0" above, so this case comes up only if the text is
                    // cleared in between.
                    if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                    {
                        numPcs = Convert.ToDouble(txtMeterQty.Text);
                    }

                    numRate = Convert.ToDouble(txtRate.Text);
                    numTotal = numPcs * numRate;
                    dataGridView1[35, intFlag].Value = numTotal.ToString();
                }


                // The current cell is moved to the last row first and then to the row just
                // written, so the selection ends on the row that was added or changed.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, intFlag];
                // The pieces and total boxes show the values held in the last grid row, columns 28
                // and 35, not the values of the row just written.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                // Writing Flag back to "N" and the button caption back to "&Add" means the next
                // click adds a new row even if this call rewrote an existing one.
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


        }

        /// <summary>
        /// Older add routine. It always inserts a new row, takes the group from the selected
        /// cmbGroup entry rather than from the item, and fills only the group, item, design, piece
        /// and rate columns.
        /// </summary>
        public void SetAddItemNewOld()
        {
            try
            {
                int intFlag;
                intFlag = 1;

                int j;
                j = dataGridView1.Rows.Count;

                //Duplication
                for (int k = 0; k < j; k++)
                {
                    // Unlike SetAddItemNew, this loop asks about duplicates once for each matching
                    // item row and skips no row. A No answer returns at once.
                    if (dataGridView1[10, k].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, k].Value.ToString() == alstItem.SelId.ToString())
                        {
                            DialogResult objResult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (objResult != DialogResult.No)
                            {

                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                }

                // One prompt covers both a zero piece count and a zero rate.
                if ((Convert.ToDouble(txtPcs.Text.ToString()) <= 0) || (Convert.ToDouble(txtRate.Text.ToString()) <= 0))
                {
                    DialogResult objResult = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (objResult != DialogResult.No)
                    {

                    }
                    else
                    {
                        return;
                    }
                }

                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        intFlag = intFlag + 1;
                    }
                }
                // The insert position is worked out the same way as in SetAddItemNew: one past the
                // count of rows marked "I".
                dataGridView1.Rows.Insert(intFlag, 1);
                dataGridView1[0, intFlag].Value = (intFlag);
                AmisysItem objItm;
                // The cast takes cmbGroup's selected entry as an AmisysItem; with nothing
                // selected, objItm is null and reading Value throws into the catch block.
                objItm = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, intFlag].Value = objItm.Value.ToString();
                dataGridView1[3, intFlag].Value = objItm.Text.ToString();
                dataGridView1[4, intFlag].Value = alstItem.SelId;
                dataGridView1[5, intFlag].Value = alstItem.SelText.ToString();
                dataGridView1[6, intFlag].Value = alstDesign.SelId;
                dataGridView1[7, intFlag].Value = alstDesign.SelText;
                dataGridView1[10, intFlag].Value = "I";
                if (txtPcs.Text == "")
                {
                    txtPcs.Text = "0";
                }
                dataGridView1[28, intFlag].Value = double.Parse(txtPcs.Text.ToString());
                // This path always writes the unit code as a lowercase "p" and stores the pieces,
                // rate and amount as doubles.
                dataGridView1[31, intFlag].Value = "p".ToString();
                dataGridView1[33, intFlag].Value = double.Parse(txtPcs.Text.ToString());
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0.0";
                }
                dataGridView1[34, intFlag].Value = double.Parse(txtRate.Text);
                double numPcs = Convert.ToDouble(txtPcs.Text);
                double numRate = Convert.ToDouble(txtRate.Text);
                double numTotal = numPcs * numRate;
                dataGridView1[35, intFlag].Value = numTotal;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Rewrites grid row IntRow from the entry boxes. No row is inserted, so the grid's row
        /// count does not change. The zero check here tests the quantity and the rate together
        /// under one prompt, and a No answer also sets Flag back to "N", which leaves edit mode.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int intFlag;
                intFlag = IntRow;

                int k;
                // k is the row count taken before any writes. Because this method inserts no rows,
                // k-1 at the end is still the last row.
                k = dataGridView1.Rows.Count;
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

                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult objResult = MessageBox.Show("Do You want to allow Zero Meters ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (objResult != DialogResult.No)
                        {

                        }
                        else
                        {
                            Flag = "N";
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult objResult = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (objResult != DialogResult.No)
                        {

                        }
                        else
                        {
                            Flag = "N";
                            return;
                        }
                    }
                }


                // Whatever the unit and whatever the user answered above, the row is written only
                // when the piece count is above zero. Otherwise the method returns and Flag stays
                // as it was.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }

                    // The row's group, serial, customer, item and design columns are overwritten
                    // from the current selections, so changing the item during an edit also
                    // changes the group columns.
                    dataGridView1[2, intFlag].Value = (this.alstItem.SelGroupId.ToString());
                    dataGridView1[3, intFlag].Value = (this.alstItem.SelGroup.ToString());
                    dataGridView1[0, intFlag].Value = (intFlag);
                    dataGridView1[1, intFlag].Value = alstCustomer.SelId;
                    dataGridView1[4, intFlag].Value = (alstItem.SelId.ToString());
                    dataGridView1[5, intFlag].Value = alstItem.SelText.ToString();
                    dataGridView1[6, intFlag].Value = alstDesign.SelId;
                    dataGridView1[7, intFlag].Value = alstDesign.SelText;

                    dataGridView1[10, intFlag].Value = "I";
                    dataGridView1[11, intFlag].Value = txtColour.Text;
                    dataGridView1[23, intFlag].Value = txtTrnasBaleNo.Text.ToString();
                    dataGridView1[24, intFlag].Value = txtItemRemarks.Text.ToString();
                    // Text is never null at this point, so the "0" after the null-coalescing
                    // operator does not apply. Empty text was already turned into "0" above.
                    dataGridView1[28, intFlag].Value = txtPcs.Text.ToString() ?? "0";
                    dataGridView1[29, intFlag].Value = txtMeterQty.Text.ToString();

                    if (cmbPCSMtrs.Text == "PCS")
                    {
                        dataGridView1[31, intFlag].Value = "P";
                    }
                    else
                    {
                        dataGridView1[31, intFlag].Value = "M";
                    }


                    if (cmbPCSMtrs.Text == "PCS")
                    {
                        dataGridView1[32, intFlag].Value = txtPcs.Text.ToString();
                    }
                    else
                    {
                        dataGridView1[32, intFlag].Value = txtMeterQty.Text.ToString();
                    }

                    dataGridView1[33, intFlag].Value = txtPcs.Text.ToString();
                    dataGridView1[29, intFlag].Value = txtMeterQty.Text.ToString();

                    // The rate is stored as the text typed, unlike SetAddItemNew, which stores a
                    // double.
                    dataGridView1[34, intFlag].Value = (txtRate.Text.ToString());

                    double numPcs;
                    double numRate;
                    double numTotal;

                    numPcs = 0;

                    // The amount is worked out the same way as in SetAddItemNew: pieces times rate
                    // for PCS, meters times rate for any other unit.
                    if (cmbPCSMtrs.Text == "PCS")
                    {
                        numPcs = Convert.ToDouble(txtPcs.Text);
                        numRate = Convert.ToDouble(txtRate.Text);
                        numTotal = numPcs * numRate;
                        dataGridView1[35, intFlag].Value = numTotal.ToString();
                    }
                    else
                    {
                        if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                        {
                            numPcs = Convert.ToDouble(txtMeterQty.Text);
                        }

                        numRate = Convert.ToDouble(txtRate.Text);
                        numTotal = numPcs * numRate;
                        dataGridView1[35, intFlag].Value = numTotal.ToString();
                    }


                    // As in the new path, the pieces and total boxes show the values of the last
                    // grid row rather than the values of the edited row.
                    txtP.Text = dataGridView1[28, k-1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, k-1].Value.ToString();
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
        /// Runs an add or an edit only while SaveFlag is "New" or "Edit", so nothing changes in
        /// view mode. Flag "N" adds and Flag "E" edits; any other Flag value does nothing. The Id
        /// argument is not read.
        /// </summary>
        public void AddItem(Int64 Id)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

        #region Clear_Controls
        /// <summary>
        /// Empties the item entry boxes after a row is written. It refills the unit combo with PCS
        /// and MTRS and selects MTRS (index 1), whatever default Clear_Controls read from the
        /// company INI file. Setting IntRow to -1 means no row is treated as the one being edited.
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
                // Focus goes back to the group combo so that the next item can be entered.
                cmbGroup.Focus();

                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                txtBarCode.Text = "";
                IntRow = -1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Fill_Controls

        /// <summary>
        /// Fills the header from a list of challans. Customer, invoice number, LR, dates, agent and
        /// remarks all come from the first challan, and only the challan numbers are gathered from
        /// every entry. An empty list makes ObjChallan[0] throw, and the catch block handles it
        /// before any field is set.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int count;
                count = ObjChallan.Count;
                string challanNo = "";
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();


                // Challan numbers are joined with commas and the last comma is trimmed. For
                // example, challans 12 and 15 give "12,15".
                for (int i = 0; i < count; i++)
                {
                    challanNo += ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = challanNo.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                // The grid rows are built from every challan before the totals are read from the
                // last row.
                Fill_TransactionINvoice(ObjChallan);
                Int32 intRows = dataGridView1.Rows.Count;
                // The last grid row's columns 28 and 35 give the pieces and total shown in the two
                // boxes.
                txtP.Text = dataGridView1[28, intRows - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, intRows - 1].Value.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Inserts one grid row per item detail at index i+1. The index carries on from the
        /// previous challan in the list. Each item's group is looked up through the item record, so every
        /// item id must resolve to an item and a group.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int intItemId, k, intGroupNo;
                int intRowBase = 0;
                ItemGroup objItemGroup = new ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                // AddColumns runs before any insert, so the column indexes used below exist in the
                // grid.
                this.AddColumns();
                for (k = 0; k < ObjlstChallanTran.Count; k++)
                {
                    for (int i = intRowBase; i < intRowBase + ObjlstChallanTran[k].ItemDetail.Count; i++)
                    {
                        // Each row goes in at i+1, so the first item of the first challan lands at
                        // index 1, after index 0. Column 0 gets that same index as its serial.
                        dataGridView1.Rows.Insert(i + 1, 1);

                        dataGridView1[0, i + 1].Value = (i + 1);
                        // The item id leads to the item record, whose group number leads to the
                        // group record. That is two lookups for each row, and a missing item or
                        // group throws into the catch block and ends the whole fill.
                        intItemId = Convert.ToInt32(ObjlstChallanTran[k].ItemDetail[i - intRowBase].ItemId__IT_ItemId.ToString());

                        objItem = Program.ObjItemDL.ReadItem(intItemId);
                        intGroupNo = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                        objItemGroup = Program.ObjItemDL.ReadGrpItem(intGroupNo);

                        // Column 1 is set to the fixed text "1" for every row filled from
                        // challans, rather than to a customer id.
                        dataGridView1[1, i + 1].Value = "1";
                        dataGridView1[2, i + 1].Value = intGroupNo;
                        dataGridView1[3, i + 1].Value = objItemGroup.Name__IM_ItemName;
                        dataGridView1[4, i + 1].Value = ObjlstChallanTran[k].ItemDetail[i - intRowBase].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, i + 1].Value = ObjlstChallanTran[k].ItemDetail[i - intRowBase].ItemName.ToString();
                        dataGridView1[10, i + 1].Value = "I";
                        dataGridView1[6, i + 1].Value = ObjlstChallanTran[k].ItemDetail[i - intRowBase].Desc1__IT_Desc1;
                        dataGridView1[7, i + 1].Value = ObjlstChallanTran[k].ItemDetail[i - intRowBase].Desc2__IT_Desc2;
                        // The stock quantity, invoice quantity, pieces and meters are stored as
                        // doubles, while the rate and subtotal are copied as stored text. No
                        // amount is worked out again here.
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(ObjlstChallanTran[k].ItemDetail[i - intRowBase].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, i + 1].Value = Convert.ToDouble(ObjlstChallanTran[k].ItemDetail[i - intRowBase].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, i + 1].Value = Convert.ToDouble(ObjlstChallanTran[k].ItemDetail[i - intRowBase].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, i + 1].Value = Convert.ToDouble(ObjlstChallanTran[k].ItemDetail[i - intRowBase].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, i + 1].Value = ObjlstChallanTran[k].ItemDetail[i - intRowBase].Rate__IT_Rate.ToString();
                        dataGridView1[35, i + 1].Value = ObjlstChallanTran[k].ItemDetail[i - intRowBase].SubTotal__IT_SubTotal.ToString();
                    }
                    // The base moves on by this challan's item count. For example, with challans
                    // of 2 and 3 items, the first challan fills rows 1 and 2 and the second fills
                    // rows 3 to 5.
                    intRowBase += ObjlstChallanTran[k].ItemDetail.Count;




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
        /// Loads a stored purchase by Id into ObjInvoice and copies its header fields into the
        /// form. It then fills the grid through Fillgv and the charges and totals through
        /// FillSetChargesAndTotal, and finally sets whether the work area can be edited. A read
        /// that returns null makes the first field access throw into the catch block.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                ObjInvoice = ObjPurchaseDL.Read_Purchase(Id);

                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();

                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpDate.Value = ObjInvoice.Date__IM_Date;


                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();

                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                // Each lookup combo is matched on its AmisysItem Value, and the display text is
                // set to the matching entry. If nothing matches, the combo keeps its previous
                // text; if several match, the last one wins.
                for (int j = 0; j < cmbtaxtype.Items.Count; j++)
                {
                    AmisysItem taxType = new AmisysItem();
                    taxType = (AmisysItem)cmbtaxtype.Items[j];
                    if (taxType.Value == ObjInvoice.TaxTypeId__IM_TaxTypeId)
                    {
                        cmbtaxtype.Text = taxType.Text;
                    }

                }

                for (int jindex = 0; jindex < cmbInvType.Items.Count; jindex++)
                {
                    AmisysItem invType = new AmisysItem();
                    invType = (AmisysItem)cmbInvType.Items[jindex];
                    if (invType.Value == ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId)
                    {
                        cmbInvType.Text = invType.Text;
                    }

                }

                for (int j = 0; j < cmbsales.Items.Count; j++)
                {
                    AmisysItem srecordtype = new AmisysItem();
                    srecordtype = (AmisysItem)cmbsales.Items[j];
                    if (srecordtype.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = srecordtype.Text;
                    }

                }
                for (int j = 0; j < cmbTax1.Items.Count; j++)
                {
                    AmisysItem srecordtype = new AmisysItem();
                    srecordtype = (AmisysItem)cmbTax1.Items[j];
                    if (srecordtype.Value == ObjInvoice.Tax1AccId__IM_Tax1AccId)
                    {
                        cmbTax1.Text = srecordtype.Text;
                    }

                }
                for (int j = 0; j < cmbTax2.Items.Count; j++)
                {
                    AmisysItem srecordtype = new AmisysItem();
                    srecordtype = (AmisysItem)cmbTax2.Items[j];
                    if (srecordtype.Value == ObjInvoice.Tax2AccId__IM_Tax2AccId)
                    {
                        cmbTax2.Text = srecordtype.Text;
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

                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;

                // Only the exact value "Cash" selects "Cash Purchase"; any other value, empty
                // included, shows "Credit Purchase".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }

                // A purchase linked to challans keeps its customer fixed, so the customer list is
                // disabled whenever the stored challan id text is not empty.
                if (strChallanId != "")
                {
                    alstCustomer.Enabled = false;
                }
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                // The grid and the charges are filled after every header field is set.
                // FillSetChargesAndTotal runs after Fillgv, so the grid rows exist when the totals
                // are set.
                Fillgv(Id);
                FillSetChargesAndTotal();


                // In view mode the item work area and the save button are disabled. Every other
                // mode enables both again, which undoes a disable left over from an earlier view.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                    btnSave.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                    btnSave.Enabled = true;
                }
                // The received amount label and box are made visible only when the amount is above
                // zero; this code never hides them again.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRecAmt.Visible = true;

                    txtRecAmt.Text = ObjInvoice.ReceivedAmount.ToString();

                }
                // The bill amount from the stored purchase is set last, so it replaces any total
                // written into txtTotal by the grid or charge fill above.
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

        #region Perform_Task

        /// <summary>
        /// Resets the whole form for a new entry. It clears the controls, empties the header boxes,
        /// reloads the tax type and item group combos, and sets the unit, cash or credit choice and
        /// an optional default item from the company INI file.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // blnGridChanged is false only while the generic form clear runs and is set back
                // to true right after it, so any code that checks the flag sees false only during
                // that clear.
                blnGridChanged = false;
                AmiTheme.ClearFormControls(this);
                blnGridChanged = true;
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
                Fill_CmbTaxType();
                Fill_ComboItemGrp();

                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // The default unit comes from the PurchaseInvoiceNew section of the company INI
                // file. Only "P" selects PCS; the fallback "M" and any other value select MTRS.
                string strDefaultULB = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultUnit", "M");
                if (strDefaultULB == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }

                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                // Credit Purchase (index 0) is the default payment type.
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();



                // When the INI setting DefaultPurchaseItem is "T", the item list is filled with
                // the global default purchase item and both quantity boxes start at 1. Any other
                // value, including the fallback "F", leaves the item list empty.
                if ("T" == INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultPurchaseItem", "F"))
                {
                    alstItem.SelId = int.Parse(Program.oGlobal.DefaultPurchaseItem.ToString());
                    alstItem.SelText = Program.ObjItemDL.GetItemName(alstItem.SelId);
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
    }

}

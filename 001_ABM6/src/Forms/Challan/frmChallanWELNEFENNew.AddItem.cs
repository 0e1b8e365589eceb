/*
 * Manages the item grid of a challan form: it checks the entry boxes, inserts new item rows or
 * overwrites the row being edited, and fills the fixed block of charge, tax and total rows at the
 * bottom of dataGridView1. The Add button validates input, then calls AddItem once for each
 * checked entry in lstBaleNo, or once with index -1 when none are checked. AddItem sends Flag "N"
 * to SetAddItem, which inserts a row after the rows marked "I" in column 10, and handles Flag "E"
 * by overwriting row Introw. After an edit it resets Flag to "N", so later calls in the same loop
 * insert. Both paths then copy pieces and amount from the grid's last row into txtP and txtTotal.
 * Flag, SRFlag, orderQty1, Processqty and SaveFlag are form state shared across these calls.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;
using System.Linq;
using System.Text.RegularExpressions;
using ArrayList = System.Collections.ArrayList;

using IxveRix.Defination;
using ABM6_Challan.Defination;
using ClassLibrary1;


namespace ABM_6.Forms.Challan
{
    public partial class frmChallanWELNEFENNew : Form
    {

        /// <summary>
        /// Copies the invoice's charge, tax and total figures into a fixed block of 33 rows at the
        /// bottom of dataGridView1. Each row is addressed by its distance from the end, so the
        /// block stays in place however many item rows sit above it. The grid must hold at least 33
        /// rows or the first index is negative and the indexer throws; there is no try/catch here,
        /// so that exception goes to the caller.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            // Layout counted back from the end: -33 subtotal 1, -32..-28 charges 1-5, -27 subtotal
            // 2, -26..-22 taxes 1-5, -21 subtotal 3, -20..-16 charges 6-10, -15 subtotal 4,
            // -14..-10 taxes 6-10, -9 subtotal 5, -8..-4 charges 11-15, -3 subtotal 6, -2
            // round-off, -1 bill amount. For example, with 40 rows TotalAmt01 lands in row 7 and
            // BillAmt in row 39.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
            // Each charge and tax row takes its description in column 3 and its amount in column
            // 35, and its percentage is passed with the same row index to ReversSetChargesPerc.
            // The subtotal, round-off and bill rows get only a column 35 amount.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 32, this.ObjInvoice.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 31, this.ObjInvoice.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 30, this.ObjInvoice.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 29, this.ObjInvoice.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 28, this.ObjInvoice.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, this.ObjInvoice.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, this.ObjInvoice.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, this.ObjInvoice.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, this.ObjInvoice.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, this.ObjInvoice.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 20, this.ObjInvoice.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 19, this.ObjInvoice.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 18, this.ObjInvoice.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 17, this.ObjInvoice.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 16, this.ObjInvoice.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 14, this.ObjInvoice.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 13, this.ObjInvoice.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 12, this.ObjInvoice.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 11, this.ObjInvoice.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 10, this.ObjInvoice.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 8, this.ObjInvoice.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 7, this.ObjInvoice.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 6, this.ObjInvoice.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 5, this.ObjInvoice.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 4, this.ObjInvoice.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
            // The last row ends up holding the bill amount in column 35, and that is the row
            // AddItem and SetAddItem read back into txtTotal.
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();

        }

        /// <summary>
        /// Closes the form only after a Yes answer; on No it returns with nothing changed. On Yes
        /// both date pickers are reset to today before Close is called.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {

                DialogResult oResult = MessageBox.Show("Do You want to Close ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (oResult == DialogResult.No)
                {
                    return;
                }
                else
                {
                    dtpDate.Value = DateTime.Today;
                    dtpChallanDate.Value = DateTime.Today;
                    Close();
                }
            }
            catch (Exception Ex)
            {
                // Builds an error text from the form name, method name, exception message and
                // source, shows it and writes it to the exception log. Because the exception is
                // swallowed here, the click handler returns normally; the other methods here
                // handle errors in the same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                // Blank quantity boxes are set to "0" so the numeric conversions below do not
                // throw on empty text; the zero then leads to the confirmation prompts.
                if (txtPcsMtrs.Text.ToString() == "")
                {
                    txtPcsMtrs.Text = "0";
                }
                if (txtMtrs.Text.ToString() == "")
                {
                    txtMtrs.Text = "0";
                }

                // Only the box for the unit chosen in cmbPCSMtrs is checked: exactly "Mtrs" tests
                // the metres box, and any other text tests the pieces box.
                if (cmbPCSMtrs.Text.ToString() == "Mtrs")
                {
                    if (Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
                    {
                        DialogResult oResult = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (oResult == DialogResult.No)
                        {
                            txtMtrs.Focus();
                            return;
                        }

                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcsMtrs.Text.ToString()) <= 0)
                    {
                        DialogResult oResult = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (oResult == DialogResult.No)
                        {
                            txtPcsMtrs.Focus();
                            return;
                        }

                    }
                }

                // An empty rate stops the add and puts focus on the rate box.
                if (txtRate.Text == "")
                {
                    MessageBox.Show("Please enter Rate", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRate.Focus();
                    return;
                }

                // The zero-rate prompt appears only when the text is exactly "0"; text such as
                // "0.00" goes through without a question.
                if (txtRate.Text == "0")
                {
                    if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult oResult = MessageBox.Show("Do You want to allow Zero Rate ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (oResult == DialogResult.No)
                        {
                            txtRate.Focus();
                            return;
                        }

                    }

                }
                // In edit mode with an order quantity loaded, remaining = orderQty1 - Processqty
                // is compared with the pieces box, whatever the unit. For example, an order of 100
                // with 70 processed leaves 30, so entering 35 asks whether to exceed the order.
                if (Flag == "E")
                {
                    if (orderQty1 > 0)
                    {

                        double CurrentqtyA = double.Parse(txtPcsMtrs.Text);
                        double totalqty = 0;
                        totalqty = orderQty1 - Processqty;
                        if (totalqty < CurrentqtyA)
                        {
                            switch (MessageBox.Show("Do You Want to add Challan Qty Greater Than Order Qty ? ", "Alert", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                // On Yes the rows are added the same way as the normal path below.
                                // This path then clears the boxes and focuses the item list, but
                                // it skips Fill_ListBox and the focus setting read from the INI
                                // file.
                                case DialogResult.Yes:
                                    for (int cnt = 0; cnt < lstBaleNo.Items.Count; cnt++)
                                    {
                                        if (lstBaleNo.GetItemChecked(cnt) == false)
                                        {
                                            continue;
                                        }
                                        AddItem(0, cnt);
                                    }
                                    if (lstBaleNo.CheckedItems.Count == 0)
                                    {
                                        AddItem(0, -1);
                                    }

                                    Clear_GridTextBoxes();
                                    alstItem.Focus();
                                    // The order figures are zeroed so the next add is not checked
                                    // against this order's quantity.
                                    orderQty1 = 0;
                                    Processqty = 0;

                                    return;
                                case DialogResult.No:
                                    txtPcsMtrs.Focus();
                                    return;

                            }
                        }
                    }
                }

                // In edit mode the first checked bale goes through AddItem's overwrite branch,
                // which resets Flag to "N", so every later checked bale in this loop inserts a new
                // row. In new mode every checked bale inserts.
                for (int cnt = 0; cnt < lstBaleNo.Items.Count; cnt++)
                {
                    if (lstBaleNo.GetItemChecked(cnt) == false)
                    {
                        continue;
                    }
                    AddItem(0, cnt);

                }


                // Index -1 tells AddItem to take the bale number and metres from txtBales and
                // txtMtrs instead of from a list entry.
                if (lstBaleNo.CheckedItems.Count == 0)
                {
                    AddItem(0, -1);
                }


                // Clear_GridTextBoxes sets Flag back to "N", so the next Add inserts unless an
                // edit is started again.
                Clear_GridTextBoxes();
                Fill_ListBox();

                orderQty1 = 0;
                Processqty = 0;


                // The focus target is read from the company INI file, section "Challan", key
                // "AddItemFocus". "Item" and "BaleNo" pick those controls; any other value,
                // including the default "Group", focuses cmbGroup.
                String addItemFocus = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Challan", "AddItemFocus", "Group");
                if (addItemFocus == "Item")
                {
                    alstItem.Focus();
                }
                else if (addItemFocus == "BaleNo")
                {
                    lstBaleNo.Focus();
                }
                else
                {
                    cmbGroup.Focus();
                }


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Returns the entry area to insert mode and empties the quantity, order, received,
        /// pending, rate, bale-count and metres boxes. The unit combo is set to its entry at index
        /// 1, so it needs at least two entries; otherwise the indexer throws and the handler below
        /// runs, leaving txtMtrs and focus untouched.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                Flag = "N";
                txtPcsMtrs.Text = "";
                txtOrderqty.Text = "";
                txtrcvdqty.Text = "";
                txtpendingqty.Text = "";
                txtRate.Text = "";
                txtNoOfBale.Text = "";

                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                txtMtrs.Text = "";
                alstItem.Focus();


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same reset as Clear_GridTextBoxes, but leaves txtMtrs and the unit combo
        /// alone, sets cmbGroup to its first entry and does not move focus; cmbGroup must hold at
        /// least one item.
        /// </summary>
        public void Clear_GridText()
        {
            try
            {
                Flag = "N";
                txtPcsMtrs.Text = "";
                txtOrderqty.Text = "";
                txtrcvdqty.Text = "";
                txtpendingqty.Text = "";
                txtRate.Text = "";
                txtNoOfBale.Text = "";
                cmbGroup.Text = cmbGroup.Items[0].ToString();


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes one item row and does nothing unless SaveFlag is "New" or "Edit". inti is an
        /// index into lstBaleNo, or -1 to use the text boxes. Flag "N" inserts through SetAddItem,
        /// and Flag "E" overwrites the row being edited.
        /// </summary>
        public void AddItem(long Id, int inti)
        {
            try
            {
                if (SaveFlag == "New" || SaveFlag == "Edit")
                {

                    if (Flag == "N")
                    {
                        SetAddItem(inti);

                    }
                    else if (Flag == "E")
                    {
                        int currRowIndex = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        // The row that is overwritten is Introw. Rows past 22 are refused, and
                        // Flag is reset to "N" so the next call inserts instead.
                        currRowIndex = Introw;
                        if (currRowIndex > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            Flag = "N";
                            return;

                        }
                        // When the item has changed, the row gets a fresh serial from
                        // GetMaxNo_srno and columns 24 and 25 are zeroed. Column 30 gets the
                        // running SRFlag counter, which is then advanced, when an order is
                        // selected, and otherwise the same serial. When the item is unchanged,
                        // these columns keep their values.
                        if (OldItemId != alstItem.SelId)
                        {
                            int Slno = GetMaxNo_srno();
                            dataGridView1[6, currRowIndex].Value = Slno.ToString();
                            dataGridView1[24, currRowIndex].Value = 0;
                            dataGridView1[25, currRowIndex].Value = 0;
                            if (SelectedOrderId > 0)
                            {
                                dataGridView1[30, currRowIndex].Value = SRFlag;
                                SRFlag += 1;
                            }
                            else
                            {
                                dataGridView1[30, currRowIndex].Value = dataGridView1[6, currRowIndex].Value;
                            }
                        }


                        dataGridView1[0, currRowIndex].Value = currRowIndex;
                        dataGridView1[1, currRowIndex].Value = alstCustomer.SelId;
                        dataGridView1[2, currRowIndex].Value = alstItem.SelGroupId;
                        dataGridView1[3, currRowIndex].Value = alstItem.SelGroup;
                        dataGridView1[4, currRowIndex].Value = alstItem.SelId;
                        dataGridView1[5, currRowIndex].Value = alstItem.SelText;
                        // The bale number in column 11 is recomputed for the chosen item on every
                        // edit, not kept from the old row.
                        int NewBalenumber = GetMaxNo_GroupBy_ItemId(alstItem.SelId);
                        dataGridView1[11, currRowIndex].Value = NewBalenumber.ToString();
                        dataGridView1[12, currRowIndex].Value = UnitName;
                        dataGridView1[10, currRowIndex].Value = "I";
                        dataGridView1[23, currRowIndex].Value = txtNoOfBale.Text;

                        // With -1 the bale number and metres come from txtBales and txtMtrs.
                        // Otherwise they come from the chosen lstBaleNo entry, its Text giving the
                        // bale and Value2 the metres.
                        if (inti == -1)
                        {
                            dataGridView1[21, currRowIndex].Value = txtBales.Text;
                            dataGridView1[29, currRowIndex].Value = String.Format("{0:0.00}", txtMtrs.Text);
                        }
                        else
                        {
                            dataGridView1[21, currRowIndex].Value = ((Weldano.AmisysItem)lstBaleNo.Items[inti]).Text.ToString();
                            dataGridView1[29, currRowIndex].Value = String.Format("{0:0.00}", ((Weldano.AmisysItem)lstBaleNo.Items[inti]).Value2.ToString());
                        }
                        // Whenever any bale is checked, pieces come from Value4 of entry inti, so
                        // inti must then be a valid index; -1 here would throw and be caught
                        // below. btnAdd_Click passes -1 only when nothing is checked.
                        if (lstBaleNo.CheckedItems.Count > 0)
                        {
                            dataGridView1[28, currRowIndex].Value = ((Weldano.AmisysItem)lstBaleNo.Items[inti]).Value4.ToString();
                        }
                        else
                        {
                            dataGridView1[28, currRowIndex].Value = txtPcsMtrs.Text;
                        }


                        Double Meter = 0;
                        Double Pcs = 0;
                        Meter = Double.Parse(dataGridView1[29, currRowIndex].Value.ToString());
                        Pcs = Double.Parse(dataGridView1[28, currRowIndex].Value.ToString());

                        dataGridView1[34, currRowIndex].Value = Double.Parse(txtRate.Text);
                        Double qty = Double.Parse(dataGridView1[28, currRowIndex].Value.ToString());
                        Double rate = Double.Parse(txtRate.Text);
                        // The amount is quantity times rate, where the quantity is pieces when the
                        // unit is "Pcs" and metres otherwise; column 31 records P or M. For
                        // example, 12 pcs and 45.5 m at rate 10 give 120 with "Pcs" and 455 with
                        // "Mtrs".
                        if (cmbPCSMtrs.Text == "Pcs")
                        {
                            dataGridView1[31, currRowIndex].Value = "P";
                            qty = Double.Parse(dataGridView1[28, currRowIndex].Value.ToString());
                        }
                        else
                        {
                            dataGridView1[31, currRowIndex].Value = "M";
                            qty = Double.Parse(dataGridView1[29, currRowIndex].Value.ToString());
                        }

                        Double result = qty * rate;
                        dataGridView1[35, currRowIndex].Value = result;

                        string str;
                        // Column 36 is set to false when column 15 is empty or lacks "T"; when
                        // column 15 contains "T", column 36 keeps its current value.
                        if (dataGridView1[15, currRowIndex].Value != null && dataGridView1[15, currRowIndex].Value.ToString() != "")
                        {
                            str = "";
                            str = dataGridView1[15, currRowIndex].Value.ToString();
                            if (!str.Contains("T"))
                            {
                                dataGridView1[36, currRowIndex].Value = false;
                            }
                        }
                        else
                        {
                            dataGridView1[36, currRowIndex].Value = false;
                        }


                        // Pieces and amount are read back from the grid's last row, which sits
                        // below the item rows.
                        txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                        txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                        // Returning to "N" makes any further AddItem calls from the same bale loop
                        // insert new rows instead of overwriting this one.
                        Flag = "N";
                    }
                }



            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Inserts a new item row just after the rows marked "I" and fills it from the item list,
        /// the bale list and the entry boxes.
        /// </summary>
        public void SetAddItem(int inti)
        {
            try
            {
                int i;
                int k = 1;
                int RowCnt;
                // cnt1 is the row count before the insert; after the insert one row, index cnt1 is
                // the grid's last row, which is read back at the end.
                int cnt1=dataGridView1.Rows.Count;

                // Every row's column 10 must be non-null or ToString throws. k starts at 1 and
                // counts the rows marked "I". For example, three item rows in rows 1-3 give k = 4,
                // so the new row goes directly after them.
                for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        k++;
                    }
                }
                dataGridView1.Rows.Insert(k, 1);
                dataGridView1[0, k].Value = k;
                dataGridView1[1, k].Value = alstCustomer.SelId;
                RowCnt = Convert.ToInt32(alstItem.SelId);
                dataGridView1[2, k].Value = alstItem.SelGroupId;
                dataGridView1[3, k].Value = alstItem.SelGroup;
                dataGridView1[4, k].Value = alstItem.SelId;
                dataGridView1[5, k].Value = alstItem.SelText;
                int Slno = GetMaxNo_srno();
                dataGridView1[6, k].Value = Slno.ToString();
                dataGridView1[10, k].Value = "I";
                int NewBalenumber = GetMaxNo_GroupBy_ItemId(alstItem.SelId);
                dataGridView1[11, k].Value = NewBalenumber.ToString();
                dataGridView1[12, k].Value = UnitName;
                dataGridView1[23, k].Value = txtNoOfBale.Text;
                if (inti == -1)
                {
                    dataGridView1[21, k].Value = txtBales.Text;
                    dataGridView1[29, k].Value = String.Format("{0:0.00}", txtMtrs.Text);
                }
                else
                {
                    dataGridView1[21, k].Value = ((Weldano.AmisysItem)lstBaleNo.Items[inti]).Text.ToString();
                    dataGridView1[29, k].Value = String.Format("{0:0.00}", ((Weldano.AmisysItem)lstBaleNo.Items[inti]).Value2.ToString());
                }
                if (lstBaleNo.CheckedItems.Count > 0)
                {
                    dataGridView1[28, k].Value = ((Weldano.AmisysItem)lstBaleNo.Items[inti]).Value4.ToString();
                }
                else
                {
                    dataGridView1[28, k].Value = txtPcsMtrs.Text;
                }

                // SRFlag is a form-level counter, so consecutive inserts for a selected order get
                // consecutive column 30 values. Without an order, column 30 copies the serial
                // number.
                if (SelectedOrderId > 0)
                {
                    dataGridView1[30, k].Value = SRFlag;
                    SRFlag += 1;
                }
                else
                {
                    dataGridView1[30, k].Value = dataGridView1[6, k].Value;
                }


                // Column 32 holds metres per piece rounded to two places: 120 m over 8 pcs gives
                // 15, and 100 m over 3 pcs gives 33.33. Zero pieces does not throw, because double
                // division yields Infinity or NaN.
                Double Meter = 0;
                Double Pcs = 0;
                Pcs = Double.Parse(dataGridView1[28, k].Value.ToString());
                Meter = Double.Parse(dataGridView1[29, k].Value.ToString());
                dataGridView1[32, k].Value = Math.Round((Meter / Pcs), 2);



                dataGridView1[34, k].Value = Double.Parse(txtRate.Text);
                Double qty = 0;
                Double rate = Double.Parse(txtRate.Text);

                // The unit choice works as in AddItem: "Pcs" bills by column 28, anything else by
                // column 29, and the P or M marker goes into column 31.
                if (cmbPCSMtrs.Text == "Pcs")
                {
                    dataGridView1[31, k].Value = "P";
                    qty = Double.Parse(dataGridView1[28, k].Value.ToString());
                }
                else
                {
                    dataGridView1[31, k].Value = "M";
                    qty = Double.Parse(dataGridView1[29, k].Value.ToString());
                }

                Double result = qty * rate;
                dataGridView1[35, k].Value = result;

                // Inserted rows always start with column 36 set to false.
                dataGridView1[36, k].Value =false;
                // The current cell moves to the last row and then to the first cell of the new
                // row, so the selection ends on the row just added.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, k];

                txtP.Text = dataGridView1[28, cnt1].Value.ToString();
                txtTotal.Text = dataGridView1[35, cnt1].Value.ToString();
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }

}

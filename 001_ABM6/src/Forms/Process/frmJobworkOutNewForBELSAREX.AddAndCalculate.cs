/*
 * Handles the input side of a job-work-out form with several parallel tabs. It filters keystrokes,
 * shows or hides optional tabs from a checked list, and copies the main tab's invoice number,
 * prefix, pieces and cut length into the numbered tabs. It also computes meters as cut length ×
 * pieces and a remaining quantity against the last grid row. The Add buttons put items into each
 * tab's grid in one of two ways: as a hand-entered row, or as rows picked in a pending-material
 * dialog. Each tab has its own grid, its own blnGridChanged flag and its own
 * Fillgv_FromPendingRoll variant. All tabs share SaveFlag, lstPendingInvoiceTran and the
 * ObjInvoice ids.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Utilites;
using ABM6_Account;
using ABM6_Voucher;
using ABM6_Invoice;
using ABM6_Item;
using LorraTor;
using IxveRix;
using ABM6_Reference;
using MySql.Data.MySqlClient;
using ABM6_Reports;
using System.Reflection;
using SyncModels;
using ABM_6.Forms;

namespace ABM_6.Forms.Process
{
    public partial class frmJobworkOutNewForBELSAREX : Form
    {
        /// <summary>
        /// Accepts only the ASCII digits '0' to '9' and backspace (char 8) for the invoice number.
        /// Any other key, including '.', '-' and non-ASCII digits, is swallowed by setting Handled
        /// to true.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {

            if ((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == 8))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Runs the tab sync again when focus leaves the list, so the visible tabs match the final
        /// checked state and not only the state seen at the last selection change.
        /// </summary>
        private void checkedListBox1_Leave(object sender, EventArgs e)
        {
            checkedListBox1_SelectedIndexChanged(sender, e);

        }
        /// <summary>
        /// Rebuilds the optional tabs from scratch. All five are removed, then one is appended for
        /// each checked entry in the list's own order, so tab order follows list order rather than
        /// the order the boxes were ticked. Matching is on exact item text. Example: with
        /// "HandWork" listed above "Manual" and both checked, tabPage2 and then tabPage4 are
        /// appended after the pages that are never removed.
        /// </summary>
        private void checkedListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Removing all five first keeps a page from being added twice when this handler runs
            // again with the same items checked.
            Tabcontrol1.TabPages.Remove(tabPage2);
            Tabcontrol1.TabPages.Remove(tabPage3);
            Tabcontrol1.TabPages.Remove(tabPage4);
            Tabcontrol1.TabPages.Remove(tabPage5);
            Tabcontrol1.TabPages.Remove(tabPage11);
            // An entry whose text matches none of the five strings adds no tab.
            for (int i = 0; i < checkedListBox1.CheckedItems.Count; i++)
            {
                if (checkedListBox1.CheckedItems[i].ToString() == "HandWork")
                    Tabcontrol1.TabPages.Add(tabPage2);
                else if (checkedListBox1.CheckedItems[i].ToString() == "Emberoidery")
                    Tabcontrol1.TabPages.Add(tabPage3);
                else if (checkedListBox1.CheckedItems[i].ToString() == "Manual")
                    Tabcontrol1.TabPages.Add(tabPage4);
                else if (checkedListBox1.CheckedItems[i].ToString() == "Duptta")
                    Tabcontrol1.TabPages.Add(tabPage5);
                else if (checkedListBox1.CheckedItems[i].ToString() == "Others")
                    Tabcontrol1.TabPages.Add(tabPage11);
            }
        }
        /// <summary>
        /// Keystroke filtering for the pieces and cut boxes goes to KeyPressValidation, which
        /// receives the box by reference along with the event args.
        /// </summary>
        private void txtrequiredPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtrequiredPcs, e);
        }

        private void txtCutM_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtCutM, e);
        }

        /// <summary>
        /// Recomputes the main tab's meters before copying the pieces value. Each assignment to a
        /// numbered copy raises that copy's TextChanged event, so the handlers below recompute tabs
        /// 1, 2 and 4 through Calculate1, Calculate2 and Calculate4.
        /// </summary>
        private void txtrequiredPcs_TextChanged(object sender, EventArgs e)
        {
            Calculate();
            txtrequiredPcs1.Text = txtrequiredPcs.Text;
            txtrequiredPcs2.Text = txtrequiredPcs.Text;
            txtrequiredPcs4.Text = txtrequiredPcs.Text;
            txtrequiredPcs5.Text = txtrequiredPcs.Text;
            txtrequiredPcs6.Text = txtrequiredPcs.Text;

        }

        /// <summary>
        /// Same pattern for the cut length, copied into tabs 1, 2 and 4, whose handlers recompute
        /// their meters.
        /// </summary>
        private void txtCutM_TextChanged(object sender, EventArgs e)
        {
            Calculate();
            txtCutM1.Text = txtCutM.Text;
            txtCutM2.Text = txtCutM.Text;
            txtCutM4.Text = txtCutM.Text;
           

        }
        public void Calculate()
        {
            double cut = 0, pcs = 0, total = 0;
            if (txtCutM.Text != "")
            {
                cut = Convert.ToDouble(txtCutM.Text.ToString());
            }
            if (txtrequiredPcs.Text != "")
            {
                pcs = Convert.ToDouble(txtrequiredPcs.Text.ToString());
            }
            total = cut * pcs;
            // Writing txtMtrsM raises its TextChanged event, which refreshes the remaining
            // quantity in txtOPQty from the new meters.
            txtMtrsM.Text = total.ToString();
        }
        /// <summary>
        /// Same product for tab 1. It reads txtCutM1 and txtrequiredPcs1 and writes txtMtrsM1, with
        /// empty boxes counting as 0.
        /// </summary>
        public void Calculate1()
        {
            double cut = 0, pcs = 0, total = 0;
            if (txtCutM1.Text != "")
            {
                cut = Convert.ToDouble(txtCutM1.Text.ToString());
            }
            if (txtrequiredPcs1.Text != "")
            {
                pcs = Convert.ToDouble(txtrequiredPcs1.Text.ToString());
            }
            total = cut * pcs;
            txtMtrsM1.Text = total.ToString();
        }
        /// <summary>
        /// Same product for tab 2: txtCutM2 × txtrequiredPcs2 into txtMtrsM2.
        /// </summary>
        public void Calculate2()
        {
            double cut = 0, pcs = 0, total = 0;
            if (txtCutM2.Text != "")
            {
                cut = Convert.ToDouble(txtCutM2.Text.ToString());
            }
            if (txtrequiredPcs2.Text != "")
            {
                pcs = Convert.ToDouble(txtrequiredPcs2.Text.ToString());
            }
            total = cut * pcs;
            txtMtrsM2.Text = total.ToString();
        }
        /// <summary>
        /// Same product for tab 4: txtCutM4 × txtrequiredPcs4 into txtMtrsM4.
        /// </summary>
        public void Calculate4()
        {

            double cut = 0, pcs = 0, total = 0;
            if (txtCutM4.Text != "")
            {
                cut = Convert.ToDouble(txtCutM4.Text.ToString());
            }
            if (txtrequiredPcs4.Text != "")
            {
                pcs = Convert.ToDouble(txtrequiredPcs4.Text.ToString());
            }
            total = cut * pcs;
            txtMtrsM4.Text = total.ToString();
        }


        /// <summary>
        /// Remaining quantity is the value in column 17 of the grid's last row minus the meters
        /// just computed. A null or empty cell counts as 0, so the result can be negative. Example:
        /// column 17 holding "25" with meters 10 gives "15"; an empty cell with meters 10 gives
        /// "-10". The index Rows.Count - 1 requires at least one row.
        /// </summary>
        private void txtMtrsM_TextChanged(object sender, EventArgs e)
        {
            double TranasferQty = 0, MtrsM = 0;
            if ((dataGridView1[17, dataGridView1.Rows.Count - 1].Value != null) && (dataGridView1[17, dataGridView1.Rows.Count - 1].Value.ToString() != ""))
            {
                TranasferQty = Convert.ToDouble(dataGridView1[17, dataGridView1.Rows.Count - 1].Value.ToString());
            }

            if (txtMtrsM.Text != "")
            {
                MtrsM = Convert.ToDouble(txtMtrsM.Text.ToString());
            }

            txtOPQty.Text = (TranasferQty - MtrsM).ToString();

        }

        /// <summary>
        /// The grid reuses its editing control from one cell to the next, so the handler is
        /// detached before it is attached again. Without the removal, each edit would stack another
        /// copy of CheckKeyDigit. Column 22, which btnAdd_Click fills with the remark text, is left
        /// unfiltered so free text can be typed there.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= new KeyPressEventHandler(CheckKeyDigit);
            if (dataGridView1.CurrentCell.ColumnIndex != 22)
                e.Control.KeyPress += new KeyPressEventHandler(CheckKeyDigit);
        }
        /// <summary>
        /// dataGridView2 applies the same filter with the same column-22 exemption.
        /// </summary>
        private void dataGridView2_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= new KeyPressEventHandler(CheckKeyDigit);
            if (dataGridView2.CurrentCell.ColumnIndex != 22)
                e.Control.KeyPress += new KeyPressEventHandler(CheckKeyDigit);
        }
        /// <summary>
        /// Same filter and exemption for dataGridView3.
        /// </summary>
        private void dataGridView3_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= new KeyPressEventHandler(CheckKeyDigit);
            if (dataGridView3.CurrentCell.ColumnIndex != 22)
                e.Control.KeyPress += new KeyPressEventHandler(CheckKeyDigit);
        }
        /// <summary>
        /// Same filter and exemption for dataGridView4.
        /// </summary>
        private void dataGridView4_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= new KeyPressEventHandler(CheckKeyDigit);
            if (dataGridView4.CurrentCell.ColumnIndex != 22)
                e.Control.KeyPress += new KeyPressEventHandler(CheckKeyDigit);
        }
        /// <summary>
        /// Same filter and exemption for dataGridView5.
        /// </summary>
        private void dataGridView5_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= new KeyPressEventHandler(CheckKeyDigit);
            if (dataGridView5.CurrentCell.ColumnIndex != 22)
                e.Control.KeyPress += new KeyPressEventHandler(CheckKeyDigit);
        }

        /// <summary>
        /// Same filter and exemption for dataGridView6.
        /// </summary>
        private void dataGridView6_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= new KeyPressEventHandler(CheckKeyDigit);
            if (dataGridView6.CurrentCell.ColumnIndex != 22)
                e.Control.KeyPress += new KeyPressEventHandler(CheckKeyDigit);
        }
        /// <summary>
        /// Lets through any character char.IsDigit accepts, plus backspace (8) and '.' (46); every
        /// other key is swallowed. Unlike txtInvNo_KeyPress, this allows a decimal point, and
        /// nothing stops a second '.' from being typed. char.IsDigit also accepts decimal digits
        /// outside ASCII.
        /// </summary>
        public void CheckKeyDigit(object sender, KeyPressEventArgs e)
        {


            if (char.IsDigit(e.KeyChar) || Convert.ToInt32(e.KeyChar) == 8 || Convert.ToInt32(e.KeyChar) == 46)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }


        /// <summary>
        /// A change to tab 1's pieces recomputes tab 1's meters. It fires both when typed and when
        /// copied from txtrequiredPcs.
        /// </summary>
        private void txtrequiredPcs1_TextChanged(object sender, EventArgs e)
        {
            Calculate1();
        }

        /// <summary>
        /// Same remaining-quantity rule as txtMtrsM_TextChanged. Tab 1 pairs with dataGridView2: it
        /// reads column 17 of that grid's last row and writes txtOPQty1.
        /// </summary>
        private void txtMtrsM1_TextChanged(object sender, EventArgs e)
        {
            double TranasferQty = 0, MtrsM = 0;
            if ((dataGridView2[17, dataGridView2.Rows.Count - 1].Value != null) && (dataGridView2[17, dataGridView2.Rows.Count - 1].Value.ToString() != ""))
            {
                TranasferQty = Convert.ToDouble(dataGridView2[17, dataGridView2.Rows.Count - 1].Value.ToString());
            }

            if (txtMtrsM1.Text != "")
            {
                MtrsM = Convert.ToDouble(txtMtrsM1.Text.ToString());
            }

            txtOPQty1.Text = (TranasferQty - MtrsM).ToString();
        }

        /// <summary>
        /// A change to tab 1's cut length also recomputes tab 1's meters.
        /// </summary>
        private void txtCutM1_TextChanged(object sender, EventArgs e)
        {
            Calculate1();
        }

        /// <summary>
        /// Copies the invoice number into all five numbered copies on every change. A value typed
        /// straight into a copy lasts only until the main box changes again.
        /// </summary>
        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {
            txtInvoiceNo1.Text = txtInvoiceNo.Text.ToString();
            txtInvoiceNo2.Text = txtInvoiceNo.Text.ToString();
            txtInvoiceNo4.Text = txtInvoiceNo.Text.ToString();
            txtInvoiceNo5.Text = txtInvoiceNo.Text.ToString();
            txtInvoiceNo6.Text = txtInvoiceNo.Text.ToString();

        }

        /// <summary>
        /// Same copying for the prefix, into the same five tabs.
        /// </summary>
        private void txtPrefix_TextChanged(object sender, EventArgs e)
        {
            txtPrefix1.Text = txtPrefix.Text.ToString();
            txtPrefix2.Text = txtPrefix.Text.ToString();
            txtPrefix4.Text = txtPrefix.Text.ToString();
            txtPrefix5.Text = txtPrefix.Text.ToString();
            txtPrefix6.Text = txtPrefix.Text.ToString();

        }

        /// <summary>
        /// Tab 2's cut length feeds Calculate2.
        /// </summary>
        private void txtCutM2_TextChanged(object sender, EventArgs e)
        {
            Calculate2();
        }

        /// <summary>
        /// Tab 2 pairs with dataGridView3: remaining quantity is column 17 of its last row minus
        /// txtMtrsM2, written to txtOPQty2.
        /// </summary>
        private void txtMtrsM2_TextChanged(object sender, EventArgs e)
        {
            double TranasferQty = 0, MtrsM = 0;
            if ((dataGridView3[17, dataGridView3.Rows.Count - 1].Value != null) && (dataGridView3[17, dataGridView3.Rows.Count - 1].Value.ToString() != ""))
            {
                TranasferQty = Convert.ToDouble(dataGridView3[17, dataGridView3.Rows.Count - 1].Value.ToString());
            }

            if (txtMtrsM2.Text != "")
            {
                MtrsM = Convert.ToDouble(txtMtrsM2.Text.ToString());
            }

            txtOPQty2.Text = (TranasferQty - MtrsM).ToString();
        }

        /// <summary>
        /// Tab 2's pieces also feed Calculate2.
        /// </summary>
        private void txtrequiredPcs2_TextChanged(object sender, EventArgs e)
        {
            Calculate2();
        }
        /// <summary>
        /// Sets up the worker list control at 150 to the right and 90 below gbContainer's top-left
        /// corner, sized 420 × 350. It is pointed at Program.MyCmp2, with a fixed section name and
        /// the group number from Program.oGlobal.WrpGrp1Acc. Example: gbContainer at (12, 40)
        /// places it at (162, 130). Only properties are set here.
        /// </summary>
        private void alstWorker1_ShowList()
        {
            alstWorker1.X_Axis = gbContainer.Location.X + 150;
            alstWorker1.Y_Axis = gbContainer.Location.Y + 90;
            alstWorker1.objCmp = Program.MyCmp2;

            alstWorker1.W_Width = 420;
            alstWorker1.H_Height = 350;
            alstWorker1.strSectionName = "UserAccountList12";
            alstWorker1.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString();
        }
        /// <summary>
        /// Same settings for alstWorker2. Position depends only on gbContainer, so every worker
        /// list lands at the same spot.
        /// </summary>
        private void alstWorker2_ShowList()
        {
            alstWorker2.X_Axis = gbContainer.Location.X + 150;
            alstWorker2.Y_Axis = gbContainer.Location.Y + 90;
            alstWorker2.objCmp = Program.MyCmp2;

            alstWorker2.W_Width = 420;
            alstWorker2.H_Height = 350;
            alstWorker2.strSectionName = "UserAccountList12";
            alstWorker2.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString();
        }
        /// <summary>
        /// Same settings for alstWorker4.
        /// </summary>
        private void alstWorker4_ShowList()
        {
            alstWorker4.X_Axis = gbContainer.Location.X + 150;
            alstWorker4.Y_Axis = gbContainer.Location.Y + 90;
            alstWorker4.objCmp = Program.MyCmp2;

            alstWorker4.W_Width = 420;
            alstWorker4.H_Height = 350;
            alstWorker4.strSectionName = "UserAccountList12";
            alstWorker4.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString();
        }
        /// <summary>
        /// Same settings for alstWorker5.
        /// </summary>
        private void alstWorker5_ShowList()
        {
            alstWorker5.X_Axis = gbContainer.Location.X + 150;
            alstWorker5.Y_Axis = gbContainer.Location.Y + 90;
            alstWorker5.objCmp = Program.MyCmp2;

            alstWorker5.W_Width = 420;
            alstWorker5.H_Height = 350;
            alstWorker5.strSectionName = "UserAccountList12";
            alstWorker5.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString();
        }
        /// <summary>
        /// Same settings for alstWorker6.
        /// </summary>
        private void alstWorker6_ShowList()
        {
            alstWorker6.X_Axis = gbContainer.Location.X + 150;
            alstWorker6.Y_Axis = gbContainer.Location.Y + 90;
            alstWorker6.objCmp = Program.MyCmp2;

            alstWorker6.W_Width = 420;
            alstWorker6.H_Height = 350;
            alstWorker6.strSectionName = "UserAccountList12";
            alstWorker6.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString();
        }

        /// <summary>
        /// Tab 4's pieces feed Calculate4.
        /// </summary>
        private void txtrequiredPcs4_TextChanged(object sender, EventArgs e)
        {
            Calculate4();
        }

        /// <summary>
        /// Tab 4's cut length feeds Calculate4.
        /// </summary>
        private void txtCutM4_TextChanged(object sender, EventArgs e)
        {
            Calculate4();
        }

        /// <summary>
        /// Tab 4 pairs with dataGridView4: column 17 of its last row minus txtMtrsM4, written to
        /// txtOPQty4.
        /// </summary>
        private void txtMtrsM4_TextChanged(object sender, EventArgs e)
        {
            double TranasferQty = 0, MtrsM = 0;
            if ((dataGridView4[17, dataGridView4.Rows.Count - 1].Value != null) && (dataGridView4[17, dataGridView4.Rows.Count - 1].Value.ToString() != ""))
            {
                TranasferQty = Convert.ToDouble(dataGridView4[17, dataGridView4.Rows.Count - 1].Value.ToString());
            }

            if (txtMtrsM4.Text != "")
            {
                MtrsM = Convert.ToDouble(txtMtrsM4.Text.ToString());
            }

            txtOPQty4.Text = (TranasferQty - MtrsM).ToString();
        }

        /// <summary>
        /// Adds the item picked in alstGrpItem to dataGridView1. If the item is
        /// Program.oGlobal.DefaultNewItem, one row is built by hand from the pieces and remark
        /// boxes. Otherwise the pending-material dialog chooses the rows. Both paths finish by
        /// clearing the selection and inputs, and any exception is shown and written to the log.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Validation failures return early without clearing anything, so the user's
                // entries stay for correction.
                if (alstGrpItem.SelText.ToString() == "")
                {
                    MessageBox.Show("Select First Item");
                    alstGrpItem.Focus();
                    return;
                }
                if (alstGrpItem.SelId == Program.oGlobal.DefaultNewItem)
                {
                    // The check is a plain string comparison against "" and "0".
                    if (txttPc.Text == "" || txttPc.Text == "0")
                    {
                        MessageBox.Show("Add PCS ");
                        txttPc.Focus();
                        return;
                    }
                    // blnGridChanged is false while the row is built and is set back to true at
                    // the end of the try block. An exception skips that reset.
                    blnGridChanged = false;
                    int tRowNo = 0;
                    // Counts rows marked "I" in column 10 and "0" in column 1, scanning every row
                    // except the last, and uses the count as the insert index. Every scanned row
                    // needs non-null values in both columns, or ToString throws. Example: with 5
                    // rows where rows 0 and 1 match, tRowNo is 2, so the new row goes in at index
                    // 2 with serial 3.
                    for (int r1 = 0; r1 < dataGridView1.Rows.Count - 1; r1++)
                    {
                        if (dataGridView1[10, r1].Value.ToString() == "I" && dataGridView1[1, r1].Value.ToString() == "0")
                            tRowNo = tRowNo + 1;
                    }
                    // With no matching rows, the new row goes in just before the last row.
                    // Example: 4 rows put it at index 3.
                    if (tRowNo == 0)
                        tRowNo = dataGridView1.Rows.Count - 1;
                    dataGridView1.Rows.Insert(tRowNo, 1);
                    // Column 0 holds a 1-based serial. Rows below the insert point are not
                    // renumbered here.
                    dataGridView1[0, tRowNo].Value = tRowNo + 1;
                    // Columns 1 ("0") and 10 ("I") make this row match the scan above, so the next
                    // manual Add counts it and places its row after it.
                    dataGridView1[1, tRowNo].Value = "0";
                    dataGridView1[4, tRowNo].Value = "";
                    dataGridView1[5, tRowNo].Value = "";
                    dataGridView1[6, tRowNo].Value = alstGrpItem.SelId;
                    dataGridView1[7, tRowNo].Value = alstGrpItem.SelText;
                    dataGridView1[8, tRowNo].Value = "";
                    dataGridView1[9, tRowNo].Value = "";
                    dataGridView1[10, tRowNo].Value = "I";
                    dataGridView1[11, tRowNo].Value = "";
                    dataGridView1[12, tRowNo].Value = "";
                    dataGridView1[13, tRowNo].Value = "";
                    dataGridView1[16, tRowNo].Value = "0";
                    dataGridView1[17, tRowNo].Value = "0";
                    dataGridView1[19, tRowNo].Value = "0";
                    // The pieces text goes into both column 15 and column 20 exactly as typed.
                    dataGridView1[15, tRowNo].Value = txttPc.Text.ToString();
                    dataGridView1[20, tRowNo].Value = txttPc.Text.ToString();
                    dataGridView1[18, tRowNo].Value = "1";
                    dataGridView1[23, tRowNo].Value = "1";
                    dataGridView1[21, tRowNo].Value = "0";
                    dataGridView1[22, tRowNo].Value = txtTremarks.Text.ToString();
                    // Grig_Calculat runs only after every cell is filled, and takes the grid by
                    // reference.
                    Grig_Calculat(ref dataGridView1);
                    // Moving the current cell selects and scrolls to the new row.
                    dataGridView1.CurrentCell = dataGridView1[0, tRowNo];
                } //end I
                else // else I
                {
                    // Any other item goes through the modal pending-material dialog, which is
                    // given the item id and name.
                    frmPendinMaterialBELSAREX objForm = new frmPendinMaterialBELSAREX();
                    objForm.ItemId = alstGrpItem.SelId;
                    if (SaveFlag == "Edit")
                    {
                        // In Edit mode, GvId is the six Id__IM_Id values of ObjInvoice,
                        // ObjInvoice1, ObjInvoice2, ObjInvoice3, ObjInvoice5 and ObjInvoice6
                        // joined by commas. In other modes GvId keeps the dialog's own value.
                        objForm.GvId = ObjInvoice.Id__IM_Id + "," + ObjInvoice1.Id__IM_Id + "," + ObjInvoice2.Id__IM_Id + "," + ObjInvoice3.Id__IM_Id + "," + ObjInvoice5.Id__IM_Id + "," + ObjInvoice6.Id__IM_Id;
                    }
                    objForm.InvoiceFlag = "I";
                    objForm.ItemName = alstGrpItem.SelText;
                    objForm.SaveFlag = SaveFlag;
                    // Set_Existing_Value runs before TemplstPendingInvoiceTran is handed to the
                    // dialog.
                    Set_Existing_Value();
                    objForm.tempObjlstInvoiceTran = TemplstPendingInvoiceTran;
                    objForm.ShowDialog();
                    // The result is used only when CancelFlag is exactly "N". Any other value
                    // leaves the grid and lstPendingInvoiceTran untouched. The returned list
                    // replaces lstPendingInvoiceTran as a whole before it fills dataGridView1.
                    if (objForm.CancelFlag == "N")
                    {
                        lstPendingInvoiceTran = objForm.ObjlstInvoiceTran;
                        Fillgv_FromPendingRoll(lstPendingInvoiceTran);
                    }
                }
                // The reset runs after both paths, including a cancelled dialog.
                alstGrpItem.SelText = "";
                alstGrpItem.SelId = 0;
                txttPc.Text = "0";
                txtTremarks.Text = "";
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                // The message holds the form name, the method name, the exception message and its
                // source. The same text is shown and then logged.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Tab 1 version of btnAdd_Click. It takes alstGrpItem1, txttPc1 and txtTremarks1, but
        /// writes to dataGridView2, toggles blnGridChanged2 and fills through
        /// Fillgv_FromPendingRoll2. GvId still joins the same six invoice ids.
        /// </summary>
        private void btnAdd1_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstGrpItem1.SelText.ToString() == "")
                {
                    MessageBox.Show("Select First Item");
                    alstGrpItem1.Focus();
                    return;
                }
                if (alstGrpItem1.SelId == Program.oGlobal.DefaultNewItem)
                {
                    if (txttPc1.Text == "" || txttPc1.Text == "0")
                    {
                        MessageBox.Show("Add PCS ");
                        txttPc1.Focus();
                        return;
                    }
                    blnGridChanged2 = false;
                    int tRowNo = 0;
                    for (int r1 = 0; r1 < dataGridView2.Rows.Count - 1; r1++)
                    {
                        // Same "I"/"0" scan, on dataGridView2.
                        if (dataGridView2[10, r1].Value.ToString() == "I" && dataGridView2[1, r1].Value.ToString() == "0")
                            tRowNo = tRowNo + 1;
                    }
                    if (tRowNo == 0)
                        tRowNo = dataGridView2.Rows.Count - 1;
                    dataGridView2.Rows.Insert(tRowNo, 1);
                    dataGridView2[0, tRowNo].Value = tRowNo + 1;
                    dataGridView2[1, tRowNo].Value = "0";
                    dataGridView2[4, tRowNo].Value = "";
                    dataGridView2[5, tRowNo].Value = "";
                    dataGridView2[6, tRowNo].Value = alstGrpItem1.SelId;
                    dataGridView2[7, tRowNo].Value = alstGrpItem1.SelText;
                    dataGridView2[8, tRowNo].Value = "";
                    dataGridView2[9, tRowNo].Value = "";
                    dataGridView2[10, tRowNo].Value = "I";
                    dataGridView2[11, tRowNo].Value = "";
                    dataGridView2[12, tRowNo].Value = "";
                    dataGridView2[13, tRowNo].Value = "";
                    dataGridView2[16, tRowNo].Value = "0";
                    dataGridView2[17, tRowNo].Value = "0";
                    dataGridView2[19, tRowNo].Value = "0";
                    dataGridView2[15, tRowNo].Value = txttPc1.Text.ToString();
                    dataGridView2[20, tRowNo].Value = txttPc1.Text.ToString();
                    dataGridView2[18, tRowNo].Value = "1";
                    dataGridView2[23, tRowNo].Value = "1";
                    dataGridView2[21, tRowNo].Value = "0";
                    dataGridView2[22, tRowNo].Value = txtTremarks1.Text.ToString();
                    Grig_Calculat(ref dataGridView2);
                    dataGridView2.CurrentCell = dataGridView2[0, tRowNo];
                } //end I
                else // else I
                {
                    frmPendinMaterialBELSAREX objForm = new frmPendinMaterialBELSAREX();
                    objForm.ItemId = alstGrpItem1.SelId;
                    if (SaveFlag == "Edit")
                    {
                        objForm.GvId = ObjInvoice.Id__IM_Id + "," + ObjInvoice1.Id__IM_Id + "," + ObjInvoice2.Id__IM_Id + "," + ObjInvoice3.Id__IM_Id + "," + ObjInvoice5.Id__IM_Id + "," + ObjInvoice6.Id__IM_Id;
                    }
                    objForm.InvoiceFlag = "I";
                    objForm.ItemName = alstGrpItem1.SelText;
                    objForm.SaveFlag = SaveFlag;
                    Set_Existing_Value();
                    objForm.tempObjlstInvoiceTran = TemplstPendingInvoiceTran;
                    objForm.ShowDialog();
                    if (objForm.CancelFlag == "N")
                    {
                        lstPendingInvoiceTran = objForm.ObjlstInvoiceTran;
                        // Dialog rows for tab 1 go to dataGridView2.
                        Fillgv_FromPendingRoll2(lstPendingInvoiceTran);
                    }
                }
                alstGrpItem1.SelText = "";
                alstGrpItem1.SelId = 0;
                txttPc1.Text = "0";
                txtTremarks1.Text = "";
                blnGridChanged2 = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Tab 2 version. It takes alstGrpItem2, txttPc2 and txtTremarks2, and writes to
        /// dataGridView3 with blnGridChanged3 and Fillgv_FromPendingRoll3.
        /// </summary>
        private void BtnAdd2_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstGrpItem2.SelText.ToString() == "")
                {
                    MessageBox.Show("Select First Item");
                    alstGrpItem2.Focus();
                    return;
                }
                if (alstGrpItem2.SelId == Program.oGlobal.DefaultNewItem)
                {
                    if (txttPc2.Text == "" || txttPc2.Text == "0")
                    {
                        MessageBox.Show("Add PCS ");
                        txttPc2.Focus();
                        return;
                    }
                    blnGridChanged3 = false;
                    int tRowNo = 0;
                    for (int r1 = 0; r1 < dataGridView3.Rows.Count - 1; r1++)
                    {
                        // Same scan on dataGridView3. Its rows need non-null values in columns 10
                        // and 1.
                        if (dataGridView3[10, r1].Value.ToString() == "I" && dataGridView3[1, r1].Value.ToString() == "0")
                            tRowNo = tRowNo + 1;
                    }
                    if (tRowNo == 0)
                        tRowNo = dataGridView3.Rows.Count - 1;
                    dataGridView3.Rows.Insert(tRowNo, 1);
                    dataGridView3[0, tRowNo].Value = tRowNo + 1;
                    dataGridView3[1, tRowNo].Value = "0";
                    dataGridView3[4, tRowNo].Value = "";
                    dataGridView3[5, tRowNo].Value = "";
                    dataGridView3[6, tRowNo].Value = alstGrpItem2.SelId;
                    dataGridView3[7, tRowNo].Value = alstGrpItem2.SelText;
                    dataGridView3[8, tRowNo].Value = "";
                    dataGridView3[9, tRowNo].Value = "";
                    dataGridView3[10, tRowNo].Value = "I";
                    dataGridView3[11, tRowNo].Value = "";
                    dataGridView3[12, tRowNo].Value = "";
                    dataGridView3[13, tRowNo].Value = "";
                    dataGridView3[16, tRowNo].Value = "0";
                    dataGridView3[17, tRowNo].Value = "0";
                    dataGridView3[19, tRowNo].Value = "0";
                    dataGridView3[15, tRowNo].Value = txttPc2.Text.ToString();
                    dataGridView3[20, tRowNo].Value = txttPc2.Text.ToString();
                    dataGridView3[18, tRowNo].Value = "1";
                    dataGridView3[23, tRowNo].Value = "1";
                    dataGridView3[21, tRowNo].Value = "0";
                    dataGridView3[22, tRowNo].Value = txtTremarks2.Text.ToString();
                    Grig_Calculat(ref dataGridView3);
                    dataGridView3.CurrentCell = dataGridView3[0, tRowNo];
                } //end I
                else // else I
                {
                    frmPendinMaterialBELSAREX objForm = new frmPendinMaterialBELSAREX();
                    objForm.ItemId = alstGrpItem2.SelId;
                    if (SaveFlag == "Edit")
                    {
                        objForm.GvId = ObjInvoice.Id__IM_Id + "," + ObjInvoice1.Id__IM_Id + "," + ObjInvoice2.Id__IM_Id + "," + ObjInvoice3.Id__IM_Id + "," + ObjInvoice5.Id__IM_Id + "," + ObjInvoice6.Id__IM_Id;
                    }
                    objForm.InvoiceFlag = "I";
                    objForm.ItemName = alstGrpItem2.SelText;
                    objForm.SaveFlag = SaveFlag;
                    Set_Existing_Value();
                    objForm.tempObjlstInvoiceTran = TemplstPendingInvoiceTran;
                    objForm.ShowDialog();
                    if (objForm.CancelFlag == "N")
                    {
                        lstPendingInvoiceTran = objForm.ObjlstInvoiceTran;
                        // Dialog rows for tab 2 go to dataGridView3.
                        Fillgv_FromPendingRoll3(lstPendingInvoiceTran);
                    }
                }
                alstGrpItem2.SelText = "";
                alstGrpItem2.SelId = 0;
                txttPc2.Text = "0";
                txtTremarks2.Text = "";
                blnGridChanged3 = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Tab 4 version. Its inputs, grid, flag and fill method all carry the suffix 4:
        /// dataGridView4, blnGridChanged4 and Fillgv_FromPendingRoll4.
        /// </summary>
        private void btnAdd4_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstGrpItem4.SelText.ToString() == "")
                {
                    MessageBox.Show("Select First Item");
                    alstGrpItem4.Focus();
                    return;
                }
                if (alstGrpItem4.SelId == Program.oGlobal.DefaultNewItem) 
                {
                    if (txttPc4.Text == "" || txttPc4.Text == "0")
                    {
                        MessageBox.Show("Add PCS ");
                        txttPc4.Focus();
                        return;
                    }
                    blnGridChanged4 = false;
                    int tRowNo = 0;
                    for (int r1 = 0; r1 < dataGridView4.Rows.Count - 1; r1++)
                    {
                        // Same scan on dataGridView4.
                        if (dataGridView4[10, r1].Value.ToString() == "I" && dataGridView4[1, r1].Value.ToString() == "0")
                            tRowNo = tRowNo + 1;
                    }
                    if (tRowNo == 0)
                        tRowNo = dataGridView4.Rows.Count - 1;
                    dataGridView4.Rows.Insert(tRowNo, 1);
                    dataGridView4[0, tRowNo].Value = tRowNo + 1;
                    dataGridView4[1, tRowNo].Value = "0";
                    dataGridView4[4, tRowNo].Value = "";
                    dataGridView4[5, tRowNo].Value = "";
                    dataGridView4[6, tRowNo].Value = alstGrpItem4.SelId;
                    dataGridView4[7, tRowNo].Value = alstGrpItem4.SelText;
                    dataGridView4[8, tRowNo].Value = "";
                    dataGridView4[9, tRowNo].Value = "";
                    dataGridView4[10, tRowNo].Value = "I";
                    dataGridView4[11, tRowNo].Value = "";
                    dataGridView4[12, tRowNo].Value = "";
                    dataGridView4[13, tRowNo].Value = "";
                    dataGridView4[16, tRowNo].Value = "0";
                    dataGridView4[17, tRowNo].Value = "0";
                    dataGridView4[19, tRowNo].Value = "0";
                    dataGridView4[15, tRowNo].Value = txttPc4.Text.ToString();
                    dataGridView4[20, tRowNo].Value = txttPc4.Text.ToString();
                    dataGridView4[18, tRowNo].Value = "1";
                    dataGridView4[23, tRowNo].Value = "1";
                    dataGridView4[21, tRowNo].Value = "0";
                    dataGridView4[22, tRowNo].Value = txtTremarks4.Text.ToString();
                    Grig_Calculat(ref dataGridView4);
                    dataGridView4.CurrentCell = dataGridView4[0, tRowNo];
                } //end I
                else // else I
                {
                    frmPendinMaterialBELSAREX objForm = new frmPendinMaterialBELSAREX();
                    objForm.ItemId = alstGrpItem4.SelId;
                    if (SaveFlag == "Edit")
                    {
                        objForm.GvId = ObjInvoice.Id__IM_Id + "," + ObjInvoice1.Id__IM_Id + "," + ObjInvoice2.Id__IM_Id + "," + ObjInvoice3.Id__IM_Id + "," + ObjInvoice5.Id__IM_Id + "," + ObjInvoice6.Id__IM_Id;
                    }
                    objForm.InvoiceFlag = "I";
                    objForm.ItemName = alstGrpItem4.SelText;
                    objForm.SaveFlag = SaveFlag;
                    Set_Existing_Value();
                    objForm.tempObjlstInvoiceTran = TemplstPendingInvoiceTran;
                    objForm.ShowDialog();
                    if (objForm.CancelFlag == "N")
                    {
                        lstPendingInvoiceTran = objForm.ObjlstInvoiceTran;
                        // Dialog rows for tab 4 fill dataGridView4 through
                        // Fillgv_FromPendingRoll4.
                        Fillgv_FromPendingRoll4(lstPendingInvoiceTran);
                    }
                }
                alstGrpItem4.SelText = "";
                alstGrpItem4.SelId = 0;
                txttPc4.Text = "0";
                txtTremarks4.Text = "";
                blnGridChanged4 = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

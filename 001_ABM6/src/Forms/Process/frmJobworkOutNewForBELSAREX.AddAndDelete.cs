/*
 * Holds the add and delete logic for a job-work-out entry form with several item grids, plus a
 * colour grid dg1 and a manual-material grid dg2. For grids 5 and 6, a chosen item is either
 * written straight in as a new row (when it is the default new item) or taken through the modal
 * frmPendinMaterialBELSAREX dialog, whose result refills the grid. Deleting a row from a grid
 * first asks for confirmation, then recalculates through Grig_Calculat, but only while that grid's
 * blnGridChanged flag is true. The add methods clear the flag while they fill a row and set it
 * back at the end. In dg1 and dg2 the last row holds the running totals: every add and delete
 * rebuilds it by scanning the rows above. The file also positions the item pickers, filters
 * keystrokes in numeric boxes and opens the job-out report.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using IxveRix;
using ABM6_Complaint;
using ABM6_Invoice;
using ABM6_Item;
using Excel4 = Microsoft.Office.Interop.Excel;
using ABM6_Account;
using ABM6_Reference;
using System.Drawing.Printing;


using LorraTor;

namespace ABM_6.Forms.Process
{
    public partial class frmJobworkOutNewForBELSAREX : System.Windows.Forms.Form
    {
        /// <summary>
        /// Adds the picked item to dataGridView5. It writes the row directly for the default new
        /// item, or lets the pending-material dialog choose the rows for any other item. After
        /// either path, the picker, pieces and remarks inputs are reset so the next add starts
        /// empty.
        /// </summary>
        private void btnAdd5_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only the picker's text is tested here. A picker holding an id but no text is
                // still treated as empty.
                if (alstGrpItem5.SelText.ToString() == "")
                {
                    System.Windows.Forms.MessageBox.Show("Select First Item");
                    alstGrpItem5.Focus();
                    return;
                }
                // Only the configured default new item skips the pending-material dialog. That
                // item has no pending stock, so the user's piece count is entered straight into
                // the row.
                if (alstGrpItem5.SelId == Program.oGlobal.DefaultNewItem)
                {
                    // Only an empty box or the exact text "0" is rejected. Text such as "00"
                    // passes and is copied into the row unchanged.
                    if (txttPc5.Text == "" || txttPc5.Text == "0")
                    {
                        System.Windows.Forms.MessageBox.Show("Add PCS ");
                        txttPc5.Focus();
                        return;
                    }
                    // The flag is cleared while the grid is changed by code, so
                    // dataGridView5_UserDeletedRow skips Grig_Calculat until the row is complete.
                    // It is set true again at the end of the try block.
                    blnGridChanged5 = false;
                    int rowIndex = 0;
                    // Counts the rows already marked "I" in column 10 with "0" in column 1, and
                    // uses that count as the insert position. The last grid row is left out of the
                    // scan, and new rows always go in above it. For example, with 5 rows (4
                    // scanned) of which 2 match, the new row is inserted at index 2 and numbered
                    // 3.
                    for (int i = 0; i < dataGridView5.Rows.Count - 1; i++)
                    {
                        if (dataGridView5[10, i].Value.ToString() == "I" && dataGridView5[1, i].Value.ToString() == "0")
                        {
                            rowIndex++;
                        }
                    }
                    // When no row matches, the count is zero. The row is then placed just above
                    // the last row instead of at the top: with 5 rows it goes in at index 4 and is
                    // numbered 5.
                    if (rowIndex == 0)
                    {
                        rowIndex = dataGridView5.Rows.Count - 1;
                    }
                    // Insert(rowIndex, 1) pushes the row at that position and everything below it
                    // down by one, so the serial numbers of those lower rows are not changed here.
                    dataGridView5.Rows.Insert(rowIndex, 1);
                    dataGridView5[0, rowIndex].Value = rowIndex + 1;
                    // Column 1 "0" and column 10 "I" are the same markers the scan above counts. A
                    // later add therefore counts this row and places the next new row after it.
                    dataGridView5[1, rowIndex].Value ="0";
                    dataGridView5[4, rowIndex].Value = "";
                    dataGridView5[5, rowIndex].Value = "";
                    dataGridView5[6, rowIndex].Value = alstGrpItem5.SelId;
                    dataGridView5[7, rowIndex].Value = alstGrpItem5.SelText;
                    dataGridView5[8, rowIndex].Value = "";
                    dataGridView5[9, rowIndex].Value = "";
                    dataGridView5[10, rowIndex].Value = "I";
                    dataGridView5[11, rowIndex].Value = "";
                    dataGridView5[12, rowIndex].Value = "";
                    dataGridView5[13, rowIndex].Value = "";
                    dataGridView5[16, rowIndex].Value = "0";
                    dataGridView5[17, rowIndex].Value = "0";
                    dataGridView5[19, rowIndex].Value = "0";
                    // The entered piece count is copied into both column 15 and column 20, while
                    // columns 18 and 23 start at "1" and columns 16, 17, 19 and 21 at "0".
                    dataGridView5[15, rowIndex].Value = txttPc5.Text.ToString();
                    dataGridView5[20, rowIndex].Value = txttPc5.Text.ToString();
                    dataGridView5[18, rowIndex].Value = "1";
                    dataGridView5[23, rowIndex].Value = "1";
                    dataGridView5[21, rowIndex].Value = "0";
                    dataGridView5[22, rowIndex].Value = txtTremarks5.Text.ToString();
                    // Grig_Calculat runs only after every cell of the new row is filled. This lets
                    // it read complete values; it receives the grid by reference.
                    Grig_Calculat(ref dataGridView5);
                    dataGridView5.CurrentCell = dataGridView5[0, rowIndex];
                }
                else
                {
                    // Any other item goes through the modal pending-material dialog. The dialog
                    // receives the item id and name, the "I" invoice flag and the current save
                    // mode.
                    frmPendinMaterialBELSAREX frmPendin = new frmPendinMaterialBELSAREX();
                    frmPendin.ItemId = alstGrpItem5.SelId;
                    if (SaveFlag == "Edit")
                    {
                        // In Edit mode the dialog also gets the Id__IM_Id values of six invoice
                        // objects joined with commas. ObjInvoice4 is not part of this list.
                        frmPendin.GvId = ObjInvoice.Id__IM_Id + "," + ObjInvoice1.Id__IM_Id + "," + ObjInvoice2.Id__IM_Id + "," + ObjInvoice3.Id__IM_Id + "," + ObjInvoice5.Id__IM_Id + "," + ObjInvoice6.Id__IM_Id;
                    }
                    frmPendin.InvoiceFlag = "I";
                    frmPendin.ItemName = alstGrpItem5.SelText;
                    frmPendin.SaveFlag = SaveFlag;
                    // Set_Existing_Value is called immediately before TemplstPendingInvoiceTran is
                    // handed to the dialog, so the dialog sees the list as that call leaves it.
                    Set_Existing_Value();
                    frmPendin.tempObjlstInvoiceTran = TemplstPendingInvoiceTran;
                    frmPendin.ShowDialog();
                    // The grid is refilled only when the dialog reports CancelFlag "N". Closing it
                    // any other way leaves lstPendingInvoiceTran and the grid untouched.
                    if (frmPendin.CancelFlag == "N")
                    {
                        lstPendingInvoiceTran = frmPendin.ObjlstInvoiceTran;
                        Fillgv_FromPendingRoll5(lstPendingInvoiceTran);
                    }
                }
                // The inputs are cleared on both paths, including after a cancelled dialog. The
                // piece box is set to "0" rather than left blank.
                alstGrpItem5.SelText = "";
                alstGrpItem5.SelId = 0;
                txttPc5.Text = "0";
                txtTremarks5.Text = "";
                blnGridChanged5 = true;
            }
            catch (System.Exception ex)
            {
                // Builds one text of the form "Err ~ form name ~ method() : message Source :
                // source". The same text is shown to the user and written to the exception log,
                // and the method then returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Same flow as btnAdd5_Click, but driven by the picker, pieces and remarks boxes with
        /// suffix 6. It fills dataGridView6 and guards it with blnGridChanged6.
        /// </summary>
        private void btnAdd6_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (alstGrpItem6.SelText.ToString() == "")
                {
                    System.Windows.Forms.MessageBox.Show("Select First Item");
                    alstGrpItem6.Focus();
                    return;
                }
                if (alstGrpItem6.SelId == Program.oGlobal.DefaultNewItem)
                {
                    if (txttPc6.Text == "" || txttPc6.Text == "0")
                    {
                        System.Windows.Forms.MessageBox.Show("Add PCS ");
                        txttPc6.Focus();
                        return;
                    }
                    // Cleared for the same reason as in the grid 5 handler:
                    // dataGridView6_UserDeletedRow skips recalculation until the flag is set true
                    // at the end.
                    blnGridChanged6 = false;
                    int rowIndex = 0;
                    for (int i = 0; i < dataGridView6.Rows.Count - 1; i++)
                    {
                        if (dataGridView6[10, i].Value.ToString() == "I" && dataGridView6[1, i].Value.ToString() == "0")
                        {
                            rowIndex++;
                        }
                    }
                    if (rowIndex == 0)
                    {
                        rowIndex = dataGridView6.Rows.Count - 1;
                    }
                    dataGridView6.Rows.Insert(rowIndex, 1);
                    dataGridView6[0, rowIndex].Value = rowIndex + 1;
                    dataGridView6[1, rowIndex].Value = "0";
                    dataGridView6[4, rowIndex].Value = "";
                    dataGridView6[5, rowIndex].Value = "";
                    dataGridView6[6, rowIndex].Value = alstGrpItem6.SelId;
                    dataGridView6[7, rowIndex].Value = alstGrpItem6.SelText;
                    dataGridView6[8, rowIndex].Value = "";
                    dataGridView6[9, rowIndex].Value = "";
                    dataGridView6[10, rowIndex].Value = "I";
                    dataGridView6[11, rowIndex].Value = "";
                    dataGridView6[12, rowIndex].Value = "";
                    dataGridView6[13, rowIndex].Value = "";
                    dataGridView6[16, rowIndex].Value = "0";
                    dataGridView6[17, rowIndex].Value = "0";
                    dataGridView6[19, rowIndex].Value = "0";
                    dataGridView6[15, rowIndex].Value = txttPc6.Text.ToString();
                    dataGridView6[20, rowIndex].Value = txttPc6.Text.ToString();
                    dataGridView6[18, rowIndex].Value = "1";
                    dataGridView6[23, rowIndex].Value =  "1";
                    dataGridView6[21, rowIndex].Value = "0";
                    dataGridView6[22, rowIndex].Value = txtTremarks6.Text.ToString();
                    Grig_Calculat(ref dataGridView6);
                    dataGridView6.CurrentCell = dataGridView6[0, rowIndex];
                }
                else
                {
                    // The dialog setup matches the grid 5 path. Only the refill differs: the
                    // accepted list goes through Fillgv_FromPendingRoll6.
                    frmPendinMaterialBELSAREX frmPendin = new frmPendinMaterialBELSAREX();
                    frmPendin.ItemId = alstGrpItem6.SelId;
                    if (SaveFlag == "Edit")
                    {
                        frmPendin.GvId = ObjInvoice.Id__IM_Id + "," + ObjInvoice1.Id__IM_Id + "," + ObjInvoice2.Id__IM_Id + "," + ObjInvoice3.Id__IM_Id + "," + ObjInvoice5.Id__IM_Id + "," + ObjInvoice6.Id__IM_Id;
                    }
                    frmPendin.InvoiceFlag = "I";
                    frmPendin.ItemName = alstGrpItem6.SelText;
                    frmPendin.SaveFlag = SaveFlag;
                    Set_Existing_Value();
                    frmPendin.tempObjlstInvoiceTran = TemplstPendingInvoiceTran;
                    frmPendin.ShowDialog();
                    if (frmPendin.CancelFlag == "N")
                    {
                        lstPendingInvoiceTran = frmPendin.ObjlstInvoiceTran;
                        Fillgv_FromPendingRoll6(lstPendingInvoiceTran);
                    }
                }
                alstGrpItem6.SelText = "";
                alstGrpItem6.SelId = 0;
                txttPc6.Text = "0";
                txtTremarks6.Text = "";
                blnGridChanged6 = true;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prepares the alstGrpItem1 picker before its list appears. It places the list at a fixed
        /// offset from gbContainer's top-left corner and restricts it to the group chosen in
        /// cmbGroup1.
        /// </summary>
        private void alstGrpItem1_ShowList()
        {
            alstGrpItem1.X_Axis = gbContainer.Location.X + 260;
            alstGrpItem1.Y_Axis = gbContainer.Location.Y + 275;
            // A group must be selected. With no selection the cast yields null, and reading Value
            // throws.
            alstGrpItem1.GrpNo = ((AmisysItem)cmbGroup1.SelectedItem).Value.ToString();
            alstGrpItem1.objCmp = Program.MyCmp2;
            // The search flag comes from the "ItemFilter" key in the "Common" section of the
            // company INI file, with "false" as the default when the key is absent.
            alstGrpItem1.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }

        private void alstGrpItem4_ShowList()
        {
            alstGrpItem4.X_Axis = gbContainer.Location.X + 260;
            alstGrpItem4.Y_Axis = gbContainer.Location.Y + 275;
            alstGrpItem4.GrpNo = ((AmisysItem)cmbGroup4.SelectedItem).Value.ToString();
            alstGrpItem4.objCmp = Program.MyCmp2;
            alstGrpItem4.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }

        private void alstGrpItem2_ShowList()
        {
            alstGrpItem2.X_Axis = gbContainer.Location.X + 260;
            alstGrpItem2.Y_Axis = gbContainer.Location.Y + 275;
            alstGrpItem2.GrpNo = ((AmisysItem)cmbGroup2.SelectedItem).Value.ToString();
            alstGrpItem2.objCmp = Program.MyCmp2;
            alstGrpItem2.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            // Besides its own picker, this setup also refreshes the search flag of alstItem from
            // the same INI key.
            alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }

        private void alstGrpItem5_ShowList()
        {
            alstGrpItem5.X_Axis = gbContainer.Location.X + 260;
            alstGrpItem5.Y_Axis = gbContainer.Location.Y + 275;
            // The group here is read from cmbGroup2, the same combo used by alstGrpItem2 and
            // alstGrpItem6.
            alstGrpItem5.GrpNo = ((AmisysItem)cmbGroup2.SelectedItem).Value.ToString();
            alstGrpItem5.objCmp = Program.MyCmp2;
            alstGrpItem5.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }

        private void alstGrpItem6_ShowList()
        {
            alstGrpItem6.X_Axis = gbContainer.Location.X + 260;
            alstGrpItem6.Y_Axis = gbContainer.Location.Y + 275;
            alstGrpItem6.GrpNo = ((AmisysItem)cmbGroup2.SelectedItem).Value.ToString();
            alstGrpItem6.objCmp = Program.MyCmp2;
            alstGrpItem6.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }


        private void txtRemarks_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void alstItem_ShowList()
        {
            // alstItem opens at a different offset from the group pickers and is given the group
            // number "0".
            alstItem.X_Axis = gbContainer.Location.X + 310;
            alstItem.Y_Axis = gbContainer.Location.Y + 160;
            alstItem.GrpNo = "0";
            alstItem.objCmp = Program.MyCmp2;
            alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }

        private void tabPage1_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Runs after the user has removed a row. Totals are recalculated only while blnGridChanged
        /// is true.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, System.Windows.Forms.DataGridViewRowEventArgs e)
        {
            if (blnGridChanged)
            {
                Grig_Calculat(ref dataGridView1);
            }
        }

        private void dataGridView1_UserDeletingRow(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            // While Flag is "E", deletion is blocked outright and the user is told to finish the
            // add first. No confirmation is asked.
            if (Flag == "E")
            {
                System.Windows.Forms.MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                e.Cancel = true;
                // Besides cancelling, the row is made visible again so it stays on screen.
                e.Row.Visible = true;
            }
            else
            {
                DialogResult dr = System.Windows.Forms.MessageBox.Show("Are You sure want to delete This Record", "Delete", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                switch (dr)
                {
                    // Returning on Yes leaves e.Cancel false, so the grid removes the row and then
                    // raises UserDeletedRow.
                    case System.Windows.Forms.DialogResult.Yes:
                        return;
                    case System.Windows.Forms.DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        return;
                }
            }
        }

        /// <summary>
        /// Recalculates dataGridView2 after a user deletion, unless blnGridChanged2 has been
        /// cleared.
        /// </summary>
        private void dataGridView2_UserDeletedRow(object sender, System.Windows.Forms.DataGridViewRowEventArgs e)
        {
            if (blnGridChanged2)
            {
                Grig_Calculat(ref dataGridView2);
            }
        }

        /// <summary>
        /// Unlike grid 1, grids 2 to 6 have no Flag check. A Yes answer always lets the row go, and
        /// No cancels and keeps the row visible.
        /// </summary>
        private void dataGridView2_UserDeletingRow(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            DialogResult dr = System.Windows.Forms.MessageBox.Show("Are You sure want to delete This Record", "Delete", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
            switch (dr)
            {
                case System.Windows.Forms.DialogResult.Yes:
                    break;
                case System.Windows.Forms.DialogResult.No:
                    e.Cancel = true;
                    if (e.Cancel == true)
                    {
                        e.Row.Visible = true;
                    }
                    break;
            }
        }

        private void dataGridView3_UserDeletedRow(object sender, System.Windows.Forms.DataGridViewRowEventArgs e)
        {
            if (blnGridChanged3)
            {
                Grig_Calculat(ref dataGridView3);
            }
        }

        private void dataGridView3_UserDeletingRow(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            DialogResult dr = System.Windows.Forms.MessageBox.Show("Are You sure want to delete This Record", "Delete", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
            switch (dr)
            {
                case System.Windows.Forms.DialogResult.Yes:
                    break;
                case System.Windows.Forms.DialogResult.No:
                    e.Cancel = true;
                    if (e.Cancel == true)
                    {
                        e.Row.Visible = true;
                    }
                    break;
            }
        }

        private void dataGridView4_UserDeletedRow(object sender, System.Windows.Forms.DataGridViewRowEventArgs e)
        {
            if (blnGridChanged4)
            {
                Grig_Calculat(ref dataGridView4);
            }
        }

        private void dataGridView4_UserDeletingRow(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            DialogResult dr = System.Windows.Forms.MessageBox.Show("Are You sure want to delete This Record", "Delete", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
            switch (dr)
            {
                case System.Windows.Forms.DialogResult.Yes:
                    break;
                case System.Windows.Forms.DialogResult.No:
                    e.Cancel = true;
                    if (e.Cancel == true)
                    {
                        e.Row.Visible = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Recalculation follows the same rule as for grid 1, using blnGridChanged5.
        /// </summary>
        private void dataGridView5_UserDeletedRow(object sender, System.Windows.Forms.DataGridViewRowEventArgs e)
        {
            if (blnGridChanged5)
            {
                Grig_Calculat(ref dataGridView5);
            }
        }

        private void dataGridView5_UserDeletingRow(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            DialogResult dr = System.Windows.Forms.MessageBox.Show("Are You sure want to delete This Record", "Delete", System.Windows.Forms.MessageBoxButtons.YesNo, 
                        System.Windows.Forms.MessageBoxIcon.Question);
            switch (dr)
            {
                case System.Windows.Forms.DialogResult.Yes:
                    break;
                case System.Windows.Forms.DialogResult.No:
                    e.Cancel = true;
                    if (e.Cancel == true)
                    {
                        e.Row.Visible = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Same pattern for grid 6: Grig_Calculat runs only while blnGridChanged6 is true.
        /// </summary>
        private void dataGridView6_UserDeletedRow(object sender, System.Windows.Forms.DataGridViewRowEventArgs e)
        {
            if (blnGridChanged6)
            {
                Grig_Calculat(ref dataGridView6);
            }
        }

        private void dataGridView6_UserDeletingRow(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            DialogResult dr = System.Windows.Forms.MessageBox.Show("Are You sure want to delete This Record", "Delete", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
            switch (dr)
            {
                case System.Windows.Forms.DialogResult.Yes:
                    break;
                case System.Windows.Forms.DialogResult.No:
                    e.Cancel = true;
                    if (e.Cancel == true)
                    {
                        e.Row.Visible = true;
                    }
                    break;
            }
        }

        private void btnColor_Click(object sender, System.EventArgs e)
        {
            // Checks pieces before colour, so only the first problem found is reported and
            // focused. Only when both are filled does SetAddItemNew add the dg1 row.
            if (txtColorPcs.Text == "" || txtColorPcs.Text == "0")
            {
                System.Windows.Forms.MessageBox.Show("Please Enter Pcs...");
                txtColorPcs.Focus();
            }
            else if (txtColour.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("Please Enter Item...");
                txtColour.Focus();
            }
            else
            {
                SetAddItemNew();
                txtColorPcs.Focus();
            }
        }

        private void txtColorPcs_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtColorPcs, e);
        }

        private void txtColour_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            AmisysItem item;
            // Opens the keyword list for key number 51. The list is filled from the keyword store
            // for that number.
            MDI.frmList frmKeyword = new MDI.frmList();
            frmKeyword.strKeyCode = "Colour";
            frmKeyword.intKeyNo = 51;
            // KeyValue 65 to 90 covers the letter keys A to Z. For those, the key name becomes the
            // list's starting text. Any other key still opens the list, just with no starting
            // text.
            if (e.KeyValue >= 65 && e.KeyValue <= 90)
            {
                frmKeyword.InputText = e.KeyCode.ToString();
            }
            List<ABM6_Item.Keyword> lstItem1 = new List<ABM6_Item.Keyword>();
            // Each keyword is turned into a list entry holding its KeyValue__Z_KeyValue text and
            // its GrpNo__Z_GrpNo number.
            lstItem1 = Program.ObjKeywordDL.FillList(51);
            List<AmisysItem> lstItem = new List<AmisysItem>();
            for (int i = 0; i < lstItem1.Count; i++)
            {
                lstItem.Add(new AmisysItem(lstItem1[i].KeyValue__Z_KeyValue, lstItem1[i].GrpNo__Z_GrpNo))
;
            }
            frmKeyword.Myitems = lstItem;
            frmKeyword.X_Axis = gbContainer.Location.X + 670;
            frmKeyword.Y_Axis = gbContainer.Location.Y - 10;
            frmKeyword.W_Width = 180;
            frmKeyword.H_Height = 200;
            // The list is modal, so the code below runs only after it closes. The chosen entry's
            // text then becomes the colour.
            frmKeyword.ShowDialog();
            item = frmKeyword.SelItem;
            txtColour.Text = item.Text;
            // Sends a Tab keystroke so focus moves on from the colour box once it is filled.
            System.Windows.Forms.SendKeys.Send("{TAB}");
        }

        /// <summary>
        /// Adds one colour row to dg1 and rebuilds the total pieces in dg1's last row and in
        /// txtrequiredPcs. The row takes its pieces, colour and the item from alstItem.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                {
                    int rowIndex = 1;
                    string GotColour = "";
                    double totpcs = 0;
                    // The last dg1 row is the totals row, so Rows.Count - 1 is the number of data
                    // rows.
                    int total = dg1.Rows.Count - 1;
                    // Adding is refused once there are exactly ten data rows, so dg1 grows to at
                    // most ten colours through this method.
                    if (total == 10)
                    {
                        System.Windows.Forms.MessageBox.Show("You can not Add Item  ", " ", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        return;
                    }
                    // One pass both sums the pieces in column 2 and looks for the entered colour
                    // in column 3. The sum covers existing rows only; the new row is added to it
                    // below.
                    for (int i = 0; i < total; i++)
                    {
                        if (dg1[3, i].Value.ToString() == txtColour.Text)
                        {
                            GotColour = "T";
                        }
                        totpcs = totpcs + System.Convert.ToDouble(dg1[2, i].Value.ToString());
                    }
                    // A repeated colour is allowed only after a Yes. Any other answer moves focus
                    // to alstItem and adds nothing.
                    if (GotColour.ToString() == "T")
                    {
                        DialogResult dr;
                        dr = System.Windows.Forms.MessageBox.Show("Do You want to allow Duplicate Color ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                        if (dr == DialogResult.Yes)
                        {
                        }
                        else
                        {
                            alstItem.Focus();
                            return;
                        }
                    }
                    if (txtColorPcs.Text.ToString() == "")
                    {
                        txtColorPcs.Text = "0";
                    }
                    if (System.Convert.ToDouble(txtColorPcs.Text.ToString()) <= 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Pcs. Must be greater then zero");
                        return;
                    }
                    // The new row goes in just above the totals row. Its serial number is its
                    // index plus one.
                    rowIndex = dg1.Rows.Count - 1;
                    dg1.Rows.Insert(rowIndex, 1);
                    dg1[0, rowIndex].Value = rowIndex + 1;
                    dg1[2, rowIndex].Value = txtColorPcs.Text.ToString();
                    dg1[3, rowIndex].Value = txtColour.Text.ToString();
                    dg1[4, rowIndex].Value = alstItem.SelId;
                    dg1[5, rowIndex].Value = alstItem.SelText;
                    // Example: with rows of 5 and 3 pieces, adding 4 inserts the row at index 2
                    // numbered 3. The total 12 is then written into the totals row, now at index
                    // 3, and into txtrequiredPcs.
                    totpcs = totpcs + System.Convert.ToDouble(dg1[2, rowIndex].Value.ToString());
                    dg1.CurrentCell = dg1[0, rowIndex];
                    // Rows.Count - 1 is read after the insert, so it points at the totals row
                    // again, not at the new row.
                    dg1[2, dg1.Rows.Count - 1].Value = totpcs.ToString();
                    txtrequiredPcs.Text = totpcs.ToString();
                    txtColour.Text = "";
                    txtColorPcs.Text = "0";
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtRate, e);
        }

        /// <summary>
        /// Checks item, metres and rate in that order, stopping at the first missing one, and then
        /// calls SetAddItemNewManual.
        /// </summary>
        private void btnManualAdd_Click(object sender, System.EventArgs e)
        {
            if (alstManual.SelText == "")
            {
                System.Windows.Forms.MessageBox.Show("Please Enter Item...");
                alstManual.Focus();
            }
            else if (txtManualMtrs.Text == "" || txtManualMtrs.Text == "0")
            {
                System.Windows.Forms.MessageBox.Show("Please Enter Mtrs...");
                txtManualMtrs.Focus();
            }
            else if (txtManualRate.Text == "" || txtManualRate.Text == "0")
            {
                System.Windows.Forms.MessageBox.Show("Please Enter Rate...");
                txtManualRate.Focus();
            }
            else
            {
                SetAddItemNewManual();
                alstManual.Focus();
            }
        }

        /// <summary>
        /// Adds a row to dg2, or overwrites the row at introwdg when Flagdg is not "N". It then
        /// rebuilds the metres, rate and amount totals held in dg2's last row.
        /// </summary>
        public void SetAddItemNewManual()
        {
            try
            {
                {
                    int rowIndex = 1;
                    string GotColour = "";
                    double totqty = 0;
                    double totrate = 0;
                    double totamt = 0;
                    int total = dg2.Rows.Count - 1;
                    // Sums metres (column 16), rates (column 17) and amounts (column 18) over
                    // every data row except the one being edited. The same pass looks for an item
                    // name matching the one chosen in column 9.
                    for (int i = 0; i < total; i++)
                    {
                        // In edit mode the row being replaced is left out of the sums, so its old
                        // values are not counted alongside the new ones written below.
                        if (Flagdg != "N" && i == introwdg)
                        {
                            continue;
                        }
                        if (dg2[9, i].Value.ToString() == alstManual.SelText)
                        {
                            GotColour = "T";
                        }
                        totqty = totqty + System.Convert.ToDouble(dg2[16, i].Value.ToString());
                        totrate = totrate + System.Convert.ToDouble(dg2[17, i].Value.ToString());
                        totamt = totamt + System.Convert.ToDouble(dg2[18, i].Value.ToString());
                    }
                    // The duplicate item prompt applies only when adding. Editing a row may keep
                    // or repeat any item name without a question.
                    if (Flagdg == "N")
                    {
                        if (GotColour.ToString() == "T")
                        {
                            DialogResult dr;
                            dr = System.Windows.Forms.MessageBox.Show("Do You want to allow Duplicate Color ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                            if (dr == DialogResult.Yes)
                            {
                            }
                            else
                            {
                                alstManual.Focus();
                                return;
                            }
                        }
                    }
                    // A blank rate becomes "0" and is accepted, since only metres must be above
                    // zero here.
                    if (txtManualRate.Text.ToString() == "")
                    {
                        txtManualRate.Text = "0";
                    }
                    if (txtManualMtrs.Text.ToString() == "")
                    {
                        txtManualMtrs.Text = "0";
                    }
                    if (System.Convert.ToDouble(txtManualMtrs.Text.ToString()) <= 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Mtrs. Must be greater then zero");
                        return;
                    }
                    // In add mode the row goes in above the totals row and gets a serial number.
                    // In edit mode it reuses introwdg and keeps its existing number.
                    if (Flagdg == "N")
                    {
                        rowIndex = dg2.Rows.Count - 1;
                        dg2.Rows.Insert(rowIndex, 1);
                        dg2[0, rowIndex].Value = rowIndex + 1;
                    }
                    else
                    {
                        rowIndex = introwdg;
                    }
                    dg2[7, rowIndex].Value = cmbManual.Text;
                    dg2[8, rowIndex].Value = alstManual.SelId;
                    dg2[9, rowIndex].Value = alstManual.SelText;
                    dg2[14, rowIndex].Value = cmbSuppliedby.Text;
                    dg2[15, rowIndex].Value = txtExtraRemarks.Text;
                    dg2[16, rowIndex].Value = txtManualMtrs.Text.ToString();
                    dg2[17, rowIndex].Value = txtManualRate.Text.ToString();
                    double mtrs = 0;
                    double rate = 0;
                    double amt = 0;
                    mtrs = System.Convert.ToDouble(txtManualMtrs.Text.ToString());
                    rate = System.Convert.ToDouble(txtManualRate.Text.ToString());
                    // The amount is metres times rate. For example, 12.5 metres at rate 40 gives
                    // 500, which goes into column 18 of the row and is added to the amount total.
                    amt = mtrs * rate;
                    totqty = totqty + mtrs;
                    totrate = totrate + rate;
                    totamt = totamt + amt;
                    dg2[18, rowIndex].Value = amt;
                    dg2.CurrentCell = dg2[0, rowIndex];
                    // The totals row gets the sum of metres, the sum of rates and the sum of
                    // amounts. The rate total is a plain sum of the rates, not a weighted one.
                    dg2[16, dg2.Rows.Count - 1].Value = totqty.ToString();
                    dg2[17, dg2.Rows.Count - 1].Value = totrate.ToString();
                    dg2[18, dg2.Rows.Count - 1].Value = totamt.ToString();
                    alstManual.SelText ="";
                    alstManual.SelId = 0;
                    txtManualRate.Text = "0";
                    txtManualMtrs.Text = "0";
                    txtExtraRemarks.Text = "";
                    // Resetting Flagdg to "N" ends any edit, so the next call adds a new row
                    // unless edit mode is set again.
                    Flagdg = "N";
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Positions the manual-material picker like the group pickers and limits it to the group
        /// chosen in cmbManual, which must have a selection.
        /// </summary>
        private void alstManual_ShowList()
        {
            alstManual.X_Axis = gbContainer.Location.X + 260;
            alstManual.Y_Axis = gbContainer.Location.Y + 275;
            alstManual.GrpNo = ((AmisysItem)cmbManual.SelectedItem).Value.ToString();
            alstManual.objCmp = Program.MyCmp2;
            alstManual.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }
        private void txtRate1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtRate1, e);
        }

        private void txtRate2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtRate2, e);
        }

        private void txtRate4_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtRate4, e);
        }

        /// <summary>
        /// Copies the main rate into the five per-grid rate boxes on every change, so editing the
        /// main box overwrites any rate typed into them.
        /// </summary>
        private void txtRate_TextChanged_1(object sender, System.EventArgs e)
        {
            txtRate1.Text = txtRate.Text.ToString();
            txtRate2.Text = txtRate.Text.ToString();
            txtRate4.Text = txtRate.Text.ToString();
            txtRate5.Text = txtRate.Text.ToString();
            txtRate6.Text = txtRate.Text.ToString();
        }

        /// <summary>
        /// Allows only the digits 0 to 9 (codes 48 to 57) and backspace (code 8). Setting Handled
        /// to true drops every other character typed.
        /// </summary>
        private void txtInvNo1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void txtInvNo2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void txtInvNo4_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void txtInvNo5_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void txtInvNo6_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void txtColorPcs_TextChanged(object sender, System.EventArgs e)
        {

        }



        /// <summary>
        /// Renumbers the rows from 1 and rebuilds the dg2 totals. The deleting event comes before
        /// the grid removes the row, so the work is posted to run after the row has left.
        /// </summary>
        private void dg2_UserDeletingRow(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            BeginInvoke(new MethodInvoker(delegate
            {
                // After the row has gone, the last row is still the totals row. For example, 4
                // rows with one deleted leave 3, so rows 0 and 1 are renumbered 1 and 2 and
                // summed, and row 2 gets the totals.
                int totRow = dg2.Rows.Count - 1;
                double totqty = 0;
                double totrate = 0;
                double totamt = 0;
                int SrNo;
                for (int i = 0; i < totRow; i++)
                {
                    SrNo = i + 1;
                    dg2[0, i].Value = SrNo;
                    totqty = totqty + System.Convert.ToDouble(dg2[16, i].Value.ToString());
                    totrate = totrate + System.Convert.ToDouble(dg2[17, i].Value.ToString());
                    totamt = totamt + System.Convert.ToDouble(dg2[18, i].Value.ToString());
                }
                dg2[16, totRow].Value = totqty;
                dg2[17, totRow].Value = totrate;
                dg2[18, totRow].Value = totamt;
            }));
        }

        /// <summary>
        /// Renumbers dg1 and rebuilds the total pieces. The deleting event comes before the grid
        /// removes the row, so the work is posted to run after the row has left.
        /// </summary>
        private void dg1_UserDeletingRow(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            BeginInvoke(new MethodInvoker(delegate
            {
                // Counts the data rows left after the deletion, leaving out the totals row at the
                // end.
                int total = dg1.Rows.Count - 1;
                double totpcs = 0;
                int SrNo;
                for (int i = 0; i < total; i++)
                {
                    SrNo = i + 1;
                    dg1[0, i].Value = SrNo;
                    totpcs = totpcs + System.Convert.ToDouble(dg1[2, i].Value.ToString());
                }
                // The rebuilt piece total goes both into the totals row and into txtrequiredPcs,
                // keeping the two equal as SetAddItemNew does.
                dg1[2, dg1.Rows.Count - 1].Value = totpcs.ToString();
                txtrequiredPcs.Text = totpcs.ToString();
            }));
        }

        /// <summary>
        /// Opens the JobOut1.Rpt report for one record id in a viewer. The viewer is shown without
        /// blocking, so the form stays usable while the report is open.
        /// </summary>
        public void Print_JobOut(long Id)
        {
            string strId = "";
            strId = Id.ToString();
            string MergePrint;
            MergePrint = "Y";
            ABM_6.Reports.Master.rptViewer frmReportView = new ABM_6.Reports.Master.rptViewer();
            frmReportView.ReportName = "JobOut1.Rpt";
            frmReportView.ReportPath = Program.oGlobal.RptPath;
            frmReportView.DirectPrint = "F";
            string MaxCounter;
            // MaxCounter1 is read from the "JobworkOutlist" section of the company INI file and
            // defaults to "20" when the key is missing. It is passed on to the report as DMFactor.
            MaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutlist", "MaxCounter1", "20");
            List<AmisysItem> lstParameter = new List<AmisysItem>();
            // The report gets four named parameters: HeaderVisible set to "Y", SubHeader set to
            // "Stitched", strIds1 set to the record id as text, and DMFactor.
            lstParameter.Add(new AmisysItem("HeaderVisible", 0, MergePrint));
            lstParameter.Add(new AmisysItem("SubHeader", 0, "Stitched"));
            lstParameter.Add(new AmisysItem("strIds1", 0, strId));
            lstParameter.Add(new AmisysItem("DMFactor", 0, MaxCounter));
            frmReportView.ParameterList = lstParameter;
            frmReportView.Show();

        }

        /// <summary>
        /// Leaves the key filtering for this box to KeyPressValidation, which gets the box by
        /// reference along with the event arguments.
        /// </summary>
        private void txtEXRate1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtEXRate1, e);
        }

        private void txtEXRate2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtEXRate2, e);
        }

        private void txtEXRate4_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtEXRate4, e);
        }

        private void txtEXRate5_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtEXRate5, e);
        }
    }
}

/*
 * Event handlers for an invoice-entry form built around an item grid, dataGridView1. Column 10 of
 * each row holds a row-type marker, "I" for item rows, and the last row is the totals row.
 * Double-clicking an item row copies its group and item into the entry controls and sets Flag to
 * "E". While Flag is "E", grid deletions are refused. Cell edits and deletions rerun
 * InvoiceGridCalculate_GST on the whole grid, and after a removal the item rows are renumbered.
 * The Activated handler does its set-up once, guarded by blnFormInitDone, using company INI
 * settings. Transport and remarks pickers fill frmList dialogs from keyword lists 12 and 16, and
 * choosing a sales type in cmbSales fetches the next invoice number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELVENONew : Form
    {
        /// This method is used for Fill Controls From GridView when User Double Click of any Cell of GridView
        //Selection Path GridView to Controls
        public void Fill_Controls_From_GridView()
        {
            try
            {
                // The new row object is replaced at once by CurrentRow, and only its Index is used
                // after that. If no row is current, row4 is null, reading Index throws, and the
                // catch below reports it.
                DataGridViewRow row4 = new DataGridViewRow();
                row4 = this.dataGridView1.CurrentRow;
                // A null or empty marker in column 10 means the row is not loaded, so the totals
                // row and unmarked rows are ignored.
                if (dataGridView1[10, row4.Index].Value != null &&
                    dataGridView1[10, row4.Index].Value.ToString() != "")
                {
                    // Rows whose column 1 text contains 'T' are skipped. A null in column 1 makes
                    // ToString throw into the catch.
                    if (!((dataGridView1[1, row4.Index].Value.ToString()).Contains('T')))
                    {
                        // Only item rows ("I") are copied back into the entry controls.
                        if (dataGridView1[10, row4.Index].Value.ToString() == "I")
                        {
                            // IntRow records which grid row was loaded for editing. It is set
                            // before any parsing, so it stays set even if a later parse fails.
                            IntRow = row4.Index;

                            // Column 2 must hold the group id as integer text. A non-numeric value
                            // makes int.Parse throw, and the catch reports it after IntRow is
                            // already set.
                            GrpId = int.Parse(dataGridView1[2,
                                row4.Index].Value.ToString());
                            string grpname = dataGridView1[3,
                                row4.Index].Value.ToString();
                            // The group name goes to both cmbGroup and alstItem's selected group,
                            // together with the id from column 2, so both controls show the same
                            // group.
                            cmbGroup.Text = grpname.ToString();
                            alstItem.SelGroup = grpname.ToString();
                            alstItem.SelGroupId = GrpId;
                            // Column 4 holds the item id as integer text and column 5 holds the
                            // item text. Both are handed to alstItem as its selection.
                            int Id = int.Parse(dataGridView1[4,
                                row4.Index].Value.ToString());
                            string txt = dataGridView1[5,
                                row4.Index].Value.ToString();
                            alstItem.SelText = txt.ToString();
                            alstItem.SelId = Id;

                            // Flag "E" puts the form in edit mode. dataGridView1_UserDeletingRow
                            // cancels any deletion while this value is set.
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Error text has the form "Err ~ <form name> ~  <method>()  :   <message> Source :
                // <source>". It is shown to the user and then written to the exception log, and
                // every handler below uses the same pattern.
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// This is Event of DataGridView1 when User Double Click any Cell of Gridview to Edit the Data in the Grid View
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Fill_Controls_From_GridView catches its own exceptions, so its errors are
                // reported from inside it, not by this catch.
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// This Function is Used to Validate the Data Which is being Entered By User... Here the GridView1 Validation is done
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Totals are recomputed only while blnGridChanged is true. When it is false, value
                // changes pass without recalculating, including changes made by code.
                if (blnGridChanged == true)
                {
                    // The whole grid is passed by ref for recalculation, not just the changed
                    // cell.
                    Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);

                    // The last row is the totals row, and column 55 of it is copied to txtTotal.
                    // For example, with 4 rows the value comes from row index 3. With no rows the
                    // index is -1, the indexer throws, and the catch reports it.
                    int rowt = dataGridView1.Rows.Count;
                    txtTotal.Text = dataGridView1[55, rowt - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// This Event is used to Delete Any Row From Grid View
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(((Form)(this)).Name + " ~  " +
                    System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // While an item is loaded for editing, the deletion is cancelled and the row is
                // made visible again so the grid still shows it.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.",
                        "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // The row is the one being deleted, e.Row.
                int RowCnt = e.Row.Index;

                // Flg becomes "T" only for item rows. Deleting any other row, such as the totals
                // row, is cancelled below.
                String Flg = "";
                if (dataGridView1[10, RowCnt].Value.ToString() == "I")
                {
                    Flg = "T";
                }

                if (Flg == "T")
                {
                    // The text of the current cell is logged before the confirmation prompt
                    // appears.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // Delete_RowFrom_ItemGridView asks the user to confirm. If they answer No, it
                    // sets e.Cancel, which keeps the row.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // This recalculation runs whether the deletion was confirmed or cancelled. When a
                // row is actually removed, dataGridView1_UserDeletedRow recalculates again and
                // renumbers.
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                Program.oGlobal.objLog.WriteLog(((Form)(this)).Name + " ~  " +
                    System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Delete_IteFrom_INvoiceNew_GridView1()
        {
        }

        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try {
                // On Yes, e.Cancel stays false, so the grid goes on to remove the row. On No, the
                // deletion is cancelled and the row stays visible.
                switch (
                    MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                    case DialogResult.Yes:
                        // This recalculation happens before the row is removed, and only when
                        // blnGridChanged is true.
                        if (blnGridChanged == true) {
                            Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                        }
                        break;
                    case DialogResult.No:

                        e.Cancel = true;
                        if (e.Cancel) {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception ex) {
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes each item row's own grid index into column 0 and leaves other rows unchanged. For
        /// example, items at rows 0, 1 and 2 get 0, 1 and 2, while items at rows 0 and 2 with a
        /// non-item row between them get 0 and 2.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // Every row is visited, including the totals row.
                long rowt = dataGridView1.Rows.Count;
                for (int i = 0; i < rowt; i++)
                {
                    // There is no null check here. A null column 10 value throws, numbering stops
                    // at that row, and the catch reports it.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// This function is updating the Grid Data
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void  dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // After the grid has removed the row, totals are recalculated first and then the
                // remaining item rows are renumbered.
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Becomes true only at the end of a first activation that runs without error. If set-up
        /// throws before then, the next activation tries the set-up again.
        /// </summary>
        private bool blnFormInitDone = false;

        private void frmGInvoiceBELVENONew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(((Form)(this)).Name + " ~  " +
                    System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The theme and user rights are applied on every activation, before the one-time
                // guard.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Pressing Esc on the form triggers btnCancel.
                this.CancelButton = btnCancel;
                // The set-up below runs on the first activation only. Returning to this form from
                // another window or a dialog keeps the entry state.
                if (blnFormInitDone)
                {
                    return;
                }
                //Call the function to Add the Columns to the GridView
                AddColumns();
                // The grid columns are added before the controls are cleared and the combo boxes
                // are filled.
                Clear_Controls();
                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                Fill_PrintPreview_CheckBox();
                // Reads the "custmoreFlag" key from the "SalesGInvoiceNew" section of the company
                // INI, with "F" as the default. It is only used when SaveFlag is not "New".
                string strSetData = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew",
                    "custmoreFlag", "F");
                // For a new invoice, focus goes to the customer picker and its enabled state is
                // left as it is.
                if (SaveFlag == "New")
                {

                    alstcustomerNew.Focus();
                }
                else
                {
                    // Only the exact value "T" disables the customer picker. Any other value
                    // enables it, and txtLrNo gets focus either way.
                    if (strSetData == "T")
                    {
                        alstcustomerNew.Enabled = false;
                        txtLrNo.Focus();
                    }
                    else
                    {
                        alstcustomerNew.Enabled = true;
                        txtLrNo.Focus();
                    }

                }
              
                // txtTotal is made editable and shown right-aligned in bold maroon 10 pt Calibri.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;
                txtTotal.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                // The "PrintPriview" key defaults to "T". Only the exact value "T" ticks
                // chkPrintPreview, and any other value clears it.
                String printPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew",
                    "PrintPriview", "T");
                if (printPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
                txtRate.Text = "0";

                // This is the last Focus call in the set-up, so cmbSales ends up focused, after
                // the earlier calls to alstcustomerNew or txtLrNo.
                cmbSales.Focus();
                // The flag is set only after every set-up step has succeeded.
                blnFormInitDone = true;
                Program.oGlobal.objLog.WriteLog(((Form)(this)).Name + " ~  " +
                    System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// when This Form Will be Loaded only the First Control of the form is Focused...
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
        }


        // This Event is To Set Only numerics to the Textbox Allowed
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // txtRate is passed by ref to KeyPressValidation together with the key event,
                // which decides whether the key is accepted.
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstcustomerNew_Load(object sender, EventArgs e)
        {
        }

        private void alstAgent_Load(object sender, EventArgs e)
        {
        }

        private void gbWork_Enter(object sender, EventArgs e)
        {
        }

        // This Event is to show the Transport List
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                // The transport picker is built from keyword list 12. Each keyword becomes an
                // AmisysItem made from its KeyValue and GrpNo.
                Weldano.AmisysItem Item;
                MDI.frmList list1 = new MDI.frmList();
                list1.strKeyCode = "Transport";
                list1.Text = "Transport";
                list1.intKeyNo = 12;
                List<ABM6_Item.Keyword> lstKeyword11 = new List<ABM6_Item.Keyword>();
                // The list returned by FillList replaces the empty list created on the line above.
                lstKeyword11 = Program.ObjKeywordDL.FillList(12);

                List<Weldano.AmisysItem> lstItem1 = new List<Weldano.AmisysItem>();

                for (int i = 0; i < lstKeyword11.Count; i++)
                {
                    lstItem1.Add(new Weldano.AmisysItem(lstKeyword11[i].KeyValue__Z_KeyValue,
                        lstKeyword11[i].GrpNo__Z_GrpNo));
                }
                list1.Myitems = lstItem1;
                // The dialog is placed 20 px to the right of txtTransport's location, at 320 ×
                // 350.
                list1.X_Axis = txtTransport.Location.X + 20;
                list1.Y_Axis = txtTransport.Location.Y;
                list1.W_Width = 320;
                list1.H_Height = 350;
                // ShowDialog blocks until the list closes, and the chosen item's text is then
                // written to txtTransport.
                list1.ShowDialog();
                Item = list1.SelItem;
                txtTransport.Text = Item.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

   

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void txtPcs_Enter(object sender, EventArgs e)
        {
           
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {
          
        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
           
        }

        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                // All text is selected on entry, so typing replaces the old value.
                txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                // All text is selected on entry, so typing replaces the old value.
                txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                // All text is selected on entry, so typing replaces the old value.
                txtNoOfBales.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Leave(object sender, EventArgs e)
        {
        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void frmGInvoiceBELVENONew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter (character 13) is turned into a Tab, which moves focus to the next
                // control.
                if (e.KeyChar == 13)
                    System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstcustomerNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter in the customer picker is turned into a Tab, the same as in the form
                // handler.
                if (e.KeyChar == 13)
                    System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
           
        }

        private void alstDesign_Load(object sender, EventArgs e)
        {
        }

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
           
        }

        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {
        }

        private void alstItem_Load(object sender, EventArgs e)
        {
        }

        private void alstItem_ShowList()
        {
            try
            {
                // The item list is placed relative to gbWork, and GrpNo comes from the Value of
                // the selected cmbGroup item. With no group selected, reading Value throws and the
                // catch reports it before objCmp and SearchFlag are set.
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y+630;
                alstItem.GrpNo = ((Weldano.AmisysItem) (cmbGroup.SelectedItem)).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // "ItemFilter" in the "Common" section defaults to "false" and is passed on as
                // text.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(
                    Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try {
                // Every cell entry starts with the whole grid read-only. It is switched back to
                // editable only for the cells allowed below, so the totals row always stays
                // read-only.
                dataGridView1.ReadOnly = true;
                if (e.RowIndex != (dataGridView1.Rows.Count - 1)) // Total Row
                {
                    // In the second-to-last row, column 0 is editable whatever that row's marker
                    // is.
                    if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0) {
                        dataGridView1.ReadOnly = false;
                    }
                    else {
                        if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "") {
                            if (dataGridView1[10, e.RowIndex].Value.ToString() == "I") {
                                // In item rows, only columns 28, 29, 40, 46, 48 and 50 are
                                // editable. Entering one of them tints those cells and column 34
                                // of the row pink, and the entered cell sea green. For example,
                                // entering column 40 of row 2 tints seven cells of row 2 and makes
                                // column 40 green.
                                if (e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 40 ||
                                    e.ColumnIndex == 48 || e.ColumnIndex == 46 || e.ColumnIndex == 50) {
                                    dataGridView1[28, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                    dataGridView1[34, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                    dataGridView1[29, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                    dataGridView1[40, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                    dataGridView1[46, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                    dataGridView1[48, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                    dataGridView1[50, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                    dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor =
                                        System.Drawing.Color.LightSeaGreen;
                                    dataGridView1.ReadOnly = false;
                                }
                            }
                            else {
                                // In rows with a marker other than "I", only column 34 is
                                // editable. Rows with an empty marker stay read-only.
                                if (e.ColumnIndex == 34) {
                                    dataGridView1[34, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                    dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor =
                                        System.Drawing.Color.LightSeaGreen;
                                    dataGridView1.ReadOnly = false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The current text is saved so it can be put back if the picker returns empty
                // text.
                String strtt = txtTransport.Text.ToString();
                Weldano.AmisysItem Item;
                MDI.frmList list1 = new MDI.frmList();
                list1.strKeyCode = "Transport";
                list1.Text = "Transport";
                list1.intKeyNo = 12;
                // Key codes 65–90 are the A–Z keys. The second test repeats the first on KeyCode
                // and clears InputText otherwise, so the second test is the one that decides. For
                // example, K passes "K" to the list and Enter passes "".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    list1.InputText = e.KeyCode.ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    list1.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    list1.InputText = "";
                }

                // The same keyword list 12 as btnTransport_Click is loaded, but the list is placed
                // relative to gbWork.
                List<ABM6_Item.Keyword> lstKeyword11 = new List<ABM6_Item.Keyword>();
                lstKeyword11 = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> lstItem1 = new List<Weldano.AmisysItem>();

                for (int i = 0; i < lstKeyword11.Count; i++)
                {
                    lstItem1.Add(new Weldano.AmisysItem(lstKeyword11[i].KeyValue__Z_KeyValue,
                        lstKeyword11[i].GrpNo__Z_GrpNo));
                }
                list1.Myitems = lstItem1;
                list1.X_Axis = gbWork.Location.X + 650;
                list1.Y_Axis = gbWork.Location.Y - 5;
                list1.W_Width = 320;
                list1.H_Height = 350;

                // Tells the list whether it was opened by the Enter key.
                if (e.KeyCode == Keys.Return)
                    list1.EnterKeyPressed = true;  //Enter Key is pressed
                else
                    list1.EnterKeyPressed = false;

                // Any key down in txtTransport opens the modal list.
                list1.ShowDialog();
                Item = list1.SelItem;
                txtTransport.Text = Item.Text;
                // A Tab is queued to move focus onward. If the selection left the box blank, the
                // saved text is then restored.
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = strtt.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {
        }

        //This Event is for Setting Haste List
        private void alstHaste_ShowList()
        {
            try
            {
                // The list is placed relative to gbWork, and its items are the accounts in the
                // GrpHaste group.
                alstHaste.X_Axis = gbWork.Location.X + 650;
                alstHaste.Y_Axis = gbWork.Location.Y + 20;
                alstHaste.W_Width = 300;
                alstHaste.H_Height = 350;
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGInvoiceBELVENONew_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {
        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Get_InvNo has no try block of its own, so its errors are reported by this catch.
                Get_InvNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Get_InvNo()
        {
            // cmbSales must be bound to rows that have an AM_Prefix column. Without a selection,
            // or with an item that is not a DataRowView, the cast or the Row access throws.
            DataRowView drv = (DataRowView)cmbSales.SelectedItem;
            DataRow dr = drv.Row;
            String Prefix = dr["AM_Prefix"].ToString();

            txtPrefix.Text = Prefix;
            // The selected tax type value is parsed as a long. A null SelectedValue makes ToString
            // throw.
            long taxtypeNo = long.Parse(cmbtaxtype.SelectedValue.ToString());
            txtPrefix.Text = Prefix;
            string str11 = txtPrefix.Text;
            // The next number is fetched for this prefix, an empty string and the tax type. It is
            // stored as text in txtInvNo and parsed back with Convert.ToInt32, which throws if the
            // text is not an integer that fits in an int.
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise_BELVENO(str11, "", taxtypeNo));
            int intInvNo = Convert.ToInt32(txtInvNo.Text.ToString());
            // The text from GetInvoiceNumber fills txtInvoiceNo and is copied into txtBaleNo.
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intInvNo);

            txtBaleNo.Text = txtInvoiceNo.Text.ToString();
        }

        private void label10_Click(object sender, EventArgs e)
        {
        }

        private void label23_Click(object sender, EventArgs e)
        {
        }

        private void alstHaste_Load(object sender, EventArgs e)
        {
        }

        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // This local Flag hides the form's Flag field inside this method, so the edit-mode
                // value is neither read nor changed here.
                String Flag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew",
                    "Remarks2", "F");
                // The remarks picker opens only when "Remarks2" in "SalesGInvoiceNew" is "T".
                // Otherwise keys reach txtRemarks normally.
                if (Flag == "T")
                {
                    Weldano.AmisysItem Item;
                    MDI.frmList list1 = new MDI.frmList();

                    list1.strKeyCode = "Remarks";
                    // intKeyNo is keyword list 16, the list the items are filled from.
                    list1.intKeyNo = 16;
                    // Only the A–Z keys set InputText. Any other key leaves InputText as the list
                    // starts it.
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        list1.InputText = e.KeyCode.ToString();
                    }

                    List<ABM6_Item.Keyword> lstKeyword11 = new List<ABM6_Item.Keyword>();
                    lstKeyword11 = Program.ObjKeywordDL.FillList(16);

                    List<Weldano.AmisysItem> lstItem1 = new List<Weldano.AmisysItem>();

                    for (int i = 0; i < lstKeyword11.Count; i++)
                    {
                        lstItem1.Add(new Weldano.AmisysItem(lstKeyword11[i].KeyValue__Z_KeyValue,
                            lstKeyword11[i].GrpNo__Z_GrpNo));
                    }
                    list1.Myitems = lstItem1;
                    // The list opens at the fixed position 195, 0, with a size of 300 × 350.
                    list1.X_Axis = 195;
                    list1.Y_Axis = 0;
                    list1.W_Width = 300;
                    list1.H_Height = 350;
                    list1.ShowDialog();
                    Item = list1.SelItem;
                    txtRemarks.Text = Item.Text;
                    // After a selection, a Tab is queued to move focus to the next control.
                    SendKeys.Send("{TAB}");
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void txtCut_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtItemRemarks_TextChanged(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only '0'–'9' (48–57) and Backspace (8) get through. For example, '.' and '-' are
                // rejected. Text that is pasted in does not raise KeyPress.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Stores the last typed character as a string. KeyPress comes after KeyDown, so
                // this is set after txtTransport_KeyDown has already shown its list for that key.
                stringKeyValue = e.KeyChar.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " +
                    System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " +
                    ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
           
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The same digit and Backspace filter as txtpymtdays_KeyPress, applied to
                // txtInvNo.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_TextChanged_1(object sender, EventArgs e)
        {
           
        }

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // The position comes from CurrentCell, the cell whose editor is being shown.
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rows = dataGridView1.Rows.Count;
                int j = cell.ColumnIndex;
                int i = cell.RowIndex;
                e.Control.KeyPress -= Weldano.AmiGridView.AllowAll;
                e.Control.KeyPress -= Weldano.AmiGridView.CheckKeyDigitForInvoice;
                // A filter is only considered for column 34, the last row, or non-item rows.
                // Within that, column 3 gets AllowAll and column 34 gets CheckKeyDigitForInvoice.
                // For example, column 34 of an item row gets the digit check, while column 3 of an
                // item row gets no filter. A null marker throws only when the first two tests
                // fail.
                if (j == 34 || i == rows - 1 || dataGridView1[10, i].Value.ToString() != "I")
                {
                    if (j == 3)
                    {
                        // Earlier handlers are removed above, so the reused editing control
                        // carries only the filter for this cell.
                        e.Control.KeyPress += Weldano.AmiGridView.AllowAll;
                    }
                    else if (j == 34)
                    {
                        e.Control.KeyPress += Weldano.AmiGridView.CheckKeyDigitForInvoice;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbSales_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void cmbSales_Click(object sender, EventArgs e)
        {
        }

        private void cmbSales_Leave(object sender, EventArgs e)
        {
        }

        private void cmbSales_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void obbeNixGrid1_ShowList()
        {
            try
            {
                // The customer list is placed relative to gbWork and limited to the GrpCustomer
                // group.
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + ((Form)(this)).Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstcustomerNew_SizeChanged(object sender, EventArgs e)
        {
        }

        private void txtpymtdays_TextChanged(object sender, EventArgs e)
        {
        }
    }
}

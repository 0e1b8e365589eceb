/*
 * Event handlers and helpers for an invoice entry form built around an item grid, a set of text
 * boxes and keyword pick-lists. Deleting a grid row passes through three steps: the deleting
 * handler blocks the delete during an edit or for non-item rows, the confirmation helper asks the
 * user, and the deleted handler recalculates GST totals and renumbers item rows. Each activation
 * applies the theme and user rights, rebuilds the grid columns, clears the controls and reads
 * company INI settings that lock the customer list and preset print preview. Several text boxes
 * open a modal keyword list on a key press and copy the chosen text back. Choosing an item fills
 * the rate, HSN code and unit from item data, with the rate source picked by an INI setting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using System.Data;
using System.Data.SqlClient;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceVALVIVELNew : Form
    {
        /// <summary>
        /// Shared bold font given to txtP and txtTotal in the Activated handler, so the two
        /// editable total boxes look different from the rest of the form.
        /// </summary>
        private readonly System.Drawing.Font fntEditBold = new System.Drawing.Font("Calibri", 10, FontStyle.Bold);

        #region DataGridView Part

        /// <summary>
        /// Runs before the grid removes a row; setting e.Cancel here keeps the row. The GST
        /// recalculation in this method runs while the row is still in the grid, and the final
        /// totals come from dataGridView1_UserDeletedRow once the row is gone.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                // While a row is being edited (Flag "E"), no delete is allowed, so the edited
                // values cannot be lost with their row.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Cancelling alone leaves the row in the grid, and the row is also made
                    // visible again so it stays on screen.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                long lCount;
                string strItemSummary = "";

                lCount = this.dataGridView1.Rows.Count;
                // Column 10 holds the row type. Only rows marked "I" (item rows) can be deleted by
                // the user, and every other row type is cancelled below. This reads the row being
                // deleted, e.Row.
                if (this.dataGridView1[10, e.Row.Index].Value.ToString() == "I")
                {
                    strItemSummary = "T";
                }
                if (strItemSummary == "T")
                {
                    // The logged text is the formatted value of whatever cell is current, which
                    // can differ from the row being deleted.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The same event args are passed on so the confirmation dialog can cancel the
                    // delete by setting e.Cancel.
                    this.Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    // Summary or other non-item rows are always kept, whatever the user answers.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // This runs after the dialog whichever button was chosen, so the totals are
                // recalculated even when the delete was declined.
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref this.dataGridView1);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");

               
            }
            catch (Exception ex)
            {
                // Every handler in this form reports errors the same way. The message joins the
                // form name, the current method name, the exception text and its source, is shown
                // to the user and written to the exception log. It is not rethrown, so the event
                // finishes with whatever e.Cancel held when the failure happened.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //Row Delete and Grid recalculate
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                //Delete Row Confirmation Box
                DialogResult Result = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete",
              MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // Only Yes and No can come back from a YesNo box, so the switch has no default
                // branch.
                switch (Result)
                {
                    // On Yes the event is not cancelled, and the grid removes the row once the
                    // deleting event returns. An extra total calculation runs here only when
                    // blnGridChanged is set.
                    case DialogResult.Yes:

                        //User Grid is Deleted
                        if (blnGridChanged)
                        {
                            //Final Grid Total Calculate 
                            Weldano.AmiGridView.InvoiceGridCalculate_GST(ref this.dataGridView1);
                        }
                        break;
                    case DialogResult.No:
                        // On No the cancel flag keeps the row, and the row is shown again.
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //After Deleting Grid Row fill effected row of zero sequence no.
        public void Fill_SequenceNo()
        {
            try
            {
                long lCount;
                
                    // The count is taken once, before the loop. It includes every grid row, and
                    // the new-row placeholder too when the grid allows adding rows.
                    lCount = this.dataGridView1.Rows.Count;
                    for (int i = 0; i < lCount; i++)
                    {
                        // Column 0 of each item row gets that row's grid index. Non-item rows keep
                        // their old value, so the numbers follow grid position and can skip. For
                        // example, item, summary, item gives 0 and 2.
                        if (this.dataGridView1[10, i].Value.ToString() == "I")
                        {
                            this.dataGridView1[0, i].Value = i;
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
        //User Row Deleted and Final Total Calculation
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                //Final Grid Total Calculate 
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                Fill_SequenceNo();              
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Frm Load Part

        /// <summary>
        /// Activated fires each time the form becomes the active window, not only when it first
        /// opens. AddColumns, Clear_Controls and the INI reads therefore run again every time focus
        /// comes back to this form.
        /// </summary>
        private void frmGInvoiceVALVIVELNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = this.btnCancel;
                AddColumns();
                Clear_Controls();
                Fill_PrintPreview_CheckBox();
               // With the INI key absent, custmoreFlag is "F", and the customer list stays enabled
               // when an existing invoice is opened.
               string custmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "custmoreFlag", "F");
                // A new invoice starts at the customer list. Otherwise focus goes to txtLrNo, and
                // the customer list is disabled only when custmoreFlag is "T", so the customer of
                // a saved invoice cannot be changed.
                if (SaveFlag == "New")
                {
                    this.alstcustomerNew.Focus();
                }
                else
                {
                    if (custmoreFlag == "T")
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
                // txtTotal and txtP are made editable and styled maroon and bold, so the user can
                // type over the amounts the grid calculation puts there.
                this.txtTotal.Enabled = true;
                this.txtTotal.ReadOnly = false;
                this.txtTotal.ForeColor = Color.Maroon;
                this.txtP.Enabled = true;
                this.txtP.ReadOnly = false;
                this.txtP.ForeColor = Color.Maroon;

                this.txtP.Font = fntEditBold;
                this.txtTotal.Font = fntEditBold;
                this.txtTotal.TextAlign = HorizontalAlignment.Right;


                 // The default here is "T", so print preview starts checked unless the INI key is
                 // set to something else.
                 string Previewstatus = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "PrintPriview", "T");
                if (Previewstatus == "T")
                {
                    this.chkPrintPreview.Checked = true;
                }
                else
                {
                    this.chkPrintPreview.Checked = false;
                }

                 
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Methods 

        /// <summary>
        /// Sends focus to the item list, the first control for entering a new grid line.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                this.alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region TextBox and ComboBox Events

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The text box is passed by reference to the shared validator, which decides
                // whether the typed character is accepted.
                KeyPressValidation(ref this.txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref this.txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region

        /// <summary>
        /// Builds the invoice number for the sales type chosen in cmbSales. The prefix comes from
        /// the AM_Prefix column of the selected row, the next number comes from the data layer for
        /// that prefix, and the number is then formatted into the displayed invoice number.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                // SelectedItem must be a DataRowView, so cmbSales has to be bound to a DataTable
                // or DataView. With nothing selected, drv is null and the next line throws into
                // the catch.
                DataRowView drv = (DataRowView)cmbSales.SelectedItem;
                DataRow dr = drv.Row;
                String Type = dr["AM_Prefix"].ToString();
                this.txtPrefix.Text = Type;
                txtPrefix.Text = Type;
                String TypeNo = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(TypeNo));
                // The text returned for the prefix must parse as an Int32; otherwise Convert
                // throws, and the catch shows only the message, without the exception log used
                // elsewhere.
                Int32 InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNo);
                // The bale number starts as a copy of the formatted invoice number.
                txtBaleNo.Text = txtInvoiceNo.Text.ToString ();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all text on entry lets typing replace the old value instead of adding
                // to it. The same pattern is used in the Enter handlers below.
                this.txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       

        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtNoOfBales.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        /// <summary>
        /// Turns the Enter key into Tab so the user moves to the next control by pressing Enter. A
        /// form-level KeyPress only sees keys typed into child controls when KeyPreview is on.
        /// </summary>
        private void frmGInvoiceVALVIVELNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstcustomerNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The customer list gets the same Enter-to-Tab behaviour on its own handler.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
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
        /// Prepares the item pick-list before it opens. Its position is set relative to the gbWork
        /// group box, and it is limited to the group whose value is held by the AmisysItem selected
        /// in cmbGroup. If no group is selected, the cast returns null and the call to Value throws
        /// into the catch.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = this.gbWork.Location.X + 125;
                alstItem.Y_Axis = this.gbWork.Location.Y + 630;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
               
                // The search mode comes from the Common/ItemFilter INI key and is passed as its
                // raw string, "false" when the key is absent.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Makes the whole grid read-only on every cell entry, then lifts that only for the cells
        /// the user may change. On item rows the editable columns are 28, 29, 40, 46, 48 and 50,
        /// and the row before the new-row placeholder allows editing in column 0.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView1.ReadOnly = true;
                if (e.RowIndex == dataGridView1.Rows.Count - 1) // This is new row
                {

                    ;
                }
                else if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                {
                    dataGridView1.ReadOnly = false;
                }
                else if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                {
                    if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                    {
                        // Entering column 34 of an item row, for example, leaves the grid
                        // read-only even though column 34 is highlighted below with the editable
                        // cells.
                        if (e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 40 || e.ColumnIndex == 48 || e.ColumnIndex == 46  || e.ColumnIndex ==50)
                        {
                            // Column 34 and the six editable columns get a pink selection colour,
                            // and then the current cell is set to sea green. For example, entering
                            // column 40 colours seven cells pink and then turns column 40 sea
                            // green.
                            dataGridView1[28, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[29, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[40, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[46, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[48, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[50, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[(int)e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightSeaGreen;
                            dataGridView1.ReadOnly = false;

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
        /// Opens the transport keyword list (group 12) on every KeyDown in the box, not only on
        /// letter keys. The chosen text replaces the box text, and a Tab moves focus on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;
                ABM_6.MDI.frmList frmList = new ABM_6.MDI.frmList();
                frmList.strKeyCode = "Transport";
                frmList.Text ="Transport";
                frmList.intKeyNo = 12;
               

                // Key values 65 to 90 are Keys.A to Keys.Z, and their names become the list's
                // starting search text. For example, pressing T gives "T".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList.InputText = (e.KeyCode).ToString();
                }
                // This test repeats the range check on KeyCode, and its else branch clears the
                // search text for any key that is not a letter.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmList.InputText = "";
                }
                var Keywords = new List<ABM6_Item.Keyword>();
                Keywords = Program.ObjKeywordDL.FillList(12);

                var myitems = new List<AmisysItem>();
                for (int i = 0; i < Keywords.Count; i++)
                {
                    // Each keyword becomes a list entry that pairs its key value with its group
                    // number.
                    myitems.Add(new Weldano.AmisysItem(Keywords[i].KeyValue__Z_KeyValue, Keywords[i].GrpNo__Z_GrpNo));
                }
                frmList.Myitems = myitems;
                frmList.X_Axis = this.gbWork.Location.X + 115;
                frmList.Y_Axis = txtTransport.Location.Y - 5;
                frmList.W_Width = 320;
                frmList.H_Height = 350;

                // The list is told whether Enter opened it, so it can react to that key press.
                if (e.KeyCode == Keys.Return) frmList.EnterKeyPressed = true; else frmList.EnterKeyPressed = false;
                frmList.ShowDialog();

                // SelItem is read before Dispose, because the dialog object must not be used once
                // disposed.
                selItem = frmList.SelItem;
                frmList.Dispose();


                this.txtTransport.Text = selItem.Text;

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_SelIndexChanged()
        {
            try
            {
                // The selected item id is stored in the program-wide global state before the other
                // steps, even when the id is zero or below and nothing else happens.
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {

                    DataTable dt_item = new DataTable();
                    // The ItemRateType key is read from the SalesInvoiceNew section, default "1".
                    // Its value picks which id is passed as the rate-list argument: "5" the
                    // selected rate list, "2" the customer, "4" the agent; "1" and any other value
                    // pass 0.
                    string slsrateflag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    long Slsratelist = 0;

                    if (slsrateflag == "5")
                    {
                        Slsratelist = ((Weldano.AmisysItem)cmbratelist.SelectedItem).Value;
                        dt_item = Program.ObjItemDL.ReadItemInvoice_dt(Slsratelist, alstItem.SelId);
                        for (int i = 0; i < dt_item.Rows.Count; i++)
                        {
                            // For rate types 5, 2 and 4, a positive CRate wins; otherwise the
                            // item's IM_SRate1 is used. For example, CRate 0 and IM_SRate1 120 put
                            // 120 in txtRate. Every loop here reads row 0, so only the first
                            // returned row matters.
                            if (double.Parse(dt_item.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt_item.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt_item.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (slsrateflag == "2")
                    {
                        Slsratelist = alstcustomerNew.SelId;
                        dt_item = Program.ObjItemDL.ReadItemInvoice_dt(Slsratelist, alstItem.SelId);
                        for (int i = 0; i < dt_item.Rows.Count; i++)
                        {
                            if (double.Parse(dt_item.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt_item.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt_item.Rows[0]["IM_SRate1"].ToString();
                            }
                        }

                    }
                    else if (slsrateflag == "4")
                    {
                        Slsratelist = alstAgent.SelId;
                        dt_item = Program.ObjItemDL.ReadItemInvoice_dt(Slsratelist, alstItem.SelId);
                        for (int i = 0; i < dt_item.Rows.Count; i++)
                        {
                            if (double.Parse(dt_item.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt_item.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt_item.Rows[0]["IM_SRate1"].ToString();
                            }
                        }

                    }
                    else if (slsrateflag == "1")
                    {
                        // Types "1" and any unlisted value take IM_SRate1 directly, without
                        // looking at CRate.
                        dt_item = Program.ObjItemDL.ReadItemInvoice_dt(Slsratelist, alstItem.SelId);
                        for (int i = 0; i < dt_item.Rows.Count; i++)
                        {
                            txtRate.Text = dt_item.Rows[0]["IM_SRate1"].ToString();
                        }
                    }
                    else
                    {
                        dt_item = Program.ObjItemDL.ReadItemInvoice_dt(Slsratelist, alstItem.SelId);
                        for (int i = 0; i < dt_item.Rows.Count; i++)
                        {
                            txtRate.Text = dt_item.Rows[0]["IM_SRate1"].ToString();
                        }
                    }

                    // The HSN id, HSN code and unit name also come from the first returned row.
                    // When the query returns no rows, txtRate, the HSN list and the unit keep
                    // their earlier values.
                    for (int i = 0; i < dt_item.Rows.Count; i++)
                    {
                        alstHSNCode.SelId = long.Parse(dt_item.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dt_item.Rows[0]["HSNCode"].ToString();
                        cmbUnit.Text = dt_item.Rows[0]["UnitName"].ToString();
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
        /// Prepares the Haste account list: a fixed position and a size of 300 by 350 relative to
        /// gbWork, and items limited to accounts in the group held in oGlobal.GrpHaste.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = this.gbWork.Location.X + 650;
                alstHaste.Y_Axis = this.gbWork.Location.Y + 20;
                alstHaste.W_Width = 300;
                alstHaste.H_Height = 350;
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGInvoiceVALVIVELNew_KeyDown(object sender, KeyEventArgs e)
        {
          
        }

        /// <summary>
        /// Opens the design keyword list (group 15). The current text is saved first, so if the
        /// chosen entry has empty text the earlier design is put back.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                String strdesign = txtDesign.Text.ToString();

                AmisysItem selItem;
                ABM_6.MDI.frmList frmList = new ABM_6.MDI.frmList();
                frmList.strKeyCode = "Design No";
                frmList.intKeyNo = 15;


                // Only letter keys seed the search text here. For other keys InputText keeps
                // whatever value frmList starts with.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList.InputText = (e.KeyCode).ToString();
                }
                var Keywords = new List<ABM6_Item.Keyword>();
                Keywords = Program.ObjKeywordDL.FillList(15);

                var myitems = new List<AmisysItem>();
                for (int i = 0; i < Keywords.Count; i++)
                {
                    myitems.Add(new Weldano.AmisysItem(Keywords[i].KeyValue__Z_KeyValue, Keywords[i].GrpNo__Z_GrpNo));
                }
                frmList.Myitems = myitems;
                frmList.X_Axis = this.gbWork.Location.X + 275;
                frmList.Y_Axis = this.gbWork.Location.Y + 505;
                frmList.W_Width = 300;
                frmList.H_Height = 350;
                if (e.KeyCode == Keys.Return) frmList.EnterKeyPressed = true; else frmList.EnterKeyPressed = false;
                frmList.ShowDialog();
                selItem = frmList.SelItem;
                frmList.Dispose();

                this.txtDesign.Text = selItem.Text;
                SendKeys.Send("{TAB}");

                // The chosen text is checked after it has been assigned, and the saved text is
                // restored when it is empty.
                if (txtDesign.Text.Length == 0)
                {
                    txtDesign.Text = strdesign.ToString();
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
        /// Opens the delivery-place keyword list (group 11) on any KeyDown and copies the choice
        /// into txtDeliveryAt. The list is placed near the right side of gbWork.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;
                ABM_6.MDI.frmList frmList = new ABM_6.MDI.frmList();
                frmList.strKeyCode = "DeliveryAt";
                frmList.intKeyNo = 11;


                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList.InputText = (e.KeyCode).ToString();
                }
                var Keywords = new List<ABM6_Item.Keyword>();
                Keywords = Program.ObjKeywordDL.FillList(11);

                var myitems = new List<AmisysItem>();
                for (int i = 0; i < Keywords.Count; i++)
                {
                    myitems.Add(new Weldano.AmisysItem(Keywords[i].KeyValue__Z_KeyValue, Keywords[i].GrpNo__Z_GrpNo));
                }
                frmList.Myitems = myitems;

                frmList.X_Axis = this.gbWork.Location.X + 650;
                frmList.Y_Axis = this.gbWork.Location.Y + 45;

                frmList.W_Width = 300;
                frmList.H_Height = 350;

                if (e.KeyCode == Keys.Return) frmList.EnterKeyPressed = true; else frmList.EnterKeyPressed = false;
                frmList.ShowDialog();

                selItem = frmList.SelItem;
                frmList.Dispose();

                this.txtDeliveryAt.Text = selItem.Text;

                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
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

        /// <summary>
        /// The transport remarks list opens only when the Remarks1 INI key is "T" (default "F").
        /// Otherwise the key press is left alone and the box accepts free typing.
        /// </summary>
        private void txtTranRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                String Remarks1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "Remarks1", "F");

                if (Remarks1 == "T")
                {
                    AmisysItem selItem;
                    ABM_6.MDI.frmList frmList = new ABM_6.MDI.frmList();
                    frmList.strKeyCode = "Remarks2";
                    frmList.intKeyNo = 16;




                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frmList.InputText = (e.KeyCode).ToString();
                    }

                    var Keywords = new List<ABM6_Item.Keyword>();
                    Keywords = Program.ObjKeywordDL.FillList(16);

                    var myitems = new List<AmisysItem>();
                    for (int i = 0; i < Keywords.Count; i++)
                    {
                        myitems.Add(new Weldano.AmisysItem(Keywords[i].KeyValue__Z_KeyValue, Keywords[i].GrpNo__Z_GrpNo));
                    }
                    frmList.Myitems = myitems;

                    // These two remark lists use fixed coordinates instead of an offset from
                    // gbWork, and they do not set EnterKeyPressed.
                    frmList.X_Axis = 195;
                    frmList.Y_Axis = 0;
                    frmList.W_Width = 300;
                    frmList.H_Height = 350;
                    frmList.ShowDialog();

                    selItem = frmList.SelItem;
                    frmList.Dispose();



                    this.txtTranRemarks.Text = selItem.Text;

                    SendKeys.Send("{TAB}");
                }
                else
                {
                    ;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // This handler reads the Remarks2 INI key, though its local variable is named
                // Remarks1. The list opens only when that key is "T".
                String Remarks1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "Remarks2", "F");

                if (Remarks1 == "T")
                {
                    AmisysItem selItem;
                    ABM_6.MDI.frmList frmList = new ABM_6.MDI.frmList();
                    frmList.strKeyCode = "Remarks";
                    frmList.intKeyNo = 16;




                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frmList.InputText = (e.KeyCode).ToString();
                    }

                    var Keywords = new List<ABM6_Item.Keyword>();
                    // The list is filled from keyword group 16, the same group as the transport
                    // remarks and the group set as intKeyNo.
                    Keywords = Program.ObjKeywordDL.FillList(16);

                    var myitems = new List<AmisysItem>();
                    for (int i = 0; i < Keywords.Count; i++)
                    {
                        myitems.Add(new Weldano.AmisysItem(Keywords[i].KeyValue__Z_KeyValue, Keywords[i].GrpNo__Z_GrpNo));
                    }
                    frmList.Myitems = myitems;

                    frmList.X_Axis = 195;
                    frmList.Y_Axis = 0;
                    frmList.W_Width = 300;
                    frmList.H_Height = 350;
                    frmList.ShowDialog();

                    selItem = frmList.SelItem;
                    frmList.Dispose();



                    // The chosen remark replaces the whole box text before focus moves on with a
                    // Tab.
                    this.txtRemarks.Text = selItem.Text;

                    SendKeys.Send("{TAB}");
                }
                else
                {
                    ;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

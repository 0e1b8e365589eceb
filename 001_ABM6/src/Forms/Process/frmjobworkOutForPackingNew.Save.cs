/*
 * Handles saving, printing and closing for a packing job-work out entry, along with the grid, text
 * box and pop-up list events of the same form. btnSave_Click checks the date, entry number,
 * duplicates, worker and item lines in turn. It then calls Set_DataObject to fill ObjInvoice and
 * passes it to Save_PackingOut, as a new record or as an update depending on SaveFlag. After a
 * successful save it fetches the next number, rebuilds the grid and, if the INI file says so,
 * offers to print through Direct_Print_AfterSave. The grid handlers share blnGridChanged, which
 * gates total recalculation, and Flag, which blocks deletes during an edit. Most handlers catch
 * every exception, show it and write it to the exception log.
 */
using ClassLibrary1;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ABM6_Account;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Item;

using ABM_6.Reports.Master;
using LorraTor;
using System.Reflection;
using Weldano;
using ObbeNix;
namespace ABM_6.Forms.Process
{
    public partial class frmjobworkOutForPackingNew : Form
    {
        #region........FORM BUTTON CLICK ...........       

        /// <summary>
        /// Runs its checks in order and returns at the first failure with focus on the offending
        /// control, so a record is saved only when all of them pass. TmpMaxId stays 0 unless a save
        /// call returns a positive id, and everything after the save keys off that value.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The start entry records SaveFlag, which decides below whether the record is inserted
            // ("New") or updated ("Edit"); any other value skips both branches.
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
            long TmpMaxId = 0;
            string PrintFlag = "T";
            string Errormsg = "";

            try
            {
                // Validate_Date_License returns false and puts the reason in Errormsg through the
                // ref argument; that text is what the warning shows.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref Errormsg))
                {
                    MessageBox.Show(Errormsg, "Message", MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                List<ABM6_Invoice.Defination.Invoice> listinvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // The duplicate check uses txtInvoiceNo, which txtInvNo_TextChanged rebuilds from
                // txtInvNo, together with the prefix and the two suffix boxes and the current
                // ItemId.
                if (ObjJobworkDL.Check_Invoice_Duplication(txtInvoiceNo.Text.ToString(), txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), txtInvSuffix.Text.ToString(), "", ItemId))
                {
                    MessageBox.Show("This Job No Is alredy exist", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // An empty SelText means no worker was picked from the list, even if something was
                // typed.
                if (alstWorker.SelText == "")
                {
                    MessageBox.Show("Please Select Worker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstWorker.Focus();
                    return;
                }

                // Counts grid rows whose column 10 holds "I"; rows with any other marker are not
                // counted. For example, three rows of which one is marked "I" give withoututr = 1
                // and the save goes on. A null value in column 10 throws on ToString and ends in
                // the catch block, so nothing is saved.
                int withoututr = 0;
                int i;
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        withoututr = withoututr + 1;
                    }
                }

                if (withoututr == 0)
                {
                    MessageBox.Show("Please Add Item", "Message", MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    // Focus goes to the group combo in direct mode, where items are picked by
                    // group, and otherwise to the second worker list.
                    if (chkDirect.Checked)
                    {
                        cmbgrp.Focus();
                    }
                    else
                    {
                        alstWorker1.Focus();
                    }
                    return;
                }

                // Set_DataObject copies the form controls and grid into ObjInvoice; the grid count
                // above does not guarantee it produced detail lines, so the detail list is checked
                // again here.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbgrp.Focus();
                    return;
                }

                // A new record has an empty WhereCondition; Save_PackingOut returns a positive id
                // on success, and that id is later used as the challan id for printing.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    TmpMaxId = ObjJobworkDL.Save_PackingOut(ObjInvoice);

                    if (TmpMaxId > 0)
                    {
                        LogMessage = "Record Saved Succesfully ";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK,MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // Clear_Controls resets the entry controls so the form is ready for the
                        // next record.
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        PrintFlag = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    // ItemId is refreshed from the record being edited before the update runs.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // The update targets a single row by id, for example Id__IM_Id 57 gives
                    // "IM_Id=57".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    TmpMaxId = ObjJobworkDL.Save_PackingOut(ObjInvoice);

                    if (TmpMaxId > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information",MessageBoxButtons.OK,MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // Close does not leave this method, so the next-number lookup and the
                        // print prompt below still run after an update.
                        Close();

                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        PrintFlag = "F";
                    }
                }

                // Runs after any save attempt, successful or not. Writing the number into txtInvNo
                // fires txtInvNo_TextChanged, which rebuilds txtInvoiceNo for the same prefix.
                int iGetNextNo = 0;
                iGetNextNo = ObjJobworkDL.GetInvNoTypeWise(txtPrefix.Text);
                txtInvNo.Text = iGetNextNo.ToString();
                // Turning the flag off stops CurrentCellChanged and CellValueChanged from
                // recalculating totals while the grid is torn down below.
                blnGridChanged = false;

                if (TmpMaxId > 0)
                {
                    // Rows and columns are both removed and AddColumns rebuilds the empty layout,
                    // but only when the save returned an id.
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                long ChallanNo = TmpMaxId;
                // The INI setting is read only after a successful save; the default "F", or a
                // failed save, skips the print prompt entirely.
                PrintFlag = TmpMaxId > 0 ? INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutNewForPacking", "PrintFlag", "F") : "F";

                if (PrintFlag != "F")
                {
                    DialogResult dr = MessageBox.Show("Do you Want To Print ", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (dr)
                    {
                        case DialogResult.Yes:

                            // The saved id is passed on so the report is filled from the record
                            // just written.
                            Direct_Print_AfterSave(ChallanNo, PrintFlag);
                            break;

                        case DialogResult.No:
                            break;

                    }
                   
                }

                alstWorker.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints one saved challan. It clears the report staging data, copies the record with the
        /// given Id into it, and then either sends JobOutPacking.rpt straight to the printer or
        /// opens it in the viewer, depending on chkPrintPreview. The report is filtered by this
        /// machine's MacId, passed as its first parameter.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                string RpfFileName = "";
                string PrinterName = "";

                // The staging data is cleared before the insert below, so the report is built from
                // this record's rows.
                int DelRow = ObjJobworkDL.Delete_rpt_invoice();

                string InvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "InvTypeOption", "");
               
                // Originaldup is a form-level field, so this value stays set after the method
                // returns.
                Originaldup = "Original";

               
                // This local ObjInvoice hides the form field of the same name, so the form's
                // record object is not touched here.
                BaseInvoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                char Excise = 'T';

              
                // Excise and PrintFlag are overwritten with fixed values whatever was passed in,
                // and these are what the insert call receives.
                Excise = 'Y';
                PrintFlag = "Jobwork Out Packing";

                string a = txtPrefix.Text;
                // Copies record Id into the report data under the fixed label, the excise marker
                // and the current prefix from txtPrefix.
                ObjJobworkDL.InsertData_FromJobworkIn_Torpt_invoiceProcess3(Id, PrintFlag, Excise, a);

                rptViewerCustomer ObjrptViewerCustomer = new rptViewerCustomer();
                ObjrptViewerCustomer.ReportName = "JobOutPacking.rpt";
                RpfFileName = "JobOutPacking.rpt";
                ObjrptViewerCustomer.ReportPath = Program.oGlobal.RptPath;

                // The viewer is told to expect three parameters; the array has ten slots, but only
                // slot 0 is filled, with the machine id.
                ObjrptViewerCustomer.ParameterFieldCount = 3;
                string[] ReportParameterArray = new string[10];
                ReportParameterArray[0] = Program.oGlobal.MacId.ToString();

                // With preview off, the static MyDirect_PrintToPrinter prints without showing the
                // viewer; with it on, the viewer gets the machine id through item[0] and opens.
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(RpfFileName, Program.oGlobal.RptPath, 3, ReportParameterArray);
                }
                else if (chkPrintPreview.Checked)
                {
                    ObjrptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                    ObjrptViewerCustomer.Show();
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
        /// Asks before closing; any answer other than No closes the form, whatever SaveFlag is.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult dlg = MessageBox.Show("Do You want to Close  ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dlg != DialogResult.No)
                {
                    Close();

                    if (SaveFlag == "Edit" || SaveFlag == "View")
                    {
                        Close();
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

        #region ..........  FORM TEXT CHANGED ............
        /// <summary>
        /// Keeps txtInvoiceNo in step with the plain number in txtInvNo. An empty box passes 0, and
        /// "12" passes 12 to GetInvoiceNumber. Non-numeric text makes Convert.ToInt32 throw, which
        /// is caught and shown, and txtInvoiceNo keeps its old value.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Int32 number = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    number = Convert.ToInt32(txtInvNo.Text);
                }

                txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(number);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region ...............  Cell Value Click... ............
        /// <summary>
        /// Recalculates the grid through AmiGridView.InvoiceGridCalculate with "F" on each cell
        /// move, but only while blnGridChanged is set; btnSave_Click clears the flag so that
        /// rebuilding the grid does no work here.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {

                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int RowCount = dataGridView1.Rows.Count;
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
        /// Loads the double-clicked line back into the entry controls. Direct mode also relabels
        /// btnAdd as "Edit" and uses Fill_Controls_From_GridView; otherwise
        /// Fill_Controls_From_GridView1 is used.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {

            try
            {
                if (chkDirect.Checked)
                {
                    btnAdd.Text = "Edit";
                    Fill_Controls_From_GridView();
                }
                else
                {

                    Fill_Controls_From_GridView1();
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
        /// Same gated recalculation as CurrentCellChanged, triggered by a value change instead of a
        /// cell move.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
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
        /// Lets the user delete only item lines, marked "I" in column 10. Setting e.Cancel keeps
        /// the row, and it is made visible again. While Flag is "E", every delete is refused so the
        /// line being edited cannot disappear before it is added back.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // The row is the one being deleted, e.Row.
                int CurrRow = e.Row.Index;
                string withoututr = "";
                if (dataGridView1[10, CurrRow].Value.ToString() == "I")
                {
                    withoututr = "T";
                }
               
                // Item lines are handed to Delete_RowFrom_ItemGridView with the same event args;
                // any other row is kept.
                if (withoututr == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region...................  DataGridView Event.................

        /// <summary>
        /// Runs after a row has actually been removed, so Fill_SequenceNo renumbers the remaining
        /// lines without gaps.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region ................ KeyPress..............
        /// <summary>
        /// KeyPressValidation gets the box by ref and filters the typed character through the event
        /// args.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                KeyPressValidation(ref txtRate, e);



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region ................ enter ...............
        /// <summary>
        /// Selecting all on entry means the first key typed replaces the old value instead of
        /// adding to it.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same select-all on entry, so typing replaces the whole remark.
        /// </summary>
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The try block is empty, so entering this box does nothing.
        /// </summary>
        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region .............Form KeyPress ..............

        /// <summary>
        /// The Enter key (character 13) is turned into a Tab, so Enter moves focus to the next
        /// control.
        /// </summary>
        private void frmjobworkOutForPackingNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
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
        /// Same Enter-to-Tab step for the worker list, so pressing Enter after picking a worker
        /// moves on.
        /// </summary>
        private void alstWorker_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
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


        #region  ......... . ListItemShow ... .........

       
        /// <summary>
        /// Positions the item list relative to the group box and limits it to the group chosen in
        /// cmbgrp. SelectedItem must be a AmisysItem, or the cast throws.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                // The list pops up at a fixed offset from the group box. The selected group's
                // Value limits the items shown, and "--ALL--" carries 0.
                alstItem.X_Axis = gbContainer.Location.X + 160;
                alstItem.Y_Axis = gbContainer.Location.Y + 260;
                alstItem.GrpNo = ((AmisysItem)cmbgrp.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The filter mode comes from the company INI and defaults to "false".
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Makes the whole grid read-only except column 28 on any row other than the last. For
        /// example, with 5 rows, cell (28, 3) is editable and cell (28, 4) is not.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int Rowcount = dataGridView1.Rows.Count;
                int col = cell.ColumnIndex;
                int row = cell.RowIndex;
                if (col == 28 && row != Rowcount - 1)
                {
                    dataGridView1.ReadOnly = false;

                }
                else
                    dataGridView1.ReadOnly = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// True when a grid line holds this picture in its image column (added or loaded lines,
        /// and a clicked line shown in pictureBox1), so it must not be disposed.
        /// </summary>
        private bool Grid_Holds_Image(Image img)
        {
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                // The image sits in the last column, and because Value is typed as object, ==
                // compares references, so only the very same Image instance matches.
                if (row.Cells[dataGridView1.Columns.Count - 1].Value == img)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Runs only for a real selection (SelId &gt; 0). The remark box is enabled only for the
        /// configured default new item and is cleared for any other item.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {
                    string filepath;
                    if (alstItem.SelId == Program.oGlobal.DefaultNewItem)
                    {
                        txtRemarkMini.Enabled = true;
                    }
                    else
                    {
                        txtRemarkMini.Enabled = false;
                        txtRemarkMini.Text = "";
                    }
                    // The picture path is ItemImagesPath + CmpCode + "\Item\" + id + ".jpg", so
                    // item 25 loads ...\Item\25.jpg. When no such file exists, the previous
                    // picture stays in place.
                    filepath = Program.oGlobal.ItemImagesPath + Program.oGlobal.CmpCode + @"\Item\" + alstItem.SelId + ".jpg";
                    if (File.Exists(filepath))
                    {
                        // The old picture is replaced first and disposed only when no grid line
                        // still references it, so lines that share it keep a usable image.
                        Image oldImage = pictureBox1.Image;
                        pictureBox1.Image = new Bitmap(filepath);
                        if (oldImage != null && !Grid_Holds_Image(oldImage))
                        {
                            oldImage.Dispose();
                        }
                        pictureBox1.ImageLocation = filepath;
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

        #region .... frm_Load
        /// <summary>
        /// Set on the first activation and never reset, so the setup in the Activated handler runs
        /// once for the life of the form.
        /// </summary>
        private bool blnFormActivated = false;

        /// <summary>
        /// Activated fires each time the form regains focus, so columns, controls and the group
        /// list are set up on the first activation only.
        /// </summary>
        private void frmjobworkOutForPackingNew_Activated(object sender, EventArgs e)
        {
            #region .............. Set User Rights ................
            try
            {
                // This entry is written on every activation, before the guard returns early.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (blnFormActivated)
                {
                    return;
                }
                blnFormActivated = true;
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                pictureBox1.ImageLocation = "";
                this.CancelButton = btnCancel;

                // Builds the grid layout, resets the controls and fills the group combo before the
                // INI and flag settings below are applied to the checkboxes.
                AddColumns();
                Clear_Controls();
                Fill_ComboItemGrp();

                if (SaveFlag == "New")
                {
                    alstWorker.Focus();
                }
                else if (SaveFlag == "Edit")
                {
                    alstWorker1.Enabled = false;
                    chkDirect.Enabled = false;
                }


                // Preview defaults to "T"; a value other than "T" or "F" leaves the checkbox as
                // the designer set it.
                string PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutNewForPacking", "PrintPreview", "T");
                if (PrintFlag == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintFlag == "F")
                {
                    chkPrintPreview.Checked = false;
                }

                // DirectJobworkFlag decides whether the form opens in direct mode; any value other
                // than "T" turns it off.
                if (DirectJobworkFlag == "T")
                {
                    chkDirect.Checked = true;
                }
                else
                {
                    chkDirect.Checked = false;
                }

                alstWorker.Focus();
                btnRecord.Enabled = false;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Select-all on entry, so typing replaces the whole meter value.
        /// </summary>
        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtMeterQty.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the group combo with "--ALL--" (value 0) first, then one entry per item group with
        /// its id as the value. When groups exist, the text is set to the first real group at index
        /// 1; an empty list leaves only "--ALL--".
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            List<ItemGroup> lstGrp = new List<ItemGroup>();
            try
            {
                lstGrp = Program.ObjItemDL.ComboItemGroup();
                cmbgrp.Items.Clear();

                cmbgrp.Items.Add(new AmisysItem("--ALL--", 0));
                string subGroup = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkInNew", "ItemGroupId", "10100002");
                if (lstGrp.Count > 0)
                {
                    for (int i = 0; i < lstGrp.Count; i++)
                    {
                        cmbgrp.Items.Add(new AmisysItem(lstGrp[i].Name__IM_ItemName.ToString(), lstGrp[i].Id__IM_ItemId));
                    }
                    cmbgrp.Text = cmbgrp.Items[1].ToString();
                }

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

        private void txtP_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtTotal_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Picking an entry here sets the number series. The selected account's
        /// ContactPerson1__AD_CtPerson1 value becomes the prefix, the next number for that prefix
        /// goes into txtInvNo, and the formatted number goes into txtInvoiceNo. A selection that is
        /// not an AmisysItem throws in the cast and is caught.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int Selid = int.Parse((((AmisysItem)cmbsales.SelectedItem).Value.ToString()));

                AccountDetail ObjAccount = new AccountDetail();
                ObjAccount = ObjJobworkDL.Read(Selid);
                txtPrefix.Text = ObjAccount.ContactPerson1__AD_CtPerson1;
                string InvoicePrefix = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(ObjJobworkDL.GetInvNoTypeWise(InvoicePrefix));
                int number = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(number);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the supplier list 30 pixels right of the worker list at 500 by 500, loaded with
        /// the accounts in the supplier group.
        /// </summary>
        private void alstSupp_ShowList()
        {
            try
            {
                alstSupp.X_Axis = alstWorker.Location.X + 30;
                alstSupp.Y_Axis = alstWorker.Location.Y;
                alstSupp.W_Width = 500;
                alstSupp.H_Height = 500;
                alstSupp.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplier.ToString());
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void label16_Click(object sender, EventArgs e)
        {

        }

        private void txtRate_TextChanged(object sender, EventArgs e)
        {

        }

        private void label12_Click(object sender, EventArgs e)
        {

        }

        private void txtcut_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// KeyPressValidation filters each key typed into the pieces box, through the ref control
        /// and the event args.
        /// </summary>
        private void txtPcsR_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                KeyPressValidation(ref txtPcsR, e);



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same key filtering through KeyPressValidation for the meter quantity box.
        /// </summary>
        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                KeyPressValidation(ref txtMeterQty, e);



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same key filtering through KeyPressValidation for the cut box.
        /// </summary>
        private void txtcut_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                KeyPressValidation(ref txtcut, e);



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same key filtering through KeyPressValidation for the total meters box.
        /// </summary>
        private void txtTmtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                KeyPressValidation(ref txtTmtrs, e);



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Pending meters are recalculated on every change to the meter quantity, including changes
        /// made in code.
        /// </summary>
        private void txtMeterQty_TextChanged(object sender, EventArgs e)
        {
            try
            {
                calculat_PendingMtrs();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



    }
}

/*
 * Handles saving a purchase return from this form, plus the grid, lookup and key events that
 * support data entry. btnSave_Click checks the dates against the license, the supplier, the
 * supplier invoice number and duplicate numbers, then builds ObjInvoice through Set_DataObject and
 * passes it to Save_PurchaseReturn_VALRALIN in "New" or "Edit" mode. A result of 9 is treated as a
 * bill-number clash, and a positive result clears and rebuilds the grids and may offer printing
 * through Direct_Print_AfterSave, which opens one or two report viewers. The grid handlers
 * recalculate totals only while blnGridChanged is true, and they limit editing and deletion by
 * columns 34 and 10. Most handlers catch any exception, show it and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LorraTor;
using Weldano;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Reference.Defination;
using ABM6_Item;
using ABM_6.Forms.Invoice;
using ABM_6.Reports.Master;
using ABM6_reference;
using ClassLibrary1;
using CrystalDecisions.CrystalReports.Engine;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnNewVALRALIN : Form
    {
        #region Form Event
        private void btnSave_Click(object sender, EventArgs e)
        {
            // SaveResult stays 0 until the data layer answers, so any early return or exception
            // leaves the print prompt and grid rebuild below unreached.
            long SaveResult = 0;
            string strData = "";
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + this.SaveFlag);

                // An empty purchase-return account combo stops the save before any other check,
                // because the return must post against that account.
                if (cmbsales.Text == "")
                {
                    MessageBox.Show("You Can not Save this Record. Please Set Variable - Purchase Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                   return;
                }

                #region Validation
                SaveResult = 0;
                strData = "";

                // Each date is checked only when its picker is both visible and enabled, so hidden
                // or locked dates never block a save. strData is cleared before each check so that
                // only the current picker's message is shown.
                if (dtpDate.Visible == true && dtpDate.Enabled == true)
                {
                    // Validate_Date_License returns false when the date is rejected and puts the
                    // text to show into strData by reference.
                    if (!MyString.Validate_Date_License(dtpDate.Value, ref strData))
                    {
                        MessageBox.Show(strData, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpDate.Focus();
                        return;
                    }
                }

                strData = "";
                if (dtpChallanDate.Visible == true && dtpChallanDate.Enabled == true)
                {
                    if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref strData))
                    {
                        MessageBox.Show(strData, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpChallanDate.Focus();
                        return;
                    }
                }

                strData = "";
                if (dtpLrDate.Visible == true && dtpLrDate.Enabled == true)
                {
                    if (!MyString.Validate_Date_License(dtpLrDate.Value, ref strData))
                    {
                        MessageBox.Show(strData, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpLrDate.Focus();
                        return;
                    }
                }

                List<ABM6_Invoice.Defination.Invoice> locItemOrderLst = new List<ABM6_Invoice.Defination.Invoice>();

                // SelText is empty when no supplier has been picked from the list, and SelId below
                // is only read after this check passes.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }

                if (txtPurchaseInvNo.Text.ToString() == "")
                {
                    MessageBox.Show("Please Enter Purchase InvoiceNum", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                long CmbCustId = alstCustomer.SelId;
                string RefInvNo = txtPurchaseInvNo.Text.ToString();
                // txtInvoiceNo holds the formatted number that txtInvNo_TextChanged fills in. Text
                // that is not numeric throws here and is reported by the catch at the end, so
                // nothing is saved.
                int tInvNo = Convert.ToInt32(txtInvoiceNo.Text.ToString());

                // Checks our own bill number (prefix, suffix and number) against stored records.
                // GvId is passed along with the number.
                bool IfExist = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), tInvNo, GvId);

                if (IfExist == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvoiceNo.Focus();
                    return;
                }

                // Checks the supplier's invoice number for the chosen supplier and prefix, so one
                // supplier bill cannot be returned under two entries.
                bool ifDupliate = ObjPurchaseDL.IsDuplicate_Record(CmbCustId, RefInvNo.ToString(), txtPrefix.Text.ToString(), GvId);
                if (ifDupliate == true)
                {
                    MessageBox.Show("Purchase InvoiceNum is  Already Exist", "Warning",
                                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                // Copies the header fields and grid rows into ObjInvoice. The item-count check
                // below depends on this having run first.
                this.Set_DataObject();

               // Zero detail rows means the grid had no item lines, so the save is refused.
               if (ObjInvoice.InvoiceItemDetail.Count<1)
                   {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;

                   }
               
                #endregion

                #region  Save New
                if (this.SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    // The same save method serves both modes; SaveFlag and WhereCondition on
                    // ObjInvoice tell it whether to insert or update.
                    SaveResult = ObjPurchaseDL.Save_PurchaseReturn_VALRALIN(ObjInvoice, ObjreferenceMLst);

                    // In New mode a result of 9 means the bill number was taken when the save ran,
                    // and the user may move to the next number instead.
                    if (SaveResult == 9)
                    {
                        string Msg = "Bill No " + tInvNo.ToString() + "   Already Exists " + System.Environment.NewLine;
                        Msg = Msg + " Do you want to incerement bill no from " + tInvNo.ToString() + " to " + (tInvNo + 1).ToString() + " ???";
                        DialogResult dres = MessageBox.Show(Msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (dres)
                        {
                            case DialogResult.No:
                                {
                                    txtInvNo.Focus();
                                    return;
                                }
                            case DialogResult.Yes:
                                {
                                    // Setting txtInvNo fires txtInvNo_TextChanged, which
                                    // recomputes txtInvoiceNo before the recursive call. For
                                    // example, with txtInvoiceNo "104", txtInvNo becomes "105",
                                    // txtInvoiceNo is rebuilt from 105, and the whole validation
                                    // and save run again. Another clash asks the same question
                                    // once more.
                                    txtInvNo.Text = (tInvNo + 1).ToString();
                                    btnSave_Click(sender, e);
                                    return;
                                }
                        }
                    }

                    // Any positive result other than 9 counts as saved; Clear_Controls resets the
                    // entry fields for the next return.
                    if (SaveResult > 0)
                    {
                        LogMessage = "Record Succesfully Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                #endregion
                #region  Save Edit

                else if (this.SaveFlag == "Edit")
                {
                    // Keeps the id of the record being edited before the save runs.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    ObjInvoice.SaveFlag = "Edit";
                    // The update is limited to the loaded record; for example, an id of 57 gives
                    // "IM_Id=57".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Set_DataObject();

                    SaveResult = ObjPurchaseDL.Save_PurchaseReturn_VALRALIN(ObjInvoice, ObjreferenceMLst);
                    // In Edit mode a bill-number clash is only reported; no increment is offered,
                    // because the existing record keeps its number.
                    if (SaveResult == 9)
                    {
                        string Msg = "Bill No " + tInvNo.ToString() + "   Already Exists " + System.Environment.NewLine;
                        MessageBox.Show(Msg);
                        txtInvNo.Focus();
                        return;
                    }

                    // An edit counts as updated only when the result is greater than 1. On success
                    // the form is cleared and closed.
                    if (SaveResult > 1)
                    {
                        LogMessage = "Record Update Successfully";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        Clear_Controls();
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                #endregion
                // Turned off so that the CurrentCellChanged and CellValueChanged handlers, which
                // recalculate only while it is true, skip totals while the grids are cleared and
                // rebuilt.
                blnGridChanged = false;

                // Both grids lose their rows and columns, and AddColumns and Set_DataGridView lay
                // them out again from scratch for the next entry.
                if (SaveResult > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();

                    DataGridView2.Rows.Clear();
                    DataGridView2.Columns.Clear();

                    AddColumns();
                    Set_DataGridView();
                }

                // The company INI key decides whether printing is offered at all; the default "F"
                // turns it off, and any other value turns it on.
                string PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintFlag", "F");
                if (PrintFlag != "F" && SaveResult > 0)
                {
                    DialogResult _result = MessageBox.Show("Do you Want To Print ", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (_result)
                    {
                        case DialogResult.Yes:
                            {
                                // The save result is passed as the id of the record to print.
                                Direct_Print_AfterSave(SaveResult, PrintFlag);
                                break;
                            }
                        case DialogResult.No:
                            {
                                break;
                            }
                    }
                }

                alstCustomer.Focus();



                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  End.");
            }
            catch (Exception _e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _e.Message + " Source : " + _e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints or previews the record with the given id. The user first picks one or more
        /// invoice types in frmInvoiceMultiTypeNew. If the first two report names returned are the
        /// same, or only one is returned, a single viewer gets every chosen type. Otherwise the
        /// first report gets the first type and the second report gets the rest. For example, three
        /// types with reports "A" and "B" give viewer A with type 0, and viewer B with types 1 and
        /// 2.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                int j = 0;
                long[] intid = new long[1];
                List<long> longList = new List<long>();

                // The viewer takes an array of record ids; here it holds just the one saved
                // record.
                intid[j] = Id;


                string InvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturnList", "InvTypeOption", "");

                frmInvoiceMultiTypeNew frmInvoiceMultiTypeNew = new frmInvoiceMultiTypeNew();
                frmInvoiceMultiTypeNew.SectionName = "PurchaseReturnList";
                // The picker is modal, so item, itemid and ReportNameInvoice are read only after
                // the user closes it.
                frmInvoiceMultiTypeNew.ShowDialog();
                itemType = frmInvoiceMultiTypeNew.item;
                ReportNameInvoice = frmInvoiceMultiTypeNew.ReportNameInvoice;

                // No type chosen means the user backed out, so nothing is printed.
                if (itemType.Length == 0)
                {
                    return;
                }

                int totalitems = itemType.Length;
                long[] Lrptid = new long[totalitems];
                // The array allocated just above is replaced by the picker's own id array, so
                // Lrptid ends up with whatever length the picker returns.
                Lrptid = frmInvoiceMultiTypeNew.itemid;

                string HeaderVisible = "Y";

                rptViewer frm = new rptViewer();

                frm.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                string ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                // ReportName starts equal to frm.ReportName and only changes when a second report
                // name exists, which decides between one viewer and two.
                if (ReportNameInvoice.Length > 1)
                {
                    ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                }

                if (ReportName == frm.ReportName)
                {

                    frm.ReportPath = Program.oGlobal.RptPath;

                    // An unchecked preview box sends the report straight to the printer ("T")
                    // instead of showing it on screen.
                    if (chkPrintPreview.Checked == false)
                    {
                        frm.DirectPrint = "T";
                    }

                    // MaxCounter1 defaults to "20" when the INI key is missing and is passed to
                    // the report as the DMFactor parameter.
                    string MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturnList", "MaxCounter1", "20");

                    List<AmisysItem> myParameterList = new List<AmisysItem>();

                    // Each parameter is a name and a value; HeaderVisible is always "Y" here, and
                    // FooterName carries the company name.
                    myParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    myParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    myParameterList.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));

                    frm.ParameterList = myParameterList;


                    frm.intid = intid;
                    frm.Rptid = Lrptid;
                    frm.Show();

                }
                else
                {
                    frm.ReportPath = Program.oGlobal.RptPath;

                    if (chkPrintPreview.Checked == false)
                    {
                        frm.DirectPrint = "T";
                    }

                    string MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturnList", "MaxCounter1", "20");

                    List<AmisysItem> myParameterList = new List<AmisysItem>();

                    myParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    myParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    myParameterList.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));

                    frm.ParameterList = myParameterList;

                    frm.intid = intid;

                    // The first viewer gets only the first chosen type's id, paired with the first
                    // report name.
                    long[] ab = new long[1];
                    ab[0] = Lrptid[0];

                    frm.Rptid = ab;
                    frm.Show();

                    // A new viewer instance is needed, because the first one is already shown with
                    // its own report and parameters.
                    frm = new rptViewer();


                    frm.ReportName = ReportNameInvoice[1].ToString() + ".rpt";

                    frm.ReportPath = Program.oGlobal.RptPath;

                    if (chkPrintPreview.Checked == false)
                    {
                        frm.DirectPrint = "T";
                    }

                    MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturnList", "MaxCounter1", "20");

                    myParameterList = new List<AmisysItem>();

                    myParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    myParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    myParameterList.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));

                    frm.ParameterList = myParameterList;

                    frm.intid = intid;
                    // Copies every chosen type except the first. For example, ids {4, 7, 9} give
                    // {7, 9} for the second report.
                    ab = new long[totalitems - 1];
                    for (int k = 0; k < totalitems - 1; k++)
                    {
                        ab[k] = Lrptid[k + 1];
                    }

                    frm.Rptid = ab;
                    frm.Show();
                }
            }
            catch (Exception _e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _e.Message + " Source : " + _e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Confirmation is asked unless the Common/CloseWindowProbing INI key is set to
                // something other than its default "T"; answering No keeps the form open.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult _result = MessageBox.Show("Do You want to Close the Purchase Return ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (_result == DialogResult.Yes) { }
                    else return;
                }

                this.Close();

                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    this.Close();
                }
            }
            catch (Exception _e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _e.Message + " Source : " + _e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int InvNo = 0;
                // Empty text maps to 0 so the number lookup still runs; non-numeric text throws
                // and is reported by the catch.
                if(txtInvNo.Text.Length > 0)
                {
                    InvNo = Convert.ToInt32(txtInvNo.Text);
                }
                // The data layer turns the plain number into the full invoice number shown in
                // txtInvoiceNo, which btnSave_Click later parses and checks for duplicates. The
                // bale number mirrors the typed number.
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvNo);
                txtBaleNo.Text = txtInvNo.Text;
            }
            catch (Exception _e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _e.Message + " Source : " + _e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // Totals are recalculated only while blnGridChanged is true, so rebuilding or
                // loading the grid does not trigger this work.
                if (blnGridChanged)
                {
                    // After the grid calculation, the last row, which CellEnter keeps read-only,
                    // holds the values copied into txtP (column 28) and txtTotal (column 35). An
                    // empty grid makes Row - 1 invalid, and that error is caught below.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                    int Row = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, Row - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, Row - 1].Value.ToString();
                }
            }
            catch (Exception _e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _e.Message + " Source : " + _e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The Add button caption switches to "Edit" so the next add replaces the
                // double-clicked line rather than appending one.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception _e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _e.Message + " Source : " + _e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Same recalculation as CurrentCellChanged, so a typed cell value updates txtP and
                // txtTotal at once.
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                    int Row = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, Row - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, Row - 1].Value.ToString();
                }
            }
            catch (Exception _e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _e.Message + " Source : " + _e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // While a line is being edited (Flag "E"), deletion is refused and the row is kept
                // visible, because the entry controls still hold that row's data.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.",
                                  "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                long Rows = dataGridView1.Rows.Count;
                string ItemType = "";

                int RowIndex = e.Row.Index;

                // Only rows whose column 10 holds "I" can be deleted, and they are removed through
                // Delete_RowFrom_ItemGridView. Any other row, such as the totals row, is kept by
                // cancelling the event.
                if (dataGridView1[10, RowIndex].Value.ToString() == "I")
                {
                    ItemType = "T";
                }

                if (ItemType == "T")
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
            catch (Exception _e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _e.Message + " Source : " + _e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // Runs only after UserDeletingRow let the deletion go through, so Fill_SequenceNo
                // works on the grid without the removed row.
                Fill_SequenceNo();
            }
            catch (Exception _e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _e.Message + " Source : " + _e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The text box is passed by reference so KeyPressValidation can judge the key
                // against that box's current text.
                KeyPressValidation(ref txtMeterQty, e);
            }
            catch (Exception _e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _e.Message + " Source : " + _e.Source;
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
            catch (Exception _e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _e.Message + " Source : " + _e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }       
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem AmItem;

                // Opens the keyword picker for keyword group 12 and copies the chosen entry's text
                // into txtTransport.
                MDI.frmList oFrmList = new MDI.frmList();
                oFrmList.strKeyCode = "Transport";
                oFrmList.intKeyNo = 12;
                List<Keyword> KeywordList = new List<Keyword>();
                KeywordList = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> myitems = new List<AmisysItem>();

                for (int i = 0; i < KeywordList.Count; i++)
                {
                    // Each keyword's value is used as the item text and its group number as the
                    // item value.
                    myitems.Add(new AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, KeywordList[i].GrpNo__Z_GrpNo));

                }

                oFrmList.Myitems = myitems;
                // The picker opens 20 pixels to the right of the text box it fills, at a fixed 320
                // by 350 size.
                oFrmList.X_Axis = txtTransport.Location.X + 20;
                oFrmList.Y_Axis = txtTransport.Location.Y;
                oFrmList.W_Width = 320;
                oFrmList.H_Height = 350;
                oFrmList.ShowDialog();
                AmItem = oFrmList.SelItem;
                txtTransport.Text = AmItem.Text;
            }
            catch (Exception _e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _e.Message + " Source : " + _e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem AmItem;

                MDI.frmList oFrmList = new MDI.frmList();
                // Same pattern as btnTransport_Click, but it reads keyword group 11 and fills
                // txtDeliveryAt.
                oFrmList.strKeyCode = "DeliveryAt";
                oFrmList.intKeyNo = 11;
                List<Keyword> KeywordList = new List<Keyword>();
                KeywordList = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> myitems = new List<AmisysItem>();

                for (int i = 0; i < KeywordList.Count; i++)
                {
                    myitems.Add(new AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, KeywordList[i].GrpNo__Z_GrpNo));

                }

                oFrmList.Myitems = myitems;
                oFrmList.X_Axis = txtDeliveryAt.Location.X + 20;
                oFrmList.Y_Axis = txtDeliveryAt.Location.Y;
                oFrmList.W_Width = 320;
                oFrmList.H_Height = 350;
                oFrmList.ShowDialog();
                AmItem = oFrmList.SelItem;
                txtDeliveryAt.Text = AmItem.Text;
            }
            catch (Exception _e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _e.Message + " Source : " + _e.Source;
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
            catch (Exception _e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _e.Message + " Source : " + _e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception _e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _e.Message + " Source : " + _e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception _e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _e.Message + " Source : " + _e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmPurchaseReturnNewVALRALIN_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter (character 13) is turned into Tab, so pressing Enter moves focus to the
                // next control across the form.
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception _e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _e.Message + " Source : " + _e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        #endregion

        #region Method
        private void alstItem_ShowList()
        {
            try
            {
                // Places the item list at a fixed offset inside gbWork and limits it to the group
                // selected in cmbGroup. With no group selected, the cast fails and the error is
                // caught below.
                alstItem.X_Axis = gbWork.Location.X + 165;
                alstItem.Y_Axis = gbWork.Location.Y + 270;
                alstItem.objCmp = Program.MyCmp2;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                // The item filter setting defaults to "false" when the Common/ItemFilter INI key
                // is missing.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception _e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _e.Message + " Source : " + _e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;

                int MaxRows = dataGridView1.Rows.Count;
                int colIndex = cell.ColumnIndex;
                int rowIndex = cell.RowIndex;

                // Each time a cell is entered, the whole grid switches between editable and
                // read-only. Only column 34 on a row that is not the last row and not an "I" row
                // can be edited. For example, entering column 34 on a middle row whose column 10
                // is "S" makes the grid editable, while the same cell on an "I" row leaves it
                // read-only.
                if (colIndex != 34 || rowIndex == (MaxRows - 1) || dataGridView1[10, rowIndex].Value.ToString() == "I")
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception _e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _e.Message + " Source : " + _e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        
        /// <summary>
        /// Any key press in txtTransport opens the Transport keyword picker (group 12) beside
        /// gbWork, sized to the text box width.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {               
                // The current text is kept so it can be put back if the picker returns an empty
                // selection.
                string tmptxt = txtTransport.Text.ToString();
                AmisysItem AmItem;

                MDI.frmList oFrmList = new MDI.frmList();
                oFrmList.strKeyCode = "Transport";
                oFrmList.Text = "Transport";

                oFrmList.intKeyNo = 12;

                #region Show Location
                // A letter key starts the picker's search with that letter; for example, pressing
                // T passes "T". Other keys open the list with no search text.
                if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)
                {
                    oFrmList.InputText = e.KeyCode.ToString();
                }

                List<Keyword> KeywordList = new List<Keyword>();
                KeywordList = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> myitems = new List<AmisysItem>();

                for (int i = 0; i < KeywordList.Count; i++)
                {
                    myitems.Add(new AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, KeywordList[i].GrpNo__Z_GrpNo));

                }

                oFrmList.Myitems = myitems;
                oFrmList.X_Axis = (gbWork.Location.X + 650);
                oFrmList.Y_Axis = gbWork.Location.Y + 45;
                oFrmList.W_Width = txtTransport.Width;
                oFrmList.H_Height = 350;

                // The picker is told whether Return opened it, so it can react to Enter.
                if (e.KeyCode == Keys.Return)
                    oFrmList.EnterKeyPressed = true;
                else
                    oFrmList.EnterKeyPressed = false;
                
                oFrmList.ShowDialog();
                #endregion
                
                AmItem = oFrmList.SelItem;
                txtTransport.Text = AmItem.Text;

                // Focus moves on after the pick; the old text is put back if the selection came
                // back empty.
                SendKeys.Send("{TAB}");

                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = tmptxt.ToString();
                }
               
            }
            catch (Exception _e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _e.Message + " Source : " + _e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstItem_SelIndexChanged()
        {
            try
            {
                // Only a real selection (id above 0) loads the item. A sale rate of 0 leaves
                // txtRate and the list box as they were, so a rate the user typed is not
                // overwritten.
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                    ObjItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));

                    if (ObjItem.SaleRate1__IM_SRate1 != 0)
                    {
                        txtRate.Text = ObjItem.SaleRate1__IM_SRate1.ToString();
                        this.Fill_ListBox();
                    }
                }
            }
            catch (Exception _e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _e.Message + " Source : " + _e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}

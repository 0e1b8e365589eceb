/*
 * Drives the sales-return entry form: it resets the header and item-entry controls, loads an
 * existing record for editing, validates and saves the record, and prints invoice or challan
 * reports. Clear_Controls resets the header, sets defaults and then calls Clear_GridTextBoxes.
 * Fill_ControlsWithData reads one record into the shared ObjInvoice, copies its fields into the
 * controls, then fills the grid and recomputes the totals. btnSave_Click depends on SaveFlag
 * ("New" or "Edit") and on Set_DataObject copying the form into ObjInvoice before its checks run;
 * after saving it resets the form. Most handlers catch exceptions, show them in a message box and
 * write them to the exception log in one common format.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq.Expressions;
using Weldano;
namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRPharmaNew : Form
    {
        /// <summary>
        /// Starts a fresh item line with SetAddItemNew, then moves focus according to the
        /// AddItemFocus setting. "Item" focuses the item list, "Barcode" leaves focus where it is,
        /// and any other value focuses the group combo.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetAddItemNew();

                // The default "Group" matches neither named case, so a missing key sends focus to
                // the group combo.
                string txtAddItemFocus = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (txtAddItemFocus == "Item")
                {
                    alstItem.Focus();
                }
                else if (txtAddItemFocus == "Barcode")
                {
                }
                else
                {
                    cmbGroup.Focus();
                }
            }
            catch (Exception ex)
            {
                // The message reads as "Err ~ <form> ~ <method>() : <message> Source : <source>".
                // It is shown and then logged, and the exception is swallowed so the form stays
                // open.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets only the item-entry fields used to build one grid row. The header controls and
        /// the grid contents are left alone.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                // IntRow is reset to -1 before the entry boxes are emptied.
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                // The discount box is refilled from the Discount field instead of being blanked,
                // so the current Discount value carries into the next item. After Clear_Controls
                // has zeroed Discount, this box shows "0".
                txtDiscper.Text = Discount.ToString();
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                // Both SelId and SelText are reset so that no stale HSN selection remains, in id
                // or in text.
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";

                txtptr.Text = "";
                txtpts.Text = "";
                txtmrp.Text = "";
                txtPacking.Text = "";

                // Reloads the unit combo so that it matches the now empty item selection.
                Fill_ComboUnit();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the record with Read_Invoice(Id, "I") into ObjInvoice and copies its header fields
        /// into the controls. It then fills the grid and computes charges and totals in that order.
        /// Any parse or conversion failure jumps to the catch block and leaves the remaining
        /// controls unfilled.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");
                // The customer id goes through ToString and int.Parse, so a value outside the int
                // range throws and stops the load at this point.
                this.alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                this.alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                this.dtpDate.Value = ObjInvoice.Date__IM_Date;

                // EditDirectFlag becomes "T" only when the challan ids are not null, not empty and
                // not "0". Otherwise it keeps its earlier value.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null)
                {
                    if (ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "" && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0")
                    {
                        EditDirectFlag = "T";
                    }
                }
                this.cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                this.cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                this.cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                // Scans the rate-list items and sets the combo text for each item whose Value
                // equals the stored rate-list id. If nothing matches, the text is left unchanged;
                // if several match, the last one wins.
                for (int i = 0; i < cmbratelist.Items.Count; i++)
                {
                    AmisysItem objItem = new AmisysItem();
                    objItem = (AmisysItem)this.cmbratelist.Items[i];
                    if (objItem.Value == ObjInvoice.RateListId__IM_RateListId)
                    {
                        cmbratelist.Text = objItem.Text;
                    }
                }

                // Only the exact value "Cash" selects "Cash Sale". Any other stored value,
                // including null, shows "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    this.cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    this.cmbCashCredit.Text = "Credit Sale";
                }

                // strChallanId keeps the raw challan id string from the record, whether or not it
                // is empty.
                this.strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;

                this.txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                this.txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                this.txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                this.txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                this.txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                this.txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                this.txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                this.txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                this.dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                // The LR date and order date are assigned only when their numbers are non-empty.
                // Otherwise each picker keeps whatever value it already had.
                if (this.txtLrNo.Text != "")
                {
                    this.dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                }
                if (this.txtOrderNo.Text != "")
                {
                    this.dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
                }

                this.alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                this.alstAgent.SelText = ObjInvoice.AgentName.ToString();
                this.txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                this.alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                this.alstHaste.SelText = ObjInvoice.HasteName;
                this.txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                this.txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                this.txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                this.txtDeliveryBy.Text = ObjInvoice.DeliverdBy__IM_DeliverdBy.ToString();
                this.txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                this.txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;

                // The grid is filled from the record first because InvoiceGridCalculate_GST
                // recalculates over the grid's rows. blnGridChanged is held false across filling
                // and calculation, and set back to true once the totals exist.
                this.Fillgv(Id, ObjInvoice);
                this.blnGridChanged = false;
                this.FillSetChargesAndTotal();
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;
                // The total is read from column index 55 of the last grid row. The grid therefore
                // needs at least one row; with zero rows, index -1 throws and the catch block
                // handles it.
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                // Once any amount has been received against the record, the customer picker is
                // disabled so the customer cannot be changed.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    alstcustomerNew.Enabled = false;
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
        /// Resets the whole form for a new entry. ClearFormControls runs first and the explicit
        /// defaults below then overwrite its result. ObjInvoice is replaced with a new Invoice so
        /// that a previously loaded record's values are not carried into the next save.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                alstcustomerNew.Clear();
                this.alstAgent.SelId = 0;
                this.alstAgent.SelText = "";
                this.alstHaste.Clear();
                // The default suffix "SR" is one of the values that the duplicate-number check in
                // btnSave_Click compares, together with the prefix and the number.
                this.txtSuffix.Text = "SR";
                this.txtChallanNo.Text = "";
                this.txtBaleNo.Text = "";
                this.txtBaleNo.Text = "";
                this.txtRemarks.Text = "";
                this.txtTransport.Text = "";
                this.txtNoOfBales.Text = "";
                this.txtNoOfBales.Text = "";
                // Items are cleared before being added so that repeated calls do not pile up
                // duplicate entries. Item 0, "Credit Sale", becomes the default.
                this.cmbCashCredit.Items.Clear();
                this.cmbCashCredit.Items.Add("Credit Sale");
                this.cmbCashCredit.Items.Add("Cash Sale");
                this.cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                this.txtNoOfBales.Text = "1";
                this.Fill_CmbTaxType1();
                this.Fill_ComboItemGrp();

                this.fill_comboRateList();
                // Discount is zeroed before Clear_GridTextBoxes runs, so the discount box is
                // refilled with "0".
                Discount = 0;
                ClosingBal = 0;
                CreaditLimit = 0;

                Clear_GridTextBoxes();
                // The registration combo is rebuilt the same way, defaulting to "Registered".
                // Fill_ControlsWithData later sets its text from Remarks3.
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs a chain of checks in a fixed order. Each failing check shows a message, focuses the
        /// offending control and returns without saving. It then saves through Save_SalesReturn
        /// according to SaveFlag and resets the form.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + this.SaveFlag);
                long Result = 0;
                string strerr = "";

                // Validate_Date_License fills strerr by ref when it rejects a date, so strerr is
                // cleared before each of the three date checks.
                if (LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strerr) == false)
                {
                    MessageBox.Show(strerr, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                strerr = "";
                if (LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref strerr) == false)
                {
                    MessageBox.Show(strerr, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }
                strerr = "";

                if (LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref strerr) == false)
                {
                    MessageBox.Show(strerr, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> prevInvList = new List<ABM6_Invoice.Defination.Invoice>();

                // A non-numeric txtInvNo makes int.Parse throw here. The catch block shows the
                // error and nothing is saved.
                int intPageSize = int.Parse(this.txtInvNo.Text.ToString());
                long longInvTypeId = long.Parse(cmbtaxtype.SelectedValue.ToString());
                // The duplicate check receives prefix, suffix, number, GvId and the id taken from
                // the tax type combo.
                bool Bln_Duplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_Suffix(txtPrefix.Text, txtSuffix.Text, int.Parse(this.txtInvNo.Text.ToString()), GvId, longInvTypeId);
                if (Bln_Duplicate == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // Set_DataObject must run before the item-count and amount checks, because those
                // checks read ObjInvoice rather than the controls.
                this.Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // A zero bill amount is allowed only after the user confirms it; answering No
                // cancels the save.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult result = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                        return;
                }
                // A bill amount below the received amount always blocks the save, with no
                // override.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... "
                        + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A new record is saved with an empty WhereCondition.
                if (this.SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }

                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    Result = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);
                    // A result of 9 is handled as "number already exists". For example, with
                    // number 120 the user is offered 121. Answering Yes writes "121" into txtInvNo
                    // and calls btnSave_Click again, which reruns every check before saving. This
                    // call then returns at once, so the reset below does not run twice.
                    if (Result == 9)
                    {
                        strerr = "Bill No " + intPageSize + "   Already Exists " + System.Environment.NewLine + "" + " Do you want to incerement bill no from " + intPageSize + " to " + (intPageSize + 1) + " ???";
                        switch (MessageBox.Show(strerr, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.Yes:
                                txtInvNo.Text = (intPageSize + 1).ToString();
                                this.btnSave_Click(sender, e);
                                break;
                            case DialogResult.No:
                                txtInvNo.Focus();
                                break;
                        }
                        return;
                    }

                    // For a new record, any positive result counts as success.
                    if (Result > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (this.SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    // GvId is taken from the loaded record's id, and the update is targeted by
                    // WhereCondition. For example, Id 57 gives "IM_Id=57".
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Result = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);
                    // When editing, a number clash is only reported; no increment is offered.
                    if (Result == 9)
                    {
                        strerr = "Bill No " + intPageSize + "   Already Exists " + System.Environment.NewLine + "";
                        MessageBox.Show(strerr);
                        txtInvNo.Focus();
                        return;
                    }

                    // An update is reported as successful only when Result exceeds 1, and a
                    // successful update closes the form.
                    if (Result > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // The form is reset after either path. When SaveFlag is neither "New" nor "Edit",
                // Result stays 0 and only the reset happens.
                this.blnGridChanged = false;
                this.Clear_Controls();
                // After a save with a positive result, both grids lose their rows and columns and
                // are rebuilt from scratch by AddColumns and Set_DataGridView.
                if (Result > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    DataGridView2.Rows.Clear();
                    DataGridView2.Columns.Clear();
                    AddColumns();
                    Set_DataGridView();
                }

                this.alstcustomerNew.Focus();
                // DirectFlag "T" closes the form after the save has completed.
                if (DirectFlag == "T")
                {
                    this.Close();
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
        /// Opens frmInvoiceMultiTypeNew modally so the user can choose the reports, then reads back
        /// the chosen items, ids and report names. It shows one or two rptViewer windows with the
        /// same parameters. There is no exception handling in this method.
        /// </summary>
        public void Print_Invoice1(string StrRefIds)
        {
            int intcounter = dataGridView1.Rows.Count - 1;
            string ChkStatus = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
            string ChkInvoiceChange = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frmInvoiceMultiTypeNew = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            frmInvoiceMultiTypeNew.SectionName = "DBSalesGInvoiceList";
            // InvoiceFlag is "0" when DefaultrReport is "Invoice", which is also the default when
            // the key is missing. Otherwise it is the setting's last character; for example,
            // "Invoice2" gives "2".
            if (ChkStatus == "Invoice")
            {
                frmInvoiceMultiTypeNew.InvoiceFlag = "0";
            }
            else
            {

                frmInvoiceMultiTypeNew.InvoiceFlag = ChkStatus.Substring(ChkStatus.Length - 1);
            }
            frmInvoiceMultiTypeNew.ShowDialog();
            string[] StrReportsInvoice = frmInvoiceMultiTypeNew.item;
            string Ids = frmInvoiceMultiTypeNew.Ids;
            string[] DMFactorInvoice = frmInvoiceMultiTypeNew.ReportNameInvoice;

            // If the user chose no report, nothing is printed.
            if (StrReportsInvoice.Length == 0)
            {
                return;
            }
            int counts = StrReportsInvoice.Length;
            string chkAddress = "N";
            if (this.ChkWithAddress.Checked == true)
            {
                chkAddress = "Y";
            }
            else
            {
                chkAddress = "N";
            }

            ABM_6.Reports.Master.rptViewer objrpt = new ABM_6.Reports.Master.rptViewer();
            // StrRpt matches the first report name unless a second name exists. For example, names
            // ["A","B"] give "A.rpt" and "B.rpt"; they differ, so both reports are shown. A single
            // name, or two equal names, shows one viewer.
            objrpt.ReportName = DMFactorInvoice[0].ToString() + ".rpt";
            string StrRpt = DMFactorInvoice[0].ToString() + ".rpt";
            if (DMFactorInvoice.Length > 1)
            {
                StrRpt = DMFactorInvoice[1].ToString() + ".rpt";
            }
            if (StrRpt == objrpt.ReportName)
            {
                objrpt.ReportPath = Program.oGlobal.RptPath;
                // When preview is unchecked, DirectPrint "T" is set on the viewer.
                if (!(this.chkPrintPreview.Checked))
                {
                    objrpt.DirectPrint = "T";
                }
                // DMFactor comes from MaxCounter1 in the DBSalesGInvoiceList section and defaults
                // to "20".
                string strDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                List<AmisysItem> ObjItemList = new List<AmisysItem>();

                // HeaderVisible is "Y" or "N" from the with-address checkbox. strIds1 is the
                // caller's ids and strIds2 is the ids returned by the selection dialog.
                ObjItemList.Add(new AmisysItem("HeaderVisible", 0, chkAddress, 0));
                ObjItemList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                ObjItemList.Add(new AmisysItem("strIds2", 0, Ids, 0));
                ObjItemList.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                ObjItemList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                ObjItemList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                ObjItemList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                ObjItemList.Add(new AmisysItem("StateCode", 0, "24", 0));
                ObjItemList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                objrpt.ParameterList = ObjItemList;
                objrpt.Show();
            }
            else
            {
                objrpt.ReportPath = Program.oGlobal.RptPath;
                if (!(this.chkPrintPreview.Checked))
                {
                    objrpt.DirectPrint = "T";
                }
                string strDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                List<AmisysItem> ObjItemList = new List<AmisysItem>();

                ObjItemList.Add(new AmisysItem("HeaderVisible", 0, chkAddress, 0));
                ObjItemList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                ObjItemList.Add(new AmisysItem("strIds2", 0, Ids, 0));
                ObjItemList.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                ObjItemList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                ObjItemList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                ObjItemList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                ObjItemList.Add(new AmisysItem("StateCode", 0, "24", 0));
                ObjItemList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                objrpt.ParameterList = ObjItemList;
                objrpt.Show();
                // A second viewer is created for the second report name, with the same parameter
                // values rebuilt into a fresh list.
                objrpt = new ABM_6.Reports.Master.rptViewer();
                objrpt.ReportName = DMFactorInvoice[1].ToString() + ".rpt";

                objrpt.ReportPath = Program.oGlobal.RptPath;
                if (!(this.chkPrintPreview.Checked))
                {
                    objrpt.DirectPrint = "T";
                }
                strDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                ObjItemList = new List<AmisysItem>();

                ObjItemList.Add(new AmisysItem("HeaderVisible", 0, chkAddress, 0));
                ObjItemList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                ObjItemList.Add(new AmisysItem("strIds2", 0, Ids, 0));
                ObjItemList.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                ObjItemList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                ObjItemList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                ObjItemList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                ObjItemList.Add(new AmisysItem("StateCode", 0, "24", 0));
                ObjItemList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                objrpt.ParameterList = ObjItemList;
                objrpt.Show();
            }


        }
        /// <summary>
        /// Prints a challan-style report whose file and header are chosen by Flag. "Challan" uses
        /// rptDeliveryChallanReport.Rpt with the delivery-challan header. "Challan-Double" uses
        /// DeliveryChallanReportDouble.Rpt. "Transport" uses rptTransportCopy.Rpt with the
        /// delivery-challan header. Any other Flag keeps the default file and uses the packing-slip
        /// header.
        /// </summary>
        public void Print_DelivaryChallan_Double(string StrRefIds, string Flag)
        {
            string chkAddress = "N";
            if (ChkWithAddress.Checked == true)
            {
                chkAddress = "Y";
            }
            else
            {
                chkAddress = "N";
            }
            string hdr = "D E L I V E R Y  C H A L L A N";
            ABM_6.Reports.Master.rptViewer objrpt = new ABM_6.Reports.Master.rptViewer();
            objrpt.ReportName = "rptDeliveryChallanReport.Rpt";
            if (Flag == "Challan" || Flag == "Transport")
            {
                hdr = "D E L I V E R Y  C H A L L A N";
            }
            else if (Flag == "Challan-Double")
            {
                objrpt.ReportName = "DeliveryChallanReportDouble.Rpt";
                hdr = "D E L I V E R Y  C H A L L A N";
            }
            else
            {
                hdr = "P A C K I N G   S L I P";
            }

            objrpt.ReportPath = Program.oGlobal.RptPath;
            // The transport report name is applied after the header choice, so "Transport" keeps
            // the delivery-challan header while using its own report file.
            if (Flag == "Transport")
            {
                objrpt.ReportName = "rptTransportCopy.Rpt";
            }

            if (!(this.chkPrintPreview.Checked))
            {
                objrpt.DirectPrint = "T";
            }
            // DMFactor here is read from the ChallanList section, not DBSalesGInvoiceList, and
            // still defaults to "20".
            string strDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            List<AmisysItem> ObjItemList = new List<AmisysItem>();

            ObjItemList.Add(new AmisysItem("HeaderVisible", 0, chkAddress, 0));
            ObjItemList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

            ObjItemList.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
            ObjItemList.Add(new AmisysItem("Header", 0, hdr, 0));
            ObjItemList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));

            objrpt.ParameterList = ObjItemList;
            objrpt.Show();
        }

        /// <summary>
        /// Asks for confirmation before closing only when CloseWindowProbing is "T", which is also
        /// the default when the key is missing. Any other value closes immediately.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult result = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                        return;
                }
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Derives the dependent numbers from txtInvNo on every edit. An empty box gives PageSize
        /// 0. A non-numeric entry throws and the catch block shows an error.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int PageSize = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    PageSize = Convert.ToInt32(this.txtInvNo.Text);
                }
                // For example, "15" sets the invoice number to GetInvoiceNumber(15), copies it
                // into the bale number and sets the challan number to "15".
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(PageSize);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                txtChallanNo.Text = PageSize.ToString();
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

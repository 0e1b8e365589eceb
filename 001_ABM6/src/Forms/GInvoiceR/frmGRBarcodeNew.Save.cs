/*
 * Code for a goods-return (sales return) invoice form: it loads a saved invoice into the header
 * fields and item grid, resets the form for a new entry, and saves it through
 * Program.ObjInvoiceDL.Save_SalesReturn in either "New" or "Edit" mode according to SaveFlag. Data
 * flows from the controls into the shared ObjInvoice field via Set_DataObject before saving, and
 * from Read_Invoice back into the controls via Fill_ControlsWithData. Clear_Controls calls
 * Clear_GridTextBoxes, so the header reset and its helper fields run before the item-entry boxes
 * are reset. The print methods build a fixed parameter list and open rptViewer windows. Several
 * defaults come from the company INI file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_reference;
using ABM6_Invoice.Defination;
using Weldano;
using LorraTor;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRBarcodeNew : Form
    {
        #region
        /// <summary>
        /// Prepares a new item entry, then moves focus according to the INI key
        /// Invoice/AddItemFocus (default "Group"): "Item" focuses the item list, "Barcode" leaves
        /// focus where SetAddItemNew put it, and any other value focuses the group combo.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
                string strProc1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (strProc1 == "Item")
                {
                    alstItem.Focus();
                }
                else if (strProc1 != "Barcode")
                {
                    cmbGroup.Focus();
                }
            }
            catch (Exception exp)
            {
                // Any exception is shown to the user and written to the exception log; the handler
                // does not rethrow, so the click simply ends.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region GridTexBox
        /// <summary>
        /// Resets the item-entry boxes below the grid so the next Add creates a fresh row rather
        /// than changing an existing one.
        /// </summary>
        public void Clear_GridTextBoxes() // Description : To clear Grid TextBoxes
        {
            try
            {
                // IntRow is set to -1, meaning no grid row is selected for editing.
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtBarCode.Text = "";
                alstColorNew.SelId = 0;
                alstColorNew.SelText = "";
                txtsize.Text = "";
                txtBranch.Text = "";
                txtMtrs.Text = "";
                // The discount box is refilled from the Discount field rather than emptied, so it
                // shows whatever discount is currently held for the customer.
                txtDiscper.Text = Discount.ToString();
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                alstHSNCode.SelId =0;
                alstHSNCode.SelText ="";
                // The unit list is rebuilt on every clear, so index 0 is always "PCS" and index 1
                // is always "MTRS" when the default is chosen below.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");

                // INI SalesInvoiceNew/DefaultUnit defaults to "P"; "P" selects PCS and any other
                // value, including an empty one, selects MTRS.
                string st1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DefaultUnit", "P");
                if (st1 == "P")
                
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }
                // The branch box, emptied a few lines above, is refilled with the global branch so
                // new rows always carry the current branch.
                txtBranch.Text = Program.oGlobal.Branch;
                Fill_ComboUnit();
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Fill Controls
        /// <summary>
        /// Loads invoice Id with type "I" from the data layer into ObjInvoice, copies every header
        /// field into its control, fills the item grid, and recalculates the GST totals.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                
                // ObjInvoice is replaced here, so later saves from this form work on the loaded
                // record, including its Id__IM_Id for the Edit where-condition.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // EditDirectFlag becomes "T" only when the invoice has challan ids that are
                // neither empty nor "0"; otherwise it keeps its previous value.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null)
                {
                    if (ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "" && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0")
                    {
                        EditDirectFlag = "T";
                    }
                }
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                //---------------------
                for (int i = 0; i < this.cmbratelist.Items.Count; i++)
                {
                    // Each rate list entry is matched by Value against the stored rate list id;
                    // the loop has no break, so the last match sets the text, and with no match
                    // the combo text stays unchanged.
                    AmisysItem obji = new AmisysItem();

                    obji = (AmisysItem)cmbratelist.Items[i];
                    if (obji.Value == ObjInvoice.RateListId__IM_RateListId)
                    {
                        this.cmbratelist.Text = obji.Text;
                    }
                }
                //---------------
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    // Any stored value other than exactly "Cash" is shown as "Credit Sale".
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtSuffix1.Text = ObjInvoice.AddInStock__IM_AddInStock.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                 txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                // The LR and order dates are applied only when their numbers are present, so an
                // empty number leaves the picker at its current value.
                if (txtLrNo.Text != "")
                {
                    dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                }
                if (txtOrderNo.Text != "")
                {
                    this.dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
                }
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                this.txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                this.txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                this.txtDeliveryBy.Text = ObjInvoice.DeliverdBy__IM_DeliverdBy.ToString();
                this.txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                this.txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;
                txtDocNo.Text = ObjInvoice.Note3__IM_Note3;
                txtRefNo.Text = ObjInvoice.OtherRef__IM_OtherRef;
                // A GR date on 01/01/0001, the default DateTime value, is treated
                // as unset, and the reference date falls back to the bill date.
                if (ObjInvoice.GRDate__IM_GRDate.Date != DateTime.MinValue.Date)
                {
                    dtpRefDate.Value = ObjInvoice.GRDate__IM_GRDate;
                }
                else
                {
                    dtpRefDate.Value = dtpDate.Value;
                }
                // The grid is filled first and then blnGridChanged is held false while charges and
                // GST totals are recomputed over the loaded rows.
                Fillgv(Id, ObjInvoice);
                this.blnGridChanged = false;
                FillSetChargesAndTotal();
                AmiGridView.InvoiceGridCalculate_GST(ref this.dataGridView1);
                // blnGridChanged is set back to true only after the calculation, so later edits
                // made by the user are tracked again.
                this.blnGridChanged = true;
                // The total box takes the value at column index 55 of the last grid row, which
                // InvoiceGridCalculate_GST has just filled; an empty grid would make the row index
                // -1 and throw into the catch.
                txtTotal.Text=dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Clear Controls
        /// <summary>
        /// Resets the whole form for a new return: generic control clearing first, then a fresh
        /// ObjInvoice, fixed defaults, refilled combos and finally the item-entry boxes.
        /// </summary>
        public void Clear_Controls() // Description : To clear controls
        {
            try
            {
                // AmiTheme.ClearFormControls runs first so that the specific defaults set
                // afterwards are not wiped again.
                AmiTheme.ClearFormControls(this);
                ObjInvoice = new ABM6_Invoice.Defination.Invoice();

                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstHaste.Clear();
                // Fixed defaults for a new return: suffix "SR" and one bale.
                txtSuffix.Text = "SR";
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";
                // The cash/credit list is rebuilt with "Credit Sale" at index 0, so a cleared form
                // always defaults to credit.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                txtNoOfBales.Text ="1";

                // Tax type, item group and rate list combos are reloaded, which also discards any
                // selection carried over from the previous invoice.
                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                fill_comboRateList();
                // Discount, ClosingBal and CreaditLimit are zeroed before Clear_GridTextBoxes
                // runs, because that method writes Discount into the discount box; the box
                // therefore shows 0 after a clear.
                Discount = 0;
                ClosingBal = 0;
                CreaditLimit = 0;
                Clear_GridTextBoxes();
                // The registration list is rebuilt with "Registered" at index 0 as the default.
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Button Events

        /// <summary>
        /// Validates the form, saves it as new or as an edit depending on SaveFlag, reports the
        /// result, then clears the form for the next entry or closes it.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The start entry records SaveFlag; the end entry is written only when no early return
            // is taken.
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + this.SaveFlag + "");

            try
            {
                
                //---Start Date Validation---
                long Id = 0;
                string ValidMessage = "";            

                // Each of the three dates is checked in turn by MyString.Validate_Date_License;
                // the first failure shows its message, focuses that picker and cancels the save.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref ValidMessage))
                {
                    MessageBox.Show(ValidMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }
                ValidMessage = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref ValidMessage))
                {
                    MessageBox.Show(ValidMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpChallanDate.Focus();
                    return;
                }
                ValidMessage = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref ValidMessage))
                {
                    MessageBox.Show(ValidMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpLrDate.Focus();
                    return;
                }
                //--End Date Validation--
               
                int invNoNew = int.Parse(txtInvNo.Text.ToString());
                // This parse and the bill-number parse just before it throw on empty or
                // non-numeric text, which goes to the catch and aborts the save.
                long TaxTypeId = long.Parse(cmbtaxtype.SelectedValue.ToString());
                // Set_DataObject copies the controls and grid into ObjInvoice, so the checks below
                // test the built object, not the raw controls.
                Set_DataObject();
                // A return with no item rows cannot be saved; focus goes to the group combo so the
                // user can add one.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }
                // A zero bill amount is allowed only after the user confirms it.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult RtUser1 = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (RtUser1 == DialogResult.No)
                    {
                        return;
                    }
                }
                // A received amount above the bill amount always blocks the save, in both New and
                // Edit modes.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + System.Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (this.SaveFlag == "New")
                {
                    
                    // The customer check is made after Set_DataObject but before any call to the
                    // data layer.
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstcustomerNew.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    // An empty WhereCondition together with SaveFlag "New" makes the data layer
                    // insert a record; the returned Id is then tested below.
                    Id = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);
                    // A return value of 9 is treated as a duplicate bill number, as the message
                    // says; the user may bump the number by one and retry.
                    if (Id == 9)
                    {
                        string strMsg;
                        strMsg = "Bill No " + invNoNew.ToString() + "   Already Exists " + System.Environment.NewLine;
                        strMsg = strMsg + " Do you want to incerement bill no from " + invNoNew.ToString() + " to " + (invNoNew + 1).ToString() + " ???";
                        DialogResult RtUser = MessageBox.Show(strMsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (RtUser)
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (invNoNew + 1).ToString();
                                // The retry calls this handler again with the new number; the
                                // outer call then returns at once, so clearing and closing happen
                                // only in the inner call. For example, bill 15 taken, Yes, retry
                                // with 16; if 16 is also taken the question is asked again.
                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    // For a new record any positive Id counts as saved.
                    if (Id > 0)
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
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstcustomerNew.Focus();
                        return;
                    }

                    // GvId keeps the id of the record being edited, and the where-condition limits
                    // the update to that IM_Id.
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Id = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);
                    // In Edit mode a duplicate bill number only reports the clash; no automatic
                    // increment is offered.
                    if (Id == 9)
                    {
                       
                        string strMsg;
                        strMsg = "Bill No " + invNoNew.ToString() + "   Already Exists " + System.Environment.NewLine;
                        MessageBox.Show(strMsg);
                        txtInvNo.Focus();
                        return;

                    }
                    // In Edit mode only results above 1 count as updated, so a return of 1 or less
                    // shows the not-updated warning.
                    if (Id > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // After a successful update Close is requested, but execution still
                        // continues through the reset steps below.
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // These steps run whatever the save result, and also when SaveFlag is neither
                // "New" nor "Edit"; so after a failed save the form is cleared and the entered
                // data is no longer in the controls.
                this.blnGridChanged = false;
                Clear_Controls();
                // The grids are torn down and rebuilt with AddColumns and Set_DataGridView only
                // when Id is positive, so a failed save leaves their layout as it was.
                if (Id > 0)
                {
                    this.dataGridView1.Rows.Clear();
                    this.dataGridView1.Columns.Clear();
                    this.DataGridView2.Rows.Clear();
                    this.DataGridView2.Columns.Clear();
                    AddColumns();
                    Set_DataGridView();
                }
                this.alstcustomerNew.Focus();
                // With DirectFlag "T" the form closes after each save instead of waiting for
                // another entry.
                if (this.DirectFlag == "T")
                {
                    this.Close();
                }
                 Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Details Print
        /// <summary>
        /// Lets the user pick invoice formats in a modal dialog, then opens one or two rptViewer
        /// windows with the same parameter list, filtered by StrRefIds and the ids returned by the
        /// dialog.
        /// </summary>
        public void Print_Invoice1(string StrRefIds)
        {
            // INI Invoice/DefaultrReport defaults to "Invoice", which gives flag "0"; any other
            // value passes its last character, so "Invoice2" gives flag "2". An empty value would
            // throw on Substring.
            string DefaultRpt = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");

            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew Obj = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            Obj.SectionName = "DBSalesGInvoiceList";

            if (DefaultRpt == "Invoice")
            {
                Obj.InvoiceFlag = "0";
            }
            else
            {
                Obj.InvoiceFlag = DefaultRpt.Substring(DefaultRpt.Length - 1);
            }

            // Set Flag to display options to print invoice in different formats.
            Obj.ShowDialog();

            // The selection is read back from the dialog after ShowDialog returns; an empty item
            // array means nothing was chosen and nothing is printed.
            string[] item = Obj.item;
            string strIds2 = Obj.Ids;
            string[] arrRptName = Obj.ReportNameInvoice;

            if (item.Length == 0)
            {
                return;
            }

            // The report parameter HeaderVisible is "Y" when the with-address box is checked and
            // "N" otherwise.
            string strWithAddress = "N";
            if (ChkWithAddress.Checked == true)
            {
                strWithAddress = "Y";
            }
            else
            {
                strWithAddress = "N";
            }

            ABM_6.Reports.Master.rptViewer Obj1 = new ABM_6.Reports.Master.rptViewer();
            // The first chosen report name always drives the first viewer; ".rpt" is appended to
            // each name.
            Obj1.ReportName = arrRptName[0].ToString() + ".rpt";

            string strRptName2 = arrRptName[0].ToString() + ".rpt";
            // When only one name is returned, the second name equals the first. For example, ["A"]
            // gives "A.rpt" twice and one viewer, while ["A","B"] gives two viewers.
            if (arrRptName.Length > 1)
            {

                strRptName2 = arrRptName[1].ToString() + ".rpt";
            }

            string Strsmalltext;
            List<AmisysItem> Prm1;
            // Same name: a single viewer is opened.
            if (strRptName2 == Obj1.ReportName)
            {
                Obj1.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    // With print preview unchecked, DirectPrint "T" is passed to the viewer.
                    Obj1.DirectPrint = "T";
                }
                // DMFactor comes from INI DBSalesGInvoiceList/MaxCounter1, defaulting to "20".
                Strsmalltext = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                Prm1 = new List<AmisysItem>();
                Prm1.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                Prm1.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                Prm1.Add(new AmisysItem("strIds2", 0, strIds2, 0));
                Prm1.Add(new AmisysItem("DMFactor", 0, Strsmalltext, 0));
                Prm1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                Prm1.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                Prm1.Add(new AmisysItem("State", 0, "Gujarat", 0));
                Prm1.Add(new AmisysItem("StateCode", 0, "24", 0));
                Prm1.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                
                Obj1.ParameterList = Prm1;

                
                Obj1.Show();
            }
            else
            {
                Obj1.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    Obj1.DirectPrint = "T";
                }
                Strsmalltext = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                Prm1 = new List<AmisysItem>();
                Prm1.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                Prm1.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                Prm1.Add(new AmisysItem("strIds2", 0, strIds2, 0));
                Prm1.Add(new AmisysItem("DMFactor", 0, Strsmalltext, 0));
                Prm1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                Prm1.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                Prm1.Add(new AmisysItem("State", 0, "Gujarat", 0));
                Prm1.Add(new AmisysItem("StateCode", 0, "24", 0));
                Prm1.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                Obj1.ParameterList = Prm1;

                Obj1.Show();

                // The second viewer gets a fresh instance and a rebuilt but identical parameter
                // list, differing only in its report name.
                Obj1 = new ABM_6.Reports.Master.rptViewer();
                Obj1.ReportName = arrRptName[1].ToString() + ".rpt";
                Obj1.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    Obj1.DirectPrint = "T";
                }
                Strsmalltext = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                Prm1 = new List<AmisysItem>();
                Prm1.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                Prm1.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                Prm1.Add(new AmisysItem("strIds2", 0, strIds2, 0));
                Prm1.Add(new AmisysItem("DMFactor", 0, Strsmalltext, 0));
                Prm1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                Prm1.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                Prm1.Add(new AmisysItem("State", 0, "Gujarat", 0));
                Prm1.Add(new AmisysItem("StateCode", 0, "24", 0));
                Prm1.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                Obj1.ParameterList = Prm1;

                Obj1.Show();
            }
        }

        /// <summary>
        /// Prints a delivery challan, transport copy or packing slip for StrRefIds; Flag picks the
        /// report file and the header text.
        /// </summary>
        public void Print_DelivaryChallan_Double(string StrRefIds, string Flag)
        {

            string strWithAddress = "N";
            if (ChkWithAddress.Checked == true)
            {
                strWithAddress = "Y";
            }
            else
            {
                strWithAddress = "N";
            }
            string strHeader = "D E L I V E R Y  C H A L L A N";
            ABM_6.Reports.Master.rptViewer Obj1 = new ABM_6.Reports.Master.rptViewer();
            Obj1.ReportName = "rptDeliveryChallanReport.Rpt";
            // "Challan" and "Transport" keep the default report with the challan header,
            // "Challan-Double" switches to the double report, and any other flag keeps the default
            // report with the packing-slip header.
            if (Flag == "Challan" || Flag == "Transport")
            {
                strHeader = "D E L I V E R Y  C H A L L A N";
            }
            else if (Flag == "Challan-Double" )
            {
                Obj1.ReportName = "DeliveryChallanReportDouble.Rpt";
                strHeader = "D E L I V E R Y  C H A L L A N";
                
            }
            else
            {
                strHeader = "P A C K I N G   S L I P";
            }

            Obj1.ReportPath = Program.oGlobal.RptPath;
            if (Flag == "Transport")
            {
                // The transport report name is set after the header choice, so "Transport" prints
                // rptTransportCopy with the delivery challan header.
                Obj1.ReportName = "rptTransportCopy.Rpt";
            }
            if (!chkPrintPreview.Checked)
            {
                Obj1.DirectPrint = "T";
            }

            // DMFactor here comes from INI ChallanList/MaxCounter1 (default "20"); unlike the
            // invoice print, no strIds2 parameter is passed.
            String Strsmalltext = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> Prm1 = new List<AmisysItem>();
            Prm1.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));

            Prm1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            Prm1.Add(new AmisysItem("DMFactor", 0,Strsmalltext, 0));
            Prm1.Add(new AmisysItem("Header", 0, strHeader, 0));
            Prm1.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));

            Obj1.ParameterList = Prm1;


            Obj1.Show();




        }
        #endregion

        #region OtherFunction 
        /// <summary>
        /// Closes the form, asking first only when INI Common/CloseWindowProbing is "T", which is
        /// also its default.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Any value other than "T" closes without asking.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {

                    DialogResult RtUser = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (RtUser == DialogResult.No)
                    {
                        return;
                    }
                }
                this.Close();
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every change to the bill number and rebuilds the formatted invoice number, and
        /// optionally the bale and challan numbers, from it.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int inv = 0;
                // Empty text gives 0; non-numeric text makes Convert.ToInt32 throw, which is shown
                // and logged, and the derived boxes keep their previous values.
                if (txtInvNo.Text.Length > 0)
                {
                    inv = Convert.ToInt32(txtInvNo.Text);
                }
                // The formatted invoice number is produced by the data layer from the numeric bill
                // number.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(inv);
                // With INI SalesRGInvoiceNew/AutoBaleNo at its default "T", the bale number copies
                // the formatted invoice number and the challan number gets the plain numeric one.
                string strAutoBaleNo = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesRGInvoiceNew", "AutoBaleNo", "T");
                if (strAutoBaleNo == "T")
                {
                    txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                    this.txtChallanNo.Text = inv.ToString();
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion
    }
}

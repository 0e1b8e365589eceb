/*
 * Loads a saved invoice into this form, resets the form for a new entry, saves the form's data as
 * a new or edited invoice, prints it, closes the form and moves an item row back into the entry
 * boxes. Fill_ControlsWithData reads the invoice through Program.ObjInvoiceDL into the shared
 * ObjInvoice, fills the header controls, grid and totals, and only then turns blnGridChanged on so
 * that cell edits recalculate the grid. btnSave_Click runs a chain of guards, rebuilds ObjInvoice
 * through Set_DataObject, and saves it according to SaveFlag. On success it rebuilds the grid and
 * can hand the new id to Print_Invoice1. Every handler catches its own exceptions, shows the
 * message and writes it to the exception log instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LorraTor;
using Weldano;
using ABM6_Utilites;
using System.Reflection;
using ClassLibrary1;
using ABM6_Item;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Challan.Defination;
using ABM6_Challan;
using ABM6_Quote.Defination;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceVALVIVELNew : Form
    {
        /// <summary>
        /// Fills the header first, then the grid (Fillgv), then charges and totals, and then
        /// recalculates GST. blnGridChanged is set only after that, so the loading itself does not
        /// trigger dataGridView1_CellValueChanged. Any exception stops the loading part-way,
        /// leaving the form partly filled, and the error is only shown and logged.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // ObjInvoice is the form-wide invoice object that btnSave_Click later checks and
                // saves, so after this call the loaded record stays current until Clear_Controls
                // replaces it.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");
                // Fill Header
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // int.Parse of the ToString text throws when the id is outside the int range or
                // has a fractional part, and that ends the whole fill in the catch block.
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                // Only the exact value "Cash" maps to "Cash Sale"; any other stored value,
                // including an empty one, shows "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                // Keeps the invoice's challan id string in a field rather than a control, so it
                // survives alongside the visible challan number.
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                // Setting txtInvNo raises txtInvNo_TextChanged, which writes a generated number
                // into txtInvoiceNo and txtBaleNo. The next line and the bale line below then
                // overwrite both with the stored values, so this order must be kept.
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                // Unlike the customer, agent and transport lists, the haste id is assigned
                // directly, with no int.Parse step.
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;
                txtStrInvNo.Text = ObjInvoice.StrInvNo__IM_StrInvNo.ToString();
                alstTransport.SelId = int.Parse(ObjInvoice.TransportId__IM_TransportId.ToString());
                alstTransport.SelText = ObjInvoice.TransportName.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                // Only the text of the delivery list is restored; its id is left as it was.
                alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                // The registration status ("Registered", "UnRegistered" or "Composition") is held
                // in the invoice's third remarks field.
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                // Fillgv rebuilds the item rows from the loaded invoice. FillSetChargesAndTotal
                // and InvoiceGridCalculate_GST must follow it so that the totals are computed over
                // the new rows.
                Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;
                // The received-amount label and box are only made visible when a positive amount
                // exists; for zero or negative amounts their visibility is left unchanged.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                // Reads column 55 of the last grid row; with four rows that is row index 3. An
                // empty grid gives index -1, and a null cell throws, and both end up in the catch
                // block.
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
            }
            catch (Exception err)
            {
                // Builds a message from the form name, the running method name, the exception text
                // and its source, then both shows and logs it; the method then returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the form to a blank new invoice: it clears the controls, refills the fixed combo
        /// lists, applies defaults from the company INI file and clears the item entry boxes.
        /// btnSave_Click calls it after a successful save.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);
                // A fresh Invoice replaces the loaded one, so a following save cannot carry over
                // ids or item details from the previous record.
                ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstTrasport.Clear();
                alstDelivery.Clear();
                alstHaste.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                // Cleared here because btnSave_Click uses the value "A" to decide whether to
                // update the customer's account status after a new save.
                BlockCustomerMaster = "";
                // The items are cleared before being re-added, so repeated calls do not duplicate
                // entries; index 0, "Credit Sale", becomes the default.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // The DefaultUnit key defaults to "P" when it is missing, which selects "PCS"; any
                // other stored value selects "MTRS".
                string strPlich = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "DefaultUnit", "P");
                if (strPlich == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }


                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                fill_comboRateList();
                // Sets the bale count to "1" after the earlier blanking, so a new invoice starts
                // with one bale.
                txtNoOfBales.Text = "1";
                txtCity.Text = "";
                Clear_GridTextBoxes();
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                // The suffix key name is "Suffix" followed by Program.MyYear, so each year can
                // have its own suffix; a missing key gives an empty suffix.
                txtSuffix.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Suffix" + Program.MyYear, "");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Guards run in order: three date checks, the duplicate-number check, the sales-account
        /// confirmation, Set_DataObject, an empty-items check and a received-amount check. Each
        /// failure returns early with focus on the control concerned. The save result is read as a
        /// code: 9 means the bill number already exists. For a new invoice any other positive value
        /// is success; for an edit, values above 1 are success. After a positive result the grid is
        /// rebuilt and the print step follows.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                #region Variable Declaration
                // Status first marks a failed save ("F"), but for a positive result it is
                // overwritten by the PrintFlag INI value before it is checked.
                string Status = "T";
                string datec = "";
                #endregion
                // Validate_Date_License returns false and puts the message to show in datec. datec
                // is reset before each of the three checks so that one date's message never
                // carries into the next.
                bool Valid = MyString.Validate_Date_License(dtpDate.Value, ref datec);
                if (Valid == false)
                {
                    MessageBox.Show(datec, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;

                }

                datec = "";
                Valid = MyString.Validate_Date_License(dtpChallanDate.Value, ref datec);
                if (Valid == false)
                {
                    MessageBox.Show(datec, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpChallanDate.Focus();
                    return;

                }

                datec = "";
                Valid = MyString.Validate_Date_License(dtpLrDate.Value, ref datec);
                if (Valid == false)
                {
                    MessageBox.Show(datec, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpLrDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> inv = new List<ABM6_Invoice.Defination.Invoice>();
                // int.Parse throws on an empty or non-numeric invoice number, so the save is
                // abandoned through the catch block before anything is written.
                int OldBillNo = int.Parse(txtInvNo.Text.ToString());


                // Checks the number together with its prefix and suffix, passing GvId as the last
                // argument; a true result stops the save.
                bool Message = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_GST(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (Message)
                {
                    DialogResult Result2 = MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // A null SelectedValue throws here. Choosing the rate-difference or goods-return
                // account only asks for confirmation, and answering Yes lets the save go on.
                long SalesAcc = long.Parse(cmbSales.SelectedValue.ToString());
                if ((SalesAcc == Program.oGlobal.RateDiffAcc || SalesAcc == Program.oGlobal.GoodsReturnAcc))
                {
                    DialogResult result = MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        cmbSales.Focus();
                        return;
                    }
                }


                // Copies the controls into ObjInvoice, so it must run before the checks below,
                // which read the item list and amounts from ObjInvoice rather than from the
                // controls.
                Set_DataObject();


                long result1 = 0;

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // Only a received amount above the bill amount blocks the save. A bill of 1000
                // with 1200 received is rejected, while 1000 received is allowed.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + System.Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // When SaveFlag is neither "New" nor "Edit", nothing is saved, result1 stays 0 and
                // the method returns just after resetting blnGridChanged and focusing the
                // customer.
                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    // An empty WhereCondition goes with the "New" flag, while an edit passes an
                    // IM_Id condition.
                    result1 = Program.ObjInvoiceDL.Save(ObjInvoice);
                    // Any return of exactly 9 takes this branch. On Yes the number is raised by
                    // one (57 becomes 58) and the handler calls itself, rerunning every guard with
                    // the new number. The return after that call stops this outer run from
                    // repeating the grid reset and the print step that the inner run already did.
                    if (result1 == 9)
                    {
                        string BillNoExistMsg = "Bill No " + OldBillNo.ToString() + "   Already Exists " + System.Environment.NewLine;
                        BillNoExistMsg = BillNoExistMsg + " Do you want to incerement bill no from " + OldBillNo.ToString() + " to " + (OldBillNo + 1).ToString() + " ???";
                        switch (MessageBox.Show(BillNoExistMsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                // Changing the text also raises txtInvNo_TextChanged, which
                                // regenerates the displayed invoice and bale numbers before the
                                // retry.
                                txtInvNo.Text = (OldBillNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;

                        }
                    }
                    else if (result1 > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Program.oGlobal.objLog.MakeScreenshot();
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // "A" in BlockCustomerMaster makes a successful new save update the chosen
                        // customer's account status with "F".
                        if (BlockCustomerMaster == "A")
                        {
                            Program.ObjAccountDL.account_statusupdate_forblacklist((long)alstcustomerNew.SelId, "F");
                        }
                        // Clear_Controls gets the form ready for the next new invoice; the form
                        // stays open for further entry.
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Program.oGlobal.objLog.MakeScreenshot();
                        Status = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    // The saved record's id goes into ItemId, and the WhereCondition selects that
                    // same row (id 125 gives "IM_Id=125").
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    result1 = Program.ObjInvoiceDL.Save(ObjInvoice);
                    if (result1 == 9)
                    {
                        string BillNoExistMsg = "Bill No " + OldBillNo.ToString() + "   Already Exists " + System.Environment.NewLine;
                        MessageBox.Show(BillNoExistMsg);
                        txtInvNo.Focus();
                        return;
                    }
                    else if (result1 > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Program.oGlobal.objLog.MakeScreenshot();
                        Clear_Controls();
                        // Close does not end this method; execution goes on to the grid reset and
                        // the print prompt below.
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Status = "F";
                        Program.oGlobal.objLog.MakeScreenshot();
                    }
                }
                // Turning the flag off first stops dataGridView1_CellValueChanged from
                // recalculating while the grid is emptied and its columns rebuilt.
                blnGridChanged = false;
                if (result1 > 0)
                {
                    //For clear item grid
                    dataGridView1.Rows.Clear();
                    // Both rows and columns are removed, so AddColumns must recreate the full
                    // column layout that the numbered column indexes elsewhere rely on.
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                alstcustomerNew.Focus();


                if (result1 <= 0)
                {
                    return;
                }
                // The positive save result is used as the invoice id that is passed to the report.
                long Id = result1;
                // Both lines read the same PrintFlag key and differ only in their defaults. When
                // the key is missing, Status becomes "F" and no print prompt appears. When it is
                // present, its value is both the switch and the word shown in the prompt.
                string strShowMsg = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "PrintFlag", "InvoiceD");
                Status = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "PrintFlag", "F");
                if (Status != "F")
                {
                    DialogResult result = MessageBox.Show("Do You want to Print " + strShowMsg, " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        // With DirectFlag "T" the form closes after the print question is
                        // declined, as it does after printing below.
                        if (DirectFlag == "T")
                        {
                            this.Close();
                        }
                        alstcustomerNew.Focus();
                        return;
                    }

                    this.Print_Invoice1(Id.ToString());

                }
                else
                {
                    alstcustomerNew.Focus();
                }

                if (DirectFlag == "T")
                {
                    this.Close();
                }


                if (Status == "F")
                {
                    alstcustomerNew.Focus();

                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the invoice-type chooser as a modal dialog, then reads back its selected items,
        /// extra ids and report names. Nothing prints when no item was chosen. If there is one
        /// report name, or both names match, one viewer is shown; otherwise a viewer opens for each
        /// of the first two names. There is no try block here, so an exception goes up to
        /// btnSave_Click's catch.
        /// </summary>
        public void Print_Invoice1(string StrRefIds)
        {
            int Counter = dataGridView1.Rows.Count - 1;
            string ItemList = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

            Forms.Invoice.frmInvoiceMultiTypeNew objNew = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            objNew.SectionName = "DBSalesGInvoiceList";
            objNew.InvoiceFlag = "OLD";
            objNew.ShowDialog();
            string[] item = objNew.item;
            string[] ReportNameInvoice;
            string strRefIds1 = objNew.Ids;
            ReportNameInvoice = objNew.ReportNameInvoice;
            if (item.Length != 0)
            {

                int Ndx = item.Length;

                string HeaderVisible = "Y";
                ABM_6.Reports.Master.rptViewer rpt = new Reports.Master.rptViewer();

                // Reading index 0 needs at least one report name whenever an item was chosen. For
                // names A and B, StrName2 becomes B.rpt, the names differ, and two viewers open.
                rpt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string StrName2 = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                {
                    StrName2 = ReportNameInvoice[1].ToString() + ".rpt";

                }
                if (StrName2 == rpt.ReportName)
                {
                    rpt.ReportPath = Program.oGlobal.RptPath;
                    // DirectPrint is only set to "T" when preview is off; otherwise the viewer
                    // keeps its own default.
                    if (chkPrintPreview.Checked == false)
                    {
                        rpt.DirectPrint = "T";
                    }
                    string drMFt;
                    // MaxCounter1 from the DBSalesGInvoiceList section is sent to the report as
                    // DMFactor, defaulting to "20" when the key is missing.
                    drMFt = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    // strIds1 carries the id passed in from the save, and strIds2 carries the ids
                    // returned by the chooser dialog.
                    ParameterList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    ParameterList.Add(new AmisysItem("strIds2", 0, strRefIds1, 0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, drMFt, 0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParameterList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    ParameterList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    ParameterList.Add(new AmisysItem("StateCode", 0, "24", 0));
                    ParameterList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    rpt.ParameterList = ParameterList;
                    rpt.Show();
                }
                else
                {
                    rpt.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        rpt.DirectPrint = "T";
                    }
                    string drMFt;
                    drMFt = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    ParameterList.Add(new AmisysItem("strIds2", 0, strRefIds1, 0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, drMFt, 0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParameterList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    ParameterList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    ParameterList.Add(new AmisysItem("StateCode", 0, "24", 0));
                    ParameterList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    rpt.ParameterList = ParameterList;
                    rpt.Show();
                    // A new viewer and a rebuilt parameter list are used for the second report, so
                    // the first viewer's settings are not shared with it.
                    rpt = new Reports.Master.rptViewer();

                    rpt.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    rpt.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        rpt.DirectPrint = "T";
                    }
                    drMFt = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                    ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    ParameterList.Add(new AmisysItem("strIds2", 0, strRefIds1, 0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, drMFt, 0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParameterList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    ParameterList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    ParameterList.Add(new AmisysItem("StateCode", 0, "24", 0));
                    ParameterList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    rpt.ParameterList = ParameterList;
                    rpt.Show();
                }

            }

        }

        /// <summary>
        /// The close confirmation appears only when CloseWindowProbing is "T", which is also its
        /// default when missing. Answering No keeps the form open, and both SaveFlag branches then
        /// close it the same way.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {

            try
            {
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {

                    DialogResult Result1 = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Result1 != DialogResult.No)
                    {
                    }
                    else
                        return;
                }

                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    this.Close();

                }
                else
                {
                    this.Close();
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every change to the number. Empty text maps to 0, while non-numeric text throws
        /// FormatException, which is shown and logged. The bale number is set to the same generated
        /// invoice number.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {

                int intValue = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    intValue = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intValue);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Copies the current grid row into the item entry controls for editing. It acts only when
        /// column 10 holds "I" and column 1 contains no 'T'. It records the row in IntRow and sets
        /// Flag to "E" for the later add or edit step. A missing current row, or a null value in an
        /// unchecked column, throws into the catch block.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {

                // The new row object is replaced at once by the current row.
                DataGridViewRow dr = new DataGridViewRow();

                dr = dataGridView1.CurrentRow;
                if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() != "")
                {
                    {

                        if (!dataGridView1[1, dr.Index].Value.ToString().Contains('T'))
                        {
                            if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                            {
                                IntRow = dr.Index;


                                GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());
                                string strGroup = dataGridView1[3, dr.Index].Value.ToString();
                                cmbGroup.Text = strGroup.ToString();
                                alstItem.SelGroup = strGroup.ToString();
                                alstItem.SelGroupId = GrpId;

                                int strItemId = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                                string strItem = dataGridView1[5, dr.Index].Value.ToString();
                                alstItem.SelText = strItem.ToString();
                                alstItem.SelId = strItemId;

                                txtDesign.Text = dataGridView1[7, dr.Index].Value.ToString();

                                txtItemRemarks.Text = dataGridView1[21, dr.Index].Value.ToString();

                                txtTrnasBaleNo.Text = dataGridView1[23, dr.Index].Value.ToString();
                                txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                                txtMtrs.Text = dataGridView1[29, dr.Index].Value.ToString();
                                // A unit code of "P" in column 31 selects "PCS"; any other value
                                // selects "MTRS".
                                if ((dataGridView1[31, dr.Index].Value.ToString() == "P"))
                                {
                                    cmbPCSMtrs.Text = "PCS";
                                }
                                else
                                {
                                    cmbPCSMtrs.Text = "MTRS";
                                }
                                txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();

                                // The HSN, discount and GST columns are copied only when not
                                // blank, so blank cells leave the entry boxes holding their
                                // previous values.
                                if (dataGridView1[12, dr.Index].Value != null && dataGridView1[12, dr.Index].Value.ToString() != "")
                                {
                                    alstHSNCode.SelId = long.Parse(dataGridView1[12, dr.Index].Value.ToString());

                                }
                                if (dataGridView1[11, dr.Index].Value != null && dataGridView1[11, dr.Index].Value.ToString() != "")
                                {
                                    alstHSNCode.SelText = dataGridView1[11, dr.Index].Value.ToString();
                                }
                                if (dataGridView1[40, dr.Index].Value != null && dataGridView1[40, dr.Index].Value.ToString() != "")
                                {
                                    txtDiscper.Text = dataGridView1[40, dr.Index].Value.ToString();
                                }
                                if (dataGridView1[46, dr.Index].Value != null && dataGridView1[46, dr.Index].Value.ToString() != "")
                                {
                                    txtcgstper.Text = dataGridView1[46, dr.Index].Value.ToString();
                                }
                                if (dataGridView1[48, dr.Index].Value != null && dataGridView1[48, dr.Index].Value.ToString() != "")
                                {
                                    txtsgstper.Text = dataGridView1[48, dr.Index].Value.ToString();
                                }
                                if (dataGridView1[50, dr.Index].Value != null && dataGridView1[50, dr.Index].Value.ToString() != "")
                                {
                                    txtIgstPer.Text = dataGridView1[50, dr.Index].Value.ToString();
                                }

                                Flag = "E";
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The button text changes to "Edit" before the row is checked, so it also reads "Edit"
        /// when the row is skipped by the filters in Fill_Controls_From_GridView.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Recalculates only while blnGridChanged is true, which Fill_ControlsWithData sets after
        /// loading and btnSave_Click clears before rebuilding the grid. It then copies column 28 of
        /// the last row into txtP and column 55 into txtTotal.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                    int RowIndex = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, RowIndex - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, RowIndex - 1].Value.ToString();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}

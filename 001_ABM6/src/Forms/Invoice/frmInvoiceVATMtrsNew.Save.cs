/*
 * Loads, clears and saves a VAT sales invoice on a Windows form whose item lines live in
 * dataGridView1, and prints it after saving. A saved invoice is read by id and spread over the
 * header controls, then Fillgv and FillSetChargesAndTotal rebuild the grid and totals; challan
 * items can instead be copied into grid rows, with each item and its group looked up one by one.
 * The save handler checks dates, invoice number, sales account, items and received amount, calls
 * Set_DataObject to build ObjInvoice, then saves it as new or as an edit according to SaveFlag.
 * After a save the form resets and, if the PrintFlag setting allows, offers printing through a
 * report-selection dialog and a report viewer. ObjInvoice, SaveFlag, DirectFlag, IntRow and
 * blnGridChanged are the form state these steps share.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Challan;
using LorraTor;
using ABM_6.Reports.Master;
using ObbeNix;
using ClassLibrary1;
using ABM6_Invoice;
using ABM6_Item;
using Excel = Microsoft.Office.Interop.Excel;

using Attribute = System.Attribute;
using Font = System.Drawing.Font;
using Point = System.Drawing.Point;
using Color = System.Drawing.Color;
using System.Drawing.Drawing2D;
using Weldano;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceVATMtrsNew : Form
    {
        #region Methods

        /// <summary>
        /// Resets the item-entry boxes below the grid so the next line starts fresh, then puts
        /// focus on the group selector where entry begins.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                // IntRow is set to -1 here, so after this call no grid row index is held in it.
                IntRow = -1;
                // The cut box is reset to "0" rather than emptied, unlike the pieces, rate and
                // remarks boxes.
                txtCut.Text = "0";
                txtPcs.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                cmbGroup.Focus();
            }
            catch (Exception ex)
            {
                // Every method in this file handles errors the same way: the message carries the
                // form name and the current method name, is shown in a box and written to the
                // exception log, and the method then returns normally, so callers never see the
                // exception.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the item lines of one or more challans into dataGridView1, one grid row per item
        /// detail, looking up each item and then its group through ObjItemDL to fill the group
        /// columns.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {

                // A null list throws here and is reported by the catch block, so no row is added.
                int Count = ObjlstChallanTran.Count;
                int GpId = 0;
                int Itmid = 0;
                ABM6_Item.ItemGroup ObjItemGrp = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItm = new ABM6_Item.Item();
                for (int i = 0; i < Count; i++)
                {
                    // AddColumns is called once for every item detail, before its row is inserted.
                    for (int j = 0; j < ObjlstChallanTran[i].ItemDetail.Count; j++)
                    {
                        AddColumns();
                        // Rows are inserted from index 1 onward, so row 0 stays above them; the
                        // serial in column 0 counts 1, 2, 3 within each challan because it comes
                        // from j alone.
                        dataGridView1.Rows.Insert(j + 1, 1);
                        dataGridView1[0, j + 1].Value = j + 1;

                        // The id goes through ToString and Convert.ToInt32, so text that is not a
                        // whole number throws FormatException; the catch block then reports it and
                        // the remaining items are not copied.
                        Itmid = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString());
                        ObjItm = Program.ObjItemDL.ReadItem(Itmid);
                        // Two data reads per item: ReadItem supplies the group number, and
                        // ReadGrpItem turns that number into the group whose name fills column 3.
                        GpId = Convert.ToInt32(ObjItm.GroupNo__IM_GrpNo.ToString());
                        ObjItemGrp = Program.ObjItemDL.ReadGrpItem(GpId);

                        // Column map used below: 1 fixed "1", 2 group id, 3 group name, 4 item id,
                        // 5 item name, 6 and 7 descriptions, 10 line type "I", 28 pieces, 29 unit,
                        // 32 stock qty, 33 invoice qty, 34 rate, 35 sub total.
                        dataGridView1[1, j + 1].Value = "1";
                        dataGridView1[2, j + 1].Value = GpId;
                        dataGridView1[3, j + 1].Value = ObjItemGrp.Name__IM_ItemName;
                        dataGridView1[4, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].ItemName.ToString();
                        dataGridView1[10, j + 1].Value = "I";
                        dataGridView1[6, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].Desc1__IT_Desc1;
                        dataGridView1[7, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].Desc2__IT_Desc2;
                        dataGridView1[32, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, j + 1].Value = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[29, j + 1].Value = "Mtrs.";
                        dataGridView1[34, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].Rate__IT_Rate.ToString();
                        dataGridView1[35, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].SubTotal__IT_SubTotal.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads invoice Id and fills the header controls, the grid and the totals from it; the
        /// order matters because the grid fill and the total box below both rely on ObjInvoice as
        /// read here.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // The "I" argument is passed with the id; the returned object is kept in
                // ObjInvoice, which Set_DataObject and the save handler later use.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_ForVat(Id, "I");

                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();

                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());

                dtpDate.Value = ObjInvoice.Date__IM_Date;

                // Only the exact text "Cash" selects "Cash Sale"; any other stored value, empty
                // included, shows "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                // The challan id list is kept in strChallanId rather than shown in a control.
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;

                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();

                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                cmbTax1.SelectedValue = ObjInvoice.Tax1AccId__IM_Tax1AccId;
                cmbTax2.SelectedValue = ObjInvoice.Tax2AccId__IM_Tax2AccId;

                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();

                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
               
                // The grid is filled only after the header controls, then charges and totals are
                // set from it; blnGridChanged is raised afterwards so the loaded lines count as
                // grid content.
                Fillgv(Id,ObjInvoice);
                FillSetChargesAndTotal();
                blnGridChanged = true;

                // The received-amount label and box appear only for a positive amount; at zero
                // they keep whatever visibility they already had.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                // This runs after FillSetChargesAndTotal, so the total box ends up showing the
                // stored bill amount rather than any figure that method placed there.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();

                // In "View" mode the data is shown but the Save button is disabled.
                if (SaveFlag == "View")
                {
                    btnSave.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns the form to an empty new-entry state, resetting the customer and agent pickers
        /// by id and text, and rebuilds the unit list with its default taken from the company INI
        /// file.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // ClearFormControls runs first, so the explicit values set after it, such as "1"
                // bale, are what the form shows.
                AmiTheme.ClearFormControls(this);
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstcustomerNew.SelId = 0;
                alstcustomerNew.SelText = "";
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";                
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";
                // The number of bales ends at "1", the value left by the last of these three
                // assignments.
                txtNoOfBales.Text = "1";
                txtCity.Text = "";

                // The list is cleared before the two entries are added, so repeated calls never
                // duplicate "PCS" or "MTRS".
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // Reads DefaultUnit from section SalesInvoiceNew, falling back to "P" when the key
                // is absent.
                string dunit = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DefaultUnit", "P");
                // "P" selects PCS and any other value selects MTRS: a missing key gives "P" and
                // PCS, while "M" or "X" gives MTRS.
                if (dunit == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        #endregion

        #region Events

        /// <summary>
        /// Validates the form, builds ObjInvoice, saves it as new or edited, resets the form and
        /// then may offer printing; each failed check shows a message, focuses the offending
        /// control and returns before anything is saved.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                long InvId = 0;
                string Flag = "T";
                string Msg = "";
                // Invoice date, challan date and LR date are each checked in turn by
                // Validate_Date_License, which fills Msg through ref with the text to show when a
                // date is refused.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref Msg))
                {
                    System.Windows.Forms.MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }
               
                        // Msg is emptied between checks so text from one validation is not carried
                        // into the next.
                        Msg = "";

                if (!LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref Msg))
                {
                    System.Windows.Forms.MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpChallanDate.Focus();
                    return;
                }
                Msg = "";

                if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref Msg))
                {
                    System.Windows.Forms.MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpLrDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> Objlst = new List<ABM6_Invoice.Defination.Invoice>();
                // A non-numeric invoice number throws FormatException here, which the catch block
                // reports, so nothing is saved.
                int Invno = int.Parse(txtInvNo.Text.ToString());
                // The duplicate check uses prefix, suffix, number and GvId together, so the same
                // number under a different prefix or suffix passes.
                bool IsDuplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo
                    (txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (IsDuplicate)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }
                // Choosing the rate-difference or goods-return account is allowed, but only after
                // the user answers Yes to the confirmation.
                long AccId = long.Parse(cmbSales.SelectedValue.ToString());
                if (AccId == Program.oGlobal.RateDiffAcc || AccId == Program.oGlobal.GoodsReturnAcc)
                {
                    DialogResult result1 = MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record", "Question",
                                       MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 == DialogResult.No)
                    {
                        cmbSales.Focus();
                        return;
                    }
                }
                // Set_DataObject must run before the checks below, because they read ObjInvoice's
                // item list, bill amount and received amount from it.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }
                // Saving is refused when the received amount exceeds the bill amount; for a bill
                // of 1000 and a receipt of 1200 this message appears and nothing is saved.
                if (ObjInvoice.BillAmt__IM_BillAmt<ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... "+Environment.NewLine+" Received Amount is greter then Bill Amount.", "Message",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    return;
                }
                // SaveFlag decides the path: "New" inserts, "Edit" updates, and any other value,
                // such as "View", skips both saves and only resets the grid state below.
                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select Customer", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        alstcustomerNew.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    // A new record is saved with an empty WhereCondition; the edit path sets one
                    // to target its row.
                    ObjInvoice.WhereCondition = "";
                    InvId = Program.ObjInvoiceDL.Save(ObjInvoice);
                    // A Save result of 9 is taken as the bill number already existing in a new
                    // save.
                    if (InvId == 9)
                    {
                        string Msg1 = "Bill No " + Invno.ToString() + "   Already Exists " +
                                      Environment.NewLine;
                        Msg1 = Msg1 + " Do you want to incerement bill no from " + Invno.ToString() + " to " + (Invno + 1) + " ???";
                        DialogResult result1;
                        result1 = MessageBox.Show(Msg1, "Question",
                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (result1)
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            // Yes raises the number by one and re-runs the whole handler with
                            // every check again; bill 41 taken means 42 is tried, and if 42 also
                            // returns 9 the question repeats for 43. The return stops this outer
                            // call so its own tail does not run a second time.
                            case DialogResult.Yes:
                                txtInvNo.Text = (Invno + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    // Only a positive id counts as saved; the form is cleared for the next
                    // invoice, while a failure sets Flag to "F", which later stops the print
                    // question.
                    if (InvId > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Flag = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    // The edit path checks the customer again and stores the invoice id in ItemId
                    // before saving.
                    if (alstcustomerNew.SelText == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select Customer", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        alstcustomerNew.Focus();
                        return;
                    }
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // The update targets the loaded row by id; for invoice id 125 the condition is
                    // "IM_Id=125".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    InvId = Program.ObjInvoiceDL.Save(ObjInvoice);

                    if (InvId == 9)
                    {
                        string Msg1 = "Bill No " + Invno.ToString() + "   Already Exists " +
                                      Environment.NewLine;
                        MessageBox.Show(Msg1);

                        txtInvNo.Focus();
                        return;
                    }
                    // An update counts as successful only for a result above 1, so 0 or 1 reach
                    // the not-updated branch; on success the form is cleared and closed.
                    if (InvId > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Flag = "F";
                    }
                }
                // This runs after either save path and after a failure too; blnGridChanged is then
                // lowered.
                Get_InvNo();
                blnGridChanged = false;
                // On a positive id the grid is emptied of rows and columns and AddColumns rebuilds
                // an empty layout.
                if (InvId > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                alstcustomerNew.Focus();
                // The saved id is kept in Ids and is the record passed to printing.
                long Ids = InvId;
                // PrintFlag, defaulting to "InvoiceD", is only the text shown in the print
                // question and passed on to Direct_Print_AfterSave.
                string PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");
                // This reads the same PrintFlag key as the line above, with "F" as its default.
                // The print question is shown only when the setting holds something other than
                // "F". A failed save keeps the "F" its branch set, so the question follows the
                // setting only for a saved invoice.
                if (Flag != "F") Flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");
                // On No the form closes when DirectFlag is "T" and the method returns, so the
                // DirectFlag check further down does not also run for that answer.
                if (Flag != "F")
                {
                    DialogResult result23 = MessageBox.Show("Do You want to Print " + PrintFlag, " ",
                               MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result23 == DialogResult.No)
                    {
                        if (DirectFlag == "T")
                        {
                            Close();
                        }
                        alstcustomerNew.Focus();
                        return;
                    }
                    else
                    {
                        // After Yes, execution continues to the DirectFlag check below, so a form
                        // opened with DirectFlag "T" closes once the report viewer is shown.
                        Direct_Print_AfterSave(Ids, PrintFlag);
                    }
                  
                }
                else
                {
                    alstcustomerNew.Focus();
                }
                if (DirectFlag == "T")
                {
                    Close();
                }
                if (Flag == "F")
                {
                    alstcustomerNew.Focus();
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Lets the user pick invoice report types in a modal dialog and then opens the chosen
        /// report for invoice Id, either printing it directly or showing a preview.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                 // The selections are read from the dialog after ShowDialog returns; an empty item
                 // array means nothing was chosen, and the method returns without opening a
                 // report.
                 frmInvoiceMultiTypeNew fme = new frmInvoiceMultiTypeNew();
                fme.SectionName = "SalesInvoiceList";
                fme.ShowDialog();
                string[] item = fme.item;
                string Ids = fme.Ids;
                string[] ReportNames = fme.ReportNameInvoice;
                fme.Dispose();
                if (item.Length == 0) return;
                int OPCount = item.Length;
                long[] ItemId = new long[OPCount];
                ItemId = fme.itemid;
                

                string Header = "Y";
                rptViewer view = new rptViewer();
                // Only the first chosen report name is used, with ".rpt" appended: a choice named
                // "InvoiceA" loads "InvoiceA.rpt" from the company report path.
                view.ReportName = ReportNames[0].ToString() + ".rpt";
                string rptm = ReportNames[0].ToString() + ".rpt";
                view.ReportPath = Program.oGlobal.RptPath;
                // With print preview unchecked the viewer gets DirectPrint "T"; otherwise the
                // report is shown for preview.
                if (!chkPrintPreview.Checked)
                {
                    view.DirectPrint = "T";
                }

                // DMFactor comes from MaxCounter1 in section SalesInvoiceList, "20" when the key
                // is absent, and is passed to the report as text.
                string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");
                // Report parameters: header shown as "Y", the company name as footer, DMFactor,
                // the saved invoice id as strIds1 and the id text from the dialog as strIds2.
                List<AmisysItem> objPara = new List<AmisysItem>();
                objPara.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
                objPara.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                objPara.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                objPara.Add(new AmisysItem("strIds1",0, Id.ToString(),0));
                objPara.Add(new AmisysItem("strIds2",  0, Ids, 0));
                view.ParameterList = objPara;
                view.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Unpacks a five-part comma-separated charge string into row intRow of the grid: percent
        /// name, percent value, value name, value and an add/subtract marker.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strPercName = "", strPercValue = "", strValueName = "", strValue = "",
                 strAddSub = "", strtempPerc = "";
                strtempPerc = strPerc;
                // Each step takes the text before the next comma and keeps the remainder; with
                // fewer than four commas IndexOf returns -1, Substring throws, and the catch block
                // reports it with no cells changed.
                strPercName = strtempPerc.Substring(0, strtempPerc.IndexOf(','));
                strtempPerc = strtempPerc.Substring(strtempPerc.IndexOf(',') + 1, strtempPerc.Length - (strPercName.Length) - 1);

                strPercValue = strtempPerc.Substring(0, strtempPerc.IndexOf(','));
                strtempPerc = strtempPerc.Substring(strtempPerc.IndexOf(',') + 1, strtempPerc.Length - (strPercValue.Length) - 1);
                // The percent must parse as a number; "5.0" is stored back as dblTemp.ToString(),
                // giving "5".
                double dblTemp = Convert.ToDouble(strPercValue);

                strValueName = strtempPerc.Substring(0, strtempPerc.IndexOf(','));
                strtempPerc = strtempPerc.Substring(strtempPerc.IndexOf(',') + 1, strtempPerc.Length - (strValueName.Length) - 1);

                strValue = strtempPerc.Substring(0, strtempPerc.IndexOf(','));
                strtempPerc = strtempPerc.Substring(strtempPerc.IndexOf(',') + 1, strtempPerc.Length - (strValue.Length) - 1);
                // The fifth part is everything after the fourth comma, so any further commas stay
                // inside the marker.
                strAddSub = strtempPerc;

                // For "Disc,5,Discount,12.50,-" column 31 gets "Disc", column 5 "5", column 2
                // "12.50" and column 34 "Discount-".
                dataGridView1[31, intRow].Value = strPercName;
                dataGridView1[5, intRow].Value = dblTemp.ToString();
                dataGridView1[34, intRow].Value = strValueName;
                dataGridView1[2, intRow].Value = strValue;
                // A "#" marker leaves the value name in column 34 alone; any other marker is
                // appended to it.
                if (strAddSub == "#")
                {
                    dataGridView1[34, intRow].Value = strValueName;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strValueName + strAddSub;
                }



            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        #endregion
    }

}

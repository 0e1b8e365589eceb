/*
 * Handles saving, reloading and printing of an agency invoice on this form. The save handler
 * checks dates, party selections, duplicates and transport details, then writes the invoice built
 * by Set_DataObject through Program.ObjInvoiceDL.Save_Agency in either New or Edit mode. After a
 * successful save it resets the form, fetches the next invoice number and may print through
 * Direct_Print_AfterSave. Fill_ControlsWithData and Fillgv load a stored invoice back into the
 * controls and the item grid, and Fill_Controls_From_GridView copies one grid row into the item
 * entry boxes. The grid columns are addressed by fixed index, so these methods share one column
 * layout: 0 serial, 2 group id, 3 group name, 4 item id, 5 item name, 10 row kind, 28 pieces, 34
 * rate and 35 subtotal.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmmInvoiceAgencyOBDEZANew : Form
    {
        /// <summary>
        /// Validation runs in a fixed order and stops at the first failure, with a message and
        /// focus on the offending control. The order is dates, then the customer, supplier and
        /// agent lists, then the reference number, then the two duplicate lookups, then the
        /// out-station fields. Only after all of these pass is the invoice object built and saved.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                long NewSaveId = 0;
                // StrDate is passed by ref to receive the validation message, so it is cleared
                // before each date check to keep an earlier text from carrying over.
                string StrDate = "";

                // Only a date picker that is both visible and enabled is validated; hidden or
                // disabled pickers are skipped even if their value would fail.
                if (dtpEntryDate.Visible == true && dtpEntryDate.Enabled == true)
                {
                    if (LorraTor.MyString.Validate_Date_License(dtpEntryDate.Value, ref StrDate) == false)
                    {
                        MessageBox.Show(StrDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpEntryDate.Focus();
                        return;
                    }
                }

                StrDate = "";
                if (dtpChallanDate.Visible == true && dtpChallanDate.Enabled == true)
                {
                    if (LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref StrDate) == false)
                    {
                        MessageBox.Show(StrDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpChallanDate.Focus();
                        return;
                    }
                }

                StrDate = "";
                if (dtpInvoiceDate.Visible == true && dtpInvoiceDate.Enabled == true)
                {
                    if (LorraTor.MyString.Validate_Date_License(dtpInvoiceDate.Value, ref StrDate) == false)
                    {
                        MessageBox.Show(StrDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpInvoiceDate.Focus();
                        return;
                    }
                }

                StrDate = "";
                if (dtpLrDate.Visible == true && dtpLrDate.Enabled == true)
                {
                    if (LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref StrDate) == false)
                    {
                        MessageBox.Show(StrDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpLrDate.Focus();
                        return;
                    }
                }

                List<ABM6_Invoice.Defination.Invoice> objInvoice;
                objInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (alstCustomer1.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer1.Focus();
                    return;
                }

                if (alstCustParty.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustParty.Focus();
                    return;
                }

                if (alstSupplierParty.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstSupplierParty.Focus();
                    return;
                }

                if (alstSupplier1.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstSupplierParty.Focus();
                    return;
                }

                if (alstAgent.SelText == "")
                {
                    MessageBox.Show("Please Select Agent", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstAgent.Focus();
                    return;
                }

                if (txtCustRefNo.Text == "")
                {
                    MessageBox.Show("Please Enter Invoice No.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCustRefNo.Focus();
                    return;
                }

                long CustId, SuppId;
                string CustRef;
                int InvNo;

                // These values feed IsDuplicate_Record below. InvNo is also used later to build
                // the bill number collision message.
                CustId = alstCustomer1.SelId;
                SuppId = alstSupplier1.SelId;
                CustRef = txtCustRefNo.Text.ToString();
                // int.Parse throws FormatException when txtInvNo is empty or not numeric. The
                // outer catch reports that and nothing is saved.
                InvNo = int.Parse(txtInvNo.Text.ToString());


                bool IsPresent = false;
                // The first lookup checks the prefix together with the invoice number; the second
                // checks customer, supplier and reference number within Program.CurrentYear.
                // GvEditId is passed to both, and either hit stops the save.
                IsPresent = Program.ObjInvoiceDL.IsDuplicate_InvoiceNoFOrAgency(txtprifix.Text,int.Parse(txtInvNo.Text.ToString()),GvEditId);
                if (IsPresent == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtprifix.Focus();
                    return;
                }

                IsPresent = Program.ObjInvoiceDL.IsDuplicate_Record(CustId, SuppId, CustRef, Program.CurrentYear,GvEditId);
                if (IsPresent == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer1.Focus();
                    return;
                }

                // Transport and L.R. number are required only when the station is exactly "Out
                // Station"; any other station text skips both checks.
                if (cmbStation.Text == "Out Station")
                {
                    if (txtTransport.Text == "")
                    {
                        MessageBox.Show("Please Enter Transport", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtTransport.Focus();
                        return;
                    }

                    if (txtLrNo.Text == "")
                    {
                        MessageBox.Show("Please Enter L.R. No.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtLrNo.Focus();
                        return;
                    }
                }

                if (SaveFlag == "New")
                {
                    // Set_DataObject runs before the item count and amount checks because those
                    // checks read ObjInvoice, not the grid.
                    Set_DataObject();

                    if (ObjInvoice.InvoiceItemDetail.Count == 0)
                    {
                        MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbGroup.Focus();
                        return;
                    }

                    // The zero or negative bill amount check exists only on the New path; the Edit
                    // path saves without it.
                    if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                    {
                        MessageBox.Show("Can Not Save Zero Amount Bill");
                        return;
                    }

                    ObjInvoice.SaveFlag = "New";
                    // An empty WhereCondition marks an insert, while the Edit path sets it to
                    // "IM_Id=" plus the record id.
                    ObjInvoice.WhereCondition = "";
                    NewSaveId = Program.ObjInvoiceDL.Save_Agency(ObjInvoice);

                    // A return value of 9 from Save_Agency that is not the invoice's own id is
                    // treated as a bill number collision at save time, which the duplicate checks
                    // above did not catch. It is tested before the NewSaveId > 0 branch because 9
                    // would otherwise count as a successful save.
                    if (NewSaveId == 9 && NewSaveId != ObjInvoice.Id__IM_Id)
                    {
                        string DuplicateBillnoMessage;
                        DuplicateBillnoMessage = "Bill No " + InvNo.ToString() + "   Already Exists " + System.Environment.NewLine + " Do you want to incerement bill no from " + InvNo.ToString() + " to " + (InvNo + 1).ToString() + " ???";

                        DialogResult result = new DialogResult();
                        result = MessageBox.Show(DuplicateBillnoMessage, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (result == DialogResult.No)
                        {
                            txtInvNo.Focus();
                            return;
                        }
                        else if (result == DialogResult.Yes)
                        {
                            // Choosing Yes writes the next number into txtInvNo and calls this
                            // handler again, so every validation and duplicate check reruns with
                            // the new number. For example, bill 105 colliding offers 106, and a
                            // further collision on 106 asks again for 107, one step per prompt.
                            txtInvNo.Text = (InvNo + 1).ToString();

                            btnSave_Click(sender, e);
                            return;
                        }
                    }

                    // Any positive id other than the collision case above counts as saved. Zero or
                    // a negative value reports failure and leaves the form as entered.
                    if (NewSaveId > 0)
                    {
                        LogMessage = "Record Saved Succesfully.";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }

                    alstCustParty.Focus();

                }
                else if (SaveFlag == "Edit")
                {
                    // The current record id is captured in ItemId before Set_DataObject rebuilds
                    // ObjInvoice from the controls.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    Set_DataObject();

                    if (ObjInvoice.InvoiceItemDetail.Count == 0)
                    {
                        MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbGroup.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    NewSaveId = Program.ObjInvoiceDL.Save_Agency(ObjInvoice);

                    // On Edit a collision is only reported; there is no offer to increment, so the
                    // user must change the number by hand.
                    if (NewSaveId == 9 && NewSaveId != ObjInvoice.Id__IM_Id)
                    {
                        string DuplicateBillnoMessage;
                        DuplicateBillnoMessage = "Bill No " + InvNo.ToString() + "   Already Exists " + System.Environment.NewLine;
                        MessageBox.Show(DuplicateBillnoMessage);
                        txtInvNo.Focus();
                        return;
                    }

                    // A positive result falls through to the reset block below, as on the New
                    // path. A result of zero or less returns before that reset.
                    if (NewSaveId > 0)
                    {

                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Close();
                        Clear();
                    }
                    else if (NewSaveId <= 0)
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }
                }
                // This runs after a successful New or Edit save, so the form resets. It then
                // takes the next invoice number from GetInvNo and rebuilds the item grid columns.
                Clear();
                InvNo = 0;
                InvNo = Program.ObjInvoiceDL.GetInvNo();
                txtInvNo.Text = InvNo.ToString();
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                AddColumns();

                string PrintFlag = "T";
                // The "T" above is always replaced: INIRead returns the PrintFlag value from the
                // company ini file, or "F" when it is absent. The print prompt appears only when
                // the result is anything other than "F".
                PrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyNew", "PrintFlag", "F");

                if (PrintFlag != "F")
                {
                    DialogResult result = new DialogResult();
                    result = MessageBox.Show("Do you Want To Print Invoice", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (result)
                    {
                        case DialogResult.Yes:
                            // NewSaveId is passed as the invoice to print.
                            Direct_Print_AfterSave(NewSaveId, PrintFlag);
                            break;

                        case DialogResult.No:
                            break;
                    }
                }

                alstCustParty.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }

            catch (Exception ex)
            {
                // Every handler in this form reports failures the same way: the form name, method
                // name, exception message and source are both shown and written to the exception
                // log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        /// <summary>
        /// Refreshes the report staging data for invoice Id and then prints or previews
        /// InvoiceD.Rpt depending on chkPrintPreview.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                int P;
                // The staging table is cleared with Delete_rpt_invoice(0) before the invoice is
                // copied in. This order keeps the report from showing rows left over from an
                // earlier print.
                P = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                char Download = 'T';
                Program.ObjInvoiceDL.InsertData_FromInvoice_Torpt_invoiceAgency(Id, Download);

                string ReportName = "";
                ReportName = "InvoiceD.Rpt";

                ABM_6.Reports.Master.rptViewerCustomer MyInvoiceReport = new ABM_6.Reports.Master.rptViewerCustomer();
                
                MyInvoiceReport.ReportName = ReportName.ToString();
                MyInvoiceReport.ReportPath = Program.oGlobal.RptPath;
                // The report takes three parameters, but only slot 0 of the ten-element MyInfo
                // array is filled, with the machine id. The others stay null.
                MyInvoiceReport.ParameterFieldCount = 3;
                String[] MyInfo = new string[10];
                MyInfo[0] = Program.oGlobal.MacId.ToString();
                // When preview is off, the static direct print call sends the report straight to
                // the printer using the same name, path, parameter count and MyInfo. When preview
                // is on, the viewer instance gets the machine id in item[0] and is shown.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, MyInfo);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    MyInvoiceReport.item[0] = Program.oGlobal.MacId.ToString();
                    MyInvoiceReport.Show();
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
        /// Runs the same two duplicate lookups as the save handler, but passes ItemId instead of
        /// GvEditId and does not stop at the first hit. Both warnings can appear, and it returns
        /// false if either lookup finds a record. An exception also yields false after being
        /// logged.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                long CustId, SuppId;
                string CustRef;

                CustId = alstCustomer1.SelId;
                SuppId = alstSupplier1.SelId;
                CustRef = txtCustRefNo.Text.ToString();

                bool result = true;
                bool IsPresent = false;
                IsPresent = Program.ObjInvoiceDL.IsDuplicate_Record(CustId, SuppId, CustRef, Program.CurrentYear,ItemId);
                if (IsPresent == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer1.Focus();
                    result = false;
                }

                IsPresent = Program.ObjInvoiceDL.IsDuplicate_InvoiceNoFOrAgency(txtprifix.Text,int.Parse(txtInvNo.Text.ToString()), ItemId);
                if (IsPresent == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtprifix.Focus();
                    result = false;
                }
                return result;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        /// <summary>
        /// Recalculation happens only while blnGridChanged is true, which Fillgv clears during
        /// loading so that cell moves do not trigger a recalculation halfway through a fill.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int n = dataGridView1.Rows.Count;
                    // Pieces (column 28) and total (column 35) are read from the grid's last row
                    // after InvoiceGridCalculate. With no rows, n - 1 is -1 and the indexer
                    // throws; a null cell value also throws. The catch below reports either case.
                    txtP.Text = dataGridView1[28, n - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, n - 1].Value.ToString();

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
        /// Loads invoice Id with the "IC" option into ObjInvoice and copies its header fields into
        /// the controls, then fills the item grid and the charges.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_AgencyNew(Id,"IC");

                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();

                // Customer and supplier party names are optional and are applied only when not
                // null. Customer, supplier, agent and the other fields call ToString directly, so
                // a null there throws and is reported by the catch.
                if (ObjInvoice.PartyNameCustomer != null)
                {
                    alstCustParty.SelText = ObjInvoice.PartyNameCustomer.ToString();
                    alstCustParty.SelId = Convert.ToInt32(ObjInvoice.PartyId__IM_CPartyId.ToString());
                }

                alstCustomer1.SelText = ObjInvoice.CustName.ToString();
                alstCustomer1.SelId = Convert.ToInt32(ObjInvoice.CustomerId__IM_CustId.ToString());

                if (ObjInvoice.PartyNameSupplier != null)
                {
                    alstSupplierParty.SelText = ObjInvoice.PartyNameSupplier.ToString();
                    alstSupplierParty.SelId = Convert.ToInt32(ObjInvoice.SuppPartyId__IM_SPartyId.ToString());
                }

                alstSupplier1.SelText = ObjInvoice.SuppName.ToString();
                alstSupplier1.SelId = Convert.ToInt32(ObjInvoice.SuppId__IM_SuppId.ToString());

                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                alstAgent.SelId = Convert.ToInt32(ObjInvoice.AgentId__IM_AgentId.ToString());

                txtprifix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtCustRefNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                dtpEntryDate.Value = Convert.ToDateTime(ObjInvoice.EntryDate__IM_EntryDate.ToString());
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                dtpInvoiceDate.Value = Convert.ToDateTime(ObjInvoice.Date__IM_Date.ToString());
                cmbStation.Text = ObjInvoice.Remarks2__IM_Remarks2.ToString();

                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                cmbTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                // Selecting from 0 to the text length highlights the whole transport name in the
                // combo box.
                cmbTransport.Select(0,cmbTransport.Text.Length);
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtfrom.Text = ObjInvoice.From__IM_From.ToString();
                txtIssues.Text = ObjInvoice.Note1__IM_Note1.ToString();

                // Only a commission flag of 'Q' shows "Qty"; any other character, including an
                // unset one, shows "Rate".
                if (ObjInvoice.CommFlag__IM_CommFlag == 'Q')
                {
                    cmbComm.Text = "Qty";
                }
                else
                {
                    cmbComm.Text = "Rate";
                }

                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1.ToString();

                txtCommPer.Text = ObjInvoice.CommPer__IM_CommPer.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();

                // Fillgv sets txtTotal from the grid, so the stored bill amount is written after
                // it and after FillSetChargesAndTotal to make the saved total the one displayed.
                Fillgv(Id);

                FillSetChargesAndTotal();

                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();

                // In View mode the fields are filled but saving is disabled.
                if (SaveFlag == "View")
                    btnSave.Enabled = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads the items of invoice Id and inserts one grid row per item, looking up each item's
        /// group through its item record to fill the group id and name.
        /// </summary>
        public void Fillgv(long Id)
        {

            try
            {
                int gid;
                int itemid;
                ABM6_Item.ItemGroup Group = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                List<ABM6_Invoice.Defination.InvoiceTransaction> Item = new List<ABM6_Invoice.Defination.InvoiceTransaction>();

                Item = Program.ObjInvoiceDL.ReadInvoiceItem(Id, 0);
                // The flag is cleared for the whole fill so that the CurrentCellChanged handler
                // does not recalculate as rows are inserted, and it is set again after the single
                // final calculation.
                blnGridChanged = false;
                for (int i = 0; i < Item.Count; i++)
                {
                    // Rows are inserted starting at index 1, so the grid must already hold at
                    // least one row; inserting past Rows.Count throws. For the third item (i = 2)
                    // the row goes to index 3 and gets serial 3 in column 0.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);

                    itemid = Convert.ToInt32(Item[i].ItemId__IT_ItemId.ToString());
                    ObjItem = Program.ObjItemDL.ReadItem(itemid);

                    gid = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                    Group = Program.ObjItemDL.ReadGrpItem(gid);

                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = gid;
                    dataGridView1[3, i + 1].Value = Group.Name__IM_ItemName;
                    dataGridView1[4, i + 1].Value = Item[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = Item[i].ItemName.ToString();
                    // "I" in column 10 marks an item row, and Fill_Controls_From_GridView acts
                    // only on rows with this marker.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[16, i + 1].Value = Convert.ToDouble(Item[i].Packing__IT_Packing.ToString());
                    dataGridView1[17, i + 1].Value = Convert.ToDouble(Item[i].Cut__IT_Cut.ToString());
                    dataGridView1[18, i + 1].Value = Convert.ToDouble(Item[i].PTS__IT_PTS.ToString());
                    dataGridView1[19, i + 1].Value = Convert.ToDouble(Item[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = Convert.ToDouble(Item[i].StockQty__IT_StockQty.ToString());
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(Item[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(Item[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(Item[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = "P";
                    dataGridView1[34, i + 1].Value = Item[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = Item[i].SubTotal__IT_SubTotal.ToString();

                    // These boxes are refreshed from the grid's last row on every pass, not from
                    // the row just inserted.
                    int n = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, n - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, n - 1].Value.ToString();
                }

                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                blnGridChanged = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The add button is relabelled before the row is loaded, so the next click on it
                // is treated as an edit of that row.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       
        /// <summary>
        /// Copies the current grid row into the group, item, measurement, quantity, rate and
        /// remarks controls and sets Flag to "E". This happens only when column 10 holds "I"; rows
        /// with an empty or different marker are ignored.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow cr = new DataGridViewRow();
                // With no current row cr is null and cr.Index throws; the catch reports it.
                cr = dataGridView1.CurrentRow;
                
                if (dataGridView1[10, cr.Index].Value != null && dataGridView1[10, cr.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, cr.Index].Value.ToString() == "I")
                    {
                        // Introw keeps the row index being edited, and GvId takes the serial
                        // number from column 0, not an item id.
                        Introw = cr.Index;

                        GvId = Convert.ToInt64(dataGridView1[0, cr.Index].Value.ToString());
                        GrpId = int.Parse(dataGridView1[2, cr.Index].Value.ToString());
                        String GrpName = dataGridView1[3, cr.Index].Value.ToString();
                        cmbGroup.Text = GrpName.ToString();

                        int ItemCode = int.Parse(dataGridView1[4, cr.Index].Value.ToString());
                        String ItemName = dataGridView1[5, cr.Index].Value.ToString();

                        alstItem.SelText = ItemName.ToString();
                        alstItem.SelId = ItemCode;
                        txtFold.Text = dataGridView1[16, cr.Index].Value.ToString();
                        txtCut.Text = dataGridView1[17, cr.Index].Value.ToString();
                        txtPcs.Text = dataGridView1[18, cr.Index].Value.ToString();
                        txtMtrs.Text = dataGridView1[19, cr.Index].Value.ToString();

                        txtQty.Text = dataGridView1[32, cr.Index].Value.ToString();
                        // The rate box shows the subtotal (column 35) when the rate label reads
                        // "SubTotal", and the rate (column 34) otherwise.
                        if (lblrate.Text == "SubTotal")
                        {
                            txtRate.Text = dataGridView1[35, cr.Index].Value.ToString();
                        }
                        else
                        {
                            txtRate.Text = dataGridView1[34, cr.Index].Value.ToString();
                        }
                        if (dataGridView1[12, cr.Index].Value == null)
                        {
                            txtItemRemarks.Text = "";
                        }
                        else
                        {
                            txtItemRemarks.Text = dataGridView1[12, cr.Index].Value.ToString();
                        }
                        Flag = "E";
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
        /// <summary>
        /// Splits strPerc into five comma-separated fields: charge type, a numeric amount, charge
        /// name, percentage and group id. It writes them into columns 31, 5, 34 and 2 of row
        /// intRow. For "P,5,Freight,2,#" it sets column 31 to "P", column 5 to "5", column 2 to "2"
        /// and column 34 to "Freight".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            string strTempPerc = "";
                      
            strTempPerc = strPerc;

            // Each step takes the text before the first comma and keeps the rest. After "P" is cut
            // from "P,5,Freight,2,#", the remainder is Substring(2, 13), that is "5,Freight,2,#".
            // With fewer than four commas IndexOf returns -1 and Substring throws. Nothing here
            // catches it, so the exception reaches the caller.
            string ChargType = strTempPerc.Substring(0, strTempPerc.IndexOf(','));
            strTempPerc = strTempPerc.Substring((strTempPerc.IndexOf(',') + 1), (strTempPerc.Length - ChargType.Length - 1));

            string intChargPerc = strTempPerc.Substring(0, strTempPerc.IndexOf(','));
            strTempPerc = strTempPerc.Substring((strTempPerc.IndexOf(',') + 1), (strTempPerc.Length - intChargPerc.Length - 1));

            double QtyRs = Convert.ToDouble(intChargPerc);

            string ChargName = strTempPerc.Substring(0, strTempPerc.IndexOf(','));
            strTempPerc = strTempPerc.Substring((strTempPerc.IndexOf(',') + 1), (strTempPerc.Length - ChargName.Length - 1));

            string ChargePer = strTempPerc.Substring(0, strTempPerc.IndexOf(','));
            strTempPerc = strTempPerc.Substring((strTempPerc.IndexOf(',') + 1), (strTempPerc.Length - ChargePer.Length - 1));

            string GrpId;
            // Everything after the fourth comma becomes GrpId, including any further commas.
            GrpId = strTempPerc;

            dataGridView1[31, intRow].Value = ChargType;
            dataGridView1[5, intRow].Value = QtyRs.ToString();
            dataGridView1[34, intRow].Value = ChargName;
            dataGridView1[2, intRow].Value = ChargePer;
            // The final value of column 34 depends on GrpId: "#" leaves just the charge name, and
            // any other value is appended to it, so a group id of 7 gives "Freight7".
            if (GrpId == "#")
            {
                dataGridView1[34, intRow].Value = ChargName;
            }
            else
            {
                dataGridView1[34, intRow].Value = ChargName + GrpId;
            }

        }


    }
}

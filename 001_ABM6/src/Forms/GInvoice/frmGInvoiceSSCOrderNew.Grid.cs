/*
 * Saves, prints and edits the rows of this invoice form. btnSave_Click validates the dates, the
 * invoice number, the items and the amounts, then copies the form data into ObjInvoice through
 * Set_DataObject. It saves the record as new or edited according to SaveFlag, resets the grid, and
 * may print through Print_Invoice1 or Print_DelivaryChallan_Double depending on company INI
 * settings. The grid handlers share the form fields Flag, IntRow and blnGridChanged. A
 * double-click loads an item row into the entry controls and sets Flag to "E", which blocks row
 * deletion while it holds that value, and blnGridChanged gates recalculation through
 * InvoiceGridCalculate_GST when cells change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Linq;
using Weldano;
using ClassLibrary1;
using ABM_6.Properties;
using ABM6_Invoice;
using LorraTor;
using ABM6_Item;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceSSCOrderNew : Form
    {
        /// <summary>
        /// Saves the invoice held in the form. The checks run in this order: the three dates, the
        /// invoice number as an integer, a duplicate number, at least one item, confirmation of a
        /// zero bill amount, a received amount no greater than the bill, and a selected customer.
        /// Each failure shows a message, usually focuses the control involved, and returns without
        /// saving. Any exception, including a non-numeric invoice number in int.Parse, is caught at
        /// the end, shown and logged.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            DialogResult drst;
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name+ " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                // RId keeps the value returned by Save. It stays 0 if SaveFlag is neither "New"
                // nor "Edit", and then the grid is not reset.
                long RId = 0;
                // StrPrn starts as "T" and is set to "F" only when a save fails, so a failed save
                // never reaches the print prompt. reslt receives the validation message and is
                // cleared before each date check.
                string StrPrn = "T", reslt="";
                string StrMsg;
                // Each date picker is validated in turn, and the first date that fails stops the
                // save.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref reslt)) { MessageBox.Show(reslt, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); dtpDate.Focus(); return; };
                reslt = ""; if (!LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref reslt)) { MessageBox.Show(reslt, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); dtpChallanDate.Focus(); return; };
                reslt = ""; if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref reslt)) { MessageBox.Show(reslt, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); dtpLrDate.Focus(); return; };
                List<ABM6_Invoice.Defination.Invoice> L_InvArray = new List<ABM6_Invoice.Defination.Invoice>();
                int StrInvNo = int.Parse(txtInvNo.Text.ToString());
                // EditId is passed along with the prefix, suffix and number. A true result stops
                // the save before any form data is copied into ObjInvoice.
                bool Flag_DuplicateResult = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_GST(txtPrefix.Text, txtSuffix.Text,int.Parse(txtInvNo.Text), EditId);
                if (Flag_DuplicateResult == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                // Set_DataObject must run before the checks below, because the item count and the
                // amounts are read from ObjInvoice, not from the controls.
                Set_DataObject( ); // Set Data in Another Program Object
                if(ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                // A zero bill amount is saved only after the user answers Yes.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                     drst = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (drst == DialogResult.No)
                    {
                        return;
                    }
                }
                // Example: a bill of 1000 with 1200 received is rejected, while a received amount
                // equal to the bill passes.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    // An empty WhereCondition goes with the insert path; the edit path below sets
                    // it to an IM_Id filter instead.
                    ObjInvoice.SaveFlag = SaveFlag;
                    ObjInvoice.WhereCondition = "";
                     RId = Program.ObjInvoiceDL.Save( ObjInvoice);
                    // A Save result of 9 is handled as an already-used bill number. Example: with
                    // number 15, answering Yes writes 16 into txtInvNo and calls this handler
                    // again from the top, so every check runs again with the new number. The
                    // return afterwards stops the outer call from repeating the grid reset and
                    // print steps, and each further conflict offers one more step up.
                    if (RId == 9)
                    {
                        StrMsg = "Bill No " + StrInvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        StrMsg = StrMsg + " Do you want to incerement bill no from " + StrInvNo.ToString() + " to " + (StrInvNo + 1).ToString() + " ???";
                        drst = MessageBox.Show(StrMsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (drst == DialogResult.No)
                        {
                            txtInvNo.Focus();
                            return;
                        }
                        else if (drst == DialogResult.Yes)
                        {
                            txtInvNo.Text = (StrInvNo + 1).ToString();
                            btnSave_Click(sender, e);
                            return;
                        }
                    }
                    if (RId > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // On success the entry controls are cleared, ready for the next invoice.
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        StrPrn = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    // EditId is refreshed from the loaded invoice id before saving, so a later
                    // duplicate check in this form passes the same record id.
                    EditId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = SaveFlag;
                    // The update is limited to the row whose IM_Id matches the loaded invoice, for
                    // example "IM_Id=42".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id.ToString() + "";
                    RId = Program.ObjInvoiceDL.Save(ObjInvoice);
                    // In edit mode a number conflict is only reported, and no automatic increment
                    // is offered.
                    if (RId == 9)
                    {
                        StrMsg = "Bill No " + StrInvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(StrMsg);
                        txtInvNo.Focus();
                        return;
                    }
                    // An update counts as successful only when Save returns more than 0. A return
                    // value of 0 falls into the failure message.
                    if (RId > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // A successful update also closes the form.
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        StrPrn = "F";
                    }
                }
                // Clearing blnGridChanged stops dataGridView1_CellValueChanged from recalculating
                // while rows and columns are cleared and rebuilt.
                blnGridChanged = false;
                // The grid is rebuilt from fresh columns only after a successful save; after a
                // failure the entered rows stay for correction.
                if (RId > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                // Get_InvNo runs whether or not the save succeeded.
                Get_InvNo();
                alstcustomerNew.Focus();
                long lRId = RId;
                // ChPrint picks the print layout. When the key is missing it defaults to
                // "InvoiceD", which takes the invoice branch below.
                string ChPrint = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "PrintFlag", "InvoiceD");// PrintFlag => Print1 & Print2
                // After a successful save, StrPrn is replaced by the INI value. The print prompt
                // then depends on the INI value, and the default "F" means no prompt.
                if (StrPrn != "F") { StrPrn = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "PrintFlag", "F"); }
                if (StrPrn != "F")
                {
                    // Answering No skips printing, and the form closes when DirectFlag is "T".
                    drst = MessageBox.Show("Do You want to Print  ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (drst == DialogResult.No)
                    {
                        if (DirectFlag == "T")
                        {
                            Close();
                        }
                        alstcustomerNew.Focus();
                        return;
                    }
                    // Example: PrintFlag "Challan" makes StrPrn "Challan", so the prompt appears
                    // and the single challan report prints. "Challan-Double" selects the double
                    // report. Any other value, such as "Print1", prints the invoice through
                    // Print_Invoice1, and the saved record id is passed as text.
                    if (ChPrint == "Challan")
                    {
                        Print_DelivaryChallan_Double(RId.ToString(), ChPrint);
                    }
                    else if (ChPrint == "Challan-Double")
                    {
                        Print_DelivaryChallan_Double(RId.ToString(), ChPrint);
                    }
                    else
                    {
                        Print_Invoice1(RId.ToString());
                    }
                }
                else
                {
                    alstcustomerNew.Focus();
                }
                if (StrPrn == "F")
                {
                    alstcustomerNew.Focus();
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // With DirectFlag "T" the form closes after every run of the handler that reaches
                // this point, including after printing.
                if (DirectFlag == "T") { Close(); }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints invoices for the ids in StrRefIds. A modal frmInvoiceMultiTypeNew dialog first
        /// collects the selected print types, a second id list and one or two report names. The
        /// same set of report parameters is then sent to either one or two rptViewer windows.
        /// </summary>
        public void Print_Invoice1(string StrRefIds)
        {
            int gd = dataGridView1.Rows.Count - 1;
            #region Code for for Type Option of Print
            string TypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew fr = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            fr.SectionName = "DBSalesGInvoiceList"; fr.InvoiceFlag = "OLD";
            fr.ShowDialog();
            // fr.item holds the selected types, and only its length decides whether anything is
            // printed.
            string[] StrCmb = fr.item;
            string[] StrRptName;
            string StrIds2 = fr.Ids;
            StrRptName = fr.ReportNameInvoice;
            #endregion Code for Type Option of Print
            // When no type is selected, nothing is printed.
            if (StrCmb.Length == 0)
            {
            }
            else
            {
                int Il = StrCmb.Length;

                string WithHeader = "N";
                // WithHeader passes "Y" or "N" to the report's HeaderVisible parameter, following
                // the address check box.
                if (ChkWithAddress.Checked == true) { WithHeader = "Y"; } else { WithHeader = "N"; }

                ABM_6.Reports.Master.rptViewer Rpt = new ABM_6.Reports.Master.rptViewer();
                Rpt.ReportName = StrRptName[0].ToString() + ".rpt";
                string ST = StrRptName[0].ToString() + ".rpt";
                // ST becomes the second report name when one exists. Example: names ["InvA"] give
                // ST "InvA.rpt", which equals ReportName, so one report is shown. ["InvA","InvB"]
                // makes the two differ and both are shown, while ["InvA","InvA"] still shows only
                // one.
                if (StrRptName.Length > 1) { ST = StrRptName[1].ToString() + ".rpt"; }
                string ST2;
                List<AmisysItem> Aitm;

                if (ST == Rpt.ReportName)
                {
                    Rpt.ReportPath = Program.oGlobal.RptPath;
                    // When preview is unchecked, DirectPrint is set to "T" on the viewer.
                    if (chkPrintPreview.Checked == false) { Rpt.DirectPrint = "T"; }
                    // MaxCounter1 is read from the DBSalesGInvoiceList section, defaulting to
                    // "20", and is passed as the DMFactor parameter.
                    ST2 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    Aitm = new List<AmisysItem>();
                    Aitm.Add(new AmisysItem("HeaderVisible", 0, WithHeader, 0));
                    Aitm.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    Aitm.Add(new AmisysItem("strIds2", 0, StrIds2, 0));
                    Aitm.Add(new AmisysItem("DMFactor", 0, ST2, 0));
                    Aitm.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    Aitm.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    Aitm.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    Aitm.Add(new AmisysItem("StateCode", 0, "24", 0));
                    Aitm.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                    Rpt.ParameterList = (Aitm);

                    Rpt.Show();
                }
                else
                {
                    Rpt.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false) { Rpt.DirectPrint = "T"; }
                    ST2 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    Aitm = new List<AmisysItem>();
                    Aitm.Add(new AmisysItem("HeaderVisible", 0, WithHeader, 0));
                    Aitm.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    Aitm.Add(new AmisysItem("strIds2", 0, StrIds2, 0));
                    Aitm.Add(new AmisysItem("DMFactor", 0, ST2, 0));
                    Aitm.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    Aitm.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    Aitm.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    Aitm.Add(new AmisysItem("StateCode", 0, "24", 0));
                    Aitm.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                    Rpt.ParameterList = Aitm;
                    Rpt.Show();
                    // A new viewer is created for the second report, so the first window keeps its
                    // own report name and parameters. The parameter list is rebuilt with the same
                    // values.
                    Rpt = new ABM_6.Reports.Master.rptViewer();
                    Rpt.ReportName = StrRptName[1].ToString() + ".rpt";
                    Rpt.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false) { Rpt.DirectPrint = "T"; }
                    ST2 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    Aitm = new List<AmisysItem>();
                    Aitm.Add(new AmisysItem("HeaderVisible", 0, WithHeader, 0));
                    Aitm.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    Aitm.Add(new AmisysItem("strIds2", 0, StrIds2, 0));
                    Aitm.Add(new AmisysItem("DMFactor", 0, ST2, 0));
                    Aitm.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    Aitm.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    Aitm.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    Aitm.Add(new AmisysItem("StateCode", 0, "24", 0));
                    Aitm.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                    Rpt.ParameterList = Aitm;
                    Rpt.Show();

                }
            }
        }
        /// <summary>
        /// Prints a delivery challan or packing slip for StrRefIds. Flag picks the report file and
        /// heading: "Challan" uses DeliveryChallanReport.Rpt and "Challan-Double" uses
        /// DeliveryChallanReportDouble.Rpt. Any other value keeps the single report but sets the
        /// packing slip heading. No type dialog is shown here, and MaxCounter1 comes from the
        /// ChallanList section.
        /// </summary>
        public void Print_DelivaryChallan_Double(string StrRefIds, string Flag)
        {
            string WithHeader = "N";
            if (ChkWithAddress.Checked == true) { WithHeader = "Y"; } else { WithHeader = "N"; }

            string Header = "D E L I V E R Y  C H A L L A N";
            ABM_6.Reports.Master.rptViewer Rpt = new ABM_6.Reports.Master.rptViewer();
            Rpt.ReportName = "DeliveryChallanReport.Rpt";


            if (Flag == "Challan") { Header = "D E L I V E R Y  C H A L L A N"; }
            else if (Flag == "Challan-Double") { Rpt.ReportName = "DeliveryChallanReportDouble.Rpt"; Header = "D E L I V E R Y  C H A L L A N"; }
            else { Header = "P A C K I N G   S L I P"; }

            Rpt.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false) { Rpt.DirectPrint = "T"; }
            string ST2 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> Aitm = new List<AmisysItem>();
            Aitm.Add(new AmisysItem("HeaderVisible", 0, WithHeader, 0));
            Aitm.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            Aitm.Add(new AmisysItem("DMFactor", 0, ST2, 0));
            Aitm.Add(new AmisysItem("Header", 0, Header, 0));
            Aitm.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));

            Rpt.ParameterList = Aitm;
            Rpt.Show();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The close confirmation is asked only when CloseWindowProbing is "T", which is
                // also the default when the key is missing.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult drst;
                    drst = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (drst == DialogResult.No)
                    {
                        return;
                    }
                }
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }       
        /// <summary>
        /// Recomputes the displayed numbers whenever the invoice number text changes. Empty text
        /// becomes 0, and a non-numeric value throws in Convert.ToInt32, which is caught and
        /// reported. Example: typing 15 sets txtChallanNo to "15" and txtInvoiceNo to whatever
        /// GetInvoiceNumber returns for 15.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int NInvNo = 0;
                if (txtInvNo.Text.Length > 0) { NInvNo = Convert.ToInt32(txtInvNo.Text); }
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(NInvNo);
                txtChallanNo.Text = NInvNo.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads cmbUnit from the unit master list. Each item carries the unit name as text and
        /// the unit id as value, and an empty list leaves the combo cleared with no text selected.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<UnitMaster> Lum = new List<UnitMaster>();
                Lum = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                if (Lum.Count > 0)
                {
                    for (int i = 0; i < Lum.Count; i++)
                    {
                        cmbUnit.Items.Add(new Weldano.AmisysItem(Lum[i].Unit__UM_Unit.ToString(), Lum[i].UnitID__UM_Id));
                    }
                    // The first unit becomes the default selection.
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
                Lum = null;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the current grid row into the item entry controls for editing. Only rows whose
        /// Flag1 cell is "I" and whose column 1 text contains no "T" are loaded, and other rows
        /// leave the controls and Flag unchanged. Group, item and rate are read without null
        /// checks, so a null cell there throws and is reported by the catch. Other fields are
        /// copied only from non-empty cells, so a blank cell keeps the control's previous value.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow Gvr = new DataGridViewRow();
                Gvr = dataGridView1.CurrentRow;
                if (dataGridView1[(int)CneCols.Flag1, Gvr.Index].Value != null)
                {
                    if (dataGridView1[(int)CneCols.Flag1, Gvr.Index].Value.ToString() != "")
                    {
                        if (!dataGridView1[1, Gvr.Index].Value.ToString().Contains("T"))
                        {
                            if (dataGridView1[(int)CneCols.Flag1, Gvr.Index].Value.ToString() == "I")
                            {
                                #region ....

                                // IntRow records the index of the row that was loaded.
                                IntRow = Gvr.Index;
                                GrpId = int.Parse(dataGridView1[(int)CneCols.ItemGroupId, Gvr.Index].Value.ToString());
                                string GrpName = dataGridView1[(int)CneCols.ItemGroup, Gvr.Index].Value.ToString();
                                cmbGroup.Text = GrpName.ToString();
                                // The item picker is given the row's group before its selected
                                // item is set.
                                alstItem.SelGroup = GrpName.ToString();
                                alstItem.SelGroupId = GrpId;
                                int ItmId = int.Parse(dataGridView1[(int)CneCols.ItemId, Gvr.Index].Value.ToString());
                                string ItmName = dataGridView1[(int)CneCols.ItemName, Gvr.Index].Value.ToString();
                                alstItem.SelText = ItmName.ToString();
                                alstItem.SelId = ItmId;



                                if (dataGridView1[(int)CneCols.PartyName, Gvr.Index].Value != null)
                                { if (dataGridView1[(int)CneCols.PartyName, Gvr.Index].Value.ToString() != "") { txtpartyname.Text = dataGridView1[(int)CneCols.PartyName, Gvr.Index].Value.ToString(); } }

                                if (dataGridView1[(int)CneCols.CustPonoidT, Gvr.Index].Value != null)
                                { if (dataGridView1[(int)CneCols.CustPonoidT, Gvr.Index].Value.ToString() != "") { txtCustPONoT.Text = dataGridView1[(int)CneCols.CustPonoidT, Gvr.Index].Value.ToString(); } }

                                if (dataGridView1[(int)CneCols.CustPodateidT, Gvr.Index].Value != null)
                                { if (dataGridView1[(int)CneCols.CustPodateidT, Gvr.Index].Value.ToString() != "") { dtpCustPOdateT.Value = Convert.ToDateTime(dataGridView1[(int)CneCols.CustPodateidT, Gvr.Index].Value.ToString()); } }

                                if (dataGridView1[(int)CneCols.DeliverySchedule, Gvr.Index].Value != null)
                                { if (dataGridView1[(int)CneCols.DeliverySchedule, Gvr.Index].Value.ToString() != "") { txtDeliveryschedule.Text = dataGridView1[(int)CneCols.DeliverySchedule, Gvr.Index].Value.ToString(); } }




                                if (dataGridView1[(int)CneCols.PODateT, Gvr.Index].Value != null)
                                { if (dataGridView1[(int)CneCols.PODateT, Gvr.Index].Value.ToString() != "") { dateTimePicker1.Value = Convert.ToDateTime(dataGridView1[(int)CneCols.PODateT, Gvr.Index].Value.ToString()); } }


                                if (dataGridView1[(int)CneCols.OuterPkgPartNo, Gvr.Index].Value != null)
                                { if (dataGridView1[(int)CneCols.OuterPkgPartNo, Gvr.Index].Value.ToString() != "") { txtPartNo.Text = dataGridView1[(int)CneCols.OuterPkgPartNo, Gvr.Index].Value.ToString(); } }


                                if (dataGridView1[(int)CneCols.Package, Gvr.Index].Value != null)
                                { if (dataGridView1[(int)CneCols.Package, Gvr.Index].Value.ToString() != "") { txtPcs.Text = dataGridView1[(int)CneCols.Package, Gvr.Index].Value.ToString(); } }




                                txtRate.Text = dataGridView1[(int)CneCols.Rate, Gvr.Index].Value.ToString();
                                if (dataGridView1[(int)CneCols.Taxable, Gvr.Index].Value != null)
                                {
                                    // The Taxable cell is parsed as a long and used as the HSN
                                    // picker id, while the HSNCode cell supplies the picker's
                                    // text.
                                    if (dataGridView1[(int)CneCols.Taxable, Gvr.Index].Value.ToString() != "") { alstHSNCode.SelId = long.Parse(dataGridView1[(int)CneCols.Taxable, Gvr.Index].Value.ToString()); }
                                }
                                if (dataGridView1[(int)CneCols.HSNCode, Gvr.Index].Value != null)
                                {
                                    if (dataGridView1[(int)CneCols.HSNCode, Gvr.Index].Value.ToString() != "") { alstHSNCode.SelText = dataGridView1[(int)CneCols.HSNCode, Gvr.Index].Value.ToString(); }
                                }




                                if (dataGridView1[(int)CneCols.DiscPer, Gvr.Index].Value != null)
                                { if (dataGridView1[(int)CneCols.DiscPer, Gvr.Index].Value.ToString() != "") { txtDiscper.Text = dataGridView1[(int)CneCols.DiscPer, Gvr.Index].Value.ToString(); } }




                                if (dataGridView1[(int)CneCols.CGSTPer, Gvr.Index].Value != null)
                                { if (dataGridView1[(int)CneCols.CGSTPer, Gvr.Index].Value.ToString() != "") { txtcgstper.Text = dataGridView1[(int)CneCols.CGSTPer, Gvr.Index].Value.ToString(); } }

                                if (dataGridView1[(int)CneCols.SGSTPer, Gvr.Index].Value != null)
                                { if (dataGridView1[(int)CneCols.SGSTPer, Gvr.Index].Value.ToString() != "") { txtsgstper.Text = dataGridView1[(int)CneCols.SGSTPer, Gvr.Index].Value.ToString(); } }

                                if (dataGridView1[(int)CneCols.IGSTPer, Gvr.Index].Value != null)
                                { if (dataGridView1[(int)CneCols.IGSTPer, Gvr.Index].Value.ToString() != "") { txtIgstPer.Text = dataGridView1[(int)CneCols.IGSTPer, Gvr.Index].Value.ToString(); } }


                                #endregion
                                // Flag "E" marks an edit in progress. It makes the double-click
                                // handler relabel the add button and makes
                                // dataGridView1_UserDeletingRow refuse deletions.
                                Flag = "E";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The button caption reads "Edit" only when a row was loaded for editing.
                Fill_Controls_From_GridView();
                if (Flag == "E") btnAdd.Text = "Edit";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Recalculation runs only while blnGridChanged is true, so rebuilding the grid in code
        /// does not trigger it. After InvoiceGridCalculate_GST, the last grid row's Package and
        /// Total_Amt cells are copied into txtP and txtTotal. With no rows, gd - 1 is negative,
        /// which throws and is reported.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                    int gd = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[(int)CneCols.Package, gd - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[(int)CneCols.Total_Amt, gd - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lets the user delete only item rows, and never while an edit is in progress. Cancelling
        /// sets e.Cancel and keeps the row visible. Confirmation is left to
        /// Delete_RowFrom_ItemGridView, and the totals are recalculated afterwards even if the user
        /// declined.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                int RowIndex = e.Row.Index;
                string IsItem = "";
                // Flag1 "I" marks an item row, and rows with any other value cannot be deleted. A
                // null Flag1 cell throws here and is reported.
                if (dataGridView1[(int)CneCols.Flag1, RowIndex].Value.ToString() == "I")
                {
                    IsItem = "T";
                }
                if (IsItem == "T")
                {
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Asks the user to confirm. Yes lets the deletion go ahead and recalculates only when
        /// blnGridChanged is true, while No cancels it through e.Cancel and keeps the row visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult drst = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (drst == DialogResult.Yes)
                {
                    if (blnGridChanged == true)
                    {
                        Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                    }
                }
                else if (drst == DialogResult.No)
                {
                    e.Cancel = true;
                    if (e.Cancel == true)
                    {
                        e.Row.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_SequenceNo()
        {
            try
            {
                long RowCount = dataGridView1.Rows.Count;
                for (int i = 0; i < RowCount; i++)
                {
                    if (dataGridView1[(int)CneCols.Flag1, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs after a row has been removed. Totals are recalculated first, then item rows are
        /// renumbered so that column 0 matches their new positions.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

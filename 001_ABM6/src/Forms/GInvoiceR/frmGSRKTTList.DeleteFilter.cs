/*
 * Handles the delete, print, filter and picker actions of an invoice list form. Its grid,
 * dataGridView1, has a tick box in column 0 and the invoice id in an IM_Id column, and its last
 * row is treated as the new-entry row. The delete and receipt-number buttons pick one target into
 * the shared fields GvId and intRow. Delete then runs refusal checks through Program.ObjInvoiceDL,
 * asks for confirmation and calls DELETE_Function, which deletes and reloads the grid through
 * Fill_InviceGridView. The print methods collect the ticked rows and either pass a comma-separated
 * id string to rptViewer parameters, or hand each invoice to the data layer and open
 * rptViewerCustomer keyed by the machine id. Most methods catch any exception, show its text and
 * write it to the exception log, so an error ends only the current action.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Invoice;
using Weldano;
using ABM_6.Reports.Master;
using ABM6_Item;
using ABM_6.Forms.Invoice;
using ABM_6.MDI;
using ClassLibrary1;
using CrystalDecisions.CrystalReports.Engine;
namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRKTTList : Form
    {
        #region DELETE_Function

        /// <summary>
        /// Deletes the invoice GvId, then reloads the grid. GvId must already be set by the caller;
        /// any failure is shown and logged, and the grid is not reloaded.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                // The id is logged before the delete call, so the log shows which invoice was
                // attempted even when the call throws.
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // An exception here skips the success message and the reload and goes straight to
                // the catch below.
                Program.ObjInvoiceDL.DeleteInvoice_Inventory_Return(GvId);
                // LogMessage is a form field shared by all handlers in this class; it is
                // overwritten here and then reused for the log line.
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The reload removes the deleted row from dataGridView1; if the reload itself
                // throws, the success message has already been shown and the catch reports the
                // reload error instead.
                Fill_InviceGridView();
            }
            catch (Exception err)
            {
                // The text joins the form's Name, the method name from reflection, the exception
                // message and its Source, giving for example "Err ~ frmGSRKTTList ~
                // DELETE_Function()  :   <message> Source : <source>".
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion DELETE_Function

        /// <summary>
        /// Runs the delete flow for one invoice. It chooses the target, refuses locked, GST-bound,
        /// partly received or otherwise blocked invoices, asks the user to confirm, and only then
        /// calls DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // The Start and End log lines bracket the flow. Every early return below skips the
                // End line, so a Start without an End in the log marks a refused or abandoned
                // delete.
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                int selCount = 0;
                // With CurrentRowFlag "T" the ticked checkbox rows decide the target; otherwise
                // the focused row does. Exactly one ticked row is required here.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // selCount and GvId are passed by reference. The count left in selCount is
                    // what the one-record check tests, and GvId is the id that the checks and
                    // DELETE_Function use.
                    Get_Selected_Invoices(ref selCount, ref GvId);
                    if (selCount > 1 || selCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Clears every tick after a wrong count, so the next attempt starts from
                        // an empty selection.
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            // Writes 0 into column 0 of every row, the last new-entry row
                            // included.
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // Puts the current cell back on the tick column of the row that was
                        // current. With no current row, reading CurrentRow.Index throws and the
                        // catch reports it.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // With no current row, for example in an empty grid, the click ends here
                    // without any message.
                    if (dataGridView1.CurrentRow == null)
                        return;
                    // The last grid row is the new-entry row and holds no invoice, so focus on it
                    // deletes nothing.
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        // intRow is a form field, so the row index chosen here stays in use for
                        // the colour, RcvdMtrs and InvoiceNo reads below.
                        intRow = dataGridView1.CurrentRow.Index;
                        // The IM_Id cell is parsed with long.Parse, so an empty or non-numeric
                        // value throws and ends in the catch.
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }
                // Rows shaded LightYellow are treated as locked and cannot be deleted. The colours
                // are compared through their ToString text, so a near shade such as a named versus
                // an ARGB colour of the same value would not match.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    // Like every early return here, this one leaves GvId holding the chosen id,
                    // because the reset at the end is only reached after the confirmation prompt.
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                // Here a true result blocks the delete: the invoice has to be edited or deleted
                // from the invoice list screen instead.
                bool bvalid = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (bvalid)
                {
                    // The two parts are joined with Environment.NewLine so the message box shows
                    // them on separate lines; the same text is then written to the log.
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                //RcvdMtrs
                double RcvdStock = 0;
                // An empty or null RcvdMtrs cell counts as zero received stock; any positive
                // quantity blocks the delete.
                if (dataGridView1["RcvdMtrs", intRow].Value != null)
                {
                    if (dataGridView1["RcvdMtrs", intRow].Value.ToString() != "")
                    {
                        RcvdStock = Convert.ToDouble(dataGridView1["RcvdMtrs", intRow].Value.ToString());
                    }
                }
                if (RcvdStock > 0)
                {
                    MessageBox.Show("you Can not Delete This Record.. ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // As with the GST check, true means the delete is refused, so this call reports
                // "is blocked", not "is valid".
                bvalid = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (bvalid)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // InvoiceNo is read only for the confirmation text; a null value in that cell
                // throws here, before the prompt appears.
                string InvNo = dataGridView1["InvoiceNo", intRow].Value.ToString();
                // The prompt offers Yes and No; any result other than these two falls through the
                // switch with nothing done.
                DialogResult resReply = MessageBox.Show("Are You sure want to delete This Invoice No : " + InvNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (resReply)
                {
                    case DialogResult.Yes:
                        // DELETE_Function catches its own errors, so a failed delete still
                        // continues to the GvId reset and the End log line below.
                        DELETE_Function();
                        break;

                    case DialogResult.No:
                        // Choosing No only writes a log line; the grid and the ticks are left as
                        // they were.
                        Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }

                // GvId is reset on every path that reaches here, confirmed or not, so a later
                // action cannot reuse this id.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception err)
            {
                // An exception anywhere above, such as a bad IM_Id or RcvdMtrs value, lands here
                // before the reset, so GvId keeps its value.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints every ticked invoice through one or two report templates picked in
        /// frmInvoiceMultiTypeNew. The last grid row is skipped as the new-entry row.
        /// </summary>
        public void Print_Invoice1()
        {
            // RCount leaves out the last row, so the loop never reads the new-entry row; with 5
            // rows, indexes 0 to 3 are checked.
            int RCount = dataGridView1.Rows.Count - 1;
            int selcount = 0;
            string strIds = "";
            string strIds2 = "";
            List<long> lstSelIds = new List<long>();
            for (int i = 0; i < RCount; i++)
            {
                long id = 0;
                // Convert.ToBoolean turns the tick cell into a flag: a null cell gives false, and
                // the 1 written by chkSelectAll_Click gives true.
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    // Ids are appended with a trailing comma; ticks on ids 12 and 15 give "12,15,"
                    // and a selcount of 2.
                    strIds = strIds + id.ToString() + ",";
                    selcount = selcount + 1;
                }
            }

            if (selcount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                // Drops the trailing comma, e.g. "12,15," becomes "12,15". This runs only when at
                // least one row is ticked, so the string is never empty here.
                strIds = strIds.Substring(0, strIds.Length - 1);
                string SecondInvPrint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                // The dialog is opened modally with section DBSalesRGInvoiceList and flag "OLD".
                // After it closes, its item, Ids and ReportNameInvoice properties supply the item
                // types, the second id string and the template names.
                frmInvoiceMultiTypeNew SubfrmReport = new frmInvoiceMultiTypeNew();
                SubfrmReport.SectionName = "DBSalesRGInvoiceList";
                SubfrmReport.InvoiceFlag = "OLD";
                SubfrmReport.ShowDialog();
                itemType = SubfrmReport.item;
                // strIds2 comes only from the dialog, while strIds holds the ticked grid ids; the
                // report receives them as strIds1 and strIds2.
                strIds2 = SubfrmReport.Ids;
                ReportNameInvoice = SubfrmReport.ReportNameInvoice;

                // An empty item list means the type dialog was closed without a choice, so nothing
                // is printed.
                if (itemType.Length == 0)
                    return;
                int count = itemType.Length;
                string strHeaderVisible = "N";

                // The With Address box decides the HeaderVisible report parameter, "Y" when ticked
                // and "N" otherwise.
                if (chkWithAddress.Checked)
                    strHeaderVisible = "Y";
                else
                    strHeaderVisible = "N";

                rptViewer ReportAccount = new rptViewer();
                // Template names come from the dialog without an extension, and ".rpt" is
                // appended, so a name X becomes "X.rpt". An empty ReportNameInvoice array throws
                // here.
                ReportAccount.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string RepName2 = ReportNameInvoice[0].ToString() + ".rpt";
                // When a second template name is given and differs from the first, both reports
                // are opened with the same parameters; otherwise only the first one is.
                if (ReportNameInvoice.Length > 1)
                    RepName2 = ReportNameInvoice[1].ToString() + ".rpt";
                // With one template name, or two equal names, RepName2 equals the first report
                // name, and this branch opens a single viewer.
                if (RepName2 == ReportAccount.ReportName)
                {
                    ReportAccount.ReportPath = Program.oGlobal.RptPath;
                    // DirectPrint is set to "T" only when Print Preview is unticked; otherwise it
                    // keeps the value rptViewer starts with.
                    if (!chkPrintPreview.Checked)
                        ReportAccount.DirectPrint = "T";

                    // DMFactor falls back to "20" when the company INI has no MaxCounter1 entry.
                    string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");//'Read form Ini
                    // Parameters are passed by name. State and StateCode are fixed strings; the
                    // other values come from this method, the company INI file or the Program
                    // globals.
                    List<AmisysItem> pList = new List<AmisysItem>
                                        {
                                            new AmisysItem("HeaderVisible", 0, strHeaderVisible,0),
                                            new AmisysItem("strIds1", 0, strIds,0),
                                            new AmisysItem("strIds2", 0, strIds2,0),
                                            new AmisysItem("DMFactor", 0, DMFactor,0),
                                            new AmisysItem("FooterName", 0, Program.CmpName,0),
                                            new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo,0),
                                            new AmisysItem("State",0, "Gujarat",0),
                                            new AmisysItem("StateCode", 0, "24",0),
                                            new AmisysItem("ChargesGroup",0,Program.oGlobal.GSTChargesGroup.ToString(),0)
                                        };
                    ReportAccount.ParameterList = pList;

                   
                    ReportAccount.Show();
                }
                else
                {
                    // This branch builds the same parameter list for each of the two templates, so
                    // both reports receive identical ids and settings.
                    ReportAccount.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                        ReportAccount.DirectPrint = "T";

                    string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");//'Read form Ini
                    List<AmisysItem> pList = new List<AmisysItem>
                                        {
                                            new AmisysItem("HeaderVisible", 0, strHeaderVisible,0),
                                            new AmisysItem("strIds1", 0, strIds,0),
                                            new AmisysItem("strIds2", 0, strIds2,0),
                                            new AmisysItem("DMFactor", 0, DMFactor,0),
                                            new AmisysItem("FooterName", 0, Program.CmpName,0),
                                            new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo,0),
                                            new AmisysItem("State",0, "Gujarat",0),
                                            new AmisysItem("StateCode", 0, "24",0),
                                            new AmisysItem("ChargesGroup",0,Program.oGlobal.GSTChargesGroup.ToString(),0)
                                        };
                    ReportAccount.ParameterList = pList;

                    ReportAccount.Show();


                    // A new rptViewer is created for the second template, so the first viewer
                    // keeps its own report name and parameter list.
                    ReportAccount = new rptViewer();
                    ReportAccount.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    ReportAccount.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                        ReportAccount.DirectPrint = "T";
                     // DMFactor is read again from the INI with the same section, key and default
                     // "20".
                     DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");//'Read form Ini
                     pList = new List<AmisysItem>
                                        {
                                            new AmisysItem("HeaderVisible", 0, strHeaderVisible,0),
                                            new AmisysItem("strIds1", 0, strIds,0),
                                            new AmisysItem("strIds2", 0, strIds2,0),
                                            new AmisysItem("DMFactor", 0, DMFactor,0),
                                            new AmisysItem("FooterName", 0, Program.CmpName,0),
                                            new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo,0),
                                            new AmisysItem("State",0, "Gujarat",0),
                                            new AmisysItem("StateCode", 0, "24",0),
                                            new AmisysItem("ChargesGroup",0,Program.oGlobal.GSTChargesGroup.ToString(),0)
                                        };
                    ReportAccount.ParameterList = pList;
                    ReportAccount.Show();
                }
            }
        }
        
        /// <summary>
        /// Fills the report table for each ticked invoice, then previews or prints the template for
        /// PrintFlag. One ticked row marked "reference" in column 5 stops the whole print before
        /// anything is written.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                // Unlike Print_Invoice1, RCount here includes the last row, so that row is
                // processed whenever its tick cell reads as true.
                int RCount = dataGridView1.Rows.Count;
                string CmpIni = "";
                string ReportName = "";
                List<long> lstSelIds = new List<long>();

                DataGridViewRow dgr = new DataGridViewRow();
                // intRow takes the current row index; with no current row, dgr is null, reading
                // Index throws, and the catch reports it.
                dgr = dataGridView1.CurrentRow;
                intRow = dgr.Index;

                ////'************* Get Selected Records First
                for (int i = 0; i < RCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // A ticked row is taken only when column 5 is non-null and not
                        // "reference"; a null column 5 also stops the print. With ticks on rows 0
                        // and 2 and row 2 marked "reference", nothing is printed.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            lstSelIds.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                int NoOfRec = lstSelIds.Count;
                if (lstSelIds.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Clears the report staging rows first so that invoices from an earlier print do
                // not appear on this one.
                int RetVal = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // This empty Invoice is replaced in the loop by each Read_InvoiceNew result before
                // it is used.
                ABM6_Invoice.Defination.Invoice Objinvoice = new ABM6_Invoice.Defination.Invoice();
                char HeaderVisible = 'T';

                // InvTypeOption "T" in the SalesInvoiceList section makes invoice printing ask for
                // the type through frmInvoiceType; any other value uses the selection in
                // cmbInvoiceType.
                CmpIni = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (CmpIni.ToString() == "T")
                    {
                        frmInvoiceType InvType = new frmInvoiceType();
                        InvType.ShowDialog();
                        // frmInvoiceType returns its choice through Program.oGlobal.InvoiceType
                        // and Program.oGlobal.ReportName, not through properties of the dialog.
                        Originaldup = Program.oGlobal.InvoiceType;
                        ReportName = Program.oGlobal.ReportName;
                        // Both values empty means the type dialog was cancelled.
                        if ((Originaldup == "" && ReportName == ""))
                            return;
                    }
                    else
                    {
                        // The item's Text gives the copy label and its Text2 the template name;
                        // ".rpt" is appended to the name.
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Every flag other than "Invoice" prints as "Original", and ReportName stays
                    // empty until a fixed template is picked below.
                    Originaldup = "Original";
                }

                int CountRec;
                CountRec = 0;
                for (int i = 0; i < NoOfRec; i++)
                {
                    long IM_Id;
                    // The stored long is turned into a string and back to Int64, which gives the
                    // same id.
                    IM_Id = Convert.ToInt64(lstSelIds[i].ToString());

                    // Each invoice is read again by id from the data layer, so the print uses
                    // stored data rather than the grid's cell values.
                    Objinvoice = Program.ObjInvoiceDL.Read_InvoiceNew(IM_Id);

                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        // With "with rate" unticked, Remarks3 is set to "False" on the invoice
                        // read for printing, before it is handed to Print.
                        if (!chkwithRate.Checked)
                        {
                            ((BaseInvoice)Objinvoice).Remarks3__IM_Remarks3 = "False";
                        }
                    }

                    // HeaderVisible is set from the With Address box on each pass, so its initial
                    // 'T' is always replaced before the first call.
                    if (chkWithAddress.Checked)
                        HeaderVisible = 'Y';
                    else
                        HeaderVisible = 'N';

                    // "InvoiceList" uses Print_InvoiceList and every other flag uses Print. Each
                    // call gets one invoice with the copy label, header flag and print flag, and
                    // CountRec keeps only the return value of the last call.
                    if (PrintFlag == "InvoiceList")
                        CountRec = Program.ObjInvoiceDL.Print_InvoiceList(Objinvoice, Originaldup, HeaderVisible, PrintFlag);
                    else
                        CountRec = Program.ObjInvoiceDL.Print(Objinvoice, Originaldup, HeaderVisible, PrintFlag);
                }

                // NoOfRec is known to be nonzero at this point, since the earlier check already
                // returned on zero.
                if (NoOfRec == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (NoOfRec != 0)
                {
                    rptViewerCustomer CrpViewer = new rptViewerCustomer();
                    // The template follows PrintFlag: "Challan" and "Packing Slip" both use
                    // ChallanNew.rpt, "Transport" uses Transport.rpt and "InvoiceList" uses
                    // InvoiceList.rpt. Any other flag uses ReportName from the type choice above.
                    if (PrintFlag == "Challan")
                    {
                        CrpViewer.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        CrpViewer.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        CrpViewer.ReportName = "InvoiceList.rpt";
                        ReportName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        CrpViewer.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        // For plain invoice printing the template chosen above is used; the other
                        // flags use fixed template files.
                        CrpViewer.ReportName = ReportName.ToString();
                    }
                    CrpViewer.ReportPath = Program.oGlobal.RptPath;
                    // strParams has ten slots, of which only index 0 is set; the same count of 3
                    // is also passed to the direct print call.
                    CrpViewer.ParameterFieldCount = 3;
                    string[] strParams = new string[10];
                    // The machine id is the only parameter passed, so each workstation's report
                    // sees its own staged rows.
                    strParams[0] = Program.oGlobal.MacId.ToString();
                    if (!chkPrintPreview.Checked)
                    {
                        // Without preview, the report goes straight to the printer through the
                        // static MyDirect_PrintToPrinter call, and the CrpViewer built above is
                        // never shown.
                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, strParams);
                    }
                    else
                        if (chkPrintPreview.Checked)
                        {
                            // For preview, the machine id is placed in the viewer's item array
                            // rather than in strParams.
                            CrpViewer.item[0] = Program.oGlobal.MacId.ToString();
                            CrpViewer.Show();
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
        /// Gets the selected invoices.
        /// </summary>
        /// <param name="intSelRecs">The int sel recs.</param>
        /// <returns></returns>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int RCount;
                // RCount covers every row, but the tick and Visible checks below decide which rows
                // count.
                RCount = dataGridView1.Rows.Count;
                string strIds = "";
                // intSelRecs is reset to 0 first, so a value passed in by the caller is never
                // added to.
                intSelRecs = 0;
                for (int i = 0; i < RCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;
                        // Hidden rows still carry their tick but are neither counted nor returned.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    // Trims the trailing comma, so "4,9," becomes "4,9" with intSelRecs 2; with no
                    // visible ticked rows, the result is an empty string.
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                }
                return strIds;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On an exception the method returns null, and intSelRecs keeps however many rows
                // were counted before the failure.
                return null;
            }
        }


        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // Reloads the grid with whatever filter values are set on the form at the time of
                // the click.
                Fill_InviceGridView();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                // Index 0 is a "User" entry with value 0, placed before the real users so it
                // serves as the default choice.
                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        // Each user is added with the name as its text and its UM_Id as its value.
                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                // Shows the first item, the "User" entry, whether or not Program.lstUser has any
                // users.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Changing the filter type clears the chosen customer so that a stale id is not
                // applied to the new filter.
                alstCustomer.SelId = 0;
                alstCustomer.SelText = "";
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        private void alstFilter_ShowList()
        {
            try
            {
                // Places the customer list 400 pixels right of and 110 pixels below the gbWork
                // group box, with a size of 420 by 350.
                alstCustomer.X_Axis = gbWork.Location.X + 400;
                alstCustomer.Y_Axis = gbWork.Location.Y + 110;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.W_Width = 420;
                alstCustomer.H_Height = 350;
                // The list is given the INI section UserAccountList12 and the customer group
                // number from Program.oGlobal.GrpCustomer as GrpNo.
                alstCustomer.strSectionName = "UserAccountList12";
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_SelIndexChanged()
        {
            try
            {
                // Choosing another customer reloads the grid at once, without waiting for the
                // Filter button.
                Fill_InviceGridView();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_PeriodChanged()
        {

        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                // Once printing is done, all ticks and the select-all box are cleared, whether or
                // not anything printed.
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int Rcount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Rcount; i++)
                {
                    // The reset writes 0 into every row, the new-entry row included, which
                    // chkSelectAll_Click leaves alone.
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                // Follows the same pattern as the packing slip button, using the flag "Challan",
                // and clears the ticks afterwards.
                Read_InvoiceData_ToPrintNew("Challan");
                int Rcount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Rcount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                // The Click event is raised after the check box has toggled, so Checked already
                // holds the new state.
                if (chkSelectAll.Checked)
                {
                    int count = dataGridView1.Rows.Count;
                    // Stops one row short so the new-entry row is never ticked.
                    for (int i = 0; i < count - 1; i++)
                    {
                        // Writes 1, which Convert.ToBoolean in the print and selection loops reads
                        // as ticked.
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    int count = dataGridView1.Rows.Count;
                    for (int i = 0; i < count - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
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

        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                int selCount = 0;
                // Uses the same single-target rule as delete: exactly one ticked row, or the
                // focused row other than the new-entry row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // As in btnDelete_Click, the count left in selCount decides whether the update
                    // can go ahead.
                    Get_Selected_Invoices(ref selCount, ref GvId);
                    if (selCount > 1 || selCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                        return;
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }


                // frmUpdateLRNo is opened modally in edit mode, with flag "N" and the chosen
                // invoice id as ItemId.
                frmUpdateLRNo frmWriteOff = new frmUpdateLRNo();
                frmWriteOff.SaveFlag = "Edit";
                frmWriteOff.Flag = "N";
                // GvId is turned into a string and back to Int64, so the same id is passed.
                frmWriteOff.ItemId = Convert.ToInt64(GvId.ToString());
                frmWriteOff.ShowDialog();
                // Reloads the grid after the dialog closes, so a receipt number changed there
                // shows in the list.
                Fill_InviceGridView();
                // After the reload, the select-all box and every tick are cleared, so the next
                // action starts from an empty selection.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter moves focus to the next control instead of being typed.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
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
        /// Opens the transporter picker from keyword group 12 on any key press. A letter key A–Z is
        /// passed on as the initial search text.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The current text of the box is read here but is not passed to the list.
                string strprefix = txtTransport.Text.ToString();
                AmisysItem retItem;
                frmList frm = new frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;
                // KeyValue 65 to 90 covers the letter keys A to Z. KeyCode.ToString gives the key
                // name, such as "B", which becomes the list's starting input.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> myList1 = new List<Keyword>();
                // Keyword group 12 supplies the entries; each keyword's value becomes an item's
                // text, and its group number becomes the item's value.
                myList1 = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < myList1.Count; i++)
                {
                    myitems.Add(new AmisysItem(myList1[i].KeyValue__Z_KeyValue, myList1[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = myitems;
                // The list opens 225 pixels right of gbWork and 5 pixels above it, with a size of
                // 300 by 350.
                frm.X_Axis = gbWork.Location.X + 225;
                frm.Y_Axis = gbWork.Location.Y - 5;
                frm.W_Width = 300;
                frm.H_Height = 350;
                // EnterKeyPressed tells the list whether the Enter key is the key that opened it.
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                retItem = frm.SelItem;
                // Throws when nothing was selected and SelItem is null; the catch then shows and
                // logs the error.
                txtTransport.Text = retItem.Text;
                // Moves focus on after the pick so the next keypress does not reopen the list.
                SendKeys.Send("{TAB}");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter anywhere on the form reloads the grid with the current filters.
        /// </summary>
        private void frmGSRKTTList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    // Only a carriage return triggers the reload; any other character is left
                    // alone.
                    Fill_InviceGridView();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                // With the "InvoiceList" flag, Read_InvoiceData_ToPrint passes each ticked invoice
                // to Print_InvoiceList and uses InvoiceList.rpt. The ticks are cleared afterwards
                // whether or not anything printed.
                Read_InvoiceData_ToPrint("InvoiceList");
                int Rcount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Rcount; i++)
                {
                    dataGridView1[0, i].Value = 0;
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

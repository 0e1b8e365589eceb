/*
 * Drives the invoice list form's filter, row selection, printing and e-invoice / e-way bill
 * actions over the grid dataGridView1. Column 0 of the grid holds a per-row selection flag: the
 * select-all, print and e-document methods read it, and most actions reset it to 0 afterwards.
 * Generate_EInvoice and Generate_EwayBill choose a mode from the text of cmbPrintList, join the
 * IM_Id values of checked visible rows into a comma-separated list, pass that list to
 * Program.ObjInvoiceDL, and then reload the grid through FillGV with the shared ObjInvoiceFilter.
 * The print modes send the same id list to Print_EwayBill_Einvoice, which shows or mails a report.
 * Handlers wrapped in try blocks show and log errors instead of rethrowing them; the two Generate
 * methods have no such block, so their exceptions reach whoever called them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Data.SqlClient;
using Weldano;
using ABM_6.Forms.Account;
using ABM_6.Forms.GInvoice;
using System.IO;
using System.Diagnostics;
using ABM_6.Forms.Invoice;
using MySql.Data.MySqlClient;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceGARRERELList : Form
    {
        private void gbMain_Enter(object sender, EventArgs e)
        {

        }
        private void cmbSearch_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A change of filter type clears the chosen account (id 0, empty text), so an account
        /// picked under one group is not reused as the filter under another group.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception es)
            {
                // Every catch block in this form builds the same message: form name, failing
                // method name, exception message and source. It is shown in a message box and also
                // written to the exception log, and the exception is not rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + es.Message + " Source : " + es.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Prepares the account picker before it opens. The position is fixed relative to the
        /// gbWork group box, and GrpNo limits the list to the account group that matches the filter
        /// type. Any filter text other than Customer, Agent or Haste leaves GrpNo as it was.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                // The picker uses screen offsets from gbWork rather than its own layout, so moving
                // gbWork in the designer also moves the popup.
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.strSectionName = "UserAccountList12";
                if (cmbFilter.Text.ToString() == "Customer")

                    alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();

                else if (cmbFilter.Text.ToString() == "Agent")
                    alstFilter.GrpNo = Program.oGlobal.GrpAgent.ToString();
                else if (cmbFilter.Text.ToString() == "Haste")
                    alstFilter.GrpNo = Program.oGlobal.GrpHaste.ToString();
            }
            catch (Exception es)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + es.Message + " Source : " + es.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Choosing an account in the filter list reloads the invoice grid at once, with no
        /// separate search step.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception es)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + es.Message + " Source : " + es.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// While chkshowLastyer is checked, the period selector is forced back to MONTHWISE after
        /// every change, so the user cannot keep any other period type.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                if (chkshowLastyer.Checked == true)
                {
                    amPeriod.Period = "MONTHWISE";
                }
            }
            catch (Exception es)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + es.Message + " Source : " + es.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Prints packing slips for the checked rows through Read_InvoiceData_ToPrintNew, then
        /// unchecks select-all and clears the flag in every row, including the last one.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                // The label passed here selects the document type. btnChalln_Click sends "Challan"
                // through the same method.
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int Rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception es)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + es.Message + " Source : " + es.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same flow as the packing slip button, with the "Challan" label.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int Rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception es)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + es.Message + " Source : " + es.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception es)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + es.Message + " Source : " + es.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Sets or clears the selection flag in column 0 for every row except the last one, which
        /// this loop never touches. The button handlers that clear selections go up to Rows and so
        /// also reset that last row.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int Rows = dataGridView1.Rows.Count;
                    for (int i = 0; i < Rows - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int Rows = dataGridView1.Rows.Count;
                    for (int i = 0; i < Rows - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception es)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + es.Message + " Source : " + es.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the LR number editor for the invoice in the current row and then refreshes the
        /// grid with Update_FillGV. If the current row is the grid's last row, GvId is not read
        /// from the grid and keeps whatever value the field already holds. The field is set back to
        /// 0 after each use, so that case normally passes 0. With no current row, dgrow is null and
        /// the catch block reports the error.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dgrow = new DataGridViewRow();
                dgrow = this.dataGridView1.CurrentRow;
                intRow = dgrow.Index;
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }

                frmUpdateLRNo frmUploadFileK = new frmUpdateLRNo();
                frmUploadFileK.SaveFlag = "Edit";
                frmUploadFileK.Flag = "N";
                // ShowDialog is modal, so Update_FillGV runs only after the editor closes and
                // picks up whatever it saved.
                frmUploadFileK.ItemId = Convert.ToInt64(GvId.ToString());
                frmUploadFileK.ShowDialog();
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception es)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + es.Message + " Source : " + es.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter (character 13) in the filter list is turned into a Tab key press, which moves
        /// focus to the next control instead of leaving it in the list.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception es)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + es.Message + " Source : " + es.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the transport box opens a modal picker filled from keyword list 12.
        /// For a letter key A to Z (key values 65 to 90) the letter becomes the picker's starting
        /// search text; for example, pressing B opens it with "B". EnterKeyPressed tells the picker
        /// whether Return opened it. After the picker closes, its selected item's text replaces the
        /// box content and a Tab moves focus on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string Key = txtTransport.Text.ToString();
                AmisysItem ItemRet;
                MDI.frmList frmN = new MDI.frmList();
                frmN.strKeyCode = "Transport";
                frmN.Text = "Transport";
                frmN.intKeyNo = 12;
                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                {
                    frmN.InputText = (e.KeyCode).ToString();
                }

                List<ABM6_Item.Keyword> ItemList = new List<ABM6_Item.Keyword>();
                ItemList = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> myList = new List<Weldano.AmisysItem>();
                // Each keyword becomes an AmisysItem built from its key value and group number,
                // the item form the picker expects.
                for (int i = 0; i < ItemList.Count; i++)
                {
                    myList.Add(new Weldano.AmisysItem(ItemList[i].KeyValue__Z_KeyValue, ItemList[i].GrpNo__Z_GrpNo));
                }
                frmN.Myitems = myList;
                frmN.X_Axis = gbWork.Location.X + 225;
                frmN.Y_Axis = gbWork.Location.Y - 5;
                frmN.W_Width = 300;
                frmN.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frmN.EnterKeyPressed = true;
                else
                    frmN.EnterKeyPressed = false;
                frmN.ShowDialog();
                ItemRet = frmN.SelItem;
                txtTransport.Text = ItemRet.Text;
                SendKeys.Send("{TAB}");

            }
            catch (Exception es)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + es.Message + " Source : " + es.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter anywhere that reaches this form-level handler reloads the invoice grid with the
        /// current filters.
        /// </summary>
        private void frmGInvoiceGARRERELList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception es)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + es.Message + " Source : " + es.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the invoice list through Read_InvoiceData_ToPrint (not the New variant used by
        /// the slip and challan buttons), then clears every row's selection.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int Rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception es)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + es.Message + " Source : " + es.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Print_InvoiceListOld()
        {
            try
            {
                int Rows = dataGridView1.Rows.Count;
                string rptName = "";
                List<long> ids = new List<long>();
                DataGridViewRow dgrow = new DataGridViewRow();
                dgrow = this.dataGridView1.CurrentRow;
                intRow = dgrow.Index;
                string StrInvoiceNos = "";
                Int32 I = 0;
                StrInvoiceNos = Get_Selected_Invoices(ref I);
                if (I <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The order matters: the report table is emptied with Delete_rpt_invoice(0) and
                // then filled with the selected invoices, so the report shows only this selection
                // and not rows from an earlier run.
                int Result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Result = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(StrInvoiceNos);
                ABM_6.Reports.Master.rptViewerCustomer frmClapFormat = new ABM_6.Reports.Master.rptViewerCustomer();
                frmClapFormat.ReportName = "InvoiceListNew.rpt";
                rptName = "InvoiceListNew.rpt";
                frmClapFormat.ReportPath = Program.oGlobal.RptPath;
                frmClapFormat.ParameterFieldCount = 3;
                // Only the first of the ten slots is filled, with the machine id. Together with
                // ParameterFieldCount 3 it is passed to the direct-print call.
                String[] p1 = new String[10];
                p1[0] = Program.oGlobal.MacId.ToString();
              

                // Without preview the report goes straight to the printer through the static
                // MyDirect_PrintToPrinter. With preview, the viewer form gets the machine id as
                // its first item and is shown without blocking.
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptName, Program.oGlobal.RptPath, 3, p1);

                }
                else if (chkPrintPreview.Checked)
                {
                    frmClapFormat.item[0] = Program.oGlobal.MacId.ToString();
                    frmClapFormat.Show();
                }

                int Rows1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Rows1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception es)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + es.Message + " Source : " + es.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs one of three e-invoice actions, chosen by cmbPrintList.Text: E-Invoice-Gen,
        /// E-Invoice-Cancel or E-Invoice-Print. Nothing happens while Program.oGlobal.GSTId is null
        /// or empty. Each checked visible row is checked against the mode, and its IM_Id is added
        /// to Ids while crt counts it. For example, rows with ids 12 and 15 give "12,15," and then
        /// "12,15" after trimming. Any other combo text builds no list and does nothing.
        /// </summary>
        public void Generate_EInvoice()
        {
            Int32 Result = 0;
            if ((Program.oGlobal.GSTId == null) || (Program.oGlobal.GSTId == ""))
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string EwayPath = Program.oGlobal.EwayPath;
            Int32 crt = 0;
            string Ids = "";

            string EInvoiceNo = "";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                EwayPath = Program.oGlobal.EwayPath;
                // Hidden rows are skipped even when checked, so rows removed from view by a grid
                // filter are never sent.
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true && dataGridView1.Rows[i].Visible == true)
                {
                    Int64 Id = 0;
                    string InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                    // A single Proforma Invoice among the checked rows stops the whole run before
                    // any call is made, for every mode.
                    if (dataGridView1["IM_InvoiceType", i].Value.ToString() == "Proforma Invoice")
                    {
                        MessageBox.Show("E-Invoice can't be generated for bill no : " + InvoiceNo + " as this is 'Proforma Invoice'", "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                    // IM_EInvoiceIRN decides eligibility: an empty value means no e-invoice exists
                    // yet. Rows already carrying one are unchecked and skipped when generating,
                    // while the run goes on.
                    EInvoiceNo = dataGridView1["IM_EInvoiceIRN", i].Value.ToString();
                    string fileName = InvoiceNo + "_" + EInvoiceNo;
                    EwayPath = EwayPath + fileName + ".pdf";
                    if (cmbPrintList.Text == "E-Invoice-Gen")
                    {
                        if (EInvoiceNo != "")
                        {
                            MessageBox.Show("E-Invoice already Generate for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            dataGridView1[0, i].Value = false;
                        }
                        else
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Ids = Ids + Id.ToString() + ",";
                            crt = crt + 1;
                        }
                    }
                    else if (cmbPrintList.Text == "E-Invoice-Cancel")
                    {
                        // For cancel, a checked row with no IRN unchecks that row and ends the
                        // method, so none of the other rows are cancelled.
                        if (EInvoiceNo == "")
                        {
                            MessageBox.Show("E-Invoice not Generated for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            dataGridView1[0, i].Value = false;
                            return;
                        }
                        else
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Ids = Ids + Id.ToString() + ",";
                            crt = crt + 1;
                        }
                    }
                    else if (cmbPrintList.Text == "E-Invoice-Print")
                    {
                        // For print, rows without an IRN are quietly unchecked and left out, with
                        // no message.
                        if (EInvoiceNo == "")
                        {
                            dataGridView1[0, i].Value = false;
                        }
                        else
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Ids = Ids + Id.ToString() + ",";
                            crt = crt + 1;
                        }
                    }
                }
            }
            // The trailing comma is trimmed before the list is sent. An empty list means no row
            // qualified, and it ends with a warning instead of a service call.
            if (cmbPrintList.Text == "E-Invoice-Gen")
            {
                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The grid is reloaded whether or not the call succeeded, so IRN values it wrote
                // appear at once. The completion message shows only for a positive result.
                Result = Program.ObjInvoiceDL.Generate_EInvoice_Http(Ids);
                FillGV(ObjInvoiceFilter);
                if (Result > 0)
                {
                    MessageBox.Show("E-Invoice Generation Process Completed");
                }
            }
            else if (cmbPrintList.Text == "E-Invoice-Cancel")
            {
                // The confirmation is asked before the count check. Answering Yes with more than
                // one row selected still ends in the one-record warning without cancelling
                // anything.
                DialogResult result1 = MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result1 == DialogResult.Yes)
                {
                    if (crt > 1)
                    {
                        MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        if (Ids.Length > 0)
                        {
                            Ids = Ids.Substring(0, Ids.Length - 1);
                        }
                        else
                        {
                            MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // Only one id can reach this call because of the crt check above; "I" is
                        // passed as the second argument unchanged.
                        Result = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(Ids, "I");
                        FillGV(ObjInvoiceFilter);
                        if (Result > 0)
                        {
                            MessageBox.Show("E-Invoice Generation Process Completed");
                        }
                    }
                }
                else { return; }
            }
            else if (cmbPrintList.Text == "E-Invoice-Print")
            {
                // An empty print list returns with no message, because rows without an IRN were
                // already unchecked in the loop.
                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                else
                {
                    return;
                }
                Print_EwayBill_Einvoice(Ids, "0");
            }
        }
        /// <summary>
        /// E-way bill counterpart of Generate_EInvoice, with modes E-WayBill-Gen, E-WayBill-Cancel,
        /// E-WayBill-GeneratePDF, E-WayBill-Print and E-WayBill(ShipTo)-Print. It reads IM_StrInvno
        /// for the bill number and IM_EwayBillNo to tell whether an e-way bill exists. The same
        /// GSTId precondition, Proforma stop, visible-row rule and comma-list building apply.
        /// </summary>
        public void Generate_EwayBill()
        {
            Int32 Result = 0;
            if ((Program.oGlobal.GSTId == null) || (Program.oGlobal.GSTId == ""))
            {
                MessageBox.Show("please set setting for e-waybill ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string EwayPath = Program.oGlobal.EwayPath;
            Int32 crt = 0;
            string Ids = "";

            string ewaybillno = "";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // The path is reset on every row because it is extended below with that row's file
                // name. Without the reset, names from earlier rows would pile up in one path.
                EwayPath = Program.oGlobal.EwayPath;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true && dataGridView1.Rows[i].Visible == true)
                {
                    Int64 Id = 0;
                    string InvoiceNo = dataGridView1["IM_StrInvno", i].Value.ToString();
                    if (dataGridView1["IM_InvoiceType", i].Value.ToString() == "Proforma Invoice")
                    {
                        MessageBox.Show("E-way can't be generated for bill no : " + InvoiceNo + " as this is 'Proforma Invoice'", "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                    ewaybillno = dataGridView1["IM_EwayBillNo", i].Value.ToString();
                    // The expected PDF name is bill number, underscore, e-way bill number. For
                    // example, bill 104 with e-way number 3810 gives "104_3810.pdf" inside
                    // Program.oGlobal.EwayPath.
                    string fileName = InvoiceNo + "_" + ewaybillno;
                    EwayPath = EwayPath + fileName + ".pdf";
                    if (cmbPrintList.Text == "E-WayBill-Gen")
                    {
                        if (ewaybillno != "")
                        {
                            MessageBox.Show("E-WayBill already Generate for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            dataGridView1[0, i].Value = false;
                        }
                        else
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Ids = Ids + Id.ToString() + ",";
                            crt = crt + 1;
                        }
                    }
                    else if (cmbPrintList.Text == "E-WayBill-Cancel")
                    {
                        if (ewaybillno == "")
                        {
                            MessageBox.Show("E-WayBill not Generated for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            dataGridView1[0, i].Value = false;
                            return;
                        }
                        else
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Ids = Ids + Id.ToString() + ",";
                            crt = crt + 1;
                        }
                    }
                    else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                    {
                        // In PDF mode an existing file is opened right away with the system's
                        // default program for .pdf and the row is not queued. Only rows whose file
                        // is missing but which have an e-way number are sent to
                        // Generate_EwayBill_Http_Print.
                        if (File.Exists(EwayPath))
                        {
                            System.Diagnostics.Process.Start(EwayPath);
                        }
                        else
                        {
                            if (ewaybillno == "")
                            {
                                MessageBox.Show("E-WayBill not Generate for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                Ids = Ids + Id.ToString() + ",";
                                crt = crt + 1;
                            }
                        }
                    }
                    else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                    {
                        // Both print modes use the same rule: rows without an e-way number are
                        // unchecked and left out. The ship-to difference is handled only by the
                        // report choice in Print_EwayBill_Einvoice.
                        if (ewaybillno == "")
                        {
                            dataGridView1[0, i].Value = false;
                        }
                        else
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Ids = Ids + Id.ToString() + ",";
                            crt = crt + 1;
                        }
                    }
                }
            }
            // Unlike the e-invoice cancel path, the e-way cancel below asks for no confirmation.
            if (cmbPrintList.Text == "E-WayBill-Gen")
            {
                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Result = Program.ObjInvoiceDL.Generate_EwayBill_Http(Ids);
                FillGV(ObjInvoiceFilter);
                if (Result > 0)
                {
                    MessageBox.Show("Done");
                }
            }
            else if (cmbPrintList.Text == "E-WayBill-Cancel")
            {
                if (crt > 1)
                {
                    MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    if (Ids.Length > 0)
                    {
                        Ids = Ids.Substring(0, Ids.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // ewaybillno still holds the value read from the last checked visible row.
                    // With the one-record rule above, that is the row whose id is in Ids.
                    Result = Program.ObjInvoiceDL.Cancel_EwayBill_Http(Ids, ewaybillno);
                    FillGV(ObjInvoiceFilter);
                    if (Result > 0)
                    {
                        MessageBox.Show("Done");
                    }
                }
            }
            else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
            {
                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                else
                {
                    return;
                }
                // After the PDFs are requested the grid is reloaded, and no completion message is
                // shown.
                Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(Ids);
                FillGV(ObjInvoiceFilter);
            }
            else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
            {
                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                else
                {
                    return;
                }
                Print_EwayBill_Einvoice(Ids, "0");
            }
        }

        /// <summary>
        /// Builds and opens the report for the given comma-separated ids. The report file is chosen
        /// from cmbPrintList.Text: the ship-to e-way report, the e-invoice report, or
        /// rptEwaybill.rpt for any other text. The ids go in as strIds1, together with the
        /// company's GST number, name and a place string. When chkEmail is checked, the viewer is
        /// sent to MailId through Load_Function instead of being shown.
        /// </summary>
        public void Print_EwayBill_Einvoice(string StrRefIds, string strtype)
        {
            try
            {
                string Brepoarthnamew = "rptEwaybill.rpt";
                if (cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    Brepoarthnamew = "rptEwaybill_shipto.rpt";
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    Brepoarthnamew = "rptEInvoicebill.rpt";
                }
                ABM_6.Reports.Master.rptViewer frmClapFormat = new ABM_6.Reports.Master.rptViewer();
                List<Weldano.AmisysItem> List = new List<Weldano.AmisysItem>();

                frmClapFormat.ReportName = Brepoarthnamew;
                frmClapFormat.ReportPath = Program.oGlobal.RptPath;

                // The place string is city, comma, state, dash, pincode; for example
                // "Surat,Gujarat-395003".
                string tmpCity = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;

                List.Add(new Weldano.AmisysItem("strIds1", 0, StrRefIds, 0));
                List.Add(new Weldano.AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                List.Add(new Weldano.AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                List.Add(new Weldano.AmisysItem("Place", 0, tmpCity, 0));
                frmClapFormat.ParameterList = List;

                if (chkEmail.Checked == true)
                {
                    frmClapFormat.blnmail = true;
                    frmClapFormat.ToEmail = MailId;
                    frmClapFormat.Load_Function();

                }
                else
                {
                    frmClapFormat.Show();
                }

            }
            catch (Exception es)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + es.Message + " Source : " + es.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Exports the list report once for each entry that Get_CustomerIdsByCustId returns for the
        /// checked visible invoices. The report is chosen by cmbPrintList.Text: customer-wise
        /// summary, customer due list, or rptInvoiceList.rpt for any other text. Check boxes become
        /// Y/N flags and the order-by combo becomes D (Date) or N (anything else).
        /// </summary>
        public void Print_InvoiceListNew_PDF()
        {
            try
            {
                DateTime Fdt = amPeriod.FromDate;
                DateTime tdt = amPeriod.ToDate;
                int Rows = dataGridView1.Rows.Count - 1;
                int I = 0;
                // The initial values only matter until the branches below, which always overwrite
                // both flags.
                string blnWithAdd = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    blnWithAdd = "Y";
                }
                else { blnWithAdd = "N"; }
                string PymtDayFlg = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    PymtDayFlg = "Y";
                }
                else { PymtDayFlg = "N"; }

                string strOrderBy = "D";
                if (cmbOrderBy.Text == "Date")
                {
                    strOrderBy = "D";
                }
                else
                {
                    strOrderBy = "N";
                }

                string BReportName = ("rptInvoiceList.rpt");
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    BReportName = ("rptCustomerWiseSummary.rpt");
                }

                else if (cmbPrintList.Text == "Cust Due List-PDF")
                {
                    BReportName = ("rptCustDueList.rpt");
                }
                // The visible header uses the culture's short date format, while the Todate
                // parameter below uses a fixed yyyy-MM-dd form that does not depend on the
                // machine's regional settings.
                string Header = "From :  " + Fdt.ToShortDateString() + "   To :  " + tdt.ToShortDateString();



                string IMIds = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            IMIds = IMIds + Id + ",";
                            I = I + 1;
                        }
                    }
                }
                if (I > 0)
                {
                    IMIds = IMIds.Substring(0, IMIds.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Each returned string is passed whole as strIds1 to one report run, so the data
                // layer's grouping of invoice ids decides how many exports are produced.
                List<string> CustIds = Program.ObjInvoiceDL.Get_CustomerIdsByCustId(IMIds);

                for (int i = 0; i < CustIds.Count; i++)
                {
                    // A new viewer is created for every entry, so each export gets its own
                    // parameter list. ExportFlag "T" with Load_Function exports without showing a
                    // window, and blnwhatapp false turns off the WhatsApp path.
                    ABM_6.Reports.Master.rptViewer frmClapFormat = new ABM_6.Reports.Master.rptViewer();
                    List<Weldano.AmisysItem> List = new List<Weldano.AmisysItem>();
                    frmClapFormat.ReportName = BReportName;
                    frmClapFormat.ReportPath = Program.oGlobal.RptPath;
                    List.Add(new Weldano.AmisysItem("HeaderVisible", 0, blnWithAdd, 0));
                    List.Add(new Weldano.AmisysItem("strIds1", 0, CustIds[i].ToString(), 0));
                    List.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, PymtDayFlg, 0));
                    List.Add(new Weldano.AmisysItem("OrderBy", 0, strOrderBy, 0));
                    List.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    List.Add(new Weldano.AmisysItem("Header", 0, Header, 0));
                    string ToDt = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    List.Add(new Weldano.AmisysItem("Todate", 0, ToDt.ToString(), 0));
                    string HeaderName = "CUSTOMER DUE LIST";
                    List.Add(new Weldano.AmisysItem("HeaderName", 0, HeaderName, 0));
                    string strIds = "";
                    // The bank and cash account ids are looked up again for every entry because
                    // the call is inside the loop. The group numbers are joined with a comma, as
                    // in "5,6".
                    strIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    List.Add(new Weldano.AmisysItem("BankAccIds", 0, strIds, 0));
                    List.Add(new Weldano.AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    List.Add(new Weldano.AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    List.Add(new Weldano.AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    List.Add(new Weldano.AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    List.Add(new Weldano.AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    List.Add(new Weldano.AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));

                    frmClapFormat.ParameterList = List;
                    frmClapFormat.ExportFlag = "T";
                    frmClapFormat.blnwhatapp = false;
                    frmClapFormat.Load_Function();
                }
                // "Done" is shown once after all exports, and then every row's selection is
                // cleared.
                MessageBox.Show("Done");

                int Rows1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Rows1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception es)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + es.Message + " Source : " + es.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

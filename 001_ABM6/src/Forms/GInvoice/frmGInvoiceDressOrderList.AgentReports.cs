/*
 * Handles the agent side of the invoice list form: updating agent commission rates, opening
 * commission generation, and printing invoice and agent reports from dataGridView1. Column 0 of
 * the grid holds a mark. Most print methods walk the rows, keep those that are marked and visible,
 * and join their IM_Id values into a comma-separated string. That string either goes to
 * Program.ObjInvoiceDL to stage report rows, with Delete_rpt_invoice first and then an Insert_
 * call, for a rptViewerCustomer report that receives only the machine id, or it goes straight into
 * the strIds1 parameter of a rptViewer report. Rows whose column 1 back colour is LightYellow are
 * treated as reference rows, and a column 5 value of "reference" can block printing; filter
 * controls and the search box rebind or refill the grid, and most handlers catch exceptions, show
 * the message and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Data;
using ABM_6.Reports.Master;
using Weldano;
using ABM_6.Forms.Invoice;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressOrderList : System.Windows.Forms.Form
    {
        /// <summary>
        /// Writes the percentage typed in txtAgnetCommPer to every marked invoice through
        /// Update_AgentComm, then copies the same text into the grid's IM_AgentCommPer cells. The
        /// checks run in this order: current row, empty box, at least one mark, then the Yes/No
        /// confirmation. The database is written only after all of them pass.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                // The form field intRow is set from the current row before any other check, so it
                // changes even when the method later returns early.
                System.Windows.Forms.DataGridViewRow dr = new System.Windows.Forms.DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // With no current row, dr is null and this throws. The catch reports it before any
                // check or update runs.
                intRow = dr.Index;


                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }

                string strInvId;

                int intMarked = 0;
                // Get_Selected_Invoices returns the id list and reports the number of marked
                // invoices through the ref argument. A count below 1 stops the method before the
                // confirmation is shown.
                strInvId = Get_Selected_Invoices(ref intMarked);
                if (intMarked < 1)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Only Yes runs the update. No, or any other result, leaves both the database and
                // the grid unchanged.
                switch (MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        double comm = 0;
                        // The text is parsed with the current culture's number rules. In a culture
                        // that uses '.' as the decimal separator, "12.5" becomes 12.5.
                        comm = System.Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                        // The database is updated before the grid is touched. If this call throws,
                        // the grid keeps its old rates and the box keeps the typed text, because
                        // the catch skips the lines below.
                        Program.ObjInvoiceDL.Update_AgentComm(strInvId, comm);
                        MessageBox.Show("Update Record Saved Successfully .");
                        // The last grid row is never treated as an invoice here. CellEnter keeps
                        // it read-only and DoubleClick ignores it too.
                        for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            // Convert.ToBoolean turns a null mark cell into false, and it turns
                            // the 0 written by the reset loops into false as well. Both count as
                            // unmarked.
                            if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    // The grid cell is updated in place after the database call,
                                    // so the list shows the new rate without a refill. Only rows
                                    // that are both marked and visible are touched.
                                    dataGridView1["IM_AgentCommPer", i].Value = txtAgnetCommPer.Text.ToString();
                                }
                            }
                        }
                        // The box is left at "0", not empty, so the empty-text check passes on the
                        // next click.
                        txtAgnetCommPer.Text = "0";
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                // The logged text has the form "Err ~ <form name> ~  <method>()  :   <message>
                // Source : <source>". It is shown to the user first and then written through
                // objLog.WriteExceptionLog. The other handlers below build the same text.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filters keystrokes in the rate box by setting Handled. Setting Handled to true drops the
        /// character. Text pasted into the box does not pass through KeyPress, so this filter does
        /// not cover it.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only digits 0–9, backspace (8) and '.' (46) are accepted. A minus sign cannot be
                // typed, so the rate cannot be entered as negative.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens frmAgentcommNew for the chosen agent with the marked invoices, and only when every
        /// marked invoice is paid. Nothing is written to the database here; the commission form
        /// receives the ids and the agent and takes over from there.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.DataGridViewRow dr = new System.Windows.Forms.DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // As in the rate update, a grid with no current row throws here, and the catch
                // reports it before the agent check runs.
                intRow = dr.Index;

                // SelId 0 means no agent is chosen. The commission form is opened for exactly one
                // agent.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }
                string strInvId;

                int intMarked = 0;
                bool blnNotPaidInv = false;
                // The whole batch is refused if any marked invoice is flagged as not paid. Nothing
                // partial is passed on.
                strInvId = Get_Selected_PaidInvoices(ref intMarked, ref blnNotPaidInv);
                Int32 len = strInvId.Length;
                if (intMarked < 1)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (blnNotPaidInv ==true)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                switch (MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        {
                            // UpdateAFlag is set to "F" only on the Yes path, just before the
                            // commission form is created.
                            UpdateAFlag = "F";

                            Invoice.frmAgentcommNew ifrmGAgentcomm = new Invoice.frmAgentcommNew();
                            ifrmGAgentcomm.DirectFlag = "T";
                            // The comma-joined invoice ids go to the commission form through
                            // strChallanId.
                            ifrmGAgentcomm.strChallanId = strInvId;
                            // SelId was checked above to be non-zero, so the commission form
                            // always receives a chosen agent.
                            ifrmGAgentcomm.AgentId = alstagent.SelId;
                            ifrmGAgentcomm.MdiParent = this.MdiParent;
                            // The form opens non-modally inside the same MDI parent. This method
                            // returns at once, and the grid marks are left as they are.
                            ifrmGAgentcomm.Show();
                            break;
                        }
                    case DialogResult.No: { break; }
                    default: { break; }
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
        /// Prints InvoiceListDetail.rpt for the marked invoices by staging their details through
        /// the data layer. The print goes straight to the printer unless chkPrintPreview is ticked,
        /// in which case a viewer is shown. Afterwards the grid marks are cleared.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int intRec, intMarked;

                // intRec is the full row count, so the reference scan below includes the last grid
                // row. The New variant stops one row short.
                intRec = dataGridView1.Rows.Count;

                string strInv;
                List<long> lstAccid = new List<long>();

                System.Windows.Forms.DataGridViewRow dr = new System.Windows.Forms.DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                string strInvId;


                intMarked = 0;
                strInvId = "";
                // The whole print is refused if any marked, visible row has "reference" in column
                // 5. This check runs before the staging data is touched.
                for (int i = 0; i < intRec; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // An unset cell holds null, and calling ToString on it would throw.
                            if (dataGridView1[5, i].Value != null)
                            {
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }
                }
                // The id list is gathered only after the reference scan has passed. Its count
                // alone decides whether anything was selected.
                strInvId = Get_Selected_Invoices(ref intMarked);
                if (intMarked < 1)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int retval = 0;
                // Clearing must come before the insert, or the rows just staged for this print
                // would be removed. The report gets only the machine id in TexBox[0], so this
                // staging is its only source of invoices.
                retval = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                retval = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strInvId);



                rptViewerCustomer ifrmrptViewerCustomer = new rptViewerCustomer();
                ifrmrptViewerCustomer.ReportName = "InvoiceListDetail.rpt";
                strInv = "InvoiceListDetail.rpt";
                ifrmrptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                ifrmrptViewerCustomer.ParameterFieldCount = 3;
                string[] TexBox = new string[10];
                TexBox[0] = Program.oGlobal.MacId.ToString();


                // With preview unticked, the static MyDirect_PrintToPrinter receives the report
                // name, path, the count 3 and TexBox. The viewer instance built above is used only
                // on the preview path, where it gets the machine id through item[0] instead.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strInv, Program.oGlobal.RptPath, 3, TexBox);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    ifrmrptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                    ifrmrptViewerCustomer.Show();
                }
                // introws also includes the last row, so every row's mark is reset, not only the
                // ones that were printed.
                int introws = dataGridView1.Rows.Count;
                // chkSelectAll_CheckedChanged does nothing, so unticking it clears no marks. The
                // loop below clears each row's mark itself, and 0 converts to false.
                chkSelectAll.Checked = false;
                for (int i = 0; i < introws; i++)
                { dataGridView1[0, i].Value = 0; }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Builds rptInvoiceDetailsList.rpt with the marked invoice ids passed directly as a
        /// parameter, so no staging is involved. The finished report is emailed, sent by WhatsApp
        /// as a saved PDF, or shown in a viewer, depending on chkEmail and chkWhatsapp.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strInvId = "";
                // intRec is the row count minus one. It limits the reference scan to every row but
                // the last and sets the size of lstInvid. The id-collecting loop below runs over
                // all rows instead.
                int intRec = dataGridView1.Rows.Count - 1;
                string strCustId = "";
                string MailId1 = "";


                for (int i = 0; i < intRec; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value != null)
                            {
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }
                }
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                int intMarked = 0;
                long[] lstInvid = new long[intRec];
                long ltInvid;

                // strCustId is overwritten for each marked, visible row, so it ends as the
                // customer of the last such row. For example, with rows 2 and 7 marked, the
                // WhatsApp number comes from row 7's IM_CustId.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // long.Parse reads the cell's text. A null IM_Id cell makes ToString
                            // throw, and the catch reports that before any report is built.
                            ltInvid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strInvId = strInvId + ltInvid.ToString() + ",";
                            strCustId = System.Convert.ToString(dataGridView1["IM_CustId", i].Value);
                            lstInvid[intMarked] = ltInvid;
                            intMarked = intMarked + 1;
                        }
                    }
                }

                if (intMarked < 1)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The trailing comma is dropped: "12,15," becomes "12,15".
                if (strInvId.Length > 0)
                {
                    strInvId = strInvId.Substring(0, strInvId.Length - 1);
                }
                // The number is looked up for a single customer only. When the marked invoices
                // belong to several customers, all of them are still sent to that one number.
                MailId1 = Program.ObjAccountDL.Get_WhatsAppNumber(strCustId);

                // Despite its name, this carries ChkWithAddress into the HeaderVisible parameter:
                // "Y" when ticked, "N" otherwise.
                string strOrderby = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    strOrderby = "Y";
                }
                else
                {
                    strOrderby = "N";
                }

                // chkWithPymtDays maps to "Y" or "N" in the PymtDaysFlag parameter.
                string strPymtdays = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    strPymtdays = "Y";
                }
                else
                {
                    strPymtdays = "N";
                }

                rptViewer ifrmrptViewerCustomer = new rptViewer();
                ifrmrptViewerCustomer.ReportName = "rptInvoiceDetailsList.rpt";
                // Dates use the current culture's short date format.
                string strPrintPeriod = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                ifrmrptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> Param = new List<AmisysItem>();
                // The parameters are matched to the report by name, so these strings must stay
                // equal to the report's parameter fields.
                Param.Add(new AmisysItem("HeaderVisible", 0, strOrderby, 0));
                Param.Add(new AmisysItem("strIds1", 0, strInvId, 0));
                Param.Add(new AmisysItem("PymtDaysFlag", 0, strPymtdays, 0));
                // OrderBy is fixed at "D" here. CurrentYear comes from Program.CurrentYear.
                Param.Add(new AmisysItem("OrderBy", 0, "D", 0));
                Param.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                Param.Add(new AmisysItem("Header", 0, strPrintPeriod, 0));
                ifrmrptViewerCustomer.ParameterList = Param;
                // Email takes priority over WhatsApp; when both are ticked, only the email is
                // sent. The viewer is shown only when neither is ticked.
                if (chkEmail.Checked == true)
                {
                    // On the email path the viewer is not shown. Setting blnmail and then calling
                    // Load_Function hands the report off, and ToEmail is taken from the MailId
                    // field.
                    ifrmrptViewerCustomer.blnmail = true;
                    // Mail goes to the MailId field. The number fetched from Get_WhatsAppNumber is
                    // used only for WhatsApp.
                    ifrmrptViewerCustomer.ToEmail = MailId;
                    ifrmrptViewerCustomer.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string strPdfName = "";
                    SaveFileDialog SaveFileDialog = new SaveFileDialog();
                    SaveFileDialog.Title = "Save PDF Files";
                    if (SaveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // ".pdf" is appended unless the chosen name already ends with it, e.g.
                        // "dues" becomes "dues.pdf". If the dialog is cancelled, nothing is sent.
                        strPdfName = SaveFileDialog.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? SaveFileDialog.FileName : SaveFileDialog.FileName + ".pdf";
                    }
                    else
                        return;
                    ifrmrptViewerCustomer.FileName = strPdfName;
                    // The WhatsApp path sets FileName, blnwhatapp and ToNumber before
                    // Load_Function. The chosen PDF path and the fetched number must both be set
                    // before that call.
                    ifrmrptViewerCustomer.blnwhatapp = true;
                    ifrmrptViewerCustomer.ToNumber = MailId1;
                    ifrmrptViewerCustomer.Load_Function();
                }
                else
                {
                    ifrmrptViewerCustomer.Show();
                }

                // Marks are cleared only after the report has been handed off. A cancelled save
                // dialog returns early above, so in that case the marks stay set.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
         
        }

        /// <summary>
        /// When the search box is left empty, the placeholder text comes back and the grid is
        /// rebound to a fresh DataView over dt with no filter. This shows every row of dt again.
        /// When the box still holds text, the current search result is kept.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // The placeholder is set before rebinding. Setting it raises TextChanged, and
                    // the placeholder test there keeps it from being run as a search.
                    txtSerch.Text = "type what you looking";
                    // Rebinding rebuilds the grid rows and drops per-cell colours. The print
                    // methods tell reference rows apart by column 1's back colour, so colours are
                    // reapplied right after.
                    System.Data.DataView dv1 = new System.Data.DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv1;
                    Set_Color_CalculateTotal();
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
        /// Runs the search on every text change, passing the grid, the box and dt by reference. The
        /// placeholder text is the one value that never triggers a search.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                System.Windows.Forms.DataGridViewCell dc = dataGridView1.CurrentCell;
                // intRet - 1 is the index of the last row. With 11 rows, row 10 stays read-only
                // even in column 0.
                int intRet = dataGridView1.Rows.Count;
                int intCol = dc.ColumnIndex;
                // This local intRow hides the form's field of the same name; the field is not
                // changed here.
                int intRow = dc.RowIndex;
                // Only the mark column is editable, and never on the last row. ReadOnly is set for
                // the whole grid each time a cell is entered.
                if (intCol == 0 && intRow != intRet - 1)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Refills the grid on a user change, but only while FilterFlag is "T".
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                // The grid is refilled only when FilterFlag is "T". Otherwise a user change leaves
                // the grid as it is.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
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
        /// Prints AgentWiseOutstanding.rpt from staged data in two passes over all rows. Marked
        /// yellow rows are staged with Insert_DataFromReference_In_RptInvoice, and marked rows of
        /// any other colour with Insert_AgentOutsatnding_In_RptInvoiceNew. For example, with yellow
        /// row 2 and plain rows 3 and 5 marked, the first pass stages row 2's id and the second
        /// stages row 3's and row 5's ids together.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string strInvId = "";
                // intRec is the full row count, so both passes here include the last row.
                int intRec = dataGridView1.Rows.Count;

                // The staging data is cleared before either pass inserts rows. The report is
                // handed only the machine id, not the invoice list, so it shows whatever was
                // staged after this call.
                int retval = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strInvId = "";
                int intMarked = 0;
                long ltInvNo;
                // Yellow rows are staged from reference data only when reference rows are shown.
                // With the box unticked, marked yellow rows are left out of the report altogether.
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < intRec; i++)
                    {
                        if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            ltInvNo = 0;
                            // Colours are compared through ToString, so only a back colour set as
                            // the named Color.LightYellow matches. An equal colour built from ARGB
                            // values prints differently and counts as a non-yellow row.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    ltInvNo = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strInvId = strInvId + ltInvNo.ToString() + ",";
                                    intMarked = intMarked + 1;
                                }
                            }
                        }
                    }
                    // The trailing comma is cut only when at least one id was added. With no
                    // marked yellow rows, nothing is inserted from reference data.
                    if (intMarked > 0)
                    {
                        strInvId = strInvId.Substring(0, strInvId.Length - 1);
                        retval = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strInvId);
                    }
                    else
                    {
                        strInvId = "";
                    }
                }
                // This second pass takes only marked rows that are not LightYellow, so no row is
                // staged twice. intMarked still holds the count from the first pass. A selection
                // of only yellow rows therefore passes the check below, and only the reference
                // rows get staged.
                strInvId = "";
                for (int i = 0; i < intRec; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        ltInvNo = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                ltInvNo = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strInvId = strInvId + ltInvNo.ToString() + ",";
                                intMarked = intMarked + 1;
                            }
                        }
                    }
                }


                // Because intMarked adds up both passes, this check fails only when no marked,
                // visible row was found in either pass.
                if (intMarked < 1)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strInvId.Length > 0)
                {
                    strInvId = strInvId.Substring(0, strInvId.Length - 1);
                    // The second argument is always "" for this report.
                    Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strInvId, "");
                }
                else
                {
                    strInvId = "";
                }
                // Unlike the New variants, this method does not clear the grid marks after showing
                // the report.
                rptViewerCustomer ifrmrptViewerCustomer = new rptViewerCustomer();
                ifrmrptViewerCustomer.ReportName = "AgentWiseOutstanding.rpt";
                ifrmrptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                ifrmrptViewerCustomer.ParameterFieldCount = 3;
                ifrmrptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                ifrmrptViewerCustomer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints rptAgentWiseDueList.rpt with the marked, visible, non-yellow ids passed as
        /// strIds1. Yellow rows are left out whatever the state of chkShowreference, and no
        /// "reference" check runs here. The marks are cleared afterwards.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                string strInvId = "";
                // intRec is used only to size lstInvid. The loop below runs over every row,
                // including the last.
                int intRec = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                int intMarked = 0;
                long[] lstInvid = new long[intRec];
                long ltInvid;
                strInvId = "";

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        ltInvid = 0;
                        // Yellow rows are skipped. The ids go straight into the strIds1 parameter,
                        // so this report uses no staging table.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                ltInvid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                lstInvid[intMarked] = ltInvid;
                                strInvId = strInvId + ltInvid.ToString() + ",";
                                intMarked = intMarked + 1;
                            }
                        }
                    }
                }


                if (intMarked < 1)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // intMarked is at least 1 here, so the string ends in a comma and the cut is safe.
                strInvId = strInvId.Substring(0, strInvId.Length - 1);

                // ChkWithAddress ticked gives "Y" and unticked gives "N". The value is passed as
                // HeaderVisible, the same as in the invoice list report.
                string strOrderby = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    strOrderby = "Y";
                }
                else
                {
                    strOrderby = "N";
                }


                // Only HeaderVisible and strIds1 are passed to this report.
                rptViewer ifrmrptViewerCustomer = new rptViewer();
                ifrmrptViewerCustomer.ReportName = "rptAgentWiseDueList.rpt";
                string strPrintPeriod = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                ifrmrptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> Param = new List<AmisysItem>();
                Param.Add(new AmisysItem("HeaderVisible", 0, strOrderby, 0));
                Param.Add(new AmisysItem("strIds1", 0, strInvId, 0));
                ifrmrptViewerCustomer.ParameterList = Param;
                ifrmrptViewerCustomer.Show();


                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Works in the same two-pass, staged way as Print_AgentWiseOutstanding, but cmbPrintList's
        /// text chooses both the staging flag and the report file. Both loops here stop before the
        /// last grid row.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                // strCaption is read once for the "Agent Summary" check. The later choice of flag
                // and report reads cmbPrintList.Text again.
                string strCaption = cmbPrintList.Text.ToString();
                string strInvId = "";

                int intRec = dataGridView1.Rows.Count;
                int retval = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strInvId = "";
                int intMarked = 0;
                long ltInvNo;
                if (chkShowreference.Checked == true)
                {
                    // These loops stop before the last grid row.
                    for (int i = 0; i < intRec - 1; i++)
                    {
                        if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            ltInvNo = 0;
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    // The "reference" check applies only when the caption is
                                    // exactly "Agent Summary".
                                    if (strCaption == "Agent Summary")
                                    {
                                        if (dataGridView1[5, i].Value != null)
                                        {
                                            if (dataGridView1[5, i].Value.ToString() == "reference")
                                            {
                                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                return;
                                            }
                                        }
                                    }
                                    ltInvNo = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strInvId = strInvId + ltInvNo.ToString() + ",";
                                    intMarked = intMarked + 1;
                                }
                            }
                        }
                    }
                    if (intMarked > 0)
                    {
                        strInvId = strInvId.Substring(0, strInvId.Length - 1);
                        retval = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strInvId);
                    }
                    else
                    {
                        strInvId = "";
                    }
                }
                strInvId = "";
                for (int i = 0; i < intRec - 1; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        ltInvNo = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                ltInvNo = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strInvId = strInvId + ltInvNo.ToString() + ",";
                                // intMarked keeps adding to the count from the yellow pass, as in
                                // Print_AgentWiseOutstanding.
                                intMarked = intMarked + 1;
                            }
                        }
                    }
                }


                if (intMarked < 1)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strInvId.Length > 0)
                {
                    strInvId = strInvId.Substring(0, strInvId.Length - 1);
                    // "AgentWise CustList" stages with flag "C" and prints AgentCustSummary.rpt.
                    // Any other caption stages with "" and prints AgentSummary.rpt.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        // The same ids are staged either way; only the flag differs between the
                        // two reports.
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strInvId, "C");
                    }
                    else
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strInvId, "");
                    }
                }
                else
                {
                    strInvId = "";
                }
                rptViewerCustomer ifrmrptViewerCustomer = new rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    ifrmrptViewerCustomer.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    ifrmrptViewerCustomer.ReportName = "AgentSummary.rpt";
                }
                ifrmrptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                ifrmrptViewerCustomer.ParameterFieldCount = 3;
                ifrmrptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                ifrmrptViewerCustomer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints AgentSummary1.rpt or AgentCustSummary1.rpt with the marked, visible, non-yellow
        /// ids passed as strIds1, so no staging is used. The reference scan covers every row but
        /// the last, and it runs only when chkShowreference is ticked and the caption is "Agent
        /// summaryNew".
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string strCaption = cmbPrintList.Text.ToString();
         
                int intRec = dataGridView1.Rows.Count -1;

                int intMarked = 0;
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < intRec; i++)
                    {
                        if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                // This check runs only when reference rows are shown. It compares
                                // case-sensitively against "Agent summaryNew".
                                if (strCaption == "Agent summaryNew")
                                {
                                    if (dataGridView1[5, i].Value != null)
                                    {
                                        if (dataGridView1[5, i].Value.ToString() == "reference")
                                        {
                                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            return;
                                        }
                                    }
                                }

                            }
                        }
                    }
                }


                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                
                long[] lstInvid = new long[intRec];
                string strInvId = "";
                intMarked = 0;
                long ltInvid;

                // This collecting pass runs whether or not chkShowreference is ticked. Yellow rows
                // are skipped in both cases.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        ltInvid = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                ltInvid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                lstInvid[intMarked] = ltInvid;
                                strInvId = strInvId + ltInvid.ToString() + ",";
                                intMarked = intMarked + 1;
                            }
                        }
                    }
                }
           

                if (intMarked < 1)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strInvId = strInvId.Substring(0, strInvId.Length - 1);

                string strOrderby = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    strOrderby = "Y";
                }
                else
                {
                    strOrderby = "N";
                }
           
                rptViewer ifrmrptViewerCustomer = new rptViewer();
                // Any caption other than exactly "Agent Summary" gets AgentCustSummary1.rpt.
                if (strCaption == "Agent Summary")
                {
                    ifrmrptViewerCustomer.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    ifrmrptViewerCustomer.ReportName = "AgentCustSummary1.rpt";
                }
                string strPrintPeriod = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                ifrmrptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> Param = new List<AmisysItem>();
                Param.Add(new AmisysItem("HeaderVisible", 0, strOrderby, 0));
                Param.Add(new AmisysItem("strIds1", 0, strInvId, 0));
                ifrmrptViewerCustomer.ParameterList = Param;
                ifrmrptViewerCustomer.Show();

                // The marks are cleared on every row once the viewer has been shown.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Ticking or unticking the box resets the period to all months and refills the grid.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The period is set to the full month range before the refill, so the refill uses
                // it, whichever way the box was ticked.
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Toggling the box only refills the grid. The print methods read chkShowreference again
        /// when they run, so a refill is not needed for them to see the new state.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmTranaction as a modal dialog for the invoice in the current row. The form
        /// receives the row's id, number, date, customer name and bill amount, and
        /// "invoice_transaction" as its table name.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The transaction form is created before the last-row check, so it is also built
                // on a double-click that opens nothing.
                ABM_6.Forms.Invoice.frmTranaction ifrmTranaction = new ABM_6.Forms.Invoice.frmTranaction();

                DataGridViewRow dr = new System.Windows.Forms.DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // This local intRow hides the form field of the same name, so the field is not
                // changed here.
                int intRow = dr.Index;
                // Double-clicking the last row opens nothing.
                if (dataGridView1.Rows.Count - 1 == intRow)
                {
                    return;
                }


                // The id is read as text and converted. A null cell throws, and the catch reports
                // it before the form opens.
                Int64 lntInv = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());
                ifrmTranaction.Id = lntInv;

                ifrmTranaction.InvoiceNum = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                // The cell text is parsed back with the current culture.
                ifrmTranaction.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intRow].Value.ToString());
                ifrmTranaction.AccName = dataGridView1["CustName", intRow].Value.ToString();
                ifrmTranaction.Amt = dataGridView1["IM_BillAmt", intRow].Value.ToString();

                ifrmTranaction.TableName = "invoice_transaction";
                ifrmTranaction.StartPosition = FormStartPosition.CenterParent;
                // ShowDialog blocks until the transaction form closes. The grid is not refilled
                // afterwards.
                ifrmTranaction.ShowDialog();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {
            
        }


        /// <summary>
        /// Runs when the agent selection changes. It fills AgentEmail from the agent's account
        /// record and refills the grid, including when the selection is cleared to 0.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                // The email is reset first, so clearing the agent (SelId 0) leaves no earlier
                // agent's address behind.
                AgentEmail = "";
                long lAccid = alstagent.SelId;
                if (lAccid > 0)
                {
                    System.Data.DataTable dt1 = new System.Data.DataTable();
                    // The account row is read into dt1 through the ref argument. Only its AD_Email
                    // column is used.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(lAccid, ref dt1);
                    // DataTable cells hold DBNull rather than null. DBNull.ToString() gives "", so
                    // the second test covers it. If the lookup returns no row, Rows[0] throws and
                    // the catch runs, so the grid is not refilled.
                    if ((dt1.Rows[0]["AD_Email"] != null) && (dt1.Rows[0]["AD_Email"].ToString() != ""))
                    {
                        AgentEmail = dt1.Rows[0]["AD_Email"].ToString();
                    }
                }
                // The refill runs for every selection, but only if the lookup above did not throw.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets where the agent list appears, its size, company object, section name and account
        /// group.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                // The list is placed relative to gbWork: with gbWork at X=10, Y=20 it opens at
                // 440, 116.
                alstagent.X_Axis = this.gbWork.Location.X + 430;
                alstagent.Y_Axis = this.gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                alstagent.strSectionName = "UserAccountList12";

                // The group number is passed as text from Program.oGlobal.GrpAgent.
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();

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

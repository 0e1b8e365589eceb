/*
 * Event handlers and print routines for an invoice list grid whose first column holds a checkbox.
 * They cover sending SMS or WhatsApp messages, toggling a received flag, updating or generating
 * agent commission, narrowing the list by filters and search, and printing invoice and agent
 * reports. Most actions read the `IM_Id` of checked, visible rows and send those ids to
 * `Program.ObjInvoiceDL` or to a report as a comma-separated string. The older reports first clear
 * and refill a report table and then open `rptViewerCustomer` with the machine id. The newer ones
 * pass the ids straight to `rptViewer` as named parameters. Form fields `intRow`, `GvId`, `dt`,
 * `FilterFlag` and `LogMessage` are shared with the rest of the form, and every routine reports
 * its exceptions through the same message-box-plus-log block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ABM_6.Forms.Order;
using ABM_6.Forms.Invoice;
using ABM_6.Reports.Master;
using MySql.Data.MySqlClient;
using System.Data.OleDb;
using ObbeNix;
using System.Linq;
using System.Data.SqlTypes;
using Weldano;
using ABM_6.Reports;
using Microsoft.Office.Interop.Excel;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLumpDiscList : System.Windows.Forms.Form
    {
        #region "   Event Handling   "
        /// <summary>
        /// Opens the message dialog for the customer of the first checked row, then sends whatever
        /// the dialog prepared, either as SMS texts or through the WhatsApp path.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Reading `CurrentRow.Index` throws when there is no current row; the catch block
                // reports that case. A row with no `IM_Id` value, such as the trailing blank row,
                // ends the handler without opening the dialog.
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }

                String[] Item;
                String[] ItemS;
                String[] ItemA;
                String[] SMSDESCRIPTION = null;
                String[] SMSDESCRIPTIONSELF = null;
                String[] SMSDESCRIPTIONAGENT = null;

                Boolean IsSent = false;
                ABM_6.Forms.Invoice.frmsmsNew frmSms = new ABM_6.Forms.Invoice.frmsmsNew();
                long Selcust = 0;
                // The loop stops at `Rows.Count - 1`, so the trailing row is never read. The first
                // checked row's `IM_CustId` is taken and the loop breaks. If no row is checked,
                // `Selcust` stays 0 and the dialog opens with customer id 0.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (Selcust == 0)
                        {
                            Selcust = long.Parse(dataGridView1["IM_CustId", i].Value.ToString());
                            break;
                        }
                    }
                }
                frmSms.CustId = Selcust;
                // `ShowDialog` blocks until the dialog closes, so every property read below
                // reflects what the user chose there.
                frmSms.ShowDialog();
                objAcc = frmSms.ObjAcc;
                // A `ReturnSMSType` of 1 sends texts one at a time through `sendSMS`: customer
                // ("C") first, then agent ("A"), then self ("S"). Any other value sends the
                // customer set through `sendSMS_WhatsApp`.
                if (frmSms.ReturnSMSType == 1)
                {
                    Item = frmSms.Item;
                    ItemS = frmSms.ItemS;
                    ItemA = frmSms.ItemA;
                    SMSDESCRIPTION = frmSms.SMSDescription;
                    SMSDESCRIPTIONSELF = frmSms.SMSDescriptionSelf;
                    SMSDESCRIPTIONAGENT = frmSms.SMSAgentDescriptionAgent;
                    if (Item != null && Item.Length > 0)
                    {
                        // Each description is indexed by position in `Item`, so `SMSDESCRIPTION`
                        // must be at least as long as `Item`. The first call that returns true
                        // ends the handler at once, which skips any later texts, the other groups
                        // and the "OK" box. "OK" therefore appears only when every call returned
                        // false.
                        for (int P = 0; P < Item.Length; P++)
                        {
                            IsSent = sendSMS(SMSDESCRIPTION[P], "C");
                            if (IsSent == true)
                            {
                                return;
                            }
                        }
                    }
                    if (ItemA != null && ItemA.Length > 0)
                    {
                        // Same pattern for the agent group. `SMSDESCRIPTIONAGENT` is indexed by
                        // position in `ItemA`, and a true result returns at once.
                        for (int P = 0; P < ItemA.Length; P++)
                        {
                            IsSent = sendSMS(SMSDESCRIPTIONAGENT[P], "A"); //To Send Message To Agent
                            if (IsSent == true)
                            {
                                return;
                            }
                        }
                    }
                    if (ItemS != null && ItemS.Length > 0)
                    {
                        // Same pattern for the self group. `SMSDESCRIPTIONSELF` is indexed by
                        // position in `ItemS`, and a true result returns at once.
                        for (int P = 0; P < ItemS.Length; P++)
                        {
                            IsSent = sendSMS(SMSDESCRIPTIONSELF[P], "S"); //To Send Message To Self
                            if (IsSent == true)
                            {
                                return;
                            }
                        }
                    }
                    System.Windows.Forms.MessageBox.Show("OK");
                }
                else
                {
                    Item = frmSms.Item;
                    SMSDESCRIPTION = frmSms.SMSDescription;
                    // The WhatsApp path receives the whole description and item arrays in one
                    // call, and runs only when at least one description exists.
                    if (SMSDESCRIPTION != null && SMSDESCRIPTION.Length > 0)
                    {
                        IsSent = sendSMS_WhatsApp(SMSDESCRIPTION, Item, "C");
                        if (IsSent == true)
                        {
                            return;
                        }
                    }
                }

            }
            catch (Exception err)
            {
                // Every handler in this form uses the same error block. It builds "Err ~ form name
                // ~ method name() : message Source : source", shows it to the user and writes it
                // to the global exception log. No exception escapes to the caller.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                (ABM_6.Program.oGlobal.objLog).WriteExceptionLog(LogMessage);
            }
        }
        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // `FilterFlag` gates refreshes. Unless it is "T", changing this selection leaves
                // the grid untouched.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                (ABM_6.Program.oGlobal.objLog).WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Shows the received-challan flag of one invoice and, after the user confirms, passes the
        /// invoice id and that flag to the data layer, then reloads the grid.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                Int32 CountB = 0;
                // With `CurrentRowFlag` "T", the invoice must come from the checkboxes, and
                // `Get_Selected_Invoices` returns the count and sets `GvId`. Otherwise the grid's
                // current row supplies the invoice.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref CountB, ref GvId);
                    // Anything other than exactly one checked invoice is refused. All checkboxes
                    // are then cleared to 0, and focus returns to the checkbox cell of the current
                    // row so the user can pick again.
                    if (CountB > 1 || CountB == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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
                    {
                        return;
                    }
                    // The last grid row is the trailing blank row. With it current, the handler
                    // returns, because it has no `IM_Id` to parse.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                String RcvdChallan;
                RcvdChallan = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                // A blank flag is shown and sent as "N". For example, an empty `IM_RcvdChallan`
                // makes the prompt read "Rcvd Flag IS 'N'".
                if (RcvdChallan == "")
                {
                    RcvdChallan = "N";
                }
                DialogResult Yes;
                Yes = MessageBox.Show("Rcvd Flag IS '" + RcvdChallan + "'. You want to change ???", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Yes != DialogResult.Yes)
                {
                    return;
                }

                // The flag is passed exactly as shown in the prompt; what value ends up stored is
                // decided inside `Update_challan_RcvdFlag`. The grid reload afterwards shows the
                // result.
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, RcvdChallan);
                System.Windows.Forms.MessageBox.Show("Record Update Successfully");
                Fill_InviceGridView();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                (ABM_6.Program.oGlobal.objLog).WriteExceptionLog(LogMessage);
            }
        }
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Key filter for the invoice number box. It accepts digits and backspace (char 8),
                // and accepts '-' only while the text has no '-' yet. For example, in "12-" a
                // second '-' is swallowed. The check looks at the whole text, not the caret
                // position.
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && e.KeyChar != '-')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                (ABM_6.Program.oGlobal.objLog).WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the tooltip text on each hover rather than once at load.
        /// </summary>
        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                this.DescTip.SetToolTip(this.BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                (ABM_6.Program.oGlobal.objLog).WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes the typed agent commission percentage to every checked invoice in the database,
        /// then mirrors it into the visible grid rows.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                // `intRow` is set from the current row before any checks. A missing current row
                // throws here and is reported by the catch block.
                DataGridViewRow objRow1 = new DataGridViewRow();
                objRow1 = dataGridView1.CurrentRow;
                intRow = objRow1.Index;

                // An empty box or the exact text "0" is refused. Text such as "0.0" passes this
                // check.
                if (txtAgnetCommPer.Text.Length == 0 || txtAgnetCommPer.Text == "0")
                {
                    System.Windows.Forms.MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }
                String InvoiceIds = "";
                Int32 CountA = 0;
                // `Get_Selected_Invoices` returns the selected ids as one string and the number
                // selected through `CountA`. The string goes unchanged to `Update_AgentComm`.
                InvoiceIds = Get_Selected_Invoices(ref CountA);

                if (CountA <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                switch (MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        double dblPer = 0;
                        dblPer = Convert.ToDouble(txtAgnetCommPer.Text.ToString());

                        Program.ObjInvoiceDL.Update_AgentComm(InvoiceIds, dblPer);
                        System.Windows.Forms.MessageBox.Show("Update Record Saved Successfully .");

                        // Only checked rows that are also visible get the new value in the grid.
                        // The trailing row is skipped through `Rows.Count - 1`. The grid text is
                        // the raw box text, not the parsed double.
                        for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    dataGridView1["IM_AgentCommPer", i].Value = txtAgnetCommPer.Text.ToString();
                                }

                            }
                        }

                        // Resetting the box to "0" means a second click without retyping is
                        // refused by the check above.
                        txtAgnetCommPer.Text = "0";
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                (ABM_6.Program.oGlobal.objLog).WriteExceptionLog(LogMessage);
            }
        }

        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same filter style as the invoice number box, with '.' as the single allowed
                // separator. For example, "2.5" can be typed, but "2.5." cannot.
                if (txtAgnetCommPer.Text.Contains("."))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                (ABM_6.Program.oGlobal.objLog).WriteExceptionLog(LogMessage);
            }
        }
        private void label11_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Opens the commission generation form for the filtered agent and the checked paid
        /// invoices.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow objRow1 = new DataGridViewRow();
                objRow1 = dataGridView1.CurrentRow;
                intRow = objRow1.Index;
                // A `SelId` of 0 on the agent filter means no agent is chosen. Generation needs
                // exactly one agent, because that id is handed to the next form.
                if (alstagent.SelId == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }
                String InvoiceIds = "";
                Boolean PaidFlag = false;
                Int32 CountA = 0;
                // `Get_Selected_PaidInvoices` returns the selected ids, their count, and
                // `PaidFlag`. When `PaidFlag` is set, the selection is refused with the
                // only-paid-records message.
                InvoiceIds = Get_Selected_PaidInvoices(ref CountA, ref PaidFlag);

                int len = InvoiceIds.Length;
                if (CountA <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (PaidFlag == true)
                {
                    System.Windows.Forms.MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                switch (MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // `UpdateAFlag` is reset to "F" before the commission form opens, so the
                        // form starts that step from a known value.
                        UpdateAFlag = "F";
                        ABM_6.Forms.Invoice.frmAgentcommNew ObjFRMAgentcomm = new ABM_6.Forms.Invoice.frmAgentcommNew();
                        ObjFRMAgentcomm.DirectFlag = "T";
                        ObjFRMAgentcomm.strChallanId = InvoiceIds;
                        ObjFRMAgentcomm.AgentId = alstagent.SelId;
                        // The commission form opens as a non-modal MDI child. This handler returns
                        // right away and does not wait for the form to finish.
                        ObjFRMAgentcomm.MdiParent = this.MdiParent;
                        ObjFRMAgentcomm.Show();
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                (ABM_6.Program.oGlobal.objLog).WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each of the three commission-state radio buttons reloads the grid without checking
        /// `FilterFlag`.
        /// </summary>
        private void rdall_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                (ABM_6.Program.oGlobal.objLog).WriteExceptionLog(LogMessage);
            }
        }
        private void rdgeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                (ABM_6.Program.oGlobal.objLog).WriteExceptionLog(LogMessage);
            }
        }
        private void rdwogeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                (ABM_6.Program.oGlobal.objLog).WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the invoice detail report through the report table: it clears the table, inserts
        /// the selected invoices, then prints directly or opens a preview keyed by machine id.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                Int32 Cnt = 0, I = 0;
                Cnt = dataGridView1.Rows.Count;
                String ReportName = "";
                List<long> InvoiceIds = new List<long>();

                DataGridViewRow objRow1 = new DataGridViewRow();
                objRow1 = dataGridView1.CurrentRow;
                intRow = objRow1.Index;
                String StrInvoiceIds = "";
                Int32 CountA = 0;
                // Before anything is written, the whole print is refused if any checked, visible
                // row has "IO" in column 5.
                for (I = 0; I < Cnt; I++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, I].Value) == true)
                    {
                        if (dataGridView1.Rows[I].Visible == true)
                        {
                            if (dataGridView1[5, I].Value.ToString() == "IO")
                            {
                                System.Windows.Forms.MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }

                // The selection is gathered only after the "IO" check, so a refused print leaves
                // the report table untouched.
                StrInvoiceIds = Get_Selected_Invoices(ref CountA);
                if (CountA <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Int32 ExecValue;
                // The report table is cleared through `Delete_rpt_invoice(0)` and then filled with
                // the selected invoices. Both calls must finish before the report runs, because
                // the report reads that table.
                ExecValue = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ExecValue = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(StrInvoiceIds);

                ABM_6.Reports.Master.rptViewerCustomer rpt = new ABM_6.Reports.Master.rptViewerCustomer();
                rpt.ReportName = "InvoiceListDetail.rpt";
                ReportName = "InvoiceListDetail.rpt";
                rpt.ReportPath = ABM_6.Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                // Only `item[0]` is filled, with the machine id. The direct-print call is told
                // there are 3 parameter fields.
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {
                    // When preview is off, the report goes straight to the printer. When it is on,
                    // the same machine id is placed in the viewer's own item array and the viewer
                    // is shown.
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, ABM_6.Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked)
                {
                    rpt.item[0] = Program.oGlobal.MacId.ToString();
                    rpt.Show();
                }

                // After printing, every checkbox is cleared and "select all" is unticked, so the
                // next action starts with no selection.
                Cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (I = 0; I < Cnt; I++)
                {
                    dataGridView1[0, I].Value = 0;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                (ABM_6.Program.oGlobal.objLog).WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the invoice detail list by passing the selected ids and option flags directly as
        /// report parameters; no report table is involved.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                // `CntRow` leaves out the trailing row for the "IO" scan and sets the size of
                // `InvoiceIds`.
                Int32 CntRow = dataGridView1.Rows.Count-1;
            
                Int32 I = 0;
                 for (I = 0; I < CntRow; I++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, I].Value) == true)
                    {
                        if (dataGridView1.Rows[I].Visible == true)
                        {
                            if (dataGridView1[5, I].Value.ToString() == "IO")
                            {
                                System.Windows.Forms.MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }

                DateTime getFromDate = 
                    amPeriod.FromDate;
                
                DateTime getToDate = 
                    amPeriod.ToDate;
               
                int count = 0;
                long[] InvoiceIds = new long[CntRow];
                String StrInvoiceIds = "";
                long Id;
                // Builds the id string from checked, visible rows, with a comma after each id.
                for (I = 0; I < dataGridView1.Rows.Count; I++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, I].Value) == true)
                    {
                        Id = 0;
                        if (dataGridView1.Rows[I].Visible == true)
                        {
                            Id = long.Parse(dataGridView1["IM_Id", I].Value.ToString());
                            StrInvoiceIds = StrInvoiceIds + Id.ToString() + ",";
                            InvoiceIds[count] = Id;
                            count++;
                        }
                    }
                }
                if (count <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (StrInvoiceIds.Length > 0)
                {
                    // The trailing comma is dropped. For example, rows with ids 12 and 15 give
                    // "12,15," and then "12,15".
                    StrInvoiceIds = StrInvoiceIds.Substring(0, StrInvoiceIds.Length - 1);
                }
              

                String HeaderVisible = "Y";
                // `HeaderVisible` follows the with-address box and `PymtDaysFlag` follows the
                // payment-days box; both are sent as "Y" or "N".
                if (chkWithAddress.Checked)
                { HeaderVisible = "Y";}
                else
                { HeaderVisible = "N";}

                String PymtDaysFlag = "N";
                if (chkWithPymtDays.Checked)
                { PymtDaysFlag = "Y";}
                else
                { PymtDaysFlag = "N"; }

            
                Reports.Master.rptViewer rpt = new Reports.Master.rptViewer();
                rpt.ReportName = "rptInvoiceDetailsList.rpt";

                // The header text shows the period range in short date format. For example, it
                // reads "From :  01/04/2023   To :  31/03/2024" under a matching culture.
                string HarderStrMain = "From :  " + getFromDate.ToShortDateString()
                + "   To :  " + getToDate.ToShortDateString();

                rpt.ReportPath = ABM_6.Program.oGlobal.RptPath;
                System.Collections.Generic.List<AmisysItem> lstlumpdisc = new System.Collections.Generic.List<AmisysItem>();

                // The report receives six named parameters: header visibility, the id string, the
                // payment-days flag, a fixed "D" ordering, the current year and the header text.
                lstlumpdisc.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                lstlumpdisc.Add(new AmisysItem("strIds1", 0, StrInvoiceIds, 0));
                lstlumpdisc.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag, 0));
                lstlumpdisc.Add(new AmisysItem("OrderBy", 0,"D", 0));
                lstlumpdisc.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                lstlumpdisc.Add(new AmisysItem("Header", 0, HarderStrMain, 0));



                rpt.ParameterList = lstlumpdisc;

                // Email takes priority over WhatsApp when both boxes are ticked. If neither is
                // ticked, the report is shown on screen.
                if (chkEmail.Checked)
                {
                    rpt.blnmail = true;
                    rpt.ToEmail = MailId;
                    rpt.Load_Function();
                }
                else
                     if (chkWhatsapp.Checked)
                    {
                        string filename = "";
                        SaveFileDialog PDFSaveFileDialog = new SaveFileDialog();
                        PDFSaveFileDialog.Title = "Save PDF Files";
                        if (PDFSaveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            // ".pdf" is appended to whatever name the save dialog returns. If the
                            // dialog is cancelled, the file name stays "" and the WhatsApp load
                            // still runs.
                            filename = PDFSaveFileDialog.FileName + ".pdf";
                        }
                        rpt.FileName = filename;
                        rpt.blnwhatapp = true;
                        rpt.ToNumber = WhatsAppNo;
                        rpt.Load_Function();
                    }
                    else
                    {
                        rpt.Show();
                    }
                
                
                chkSelectAll.Checked = false;
                // All checkboxes are cleared after output, matching the older print routine.
                for (I = 0; I < dataGridView1.Rows.Count; I++)
                {
                    dataGridView1[0, I].Value = 0;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                (ABM_6.Program.oGlobal.objLog).WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // Leaving the search box empty puts the placeholder text back and rebinds the grid
                // to a fresh view of the full `dt` table. Colours and totals are then recalculated
                // for the unfiltered rows.
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";

                    DataView VDataSource = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;

                    dataGridView1.DataSource = VDataSource;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                (ABM_6.Program.oGlobal.objLog).WriteExceptionLog(LogMessage);
            }
        }
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // Setting the placeholder text in `txtSerch_Leave` also raises this event; the guard
            // keeps the placeholder from being run as a search.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }
        /// <summary>
        /// Only the checkbox column of real rows is editable. The grid's `ReadOnly` is switched on
        /// every cell entry because it applies to the whole grid.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                System.Windows.Forms.DataGridViewCell cell = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;
                int colIndex = cell.ColumnIndex;
                int Rowindex = cell.RowIndex;
                // For example, with 10 rows, entering column 0 of row 9 (the trailing row) or any
                // other column makes the grid read-only.
                if ((colIndex == 0) && Rowindex != RowCount - 1)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;

                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                (ABM_6.Program.oGlobal.objLog).WriteExceptionLog(LogMessage);
            }
        }
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Like the yes/no combo, the user filter reloads the grid only when `FilterFlag` is
            // "T".
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        #endregion
        #region  "   Functions and Methods    "
        /// <summary>
        /// Prints the agent-wise outstanding report through the report table for the checked
        /// invoices.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                Int32 Cnt = 0, J = 0, I = 0, ExecValue = 0;
                Cnt = dataGridView1.Rows.Count;

                // The report table is cleared before the selection is checked, so a print with
                // nothing selected still empties it.
                ExecValue = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                J = 0;

                String StrInvoiceIds = "";
                J = 0;
                long Id;
                for (I = 0; I < Cnt; I++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, I].Value) == true)
                    {
                        Id = 0;
                        // Rows whose column 1 background is light yellow are left out of the
                        // selection. The colours are compared by their `ToString` text.
                        if (dataGridView1[1, I].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[I].Visible == true)
                            {
                                Id = long.Parse(dataGridView1["IM_Id", I].Value.ToString());
                                StrInvoiceIds = StrInvoiceIds + Id.ToString() + ",";
                                J++;
                            }
                        }
                    }
                }

                if (J <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    if (StrInvoiceIds.Length > 0)
                    {
                        StrInvoiceIds = StrInvoiceIds.Substring(0, StrInvoiceIds.Length - 1);
                        // The comma-trimmed id string is inserted with an empty second argument.
                        // The summary routine below passes "C" or "" in the same position.
                        ExecValue = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(StrInvoiceIds, "");
                    }
                }

                ABM_6.Reports.Master.rptViewerCustomer rpt = new ABM_6.Reports.Master.rptViewerCustomer();
                rpt.ReportName = "AgentWiseOutstanding.rpt";
                rpt.ReportPath = ABM_6.Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                // The viewer receives the machine id as its first item, the same way as the
                // invoice detail report.
                rpt.item[0] = Program.oGlobal.MacId.ToString();
                rpt.Show();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                (ABM_6.Program.oGlobal.objLog).WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Newer agent due list. It applies the same selection rules as
        /// `Print_AgentWiseOutstanding`, but passes the ids and header flag straight to `rptViewer`
        /// and does not use the report table.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                Int32 Cnt = dataGridView1.Rows.Count-1;
                long[] InvoiceIds = new long[Cnt];

                DateTime getFromDate =
                    amPeriod.FromDate;

                DateTime getToDate =
                    amPeriod.ToDate;
                

                int J = 0;
                String StrInvoiceIds = "";
                Int32 I = 0;
               
                long Id;
                for (I = 0; I < dataGridView1.Rows.Count; I++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, I].Value) == true)
                    {
                        Id = 0;
                        if (dataGridView1[1, I].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[I].Visible == true)
                            {
                                Id = long.Parse(dataGridView1["IM_Id", I].Value.ToString());
                                InvoiceIds[J] = Id;
                                StrInvoiceIds = StrInvoiceIds + Id.ToString() + ",";
                                J++;
                            }
                        }
                    }
                }

                if (J <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    // Reaching this point means `J` is at least 1, so the string always ends in a
                    // comma and can be trimmed without a length check.
                    StrInvoiceIds = StrInvoiceIds.Substring(0, StrInvoiceIds.Length - 1);

                    String HeaderVisible = "Y";
                    if (chkWithAddress.Checked)
                    { HeaderVisible = "Y"; }
                    else
                    { HeaderVisible = "N"; }

                    Reports.Master.rptViewer rpt = new Reports.Master.rptViewer();
                    rpt.ReportName = "rptAgentWiseDueList.rpt";

                    string HarderStrMain = "From :  " + getFromDate.ToShortDateString()
                       + "   To :  " + getToDate.ToShortDateString();

                    rpt.ReportPath = ABM_6.Program.oGlobal.RptPath;

                    System.Collections.Generic.List<AmisysItem> lstlumpdisc = new System.Collections.Generic.List<AmisysItem>();
                    // Only header visibility and the id string are sent. The period dates are read
                    // above, but no header text is passed to this report.
                    lstlumpdisc.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    lstlumpdisc.Add(new AmisysItem("strIds1", 0, StrInvoiceIds, 0));

                    rpt.ParameterList = lstlumpdisc;
                
                    rpt.Show();
             

                    chkSelectAll.Checked = false;
                    for (I = 0; I < dataGridView1.Rows.Count; I++)
                    {
                        dataGridView1[0, I].Value = 0;
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                (ABM_6.Program.oGlobal.objLog).WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Prints either the agent customer list or the agent summary, depending on the text chosen
        /// in `cmbPrintList`.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                String ReportName = cmbPrintList.Text.ToString();
                Int32 J = 0, I = 0, ExecValue = 0;
                ExecValue = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                J = 0;
                String StrInvoiceIds = "";
                // The loop bound excludes the trailing row. Light-yellow rows and hidden rows are
                // skipped, as in the outstanding report.
                I = dataGridView1.Rows.Count - 1;
                J = 0;
                long Id;
                Int32 Z;
                for (Z = 0; Z < I; Z++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, Z].Value) == true)
                    {
                        Id = 0;
                        if (dataGridView1[1, Z].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[Z].Visible == true)
                            {
                                Id = long.Parse(dataGridView1["IM_Id", Z].Value.ToString());
                                StrInvoiceIds = StrInvoiceIds + Id.ToString() + ",";
                                J++;
                            }
                        }
                    }
                }

                if (J <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    if (StrInvoiceIds.Length > 0)
                    {
                        StrInvoiceIds = StrInvoiceIds.Substring(0, StrInvoiceIds.Length - 1);
                        // The exact text "AgentWise CustList" inserts with mode "C". Any other
                        // text inserts with an empty mode.
                        if (cmbPrintList.Text == "AgentWise CustList")
                        {
                            ExecValue = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(StrInvoiceIds, "C");
                        }
                        else
                        {
                            ExecValue = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(StrInvoiceIds, "");
                        }
                    
                    }
                }

                ABM_6.Reports.Master.rptViewerCustomer rpt = new ABM_6.Reports.Master.rptViewerCustomer();

                // The same text check picks "AgentCustSummary.rpt"; anything else prints
                // "AgentSummary.rpt". The insert mode and the report name therefore always match.
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    rpt.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    rpt.ReportName = "AgentSummary.rpt";
                }
                
                rpt.ReportPath = ABM_6.Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                rpt.item[0] = Program.oGlobal.MacId.ToString();
                rpt.Show();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                (ABM_6.Program.oGlobal.objLog).WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}

/*
 * Drives the sales-return invoice list grid: it colours rows, writes column totals into the grid's
 * last row, deletes and refreshes single records, gathers checked rows for printing, and handles
 * the filter and lookup controls. The form fields dt, GvId and intRow are shared by these steps.
 * dt is the table bound to dataGridView1, GvId holds the record id being acted on, and intRow is
 * the grid row the cursor returns to. After a delete or a single-record refresh, dt is re-sorted
 * by date and invoice number, rebound, and passed to Set_Color_CalculateTotal, which expects grid
 * row i to show dt row i, with one extra grid row after them.
 */
#pragma warning disable IDE1006 // Naming Styles
using Weldano;
using ClassLibrary1;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ABM_6.Forms.Invoice;



namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRInvoiceRESList : Form
    {
        /// <summary>
        /// Grid row i is taken to show dt row i, so dt must be the table the grid is bound to, and
        /// the grid's last row is reserved for totals. Any exception, including one caused by a bad
        /// value in a single row, is swallowed and ends the rest of the colouring, the totals and
        /// the cursor placement for that call.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {

                // The loop covers only dt rows, so the extra last grid row is handled after it.
                for (int i = 0; i < dt.Rows.Count; i++)
                {



                    if (Convert.ToDouble(dt.Rows[i]["OnAccAmt"].ToString()) > 0)
                    {
                        // The grid column test decides whether this rule applies, but the value
                        // itself is read from dt.
                        if (dataGridView1.Columns.Contains("IM_RMClear") && dt.Rows[i]["IM_RMClear"].ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.White;
                        }
                        else
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                        }
                    }
                    else
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    }

                    // This is applied after the pink or white choice, so a delivery-paid row is
                    // LightBlue whatever its on-account amount.
                    if (dataGridView1["IM_DeliveryPaidFlag", i].Value != null)
                        if (dataGridView1["IM_DeliveryPaidFlag", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                        }
                }


                // Sum over an empty table or an all-null column returns DBNull, whose ToString is
                // empty, so the totals cell keeps its old value. Compute runs once for the test
                // and again for the value, and each total goes into the last grid row.
                if (dt.Compute("Sum(IM_GTotalAmt01)", "") != null && dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != "")
                {
                    dataGridView1["IM_GTotalAmt01", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTotalAmt01)", "");
                }

                if (dt.Compute("Sum(IM_GDiscAmt)", "") != null && dt.Compute("Sum(IM_GDiscAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_GDiscAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GDiscAmt)", "");
                }

                if (dt.Compute("Sum(IM_GTaxable)", "") != null && dt.Compute("Sum(IM_GTaxable)", "").ToString() != "")
                {
                    dataGridView1["IM_GTaxable", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTaxable)", "");
                }

                if (dt.Compute("Sum(IM_GCGST)", "") != null && dt.Compute("Sum(IM_GCGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GCGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GCGST)", "");
                }

                if (dt.Compute("Sum(IM_GSGST)", "") != null && dt.Compute("Sum(IM_GSGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GSGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GSGST)", "");
                }

                if (dt.Compute("Sum(IM_GIGST)", "") != null && dt.Compute("Sum(IM_GIGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GIGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GIGST)", "");
                }

                if (dt.Compute("Sum(IM_GST)", "") != null && dt.Compute("Sum(IM_GST)", "").ToString() != "")
                {
                    dataGridView1["IM_GST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GST)", "");
                }

                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                // Pieces and metres are summed only when the grid shows those columns. The dt sum
                // is computed only when dt carries the column.
                if (dt.Columns.Contains("IM_PCS") && dt.Compute("Sum(IM_PCS)", "") != null && dt.Compute("Sum(IM_PCS)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("IM_PCS"))
                    {
                        dataGridView1["IM_PCS", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_PCS)", "");
                    }
                }
                if (dt.Columns.Contains("IM_MTRS") && dt.Compute("Sum(IM_MTRS)", "") != null && dt.Compute("Sum(IM_MTRS)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("IM_MTRS"))
                    {
                        dataGridView1["IM_MTRS", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_MTRS)", "");
                    }
                }
                // The totals row lies outside the dt loop, so its colours come only from these two
                // Program settings.
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // When an id is known, the row is found again by IM_Id, because
                // re-sorting dt can move it.
                if (intRow >= 0)
                {
                    // With no id, the cursor returns to the stored row index once, and intRow is
                    // reset to -1 so later calls leave the cursor alone.
                    if (GvId > 0)
                    {
                        // If no row matches the id, dr[0] throws and the catch leaves the cursor
                        // where it was.
                        DataRow[] dr = dt.Select("IM_Id = " + GvId.ToString());
                        // intRow is updated to the row's position after sorting, and the cursor is
                        // put on its IM_Date cell.
                        intRow = dt.Rows.IndexOf(dr[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }

            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Re-reads record GvId from the database through the filter's EditId and swaps it into dt,
        /// so GvId must be set before the call. ImportRow appends at the end, so the sort
        /// afterwards restores date and invoice-number order. If the read returns no rows, dt is
        /// only re-sorted and rebound. Exceptions are not caught here and reach the caller.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dt1 = new DataTable();
            ObjInvoiceFilter.EditId = GvId;
            Program.ObjInvoiceDL.ReadAll_SalesReturnList_Datatable(ref dt1, ObjInvoiceFilter);

            if (dt1.Rows.Count > 0)
            {
                // The old row is found by IM_Id; if it is not in dt, dr[0] throws.
                DataRow[] dr = dt.Select("IM_Id='" + GvId + "'");
                int intRow = dt.Rows.IndexOf(dr[0]);
                dt.Rows.RemoveAt(intRow);
                dt.ImportRow(dt1.Rows[0]);
            }
            DataView dv = new DataView(dt); //IM_date,IM_InvoiceNo
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            // ToTable builds a new DataTable in sorted order, so dt is replaced rather than
            // reordered, and the grid has to be rebound to the new table.
            dt = dv.ToTable();

            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }
        /// <summary>
        /// Deletes record GvId in the database first and only then removes it from dt. A failing
        /// database call therefore leaves the grid unchanged and shows the error instead.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                // The id is logged before the delete call, so a failed delete still leaves it in
                // the log.
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjInvoiceDL.DeleteInvoice_SalesReturn(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // If the id is not in dt, dr[0] throws and the catch shows an error, although the
                // database row is already gone by then.
                DataRow[] dr = dt.Select("IM_Id='" + GvId + "'");
                int intRow = dt.Rows.IndexOf(dr[0]);
                dt.Rows.RemoveAt(intRow);
                DataView dv = new DataView(dt);  //IM_date,IM_InvoiceNo
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // GvId is zeroed before Set_Color_CalculateTotal, so the cursor is placed by
                // intRow instead of by looking up the deleted id.
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Works out which record to delete, runs the checks that can refuse it, and asks for
        /// confirmation before calling DELETE_Function. Program.oGlobal.CurrentRowFlag picks the
        /// selection mode: "T" uses the check-box column, and any other value uses the current row.
        /// GvId is cleared at the end whichever answer is given.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // Zero checked rows or several checked rows are refused, and every check mark
                    // is cleared, including the one on the totals row.
                    if (intSelRecs == 0 || intSelRecs > 1)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, this.dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (this.dataGridView1.CurrentRow != null)
                    {
                        // The last grid row is the totals row and holds no record, so a delete
                        // there does nothing.
                        if (dataGridView1.Rows.Count - 1 != this.dataGridView1.CurrentRow.Index)
                        {
                            intRow = this.dataGridView1.CurrentRow.Index;
                            GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }

                }

                // A LightYellow back colour on column 1 of the row marks a record that may not be
                // deleted. The colours are compared by their string forms.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }


                // Two data-layer checks can block the delete. A true result from either one shows
                // the same warning, logs it and stops. The second check passes "SR" along with the
                // id.
                Boolean IsInvoiceFrozen = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (IsInvoiceFrozen == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Record here... " + System.Environment.NewLine;
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }


                IsInvoiceFrozen = Program.ObjInvoiceDL.IsValidate_DeletePayment(GvId, "SR");
                if (IsInvoiceFrozen == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Record here... " + System.Environment.NewLine;
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }


                string strInvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                // A YesNo box can only return Yes or No, so these two cases cover every outcome.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + strInvoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // Reached after both answers, so a later action never reuses this id.
                GvId = 0;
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
        /// Prints or previews the checked invoices with a report chosen by PrintFlag. The checked
        /// ids are gathered first, then the report data is cleared. Each invoice is then read and
        /// written out by Print or Print_InvoiceList, and finally one report is shown or sent to
        /// the printer.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)//26-12-2015
        {
            try
            {
         
                int talRows = dataGridView1.Rows.Count; // 18-03-2015
                string InvTypeOption = "";
                string InvoiceType = "";
                List<Int64> lstSelectedRecords1 = new List<Int64>();
                DataGridViewRow SelectedRow1 = new DataGridViewRow();
                SelectedRow1 = dataGridView1.CurrentRow;
                // intRow is set from the current row; a null current row throws and the catch
                // reports it.
                intRow = SelectedRow1.Index;
                for (int i = 0; i < talRows; i++)  // 18-03-2015
                {
                    // A single checked row whose column 5 is "reference" or empty stops the whole
                    // print before anything is written. For example, checking three rows where the
                    // second is "reference" prints none of them.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1[5, i].Value != null)    // 15-05-2016  IM_InvType
                        {
                            if (dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            else
                            {
                                lstSelectedRecords1.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                            }
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                if (lstSelectedRecords1.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int Rows1;
                Rows1 = lstSelectedRecords1.Count;

                int Qresult;
                //Print Begins
                Qresult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();

                char FlagCustAdrs = 'T';
                // When the company INI setting InvTypeOption is "T", a normal invoice print asks
                // for the copy type and report through frmInvoiceType. The choices come back
                // through Program.oGlobal.InvoiceType and ReportName, and if both are empty
                // nothing is printed.
                InvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (InvTypeOption.ToString() == "T")
                    {
                        frmInvoiceType ObjfrmInvoice = new frmInvoiceType();     //New Form
                        ObjfrmInvoice.ShowDialog();
                        ObjfrmInvoice.Dispose();
                        Originaldup = Program.oGlobal.InvoiceType;
                        InvoiceType = Program.oGlobal.ReportName;
                        if (Originaldup == ("") && (InvoiceType == "")) { return; }
                    }
                }
                else
                {
                    // Every print other than "Invoice" is marked as the original copy.
                    Originaldup = "Original";
                }
                for (int i = 0; i < Rows1; i++)
                {


                    long id = Convert.ToInt64(lstSelectedRecords1[i].ToString());

                    // Each id is read back in full from the database rather than taken from the
                    // grid.
                    ObjInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(id);

                    // The address flag is read from ChkWithAddress for each invoice, so its
                    // starting value 'T' is always replaced before use.
                    if (ChkWithAddress.Checked == true)
                    {
                        FlagCustAdrs = 'Y';
                    }
                    else
                    {
                        FlagCustAdrs = 'N';
                    }

                    if (PrintFlag == "InvoiceList")
                    {
                        Qresult = Program.ObjInvoiceDL.Print_InvoiceList(ObjInvoice, Originaldup, FlagCustAdrs, PrintFlag);
                    }
                    else
                    {
                        Qresult = Program.ObjInvoiceDL.Print(ObjInvoice, Originaldup, FlagCustAdrs, PrintFlag);
                    }
                }
                if (Rows1 == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
    
                if (Rows1 != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer myreport;
                    myreport = new ABM_6.Reports.Master.rptViewerCustomer();

                    // Challan and Packing Slip share ChallanNew.rpt; any other flag not listed
                    // here uses the report name from the invoice-type dialog.
                    if (PrintFlag == "Challan")
                    {
                        myreport.ReportName = "ChallanNew.rpt";
                        InvoiceType = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        myreport.ReportName = "Transport.rpt";
                        InvoiceType = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        myreport.ReportName = "InvoiceList.rpt";
                        InvoiceType = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        myreport.ReportName = "ChallanNew.rpt";
                        InvoiceType = "ChallanNew.rpt";
                    }
                    else
                    {
                        myreport.ReportName = InvoiceType.ToString();
                    }
                    myreport.ReportPath = Program.oGlobal.RptPath;
                    // Three parameters are declared, but only MyArr[0], the machine id, is filled,
                    // and the rest of the array stays null.
                    myreport.ParameterFieldCount = 3;
                    string[] MyArr = new string[10];
                    MyArr[0] = Program.oGlobal.MacId.ToString();
                    // Without preview, the report goes straight to the printer through the static
                    // helper. With preview, the machine id goes into the viewer's item list and
                    // the viewer is shown.
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(InvoiceType, Program.oGlobal.RptPath, 3, MyArr);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        myreport.item[0] = Program.oGlobal.MacId.ToString();
                        myreport.Show();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns the IM_Id values of the checked, visible rows joined by commas, and sets
        /// intSelRecs to how many there are. For example, checked rows with ids 12 and 40 give
        /// "12,40" and 2. With no selection it returns an empty string and 0, and on any error it
        /// shows the message and returns null.
        /// </summary>
        public String Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int talRows = dataGridView1.Rows.Count; // 18-03-2015
                string strSelRecIds = "";
                intSelRecs = 0;
                for (int i = 0; i < talRows; i++)  // 18-03-2015
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long intSelId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            intSelId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strSelRecIds += intSelId.ToString() + ",";
                            intSelRecs++;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Drops the trailing comma the loop leaves after the last id.
                    strSelRecIds = strSelRecIds.Substring(0, strSelRecIds.Length - 1);
                }
                else
                {
                    strSelRecIds = "";
                }
                return (strSelRecIds);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Works like Get_Selected_Invoices, but also sets Result to true when any selected row has
        /// a Flag other than "C" or a YellowGreen AgentName cell. Result is never set to false
        /// here, so its false starting value has to come from the caller. A null Flag cell throws,
        /// and the method then returns null.
        /// </summary>
        public String Get_Selected_PaidInvoices(ref int intSelRecs, ref Boolean Result)
        {
            try
            {
                int talRows = dataGridView1.Rows.Count; // 18-03-2015
                string strSelRecIds = "";
                intSelRecs = 0;

                for (int i = 0; i < talRows; i++)  // 18-03-2015
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long intSelId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1["AgentName", i].Style.BackColor == Color.YellowGreen) { Result = true; }
                            intSelId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strSelRecIds += intSelId.ToString() + ",";
                            intSelRecs++;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    strSelRecIds = strSelRecIds.Substring(0, strSelRecIds.Length - 1);
                }
                else
                {
                    strSelRecIds = "";
                }
                return (strSelRecIds);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// After the transport print, the select-all box and every row's check value are cleared,
        /// so the next action starts with no selection even if the print was refused.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");     //26-12-2015
                int talRows = dataGridView1.Rows.Count; // 18-03-2015
                chkSelectAll.Checked = false;
                for (int i = 0; i < talRows; i++)  // 18-03-2015
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the user combo with a leading "User" entry of id 0, followed by each user from
        /// Program.lstUser, and shows the leading entry.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// A change of filter type clears the list's selected id and text, so an entry picked under
        /// one type is not applied under another.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// Places the lookup list relative to gbWork and sets its account group from the filter
        /// text. For any text other than Customer, Agent or Haste, GrpNo keeps its previous value.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                if (cmbFilter.Text.ToString() == "Customer")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Agent")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpAgent.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Haste")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpHaste.ToString();
                }
            }
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Picking an entry in the lookup list reloads the grid straight away, the same as the
        /// filter button.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// While chkshowLastyer is checked, every period change is forced back to MONTHWISE.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                if (chkshowLastyer.Checked)
                {
                    amPeriod.Period = "MONTHWISE";
                }
            }
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstFilter_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// After the packing-slip print, the selection is cleared as it is for the other print
        /// buttons.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");//26-12-2015
                int talRows = dataGridView1.Rows.Count; // 18-03-2015
                chkSelectAll.Checked = false;
                for (int i = 0; i < talRows; i++)  // 18-03-2015
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnChalln_Click(object sender, EventArgs e)
        {

            try
            {
                Read_InvoiceData_ToPrintNew("Challan");//26-12-2015
                int talRows = dataGridView1.Rows.Count; // 18-03-2015
                chkSelectAll.Checked = false;
                for (int i = 0; i < talRows; i++)  // 18-03-2015
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Both loops stop at RowCount - 1, so the totals row's check cell is never set. For
        /// example, with 6 grid rows only rows 0 to 4 change.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {

            try
            {
                int RowCount;

                if (chkSelectAll.Checked == true)
                {
                    RowCount = dataGridView1.Rows.Count;

                    for (int i = 0; i < RowCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    RowCount = dataGridView1.Rows.Count;

                    for (int i = 0; i < RowCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the LR-number editor for the current row and then refreshes only that row. On the
        /// totals row nothing is opened.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow SelectedRow = new DataGridViewRow();
                SelectedRow = dataGridView1.CurrentRow;
                intRow = SelectedRow.Index;
                if (intRow != (dataGridView1.Rows.Count - 1))
                {
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }

                frmUpdateLRNo objOpeBal = new frmUpdateLRNo();
                objOpeBal.SaveFlag = "Edit";
                objOpeBal.Flag = "N";
                // GvId has to stay set until Update_FillGV has re-read the row, so it is cleared
                // only afterwards.
                objOpeBal.ItemId = Convert.ToInt64(GvId.ToString());
                objOpeBal.ShowDialog();
                objOpeBal.Dispose();

                Update_FillGV();
                GvId = 0;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter moves focus to the next control instead of being handled by the list.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the transport keyword picker only for the letter keys A to Z (key values 65 to 90)
        /// or Enter, and ignores other keys. A letter key becomes the picker's starting text, so
        /// pressing T starts it with "T". The items come from keyword group 12. If SelItem comes
        /// back null, reading MyItem.Text throws and the error message is shown.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (!(e.KeyValue >= 65 && e.KeyValue <= 90) && e.KeyCode != Keys.Return) return;
                string X = txtTransport.Text.ToString();
                AmisysItem MyItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstKeywords = new List<ABM6_Item.Keyword>();
                lstKeywords = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> MyItems = new List<AmisysItem>();
                for (int i = 0; i < lstKeywords.Count; i++)
                {
                    MyItems.Add(new AmisysItem(lstKeywords[i].KeyValue__Z_KeyValue, lstKeywords[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = MyItems;
                frm.X_Axis = gbWork.Location.X + 225;
                frm.Y_Axis = gbWork.Location.Y - 5;
                frm.W_Width = 300;
                frm.H_Height = 350;


                // Tells the picker whether it was opened with Enter rather than with a letter.
                if (e.KeyCode == Keys.Return) frm.EnterKeyPressed = true; else frm.EnterKeyPressed = false;

                frm.ShowDialog();
                MyItem = frm.SelItem;
                frm.Dispose();

                txtTransport.Text = MyItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Enter on the form reloads the grid through Fill_InviceGridView.
        /// </summary>
        private void frmGRInvoiceRESList_KeyPress(object sender, KeyPressEventArgs e)
        {
            
            try
            {
                if (e.KeyChar == 13)
                {
                    Fill_InviceGridView();
                    return;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Applies the same clean-up as the transport button, after the invoice list has been
        /// printed through Print_InvoiceList.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");     //26-12-2015
                int talRows = dataGridView1.Rows.Count; // 18-03-2015
                chkSelectAll.Checked = false;
                for (int i = 0; i < talRows; i++)  // 18-03-2015
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

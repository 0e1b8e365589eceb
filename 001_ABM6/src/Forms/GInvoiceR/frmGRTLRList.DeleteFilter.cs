/*
 * Shows sales-return invoices in a grid bound to the form's DataTable dt, whose last grid row is
 * treated as a totals row, and lets the user delete an invoice, refresh one invoice after editing
 * its LR number, and print the checked invoices. The selected invoice travels through the shared
 * fields GvId (the IM_Id) and intRow (its grid index). A handler sets GvId first and then calls
 * DELETE_Function or Update_FillGV. Each of these edits dt, re-sorts it by date and invoice number
 * into a new table, rebinds the grid and calls Set_Color_CalculateTotal, which recolors rows,
 * rewrites the totals row and puts the cursor back on a row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using AmisysPeriodL;
using ABM6_Item;
using ABM6_Invoice.Defination;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRTLRList : Form
    {
        #region Function 
      
        /// <summary>
        /// Colors each data row pink when its OnAccAmt is above zero and white otherwise, writes
        /// column sums into the last grid row, styles that row, and then restores the current cell.
        /// Grid row i is assumed to show dt row i, so it must run only after dt has been bound as
        /// the DataSource.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (Convert.ToDouble(dt.Rows[i]["OnAccAmt"].ToString()) > 0)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    }
                    else
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    }
                }
                // Compute returns DBNull when dt has no rows or the column holds only nulls.
                // DBNull.ToString() is "", so in that case the totals cell keeps its old value.
                // Each of the sum blocks below follows the same pattern for its own column.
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
                 dataGridView1.Focus();
                 // This styling is applied after the pink/white loop, so the totals row keeps the
                 // program-wide last-row colors.
                 dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                 dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                 // A negative intRow means no row needs reselecting. After an edit GvId still
                 // holds the invoice id, so the row is found again by id, because sorting may have
                 // moved it. After a delete GvId is already 0, so the cursor goes to the old
                 // index. For example, deleting the row at index 3 leaves the cursor on the
                 // invoice that moved up into index 3.
                 if (intRow >= 0)
                 {
                     if (GvId > 0)
                     {
                         // If no dt row has this IM_Id, drs is empty, drs[0] throws, and the catch
                         // only logs the error without showing a message.
                         DataRow[] drs = dt.Select("IM_Id = " + GvId.ToString());
                         // intRow is set to the invoice's position in the sorted table, so grid
                         // and table indexes agree for the CurrentCell assignment.
                         intRow = dt.Rows.IndexOf(drs[0]);
                         dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                     }
                     else
                     {
                         dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                         // Resetting intRow to -1 stops a later call from jumping back to this
                         // index.
                         intRow = -1;
                     }
                 }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refreshes the single invoice GvId after it was edited elsewhere. It loads only that
        /// invoice through the filter's EditId and swaps it into dt in place of the old row. It has
        /// no catch of its own, so a failure here goes to the calling handler's catch.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dtS = new DataTable();

            // Setting EditId on the shared filter object narrows the list query to the one
            // invoice. The filter keeps this EditId after the call.
            ObjInvoiceFilter.EditId = GvId;
            Program.ObjInvoiceDL.ReadAll_SalesReturnList_Datatable(ref dtS, ObjInvoiceFilter);
            // When the query returns nothing, dt is left as is but is still re-sorted and rebound
            // below.
            if (dtS.Rows.Count > 0)
            {                
                // The id is quoted here, while Set_Color_CalculateTotal compares IM_Id unquoted.
                // The DataTable expression engine converts the string for the comparison. If no
                // row matches, drs[0] throws.
                DataRow[] drs = dt.Select("IM_Id='" + GvId + "'");
                int index = dt.Rows.IndexOf(drs[0]);

                dt.Rows.RemoveAt(index);
                // ImportRow appends the fresh row at the end of dt. The sort that follows puts it
                // back in date and invoice-number order.
                dt.ImportRow(dtS.Rows[0]);
            }
            DataView dv = new DataView(dt);
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            // ToTable creates a new DataTable, so dt is replaced and the grid has to be rebound to
            // the new instance.
            dt = dv.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
            return;
        }
       
        /// <summary>
        /// Deletes invoice GvId in the database first, confirms and logs it, and then removes the
        /// same row from dt instead of reloading the whole list. Callers must set GvId beforehand,
        /// and the method clears it.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // The database delete runs before the local row is looked up. If the Select below
                // finds nothing, the record is already gone from the database when the catch shows
                // its error.
                Program.ObjInvoiceDL.DeleteInvoice_SalesReturn(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                DataRow[] drs = dt.Select("IM_Id='" + GvId + "'");
                int index = dt.Rows.IndexOf(drs[0]);

                dt.Rows.RemoveAt(index);
                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // GvId is cleared before the totals are recalculated, so Set_Color_CalculateTotal
                // reselects by the remembered intRow instead of looking up an id that no longer
                // exists.
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Form Controls Functions 
        #region Delete Function
        /// <summary>
        /// Works out which single invoice to delete, from the checked rows or from the current row
        /// depending on CurrentRowFlag. It then refuses locked or GST-managed invoices and asks for
        /// confirmation before calling DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name  + " ~  " +  System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                // In "T" mode a row is chosen by its check cell in column 0. Exactly one checked
                // row must be present, so both zero and two or more checked rows are rejected.
                if (Program.oGlobal.CurrentRowFlag == "T") //to select record
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Every check cell is cleared, so the user starts a fresh selection.
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                            dataGridView1[0, i].Value = 0;
                        dataGridView1.Focus();
                        // CurrentRow is dereferenced here, so an empty grid with no current row
                        // throws and ends up in the catch.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else //to highlight the full row selection
                {
                     if (dataGridView1.CurrentRow != null)
                    {
                        // The last grid row holds the totals and has no invoice, so the method
                        // returns without deleting anything when that row is current.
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
                    else
                    {
                        return;
                    }
                }
                // The colors are compared as strings, and Color.ToString gives "Color
                // [LightYellow]" only for the named color. A cell painted with the same ARGB
                // values by number would give a different string and would not block deletion.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                // A true result means the invoice must be handled from the main invoice list, so
                // deletion is refused here.
                bool strValue = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (strValue == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + System.Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string strInvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                // The dialog offers only Yes and No, so the switch covers every answer.
                DialogResult dr = MessageBox.Show("Are You sure want to delete This Invoice No : " + strInvoiceNo + " Record",
                    "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);               
                switch (dr)
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }            
                // GvId is cleared on both answers, so a later action cannot reuse this id.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
         
        #region Read_InvoiceData_ToPrint()
        /// <summary>
        /// Collects the IM_Id of every checked grid row, then reads and prints each invoice through
        /// the invoice data layer, and finally shows or directly prints the report chosen by
        /// PrintFlag. Any checked row whose column 5 is null or "reference" stops the whole print
        /// before anything is sent.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int intRCnt = dataGridView1.Rows.Count;
                string strPrintName = "";
                string strReportName = "";
                List<long> lstId = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                // If the grid has no current row, dr is null, reading Index throws, and the catch
                // reports the error.
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
          
                for (int i = 0; i < intRCnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // One blocked row ends the method even when other checked rows are valid,
                        // so it is all or nothing.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            lstId.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                if (lstId.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int loopcount = lstId.Count;

                // This runs once, before any invoice is read or printed.
                int RecNum23 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                // This 'T' is always replaced by 'Y' or 'N' inside the loop before it is used.
                char UseShippingAdds = 'T';

                // The company INI setting decides whether plain invoice printing first asks for
                // the copy type and report.
                string strInvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
 
                // Only the "Invoice" flag with InvTypeOption "T" opens the type dialog. For
                // "Invoice" with any other option, Originaldup keeps its previous value and
                // strReportName stays "".
                if (PrintFlag == "Invoice")
                {
                    if (strInvTypeOption == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceType frminvType = new ABM_6.Forms.Invoice.frmInvoiceType();
                        frminvType.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        strReportName = Program.oGlobal.ReportName;
                        // When the dialog leaves both the type and the report name empty, the
                        // method quits before reading any invoice.
                        if (Originaldup == "" && strReportName == "")
                            return;
                    }
                }
                else
                {
                    // Every flag other than "Invoice" prints as "Original".
                    Originaldup = "Original";
                }
                for (int i = 0; i < loopcount; i++)
                {
                    long Id = Convert.ToInt64(lstId[i].ToString());
                    objInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(Id);

                    // The address choice is read on every pass, so all invoices in one run use the
                    // checkbox state as it is when printing starts.
                    if (ChkWithAddress.Checked)
                    {
                        UseShippingAdds = 'Y';
                    }
                    else
                    {
                        UseShippingAdds = 'N';
                    }
                    // "InvoiceList" rows go through Print_InvoiceList, and all other flags go
                    // through Print. Both calls get the same invoice, copy type, address flag and
                    // print flag.
                    if (PrintFlag == "InvoiceList")
                    {
                        RecNum23 = Program.ObjInvoiceDL.Print_InvoiceList(objInvoice, Originaldup, UseShippingAdds, PrintFlag);
                    }
                    else
                    {
                        RecNum23 = Program.ObjInvoiceDL.Print(objInvoice, Originaldup, UseShippingAdds, PrintFlag);
                    }
                }
                if (loopcount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (loopcount != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer ReportViewer1 = new ABM_6.Reports.Master.rptViewerCustomer();
                    // "Challan" and "Packing Slip" both use ChallanNew.rpt. Any unlisted flag,
                    // such as "Invoice", uses the report name picked in the type dialog.
                    if (PrintFlag == "Challan")
                    {
                        ReportViewer1.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        ReportViewer1.ReportName = "Transport.rpt";
                        strReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        ReportViewer1.ReportName = "InvoiceList.rpt";
                        strReportName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        ReportViewer1.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        ReportViewer1.ReportName = strReportName.ToString();
                    }
                    ReportViewer1.ReportPath = Program.oGlobal.RptPath;
                    ReportViewer1.ParameterFieldCount = 3;

                    // Ten slots are allocated, but only slot 0 is filled, with the MacId.
                    string[] strMyItem = new string[10];
                    strMyItem[0] = Program.oGlobal.MacId.ToString();
                    
                    // Without preview, the report is sent straight to the printer by the static
                    // helper using strReportName. With preview, the viewer form is configured and
                    // shown.
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, strMyItem);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        ReportViewer1.item[0] = Program.oGlobal.MacId.ToString();
                        ReportViewer1.Show();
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
        #endregion

        /// <summary>
        /// Builds a comma-separated list of the IM_Id values of rows that are both checked in
        /// column 0 and visible, and counts them in intSelRecs. For example, visible checked rows
        /// with ids 12 and 15 give "12,15" and a count of 2.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int intRCnt = dataGridView1.Rows.Count;
                string strOrderIds = "";
                intSelRecs = 0;
                for (int i = 0; i < intRCnt; i++)
                {
                    if(Convert.ToBoolean(dataGridView1[0,i].Value) == true)
                    {
                        long lngOrderId = 0;
                        // Hidden rows are skipped even when checked, so filtered-out rows never
                        // join a selection.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            lngOrderId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strOrderIds += lngOrderId.ToString() + ",";
                            intSelRecs += 1;
                        }
                    }
                }
                // The trailing comma left by the loop is cut off. With no selection the result is
                // "", while any exception returns null.
                if (intSelRecs > 0)
                {
                    strOrderIds = strOrderIds.Substring(0, strOrderIds.Length - 1);
                }
                else
                {
                    strOrderIds = "";
                }
                return strOrderIds;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;                
            }
        }


        /// <summary>
        /// Works like Get_Selected_Invoices and also sets Result to true when a selected row has a
        /// Flag other than "C" or an AgentName cell colored YellowGreen.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int intRCnt = dataGridView1.Rows.Count;
                string strOrderIds = "";
                intSelRecs = 0;
                for (int i = 0; i < intRCnt; i++) 
                {
                    if(Convert.ToBoolean(dataGridView1[0,i].Value) == true)
                    {
                        long lngOrderId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Result is only ever set to true here and never reset to false, so
                            // the caller must pass it in as false.
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1["AgentName", i].Style.BackColor == Color.YellowGreen)
                            {
                                Result = true;
                            }
                            lngOrderId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strOrderIds += lngOrderId.ToString() + ",";
                            intSelRecs += 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    strOrderIds = strOrderIds.Substring(0, strOrderIds.Length - 1);
                }
                else
                {
                    strOrderIds = "";
                }
                return strOrderIds;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #region frmList Control Functions
        #region dataGridView1_CellClick()
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region btnTransport_Click()
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int intRCnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRCnt; i++)
                    dataGridView1[0, i].Value = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Fill_ComboUser()
        public void Fill_ComboUser()
        {
            try
            {
                // The list always starts with a "User" entry whose id is 0, followed by one entry
                // per user in Program.lstUser. With no users, only that first entry remains.
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                // Setting Text to the first item leaves the "User" entry showing.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region cmbFilter_SelectedIndexChanged()
        /// <summary>
        /// Switching the filter category clears the current pick, so an id chosen for one category
        /// is not applied to another.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

    private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {
        }

        #region alstFilter_ShowList()
        /// <summary>
        /// Places the lookup popup relative to gbWork and picks the account group to list from the
        /// filter category. Any category other than Customer, Agent or Haste leaves GrpNo as it
        /// was.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region alstFilter_SelIndexChanged()
        /// <summary>
        /// A new pick in the lookup reloads the grid with the changed filter.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region amPeriod_PeriodChanged()
        /// <summary>
        /// While chkshowLastyer is checked, every period change is forced back to "MONTHWISE".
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region alstFilter_Load()
        private void alstFilter_Load(object sender, EventArgs e)
        {
        }
        #endregion
        #region btnPackingSlip_Click()
        /// <summary>
        /// Prints packing slips for the checked rows, then clears select-all and every check cell,
        /// the last row included, so the next print starts with nothing selected.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int intRCnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRCnt; i++)
                    dataGridView1[0, i].Value = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region btnChalln_Click()
        /// <summary>
        /// Prints challans the same way and then clears all selection marks.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int intRCnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRCnt; i++)
                    dataGridView1[0, i].Value = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtInvoiceNo_TextChanged()
        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {
        }
        #endregion
        #region txtInvoiceNo_Leave()
        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region amPeriod_Load()
        private void amPeriod_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region chkSelectAll_Click()
        /// <summary>
        /// Both branches stop at intRCnt - 1, so the last grid row, which holds the totals, is
        /// never checked or unchecked.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int intRCnt = dataGridView1.Rows.Count;

                    for (int i = 0; i < intRCnt - 1; i++)
                        dataGridView1[0, i].Value = 1;
                }
                else if (chkSelectAll.Checked == false)
                {
                    int intRCnt = dataGridView1.Rows.Count;
                    for (int i = 0; i < intRCnt - 1; i++)
                        dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region btnUpdateLRNo_Click()
        /// <summary>
        /// Opens the LR-number editor for the invoice in the current row and then refreshes only
        /// that invoice in the grid.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                // If the grid has no current row, dr is null, dr.Index throws, and the catch
                // reports the error.
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                // When the current row is the totals row, it has no IM_Id, so nothing is done.
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }
                ABM_6.Forms.Invoice.frmUpdateLRNo frm = new Forms.Invoice.frmUpdateLRNo();
                frm.SaveFlag = "Edit";
                // The editor is opened in "Edit" mode with Flag "N" and the invoice id. ShowDialog
                // blocks, so Update_FillGV runs only after the editor has closed.
                frm.Flag = "N";
                frm.ItemId = Convert.ToInt64(GvId.ToString());
                frm.ShowDialog();
                // Update_FillGV reads GvId, so GvId is cleared only after the refresh.
                Update_FillGV();
                GvId = 0;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter is turned into Tab, so pressing Enter moves focus on from the lookup
                // control.
                if (e.KeyChar == (char)Keys.Return)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region txtTransport_KeyDown()
        /// <summary>
        /// Any key pressed in the transport box opens a picker filled with keyword group 12, and
        /// the chosen item's text is written back into the box. Keys A to Z (key values 65 to 90)
        /// seed the picker's search text with that letter.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strValue = txtTransport.Text.ToString();
                AmisysItem SelItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90)) // For Alphabates
                {
                    frm.InputText = e.KeyCode.ToString();
                }
               
                List<Keyword> lstItems = new List<Keyword>();
                lstItems = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> lstAmisysIems = new List<AmisysItem>();
                for (int i = 0; i < lstItems.Count; i++)
                {
                    // Each picker item shows the keyword value and uses the keyword's group
                    // number, converted to long, as its id.
                    lstAmisysIems.Add(new AmisysItem(lstItems[i].KeyValue__Z_KeyValue, Convert.ToInt64( lstItems[i].GrpNo__Z_GrpNo)));
                }
                frm.Myitems = lstAmisysIems;
                frm.X_Axis = gbWork.Location.X + 225;
                frm.Y_Axis = gbWork.Location.Y - 5;
                frm.W_Width = 300;
                frm.H_Height = 350;
                // The picker is told whether Enter opened it, so it can act on that key
                // differently.
                if(e.KeyCode == Keys.Return)
                frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                SelItem = frm.SelItem;
                // If the picker returns no item, SelItem is null, reading Text throws, and the
                // catch shows the error instead of moving on with Tab.
                txtTransport.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #endregion
        #endregion
        #region frmGRTLRList_KeyPress()
        /// <summary>
        /// Enter pressed anywhere on the form reloads the grid with the current filters. Form-level
        /// key events arrive here only when the form's KeyPreview is on or the form itself has
        /// focus.
        /// </summary>
        private void frmGRTLRList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Return)
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region btnInvoiceList_Click()
        /// <summary>
        /// Prints the checked invoices as an invoice list, then clears select-all and every check
        /// cell.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
               
                Read_InvoiceData_ToPrint("InvoiceList");
                int intRCnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRCnt; i++)
                    dataGridView1[0, i].Value = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}

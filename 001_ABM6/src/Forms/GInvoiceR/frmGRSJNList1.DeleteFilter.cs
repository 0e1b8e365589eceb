/*
 * Lists sales-return invoices in a grid bound to the shared DataTable dt, and lets the user delete
 * one, update its LR number, or print the ticked ones. FillGV loads dt through the data layer.
 * Set_Color_CalculateTotal then shades each row, writes column sums into the grid's last row,
 * which serves as the totals row, and moves the current cell back using GvId or intRow. Delete and
 * LR-number edits patch dt in place, re-sort it by date and invoice number, rebind it and recolour
 * it. Print buttons gather the rows ticked in column 0, feed each invoice to the data layer and
 * show or send a report, then clear every tick. Each handler catches its own exceptions, shows
 * them and logs them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRSJNList1 : Form
    {
        #region Fuctions

        #region btnCancel
        /// <summary>
        /// Closes the form; any exception is shown and logged.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                // Error text joins the form name, the running method's name, the exception message
                // and its source, for example "Err ~ <form> ~  btnCancel_Click()  :   <message>
                // Source : <source>"; every handler below builds it the same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region frmSaleJsonList_Load

        /// <summary>
        /// Replaces dt with a new table filled for the given filter, so rows from any earlier load
        /// are dropped, then binds it and recolours and totals it.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new System.Data.DataTable();
                // dt is passed by ref, so the data layer can fill the table or assign a different
                // one to dt.
                Program.ObjInvoiceDL.ReadAll_SalesReturnList_Datatable(ref dt, ObjInvoiceFilter);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // Must follow the binding, because it indexes grid rows by the same positions as
                // dt rows.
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
        #region Set_Color_CalculateTotal

        /// <summary>
        /// Assumes grid row i shows dt row i, and treats the grid's last row as the totals row.
        /// After colouring and summing it restores the selection from intRow and GvId, which the
        /// calling handler has set beforehand.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // A pink row means the invoice has an on-account amount above zero; zero or a
                    // negative amount gives white. A null or non-numeric OnAccAmt throws and the
                    // catch below logs it and stops the whole method, so totals and reselection
                    // are skipped too.
                    if (Convert.ToDouble(dt.Rows[i]["OnAccAmt"].ToString()) > 0)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    }
                    else
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    }
                }
                // Compute with an empty filter sums the column over all rows; with no rows or only
                // nulls it returns DBNull, whose text is empty, so nothing is written. Example:
                // amounts 100.50 and 200 put 300.50 into the last grid row's IM_GTotalAmt01 cell.
                // Each of the eight columns below follows this pattern, calling Compute up to
                // three times.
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

                // Focus is given before the current cell is set.
                dataGridView1.Focus();
                // Set after the loop, so these colours replace any white or pink the loop gave the
                // same row. A grid with no rows makes this index -1 and throws into the catch.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // A non-negative intRow means a handler saved a row position. With GvId above zero
                // the row is found again by id, because sorting may have moved it. For example, id
                // 57 found at index 3 puts the current cell on IM_Date of row 3. Otherwise the
                // saved position is used once and then reset to -1.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        // The id is put into the filter as a bare number, so the match is numeric.
                        DataRow[] ArowItem = dt.Select("IM_Id = " + GvId.ToString());
                        // If the id is no longer in the table, ArowItem is empty, indexing it
                        // throws into the catch below, leaving no current cell set.
                        intRow = dt.Rows.IndexOf(ArowItem[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch only logs and shows no message, so a failure here goes unseen by the
                // user.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Update_FillGV
        /// <summary>
        /// Re-reads only the edited invoice by setting EditId on the shared filter, then swaps that
        /// row in dt. It has no catch of its own, so exceptions reach the caller.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dtEd = new System.Data.DataTable();
            ObjInvoiceFilter.EditId = GvId;
            Program.ObjInvoiceDL.ReadAll_SalesReturnList_Datatable(ref dtEd, ObjInvoiceFilter);

            // When the re-read returns nothing, dt keeps its old row but is still re-sorted and
            // rebound.
            if (dtEd.Rows.Count > 0)
            {
                System.Data.DataRow[] foundRows;
                // If GvId is not in dt, foundRows is empty and indexing it throws to the caller.
                foundRows = dt.Select("IM_Id='" + GvId + "'");
                int itemIndex = dt.Rows.IndexOf(foundRows[0]);
                dt.Rows.RemoveAt(itemIndex);
                // ImportRow appends a copy of the fresh row at the end; the sort below moves it
                // back into date order.
                dt.ImportRow(dtEd.Rows[0]);
            }

            // Orders by IM_date and then IM_InvoiceNo. ToTable builds a new table, so dt now
            // refers to a different object and the grid is rebound to it.
            System.Data.DataView dv = new DataView(dt);
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            dt = dv.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            // GvId and intRow still hold what the calling handler set, so the edited invoice
            // becomes the current row again.
            Set_Color_CalculateTotal();
        }
        #endregion

        #region DELETE_Function
        /// <summary>
        /// Deletes the invoice in the data layer and reports success, then removes the row from dt
        /// locally instead of reloading. The success message depends only on the delete call not
        /// throwing.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                //Delete Function.
                Program.ObjInvoiceDL.DeleteInvoice_SalesReturn(GvId);



                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);


                //Delete Row From Datagridview Directly.
                DataRow[] foundRows;
                // If the id is not in dt, indexing throws into the catch after the record is
                // already deleted and the success message shown.
                foundRows = dt.Select("IM_Id='" + GvId + "'");
                int itemIndex = dt.Rows.IndexOf(foundRows[0]);
                dt.Rows.RemoveAt(itemIndex);
                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // Clearing GvId makes Set_Color_CalculateTotal fall back to the saved row position
                // instead of searching for the deleted id. For example, deleting the invoice at
                // index 4 leaves the current cell on index 4, which now holds the next invoice.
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

        #region btnDelete
        /// <summary>
        /// Picks one invoice, then checks it may be deleted, asks for confirmation and deletes it.
        /// The invoice comes from the ticked rows when the global CurrentRowFlag is "T", and from
        /// the current row otherwise. GvId is cleared at the end whether or not the delete went
        /// ahead.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start."); //Write Log
                int intSelRecs = 0;
                // In this mode exactly one ticked row is required. Zero or several ticks clear
                // every checkbox in column 0, including the last row's, and stop.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int j = 0; j < dataGridView1.Rows.Count; j++)
                        {
                            dataGridView1[0, j].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // With no current row the button does nothing.
                    if (dataGridView1.CurrentRow == null)
                        return;
                    // The last grid row is the totals row, so it cannot be deleted and the click
                    // is ignored.
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                        return;

                    intRow = dataGridView1.CurrentRow.Index;
                    // long.Parse throws into the catch when the IM_Id cell is empty or not a
                    // number.
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }

                // Compares colour text such as "Color [LightYellow]". Only a cell given the named
                // colour on its own Style matches; the row-level white or pink from
                // Set_Color_CalculateTotal is not looked at.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                Boolean Result = false;
                // A true result refuses the delete and points the user to the invoice list screen
                // instead.
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (Result)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";

                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string invoiceNO = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                // Only Yes deletes; No just logs the choice.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + invoiceNO + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record."); //Write Log
                        break;
                }

                // Cleared so that a later refresh does not reselect by this id.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End."); //Write Log
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Read in InvoiceData to Print
        /// <summary>
        /// Collects the IM_Id of every ticked row and gives up on the whole print if any ticked
        /// row's column 5 is null or "reference". It then feeds each invoice to the data layer's
        /// print routine for the flag. Finally it picks a report file from the flag and either
        /// prints it directly or opens a preview, passing MacId as the first parameter.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int TotRow = dataGridView1.Rows.Count;
                string InvoiceTypeOption = "";
                string FileName = "";
                List<Int64> RowNum = new List<Int64>();
                DataGridViewRow dr = new DataGridViewRow();
                // With no current row, dr.Index throws into the catch, so printing needs a current
                // row.
                dr = dataGridView1.CurrentRow;

                intRow = dr.Index;
                for (int i = 0; i < TotRow; i++)
                {
                    // Convert.ToBoolean reads the 1 and 0 written by the select-all and clearing
                    // loops as true and false; a null cell counts as unticked.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // One failing ticked row stops the print before anything is sent.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            RowNum.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
                if (RowNum.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                long ID = 0;
                int totcount = RowNum.Count;
                int I = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice rs = new ABM6_Invoice.Defination.Invoice();
                // The 'T' start value is overwritten for each invoice with 'Y' or 'N' from
                // ChkWithAddress.
                char ISPrintWithAddress = 'T';
                // Reads InvTypeOption from section DBSalesRGInvoiceList of the company INI, with
                // "" as the default. Only "T" brings up the type dialog.
                InvoiceTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (InvoiceTypeOption.ToString() == "T")
                    {
                        // The dialog leaves its choice in Program.oGlobal.InvoiceType and
                        // ReportName. When both are empty the method returns before printing. If
                        // the flag is "Invoice" but the option is not "T", Originaldup keeps its
                        // earlier value and FileName stays empty.
                        var frm = new ABM_6.Forms.Invoice.frmInvoiceType();

                        frm.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        FileName = Program.oGlobal.ReportName;
                        if (Originaldup == "" && FileName == "")
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // Every flag other than "Invoice" prints as "Original".
                    Originaldup = "Original";
                }
                // Invoices are read and sent in the order they were ticked; "InvoiceList" goes to
                // Print_InvoiceList and every other flag goes to Print.
                for (int j = 0; j < totcount; j++)
                {
                    ID = Convert.ToInt64(RowNum[j].ToString());
                    rs = Program.ObjInvoiceDL.Read_InvoiceNew(ID);
                    if (ChkWithAddress.Checked)
                    {
                        ISPrintWithAddress = 'Y';
                    }
                    else
                    {
                        ISPrintWithAddress = 'N';
                    }
                    if (PrintFlag == "InvoiceList")
                    {
                        I = Program.ObjInvoiceDL.Print_InvoiceList(rs, Originaldup, ISPrintWithAddress, PrintFlag);
                    }
                    else
                    {
                        I = Program.ObjInvoiceDL.Print(rs, Originaldup, ISPrintWithAddress, PrintFlag);
                    }
                }
                if (totcount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (totcount != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer frm = new ABM_6.Reports.Master.rptViewerCustomer();

                    // Challan and Packing Slip both use ChallanNew.rpt. Transport and InvoiceList
                    // have their own files, and any other flag keeps the FileName chosen in the
                    // type dialog.
                    if (PrintFlag == "Challan")
                    {
                        frm.ReportName = "ChallanNew.rpt";
                        FileName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frm.ReportName = "Transport.rpt";
                        FileName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        frm.ReportName = "InvoiceList.rpt";
                        FileName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag=="Packing Slip")
                    {
                        frm.ReportName = "ChallanNew.rpt";
                        FileName = "ChallanNew.rpt";
                    }
                    else
                    {
                        frm.ReportName = FileName.ToString();
                    }
                    frm.ReportPath = Program.oGlobal.RptPath;
                    // Three parameters are declared, but only the first slot of items is filled,
                    // with MacId.
                    frm.ParameterFieldCount = 3;
                    string[] items = new string[10];
                    items[0] = Program.oGlobal.MacId.ToString();
                    // With preview off, the static method sends the report straight to the
                    // printer; the viewer form is built but only shown when preview is on.
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(FileName, Program.oGlobal.RptPath, 3, items);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        frm.item[0] = Program.oGlobal.MacId.ToString();
                        frm.Show();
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

        #region Read in Selected Invoice.
        /// <summary>
        /// Builds a comma-separated list of the IM_Id values of rows that are both ticked and
        /// visible, and returns their count through the ref argument. For example, ticked ids 5 and
        /// 9 give "5,9" with a count of 2. It returns "" when none are ticked and null on error.
        /// </summary>
        public string Get_Selected_Invoices(ref Int32 intSelRecs)
        {
            try
            {
                int TotRow = dataGridView1.Rows.Count;
                string strIds = "";
                intSelRecs = 0;
                for (int i = 0; i < TotRow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value)==true)
                    {
                        long lngSelId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            lngSelId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + lngSelId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Drops the trailing comma that the loop leaves after the last id.
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                }
                return strIds;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        #region Get_Selected_PaidInvoices
        /// <summary>
        /// Works like Get_Selected_Invoices, but also sets Result to true when any selected row's
        /// Flag is not "C" or its AgentName cell is YellowGreen. It never sets Result to false, so
        /// the caller's starting value stands otherwise.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref Int32 intSelRecs, ref Boolean Result)
        {
            try
            {
                int TotRow = dataGridView1.Rows.Count;
                string strIds = "";
                intSelRecs = 0;
                for (int i = 0; i < TotRow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngSelId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // A null Flag cell makes ToString throw; the catch then returns null.
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1["AgentName", i].Style.BackColor==Color.YellowGreen)
                            {
                                Result = true;
                            }
                            lngSelId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + lngSelId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                }
                return strIds;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion

        #endregion

        #region dataGridView1_CellClick
        /// <summary>
        /// The try block is empty, so a cell click does nothing.
        /// </summary>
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

        #region btnTransport_Click

        /// <summary>
        /// Prints the Transport report for the ticked rows, then clears every tick.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {

                Read_InvoiceData_ToPrint("Transport");
                int TotRow = dataGridView1.Rows.Count;
                // Setting Checked in code raises CheckedChanged, not Click, so chkSelectAll_Click
                // does not run; the loop below clears each row's tick itself, the last row
                // included.
                chkSelectAll.Checked = false;
                for (int i = 0; i < TotRow; i++)
                {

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

        #region btnFilter_Click
        /// <summary>
        /// Reloads the grid through Fill_InviceGridView, as alstFilter_SelIndexChanged and
        /// frmGRSJNList1_KeyPress do.
        /// </summary>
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
        #endregion

        #region Fill_ComboUser
        /// <summary>
        /// Fills the user combo with a leading "User" item whose id is 0, followed by one item per
        /// entry in Program.lstUser, then shows that first item.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                //Fill Design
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region cmbFilter_SelectedIndexChanged

        /// <summary>
        /// Clears the filter list's selected id and text when the filter category changes, so an
        /// earlier choice from another category does not carry over.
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

        #region pnlFilter_Paint
        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }
        #endregion

        #region alstFilter_ShowList
        /// <summary>
        /// Places the filter popup relative to gbWork and picks its group number from the combo
        /// text. Any text other than Customer, Agent or Haste leaves GrpNo as it was.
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

        #region alstFilter_SelIndexChanged
        /// <summary>
        /// Every change of selection in the filter list reloads the grid.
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

        #region amPeriod_PeriodChanged
        /// <summary>
        /// While chkshowLastyer is ticked, every period change forces the period back to
        /// "MONTHWISE".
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region alstFilter_Load
        private void alstFilter_Load(object sender, EventArgs e) { }
        #endregion

        #region btnPackingSlip_Click
        /// <summary>
        /// Packing Slip goes through Read_InvoiceData_ToPrintNew, then every tick is cleared as in
        /// the Transport handler.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {

                Read_InvoiceData_ToPrintNew("Packing Slip");
                int TotRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < TotRow; i++)
                {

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

        #region btnChalln_Click
        /// <summary>
        /// Challan goes through Read_InvoiceData_ToPrintNew, then every tick is cleared.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {

                Read_InvoiceData_ToPrintNew("Challan");
                int TotRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < TotRow; i++)
                {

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

        #region txtInvoiceNo_TextChanged
        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region txtInvoiceNo_Leave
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
        private void amPeriod_Load(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Writes 1 or 0 into column 0 of every row except the last, so the totals row is never
        /// ticked. For example, with 6 grid rows, rows 0 to 4 change.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int TotRow = dataGridView1.Rows.Count;
                    for (int i = 0; i < TotRow - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int TotRow = dataGridView1.Rows.Count;
                    for (int i = 0; i < TotRow - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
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
        /// Opens the LR-number dialog for the current row's invoice, then re-reads just that
        /// invoice into the grid. A null current row throws into the catch.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {

                DataGridViewRow drSelected = dataGridView1.CurrentRow;
                intRow = drSelected.Index;
                // On the totals row there is no invoice to edit, so nothing is done.
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }
                // The dialog opens in "Edit" mode with Flag "N" and the invoice id. Update_FillGV
                // runs after it closes whether or not anything was saved, and with intRow and GvId
                // still set it reselects the same invoice.
                Form frmedit = new ABM_6.Forms.Invoice.frmUpdateLRNo()
                {
                    SaveFlag = "Edit",
                    Flag="N",
                    ItemId = Convert.ToInt64(GvId.ToString())
                };
                frmedit.ShowDialog(); 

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

        /// <summary>
        /// Enter in the filter list sends Tab, moving focus to the next control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    //Send Tab key to move the control to Next control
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

        /// <summary>
        /// Any key pressed in the transport box opens a pick list filled from keyword list 12. The
        /// chosen item's text goes into the box and focus moves on with Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string Key = txtTransport.Text.ToString();

                AmisysItem si;

                ABM_6.MDI.frmList fqList = new ABM_6.MDI.frmList();

                fqList.strKeyCode = "Transport";
                fqList.Text = "Transport";
                fqList.intKeyNo = 12;
                // For keys A to Z (key values 65 to 90) the key name seeds the list's search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    fqList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> myArray = new List<Keyword>();
                myArray = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int j = 0; j < myArray.Count; j++)
                {
                    myitems.Add(new AmisysItem(myArray[j].KeyValue__Z_KeyValue, myArray[j].GrpNo__Z_GrpNo));
                }
                fqList.Myitems = myitems;
                fqList.X_Axis = gbWork.Location.X + 225;
                fqList.Y_Axis = gbWork.Location.Y - 5;
                fqList.W_Width = 300;
                fqList.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    fqList.EnterKeyPressed = true;
                else
                    fqList.EnterKeyPressed = false;
                fqList.ShowDialog();
                si = fqList.SelItem;
                fqList.Dispose();
                // If SelItem is null, reading Text throws into the catch and the box keeps its
                // text.
                txtTransport.Text = si.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter received by this handler reloads the grid.
        /// </summary>
        private void frmGRSJNList1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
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

        /// <summary>
        /// Prints the invoice-list report for the ticked rows through Print_InvoiceList and
        /// InvoiceList.rpt, then clears every tick.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");

                int TotRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < TotRow; i++)
                {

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
    }
}

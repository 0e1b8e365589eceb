/*
 * Builds printed and previewed reports from the invoice rows the user has ticked in the first
 * column of dataGridView1. Most print paths collect the ids of the checked rows, clear and refill
 * a report table through Program.ObjInvoiceDL, and then either print a Crystal report file from
 * Program.oGlobal.RptPath directly or open a viewer, depending on chkPrintPreview. The machine id
 * always goes in the first report item. After printing, most paths untick chkSelectAll and set
 * every row's check cell back to 0, so the next print starts with no selection. The remaining
 * handlers reload the grid when a filter changes, print due lists for a customer or an agent, and
 * open a city pick list from txtCity.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using ABM_6.Reports;
using ABM_6.Reports.Master;
using CrystalDecisions.CrystalReports.Engine;
using Weldano;
using ABM6_Invoice;
using ABM6_Item;
using LorraTor;
using ObbeNix;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRBarcodeList : Form
    {
        /// <summary>
        /// Gets the selected ids and their count from Get_Selected_Invoices and warns and returns
        /// when the count is zero. Otherwise it clears the report table, inserts the selected ids
        /// into it, and prints or previews InvoiceListNew.rpt. Because the empty check runs before
        /// Delete_rpt_invoice, a click with nothing selected leaves the report table as it was.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                Int32 intLength = dataGridView1.Rows.Count;
                string ReportName = "";
                List<long> lstInvIds = new List<long>();

                DataGridViewRow dgvrow = new DataGridViewRow();
                // If the grid has no current row, CurrentRow is null and reading Index throws; the
                // catch block then shows and logs the error instead of printing. The index is
                // stored in the form-level intRow.
                dgvrow = dataGridView1.CurrentRow;
                intRow = dgvrow.Index;
                string strIDs;
                int intRecordCount = 0;
                strIDs = "";

                // Get_Selected_Invoices returns the id string that is later given to
                // Insert_Data_In_RptInvoice, and reports the number of selected records through
                // the ref argument.
                strIDs = Get_Selected_Invoices(ref intRecordCount);
                if (intRecordCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Each path in this file that fills the report table calls Delete_rpt_invoice(0)
                // first, and only then inserts rows for the current selection.
                int retInt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                retInt = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIDs);
              

                // The viewer is created on both branches, but its report name, path and items are
                // used only when preview is chosen. The direct-print call receives the same report
                // name and path as separate arguments.
                Reports.Master.rptViewerCustomer UDF = new Reports.Master.rptViewerCustomer();
                UDF.ReportName = "InvoiceListNew.rpt";
                ReportName = "InvoiceListNew.rpt";
                UDF.ReportPath = Program.oGlobal.RptPath;
                UDF.ParameterFieldCount = 3;

                // item1 has ten slots, and only slot 0 is filled, with the machine id. The direct
                // printer gets it through item1, and the preview gets the same value through
                // UDF.item[0].
                string[] item1 = new string[10];
                item1[0] = Program.oGlobal.MacId.ToString();



                // An unchecked preview box sends the report straight to the printer through the
                // static MyDirect_PrintToPrinter. A checked box opens the viewer window instead.
                if (chkPrintPreview.Checked == false)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item1);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    UDF.item[0] = Program.oGlobal.MacId.ToString();
                    UDF.Show();
                }

                Int32 intLength1 = dataGridView1.Rows.Count;
                // Clears the select-all box and then writes 0 into every row's check cell.
                // Convert.ToBoolean(0) is false, so the selection loops in this file treat these
                // rows as unchecked afterwards.
                chkSelectAll.Checked = false;

                for (int i = 0; i < intLength1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ form name ~ method name() : message Source :
                // source". It is shown to the user and written to the exception log, and each
                // method here except the empty label click handler uses the same handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Collects the ids of checked, visible rows from column index 2 into a comma-separated
        /// string. It picks the sales-return list or detail report from cmbPrintList and opens it
        /// in rptViewer with named parameters. This method does not touch the report table. It
        /// always previews, whatever chkPrintPreview says.
        /// </summary>
        public void Print_InvoiceListNew()
        {

            try
            {
                string strIDs = "";
                DateTime dtFrom = amPeriod.FromDate;
                DateTime dtToDate = amPeriod.ToDate;
                Int32 intLength = dataGridView1.Rows.Count - 1;
                int intRecordCount = 0;
                int intRecordCount1 = 0;

                long[] intInvoice = new long[intLength];
                long[] intInvoice1 = new long[intLength];

                

                for (int index = 0; index < dataGridView1.Rows.Count; index++)
                {
                    // Convert.ToBoolean on a null cell value returns false, so a check cell that
                    // was never set counts as unchecked.
                    if (Convert.ToBoolean(dataGridView1[0, index].Value) == true)
                    {
                        long IM_Id = 0;
                        // Rows hidden by filtering are skipped even when their check cell is still
                        // set.
                        if (dataGridView1.Rows[index].Visible == true)
                        {
                        // long.Parse throws on an empty or non-numeric cell. The exception aborts
                        // the whole print and is reported by the catch block.
                        IM_Id = long.Parse(dataGridView1[2, index].Value.ToString());
                        strIDs += IM_Id.ToString() + ",";
                        intInvoice[intRecordCount] = IM_Id;
                        intRecordCount++;
                    }
                }
                }

                // Only intRecordCount grows in this method's loop, so this test depends on it
                // alone.
                if (intRecordCount <= 0 && intRecordCount1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); //this is to stop Crystal Reports to open empty
                    return;
                }

                if (strIDs.Length > 0)
                {
                    // Drops the trailing comma left by the loop; for example "12,15," becomes
                    // "12,15".
                    strIDs = strIDs.Substring(0, strIDs.Length - 1);
                }

                string strWithAdd = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    strWithAdd = "Y";
                }
                else
                {
                    strWithAdd = "N";
                }

                string WithPymtDays = "N";
                string strReportName = "";
                strReportName = "rptSalesReturnList.rpt";
                // "SalesReturnDetail" selects the detail report; any other text in cmbPrintList
                // keeps rptSalesReturnList.rpt.
                if (cmbPrintList.Text == "SalesReturnDetail")
                {
                    strReportName = "rptSalesReturnDetailsList.rpt";
                }

                string strHeading = "From :  " + dtFrom.ToShortDateString() + "   To :  " + dtToDate.ToShortDateString();


                rptViewer UDF = new rptViewer();
                List<AmisysItem> lstItem = new List<AmisysItem>();

                      
                // Reaching this point means at least one id was appended, so strIDs is not empty
                // and this branch runs.
                if (strIDs.Length > 0)
                {
                    UDF.ReportName = strReportName;
                    UDF.ReportPath = Program.oGlobal.RptPath;

                    // Each AmisysItem pairs a report parameter name with its string value in the
                    // third argument. HeaderVisible takes "Y" or "N" from ChkWithAddress. strIds1
                    // takes the id list. PymtDaysFlag is always "N" in this method.
                    lstItem.Add(new AmisysItem("HeaderVisible", 0, strWithAdd,0d ));
                    lstItem.Add(new AmisysItem("strIds1", 0, strIDs, 0d));
                    lstItem.Add(new AmisysItem("PymtDaysFlag", 0, WithPymtDays, 0d));

                    string strAccIds = "";
                    strAccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());

                    UDF.ParameterList = lstItem;
                    UDF.Show();
                }



                Int32 intLength1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

               // Resets the selection the same way as the other print paths once the viewer has
               // been shown.
               for (int i = 0; i < intLength1; i++)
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

        /// <summary>
        /// Splits the checked, visible rows into two groups by the text in column 5. Rows reading
        /// exactly "reference" go to strIDs1 and intInvoice1, and all other rows go to strIDs and
        /// intInvoice. It then opens the list, customer summary or agent summary report in
        /// rptViewer. Both id arrays are passed on, together with six named parameters.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strIDs = "";
                string strIDs1 = "";
                DateTime dtFrom = amPeriod.FromDate;
                DateTime dtToDate = amPeriod.ToDate;
                Int32 intLength = dataGridView1.Rows.Count - 1;
                int intRecordCount = 0;
                int intRecordCount1 = 0;

                long[] intInvoice = new long[intLength];
                long[] intInvoice1 = new long[intLength];

                

                for (int index = 0; index < dataGridView1.Rows.Count; index++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, index].Value) == true)
                    {
                        long IM_Id = 0;
                        if (dataGridView1.Rows[index].Visible == true)
                        {
                            // The null test comes before ToString, so a row with an empty column 5
                            // goes to the non-reference group instead of throwing. The comparison
                            // is exact and case-sensitive.
                            if (dataGridView1[5, index].Value != null && dataGridView1[5, index].Value.ToString() == "reference")
                        {
                            // Both branches read the id from the column named "IM_Id", not from a
                            // column position.
                            IM_Id = long.Parse(dataGridView1["IM_Id", index].Value.ToString());
                            intInvoice1[intRecordCount1] = IM_Id;
                            strIDs1 += IM_Id.ToString() + ",";
                            intRecordCount1++;
                        }
                        else
                        {
                            IM_Id = long.Parse(dataGridView1["IM_Id", index].Value.ToString());
                            intInvoice[intRecordCount] = IM_Id;
                            strIDs += IM_Id.ToString() + ",";
                            intRecordCount++;
                        }
                    }
                    }
                }

                if (intRecordCount <= 0 && intRecordCount1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); //this is to stop Crystal Reports to open empty
                    return;
                }

                // When there is no id of a group, its list becomes "0" instead of an empty string.
                // For example, if every selected row is non-reference, strIds1 is passed as "0".
                if (strIDs1.Length > 0)
                {
                    strIDs1 = strIDs1.Substring(0, strIDs1.Length - 1);
                }
                else
                {
                    strIDs1 = "0";

                }

                if (strIDs.Length > 0)
                {
                    strIDs = strIDs.Substring(0, strIDs.Length - 1);
                }
                else
                {
                    strIDs = "0";
                }

                string strWithAdd = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    strWithAdd = "Y";
                }
                else
                {
                    strWithAdd = "N";
                }

                string WithPymtDays = "N";
                // Unlike Print_InvoiceListNew, the payment-days flag here follows chkWithPymtDays.
                if (chkWithPymtDays.Checked == true)
                {
                    WithPymtDays = "Y";
                }
                else
                {
                    WithPymtDays = "N";
                }



                Reports.Master.rptViewer rpt = new rptViewer();
                rpt.ReportName = "rptInvoiceList.rpt";

                // Any cmbPrintList text other than the two summary names keeps rptInvoiceList.rpt.
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    rpt.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    rpt.ReportName = "rptAgentWiseSummary.rpt";
                }

                string strHeading = "From :  " + dtFrom.ToShortDateString() + "   To :  " + dtToDate.ToShortDateString();
                rpt.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> lstItem = new List<AmisysItem>();
                lstItem.Add(new AmisysItem("HeaderVisible", 0, strWithAdd, 0d));
                lstItem.Add(new AmisysItem("strIds1", 0, strIDs1, 0d));
                lstItem.Add(new AmisysItem("PymtDaysFlag", 0, WithPymtDays, 0d));
                // OrderBy is fixed at "D". CurrentYear comes from Program.CurrentYear, and Header
                // carries the From/To dates of amPeriod in short date format.
                lstItem.Add(new AmisysItem("OrderBy", 0, "D",0d));
                lstItem.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0d));
                lstItem.Add(new AmisysItem("Header", 0, strHeading, 0d));
                rpt.ParameterList = lstItem;
                // Each array is filled from index 0 up to its group's count, and the slots after
                // that stay 0. For example, with a 10-row grid and three selected non-reference
                // rows, intid holds three ids followed by six zeros.
                rpt.intid = intInvoice;
                rpt.intRefid = intInvoice1;
                rpt.Show();


                Int32 intLength1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

               // The selection is reset after the viewer is shown, so the viewer must already have
               // received the ids.
               for (int i = 0; i < intLength1; i++)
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

        /// <summary>
        /// Clears the report table first, then may insert reference rows and always inserts the
        /// other checked rows. Reference rows are those whose column 1 back colour is LightYellow,
        /// and they are inserted only when chkShowreference is checked. The empty-selection warning
        /// comes only after these steps, so a click with nothing selected still empties the table.
        /// The report file is chosen from cmbPrintList.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                Int32 intLength = dataGridView1.Rows.Count;
                string ReportName = "";
                List<long> lstInvIds = new List<long>();

                DataGridViewRow dgvrow = new DataGridViewRow();
                dgvrow = dataGridView1.CurrentRow;
                intRow = dgvrow.Index;

                int retInt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string strIDs;
                int intRecordCount;
                strIDs = "";
                intRecordCount = 0;

                if (chkShowreference.Checked == true)
                {
                    for (int index = 0; index < intLength; index++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, index].Value) == true)
                        {

                            long IM_Id = 0;
                            // Comparing ToString text means the cell must carry the named colour
                            // LightYellow. A colour with the same ARGB value built from numbers
                            // prints as different text and would not match.
                            if (dataGridView1[1, index].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[index].Visible == true)
                                {
                                    IM_Id = long.Parse(dataGridView1["IM_Id", index].Value.ToString());
                                strIDs += IM_Id.ToString() + ",";
                                intRecordCount++;
                            }
                        }
                    }
                }

                    // The reference ids go through Insert_DataFromReference_In_RptInvoice, a
                    // separate call from the one used for ordinary rows below.
                    if (intRecordCount > 0)
                    {
                        strIDs = strIDs.Substring(0, strIDs.Length - 1);
                        retInt = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIDs);
                    }
                    else
                    {
                        strIDs = "";
                    }
                }
                    // strIDs is cleared for the second pass, but intRecordCount is not, so the
                    // final count covers both groups. For example, two yellow rows and three other
                    // rows give a count of 5.
                    strIDs = "";
                    for (int index = 0; index < intLength; index++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, index].Value) == true)
                        {

                            long IM_Id = 0;
                            // The inequality test means that when chkShowreference is unchecked,
                            // yellow rows are left out of the report entirely.
                            if (dataGridView1[1, index].Style.BackColor.ToString() != Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[index].Visible == true)
                                {
                                    IM_Id = long.Parse(dataGridView1["IM_Id", index].Value.ToString());
                                strIDs += IM_Id.ToString() + ",";
                                intRecordCount++;
                            }
                        }
                    }
                }

                if (strIDs.Length > 0)
                {
                    strIDs = strIDs.Substring(0, strIDs.Length - 1);
                    retInt = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIDs);
                }
                else
                {
                    strIDs = "";
                }
              
                // This check sees the combined count, so it fails only when neither pass found a
                // checked, visible row.
                if (intRecordCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                

                Reports.Master.rptViewerCustomer UDF = new Reports.Master.rptViewerCustomer();
                // "Cust Due List" selects InvoiceList.rpt; any other choice in cmbPrintList prints
                // CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    UDF.ReportName = "InvoiceList.rpt";
                    ReportName = "InvoiceList.rpt";
                }
                else
                {
                    UDF.ReportName = "CustWiseInvoiceList.rpt";
                    ReportName = "CustWiseInvoiceList.rpt";
                }

                UDF.ReportPath = Program.oGlobal.RptPath;
                UDF.ParameterFieldCount = 3;

                string[] item1 = new string[10];
                item1[0] = Program.oGlobal.MacId.ToString();

                if (chkPrintPreview.Checked == false)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item1);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    UDF.item[0] = Program.oGlobal.MacId.ToString();
                    UDF.Show();
                }

                Int32 intLength1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                for (int i = 0; i < intLength1; i++)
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

        /// <summary>
        /// Follows the same steps as Print_InvoiceListOld with SalesRegister.rpt: selected ids from
        /// Get_Selected_Invoices, an empty check before the table is cleared, then insert and print
        /// or preview. It also sets the form-level Originaldup to "Original" before the insert.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                Int32 intLength = dataGridView1.Rows.Count;
                string ItType = "";
                string ReportName = "";
                List<long> lstInvIds = new List<long>();

                DataGridViewRow dgvrow = new DataGridViewRow();
                dgvrow = dataGridView1.CurrentRow;
                intRow = dgvrow.Index;
                string strIDs;
                int intRecordCount;
                strIDs = "";
                intRecordCount = 0;

                strIDs = Get_Selected_Invoices(ref intRecordCount);
                if (intRecordCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); //this is to stop Crystal Reports to open empty
                    return;
                }

                int retInt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice invoice = new ABM6_Invoice.Defination.Invoice();
                ItType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                Originaldup = "Original";

                        retInt = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIDs);

                Reports.Master.rptViewerCustomer UDF = new Reports.Master.rptViewerCustomer();
                UDF.ReportName = "SalesRegister.rpt";
                ReportName = "SalesRegister.rpt";
                UDF.ReportPath = Program.oGlobal.RptPath;
                UDF.ParameterFieldCount = 3;

                string[] item1 = new string[10];
                item1[0] = Program.oGlobal.MacId.ToString();



                if (chkPrintPreview.Checked == false)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item1);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    UDF.item[0] = Program.oGlobal.MacId.ToString();
                    UDF.Show();
                }

                Int32 intLength1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                for (int i = 0; i < intLength1; i++)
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

        /// <summary>
        /// The grid is reloaded only while the form's FilterFlag is "T"; otherwise changing the
        /// selection has no effect.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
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
        /// Clears the report table and fills it with due data for one entity over the amPeriod
        /// dates. A "Customer" filter uses type "C" with the id chosen in alstFilter, and any other
        /// filter uses type "A" with the id chosen in alstagent. CustomerDueList.rpt then always
        /// opens in preview. There is no empty-selection check and no grid reset, because the
        /// grid's check cells are not used.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string entityType = "";
                long entityId = 0;

                int retInt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);


                if (cmbFilter.Text == "Customer")
                {
                    entityType = "C";
                    entityId = alstFilter.SelId;
                }
                else
                {
                    entityType = "A";
                    entityId = alstagent.SelId;
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(entityId, entityType, amPeriod.FromDate, amPeriod.ToDate);
                Reports.Master.rptViewerCustomer UDF = new Reports.Master.rptViewerCustomer();
                UDF.ReportName = "CustomerDueList.rpt";

                UDF.ReportPath = Program.oGlobal.RptPath;
                UDF.ParameterFieldCount = 3;

                UDF.item[0] = Program.oGlobal.MacId.ToString();

                UDF.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same gate as cmbSales: the grid reloads only while FilterFlag is "T".
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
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
        /// Follows the same steps as btnDueList_Click, including the choice of entity from
        /// cmbFilter; only the report file, AgentDueList.rpt, differs.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string entityType = "";
                long entityId = 0;

                int retInt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);


                if (cmbFilter.Text == "Customer")
                {
                    entityType = "C";
                    entityId = alstFilter.SelId;
                }
                else
                {
                    entityType = "A";
                    entityId = alstagent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(entityId, entityType, amPeriod.FromDate, amPeriod.ToDate);
                Reports.Master.rptViewerCustomer UDF = new Reports.Master.rptViewerCustomer();
                UDF.ReportName = "AgentDueList.rpt";

                UDF.ReportPath = Program.oGlobal.RptPath;
                UDF.ParameterFieldCount = 3;

                UDF.item[0] = Program.oGlobal.MacId.ToString();

                UDF.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the grid on every change of txtCity, with no FilterFlag gate. This includes the
        /// change made when a city is picked from the list in txtCity_KeyDown.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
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

        /// <summary>
        /// Opens a modal city pick list on each key press in txtCity, fills it with the keyword
        /// list, and copies the chosen item's text into the box. It then sends a Tab key to move
        /// focus on.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem item;
                ABM_6.MDI.frmList f = new ABM_6.MDI.frmList();
                f.strKeyCode = "City";
                f.Text = "City";
                f.intKeyNo = 2;
                // Key values 65 to 90 are the letter keys A to Z, and only these pre-fill the
                // list's input text with the key name. For example, pressing C passes "C", and any
                // other key opens the list with no preset text.
                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                {
                    f.InputText = e.KeyCode.ToString();
                }
                List<Keyword> lstKey = new List<Keyword>();
                // The same number 2 is given to the list form as intKeyNo and to FillList.
                lstKey = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> lstItem = new List<AmisysItem>();
                for (int i = 0; i < lstKey.Count; i++)
                {
                    // Each keyword becomes a two-argument AmisysItem built from its key value and
                    // its group number.
                    lstItem.Add(new AmisysItem(lstKey[i].KeyValue__Z_KeyValue, lstKey[i].GrpNo__Z_GrpNo));
                }
                f.Myitems = lstItem;
                // The list window is placed relative to gbWork's location with fixed offsets and a
                // fixed size.
                f.X_Axis = gbWork.Location.X + 710;
                f.Y_Axis = gbWork.Location.Y - 30;
                f.W_Width = 300;
                f.H_Height = 350;
                f.ShowDialog();
                // SelItem is read before Dispose, so the choice is captured while the list form
                // still exists.
                item = f.SelItem;
                f.Dispose();
                txtCity.Text = item.Text;
                // Setting txtCity.Text on the line above has already triggered txtCity_TextChanged
                // and its grid reload before the Tab is sent.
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
        /// Delegates the invoice print with the flag "Invoice" and then resets the selection. The
        /// reset runs whenever that call returns normally, whether or not anything was printed.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");

                Int32 intLength = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                for (int i = 0; i < intLength; i++)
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

        /// <summary>
        /// Collects the ids of all checked rows, clears the report table, and inserts one or more
        /// rows per invoice through InsertData_FromInvoice_ToRptInvoice. It then prints or previews
        /// a report chosen by PrintFlag. For "Invoice" with the INI option "T", a dialog supplies
        /// the copy types and report names. If the dialog returns no types, the method returns
        /// after the table has already been cleared.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                Int32 intLength = dataGridView1.Rows.Count;
                string ItType = "";
                string ReportName = "";
                List<long> lstInvIds = new List<long>();

                DataGridViewRow dgvrow = new DataGridViewRow();
                dgvrow = dataGridView1.CurrentRow;
                intRow = dgvrow.Index;
                int intRecordCount;

                intRecordCount = 0;
                for (int index = 0; index < intLength; index++)
                {
                    // Unlike the other selection loops here, this one has no Visible test, so
                    // checked rows hidden by a filter are included.
                    if (Convert.ToBoolean(dataGridView1[0, index].Value) == true)
                        lstInvIds.Add(long.Parse(dataGridView1["IM_Id", index].Value.ToString()));
                }
                intRecordCount = lstInvIds.Count;
                if (intRecordCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int retInt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice invoice = new ABM6_Invoice.Defination.Invoice();
                // The starting value is never used, because each pass of the invoice loop sets
                // withadd to 'Y' or 'N' from ChkWithAddress before the insert.
                char withadd = 'T';
                ItType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frmType;
                if (PrintFlag == "Invoice")
                {
                    // When PrintFlag is "Invoice" but the INI option is not "T", no dialog is
                    // shown. itemType and ReportNameInvoice then keep the values these form fields
                    // held from an earlier call.
                    if (ItType.ToString() == "T")
                    {
                        frmType = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        frmType.ShowDialog();
                        itemType = frmType.item;
                        ReportNameInvoice = frmType.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // Flags other than "Invoice" insert a single row per invoice marked
                    // "Original". For "Invoice", Originaldup is overwritten by each copy type in
                    // the loop below.
                    Originaldup = "Original";
                }

                for (int index = 0; index < intRecordCount; ++index)
                {
                    string strFlag = "";
                    long lngInvoiceId = long.Parse(lstInvIds[index].ToString());
                        if (ChkWithAddress.Checked == true)
                        {
                            withadd = 'Y';
                        }
                        else
                        {
                            withadd = 'N';
                        }
                        if (PrintFlag == "Invoice")
                        {
                            // One row is inserted per invoice and per itemType entry. For example,
                            // two invoices and three entries give six inserts.
                            for (int i = 0; i < itemType.Length; i++)
                            {
                                Originaldup = itemType[i].ToString();
                                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(lngInvoiceId, Originaldup, strFlag, PrintFlag,withadd);
                            }
                        }
                        else
                        {
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(lngInvoiceId, Originaldup, strFlag, PrintFlag,withadd);
                        }
                }

                // Always true here, because a zero count already returned before the table was
                // cleared.
                if (intRecordCount != 0)
                {
                    Reports.Master.rptViewerCustomer UDF = new Reports.Master.rptViewerCustomer();
                    UDF.ReportPath = Program.oGlobal.RptPath;
                    UDF.ParameterFieldCount = 3;

                    string[] item1 = new string[10];
                    item1[0] = Program.oGlobal.MacId.ToString();
                    if (PrintFlag == "Challan")
                    {
                        UDF.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item1);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            UDF.item[0] = Program.oGlobal.MacId.ToString();
                            UDF.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        UDF.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";

                        if (chkPrintPreview.Checked == false)
                        {
                            Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item1);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            UDF.item[0] = Program.oGlobal.MacId.ToString();
                            UDF.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        UDF.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            // Packing Slip reuses ChallanNew.rpt but passes 2 as the count
                            // argument where the other direct prints pass 3.
                            Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 2, item1);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            UDF.item[0] = Program.oGlobal.MacId.ToString();
                            UDF.Show();
                        }
                    }
                    else
                    {

                        // Report names and copy types are paired by index, so itemType needs at
                        // least as many entries as ReportNameInvoice. A new viewer is created for
                        // each report, so each preview opens its own window. For direct printing,
                        // item1 is reused and slot 1 is overwritten on each pass.
                        for (int i = 0; ReportNameInvoice.Length > i; i++)
                        {
                            UDF = new ABM_6.Reports.Master.rptViewerCustomer();
                            UDF.ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                            ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                            UDF.ReportPath = Program.oGlobal.RptPath;
                            UDF.ParameterFieldCount = 3;

                            if (chkPrintPreview.Checked == false)
                            {
                                item1[0] = Program.oGlobal.MacId.ToString();
                                item1[1] = itemType[i].ToString();

                                Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item1);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                UDF.item[0] = Program.oGlobal.MacId.ToString();
                                UDF.item[1] = itemType[i].ToString();
                                UDF.Show();
                            }
                        }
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





    }

}

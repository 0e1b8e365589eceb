/*
 * Prints and previews reports built from the checked rows of the invoice grid, and refreshes that
 * grid when filter controls change. Each print routine walks dataGridView1 and reads column 0 as
 * the tick box, column 2 as the row id, column 5 for the text "reference", and column 1's back
 * color to split rows into two groups. The ids are joined into a comma-separated string. Older
 * routines pass that string to Program.ObjInvoiceDL to fill report tables and then open a viewer
 * keyed by the machine id. The "New" routines pass the string straight to the report as a
 * parameter. button1_Click picks the routine from the text of cmbPrintList, and most handlers
 * catch any exception, show it and then write it to the exception log.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Weldano;
using ClassLibrary1;
using System.Data.OleDb;

using CrystalDecisions.Shared;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Net.Security;
#endregion

namespace ABM_6.Forms.Invoice //Invoice 
{
    /// <summary>
    /// This class is uzed to creat Bill List.
    /// </summary>
    public partial class frmInvoiceListVALRALIN : Form
    {
        #region RadioButton Events

        /// <summary>
        /// This event is used to switch between differnt radio buttons.
        /// </summary>
        private void rdwogeneomm_Click(object sender, EventArgs e)
        {
            // Every click on this radio button reloads the grid through FillGV_ByRadioButton; any
            // exception it throws is reported by the catch below rather than escaping the event.
            try
            {
                    FillGV_ByRadioButton();
                

            }
            catch (Exception Ex)
            {
                // Builds the text "Err ~ <form name> ~ <method name>() : <message> Source :
                // <source>"; GetCurrentMethod runs inside this handler, so the name recorded is
                // this handler's own, e.g. "rdwogeneomm_Click".
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                // MessageBox.Show is modal, so the log line is written only after the user
                // dismisses the box.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Button Events
        /// <summary>
        /// Checks the selection for "reference" rows, gets the selected ids from
        /// Get_Selected_Invoices, has the data layer fill the report tables, then prints or
        /// previews InvoiceListDetail.rpt with the machine id as its parameter. Afterwards it
        /// unticks every row.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                // This uses the full row count, so the guard loop below checks every row including
                // the last one.
                int Rows = dataGridView1.Rows.Count;
                List<long> ProcIDs = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                // If the grid has no current row, dr is null, reading Index throws, and the catch
                // reports the error before anything is printed.
                dr = dataGridView1.CurrentRow;
                // The current row index is stored in the form field intRow, not in a local
                // variable.
                intRow = dr.Index;
                string Id = "";
                // Flag is filled through ref by Get_Selected_Invoices and read afterwards; a value
                // of zero or less stops the print.
                int Flag = 0;

                for (int i = 0; i < Rows; i++)
                {
                    // Convert.ToBoolean turns a null cell into false and the numbers 0/1 into
                    // false/true, so unticked or never-touched rows are skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // Hidden rows, for example those filtered out by the search box, are
                        // ignored even when ticked.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // One ticked, visible row whose column 5 text is exactly "reference"
                            // cancels the whole print before any data is written.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                }

                // Get Selected Rs.No from Data Grid View
                Id = Get_Selected_Invoices(ref Flag);

                // Checked before any report-table work, so an empty selection changes nothing in
                // the database.
                if (Flag <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Delete and Insert  Data In to rptInvoice Tables
                int Results = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // The insert receives the id string returned by Get_Selected_Invoices; the result
                // of the delete call is overwritten here without being checked.
                Results = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(Id);

                // Oepn Report
                ABM_6.Reports.Master.rptViewerCustomer oRpt = new ABM_6.Reports.Master.rptViewerCustomer();
                oRpt.ReportName = "InvoiceListDetail.rpt";

                string sReportName1;
                // This holds the same file name as oRpt.ReportName because the direct-print path
                // is a static call that never sees oRpt.
                sReportName1 = "InvoiceListDetail.rpt";
                oRpt.ReportPath = Program.oGlobal.RptPath;
                oRpt.ParameterFieldCount = 3;
                // Only slot 0 of this array is filled, with the machine id. The count 3 is passed
                // alongside it to the direct-print call.
                string[] parameter = new string[10];
                parameter[0] = Program.oGlobal.MacId.ToString();
                // With preview off, the report goes straight to the printer and the viewer object
                // is never shown. With preview on, the machine id is placed in item[0] and the
                // viewer window opens. The two tests cover both states of the box.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(sReportName1, Program.oGlobal.RptPath, 3, parameter);
                } else if (chkPrintPreview.Checked == true)
                {
                    oRpt.item[0] = Program.oGlobal.MacId.ToString();
                    oRpt.Show();
                }
                int i1 = dataGridView1.Rows.Count;
                // Clearing select-all raises its CheckedChanged event, whose handler in this class
                // is empty, so only this loop unticks the rows.
                chkSelectAll.Checked = false;
                for (int i = 0; i < i1; i++)
                {
                    // Writing 0 into the tick cell makes Convert.ToBoolean read it as false on the
                    // next print.
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Collects the ids of the ticked, visible rows itself and hands them to
        /// rptInvoiceDetailsList.rpt as the strIds1 parameter, together with header, payment-days,
        /// order and year flags. No report table is written.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string Ids = "";
                // Rows is one less than the row count. The "reference" guard therefore skips the
                // last row, while the id loop below runs to the full count.
                int Rows = dataGridView1.Rows.Count - 1;

                for (int i = 0; i < Rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }

                    }
                }

                // The period dates are used only to build the header text passed to the report.
                DateTime FromDate2 = amPeriod.FromDate;
                DateTime ToDate2 = amPeriod.ToDate;
                int counter = 0;
                long[] ProIDs = new long[Rows];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long ProcID = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // long.Parse needs column 2 to hold digits. A null cell throws
                            // NullReferenceException and a non-numeric value throws
                            // FormatException, and both end in the catch below.
                            ProcID = long.Parse(dataGridView1[2, i].Value.ToString());
                            // Each id is followed by a comma. For example, ticked rows with ids 12
                            // and 40 give "12,40,", which is trimmed below to "12,40".
                            Ids = Ids + ProcID.ToString() + ",";
                            ProIDs[counter] = ProcID;
                            counter++;
                        }
                    }
                }

                // if counter grater then 0 then genreate Bill List other wise not
                if (counter <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Return From Ids 
                if (Ids.Length > 0)
                {
                    // Removes the single trailing comma. Because counter is above zero here, the
                    // string always has at least one id before the trim.
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }

                // Get Report Header Visible Or Not
                String iHeaderVisible = "Y";
                // The header flag starts as "Y". optWithoutAdd is tested last, so it wins and
                // gives "N"; if neither option is checked, the flag stays "Y".
                if (OptWithAddress.Checked)
                {
                    iHeaderVisible = "Y";
                }
                if (optWithoutAdd.Checked)
                {
                    iHeaderVisible = "N";
                }
                string PayDays = "N";
                // PayDays mirrors the tick box as "Y" or "N"; the else branch only restates the
                // default.
                if (chkWithPymtDays.Checked)
                {
                    PayDays = "Y";
                }
                else
                {
                    PayDays = "N";
                }

                // Display List Report
                ABM_6.Reports.Master.rptViewer oRpt = new ABM_6.Reports.Master.rptViewer();
                oRpt.ReportName = "rptInvoiceDetailsList.rpt";
                // The header reads "From :  <from date>   To :  <to date>", using the short date
                // format of the current culture.
                string sHeader = "From :  " + FromDate2.ToShortDateString() + "   To :  " + ToDate2.ToShortDateString();
                oRpt.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> lst = new List<AmisysItem>();
                // Each AmisysItem carries a parameter name and its value as the first and third
                // arguments; the other two arguments are 0 in every call in this class.
                lst.Add(new AmisysItem("HeaderVisible", 0, iHeaderVisible, 0));
                lst.Add(new AmisysItem("strIds1", 0, Ids, 0));
                lst.Add(new AmisysItem("PymtDaysFlag", 0, PayDays, 0));
                // The sort parameter is fixed at "D" here and cannot be changed from the form.
                lst.Add(new AmisysItem("OrderBy", 0, "D", 0));
                lst.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                lst.Add(new AmisysItem("Header", 0, sHeader, 0));
                oRpt.ParameterList = lst;
                oRpt.Show();

                // The selection is cleared only after oRpt.Show returns, so a failure while
                // opening the report leaves the ticks in place.
                chkSelectAll.Checked = false;

                // Check All Checkbox is Unchecked
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Event:  chkSelectAll Checkbox Checked Change...
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// This handler is empty, so typing alone does not filter the grid; filtering runs when the
        /// box loses focus.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtSerch_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// When the box loses focus, it runs the search unless the box still shows the placeholder
        /// text, and then recalculates the bill total.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // An empty box is not the placeholder, so it still runs a search before the
                // placeholder is put back below.
                if (txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                    // Calculate_BillTotal runs right after the search, so it sees the grid as the
                    // search left it.
                    Calculate_BillTotal();
                }
                // Restores the placeholder only after searching, so the placeholder text itself is
                // never searched on this leave.
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Makes the grid editable only while the current cell is in the tick column and is not on
        /// the last row. With 10 rows, entering column 0 of row 3 allows editing, while column 0 of
        /// row 9, or any cell in column 4, makes the grid read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // If there is no current cell, cellSelect is null, reading ColumnIndex throws, and
                // the catch reports it.
                DataGridViewCell cellSelect = dataGridView1.CurrentCell;
                int iTotalRow = dataGridView1.Rows.Count;
                int iCurrentColumn = cellSelect.ColumnIndex;
                int iCurrentRow = cellSelect.RowIndex;

                if (iCurrentColumn != 0 || iCurrentRow == iTotalRow - 1)
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the grid on a new user choice only when FilterFlag is "T"; with any other value,
        /// changing the combo leaves the grid unchanged.
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the report tables in two passes and then shows AgentWiseOutstanding.rpt keyed by
        /// the machine id. The first pass runs only when chkShowreference is ticked and takes
        /// LightYellow rows. The second pass takes all other ticked, visible rows.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {

                string Ids = "";
                int Flag = 0;
                // The full row count is used here, so both passes include the last row.
                int Rows = dataGridView1.Rows.Count;

                // Delete and Insert  Data In to rptInvoice Tables
                int Results = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // AgentWise Sumamry Reference
                Ids = "";
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < Rows; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long ProcID = 0;
                            // The colors are compared through ToString, so a match needs the named
                            // LightYellow. A color with the same ARGB value built another way
                            // prints differently and falls into the second pass.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    ProcID = long.Parse(dataGridView1[2, i].Value.ToString());
                                    Ids = Ids + ProcID.ToString() + ",";
                                    // Flag keeps counting across both passes. It is not reset
                                    // before the second loop.
                                    Flag++;
                                }
                            }
                        }
                    }

                    // if Flag grater then 0 then genreate Bill List other wise not
                    if (Flag > 0)
                    {
                        // Return From Ids 
                        Ids = Ids.Substring(0, Ids.Length - 1);
                        // The LightYellow ids go to a different insert call than the ids of the
                        // other rows.
                        Results = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(Ids);
                    }
                    else
                    {
                        Ids = "";
                    }
                }

                Ids = "";
                for (int i = 0; i < Rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long ProcID = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                ProcID = long.Parse(dataGridView1[2, i].Value.ToString());
                                Ids = Ids + ProcID.ToString() + ",";
                                Flag++;
                            }
                        }
                    }
                }

                // Check Ids Counter is grater then 0 then genreate Bill List other wise not
                if (Flag <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (Ids.Length > 0)
                {
                    // Return From Ids 
                    Ids = Ids.Substring(0, Ids.Length - 1);
                    // The second argument is an empty string here, and the id string is sent
                    // without any "reference" check.
                    Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(Ids, "");
                }
                else
                {
                    Ids = "";
                }

                ABM_6.Reports.Master.rptViewerCustomer oRpt = new ABM_6.Reports.Master.rptViewerCustomer();
                oRpt.ReportName = "AgentWiseOutstanding.rpt";
                oRpt.ReportPath = Program.oGlobal.RptPath;
                oRpt.ParameterFieldCount = 3;
                // The viewer receives only the machine id, so it reads back whatever the insert
                // calls above stored.
                oRpt.item[0] = Program.oGlobal.MacId.ToString();
                oRpt.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends the ids of ticked, visible rows that are not LightYellow to
        /// rptAgentWiseDueList.rpt as strIds1, with only the header flag besides. No report table
        /// is written, and LightYellow rows are never included.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                // The id loop runs to the full row count, not to this reduced value.
                int Rows = dataGridView1.Rows.Count - 1;
                DateTime FromDate2 = amPeriod.FromDate;
                DateTime ToDate2 = amPeriod.ToDate;
                int counter = 0;
                long[] ProIDs = new long[Rows];

                string Ids = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long ProcID = 0;
                        // The same ToString color test as the older routine; only rows whose
                        // column 1 style is not the named LightYellow are collected.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                ProcID = long.Parse(dataGridView1[2, i].Value.ToString());

                                ProIDs[counter] = ProcID;
                                Ids = Ids + ProcID.ToString() + ",";
                                counter++;
                            }
                        }
                    }
                }

                // if counter grater then 0 then genreate Bill List other wise not
                if (counter <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Return From Ids 
                Ids = Ids.Substring(0, Ids.Length - 1);

                // Get Report Header Visible Or Not
                string iHeaderVisible = "Y";
                // "Y" by default; optWithoutAdd, tested last, turns it to "N".
                if (OptWithAddress.Checked)
                {
                    iHeaderVisible = "Y";
                }
                if (optWithoutAdd.Checked)
                {
                    iHeaderVisible = "N";
                }

                // Display List Report
                ABM_6.Reports.Master.rptViewer oRpt = new ABM_6.Reports.Master.rptViewer();
                oRpt.ReportName = "rptAgentWiseDueList.rpt";

                string sHeader = "From :  " + FromDate2.ToShortDateString() + "   To :  " + ToDate2.ToShortDateString();
                oRpt.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> lst = new List<AmisysItem>();
                lst.Add(new AmisysItem("HeaderVisible", 0, iHeaderVisible, 0));
                lst.Add(new AmisysItem("strIds1", 0, Ids, 0));
                // Only two parameters are set, the header flag and the id string.
                oRpt.ParameterList = lst;
                oRpt.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Like the outstanding report, this fills the report tables in two passes. It then shows
        /// AgentCustSummary.rpt when the combo reads "AgentWise CustList" and AgentSummary.rpt for
        /// any other text.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                String AgentReportName = cmbPrintList.Text.ToString();
                string Ids = "";
                int Flag = 0;

                // Delete and Insert  Data In to rptInvoice Tables
                int Results = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Ids = "";
                // Insert Data From Reference
                int Rows = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < Rows; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long ProcID = 0;
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    // This guard applies only to LightYellow rows and only while
                                    // "Agent Summary" is selected, and it returns after the delete
                                    // call has already run.
                                    if ((AgentReportName == "Agent Summary") && ((dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")))
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        return;
                                    }

                                    ProcID = long.Parse(dataGridView1[2, i].Value.ToString());
                                    Ids = Ids + ProcID.ToString() + ",";
                                    Flag++;
                                }
                            }
                        }
                    }

                    if (Flag > 0)
                    {
                        // Return From Ids 
                        Ids = Ids.Substring(0, Ids.Length - 1);
                        Results = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(Ids);
                    }
                    else
                    {
                        Ids = "";
                    }
                }

                Ids = "";
                Rows = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < Rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long ProcID = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                ProcID = long.Parse(dataGridView1[2, i].Value.ToString());
                                Ids = Ids + ProcID.ToString() + ",";
                                // As in the outstanding report, Flag carries on from the first
                                // pass.
                                Flag++;
                            }
                        }
                    }
                }

                if (Flag <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (Ids.Length > 0)
                {
                    // Return From Ids 
                    Ids = Ids.Substring(0, Ids.Length - 1);

                    // store Customer List in rptInvoice
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(Ids, "C");
                    }
                    else
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(Ids, "");
                    }
                }
                else
                {
                    Ids = "";
                }

                ABM_6.Reports.Master.rptViewerCustomer oRpt = new ABM_6.Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    oRpt.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    oRpt.ReportName = "AgentSummary.rpt";
                }

                oRpt.ReportPath = Program.oGlobal.RptPath;
                oRpt.ParameterFieldCount = 3;
                oRpt.item[0] = Program.oGlobal.MacId.ToString();
                oRpt.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends the non-LightYellow ids straight to the report as strIds1. It shows
        /// AgentSummary1.rpt when "Agent Summary" is selected and AgentCustSummary1.rpt for any
        /// other text, and writes no report table.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                String AgentReportName = cmbPrintList.Text.ToString();
                string Ids = "";

                int Rows = dataGridView1.Rows.Count - 1;
                // The "reference" guard runs only when chkShowreference is ticked, and it looks at
                // every ticked, visible row, whatever its color.
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < Rows; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                // This check compares against "Agent Summary", the same text the
                                // report choice below compares against. Each string test
                                // matches only its exact text.
                                if ((AgentReportName == "Agent Summary") && ((dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")))
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                        }
                    }
                }

                DateTime FromDate2 = amPeriod.FromDate;
                DateTime ToDate2 = amPeriod.ToDate;
                int counter = 0;
                long[] ProIDs = new long[Rows];
                Ids = "";
                // Collection runs to the full row count, one row further than the guard loop
                // above.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long ProcID = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                ProcID = long.Parse(dataGridView1[2, i].Value.ToString());

                                ProIDs[counter] = ProcID;
                                Ids = Ids + ProcID.ToString() + ",";
                                counter++;
                            }
                        }
                    }
                }

                // if counter grater then 0 then genreate Bill List other wise not
                if (counter <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Return From Ids 
                Ids = Ids.Substring(0, Ids.Length - 1);

                // Get Report Header Visible Or Not
                String iHeaderVisible = "Y";
                if (OptWithAddress.Checked)
                {
                    iHeaderVisible = "Y";
                }
                if (optWithoutAdd.Checked)
                {
                    iHeaderVisible = "N";
                }

                // Display List Report
                ABM_6.Reports.Master.rptViewer oRpt = new ABM_6.Reports.Master.rptViewer();
                if (AgentReportName == "Agent Summary")
                {
                    oRpt.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    oRpt.ReportName = "AgentCustSummary1.rpt";
                }

                string sHeader = "From :  " + FromDate2.ToShortDateString() + "   To :  " + ToDate2.ToShortDateString();
                oRpt.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> lst = new List<AmisysItem>();
                lst.Add(new AmisysItem("HeaderVisible", 0, iHeaderVisible, 0));
                lst.Add(new AmisysItem("strIds1", 0, Ids, 0));

                oRpt.ParameterList = lst;
                oRpt.Show();
                // Every row is unticked after the report opens, including rows that were not
                // collected.
                chkSelectAll.Checked = false;

                // Check All Checkbox is Unchecked
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Ticking the box sets the period to "MONTHWISE" before the reload. Unticking it reloads
        /// the grid without changing the period back.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkshowLastyer.Checked)
                {
                    amPeriod.Period = "MONTHWISE";
                }
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void rdwogeneomm_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any change of the reference box reloads the grid, which can change which rows are shown
        /// in LightYellow.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmTranaction as a modal dialog for the current row. It passes the id from column
        /// 2, the number from column 3, the date from column 4, the name from column 8 and the
        /// amount from column 17.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {

            try
            {
                frmTranaction ofrmTranaction = new frmTranaction();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                int iRow = dr.Index;
                // A null cell in any of these columns makes ToString throw, and the catch reports
                // the error instead of opening the dialog.
                long lngId = Convert.ToInt64(dataGridView1[2, iRow].Value.ToString());
                ofrmTranaction.Id = lngId;
                ofrmTranaction.InvoiceNum = dataGridView1[3, iRow].Value.ToString();
                // Convert.ToDateTime parses the cell text with the current culture.
                ofrmTranaction.InvDate = Convert.ToDateTime(dataGridView1[4, iRow].Value.ToString());
                ofrmTranaction.AccName = dataGridView1[8, iRow].Value.ToString();
                ofrmTranaction.Amt = dataGridView1[17, iRow].Value.ToString();
                // The dialog receives the table name as a fixed string.
                ofrmTranaction.TableName = "invoice_transaction";
                ofrmTranaction.StartPosition = FormStartPosition.CenterParent;
                ofrmTranaction.ShowDialog();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        private void alstagent_SelIndexChanged()
        {
            try
            {

                // Any change of the agent selection reloads the grid.
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstagent_ShowList()
        {
            try
            {
                // Places the list 430 and 96 pixels from the top-left corner of gbWork, so moving
                // gbWork moves the list with it.
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                // The section name and group number are set together with the size. This method
                // only sets properties and does not display anything itself.
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
                }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // The routine is chosen by exact, case-sensitive text. Any text not listed,
                // including "Agent Summary" or an empty combo, falls through to
                // Print_InvoiceListNew.
                String buttFuncName = cmbPrintList.Text;
                if (buttFuncName == "Invoice")
                {
                    btnPrint_Click1(sender, e);
                }
                else if (cmbPrintList.Text == "InvoiceNew")
                {
                    Print_Invoice();
                }
                else if (buttFuncName == "Delivery Challan" || buttFuncName == "Packing Slip")
                {
                    Print_DelivaryChallan();
                } else if (buttFuncName == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else if (buttFuncName == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
                else if (buttFuncName == "AgentWise CustList" || buttFuncName == "AgentWise CustList-Detail")
                {
                    Print_AgentWiseCustListDetail();
                }
                else
                {
                    Print_InvoiceListNew();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Has no try/catch of its own, so exceptions go to the caller; when started from
        /// button1_Click, that handler's catch reports them. Rows are taken when ticked, with no
        /// visibility or "reference" check.
        /// </summary>
        public void Print_Invoice()
        {
                // The last row is left out of the scan.
                int Rows = dataGridView1.Rows.Count - 1;
                int Flag = 0;
                string Ids = "";
                string PrintIds = "";
                List<long> ProcIDs = new List<long>();

            for (int i = 0; i < Rows; i++)
            {
                long ProcID = 0;
                if ((Convert.ToBoolean(dataGridView1[0, i].Value) == true) )
                {
                    ProcID = long.Parse(dataGridView1[2, i].Value.ToString());
                    Ids = Ids + ProcID.ToString() + ",";
                    Flag++;
                }
            }

            // With nothing ticked, the user is told and no dialog opens.
            if (Flag == 0)
                {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            else
            {
                // Flag is positive here, so the trailing comma is always present to cut.
                Ids = Ids.Substring(0, Ids.Length - 1);
                string ini = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                {

                    ABM_6.Reports.Master.rptViewer oRpt = new ABM_6.Reports.Master.rptViewer();
                    frmInvoiceMultiTypeNew frm = new frmInvoiceMultiTypeNew();
                    frm.InvoiceFlag = "New";
                    frm.SectionName = "SalesInvoiceList";
                    // The modal dialog supplies the item types, a second id string and the report
                    // names. Nothing prints if it returns no items.
                    frm.ShowDialog();
                    this.itemType = frm.item;
                    PrintIds = frm.Ids;
                    this.ReportNameInvoice = frm.ReportNameInvoice;

                    if (itemType.Length == 0)
                    { 
                        return; 
                    }
                    int cont = itemType.Length;
                    // Unlike the other routines, the header flag defaults to "N" here and becomes
                    // "Y" only when OptWithAddress is checked.
                    string sfactor = "N";
                    if (OptWithAddress.Checked)
                    {
                        sfactor = "Y";
                    }
                    #region For DM
                    
                    // The report choice depends on the returned names: {"A"} or {"A","A"} gives ss
                    // "A.rpt", equal to the first name, so one report is shown. {"A","B"} gives
                    // "B.rpt", so both A and B are shown. An empty array makes the index throw.
                    oRpt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    string ss= ReportNameInvoice[0].ToString() + ".rpt";
                    if(ReportNameInvoice.Length > 1)
                    {
                        ss= ReportNameInvoice[1].ToString() + ".rpt";
                    }
                    if(ss == oRpt.ReportName)
                    {

                    oRpt.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        // With preview off, the viewer is told to print directly.
                        oRpt.DirectPrint = "T";
                    }
                    // "20" is passed as the fallback value for the MaxCounter1 key.
                    string sMaxCount = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> lst = new List<AmisysItem>();
                    lst.Add(new AmisysItem("HeaderVisible", 0, sfactor, 0));
                    lst.Add(new AmisysItem("strIds1", 0, Ids, 0));
                    // strIds2 carries the ids returned by the dialog, while strIds1 carries the
                    // grid ids.
                    lst.Add(new AmisysItem("strIds2", 0, PrintIds, 0));
                    lst.Add(new AmisysItem("DMFactor", 0, sMaxCount, 0));
                    lst.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    
                    oRpt.ParameterList = lst;
                    oRpt.Show();
                    }
                    else
                    {

                        oRpt.ReportPath = Program.oGlobal.RptPath;
                        if (chkPrintPreview.Checked == false)
                        {
                            oRpt.DirectPrint = "T";
                        }
                        string sMaxCount = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");

                        List<AmisysItem> lst = new List<AmisysItem>();
                        lst.Add(new AmisysItem("HeaderVisible", 0, sfactor, 0));
                        lst.Add(new AmisysItem("strIds1", 0, Ids, 0));
                        lst.Add(new AmisysItem("strIds2", 0, PrintIds, 0));
                        lst.Add(new AmisysItem("DMFactor", 0, sMaxCount, 0));
                        lst.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                        oRpt.ParameterList = lst;
                        oRpt.Show();


                        // A second viewer shows the other report with the same parameter values,
                        // rebuilt in a fresh list rather than sharing the first viewer's list.
                        ABM_6.Reports.Master.rptViewer oRpt1 = new ABM_6.Reports.Master.rptViewer();
                        oRpt1.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                        oRpt1.ReportPath = Program.oGlobal.RptPath;
                        if (chkPrintPreview.Checked == false)
                        {
                            oRpt1.DirectPrint = "T";
                        }
                         // The INI value is read again for the second report, so both viewers
                         // receive the same text unless the file changes in between.
                         sMaxCount = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");

                         lst = new List<AmisysItem>();
                        lst.Add(new AmisysItem("HeaderVisible", 0, sfactor, 0));
                        lst.Add(new AmisysItem("strIds1", 0, Ids, 0));
                        lst.Add(new AmisysItem("strIds2", 0, PrintIds, 0));
                        lst.Add(new AmisysItem("DMFactor", 0, sMaxCount, 0));
                        lst.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                        oRpt1.ParameterList = lst;
                        oRpt1.Show();
                    }
                    #endregion

                }
            }
        }
    }
}

/*
 * Builds invoice, GST and agent reports from the rows checked in dataGridView1, and handles the
 * grid's search box, cell entry, double-click and filter events. Each print method scans the grid
 * and keeps the rows whose column 0 check box is true and that are visible, then joins their IM_Id
 * values into a comma list. Some methods pass that list straight to a report viewer as the strIds1
 * parameter. Others first clear and refill report tables through Program.ObjInvoiceDL and pass
 * only Program.oGlobal.MacId. Most methods catch any exception, show it and write it to the
 * exception log; txtSerch_TextChanged and the empty handlers have no try block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ABM_6.Forms.Invoice;


using Weldano;

namespace ABM_6.Forms.GInvoice
{
	public partial class frmGInvoiceDressView : System.Windows.Forms.Form
	{
		#region Declaring ...

		#region ObbeNix and AmisysPeriodL Events

		/// <summary>
		/// Prints InvoiceListDetail.rpt through the report tables rather than a parameter list. The
		/// selection comes from Get_Selected_Invoices, the tables are cleared and refilled from its
		/// result, and the report gets only MacId. Any checked, visible row whose column 5 reads
		/// "reference" stops the whole print before anything is written.
		/// </summary>
		public void Print_InvoiceListdetail()
		{
			try
			{
                int cnt = dataGridView1.Rows.Count;
				string SelRecId = "";
				List<Int64> lstSelRec = new List<Int64>();

				DataGridViewRow o = new DataGridViewRow();
				// intRow gets the current row's index. With no current row, o is null and Index
				// throws, and the catch below reports it.
				o = dataGridView1.CurrentRow;
				intRow = o.Index;
                int cnt1 = 0;

                string strPostInvNocCmd = "";

                // This guard runs before Get_Selected_Invoices, so one blocked row prevents any
                // table change. Column 5 is read only when it holds a value, so an empty cell
                // passes. The loop covers every row, the last one included.
                for (int i = 0; i < cnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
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

                // Get_Selected_Invoices returns the text later passed to
                // Insert_Data_In_RptInvoice_Details and reports through cnt1 how many rows it
                // took. Because cnt1 starts at 0, a zero count means nothing was selected.
                strPostInvNocCmd = Get_Selected_Invoices(ref cnt1);

                // Only the zero case acts: it warns and returns before the report tables are
                // touched.
                if (cnt1 > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Delete_rpt_invoice(0) runs before the insert, and the report below gets no id
                // list of its own, so these two calls are the only path the selection takes to
                // InvoiceListDetail.rpt.
                int vl = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                vl = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strPostInvNocCmd);

				Reports.Master.rptViewerCustomer rpt = new Reports.Master.rptViewerCustomer();

				rpt.ReportName = "InvoiceListDetail.rpt";
                // Here SelRecId holds the report file name, not ids, because the direct-print call
                // takes the name as its first argument.
                SelRecId = "InvoiceListDetail.rpt";

                rpt.ReportPath = Program.oGlobal.RptPath;
				// ParameterFieldCount is 3, but only item[0] is filled; the other slots of the
				// ten-element array stay null.
				rpt.ParameterFieldCount = 3;
				string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

				// With preview unchecked, the static MyDirect_PrintToPrinter prints straight to
				// the printer and the rpt instance is never shown. With preview checked,
				// rpt.item[0] is set and the viewer opens. Exactly one of the two paths runs.
				if (chkPrintPreview.Checked == false)
				{
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(SelRecId, Program.oGlobal.RptPath, 3, item);
				}
				else if (chkPrintPreview.Checked == true)
				{
					rpt.item[0] = Program.oGlobal.MacId.ToString();
					rpt.Show();
				}
                
                 // Clearing sets column 0 to 0 on every row, the last included, and unchecks
                 // chkSelectAll, so the next print starts with no selection. Convert.ToBoolean
                 // reads 0 as false in the scans.
                 int rc = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int n = 0; n < rc; n++)
                {
                    dataGridView1[0, n].Value = 0;
                }

			}
			catch (Exception ex1)
			{

				// The message joins the form name, the method name, the exception message and its
				// source with "~" separators. It is shown first and then logged, and the exception
				// goes no further, so a caller never sees the failure.
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
				System.Windows.Forms.MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Prints rptInvoiceDetailsList.rpt by passing the joined IM_Id list as the strIds1
		/// parameter; no report tables are involved. The report goes by email when chkEmail is
		/// checked, else by WhatsApp when chkWhatsapp is checked, else to an on-screen viewer.
		/// </summary>
		public void Print_InvoiceListdetailNew()
		{
			try
			{
                string SelRecId = "";
				// cnt is one less than the row count, so the reference guard below leaves out the
				// last grid row. That is the same row dataGridView1_CellEnter keeps read-only and
				// the double-click handler ignores.
				int cnt = dataGridView1.Rows.Count - 1;
				DateTime fromDate = amPeriod.FromDate;
				DateTime toDate = amPeriod.ToDate;
                int cnt1 = 0;
                long[] CustId = new long[cnt];

                // A checked, visible row showing "reference" in column 5 ends the method with a
                // warning before any ids are collected.
                for (int i = 0; i < cnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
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

                fromDate = amPeriod.FromDate;
                toDate = amPeriod.ToDate;

                cnt1 = 0;
                // This pass covers every row, the last included. Each checked, visible row adds
                // its IM_Id and a comma, so ids 12 and 15 give "12,15," here.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long ID = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // long.Parse throws on an empty or non-numeric IM_Id cell. The catch
                            // below then reports it and no report opens.
                            ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            SelRecId = SelRecId + ID.ToString() + ",";
                            CustId[cnt1] = ID;
                            cnt1++;
                        }
                    }
                }

                if (cnt1 > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // Dropping the last character removes the trailing comma, so "12,15," becomes
                // "12,15". The Length test keeps Substring from getting -1 on an empty string,
                // although the count check above has already returned in that case.
                if (SelRecId.Length > 0)
                {
                    SelRecId = SelRecId.Substring(0, SelRecId.Length - 1);
                }

                // ChkWithAddress decides HeaderVisible: "Y" when checked and "N" otherwise. The
                // initial "Y" is always replaced by one of the two branches.
                string strShowAdd = "Y";

                if (this.ChkWithAddress.Checked == true)
                {
                    strShowAdd = "Y";
                }
                else
                {
                    strShowAdd = "N";
                }

                string strPaymtDays = "N";

                if (this.chkWithPymtDays.Checked == true)
                {
                    strPaymtDays = "Y";
                }
                else
                {
                    strPaymtDays = "N";
                }
                Reports.Master.rptViewer rpt = new Reports.Master.rptViewer();

                rpt.ReportName = "rptInvoiceDetailsList.rpt";

                // The header is "From :  " and the short from date, then three spaces, then "To :
                // " and the short to date. Both dates use the current culture's short date format.
                string strHeader = "From :  " + fromDate.ToShortDateString() + "   To :  " + toDate.ToShortDateString();

                rpt.ReportPath = Program.oGlobal.RptPath;

                // Each parameter is given by name, with its value as the third AmisysItem
                // argument. OrderBy is fixed at "D" here, unlike Print_GSTSummary, which reads it
                // from cmbOrderBy.
                List<AmisysItem> List = new List<AmisysItem>();
                List.Add(new AmisysItem("HeaderVisible", 0, strShowAdd, 0));
                List.Add(new AmisysItem("strIds1", 0, SelRecId, 0));
                List.Add(new AmisysItem("PymtDaysFlag", 0, strPaymtDays, 0));
                List.Add(new AmisysItem("OrderBy", 0, "D", 0));
                List.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                List.Add(new AmisysItem("Header", 0, strHeader, 0));
                rpt.ParameterList = List;


                // chkEmail wins when both boxes are checked, because the WhatsApp branch is an
                // else-if.
                if (chkEmail.Checked == true)
                {
                    rpt.blnmail = true;
                    // MailId and WhatsAppNo are form fields read at this moment, so they must
                    // already hold the recipient before the print runs.
                    rpt.ToEmail = MailId;
                    rpt.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string PdfFile = "";
                    SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                    saveFileDialog1.Title = "Save PDF Files";
                    // If the save dialog is cancelled, nothing is sent.
                    if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // ".pdf" is added when the chosen name lacks it, so "march" becomes
                        // "march.pdf". A name that already ends in .pdf is kept as it is.
                        PdfFile = saveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFileDialog1.FileName : saveFileDialog1.FileName + ".pdf";
                    }
                    else
                    {
                        // Returning here also skips the grid clearing at the end, so the rows stay
                        // checked when no file is chosen.
                        return;
                    }
                    rpt.FileName = PdfFile;
                    rpt.blnwhatapp = true;
                    rpt.ToNumber = WhatsAppNo;
                    rpt.Load_Function();
                }
                else
                {
                    rpt.Show();
                }

                // This is reached after email, WhatsApp or viewer delivery alike. Every row's
                // column 0 is set back to 0.
                int rc = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rc; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }


			}
			catch (Exception ex1)
			{
				// Same handling as the other methods: the error is shown, then logged, and then
				// swallowed.
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
				System.Windows.Forms.MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Prints one of eight GST or TCS summary reports, chosen by the exact text of
		/// cmbPrintList. It passes the selected IM_Id list, the period and a sub header as
		/// parameters. Unlike the invoice list prints, it has no "reference" guard on column 5.
		/// </summary>
		public void Print_GSTSummary()
		{
			try
			{
                string SelRecId = "";
				int cnt;
                cnt = dataGridView1.Rows.Count - 1;
				
				DateTime fromDate = amPeriod.FromDate;
				DateTime toDate = amPeriod.ToDate;
                int cnt1 = 0;
               

                // Collects every checked, visible row, the last included, into a comma list
                // counted by cnt1.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long ID = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            SelRecId = SelRecId + ID.ToString() + ",";
                            cnt1++;
                        }
                    }
                }

                if (cnt1 > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // Removes the trailing comma left by the loop.
                if (SelRecId.Length > 0)
                {
                    SelRecId = SelRecId.Substring(0, SelRecId.Length - 1);
                }

                string strShowAdd = "Y";

                if (this.ChkWithAddress.Checked == true)
                {
                    strShowAdd = "Y";
                }
                else
                {
                    strShowAdd = "N";
                }

                // A cmbOrderBy text of "Date" gives "D"; any other text, an empty one included,
                // gives "N".
                string strOrderBy = "D";

                if (cmbOrderBy.Text == "Date")
                {
                    strOrderBy = "D";
                }
                else
                {
                    strOrderBy = "N";
                }
                Reports.Master.rptViewer rpt = new Reports.Master.rptViewer();
                // Matching is exact and case-sensitive. A cmbPrintList text not in this chain
                // leaves ReportName unassigned here, while the rest of the setup still runs.
                if (cmbPrintList.Text == "GST Summary")
                {
                    rpt.ReportName = "rptSalesGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "TCS Summary")
                {
                    rpt.ReportName = "rptSalesTCSSummary.rpt";
                }
                else if (cmbPrintList.Text == "CustWise TCS Summary")
                {
                    rpt.ReportName = "rptSalesTCSSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    rpt.ReportName = "rptSalesGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    rpt.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    rpt.ReportName = "rptSalesGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    rpt.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {
                    rpt.ReportName = "rptSalesGSTSummary1.rpt";
                }

                // Uses the same header format as Print_InvoiceListdetailNew. FromDate and ToDate
                // are also passed on their own as short date strings.
                string strHeader = "From :  " + fromDate.ToShortDateString() + "   To :  " + toDate.ToShortDateString();

                rpt.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> List = new List<AmisysItem>();
                List.Add(new AmisysItem("HeaderVisible", 0, strShowAdd, 0));
                List.Add(new AmisysItem("strIds1", 0, SelRecId, 0));
                List.Add(new AmisysItem("OrderBy", 0, strOrderBy, 0));
                List.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                List.Add(new AmisysItem("Header", 0, strHeader, 0));
                List.Add(new AmisysItem("FromDate", 0, fromDate.ToShortDateString(), 0));
                List.Add(new AmisysItem("ToDate", 0, toDate.ToShortDateString(), 0));

                // "--ALL--" becomes an empty SubHeader, so the sub header shows only a specific
                // cmbRegisterd choice.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    List.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    List.Add(new AmisysItem("SubHeader", 0, "", 0));
                }
                rpt.ParameterList = List;


                // Delivery uses the same order as Print_InvoiceListdetailNew: email first, then
                // WhatsApp, then the viewer.
                if (chkEmail.Checked == true)
                {
                    rpt.blnmail = true;
                    rpt.ToEmail = MailId;
                    rpt.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string PdfFile = "";
                    SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                    saveFileDialog1.Title = "Save PDF Files";
                    // Cancelling the dialog returns before the grid is cleared, as in the invoice
                    // list print.
                    if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        PdfFile = saveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFileDialog1.FileName : saveFileDialog1.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }
                    rpt.FileName = PdfFile;
                    rpt.blnwhatapp = true;
                    rpt.ToNumber = WhatsAppNo;
                    rpt.Load_Function();
                }
                else
                {
                    rpt.Show();
                }


                // Unchecks every row and chkSelectAll once the report has been handed off.
                int rc = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rc; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }


			}
			catch (Exception ex1)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
				System.Windows.Forms.MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// When the box is left empty, restores the placeholder and rebinds the grid to a fresh
		/// DataView over dt, which shows every row of dt again.
		/// </summary>
		private void txtSerch_Leave(object sender, EventArgs e)
		{
			try
			{
				if (txtSerch.Text.Length.Equals(0))
				{
					// The placeholder is assigned before rebinding. The TextChanged event it
					// raises sees the placeholder and skips the search, so only the full view
					// below is bound.
					txtSerch.Text = "type what you looking";
					DataView dv = new DataView(dt);
					dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
					dataGridView1.DataSource = dv;
					Set_Color_CalculateTotal();
				}
			}
			catch (Exception ex1)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
				System.Windows.Forms.MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Any text other than the exact placeholder, an empty string included, goes to
		/// AmiGridView.Serch_New, with the grid, the box and dt passed by reference. This handler
		/// has no try block, so an exception from the search is not caught here.
		/// </summary>
		private void txtSerch_TextChanged(object sender, EventArgs e)
		{
			if (txtSerch.Text == "type what you looking")
			{
				return;
			}
			AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
		}

		/// <summary>
		/// Makes only column 0 editable, and only outside the last row, by switching the whole
		/// grid's ReadOnly flag each time a cell is entered. With 10 rows, entering row 9 (the
		/// last) or any cell in column 3 sets ReadOnly to true; column 0 of row 4 sets it to false.
		/// </summary>
		private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// A start line is written to the log on every cell entry.
				Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start ");

				// With no current cell, cell is null and ColumnIndex throws; the catch reports it.
				DataGridViewCell cell = dataGridView1.CurrentCell;
				int rows = dataGridView1.Rows.Count;
				int col = cell.ColumnIndex;
				int row = cell.RowIndex;

				if ((col != 0) || (row == rows - 1))
				{
					dataGridView1.ReadOnly = true;
				}
				else
				{
					dataGridView1.ReadOnly = false;
				}
			}
			catch (Exception ex1)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
				System.Windows.Forms.MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Reloads the grid only while FilterFlag equals "T". Any other value leaves the grid as it
		/// is when the user selection changes.
		/// </summary>
		private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
		{
			try
			{
				if (FilterFlag == "T")
				{
					Fill_InviceGridView();
				}
			}
			catch (Exception ex1)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
				System.Windows.Forms.MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Fills report tables for AgentWiseOutstanding.rpt in up to two passes, then shows it with
		/// only MacId as a parameter. Rows colored LightYellow in column 1 go through
		/// Insert_DataFromReference_In_RptInvoice, and only when chkShowreference is checked. All
		/// other checked rows go through Insert_AgentOutsatnding_In_RptInvoiceNew. The check boxes
		/// are left as they are afterwards.
		/// </summary>
		private void Print_AgentWiseOutstanding()
		{
			try
			{
				string SelRecId = "";
				int cnt = 0;
				int cnt1 = dataGridView1.Rows.Count;
				// The tables are cleared before any selection check. Even a run that later stops
				// with the warning has already called Delete_rpt_invoice.
				int vl = Program.ObjInvoiceDL.Delete_rpt_invoice(0L);
				SelRecId = "";

                if (this.chkShowreference.Checked == true)
                {
                    for (int i = 0; i < cnt1; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long ID = 0;
                            // The colors are compared as text. A cell styled with the named
                            // Color.LightYellow matches, but one set from the same ARGB numbers
                            // prints differently and does not.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    SelRecId = SelRecId + ID.ToString() + ",";
                                    cnt++;
                                }
                            }
                        }
                    }
                    // cnt is not reset between the two passes, so the warning below fires only
                    // when neither pass found a row. If only LightYellow rows are checked, the
                    // method carries on and skips the second insert.
                    if (cnt > 0)
                    {
                        SelRecId = SelRecId.Substring(0, SelRecId.Length - 1);
                        vl = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(SelRecId);
                    }
                    else
                    {
                        SelRecId = "";
                    }
                }

                // SelRecId is cleared so the second pass builds a fresh list without the
                // LightYellow ids.
                SelRecId = "";
                for (int i = 0; i < cnt1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long ID = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                SelRecId = SelRecId + ID.ToString() + ",";
                                cnt++;
                            }
                        }
                    }
                }

				if (cnt <= 0)
				{
					MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

                // Insert_AgentOutsatnding_In_RptInvoiceNew is called only when this pass found
                // ids, and always with an empty second argument.
                if (SelRecId.Length > 0)
                {
                    SelRecId = SelRecId.Substring(0, SelRecId.Length - 1);
                    Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(SelRecId, "");
                }
                else
                {
                    SelRecId = "";
                }
				
				Reports.Master.rptViewerCustomer rpt = new Reports.Master.rptViewerCustomer();
				rpt.ReportName = "AgentWiseOutstanding.rpt";
				rpt.ReportPath = Program.oGlobal.RptPath;
				// As in Print_InvoiceListdetail, the count is 3 while only item[0], the MacId, is
				// filled.
				rpt.ParameterFieldCount = 3;
                rpt.item[0] = Program.oGlobal.MacId.ToString();
				rpt.Show();
			}
			catch (Exception ex1)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
				System.Windows.Forms.MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Prints rptAgentWiseDueList.rpt from the checked, visible rows not colored LightYellow,
		/// passing only HeaderVisible and strIds1. It always opens the viewer and has no email or
		/// WhatsApp path. Unlike Print_AgentWiseOutstanding, it does not touch the report tables,
		/// and it unchecks every row afterwards.
		/// </summary>
		private void Print_AgentWiseOutstandingNew()
		{
			try
			{
				int cnt = dataGridView1.Rows.Count - 1;
				DateTime fromDate = amPeriod.FromDate;
				DateTime toDate = amPeriod.ToDate;
				int cnt1 = 0;
				long[] CustId = new long[cnt];
                string SelRecId="";


                // LightYellow rows are skipped whether or not chkShowreference is checked, and
                // every row, the last included, is scanned.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long ID = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                CustId[cnt1] = ID;
                                SelRecId = SelRecId + ID.ToString() + ",";
                                cnt1++;
                            }
                        }
                    }
                }

                if (cnt1 > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                if (SelRecId.Length > 0)
                {
                    SelRecId = SelRecId.Substring(0, SelRecId.Length - 1);
                }

                string strShowAdd = "Y";

                if (this.ChkWithAddress.Checked == true)
                {
                    strShowAdd = "Y";
                }
                else
                {
                    strShowAdd = "N";
                }


				Reports.Master.rptViewer rpt = new Reports.Master.rptViewer();

				rpt.ReportName = "rptAgentWiseDueList.rpt";

				string strHeader = "From :  " + fromDate.ToShortDateString() + "   To :  " + toDate.ToShortDateString();

				rpt.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> List = new List<AmisysItem>();
                List.Add(new AmisysItem("HeaderVisible", 0, strShowAdd, 0));
				List.Add(new AmisysItem("strIds1", 0, SelRecId, 0));
				rpt.ParameterList = List;
				rpt.Show();


                int rc = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rc; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
                

			}
			catch (Exception ex1)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
				System.Windows.Forms.MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Fills report tables and shows AgentCustSummary.rpt when cmbPrintList reads "AgentWise
		/// CustList", otherwise AgentSummary.rpt, with only MacId as a parameter. It follows the
		/// same two-pass scheme as Print_AgentWiseOutstanding, but both passes stop before the last
		/// grid row. The second insert gets "C" for "AgentWise CustList" and "" for anything else.
		/// </summary>
		private void Print_AgentWiseCustSumary()
		{
			try
			{
				string PrintList = cmbPrintList.Text.ToString();
				string SelRecId = "";
				int cnt = 0;
                // As in Print_AgentWiseOutstanding, the tables are cleared before the selection is
                // checked.
                int vl1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                int vl = 0;
                SelRecId = "";
				int cnt1 = dataGridView1.Rows.Count - 1;

                if (this.chkShowreference.Checked == true)
                {
                    for (int i = 0; i < cnt1; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long ID = 0;
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    // Only for "Agent Summary", a LightYellow row showing
                                    // "reference" in column 5 ends the method with a warning. By
                                    // then the tables are already cleared, and any earlier
                                    // LightYellow rows have been listed but not inserted.
                                    if (PrintList == "Agent Summary")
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
                                    ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    SelRecId = SelRecId + ID.ToString() + ",";
                                    cnt++;
                                }
                            }
                        }
                    }
                    // cnt carries over into the second pass, so LightYellow rows alone are enough
                    // to get past the warning below.
                    if (cnt > 0)
                    {
                        SelRecId = SelRecId.Substring(0, SelRecId.Length - 1);
                        vl = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(SelRecId);
                    }
                    else
                    {
                        SelRecId = "";
                    }
                }
                SelRecId = "";
                for (int i = 0; i < cnt1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long ID = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                SelRecId = SelRecId + ID.ToString() + ",";
                                cnt++;
                            }
                        }
                    }
                }

                if (cnt > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                if (SelRecId.Length > 0)
                {
                    SelRecId = SelRecId.Substring(0, SelRecId.Length - 1);
                    // The flag passed here and the report name chosen below both depend on the
                    // same "AgentWise CustList" text.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(SelRecId, "C");
                    }
                    else
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(SelRecId, "");
                    }
                }
                else
                {
                    SelRecId = "";
                }

				Reports.Master.rptViewerCustomer rpt = new Reports.Master.rptViewerCustomer();

                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    rpt.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    rpt.ReportName = "AgentSummary.rpt";
                }
				rpt.ReportPath = Program.oGlobal.RptPath;
				rpt.ParameterFieldCount = 3;
                rpt.item[0] = Program.oGlobal.MacId.ToString();
				rpt.Show();
			}
			catch (Exception ex1)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
				System.Windows.Forms.MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Shows AgentSummary1.rpt when cmbPrintList reads "Agent Summary", otherwise
		/// AgentCustSummary1.rpt. It passes HeaderVisible and the strIds1 list of checked, visible
		/// rows not colored LightYellow. No report tables are touched, and every row is unchecked
		/// afterwards.
		/// </summary>
		private void Print_AgentWiseCustSumaryNew()
		{
			try
			{
				string PrintList = cmbPrintList.Text.ToString();
               
				int cnt = dataGridView1.Rows.Count - 1;
                // The "reference" guard runs only when chkShowreference is checked and the combo
                // text is exactly "Agent summaryNew". For that text, the report chosen below is
                // AgentCustSummary1.rpt, because it does not equal "Agent Summary".
                if (this.chkShowreference.Checked == true)
                {
                    for (int i = 0; i < cnt; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                if (PrintList == "Agent summaryNew")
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
				DateTime fromDate = amPeriod.FromDate;
				DateTime toDate = amPeriod.ToDate;
				int cnt1 = 0;
				long[] CustId = new long[cnt];
                string SelRecId = "";


                // This pass covers every row, the last included, while the guard above stops one
                // row short.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long ID = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                CustId[cnt1] = ID;
                                SelRecId = SelRecId + ID.ToString() + ",";
                                cnt1++;
                            }
                        }
                    }
                }

                if (cnt1 > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                if (SelRecId.Length > 0)
                {
                    SelRecId = SelRecId.Substring(0, SelRecId.Length - 1);
                }

                string strShowAdd = "Y";

                if (this.ChkWithAddress.Checked == true)
                {
                    strShowAdd = "Y";
                }
                else
                {
                    strShowAdd = "N";
                }

				Reports.Master.rptViewer rpt = new Reports.Master.rptViewer();
                if (PrintList == "Agent Summary")
                {
                    rpt.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    rpt.ReportName = "AgentCustSummary1.rpt";
                }

				string strHeader = "From :  " + fromDate.ToShortDateString() + "   To :  " + toDate.ToShortDateString();

				rpt.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> List = new List<AmisysItem>();
                List.Add(new AmisysItem("HeaderVisible", 0, strShowAdd, 0));
                List.Add(new AmisysItem("strIds1", 0, SelRecId, 0));
				rpt.ParameterList = List;
				rpt.Show();


                int rc = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rc; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }


			}
			catch (Exception ex1)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
				System.Windows.Forms.MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

        /// <summary>
        /// Any change of the check box, on or off, sets amPeriod to "MONTHWISE" with the all-months
        /// entry. Both settings are made before Fill_InviceGridView reloads the grid.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				amPeriod.Period = "MONTHWISE";
				amPeriod.Month = "-------All-------";

				Fill_InviceGridView();
			}
			catch (Exception ex1)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
				System.Windows.Forms.MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Reloads the grid on every change of chkShowreference, in either direction.
		/// </summary>
		private void chkShowreference_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				Fill_InviceGridView();
			}
			catch (Exception ex1)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
				System.Windows.Forms.MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		#endregion

        #endregion

        /// <summary>
        /// Opens frmTranaction as a modal dialog for the double-clicked row. It is filled from that
        /// row's IM_Id, IM_StrInvNo, IM_Date, CustName and IM_BillAmt cells, with TableName set to
        /// "invoice_transaction".
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				frmTranaction frm = new frmTranaction();
				DataGridViewRow r = new DataGridViewRow();
				r = dataGridView1.CurrentRow;
				int i = r.Index;
                // The last grid row is ignored, as in dataGridView1_CellEnter; frm has been
                // created but is never shown on that path.
                if (dataGridView1.Rows.Count - 1 == i)
                {
                    return ;
                }

                // IM_Id and IM_Date are converted from their text. Text that is not a number or a
                // date throws, the catch reports it, and no dialog appears.
                long InvId = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());

				frm.Id = InvId;
				frm.InvoiceNum = dataGridView1["IM_StrInvNo", i].Value.ToString();
				frm.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
				frm.AccName = dataGridView1["CustName",i].Value.ToString();
				frm.Amt = dataGridView1["IM_BillAmt", i].Value.ToString();
				frm.TableName = "invoice_transaction";
				frm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				frm.ShowDialog();
			}
			catch (Exception ex1)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
				System.Windows.Forms.MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void lblHeader_Click(object sender, EventArgs e)
		{

		}

		#region "agent listing "
		/// <summary>
		/// On a new agent choice, reads that agent's AD_Email into AgentEmail and then reloads the
		/// grid.
		/// </summary>
		private void alstagent_SelIndexChanged()
		{

			try
			{
				// AgentEmail is emptied first. A SelId of 0 or less, or an agent without an email,
				// then leaves it empty instead of keeping the previous agent's address.
				AgentEmail = "";
				long Accid = alstagent.SelId;
				if (Accid > 0)
				{
					DataTable dtable = new DataTable();
					Program.ObjAccountDL.ReadAccountNew_DataTable(Accid, ref dtable);

					// A database null passes the first test, but its ToString gives "", so the
					// second test rejects it. If ReadAccountNew_DataTable returns no rows, Rows[0]
					// throws, the catch reports it, and Fill_InviceGridView is skipped.
					if (dtable.Rows[0]["AD_Email"] != null && dtable.Rows[0]["AD_Email"].ToString() != "")
					{
						AgentEmail = dtable.Rows[0]["AD_Email"].ToString();
					}
				}
				// The grid is reloaded for every agent choice that gets this far, including a
				// SelId of 0 or less.
				Fill_InviceGridView();
			}
			catch (Exception ex1)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
				System.Windows.Forms.MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Sets up alstagent before it shows its list. The list is placed at fixed offsets to the
		/// right of and below gbWork's location, and it gets Program.MyCmp2, the section name
		/// "UserAccountList12" and the agent group number as text.
		/// </summary>
		private void alstagent_ShowList()
		{
			try
			{
				alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;

				alstagent.objCmp = Program.MyCmp2;
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString() ;
			}
			catch (Exception ex1)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
				System.Windows.Forms.MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		#endregion
	}
}

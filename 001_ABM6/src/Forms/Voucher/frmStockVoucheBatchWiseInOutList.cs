/*
 * Lists stock vouchers in a grid with a totals row at the bottom, and lets the user view, edit,
 * delete or print them. The list can be narrowed by a period, an optional voucher-number range and
 * a lot/bill number. Every refresh goes through filInvoiceGrid, which copies the period and bill
 * number into fields, and then through Fillgv, which parses the number range, fills a DataTable
 * through the stock master object and binds it. View, Edit and Delete pick one voucher id, either
 * from ticked check boxes in column 0 or from the current row depending on the global
 * CurrentRowFlag, and pass it to the entry form or to the delete call. GvId, intRow and SaveFlag
 * carry that choice to the Activated handler, which refills the grid when focus comes back after
 * an edit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM_6.Properties;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace ABM_6.Forms.Voucher
{
	public class frmStockVoucheBatchWiseInOutList : System.Windows.Forms.Form
	{
		/// <summary>
		/// Fdate and Tdate are copied from the period control in filInvoiceGrid, and Fillgv reads
		/// these copies rather than the control.
		/// </summary>
		private DateTime Fdate;

		private DateTime Tdate;

		/// <summary>
		/// Lot/bill filter captured by filInvoiceGrid; set to an empty string when the lot text box
		/// is blank.
		/// </summary>
		private string BillNo = "";

		private string VchFlag = "";

		/// <summary>
		/// Id (S_Id column) of the voucher chosen by View, Edit or Delete; Activated treats GvId
		/// &gt; 0 with intRow &gt;= 0 as the sign that a voucher was opened from this list.
		/// </summary>
		public long GvId;

		/// <summary>
		/// Grid row index of the chosen voucher, -1 when none; reset after the post-edit refresh in
		/// Activated.
		/// </summary>
		public int intRow = -1;

		/// <summary>
		/// Mode last used to open the entry form ("View" or "Edit"); only "Edit" makes Activated
		/// refill the grid.
		/// </summary>
		public string SaveFlag = "New";

		public long editId;

		private Weldano.InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();

		private ABM6_Voucher.Defination.StockMaster ObjStockMaster = new ABM6_Voucher.Defination.StockMaster(Program.MyCmp2, Program.oGlobal);

		private string LogMessage;

		/// <summary>
		/// Table bound to the grid by Fillgv; the search handlers filter and rebind this same
		/// table, so it must be filled before they run.
		/// </summary>
		private DataTable dt;

		/// <summary>
		/// Recipient passed to the report viewer in the email branch of Print_ListNew.
		/// </summary>
		public string MailId = "";

		private string WhatsAppNo = "";

		private System.Windows.Forms.Panel pnlHeader;

		private System.Windows.Forms.Label lblHeader;

		private System.Windows.Forms.GroupBox gbMain;

		private System.Windows.Forms.Panel pnlFooter;

		private System.Windows.Forms.Button btnCancel;

		private System.Windows.Forms.Button btnDelete;

		private System.Windows.Forms.Button btnEdit;

		private System.Windows.Forms.Label label10;

		private System.Windows.Forms.Label label2;

		private System.Windows.Forms.Button btnfilter;

		private System.Windows.Forms.TextBox txtstockno;

		private System.Windows.Forms.GroupBox gbWork;

		private System.Windows.Forms.CheckBox chkSelectAll;

		private System.Windows.Forms.DataGridView dataGridView1;

		private System.Windows.Forms.Button btnview;

		private System.Windows.Forms.Label label4;

		private System.Windows.Forms.TextBox txtbillno;

		private System.Windows.Forms.TextBox txtSerch;

		private System.Windows.Forms.PictureBox imgSerch;

		private System.Windows.Forms.GroupBox gbWork1;

		private AmisysPeriodL.AmisysPeriodL weldanoPeriod1;

		private System.Windows.Forms.CheckBox chkWithAddress;

		private System.Windows.Forms.GroupBox groupBox1;

		private System.Windows.Forms.Button btnPrintNew;

		private System.Windows.Forms.ComboBox cmbPrintList;

		private System.Windows.Forms.CheckBox chkPrintPreview;

		private System.Windows.Forms.CheckBox chkWhatsapp;

		private System.Windows.Forms.CheckBox chkEmail;

		private System.Windows.Forms.CheckBox chkwhatsappnew;

		private System.Windows.Forms.DataGridViewCheckBoxColumn Ochk = new System.Windows.Forms.DataGridViewCheckBoxColumn();

		private IContainer components = null;

		public frmStockVoucheBatchWiseInOutList()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Applies theme and user rights only; the grid columns and data are set up in the
		/// Activated handler.
		/// </summary>
		private void frmStockVoucheBatchWiseInOutList_Load(object sender, EventArgs e)
		{
			try
			{
				Program.oGlobal.objLog.WriteFormLog(string.Concat(Name, " ~  ", MethodBase.GetCurrentMethod().Name, "() ~   Start."));
				Weldano.AmiTheme2016.ApplyTheme(this);
				Program.oGlobal.UserStatus(this, Program.LstUserRights);
				Program.oGlobal.objLog.WriteLog(string.Concat(Name, " ~  ", MethodBase.GetCurrentMethod().Name, "() ~   End."));
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				LogMessage = string.Concat("Err ~ ", Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", ex2.Message, " Source : ", ex2.Source);
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Runs whenever the form becomes active, including when focus comes back from the voucher
		/// entry form.
		/// </summary>
		private void frmStockVoucheBatchWiseInOutList_Activated(object sender, EventArgs e)
		{
			try
			{
				Program.oGlobal.objLog.WriteFormLog(string.Concat(Name, " ~  ", MethodBase.GetCurrentMethod().Name, "() ~   Start."));
				Weldano.AmiTheme2016.ApplyTheme(this);
				Program.oGlobal.UserStatus(this, Program.LstUserRights);
				// The non-short-circuit & evaluates both sides; the condition holds only after
				// View or Edit has stored a row and an id.
				if (intRow >= 0 & GvId > 0L)
				{
					// With a stored row and id but SaveFlag "View", neither the refresh nor the
					// setup branch runs, yet the print list and context menu below are still
					// rebuilt.
					if (SaveFlag == "Edit")
					{
						// Refills the grid so edits show, then clears the row and id so the next
						// activation takes the full setup path; the early return skips the menu
						// rebuild.
						filInvoiceGrid();
						intRow = -1;
						GvId = 0L;
						return;
					}
				}
				else
				{
					// Full setup: rebuild the columns, set FromDate and ToDate to the current
					// date, leave the period mode as MONTHWISE after a DATEWISE assignment, and
					// reload. Any date range the user had picked is replaced.
					AddColumns();
					weldanoPeriod1.FromDate = Convert.ToDateTime(DateAndTime.Now);
					weldanoPeriod1.ToDate = Convert.ToDateTime(DateAndTime.Now);
					weldanoPeriod1.Period = "DATEWISE";
					weldanoPeriod1.Period = "MONTHWISE";
					filInvoiceGrid();
				}
				// These two entries drive btnPrintNew_Click: "Print" goes to Print_Invoice1, and
				// any other text goes to Print_ListNew.
				cmbPrintList.Items.Clear();
				cmbPrintList.Items.Add("Print");
				cmbPrintList.Items.Add("PrintList");
				cmbPrintList.Text = cmbPrintList.Items[0].ToString();
				// The menu strip is shared through Program.oGlobal, so it is cleared before items
				// are added; otherwise each activation would stack another View/Edit/Delete set.
				Program.oGlobal.CMenuStrip.Items.Clear();
				Program.oGlobal.CMenuStrip.Items.Add("&View", Resources.View, btnview_Click);
				Program.oGlobal.CMenuStrip.Items.Add("&Edit", Resources.Edit, btnEdit_Click);
				Program.oGlobal.CMenuStrip.Items.Add("&Delete", Resources.Delete, btnDelete_Click);
				dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
				Program.oGlobal.objLog.WriteLog(string.Concat(Name, " ~  ", MethodBase.GetCurrentMethod().Name, "() ~   End."));
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				LogMessage = string.Concat("Err ~ ", Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", ex2.Message, " Source : ", ex2.Source);
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Resolves exactly one voucher id and opens the entry form in "View" mode.
		/// </summary>
		private void btnview_Click(object sender, EventArgs e)
		{
			try
			{
				int intSelRecs = 0;
				// "T" means selection is by ticked check boxes in column 0; any other value uses
				// the grid's current row.
				if (Program.oGlobal.CurrentRowFlag == "T")
				{
					Get_Selected_Invoices(ref intSelRecs, ref GvId);
					// Zero or several ticks are rejected: every tick is cleared, including the
					// totals row, and focus returns to column 0 of the current row.
					if (intSelRecs > 1 || intSelRecs == 0)
					{
						MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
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
					// The last row carries the totals written by Fillgv rather than a voucher, so
					// choosing it does nothing.
					if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
					{
						intRow = dataGridView1.CurrentRow.Index;
						GvId = long.Parse(dataGridView1["S_Id", intRow].Value.ToString());
					}
					else
					{
						return;
					}
				}
				// The entry form is shown first and then filled with the data for GvId.
				frmStockVoucheBatchWiseInOutNew frmStockVoucheBatchWiseInOutNew = new frmStockVoucheBatchWiseInOutNew();
				frmStockVoucheBatchWiseInOutNew.SaveFlag = "View";
				// With "View", the next Activated does not refill the grid.
				SaveFlag = "View";
				frmStockVoucheBatchWiseInOutNew.Flag = "N";
				frmStockVoucheBatchWiseInOutNew.GvId = GvId;
				frmStockVoucheBatchWiseInOutNew.MdiParent = MdiParent;
				frmStockVoucheBatchWiseInOutNew.Show();
				frmStockVoucheBatchWiseInOutNew.Fill_ControlsWithData(GvId);
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				LogMessage = string.Concat("Err ~ ", Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", ex2.Message, " Source : ", ex2.Source);
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Uses the same selection rules as View; setting SaveFlag to "Edit" makes the next
		/// Activated refill the grid so the changes show.
		/// </summary>
		private void btnEdit_Click(object sender, EventArgs e)
		{
			try
			{
				Program.oGlobal.objLog.WriteLog(string.Concat(Name, " ~  ", MethodBase.GetCurrentMethod().Name, "() ~   Start."));
				int intSelRecs = 0;
				if (Program.oGlobal.CurrentRowFlag == "T")
				{
					Get_Selected_Invoices(ref intSelRecs, ref GvId);
					if (intSelRecs > 1 || intSelRecs == 0)
					{
						MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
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
					if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
					{
						intRow = dataGridView1.CurrentRow.Index;
						GvId = long.Parse(dataGridView1["S_Id", intRow].Value.ToString());
					}
					else
					{
						return;
					}
				}
				// intRow was set either by Get_Selected_Invoices or from the current row, so this
				// entry number belongs to the same row as GvId; it is read only for the log line.
				string VchNo = dataGridView1["S_EntryNo", intRow].Value.ToString();
				Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  VchNo : " + VchNo);
				frmStockVoucheBatchWiseInOutNew frmStockVoucheBatchWiseInOutNew = new frmStockVoucheBatchWiseInOutNew();
				frmStockVoucheBatchWiseInOutNew.SaveFlag = "Edit";
				SaveFlag = "Edit";
				frmStockVoucheBatchWiseInOutNew.Flag = "N";
				frmStockVoucheBatchWiseInOutNew.GvId = GvId;
				frmStockVoucheBatchWiseInOutNew.MdiParent = MdiParent;
				frmStockVoucheBatchWiseInOutNew.Show();
				frmStockVoucheBatchWiseInOutNew.Fill_ControlsWithData(GvId);
				Program.oGlobal.objLog.WriteLog(string.Concat(Name, " ~  ", MethodBase.GetCurrentMethod().Name, "() ~   End."));
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				LogMessage = string.Concat("Err ~ ", Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", ex2.Message, " Source : ", ex2.Source);
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Uses the same single-selection rules as View, then asks for confirmation before calling
		/// Delete_Function.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			try
			{
				Program.oGlobal.objLog.WriteLog(string.Concat(Name, " ~  ", MethodBase.GetCurrentMethod().Name, "() ~   Start."));
				int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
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
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["S_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
				DialogResult dialogResult = MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (dialogResult == DialogResult.Yes)
				{
					Delete_Function();
				}
                else if (dialogResult == DialogResult.No)
				{
					Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
				}
				Program.oGlobal.objLog.WriteLog(string.Concat(Name, " ~  ", MethodBase.GetCurrentMethod().Name, "() ~   End."));
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				LogMessage = string.Concat("Err ~ ", Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", ex2.Message, " Source : ", ex2.Source);
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Deletes voucher GvId with type "S" through the stock master and then reloads the grid;
		/// if the delete throws, the message is shown and the grid is left as it was.
		/// </summary>
		public void Delete_Function()
		{
			try
			{
				Program.oGlobal.objLog.WriteLog(string.Concat("DeleteId : ", GvId));
				ObjStockMaster.DeleteStockVoucher(GvId, "S");
				MessageBox.Show("Record Deleted Successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				Program.oGlobal.objLog.WriteLog("Record Deleted Successfully.");
				filInvoiceGrid();
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				LogMessage = string.Concat("Err ~ ", Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", ex2.Message, " Source : ", ex2.Source);
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			try
			{
				Close();
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				LogMessage = string.Concat("Err ~ ", Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", ex2.Message, " Source : ", ex2.Source);
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void btnfilter_Click(object sender, EventArgs e)
		{
			try
			{
				filInvoiceGrid();
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				LogMessage = string.Concat("Err ~ ", Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", ex2.Message, " Source : ", ex2.Source);
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Builds the voucher-number range from txtstockno, reads the vouchers for the stored
		/// period and bill number, binds them, and writes In/Out totals into the grid's last row.
		/// </summary>
		public void Fillgv()
		{
			try
			{
				dt = new DataTable();
				string StartNo = "0";
				string EndNo = "0";
				string StockNo = "";
				string StockNo2 = "";
				// A blank box passes empty strings for both ends of the range.
				if (txtstockno.Text.ToString() != "")
				{
					string strInvoiceNo = txtstockno.Text.ToString();
					if (strInvoiceNo.Contains("-"))
					{
						int strLength = strInvoiceNo.Length;
						int intPos = strInvoiceNo.IndexOf("-");
						// For "12-30", intPos is 2, giving StartNo "12" and EndNo "30". For "-30",
						// intPos is 0, so StartNo keeps "0". For "12-", the text ends at the dash,
						// so EndNo keeps "0".
						if (intPos > 0) StartNo = strInvoiceNo.Substring(0, intPos);
						if (strLength != intPos + 1) EndNo = strInvoiceNo.Substring(intPos + 1);
						string TempNo = "";
						// A reversed range is swapped: "30-12" becomes 12 to 30, and "12-" becomes
						// 0 to 12.
						if (long.Parse(StartNo) > int.Parse(EndNo))
						{
							TempNo = StartNo;
							StartNo = EndNo;
							EndNo = TempNo;
						}
						StockNo = StartNo;
						StockNo2 = EndNo;
					}
					else
					{
						// A single number such as "15" is used as both ends of the range.
						StartNo = txtstockno.Text;
						EndNo = txtstockno.Text;
						StockNo = StartNo;
						StockNo2 = EndNo;
					}
				}
				else
				{
					StockNo = "";
					StockNo2 = "";
				}
				ObjStockMaster.ReadAll_ForStockVoucher_DataTable(ref dt, Fdate, Tdate, StockNo, StockNo2, BillNo, VchFlag);
				dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
				dataGridView1.DataSource = dt;
				if (dt.Rows.Count > 0)
				{
					// A sum over only nulls comes back as DBNull, whose ToString is empty, so no
					// total is written in that case.
					if (dt.Compute("Sum(InQty)", "") != null)
					{
						if (dt.Compute("Sum(InQty)", "").ToString() != "")
						{
							// The total goes into the last grid row, which exists as the new-row
							// placeholder once AddColumns has set AllowUserToAddRows.
							dataGridView1["InQty", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(InQty)", "");
						}
					}
					if (dt.Compute("Sum(OutQty)", "") != null)
					{
						if (dt.Compute("Sum(OutQty)", "").ToString() != "")
						{
							dataGridView1["OutQty", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(OutQty)", "");
						}
					}
				}
				// The totals row is coloured with the program-wide last-row colours; this runs
				// even when the table is empty.
				dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
				dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				LogMessage = string.Concat("Err ~ ", Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", ex2.Message, " Source : ", ex2.Source);
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Columns come from the shared "StockInwardList" layout. AutoGenerateColumns false keeps
		/// the bound table from adding extra columns, and AllowUserToAddRows true supplies the
		/// extra last row that Fillgv uses for totals.
		/// </summary>
		public void AddColumns()
		{
			try
			{
				dataGridView1.Columns.Clear();
				dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
				Weldano.AmiGridView.SetGridViewList("StockInwardList", ref dataGridView1, "T");
				dataGridView1.AllowUserToDeleteRows = false;
				dataGridView1.AutoGenerateColumns = false;
				dataGridView1.AllowUserToAddRows = true;
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				LogMessage = string.Concat("Err ~ ", Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", ex2.Message, " Source : ", ex2.Source);
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Limits the voucher-number box to digits, backspace and a single dash separating a range.
		/// </summary>
		private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				if (txtstockno.Text.Contains("-"))
				{
					char keyChar = e.KeyChar;
					// 48 to 57 are the digit characters '0' to '9', and 8 is backspace; once a
					// dash is present, nothing else can be typed.
					if ((keyChar >= 48 && keyChar <= 57) || keyChar == 8)
					{
						e.Handled = false;
					}
					else
					{
						e.Handled = true;
					}
				}
				else
				{
					char keyChar2 = e.KeyChar;
					// 45 is '-', accepted only while the text has no dash yet.
					if ((keyChar2 >= 48 && keyChar2 <= 57) || keyChar2 == 45 || keyChar2 == 8)
					{
						e.Handled = false;
					}
					else
					{
						e.Handled = true;
					}
				}
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				LogMessage = string.Concat("Err ~ ", Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", ex2.Message, " Source : ", ex2.Source);
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Ticks or clears column 0 on every row except the last one, which holds the totals.
		/// </summary>
		private void chkSelectAll_Click(object sender, EventArgs e)
		{
			try
			{
				if (chkSelectAll.Checked)
				{
					int rowsCount3 = dataGridView1.Rows.Count;
					for (int i = 0; i <= rowsCount3 - 1 - 1; i++)
					{
						dataGridView1[0, i].Value = 1;
					}
				}
				else if (!chkSelectAll.Checked)
				{
					int rowsCount2 = dataGridView1.Rows.Count;
					for (int i = 0; i <= rowsCount2 - 1 - 1; i++)
					{
						dataGridView1[0, i].Value = 0;
					}
				}
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				LogMessage = string.Concat("Err ~ ", Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", ex2.Message, " Source : ", ex2.Source);
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				LogMessage = string.Concat("Err ~ ", Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", ex2.Message, " Source : ", ex2.Source);
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
		}

		/// <summary>
		/// Common refresh path for Activated, the Filter button, Enter, and the reload after a
		/// delete.
		/// </summary>
		public void filInvoiceGrid()
		{
			try
			{
				Fdate = weldanoPeriod1.FromDate;
				Tdate = weldanoPeriod1.ToDate;
				if (txtbillno.Text.ToString() != "")
				{
					BillNo = txtbillno.Text;
				}
				else
				{
					BillNo = "";
				}
				Fillgv();
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				LogMessage = string.Concat("Err ~ ", Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", ex2.Message, " Source : ", ex2.Source);
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// KeyPreview is on, so these keys reach the form before the focused control: Esc (27)
		/// closes the form and Enter (13) refreshes the list.
		/// </summary>
		private void frmStockVoucheBatchWiseInOutList_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				char keyChar = e.KeyChar;
				if (keyChar == 27)
				{
					base.Close();
				}
				if (keyChar == 13)
				{
					filInvoiceGrid();
				}
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				LogMessage = string.Concat("Err ~ ", Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", ex2.Message, " Source : ", ex2.Source);
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// When the search box is left empty, the placeholder text is restored and an unfiltered
		/// view of dt is rebound. Setting the text fires TextChanged, which ignores the
		/// placeholder.
		/// </summary>
		private void txtSerch_Leave(object sender, EventArgs e)
		{
			try
			{
				if (txtSerch.Text.Length.Equals(0))
				{
					txtSerch.Text = "type what you looking";
					DataView deletedRowsView = new DataView(dt);
					dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
					dataGridView1.DataSource = deletedRowsView;
				}
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				LogMessage = string.Concat("Err ~ ", Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", ex2.Message, " Source : ", ex2.Source);
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void txtSerch_TextChanged(object sender, EventArgs e)
		{
			// Filtering is skipped for the placeholder text so the grid is not filtered on it.
			if (txtSerch.Text != "type what you looking")
			{
				Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
			}
		}

		/// <summary>
		/// Clears the global selected customer, item, supplier and agent ids, and stores a new
		/// instance of this form so the next opening gets a form that has not been closed.
		/// </summary>
		private void frmStockVoucheBatchWiseInOutList_FormClosed(object sender, FormClosedEventArgs e)
		{
			Program.oGlobal.SelectedCustomerId = 0L;
			Program.oGlobal.SelectedItemId = 0L;
			Program.oGlobal.SelectedSupplierId = 0L;
			Program.oGlobal.SelectedAgentId = 0L;
			Program.frmZStockVoucherList = new frmStockVoucheBatchWiseInOutList();
		}

		/// <summary>
		/// Leaves the grid read-only except column 0 on voucher rows, so only the check boxes can
		/// be changed and the totals row cannot.
		/// </summary>
		private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			int iRow = e.RowIndex;
			if (e.ColumnIndex != 0 || iRow == dataGridView1.Rows.Count - 1)
			{
				dataGridView1.ReadOnly = true;
			}
			else
			{
				dataGridView1.ReadOnly = false;
			}
		}

		/// <summary>
		/// Scans every row but the totals row and stops at the second tick. intID and intRow end at
		/// the last ticked row visited. For example, ticks on rows 2 and 5 give intSelRecs 2 and
		/// the id of row 5, which callers reject. With no ticks, intID keeps its previous value.
		/// </summary>
		public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
		{
			try
			{
				int gridRows = dataGridView1.Rows.Count;
				intSelRecs = 0;
				for (int i = 0; i <= gridRows - 1 - 1; i++)
				{
					if (Convert.ToBoolean(dataGridView1[0, i].Value))
					{
                        intID = long.Parse(dataGridView1["S_Id", i].Value.ToString());
                        intSelRecs++;
						intRow = i;
						if (intSelRecs > 1)
						{
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				LogMessage = string.Concat("Err ~ ", Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", ex2.Message, " Source : ", ex2.Source);
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void btnPrintNew_Click(object sender, EventArgs e)
		{
			// The choice depends only on the combo text filled in Activated.
			if (cmbPrintList.Text == "Print") { Print_Invoice1(); }
			else { Print_ListNew(); }
		}

		/// <summary>
		/// Prints a list report for every ticked and visible voucher, so rows hidden by the search
		/// are left out, and then clears all ticks.
		/// </summary>
		public void Print_ListNew()
		{
			try
			{
				string strCustIds = "";
				string strItemIds = "";
				DateTime FromDate = weldanoPeriod1.FromDate;
				DateTime ToDate = weldanoPeriod1.ToDate;
				int rowCount = dataGridView1.Rows.Count - 1;
				int intSelRecs = 0;
				int intSelRecs2 = 0;
				// Arrays are sized to the row count minus the totals row; only strArrIds receives
				// ids.
				long[] strArrIds = new long[rowCount];
				long[] strArrIds2 = new long[rowCount];
				for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
				{
					if (!Convert.ToBoolean(dataGridView1[0, i].Value))
					{
						continue;
					}
					long intStkID = 0L;
					if (dataGridView1.Rows[i].Visible)
					{
						intStkID = long.Parse(dataGridView1["S_Id", i].Value.ToString());
						strCustIds = strCustIds + intStkID + ",";
						strArrIds[intSelRecs] = intStkID;
						intSelRecs++;
					}
				}
				if (intSelRecs <= 0 && intSelRecs2 <= 0)
				{
					MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				if (strCustIds.Length > 0)
				{
					// Removes the trailing comma, so "12,15," becomes "12,15".
					strCustIds = Strings.Left(strCustIds, Strings.Len(strCustIds) - 1);
				}
				if (strItemIds.Length > 0)
				{
					strItemIds = Strings.Left(strItemIds, Strings.Len(strItemIds) - 1);
				}
				string strHeaderVisible = "Y";
				// HeaderVisible is "Y" when "With Address" is ticked and "N" otherwise.
				if (chkWithAddress.Checked)
				{
					strHeaderVisible = "Y";
				}
				else
				{
					strHeaderVisible = "N";
				}
				string strPrintViewName = "";
				strPrintViewName = "rptStockVoucherInOutList.rpt";
				string strReportName = "Stock Voucher List";
				// Heading text such as "From :  <from date>   To :  <to date>", using short date
				// strings.
				string strHeaderName = "From :  " + Strings.Trim(FromDate.ToShortDateString()) + "   To :  " + Strings.Trim(ToDate.ToShortDateString());
				ABM_6.Reports.Master.rptViewer rptview = new ABM_6.Reports.Master.rptViewer();
				List<Weldano.AmisysItem> ParameterList2 = new List<Weldano.AmisysItem>();
				// The report is built only when at least one id was collected.
				if (Strings.Len(strCustIds) > 0)
				{
					rptview.ReportName = strPrintViewName;
					rptview.ReportPath = Program.oGlobal.RptPath;
					ParameterList2.Add(new Weldano.AmisysItem("HeaderVisible", 0L, strHeaderVisible, 0d));
					ParameterList2.Add(new Weldano.AmisysItem("strIds1", 0L, strCustIds, 0d));
					ParameterList2.Add(new Weldano.AmisysItem("CurrentYear", 0L, Program.CurrentYear, 0d));
					ParameterList2.Add(new Weldano.AmisysItem("Header", 0L, strHeaderName, 0d));
					string ToDate2 = weldanoPeriod1.ToDate.ToString("yyyy-MM-dd");
					ParameterList2.Add(new Weldano.AmisysItem("Todate", 0L, Conversions.ToString(ToDate2), 0d));
					ParameterList2.Add(new Weldano.AmisysItem("HeaderName", 0L, strReportName, 0d));
					string bankCashIds = "";
					// GetIds receives the bank and cash group ids joined by a comma, and its
					// result is passed to the report as BankAccIds.
					bankCashIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank + "," + Program.oGlobal.GrpCash);
					ParameterList2.Add(new Weldano.AmisysItem("BankAccIds", 0L, bankCashIds, 0d));
					ParameterList2.Add(new Weldano.AmisysItem("CommIds", 0L, Program.oGlobal.CommissionAcc.ToString(), 0d));
					ParameterList2.Add(new Weldano.AmisysItem("BankId", 0L, Program.oGlobal.GrpBank.ToString(), 0d));
					ParameterList2.Add(new Weldano.AmisysItem("CashId", 0L, Program.oGlobal.GrpCash.ToString(), 0d));
					ParameterList2.Add(new Weldano.AmisysItem("DiscId", 0L, Program.oGlobal.ReceiptDiscAcc.ToString(), 0d));
					ParameterList2.Add(new Weldano.AmisysItem("GRId", 0L, Program.oGlobal.GoodsReturnAcc.ToString(), 0d));
					ParameterList2.Add(new Weldano.AmisysItem("RDId", 0L, Program.oGlobal.RateDiffAcc.ToString(), 0d));
					rptview.ParameterList = ParameterList2;
					// The first ticked output option wins: email, then WhatsApp with a saved PDF,
					// then WhatsApp upload, else on-screen preview. These three check boxes start
					// hidden in the designer layout.
					if (chkEmail.Checked)
					{
						rptview.blnmail = true;
						rptview.ToEmail = MailId;
						rptview.Load_Function();
					}
					else if (chkWhatsapp.Checked)
					{
						string fileName = "";
						SaveFileDialog SD = new SaveFileDialog();
						SD.Title = "Save PDF Files";
						// If the dialog is cancelled, fileName stays an empty string and is still
						// handed to the viewer.
						if (SD.ShowDialog() == DialogResult.OK)
						{
							fileName = SD.FileName + ".pdf";
						}
						rptview.FileName = fileName;
						rptview.blnwhatapp = true;
						rptview.ToNumber = WhatsAppNo;
						rptview.Load_Function();
					}
					else if (chkwhatsappnew.Checked)
					{
						rptview.ExportFlag = "T";
						rptview.UploadFlag = "T";
						rptview.blnwhatapp = false;
						rptview.Load_Function();
						// The API is called after Load_Function with the viewer's strAdress and
						// strfileName, and only when a number is set.
						if (!string.IsNullOrEmpty(WhatsAppNo))
						{
							Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", rptview.strAdress, rptview.strfileName);
						}
					}
					else
					{
						rptview.Show();
					}
				}

				// The selection is reset after output so the next print starts with nothing
				// ticked.
				chkSelectAll.Checked = false;
				for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
				{
					dataGridView1[0, i].Value = 0;
				}
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				LogMessage = string.Concat("Err ~ ", Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", ex2.Message, " Source : ", ex2.Source);
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Prints the voucher report for every ticked row except the totals row. Exceptions are not
		/// caught in this method or in btnPrintNew_Click.
		/// </summary>
		public void Print_Invoice1()
		{
			int rowsCount3 = dataGridView1.Rows.Count;
			int intSelRecs = 0;
			string strStockIds = "";
			string strStockIds2 = "";
			List<long> LStockIDs = new List<long>();
			for (int j = 0; j <= rowsCount3 - 1 - 1; j++)
			{
				long intStkId = 0L;
				if (Convert.ToBoolean(dataGridView1[0, j].Value))
				{
					intStkId = long.Parse(dataGridView1["S_Id", j].Value.ToString());

					strStockIds = strStockIds + intStkId.ToString() + ",";
					intSelRecs++;
				}
			}
			if (intSelRecs == 0)
			{
				MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// Safe to cut one character here because at least one id with its trailing comma was
			// added.
			strStockIds = strStockIds.Substring(0, strStockIds.Length - 1);
			string strHeaderVisible = "N";
			if (chkWithAddress.Checked)
			{
				strHeaderVisible = "Y";
			}
			else
			{
				strHeaderVisible = "N";
			}
			// DMFactor comes from the company INI file, section StockInwardList, key MaxCounter1,
			// with "20" used when the key is missing.
			string maxCounterValue1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockInwardList", "MaxCounter1", "20");

			ABM_6.Reports.Master.rptViewer rptview = new ABM_6.Reports.Master.rptViewer();
			rptview.ReportName = "rptStockvouchers.rpt";
			List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();

			rptview.ReportPath = Program.oGlobal.RptPath;
			// Ticking the Preview box sets DirectPrint to "T"; otherwise the viewer's own default
			// is kept.
			if (chkPrintPreview.Checked)
			{
				rptview.DirectPrint = "T";
			}
			ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0L, strHeaderVisible, 0d));
			ParameterList.Add(new Weldano.AmisysItem("strIds1", 0L, strStockIds, 0d));
			// strIds2 is passed as an empty string.
			ParameterList.Add(new Weldano.AmisysItem("strIds2", 0L, strStockIds2, 0d));
			ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0L, maxCounterValue1, 0d));
			ParameterList.Add(new Weldano.AmisysItem("FooterName", 0L, Program.CmpName, 0d));
			rptview.ParameterList = ParameterList;
			rptview.Show();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout and event wiring. The grid starts read-only with no add row until
		/// AddColumns changes that, and the period control's initial dates are replaced in
		/// Activated.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStockVoucheBatchWiseInOutList));
			this.pnlHeader = new System.Windows.Forms.Panel();
			this.lblHeader = new System.Windows.Forms.Label();
			this.gbMain = new System.Windows.Forms.GroupBox();
			this.pnlFooter = new System.Windows.Forms.Panel();
			this.chkPrintPreview = new System.Windows.Forms.CheckBox();
			this.btnPrintNew = new System.Windows.Forms.Button();
			this.cmbPrintList = new System.Windows.Forms.ComboBox();
			this.chkWithAddress = new System.Windows.Forms.CheckBox();
			this.btnview = new System.Windows.Forms.Button();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.gbWork = new System.Windows.Forms.GroupBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtbillno = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.weldanoPeriod1 = new AmisysPeriodL.AmisysPeriodL();
			this.txtstockno = new System.Windows.Forms.TextBox();
			this.btnfilter = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.gbWork1 = new System.Windows.Forms.GroupBox();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.imgSerch = new System.Windows.Forms.PictureBox();
			this.chkSelectAll = new System.Windows.Forms.CheckBox();
			this.txtSerch = new System.Windows.Forms.TextBox();
			this.chkWhatsapp = new System.Windows.Forms.CheckBox();
			this.chkEmail = new System.Windows.Forms.CheckBox();
			this.chkwhatsappnew = new System.Windows.Forms.CheckBox();
			this.pnlHeader.SuspendLayout();
			this.gbMain.SuspendLayout();
			this.pnlFooter.SuspendLayout();
			this.gbWork.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.gbWork1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imgSerch)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlHeader
			// 
			this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlHeader.Controls.Add(this.lblHeader);
			this.pnlHeader.Location = new System.Drawing.Point(6, 13);
			this.pnlHeader.Name = "pnlHeader";
			this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
			this.pnlHeader.TabIndex = 41;
			// 
			// lblHeader
			// 
			this.lblHeader.BackColor = System.Drawing.Color.Turquoise;
			this.lblHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblHeader.Location = new System.Drawing.Point(382, 6);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(318, 45);
			this.lblHeader.TabIndex = 2;
			this.lblHeader.Text = "STOCK VOUCHER LIST";
			this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// gbMain
			// 
			this.gbMain.Controls.Add(this.pnlFooter);
			this.gbMain.Controls.Add(this.pnlHeader);
			this.gbMain.Controls.Add(this.gbWork);
			this.gbMain.Location = new System.Drawing.Point(0, 0);
			this.gbMain.Name = "gbMain";
			this.gbMain.Size = new System.Drawing.Size(1036, 669);
			this.gbMain.TabIndex = 7;
			this.gbMain.TabStop = false;
			this.gbMain.Text = " ";
			// 
			// pnlFooter
			// 
			this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlFooter.Controls.Add(this.chkwhatsappnew);
			this.pnlFooter.Controls.Add(this.chkWhatsapp);
			this.pnlFooter.Controls.Add(this.chkEmail);
			this.pnlFooter.Controls.Add(this.chkPrintPreview);
			this.pnlFooter.Controls.Add(this.btnPrintNew);
			this.pnlFooter.Controls.Add(this.cmbPrintList);
			this.pnlFooter.Controls.Add(this.chkWithAddress);
			this.pnlFooter.Controls.Add(this.btnview);
			this.pnlFooter.Controls.Add(this.btnEdit);
			this.pnlFooter.Controls.Add(this.btnCancel);
			this.pnlFooter.Controls.Add(this.btnDelete);
			this.pnlFooter.Location = new System.Drawing.Point(6, 624);
			this.pnlFooter.Name = "pnlFooter";
			this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
			this.pnlFooter.TabIndex = 1;
			// 
			// chkPrintPreview
			// 
			this.chkPrintPreview.AutoSize = true;
			this.chkPrintPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkPrintPreview.Location = new System.Drawing.Point(4, 21);
			this.chkPrintPreview.Name = "chkPrintPreview";
			this.chkPrintPreview.Size = new System.Drawing.Size(71, 17);
			this.chkPrintPreview.TabIndex = 167;
			this.chkPrintPreview.Text = "Preview";
			this.chkPrintPreview.UseVisualStyleBackColor = true;
			// 
			// btnPrintNew
			// 
			this.btnPrintNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPrintNew.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnPrintNew.ForeColor = System.Drawing.Color.Purple;
			this.btnPrintNew.Location = new System.Drawing.Point(409, 7);
			this.btnPrintNew.Name = "btnPrintNew";
			this.btnPrintNew.Size = new System.Drawing.Size(45, 24);
			this.btnPrintNew.TabIndex = 166;
			this.btnPrintNew.Text = "&Print";
			this.btnPrintNew.UseVisualStyleBackColor = true;
			this.btnPrintNew.Click += new System.EventHandler(this.btnPrintNew_Click);
			// 
			// cmbPrintList
			// 
			this.cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPrintList.FormattingEnabled = true;
			this.cmbPrintList.Location = new System.Drawing.Point(236, 6);
			this.cmbPrintList.Name = "cmbPrintList";
			this.cmbPrintList.Size = new System.Drawing.Size(167, 21);
			this.cmbPrintList.TabIndex = 165;
			// 
			// chkWithAddress
			// 
			this.chkWithAddress.AutoSize = true;
			this.chkWithAddress.Checked = true;
			this.chkWithAddress.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkWithAddress.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.chkWithAddress.Location = new System.Drawing.Point(4, 3);
			this.chkWithAddress.Name = "chkWithAddress";
			this.chkWithAddress.Size = new System.Drawing.Size(107, 21);
			this.chkWithAddress.TabIndex = 54;
			this.chkWithAddress.Text = "With Address";
			this.chkWithAddress.UseVisualStyleBackColor = true;
			// 
			// btnview
			// 
			this.btnview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnview.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnview.ForeColor = System.Drawing.Color.Purple;
			this.btnview.Location = new System.Drawing.Point(552, 3);
			this.btnview.Name = "btnview";
			this.btnview.Size = new System.Drawing.Size(95, 25);
			this.btnview.TabIndex = 41;
			this.btnview.Text = "&View";
			this.btnview.UseVisualStyleBackColor = true;
			this.btnview.Click += new System.EventHandler(this.btnview_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnEdit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnEdit.ForeColor = System.Drawing.Color.Purple;
			this.btnEdit.Location = new System.Drawing.Point(654, 3);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(95, 25);
			this.btnEdit.TabIndex = 35;
			this.btnEdit.Text = "&Edit";
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnCancel.ForeColor = System.Drawing.Color.Purple;
			this.btnCancel.Location = new System.Drawing.Point(854, 3);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(95, 25);
			this.btnCancel.TabIndex = 37;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDelete.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnDelete.ForeColor = System.Drawing.Color.Purple;
			this.btnDelete.Location = new System.Drawing.Point(754, 3);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(95, 25);
			this.btnDelete.TabIndex = 36;
			this.btnDelete.Text = "&Delete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// gbWork
			// 
			this.gbWork.Controls.Add(this.groupBox1);
			this.gbWork.Controls.Add(this.gbWork1);
			this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbWork.Location = new System.Drawing.Point(6, 44);
			this.gbWork.Name = "gbWork";
			this.gbWork.Size = new System.Drawing.Size(1010, 564);
			this.gbWork.TabIndex = 13;
			this.gbWork.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txtbillno);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.weldanoPeriod1);
			this.groupBox1.Controls.Add(this.txtstockno);
			this.groupBox1.Controls.Add(this.btnfilter);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Location = new System.Drawing.Point(4, 10);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(1002, 47);
			this.groupBox1.TabIndex = 21;
			this.groupBox1.TabStop = false;
			// 
			// txtbillno
			// 
			this.txtbillno.Location = new System.Drawing.Point(601, 19);
			this.txtbillno.Name = "txtbillno";
			this.txtbillno.Size = new System.Drawing.Size(83, 23);
			this.txtbillno.TabIndex = 9;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.label10.ForeColor = System.Drawing.Color.Black;
			this.label10.Location = new System.Drawing.Point(6, 19);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(15, 17);
			this.label10.TabIndex = 0;
			this.label10.Text = "&0";
			// 
			// weldanoPeriod1
			// 
			this.weldanoPeriod1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.weldanoPeriod1.FromDate = new System.DateTime(2000, 4, 1, 0, 0, 0, 0);
			this.weldanoPeriod1.Location = new System.Drawing.Point(22, 15);
			this.weldanoPeriod1.Month = "0";
			this.weldanoPeriod1.Name = "weldanoPeriod1";
			this.weldanoPeriod1.Period = "MONTHWISE";
			this.weldanoPeriod1.Size = new System.Drawing.Size(328, 26);
			this.weldanoPeriod1.TabIndex = 1;
			this.weldanoPeriod1.ToDate = new System.DateTime(2000, 3, 31, 0, 0, 0, 0);
			// 
			// txtstockno
			// 
			this.txtstockno.Location = new System.Drawing.Point(453, 18);
			this.txtstockno.Name = "txtstockno";
			this.txtstockno.Size = new System.Drawing.Size(83, 23);
			this.txtstockno.TabIndex = 3;
			this.txtstockno.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvNo_KeyPress);
			// 
			// btnfilter
			// 
			this.btnfilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnfilter.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnfilter.Location = new System.Drawing.Point(858, 15);
			this.btnfilter.Name = "btnfilter";
			this.btnfilter.Size = new System.Drawing.Size(66, 27);
			this.btnfilter.TabIndex = 10;
			this.btnfilter.Text = "&Filter";
			this.btnfilter.UseVisualStyleBackColor = true;
			this.btnfilter.Click += new System.EventHandler(this.btnfilter_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(356, 21);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 17);
			this.label2.TabIndex = 2;
			this.label2.Text = "&1 StockVch No:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.label4.Location = new System.Drawing.Point(539, 22);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(61, 17);
			this.label4.TabIndex = 8;
			this.label4.Text = "&4 Lot No:";
			// 
			// gbWork1
			// 
			this.gbWork1.Controls.Add(this.dataGridView1);
			this.gbWork1.Controls.Add(this.imgSerch);
			this.gbWork1.Controls.Add(this.chkSelectAll);
			this.gbWork1.Controls.Add(this.txtSerch);
			this.gbWork1.Location = new System.Drawing.Point(4, 62);
			this.gbWork1.Name = "gbWork1";
			this.gbWork1.Size = new System.Drawing.Size(1002, 488);
			this.gbWork1.TabIndex = 189;
			this.gbWork1.TabStop = false;
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Location = new System.Drawing.Point(6, 37);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.Size = new System.Drawing.Size(935, 445);
			this.dataGridView1.TabIndex = 0;
			this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
			this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
			this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
			// 
			// imgSerch
			// 
			this.imgSerch.BackColor = System.Drawing.Color.Transparent;
			this.imgSerch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgSerch.BackgroundImage")));
			this.imgSerch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.imgSerch.Location = new System.Drawing.Point(861, 9);
			this.imgSerch.Name = "imgSerch";
			this.imgSerch.Size = new System.Drawing.Size(27, 18);
			this.imgSerch.TabIndex = 19;
			this.imgSerch.TabStop = false;
			// 
			// chkSelectAll
			// 
			this.chkSelectAll.AutoSize = true;
			this.chkSelectAll.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.chkSelectAll.Location = new System.Drawing.Point(6, 12);
			this.chkSelectAll.Name = "chkSelectAll";
			this.chkSelectAll.Size = new System.Drawing.Size(79, 21);
			this.chkSelectAll.TabIndex = 14;
			this.chkSelectAll.Text = "Select &All";
			this.chkSelectAll.UseVisualStyleBackColor = true;
			this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
			// 
			// txtSerch
			// 
			this.txtSerch.Location = new System.Drawing.Point(748, 11);
			this.txtSerch.Name = "txtSerch";
			this.txtSerch.Size = new System.Drawing.Size(250, 23);
			this.txtSerch.TabIndex = 15;
			this.txtSerch.TextChanged += new System.EventHandler(this.txtSerch_TextChanged);
			this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);
			// 
			// chkWhatsapp
			// 
			this.chkWhatsapp.AutoSize = true;
			this.chkWhatsapp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkWhatsapp.Location = new System.Drawing.Point(128, 3);
			this.chkWhatsapp.Name = "chkWhatsapp";
			this.chkWhatsapp.Size = new System.Drawing.Size(89, 19);
			this.chkWhatsapp.TabIndex = 187;
			this.chkWhatsapp.Text = "WhatsApp";
			this.chkWhatsapp.UseVisualStyleBackColor = true;
			this.chkWhatsapp.Visible = false;
			// 
			// chkEmail
			// 
			this.chkEmail.AutoSize = true;
			this.chkEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkEmail.Location = new System.Drawing.Point(128, 21);
			this.chkEmail.Name = "chkEmail";
			this.chkEmail.Size = new System.Drawing.Size(68, 19);
			this.chkEmail.TabIndex = 186;
			this.chkEmail.Text = "E-Mail";
			this.chkEmail.UseVisualStyleBackColor = true;
			this.chkEmail.Visible = false;
			// 
			// chkwhatsappnew
			// 
			this.chkwhatsappnew.AutoSize = true;
			this.chkwhatsappnew.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkwhatsappnew.Location = new System.Drawing.Point(460, 10);
			this.chkwhatsappnew.Name = "chkwhatsappnew";
			this.chkwhatsappnew.Size = new System.Drawing.Size(89, 19);
			this.chkwhatsappnew.TabIndex = 192;
			this.chkwhatsappnew.Text = "WhatsApp";
			this.chkwhatsappnew.UseVisualStyleBackColor = true;
			this.chkwhatsappnew.Visible = false;
			// 
			// frmStockVoucheBatchWiseInOutList
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(1019, 672);
			this.Controls.Add(this.gbMain);
			this.KeyPreview = true;
			this.Name = "frmStockVoucheBatchWiseInOutList";
			this.Text = "frmStockVoucheBatchWiseInOutList";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.frmStockVoucheBatchWiseInOutList_Load);
			this.Activated += new System.EventHandler(this.frmStockVoucheBatchWiseInOutList_Activated);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmStockVoucheBatchWiseInOutList_FormClosed);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmStockVoucheBatchWiseInOutList_KeyPress);
			this.pnlHeader.ResumeLayout(false);
			this.gbMain.ResumeLayout(false);
			this.pnlFooter.ResumeLayout(false);
			this.pnlFooter.PerformLayout();
			this.gbWork.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.gbWork1.ResumeLayout(false);
			this.gbWork1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imgSerch)).EndInit();
			this.ResumeLayout(false);
		}
	}
}

/*
 * Handles keyboard, focus, grid and lookup events on an invoice entry form, sending each to field
 * validation, a pick-list dialog or a recalculation. Key-press handlers filter characters, either
 * through KeyPressValidation or with inline digit checks, and Enter handlers select the field's
 * text so that typing replaces it. Lookup fields build a frmList dialog from a keyword list
 * fetched by key number, show it modally, copy the chosen text back and then send a Tab to move
 * on. Grid handlers decide for each cell whether editing is allowed and which key filter the
 * editing control gets, and deleting a row recalculates GST and renumbers the rows. Many handlers
 * share one catch block that builds LogMessage, shows it and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM_6.MDI;
using ABM6_Item;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
	public partial class frmGInvoiceDravinixNew : Form
	{
		/// <summary>
		/// Runs after the grid has already removed the row, so InvoiceGridCalculate_GST (which
		/// takes the grid by ref) works only on the remaining rows, and Fill_SequenceNo is called
		/// after it.
		/// </summary>
		private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
		{
			try
			{
				AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
				Fill_SequenceNo();
			}
			catch (Exception ex)
			{
				// The error text joins the form Name, the current method name found by reflection,
				// the exception message and its Source; the same format is used by every handler
				// here that logs.
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Performs the form's one-time setup: theme, user rights, grid columns, cleared controls,
		/// initial focus and field styling.
		/// </summary>
		private void frmGInvoiceDravinixNew_Activated(object sender, EventArgs e)
		{
			try
			{
				Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
				// Detaching the handler first means the setup below runs only on the first
				// activation; otherwise every return of focus to the form, for example after a
				// frmList dialog closes, would run AddColumns and Clear_Controls again. If an
				// exception occurs later in this method, the handler stays detached and the setup
				// is not retried.
				Activated -= frmGInvoiceDravinixNew_Activated;
				AmiTheme2016.ApplyTheme(this);
				Program.oGlobal.UserStatus(this, Program.LstUserRights);
				// Pressing Esc on the form now triggers btnCancel.
				base.CancelButton = btnCancel;
				AddColumns();
				Clear_Controls();
				// Only an empty cmbSales shows the warning; one entry or several pass silently,
				// and setup continues after the message either way.
				if (cmbSales.Items.Count != 1)
				{
					if (cmbSales.Items.Count == 0)
					{
						MessageBox.Show("Create Account of Sales (GST and TAX Invoice)");
					}
				}
				Fill_PrintPreview_CheckBox();
				// A new invoice starts on the customer list; in any other mode the INI key
				// custmoreFlag decides, and only "T" locks the customer (the default "F" leaves it
				// enabled), with focus going to txtLrNo in both cases.
				if (SaveFlag == "New")
				{
					alstcustomerNew.Focus();
				}
				else if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F") == "T")
				{
					alstcustomerNew.Enabled = false;
					txtLrNo.Focus();
				}
				else
				{
					alstcustomerNew.Enabled = true;
					txtLrNo.Focus();
				}
				// txtTotal and txtP are made editable and styled the same way in every mode.
				txtTotal.Enabled = true;
				txtTotal.ReadOnly = false;
				txtTotal.ForeColor = Color.Maroon;
				txtP.Enabled = true;
				txtP.ReadOnly = false;
				txtP.ForeColor = Color.Maroon;
				txtP.Font = new Font("Calibri", 10f, FontStyle.Bold);
				txtTotal.Font = new Font("Calibri", 10f, FontStyle.Bold);
				txtTotal.TextAlign = HorizontalAlignment.Right;
				// This runs after Fill_PrintPreview_CheckBox, so the INI setting sets the final
				// check state; the default "T" checks the box, and any other stored value clears
				// it.
				if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T") == "T")
				{
					chkPrintPreview.Checked = true;
				}
				else
				{
					chkPrintPreview.Checked = false;
				}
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
		/// The filtering rules live in KeyPressValidation, which gets the textbox by ref together
		/// with the event args so it can set e.Handled.
		/// </summary>
		private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				KeyPressValidation(ref txtPcs, e);
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				KeyPressValidation(ref txtRate, e);
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Builds the pick list from the keywords stored under key number 12, wrapping each
		/// KeyValue and GrpNo pair in an AmisysItem, and opens the dialog 20 pixels right of
		/// txtTransport.
		/// </summary>
		private void btnTransport_Click(object sender, EventArgs e)
		{
			try
			{
				frmList obj = new frmList
				{
					strKeyCode = "Transport",
					Text = "Transport",
					intKeyNo = 12L
				};
				// The null default is replaced at once by the FillList result.
				List<Keyword> list = default(List<Keyword>);
				list = Program.ObjKeywordDL.FillList(12L);
				List<AmisysItem> list2 = new List<AmisysItem>();
				for (int i = 0; i < list.Count; i++)
				{
					list2.Add(new AmisysItem(list[i].KeyValue__Z_KeyValue, list[i].GrpNo__Z_GrpNo));
				}
				obj.Myitems = list2;
				obj.X_Axis = txtTransport.Location.X + 20;
				obj.Y_Axis = txtTransport.Location.Y;
				obj.W_Width = 320;
				obj.H_Height = 350;
				obj.ShowDialog();
				// If SelItem is null, reading its Text throws, and the catch reports the error
				// without changing txtTransport.
				AmisysItem selItem = obj.SelItem;
				txtTransport.Text = selItem.Text;
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Selecting all on entry makes the first keystroke replace the current value instead of
		/// adding to it; the other Enter handlers below do the same for their fields.
		/// </summary>
		private void txtPcs_Enter(object sender, EventArgs e)
		{
			try
			{
				txtPcs.SelectAll();
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void txtRate_Enter(object sender, EventArgs e)
		{
			try
			{
				txtRate.SelectAll();
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void txtItemRemarks_Enter(object sender, EventArgs e)
		{
			try
			{
				txtItemRemarks.SelectAll();
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void txtChallanNo_Enter(object sender, EventArgs e)
		{
			try
			{
				txtChallanNo.SelectAll();
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void txtLrNo_Enter(object sender, EventArgs e)
		{
			try
			{
				txtLrNo.SelectAll();
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void txtNoOfBales_Enter(object sender, EventArgs e)
		{
			try
			{
				txtNoOfBales.SelectAll();
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void btnAdd_Leave(object sender, EventArgs e)
		{
		}

		private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
		{
		}

		/// <summary>
		/// Turns Enter into Tab so that Enter moves to the next field. A form gets its child
		/// controls' keys only when KeyPreview is on.
		/// </summary>
		private void frmGInvoiceDravinixNew_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				if (e.KeyChar == '\r')
				{
					SendKeys.Send("{TAB}");
				}
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Sets the item list's position, group, company and search mode before it opens. The group
		/// comes from the AmisysItem selected in cmbGroup, and ItemFilter defaults to "false".
		/// </summary>
		private void alstItem_ShowList()
		{
			try
			{
				alstItem.X_Axis = gbWork.Location.X + 125;
				alstItem.Y_Axis = gbWork.Location.Y + 630;
				// With nothing selected in cmbGroup this line throws, the catch reports it, and
				// objCmp and SearchFlag are left as they were.
				alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
				alstItem.objCmp = Program.MyCmp2;
				alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Every cell entry first makes the whole grid read-only, and editing is switched back on
		/// only in the cases below. The last row (index Count-1) is never editable. For example,
		/// with 5 rows, row 4 stays locked, column 0 of row 3 is editable, and in rows 0–2 only
		/// columns 28, 29, 40, 46, 48 and 50 of a row whose column 10 holds "I" are editable.
		/// </summary>
		private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				dataGridView1.ReadOnly = true;
				if (e.RowIndex != dataGridView1.Rows.Count - 1)
				{
					if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
					{
						dataGridView1.ReadOnly = false;
						return;
					}
					// A null or empty column 10 leaves the row read-only.
					if (dataGridView1[10, e.RowIndex].Value != null && !(dataGridView1[10, e.RowIndex].Value.ToString() == ""))
					{
						bool num = dataGridView1[10, e.RowIndex].Value.ToString() == "I";
						bool flag = e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 40 || e.ColumnIndex == 48 || e.ColumnIndex == 46 || e.ColumnIndex == 50;
						if (num && flag)
						{
							// The editable columns of the row get a pink selection colour, and the
							// entered cell gets sea green. Column 34 is also coloured, but
							// entering it does not unlock editing through this branch.
							dataGridView1[28, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
							dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
							dataGridView1[29, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
							dataGridView1[40, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
							dataGridView1[46, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
							dataGridView1[48, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
							dataGridView1[50, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
							dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
							dataGridView1.ReadOnly = false;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void cmbGroup_Enter(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Every key that reaches KeyDown opens the transport dialog, which then fills txtTransport
		/// and moves focus on.
		/// </summary>
		private void txtTransport_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				frmList obj = new frmList
				{
					strKeyCode = "Transport",
					Text = "Transport",
					intKeyNo = 12L
				};
				if (e.KeyValue >= 65 && e.KeyValue <= 90)
				{
					obj.InputText = Convert.ToString(e.KeyCode);
				}
				// Key codes 65–90 are the letters A–Z, so pressing D starts the dialog's InputText
				// as "D". Any other key, Return included, sets it to an empty string, and this
				// if/else sets the final value.
				if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
				{
					obj.InputText = Convert.ToString(e.KeyCode);
				}
				else
				{
					obj.InputText = "";
				}
				List<Keyword> list = default(List<Keyword>);
				list = Program.ObjKeywordDL.FillList(obj.intKeyNo);
				List<AmisysItem> list2 = new List<AmisysItem>();
				for (int i = 0; i < list.Count; i++)
				{
					list2.Add(new AmisysItem(list[i].KeyValue__Z_KeyValue, list[i].GrpNo__Z_GrpNo));
				}
				obj.Myitems = list2;
				// The dialog is placed horizontally from gbWork and vertically just above
				// txtTransport.
				obj.X_Axis = gbWork.Location.X + 115;
				obj.Y_Axis = txtTransport.Location.Y - 5;
				obj.W_Width = 320;
				obj.H_Height = 350;
				// Tells the dialog whether Return was the key that opened it.
				if (e.KeyCode == Keys.Return) obj.EnterKeyPressed = true; else obj.EnterKeyPressed = false;
				obj.ShowDialog();
				AmisysItem selItem = obj.SelItem;
				txtTransport.Text = selItem.Text;
				// The Tab is sent after the dialog closes and the text is copied, so focus moves
				// past this field.
				SendKeys.Send("{TAB}");
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Sets the position, size, company, account group and settings section of the list before
		/// it opens.
		/// </summary>
		private void alstHaste_ShowList()
		{
			try
			{
				alstHaste.X_Axis = gbWork.Location.X + 580;
				alstHaste.Y_Axis = gbWork.Location.Y + 160;
				alstHaste.W_Width = 420;
				alstHaste.H_Height = 350;
				alstHaste.objCmp = Program.MyCmp2;
				alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
				alstHaste.strSectionName = "UserAccountList12";
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void frmGInvoiceDravinixNew_KeyDown(object sender, KeyEventArgs e)
		{
		}

		/// <summary>
		/// Works like the transport lookup but uses key number 60 and sets no dialog title. There
		/// is no else branch, so non-letter keys leave InputText at whatever frmList holds by
		/// default.
		/// </summary>
		private void txtDesign_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				frmList obj = new frmList
				{
					strKeyCode = "DesignNo",
					intKeyNo = 60L
				};
				if (e.KeyValue >= 65 && e.KeyValue <= 90)
				{
					obj.InputText = Convert.ToString(e.KeyCode);
				}
				List<Keyword> list = default(List<Keyword>);
				list = Program.ObjKeywordDL.FillList(obj.intKeyNo);
				List<AmisysItem> list2 = new List<AmisysItem>();
				for (int i = 0; i < list.Count; i++)
				{
					list2.Add(new AmisysItem(list[i].KeyValue__Z_KeyValue, list[i].GrpNo__Z_GrpNo));
				}
				obj.Myitems = list2;
				obj.X_Axis = gbWork.Location.X + 275;
				obj.Y_Axis = gbWork.Location.Y + 505;
				obj.W_Width = 300;
				obj.H_Height = 350;
				if (e.KeyCode == Keys.Return) obj.EnterKeyPressed = true; else obj.EnterKeyPressed = false;
				obj.ShowDialog();
				AmisysItem selItem = obj.SelItem;
				txtDesign.Text = selItem.Text;
				SendKeys.Send("{TAB}");
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void groupBox2_Enter(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Reads AM_Prefix from the DataRowView selected in cmbSales, asks ObjInvoiceDL for the
		/// next number for that prefix, and then turns it into the displayed invoice number, which
		/// is also copied to txtBaleNo. Errors are only shown, not logged.
		/// </summary>
		public void Get_InvNo()
		{
			try
			{
				DataRowView dataRowView = (DataRowView)cmbSales.SelectedItem;
				DataRow row = dataRowView.Row;
				string text = row["AM_Prefix"].ToString();
				txtPrefix.Text = text;
				txtPrefix.Text = text;
				string text2 = txtPrefix.Text;
				txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(text2, "", 10L));
				// If GetInvNoTypeWise returns text that is not an integer, this throws after
				// txtInvNo has already been filled, and txtInvoiceNo and txtBaleNo keep their old
				// values.
				int invNO = Convert.ToInt32(txtInvNo.Text.ToString());
				txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(invNO);
				txtBaleNo.Text = txtInvoiceNo.Text.ToString();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Accepts only the digits 0–9 and backspace; every other key is swallowed by setting
		/// Handled.
		/// </summary>
		private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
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
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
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
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// The grid reuses its editing control across cells, so both key filters are detached
		/// first; otherwise handlers would pile up with each edit.
		/// </summary>
		private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			try
			{
				DataGridViewCell currentCell = dataGridView1.CurrentCell;
				int count = dataGridView1.Rows.Count;
				int columnIndex = currentCell.ColumnIndex;
				int rowIndex = currentCell.RowIndex;
				e.Control.KeyPress -= AmiGridView.AllowAll;
				e.Control.KeyPress -= AmiGridView.CheckKeyDigitForInvoice;
				// Short-circuiting matters here: column 10 is read only when the column is not 34
				// and the row is not the last one, so a null column 10 throws only then. For
				// example, column 34 on an "I" row gets the digit filter, while column 3 on an "I"
				// row that is not last gets no filter.
				if (columnIndex == 34 || rowIndex == count - 1 || dataGridView1[10, rowIndex].Value.ToString() != "I")
				{
					if (columnIndex == 3)
					{
						e.Control.KeyPress += AmiGridView.AllowAll;
					}
					else if (columnIndex == 34)
					{
						e.Control.KeyPress += AmiGridView.CheckKeyDigitForInvoice;
					}
				}
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void cmbSales_KeyPress(object sender, KeyPressEventArgs e)
		{
		}

		private void cmbSales_Click(object sender, EventArgs e)
		{
		}

		private void cmbSales_Leave(object sender, EventArgs e)
		{
		}

		private void cmbSales_KeyDown(object sender, KeyEventArgs e)
		{
		}

		private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				KeyPressValidation(ref txtAgentComPer, e);
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// SelId is stored in the global state even when it is 0. Only a positive id loads the
		/// account, and only a non-empty AD_Comm replaces the commission text; a DBNull value
		/// converts to "" and is skipped.
		/// </summary>
		private void alstAgent_SelIndexChanged()
		{
			try
			{
				Program.oGlobal.SelectedAgentId = alstAgent.SelId;
				long agentId = alstAgent.SelId;
				if (agentId > 0)
				{
					DataTable dt = new DataTable();
					Program.ObjAccountDL.ReadAccountNew_DataTable(agentId, ref dt);
					// An account table with no rows makes Rows[0] throw, which the catch reports.
					if (dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != "")
					{
						txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
					}
				}
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void txtMtrs_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				KeyPressValidation(ref txtMtrs, e);
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Clears the globally selected customer, item, supplier and agent ids and puts a fresh
		/// form instance in Program.frmZGInvoiceNew, so the next opening starts from a new form.
		/// </summary>
		private void frmGInvoiceDravinixNew_FormClosed(object sender, FormClosedEventArgs e)
		{
			Program.oGlobal.SelectedCustomerId = 0L;
			Program.oGlobal.SelectedItemId = 0L;
			Program.oGlobal.SelectedSupplierId = 0L;
			Program.oGlobal.SelectedAgentId = 0L;
			Program.frmZGInvoiceNew = new frmGInvoiceDravinixNew();
		}

		/// <summary>
		/// Works the same way as the transport lookup but uses key number 101 and fills
		/// txtDeliveryBy. The dialog is placed using txtTransport's vertical position.
		/// </summary>
		private void txtDeliveryBy_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				frmList obj = new frmList();
				obj.strKeyCode = "DeliveryBy";
				obj.Text = "DeliveryBy";
				obj.intKeyNo = 101L;
				if (e.KeyValue >= 65 && e.KeyValue <= 90)
				{
					obj.InputText = Convert.ToString(e.KeyCode);
				}
				if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
				{
					obj.InputText = Convert.ToString(e.KeyCode);
				}
				else
				{
					obj.InputText = "";
				}
				List<Keyword> list = default(List<Keyword>);
				list = Program.ObjKeywordDL.FillList(obj.intKeyNo);
				List<AmisysItem> list2 = new List<AmisysItem>();
				for (int i = 0; i < list.Count; i++)
				{
					list2.Add(new AmisysItem(list[i].KeyValue__Z_KeyValue, list[i].GrpNo__Z_GrpNo));
				}
				obj.Myitems = list2;
				obj.X_Axis = gbWork.Location.X + 115;
				obj.Y_Axis = txtTransport.Location.Y - 5;
				obj.W_Width = 320;
				obj.H_Height = 350;
				if (e.KeyCode == Keys.Return) obj.EnterKeyPressed = true; else obj.EnterKeyPressed = false;
				obj.ShowDialog();
				AmisysItem selItem = obj.SelItem;
				txtDeliveryBy.Text = selItem.Text;
				SendKeys.Send("{TAB}");
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Fills txtDeliveryBy with the AD_Transport value of the chosen account. Unlike the agent
		/// handler, it checks that rows exist before reading Rows[0].
		/// </summary>
		private void alstHaste_SelIndexChanged()
		{
			try
			{
				string selText = alstHaste.SelText;
				if (alstHaste.SelId > 0)
				{
					DataTable dt = new DataTable();
					Program.ObjAccountDL.ReadAccountNew_DataTable(alstHaste.SelId, ref dt);
					if (dt.Rows.Count > 0)
					{
						txtDeliveryBy.Text = dt.Rows[0]["AD_Transport"].ToString();
					}
				}
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Any change to txtTransport, including one made by its dialog, overwrites txtDeliveryBy,
		/// so the last of this handler and alstHaste_SelIndexChanged to run decides the value.
		/// </summary>
		private void txtTransport_TextChanged(object sender, EventArgs e)
		{
			txtDeliveryBy.Text = txtTransport.Text.ToString();
		}

		/// <summary>
		/// ItemLeave defaults to "T", which sends focus to txtPcs when the item list loses focus;
		/// any other value leaves the normal focus order.
		/// </summary>
		private void alstItem_Leave(object sender, EventArgs e)
		{
			if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemLeave", "T") == "T")
			{
				txtPcs.Focus();
			}
		}

		/// <summary>
		/// These percentage handlers call the shared validator without a try/catch, so any
		/// exception goes on to the caller.
		/// </summary>
		private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
		{
			KeyPressValidation(ref txtcgstper, e);
		}

		private void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
		{
			KeyPressValidation(ref txtsgstper, e);
		}

		private void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
		{
			KeyPressValidation(ref txtIgstPer, e);
		}

		/// <summary>
		/// The allowed keys depend on the text already in the box before the new key. Empty text
		/// accepts digits, backspace, '.', '=' and '%'. After "5=" or "5%", digits, backspace and
		/// '.' are accepted. Any text containing '.' is checked first, so "12.5" accepts digits,
		/// backspace, '=' and '%' but not a second '.'.
		/// </summary>
		private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (txtDiscper.Text.Contains("."))
			{
				if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '=' && e.KeyChar != '%')
				{
					e.Handled = true;
				}
				else
				{
					e.Handled = false;
				}
			}
			else if (txtDiscper.Text.Contains("="))
			{
				if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.')
				{
					e.Handled = true;
				}
				else
				{
					e.Handled = false;
				}
			}
			else if (txtDiscper.Text.Contains("%"))
			{
				if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.')
				{
					e.Handled = true;
				}
				else
				{
					e.Handled = false;
				}
			}
			else if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.' && e.KeyChar != '=' && e.KeyChar != '%')
			{
				e.Handled = true;
			}
			else
			{
				e.Handled = false;
			}
		}

		private void txtDiscAmt_KeyPress(object sender, KeyPressEventArgs e)
		{
			KeyPressValidation(ref txtDiscAmt, e);
		}

		/// <summary>
		/// Recalculates through GST_Fuction on every edit of the piece count, so the totals follow
		/// as the user types.
		/// </summary>
		private void txtPcs_TextChanged(object sender, EventArgs e)
		{
			GST_Fuction();
		}

		/// <summary>
		/// Changing between pieces and metres also reruns GST_Fuction.
		/// </summary>
		private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
		{
			GST_Fuction();
		}
	}
}

/*
 * Event handlers for the agency-order invoice form. They filter keystrokes in the commission,
 * invoice-number and grid cells, fill the agent commission from the chosen account, and open popup
 * lists for customers and item remarks. They also keep the invoice and LR dates in step with the
 * entry date, and on close they clear the shared selections held in Program.oGlobal. Most handlers
 * catch any exception, show it in a message box and write the same text to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Item;
using ABM6_Account;
using Weldano;
using ABM_6.MDI;

namespace ABM_6.Forms.Invoice
{
	public partial class frmInvoiceAgencyOrderNew : Form
	{
		#region Controls

		private void txtCommPer_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				KeyPressValidation(ref txtCommPer, e);
			}
			catch (Exception Ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				KeyPressValidation(ref txtAgentComPer, e);
			}
			catch (Exception Ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}



		/// <summary>
		/// Reads the account only when the selected item's value is positive. If the account has no
		/// commission, the agent commission box keeps whatever it already held.
		/// </summary>
		private void alstAgent_SelIndexChanged()
		{
			try
			{
				ABM6_Account.Account objAccount = new ABM6_Account.Account();
				AmisysItem objSelItem = alstAgent.SelectedItem;
				long lAccId = objSelItem.Value;

				if (lAccId > 0)
				{
					objAccount = Program.ObjAccountDL.ReadAccountNew(lAccId);
					if (objAccount.AccDetails.Comm__AD_Comm != null)
					{
						txtAgentComPer.Text = objAccount.AccDetails.Comm__AD_Comm.ToString();
					}
				}
			}

			catch (Exception Ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		#endregion
		private void cmbUnit_SelectedIndexChanged(object sender, EventArgs e)
		{
		}
		private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			try
			{
				DataGridViewCell dgvCell = dataGridView1.CurrentCell;
				int TotalRows = dataGridView1.Rows.Count;
				int iColumn = dgvCell.ColumnIndex;
				int iRow = dgvCell.RowIndex;

				// The grid reuses one editing control across cells, so both filters are detached
				// first. Without this, handlers would pile up and an old column's filter would
				// stay active in the new cell.
				e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
				e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
				// Short-circuit order matters: on the last row, column 10 is never read. For
				// example, column 3 on an earlier row whose column 10 holds "I" gets no filter,
				// but the same column on the last row gets AllowAll.
				if (iColumn == 34 || iRow == (TotalRows - 1) || dataGridView1[10, iRow].Value.ToString() != "I")
				{
					// Only columns 3 and 34 get a filter; any other column that passes the test is
					// left with none.
					if (iColumn == 3) e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
					else if (iColumn == 34) e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
				}
			}
			catch (Exception Ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		private void groupBox1_Enter(object sender, EventArgs e)
		{
		}
		private void alstcust2_ShowList()
		{
			try
			{
				// Places the list relative to the gbWork group box and loads only accounts in the
				// customer group.
				alstcust2.X_Axis = gbWork.Location.X + 150;
				alstcust2.Y_Axis = gbWork.Location.Y + 155;
				alstcust2.W_Width = 300;
				alstcust2.H_Height = 350;
				alstcust2.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpCustomer.ToString()); ;
			}
			catch (Exception Ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		private void button1_Click(object sender, EventArgs e)
		{
			try
			{
				// Clears the chosen order so that no order ID or number stays attached to the
				// form.
				txtOrderNo.Text = "";
				SelectedOrderId = 0;
				SelectedOrderNo = 0;
			}
			catch (Exception Ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Accepts only the digits 0–9 and backspace (character 8), so signs, decimal points
			// and spaces are rejected.
			if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
			{
				e.Handled = true;
			}
			else
			{
				e.Handled = false;
			}
		}

		private void dtpEntryDate_ValueChanged(object sender, EventArgs e)
		{
			// Runs on every entry-date change, so a date picked by hand in either of the other two
			// pickers is overwritten by the next entry-date edit.
			dtpInvoiceDate.Value = dtpEntryDate.Value;
			dtpLrDate.Value = dtpEntryDate.Value;
		}

		private void frmInvoiceAgencyOrderNew_FormClosed(object sender, FormClosedEventArgs e)
		{
			Program.oGlobal.SelectedCustomerId = 0;
			Program.oGlobal.SelectedItemId = 0;
			Program.oGlobal.SelectedSupplierId = 0;
			Program.oGlobal.SelectedAgentId = 0;
			// A closed form cannot be shown again, so a fresh instance replaces the global
			// reference for the next time it is opened.
			Program.frmZInvoiceNew = new frmInvoiceAgencyOrderNew();
		}

		private void txtItemRemarks2_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				string OldValue = txtItemRemarks2.Text.ToString();
				AmisysItem objSelItem;
				ABM_6.MDI.frmList objfrmList = new ABM_6.MDI.frmList();
				objfrmList.strKeyCode = "ItemRemarks2";
				objfrmList.intKeyNo = 20;

				// Key values 65–90 are the letter keys A–Z; a letter pressed here becomes the
				// list's starting search text.
				if (e.KeyValue >= 65 && e.KeyValue <= 90)
				{
					objfrmList.InputText = e.KeyCode.ToString();
				}

				List<Keyword> ItemKeywords = new List<Keyword>();
				ItemKeywords = Program.ObjKeywordDL.FillList(20);
				List<AmisysItem> items = new List<AmisysItem>();

				for (int i = 0; i < ItemKeywords.Count; i++)
				{
					// Each keyword from list 20 becomes an item whose text is the keyword value
					// and whose value is its group number.
					items.Add(new AmisysItem(ItemKeywords[i].KeyValue__Z_KeyValue, (long)ItemKeywords[i].GrpNo__Z_GrpNo));
				}
				objfrmList.Myitems = items;
				objfrmList.X_Axis = gbWork.Location.X + 410;
				objfrmList.Y_Axis = gbWork.Location.Y + 240;
				objfrmList.W_Width = 250;
				objfrmList.H_Height = 320;
				if (e.KeyCode == Keys.Return) objfrmList.EnterKeyPressed = true;
				else objfrmList.EnterKeyPressed = false;

				objfrmList.ShowDialog();
				objSelItem = objfrmList.SelItem;
				objfrmList.Dispose();
				txtItemRemarks2.Text = objSelItem.Text;
				// The selected text is written before Tab moves focus. An empty result then brings
				// back the previous text, so a cancelled pick does not wipe the field.
				SendKeys.Send("{TAB}");

				if (txtItemRemarks2.Text.Length == 0)
				{
					txtItemRemarks2.Text = OldValue.ToString();
				}
			}
			catch (Exception Ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
	}
}

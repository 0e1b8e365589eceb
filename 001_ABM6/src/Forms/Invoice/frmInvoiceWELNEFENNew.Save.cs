/*
 * Handles saving and editing of one invoice on this form, plus the item grid, the picker dialogs
 * and the bale list that support it. Saving runs in a fixed order: license date checks, then
 * required fields, then a duplicate-number check, then Set_DataObject fills ObjInvoice, then
 * amount checks. Save_TALMERA then writes the invoice, and the form is reset to the next number.
 * The grid handlers recalculate totals through AmiGridView and copy them from the grid's row at
 * index Rows.Count - 1 into text boxes. Fill_ListBox lists the rolls or bales still available for
 * the selected item, leaving out those already used in the grid. Many handlers share the Flag,
 * IntRow, blnGridChanged and DirectChallanId state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ObbeNix;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using System.Diagnostics;
using LorraTor;
using ABM6_Reference;
using ABM6_Item;
using ABM6_Voucher;
using ABM6_Utilites;
using MySql.Data.MySqlClient;
using System.Linq;

namespace ABM_6.Forms.Invoice
{
	public partial class frmInvoiceWELNEFENNew : Form
	{
		private void btnSave_Click(object sender, EventArgs e)
		{
			try
			{
				// SaveFlag is logged at the start because it decides whether the invoice is
				// inserted ("New") or updated ("Edit"). Any other value skips both branches, but
				// the form is still reset afterwards.
				Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

				long resultFlag = 0;
				string strMessage = "";

				// The invoice, order and LR dates are each checked against the license in turn.
				// The first date that fails shows its message, moves focus to that picker and
				// stops the save.
				if (!LorraTor.MyString.Validate_Date_License(this.dtpDate.Value, ref strMessage))
				{
					MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					this.dtpDate.Focus();
					return;
				}
				strMessage = "";
				if (!LorraTor.MyString.Validate_Date_License(this.dtpOrderDate.Value, ref strMessage))
				{
					MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					this.dtpOrderDate.Focus();
					return;
				}
				strMessage = "";
				if (!LorraTor.MyString.Validate_Date_License(this.dtpLrDate.Value, ref strMessage))
				{
					MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					this.dtpLrDate.Focus();
					return;
				}

				List<ABM6_Invoice.Defination.Invoice> List1 = new List<ABM6_Invoice.Defination.Invoice>();
				if (txtInvNo.Text == "")
				{
					MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					txtInvNo.Focus();
					return;
				}
				if (alstCustomer.SelText == "")
				{
					MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					alstCustomer.Focus();
					return;
				}

				// int.Parse throws FormatException on non-numeric text such as "12A". The catch
				// block at the end then shows and logs the error instead of saving.
				int invoiceNumber = int.Parse(this.txtInvNo.Text.ToString());
				// GvId goes to the duplicate check along with prefix, suffix and number, so the
				// check can match against the same invoice number set.
				bool blnDateNoFlag = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(this.txtInvNo.Text.ToString()), GvId);
				if (blnDateNoFlag)
				{
					MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					this.txtInvNo.Focus();
					return;
				}

				// Set_DataObject must run before the checks below, because they read ObjInvoice's
				// item list, bill amount and received amount rather than the controls.
				Set_DataObject();

				if (ObjInvoice.InvoiceItemDetail.Count == 0)
				{
					MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					this.cmbGroup.Focus();
					return;
				}

				// Without a direct challan, the bill amount must be above zero. With one, the
				// decision comes from resultFlag1 instead, so the bill amount is not checked on
				// that path.
				if (DirectChallanId == "")
				{
					if (this.ObjInvoice.BillAmt__IM_BillAmt <= 0)
					{
						MessageBox.Show("You Can Not Save Zero Amount Bill ");
						return;
					}
				}
				else
				{
					if (resultFlag1)
					{
						MessageBox.Show("You Can Not Save Zero Amount Bill");
						this.alstItem.Focus();
						return;
					}
				}

				// Received amount may equal the bill amount but not exceed it. For example, a bill
				// of 500 with 600 received is rejected.
				if (this.ObjInvoice.BillAmt__IM_BillAmt < this.ObjInvoice.ReceivedAmount)
				{
					MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				if (this.SaveFlag == "New")
				{
					// An empty WhereCondition marks an insert. The Edit branch sets it to the row
					// key instead.
					this.ObjInvoice.SaveFlag = "New";
					this.ObjInvoice.WhereCondition = "";
					resultFlag = Program.ObjInvoiceDL.Save_TALMERA(this.ObjInvoice, OldSelectedOrderId, DeleteFlag);
					// A result of 9 from Save_TALMERA means the bill number was taken at save time,
					// even though the earlier duplicate check passed.
					if (resultFlag == 9)
					{
						string strMess = "Bill No " + invoiceNumber.ToString() + "   Already Exists " + Environment.NewLine;
						strMess += " Do you want to incerement bill no from " + invoiceNumber.ToString() + " to " + (invoiceNumber + 1).ToString() + " ???";
						DialogResult dr1 = MessageBox.Show(strMess, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						switch (dr1)
						{
							// Choosing Yes with bill 105 sets the number to 106 and calls this
							// handler again. The whole validation chain then runs again for 106,
							// and the outer call returns at once so the form is not reset twice.
							case DialogResult.Yes:
								this.txtInvNo.Text = (invoiceNumber + 1).ToString();
								this.btnSave_Click(sender, e);
								return;
							case DialogResult.No:
								this.txtInvNo.Focus();
								return;
						}
					}
					if (resultFlag > 0)
					{
						this.LogMessage = "Record Succesfully Saved ";
						MessageBox.Show(this.LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						Program.oGlobal.objLog.WriteLog(LogMessage);
						// The form is cleared only on success; on failure the entered data stays
						// so the user can correct it.
						this.Clear_Controls();
					}
					else
					{
						this.LogMessage = "Record Not Saved ";
						MessageBox.Show(this.LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						Program.oGlobal.objLog.WriteLog(LogMessage);
					}
				}
				else if (this.SaveFlag == "Edit")
				{
					// ItemId takes the invoice row id before saving. The where condition targets
					// that row; for example, Id 42 gives "IM_Id=42".
					ItemId = Convert.ToInt64(this.ObjInvoice.Id__IM_Id.ToString());
					this.ObjInvoice.SaveFlag = "Edit";
					this.ObjInvoice.WhereCondition = "IM_Id=" + this.ObjInvoice.Id__IM_Id;

					// ObjInvoice is rebuilt from the controls right before the update, after
					// SaveFlag and WhereCondition are set.
					Set_DataObject();
					resultFlag = Program.ObjInvoiceDL.Save_TALMERA(this.ObjInvoice, OldSelectedOrderId, DeleteFlag);
					// On edit, a taken number only shows a message. No increment is offered,
					// because changing the number of an existing invoice is left to the user.
					if (resultFlag == 9)
					{
						string strMess = "Bill No " + invoiceNumber.ToString() + "   Already Exists " + Environment.NewLine;
						MessageBox.Show(strMess);
						this.txtInvNo.Focus();
						return;
					}
					// An edit counts as updated only when Save_TALMERA returns more than 1. A result
					// of exactly 1 is reported as not updated.
					if (resultFlag > 1)
					{
						this.LogMessage = "Record Update Successfully";
						MessageBox.Show(this.LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						Program.oGlobal.objLog.WriteLog(this.LogMessage);
						this.Clear_Controls();
						// A successful edit closes the form after clearing it, unlike a new save,
						// which keeps the form open for the next invoice.
						this.Close();
					}
					else
					{
						this.LogMessage = "Record are Not Updated.";
						MessageBox.Show(this.LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						Program.oGlobal.objLog.WriteLog(this.LogMessage);
					}
				}
				// This step is reached after every save attempt that did not return early, whether
				// it succeeded or failed. The number box is then replaced with the next number for
				// the current prefix.
				invoiceNumber = 0;
				invoiceNumber = Program.ObjInvoiceDL.GetInvNoTypeWise(this.txtPrefix.Text);
				this.txtInvNo.Text = invoiceNumber.ToString();
				this.blnGridChanged = false;
				// The grid is rebuilt from scratch with AddColumns only when the save returned a
				// positive result. Otherwise the rows stay so they can be saved again.
				if (resultFlag > 0)
				{
					this.dataGridView1.Rows.Clear();
					this.dataGridView1.Columns.Clear();
					this.AddColumns();
				}

				// The bale list is refreshed so rolls consumed by the saved invoice no longer
				// appear as available.
				Fill_ListBox();

				long up = resultFlag;

				// DirectFlag "T" closes the form after the save instead of leaving it ready for
				// another entry.
				if (this.DirectFlag == "T")
				{
					Close();
				}
				this.alstCustomer.Focus();

				Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  End.");
			}
			catch (Exception ex)
			{
				// Any exception in the save path ends up here. The message carries the form name,
				// the method name and the exception source, and it is both shown and written to
				// the exception log.
				this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		public void Direct_Print_AfterSave(long Id, string PrintFlag)
		{
			try
			{

			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		private void btnCancel_Click(object sender, EventArgs e)
		{
			try
			{

				// The confirmation prompt appears only when the CloseWindowProbing setting is "T".
				// A missing key defaults to "T", so the prompt is shown unless the setting is
				// turned off.
				String strMess = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T");
				if (strMess == "T")
				{
					DialogResult dr = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (dr == DialogResult.No)
						return;
				}
				this.Close();

				if (this.SaveFlag == "Edit" || this.SaveFlag == "View")
				{
					this.Close();
				}


				// These lines run after Close within the same call. They reset the Temp customer,
				// agent and item ids in the company INI to "0".
				ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "Temp", "CustId", "0");
				ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "Temp", "AgentId", "0");
				ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "Temp", "ItemId", "0");

			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		// Textbox Control Events
		private void txtInvNo_TextChanged(object sender, EventArgs e)
		{
			try
			{
				int invoiceNumber = 0;
				// An empty box maps to invoice number 0. Non-numeric text makes Convert.ToInt32
				// throw, and the catch block reports it.
				if (this.txtInvNo.Text.Length > 0)
					invoiceNumber = Convert.ToInt32(this.txtInvNo.Text);
				// The formatted invoice number comes from GetInvoiceNumber, and the bale number
				// box mirrors the raw number typed.
				this.txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(invoiceNumber);
				this.txtBaleNo.Text = this.txtInvNo.Text;
			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		// Data Grid View
		private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
		{
			try
			{
				// Recalculation runs only while blnGridChanged is set; the save path clears it.
				// This keeps row changes made by code from triggering totals mid-update.
				if (blnGridChanged)
				{
					AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
					int MyCount = dataGridView1.Rows.Count;
					// Totals are read from columns 28 and 35 of the row at index Rows.Count - 1
					// after the recalculation. An empty grid gives index -1, which throws and is
					// reported by the catch block.
					this.txtP.Text = dataGridView1[28, MyCount - 1].Value.ToString();
					this.txtTotal.Text = dataGridView1[35, MyCount - 1].Value.ToString();
				}
			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		private void dataGridView1_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				// The Add button is relabelled "Edit" before the controls are filled, so the next
				// Add click is treated as an edit of this row.
				this.btnAdd.Text = "Edit";
				Fill_Controls_From_GridView();
			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// This mirrors the current-cell handler, so edits typed into a cell also refresh
				// the totals.
				if (blnGridChanged)
				{
					AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");

					int MyCount = dataGridView1.Rows.Count;
					this.txtP.Text = dataGridView1[28, MyCount - 1].Value.ToString();
					this.txtTotal.Text = dataGridView1[35, MyCount - 1].Value.ToString();
				}
			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
		{
			try
			{
				// Rows of an invoice built from a direct challan can never be deleted by the user.
				// Setting Cancel keeps the row, and making it visible again keeps it on screen.
				if (DirectChallanId != "")
				{
					e.Cancel = true;
					e.Row.Visible = true;
					return;
				}

				Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
				// While a row is being edited (Flag "E"), deletions are blocked. This keeps the
				// edit from pointing at a row that no longer exists.
				if (Flag == "E")
				{
					MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					e.Cancel = true;
					e.Row.Visible = true;
					return;
				}

				long MyCount = dataGridView1.Rows.Count;
				string strFlag = "";
				int row = e.Row.Index;
				// Only rows whose column 10 holds "I" can be deleted; every other row is cancelled
				// the same way as above.
				if (dataGridView1[10, row].Value.ToString() == "I")
					strFlag = "T";
				if (strFlag == "T")
				{
					Delete_RowFrom_ItemGridView(sender, e);
					Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + this.dataGridView1.CurrentCell.FormattedValue.ToString());
				}
				else
				{
					e.Cancel = true;
					e.Row.Visible = true;
					return;
				}
				Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
		{
			try
			{
				// Sequence numbers are recomputed after the row is gone, so the remaining rows
				// stay numbered without gaps.
				Fill_SequenceNo();
			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				// The text box is passed by ref so KeyPressValidation can act on the control
				// itself as well as on the key event.
				KeyPressValidation(ref this.txtPcs, e);
			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				KeyPressValidation(ref this.txtRate, e);
			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		// transport item and delivery Item
		private void btnTransport_Click(object sender, EventArgs e)
		{
			try
			{
				AmisysItem SelItem;
				ABM_6.MDI.frmList ofrm = new ABM_6.MDI.frmList();
				ofrm.strKeyCode = "Transport";
				ofrm.intKeyNo = 12;
				List<ABM6_Item.Keyword> objtbl = new List<ABM6_Item.Keyword>();
				// The same keyword number goes to the dialog's intKeyNo and to FillList, so the
				// list shown matches the keyword set the dialog is tied to.
				objtbl = Program.ObjKeywordDL.FillList(12);


				List<AmisysItem> list = new List<AmisysItem>();
				for (int i = 0; i < objtbl.Count; i++)
				{
					// Each keyword row becomes a list entry of its value text and group number.
					list.Add(new AmisysItem(objtbl[i].KeyValue__Z_KeyValue, objtbl[i].GrpNo__Z_GrpNo));
				}
				ofrm.Myitems = list;
				// The dialog opens just right of the transport box. ShowDialog blocks until a
				// choice is made, and the result is then copied into the box.
				ofrm.X_Axis = txtTransport.Location.X + 20;
				ofrm.Y_Axis = txtTransport.Location.Y;
				ofrm.W_Width = 320;
				ofrm.H_Height = 350;
				ofrm.ShowDialog();
				SelItem = ofrm.SelItem;
				this.txtTransport.Text = SelItem.Text;
			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		private void btnDeliveryAt_Click(object sender, EventArgs e)
		{
			try
			{
				AmisysItem SelItem;
				ABM_6.MDI.frmList ofrm = new ABM_6.MDI.frmList();
				ofrm.strKeyCode = "DeliveryAt";
				// This works like the transport picker, with its own keyword number, and the
				// dialog is anchored to the delivery box.
				ofrm.intKeyNo = 11;
				List<ABM6_Item.Keyword> objtbl = new List<ABM6_Item.Keyword>();
				objtbl = Program.ObjKeywordDL.FillList(11);

				List<AmisysItem> list = new List<AmisysItem>();
				for (int i = 0; i < objtbl.Count; i++)
				{
					list.Add(new AmisysItem(objtbl[i].KeyValue__Z_KeyValue, objtbl[i].GrpNo__Z_GrpNo));
				}
				ofrm.Myitems = list;
				ofrm.X_Axis = txtDeliveryAt.Location.X + 20;
				ofrm.Y_Axis = txtDeliveryAt.Location.Y;
				ofrm.W_Width = 320;
				ofrm.H_Height = 350;
				ofrm.ShowDialog();
				SelItem = ofrm.SelItem;
				this.txtDeliveryAt.Text = SelItem.Text;
			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		// Textbox control enter events
		private void txtPcs_Enter(object sender, EventArgs e)
		{
			try
			{
				this.txtPcs.SelectAll();
			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		private void txtRate_Enter(object sender, EventArgs e)
		{
			try
			{
				this.txtRate.SelectAll();
			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		private void txtItemRemarks_Enter(object sender, EventArgs e)
		{
			try
			{
				this.txtItemRemarks.SelectAll();
			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		private void txtLrNo_Enter(object sender, EventArgs e)
		{
			try
			{
				this.txtLrNo.SelectAll();
			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		private void txtNoOfBales_Enter(object sender, EventArgs e)
		{
			try
			{

			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		// Main Control Events
		private void frmInvoiceWELNEFENNew_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				// Enter (character 13) is turned into Tab, so pressing Enter anywhere on the form
				// moves to the next control.
				if (e.KeyChar == (char)13)
					SendKeys.Send("{TAB}");
			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				// The customer list applies the same Enter-to-Tab behaviour itself; its key
				// presses are handled here as well.
				if (e.KeyChar == (char)13)
					SendKeys.Send("{TAB}");
			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		private void alstItem_ShowList()
		{
			try
			{
				// The item list pops up at a fixed offset inside the work group box. It is
				// filtered to the group chosen in cmbGroup.
				alstItem.X_Axis = gbWork.Location.X + 180;
				alstItem.Y_Axis = gbWork.Location.Y + 290;
				// If cmbGroup has no selection, the cast yields null and reading Value throws,
				// which the catch block reports.
				alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
				alstItem.objCmp = Program.MyCmp2;
				// SearchFlag is read from the ItemFilter setting and defaults to "false" when the
				// key is missing.
				alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				DataGridViewCell c1 = this.dataGridView1.CurrentCell;
				int cnt = dataGridView1.Rows.Count;
				int intCol = c1.ColumnIndex;
				int intRow = c1.RowIndex;

				// Read-only state is set for the whole grid each time a cell is entered, and only
				// for rows with a non-null column 10.
				if (dataGridView1[10, intRow].Value != null)
				{
					switch (intCol)
					{
						case 34: //p
						case 28: //p
						case 29: //p
						case 36: // amount
							// Columns 34, 28, 29 and 36 are editable on every row except the one
							// at index Rows.Count - 1. Every other column is read-only on every
							// row.
							if (intRow == cnt - 1)
								dataGridView1.ReadOnly = true;
							else
								dataGridView1.ReadOnly = false;
							break;
						default:
							dataGridView1.ReadOnly = true;
							break;
					}
				}
			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		private void txtTransport_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				string transport = this.txtTransport.Text.ToString();
				AmisysItem SelItem;
				ABM_6.MDI.frmList ofrm = new ABM_6.MDI.frmList();
				ofrm.strKeyCode = "Transport";
				ofrm.intKeyNo = 12;
				// Key values 65 to 90 are the letter keys A to Z. The pressed letter seeds the
				// dialog's search text, so typing "B" opens the list already filtered by "B".
				if (e.KeyValue >= 65 && e.KeyValue <= 90)
					ofrm.InputText = e.KeyCode.ToString();
				List<ABM6_Item.Keyword> objtbl = new List<ABM6_Item.Keyword>();
				objtbl = Program.ObjKeywordDL.FillList(12);


				List<AmisysItem> list = new List<AmisysItem>();
				for (int i = 0; i < objtbl.Count; i++)
				{
					list.Add(new AmisysItem(objtbl[i].KeyValue__Z_KeyValue, objtbl[i].GrpNo__Z_GrpNo));
				}
				ofrm.Myitems = list;
				// Any key pressed in the transport box opens the picker, not only letters or
				// Enter.
				ofrm.X_Axis = gbWork.Location.X + 650;
				ofrm.Y_Axis = gbWork.Location.Y + 15;
				ofrm.W_Width = 320;
				ofrm.H_Height = 350;
				// EnterKeyPressed tells the dialog whether it was opened by Enter rather than by
				// typing a letter.
				if (e.KeyCode == Keys.Return)
					ofrm.EnterKeyPressed = true;
				else
					ofrm.EnterKeyPressed = false;
				ofrm.ShowDialog();

				SelItem = ofrm.SelItem;
				this.txtTransport.Text = SelItem.Text;

				// Focus moves on after the choice. If the dialog returned no text, the value from
				// before the key press is put back, so cancelling does not wipe the box.
				SendKeys.Send("{TAB}");
				if (this.txtTransport.Text.Length == 0)
				{
					this.txtTransport.Text = transport.ToString();
				}
			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void alstItem_SelIndexChanged()
		{
			try
			{
				if (alstItem.SelId > 0)
				{
					ABM6_Item.Item objitem = new ABM6_Item.Item();
					objitem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
					// The item's first sale rate is copied into the rate box only when it is not
					// zero. A zero rate leaves whatever rate was already entered.
					if (objitem.SaleRate1__IM_SRate1 != 0)
						txtRate.Text = objitem.SaleRate1__IM_SRate1.ToString();
				}
				// The bale list is refreshed for the newly selected item, whether or not an item
				// is selected.
				Fill_ListBox();
			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		public void Fill_ListBox()
		{
			try
			{
				// The list and the history boxes are cleared first, so with no item selected
				// (SelId of 0 or less) they stay empty.
				this.lstBaleNo.Items.Clear();
				txtHistory.Text = "";
				txtPcsHistory.Text = "";
				txtMeterQty.Text = "";
				if (alstItem.SelId > 0)
				{
					DataTable dt = new DataTable();
					// ReadALL_BaleNo fills dt with the rows available for the item. Each row has
					// S_RollNo, S_Rate, PendingQty, RcvdQty and Qty, and GvId is passed along.
					Program.ObjInvoiceDL.ReadALL_BaleNo(alstItem.SelId, ref dt, GvId);
					// The loop stops before the row at index Rows.Count - 1, so that row's roll
					// number is never looked at.
					for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
					{
						if (dataGridView1[10, i].Value.ToString() == "I")
						{
							string strRollNo = dataGridView1[23, i].Value.ToString();
							for (int ii = 0; ii < dt.Rows.Count; ii++)
							{
								// The row being edited (IntRow while Flag is "E") keeps its roll
								// number in the list, so the user can pick the same roll again for
								// it.
								if (Flag == "E" && i == IntRow)
								{
									// Do not remove anything for the row that is being edited
								}
								else
								{
									if (strRollNo == dt.Rows[ii]["S_RollNo"].ToString())
									{
										dt.Rows.RemoveAt(ii);
									}
								}
							}

						}
					}

					for (int i = 0; i < dt.Rows.Count; i++)
					{
						// Each remaining row becomes a list entry with its roll number, rate,
						// pending quantity, received quantity and total quantity. double.Parse
						// throws if PendingQty or Qty is not numeric.
						lstBaleNo.Items.Add(new Weldano.AmisysItem(dt.Rows[i]["S_RollNo"].ToString(), 0, dt.Rows[i]["S_Rate"].ToString(), double.Parse(dt.Rows[i]["PendingQty"].ToString()), dt.Rows[i]["RcvdQty"].ToString(), double.Parse(dt.Rows[i]["Qty"].ToString())));
					}
					if (dt.Rows.Count > 0)
					{
						// The first available roll is preselected so the user can accept it
						// without opening the list.
						this.lstBaleNo.Text = this.lstBaleNo.Items[0].ToString();
					}
				}

			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
	}
}

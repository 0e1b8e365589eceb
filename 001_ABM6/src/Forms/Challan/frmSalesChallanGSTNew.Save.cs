/*
 * Loads a saved challan into the form, resets the form for a fresh entry, validates and saves the
 * entry, and copies one grid row back into the item entry controls. Fill_ControlsWithData reads
 * the record for GvId into ObjInvoice, copies its header fields into the controls, then rebuilds
 * the grid, charges and GST totals. btnSave_Click runs a chain of checks, refreshes ObjInvoice
 * from the controls through Set_DataObject and hands it to ObjChallanPDL.Save under SaveFlag "New"
 * or "Edit"; a return of 9 means the bill number is taken. ObjInvoice, GvId, SaveFlag and
 * blnDateWiseNumber are shared between these methods, and each non-empty method shows and logs any
 * exception instead of rethrowing it.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Challan;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using LorraTor;
using Weldano;
using ClassLibrary1;

namespace ABM_6.Forms.Challan
{
	public partial class frmSalesChallanGSTNew : Form
	{
		public void Fill_ControlsWithData()
		{
			try
			{
				// ObjInvoice becomes the record the form works on; btnSave_Click later reads its
				// Id for the duplicate checks and the update condition.
				ObjInvoice = ObjChallanPDL.Read_Challan_Order(GvId, 0);
				// int.Parse on the stored id throws if it is not numeric, and the catch below
				// reports it.
				alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
				alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
				dtpDate.Value = ObjInvoice.Date__IM_Date;
				strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
				txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
				txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
				txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
				txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
				txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo;
				txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
				// Each optional date is loaded only when its matching number is non-empty;
				// otherwise the picker keeps the value it already had.
				if (txtPurchaseInvNo.Text != "")
				{
					dtpcustrefdate.Value = ObjInvoice.CustRefDate__IM_CustRefDate;
				}
				txtAONo.Text = ObjInvoice.AONo__IM_AONo;
				if (txtAONo.Text != "")
				{
					dtpAODate.Value = ObjInvoice.AODate__IM_AODate;
				}
				if (txtOrderNo.Text != "")
				{
					dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
				}
				if (txtChallanNo.Text != "")
				{
					dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
				}
				alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
				alstAgent.SelText = ObjInvoice.AgentName.ToString();
				txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
				txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
				txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
				txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
				cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;
				txtNote1.Text = ObjInvoice.Note1__IM_Note1.ToString();
				txtNote2.Text = ObjInvoice.Note2__IM_Note2.ToString();
				txtAttn.Text = ObjInvoice.Note3__IM_Note3.ToString();
				txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
				txtPaymentTerms.Text = ObjInvoice.PaymentRemarks__IM_PaymentRemarks.ToString();
				// Only the exact value "T" checks the box; any other stored value leaves it
				// unchecked.
				if (ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
				{
					chkReverseCharge.Checked = true;
				}
				else
				{
					chkReverseCharge.Checked = false;
				}
				SelectedOrderId = ObjInvoice.OrderId__IM_OrderId;
				// The registration type and reverse-charge box must be set before this point,
				// because the GST recalculation below reads them from the controls.
				Fillgv(GvId);
				FillSetChargesAndTotal();
				AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
				blnGridChanged = true;
				if (ObjInvoice.ReceivedAmount > 0.0)
				{
					txtRcvdAmt.Visible = true;
					txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
				}
				// Takes column 55 (the net amount column) of the last grid row as the total; with
				// an empty grid the row index is -1 and the exception is caught below.
				txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
				// Once any amount has been received against the challan, the customer can no
				// longer be changed.
				if (ObjInvoice.ReceivedAmount > 0.0)
				{
					alstcustomerNew.Enabled = false;
				}
				btnOrde.Enabled = false;
			}
			catch (Exception ex)
			{
				// Log text has the form "Err ~ form ~ method() : message Source : source" and is
				// both shown and written to the exception log.
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		public void Clear_Controls()
		{
			try
			{
				// Drops any order picked for the previous entry so a new save does not link to it.
				selectOANo = "";
				SelectedOrderId = 0L;
				AmiTheme.ClearFormControls(this);
				// The generic clear above empties every control, so the default prefix "C" is put
				// back afterwards.
				txtPrefix.Text = "C";
				alstcustomerNew.Clear();
				alstAgent.SelId = 0;
				alstAgent.SelText = "";
				txtRemarks.Text = "";
				txtTransport.Text = "";
				// The registration list is rebuilt each time, and the first entry, "Registered",
				// becomes the default.
				cmbRegisterd.Items.Clear();
				cmbRegisterd.Items.Add("Registered");
				cmbRegisterd.Items.Add("UnRegistered");
				cmbRegisterd.Items.Add("Composition");
				cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
				// A number format containing a day, month or year letter turns on date-wise
				// numbering, e.g. "MM00000" sets the flag while the default "00000" does not;
				// btnSave_Click then passes month and day to the duplicate check.
				string text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGChallanNew", "NumberFormate", "00000");
				if (text.Contains("M") || text.Contains("m") || text.Contains("Y") || text.Contains("y") || text.Contains("D") || text.Contains("d"))
				{
					blnDateWiseNumber = true;
				}
				Fill_ComboItemGrp();
				Discount = 0.0;
				ClosingBal = 0.0;
				CreaditLimit = 0.0;
				Clear_GridTextBoxes();
				// Runs last so the next entry number is fetched after all other controls are
				// reset.
				Get_InvNo();
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			try
			{
				// The start log records SaveFlag, which decides below whether the entry is
				// inserted or updated.
				Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
				long num = 0L;
				string errlog = "";
				// The entry, order and customer reference dates are checked in that order against
				// the licence; the first failure shows its message, focuses that picker and ends
				// the save.
				if (!MyString.Validate_Date_License(dtpDate.Value, ref errlog))
				{
					MessageBox.Show(errlog, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					dtpDate.Focus();
				}
				else
				{
					// Cleared before each check so the next message holds only that check's text.
					errlog = "";
					if (!MyString.Validate_Date_License(dtpOrderDate.Value, ref errlog))
					{
						MessageBox.Show(errlog, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						dtpOrderDate.Focus();
					}
					else
					{
						errlog = "";
						if (!MyString.Validate_Date_License(dtpcustrefdate.Value, ref errlog))
						{
							MessageBox.Show(errlog, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							dtpcustrefdate.Focus();
						}
						else if (txtInvNo.Text == "")
						{
							MessageBox.Show("Please Enter Entry Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							txtInvNo.Focus();
						}
						else if (txtOrderNo.Text == "")
						{
							MessageBox.Show("Please Enter Order Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							txtOrderNo.Focus();
						}
						else if (txtPurchaseInvNo.Text == "")
						{
							MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							txtPurchaseInvNo.Focus();
						}
						else
						{
							long selId = alstcustomerNew.SelId;
							string text = txtPurchaseInvNo.Text.ToString();
							// The current record's id is passed to both duplicate checks below as
							// the record being saved.
							GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
							// Convert.ToInt32 throws on a non-numeric entry number; the catch at
							// the end reports it.
							int num2 = Convert.ToInt32(txtInvNo.Text.ToString());
							int month = 0;
							int day = 0;
							// Month and day stay 0 unless numbering is date-wise; for a date of 15
							// March they become 3 and 15.
							if (blnDateWiseNumber)
							{
								month = dtpDate.Value.Month;
								day = dtpDate.Value.Day;
							}
							// The number clashes when prefix, suffix, number and, for date-wise
							// numbering, month and day match an existing record.
							if (ObjChallanPDL.IsDuplicate_InvoiceNo(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), num2, GvId, 0L, month, day))
							{
								MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								txtInvNo.Focus();
							}
							else
							{
								// The purchase invoice number is checked against the selected
								// customer's other records.
								if (text.Length > 0 && ObjChallanPDL.IsDuplicate_Record(selId, text, GvId))
								{
									MessageBox.Show("Purchase Inv Number is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
									txtPurchaseInvNo.Focus();
								}
								else
								{
									// Pulls the current control values into ObjInvoice; the item
									// count and bill amount tests below read that object, so this
									// must run first.
									Set_DataObject();
									if (ObjInvoice.ItemDetail.Count == 0)
									{
										MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
										cmbGroup.Focus();
									}
									else
									{
										// A zero bill is saved only if the user confirms;
										// answering No leaves the form unchanged.
										if (ObjInvoice.BillAmt__IM_BillAmt == 0.0 && MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
										{
											return;
										}
										// For example a bill of 1000 with 1200 received is refused
										// and nothing is saved.
										if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
										{
											MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
										}
										else
										{
											// A SaveFlag other than "New" or "Edit" skips both
											// branches, so num stays 0 and nothing is written.
											if (SaveFlag == "New")
											{
												if (alstcustomerNew.SelText == "")
												{
													MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
													alstcustomerNew.Focus();
													return;
												}
												ObjInvoice.SaveFlag = "New";
												ObjInvoice.WhereCondition = "";
												// An empty WhereCondition with SaveFlag "New" makes
												// Save insert; the return value is a status code
												// read below.
												num = ObjChallanPDL.Save(ObjInvoice);
												if (num == 9)
												{
													string text2 = "Bill No " + num2.ToString() + "   Already Exists " + Environment.NewLine;
													// Answering Yes raises the number by one and
													// re-enters btnSave_Click, so every check runs
													// again; e.g. 41 becomes 42, and if 42 is also taken
													// the question repeats.
													switch (MessageBox.Show(text2 = text2 + " Do you want to incerement bill no from " + num2 + " to " + (num2 + 1) + " ???", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
													{
													case DialogResult.No:
														txtInvNo.Focus();
														return;
													case DialogResult.Yes:
														txtInvNo.Text = (num2 + 1).ToString();
														btnSave_Click(sender, e);
														return;
													}
												}
												// Any positive result other than 9 counts as a
												// successful insert and resets the form for the next
												// entry.
												if (num > 0)
												{
													LogMessage = "Record Saved Successfully.";
													MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
													Program.oGlobal.objLog.WriteLog(LogMessage);
													Clear_Controls();
												}
												else
												{
													LogMessage = "Record Not Saved.";
													MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
													Program.oGlobal.objLog.WriteLog(LogMessage);
												}
											}
											else if (SaveFlag == "Edit")
											{
												if (alstcustomerNew.SelText == "")
												{
													MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
													alstcustomerNew.Focus();
													return;
												}
												GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
												ObjInvoice.SaveFlag = "Edit";
												// Restricts the update to this record through its
												// IM_Id.
												ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
												num = ObjChallanPDL.Save(ObjInvoice);
												if (num == 9)
												{
													string str = "Bill No " + num2.ToString() + "   Already Exists " + Environment.NewLine;
													MessageBox.Show(str);
													txtInvNo.Focus();
													return;
												}
												// The edit path reports success only when the result
												// exceeds 1, so a return of 1 shows "Record is not
												// Updated".
												if (num > 1)
												{
													LogMessage = "Record Update Successfully.";
													MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
													Program.oGlobal.objLog.WriteLog(LogMessage);
													Clear_Controls();
													// A successful edit both clears and closes the form.
													Close();
												}
												else
												{
													LogMessage = "Record is not Updated ";
													MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
													Program.oGlobal.objLog.WriteLog(LogMessage);
												}
											}
											// Reached only when Save did not return 9, since both
											// "already exists" paths return earlier.
											blnGridChanged = false;
											if (num > 0)
											{
												// After a successful save the grid is emptied of
												// rows and columns, so AddColumns must rebuild the
												// layout before items can be added again.
												dataGridView1.Rows.Clear();
												dataGridView1.Columns.Clear();
												AddColumns();
											}
											alstcustomerNew.Focus();
											alstcustomerNew.Focus();
											Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
											// When the form was opened with DirectFlag "T" it
											// closes after any save attempt that reaches this
											// point, whatever the result.
											if (DirectFlag == "T")
											{
												Close();
											}
										}
									}
								}
							}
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

		private void btnCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// The close prompt appears only when the company INI setting CloseWindowProbing is
				// "T", which is also its default; any other value closes at once.
				if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T" && MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					return;
				}
				Close();
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		public void Fill_Controls_From_GridView()
		{
			try
			{
				// The new row is replaced at once by CurrentRow; with no current row the index
				// access throws and the catch reports it.
				DataGridViewRow dataGridViewRow = new DataGridViewRow();
				dataGridViewRow = dataGridView1.CurrentRow;
				// Only rows whose column 10 holds "I" are loaded into the controls; any other row
				// is ignored.
				if (dataGridView1[10, dataGridViewRow.Index].Value != null && dataGridView1[10, dataGridViewRow.Index].Value.ToString() != "" && dataGridView1[10, dataGridViewRow.Index].Value.ToString() == "I")
				{
					// Records which grid row is loaded into the controls.
					IntRow = dataGridViewRow.Index;
					string text = dataGridView1[3, dataGridViewRow.Index].Value.ToString();
					cmbGroup.Text = text.ToString();
					alstItem.SelGroup = text.ToString();
					// Uses the current value of GrpId as it stands; it is not read from the row.
					alstItem.SelGroupId = GrpId;
					int selId = int.Parse(dataGridView1[4, dataGridViewRow.Index].Value.ToString());
					string text2 = dataGridView1[5, dataGridViewRow.Index].Value.ToString();
					alstItem.SelText = text2.ToString();
					alstItem.SelId = selId;
					// The unit id defaults to 0 when column 8 is empty; the loop picks the unit
					// item with that value, the last match wins, and with no match cmbUnit keeps
					// its text.
					int num = 0;
					if (dataGridView1[8, dataGridViewRow.Index].Value != null && dataGridView1[8, dataGridViewRow.Index].Value.ToString() != "")
					{
						num = int.Parse(dataGridView1[8, dataGridViewRow.Index].Value.ToString());
					}
					for (int i = 0; i < cmbUnit.Items.Count; i++)
					{
						AmisysItem amisysItem = new AmisysItem();
						amisysItem = (AmisysItem)cmbUnit.Items[i];
						if (amisysItem.Value == num)
						{
							cmbUnit.Text = amisysItem.Text;
						}
					}
					// Optional columns are copied only when non-empty, so an empty cell leaves the
					// previous entry's value in that control.
					if (dataGridView1[16, dataGridViewRow.Index].Value != null && dataGridView1[16, dataGridViewRow.Index].Value.ToString() != "")
					{
						txtpartyname.Text = dataGridView1[16, dataGridViewRow.Index].Value.ToString();
					}
					if (dataGridView1[17, dataGridViewRow.Index].Value != null && dataGridView1[17, dataGridViewRow.Index].Value.ToString() != "")
					{
						txtCustPONoT.Text = dataGridView1[17, dataGridViewRow.Index].Value.ToString();
					}
					if (dataGridView1[18, dataGridViewRow.Index].Value != null && dataGridView1[18, dataGridViewRow.Index].Value.ToString() != "")
					{
						dtpCustPOdateT.Value = Convert.ToDateTime(dataGridView1[18, dataGridViewRow.Index].Value.ToString());
					}
					if (dataGridView1[19, dataGridViewRow.Index].Value != null && dataGridView1[19, dataGridViewRow.Index].Value.ToString() != "")
					{
						txtDeliveryschedule.Text = dataGridView1[19, dataGridViewRow.Index].Value.ToString();
					}
					if (dataGridView1[22, dataGridViewRow.Index].Value != null && dataGridView1[22, dataGridViewRow.Index].Value.ToString() != "")
					{
						dateTimePicker1.Value = Convert.ToDateTime(dataGridView1[22, dataGridViewRow.Index].Value.ToString());
					}
					if (dataGridView1[23, dataGridViewRow.Index].Value != null && dataGridView1[23, dataGridViewRow.Index].Value.ToString() != "")
					{
						txtPartNo.Text = dataGridView1[23, dataGridViewRow.Index].Value.ToString();
					}
					// Pieces, metres, the unit flag and the rate are read with no null check, so
					// an empty cell here throws and is caught below.
					txtPcs.Text = dataGridView1[28, dataGridViewRow.Index].Value.ToString();
					txtMtrs.Text = dataGridView1[29, dataGridViewRow.Index].Value.ToString();
					// "P" maps to PCS; any other value, including an empty one, maps to MTRS.
					if (dataGridView1[31, dataGridViewRow.Index].Value.ToString() == "P")
					{
						cmbPCSMtrs.Text = "PCS";
					}
					else
					{
						cmbPCSMtrs.Text = "MTRS";
					}
					txtRate.Text = dataGridView1[34, dataGridViewRow.Index].Value.ToString();
					if (dataGridView1[12, dataGridViewRow.Index].Value != null && dataGridView1[12, dataGridViewRow.Index].Value.ToString() != "")
					{
						alstHSNCode.SelId = long.Parse(dataGridView1[12, dataGridViewRow.Index].Value.ToString());
					}
					if (dataGridView1[11, dataGridViewRow.Index].Value != null && dataGridView1[11, dataGridViewRow.Index].Value.ToString() != "")
					{
						alstHSNCode.SelText = dataGridView1[11, dataGridViewRow.Index].Value.ToString();
					}
					if (dataGridView1[40, dataGridViewRow.Index].Value != null && dataGridView1[40, dataGridViewRow.Index].Value.ToString() != "")
					{
						txtDiscper.Text = dataGridView1[40, dataGridViewRow.Index].Value.ToString();
					}
					if (dataGridView1[46, dataGridViewRow.Index].Value != null && dataGridView1[46, dataGridViewRow.Index].Value.ToString() != "")
					{
						txtcgstper.Text = dataGridView1[46, dataGridViewRow.Index].Value.ToString();
					}
					if (dataGridView1[48, dataGridViewRow.Index].Value != null && dataGridView1[48, dataGridViewRow.Index].Value.ToString() != "")
					{
						txtsgstper.Text = dataGridView1[48, dataGridViewRow.Index].Value.ToString();
					}
					if (dataGridView1[50, dataGridViewRow.Index].Value != null && dataGridView1[50, dataGridViewRow.Index].Value.ToString() != "")
					{
						txtIgstPer.Text = dataGridView1[50, dataGridViewRow.Index].Value.ToString();
					}
					if (dataGridView1[42, dataGridViewRow.Index].Value != null && dataGridView1[42, dataGridViewRow.Index].Value.ToString() != "")
					{
						txtDiscAmt.Text = dataGridView1[42, dataGridViewRow.Index].Value.ToString();
					}
					if (dataGridView1[45, dataGridViewRow.Index].Value != null && dataGridView1[45, dataGridViewRow.Index].Value.ToString() != "")
					{
						txtTaxableAmt.Text = dataGridView1[45, dataGridViewRow.Index].Value.ToString();
					}
					if (dataGridView1[47, dataGridViewRow.Index].Value != null && dataGridView1[47, dataGridViewRow.Index].Value.ToString() != "")
					{
						txtcgstAmt.Text = dataGridView1[47, dataGridViewRow.Index].Value.ToString();
					}
					if (dataGridView1[49, dataGridViewRow.Index].Value != null && dataGridView1[49, dataGridViewRow.Index].Value.ToString() != "")
					{
						txtsgstAmt.Text = dataGridView1[49, dataGridViewRow.Index].Value.ToString();
					}
					if (dataGridView1[51, dataGridViewRow.Index].Value != null && dataGridView1[51, dataGridViewRow.Index].Value.ToString() != "")
					{
						txtigstAmt.Text = dataGridView1[51, dataGridViewRow.Index].Value.ToString();
					}
					if (dataGridView1[52, dataGridViewRow.Index].Value != null && dataGridView1[52, dataGridViewRow.Index].Value.ToString() != "")
					{
						txtTotalGST.Text = dataGridView1[52, dataGridViewRow.Index].Value.ToString();
					}
					if (dataGridView1[55, dataGridViewRow.Index].Value != null && dataGridView1[55, dataGridViewRow.Index].Value.ToString() != "")
					{
						txtNetAmt.Text = dataGridView1[55, dataGridViewRow.Index].Value.ToString();
					}
					// Marks that the item controls now hold an existing row being edited.
					Flag = "E";
				}
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void dataGridView1_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				// The add button reads "Edit" even when the clicked row is not loaded because
				// column 10 is not "I".
				btnAdd.Text = "Edit";
				Fill_Controls_From_GridView();
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void alstTrasport_Load(object sender, EventArgs e)
		{
		}

		private void txtChallanNo_TextChanged(object sender, EventArgs e)
		{
		}
	}
}

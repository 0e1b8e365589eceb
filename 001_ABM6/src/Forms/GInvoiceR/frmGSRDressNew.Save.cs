/*
 * Drives the entry, loading, saving and printing of a sales return on this form. Clear_Controls
 * resets the header controls and then calls Clear_GridTextBoxes for the item-entry row.
 * Fill_ControlsWithData loads a stored invoice by Id into the same controls and the grid.
 * btnSave_Click validates the dates and the bill number, builds ObjInvoice through Set_DataObject
 * and passes it with ObjreferenceMLst to Save_SalesReturn, with the SaveFlag field choosing the
 * New or Edit branch. The print methods read report settings from the company INI file and open
 * one or two report viewers with a parameter list.
 */
using ClassLibrary1;
using LorraTor;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM_6.Reports.Master;
using ABM_6.Forms.Invoice;
using Microsoft.VisualBasic;
using ABM6_Reports;
using System.Linq;
using ABM6_Item;

namespace ABM_6.Forms.GInvoiceR
{
	public partial class frmGSRDressNew : Form
	{

		/// <summary>
		/// Prepares a new item-entry row through SetAddItemNew, then moves focus by the
		/// Invoice/AddItemFocus INI setting: "Item" focuses the item list, "Barcode" leaves focus
		/// where it is, and any other value, including the default "Group", focuses the group
		/// combo.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			try
			{
				SetAddItemNew();

				var FocusAddItem = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");

				if (FocusAddItem == "Item")
				{
					alstItem.Focus();
				}
				else if (FocusAddItem == "Barcode")
				{
				}
				else
				{
					cmbGroup.Focus();
				}


			}
			catch (Exception ex)
			{
				// Errors are shown to the user and written to the exception log with the form and
				// method name, so the exception does not leave the handler.
				LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Resets every item-entry field for the next line; the discount box is refilled from the
		/// Discount field instead of being emptied, so whatever Discount holds carries into each
		/// new line.
		/// </summary>
		public void Clear_GridTextBoxes()
		{
			try
			{
				IntRow = -1;
				txtPcs.Text = "";
				alstItem.Clear();
				txtTrnasBaleNo.Text = "";
				txtRate.Text = "";
				txtItemRemarks.Text = "";
				txtDesign.Text = "";
				txtMtrs.Text = "";
				txtDiscper.Text = Discount.ToString();
				txtcgstper.Text = "";
				txtsgstper.Text = "";
				txtIgstPer.Text = "";

				alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";

				// The unit and stock combos are rebuilt from scratch on every call, so repeated
				// clears never duplicate their entries.
				cmbPCSMtrs.Items.Clear();
				cmbPCSMtrs.Items.Add("PCS");
				cmbPCSMtrs.Items.Add("MTRS");
				// DefaultUnit "P", also the default when the key is absent, selects PCS; any other
				// value selects MTRS.
				var DefaultUnit = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DefaultUnit", "P");
				if (DefaultUnit == "P")
				{
					cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
				}
				else
				{
					cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
				}

				cmbStock.Items.Clear();
				cmbStock.Items.Add("Y");
				cmbStock.Items.Add("N");
				cmbStock.Text = "Y";

				// Unit and godown lists are refilled last, after the fixed combos are set.
				Fill_ComboUnit();
				Fill_ComboGodown();

			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Reads the invoice with the given Id, using type "I", into ObjInvoice, copies its header
		/// fields into the controls, fills the grid with Fillgv and then recalculates charges and
		/// GST totals.
		/// </summary>
		public void Fill_ControlsWithData(long Id)
		{
			try
			{
				ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");
				// int.Parse over ToString throws if the customer id is not a whole number; the
				// catch below then reports it and the form is left partly filled.
				alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
				alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
				dtpDate.Value = ObjInvoice.Date__IM_Date;
				// EditDirectFlag becomes "T" only when the invoice has a challan id that is
				// neither null, empty nor "0"; otherwise it keeps its earlier value.
				if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "" &&
					ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0")
				{
					EditDirectFlag = "T";
				}
				cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
				cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
				cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;


				// The rate list combo holds AmisysItem entries; the loop matches on Value and sets
				// the visible Text, and it does not stop at a match, so with duplicate values the
				// last match wins.
				int i = 0;
				for (i = 0; i < cmbratelist.Items.Count; i++)
				{
					AmisysItem objtmpItem = new AmisysItem();
					objtmpItem = (AmisysItem)cmbratelist.Items[i];
					if (objtmpItem.Value == ObjInvoice.RateListId__IM_RateListId)
					{
						cmbratelist.Text = objtmpItem.Text;
					}
				}

				// Any value other than "Cash" maps to Credit Sale.
				if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
				{
					cmbCashCredit.Text = "Cash Sale";
				}
				else
				{
					cmbCashCredit.Text = "Credit Sale";
				}
				strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
				txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
				txtSuffix1.Text = ObjInvoice.AddInStock__IM_AddInStock.ToString();
				txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
				txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
				txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
				txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
				txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
				txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
				txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
				dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
				// The LR and order dates are taken from the invoice only when their numbers are
				// present; otherwise the pickers keep whatever they showed before.
				if (txtLrNo.Text != "")
				{
					dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
				}
				if (txtOrderNo.Text != "")
				{
					dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
				}
				alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
				alstAgent.SelText = ObjInvoice.AgentName.ToString();
				txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
				alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
				alstHaste.SelText = ObjInvoice.HasteName;
				txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
				txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
				txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
				txtDeliveryBy.Text = ObjInvoice.DeliverdBy__IM_DeliverdBy.ToString();
				txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
				txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
				txtSRType.Text = ObjInvoice.SubCategory__IM_SubCategory;
				cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;
				txtDocNo.Text = ObjInvoice.Note3__IM_Note3;
				txtRefNo.Text = ObjInvoice.OtherRef__IM_OtherRef;
				cmbParcelStatus.Text = ObjInvoice.Courier__IM_Courier;

				// An unset reference date, 01/01/0001, falls back to the invoice date
				// instead of showing year 1.
				if (ObjInvoice.GRDate__IM_GRDate.Date != DateTime.MinValue.Date)
				{
					dtpRefDate.Value = ObjInvoice.GRDate__IM_GRDate;
				}
				else
				{
					dtpRefDate.Value = dtpDate.Value;
				}

				// Only "T" checks the box; any other value clears it.
				if (ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag == "T")
				{
					chkCretereference.Checked = true;
				}
				else
				{
					chkCretereference.Checked = false;
				}




				Fillgv(Id, ObjInvoice);

				// blnGridChanged stays false across the charge and GST recalculation and is set
				// back to true once the grid totals are final.
				blnGridChanged = false;
				FillSetChargesAndTotal();
				AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
				blnGridChanged = true;
				// The bill total is read from column index 55 of the last grid row, so the grid
				// must hold at least one row here; with none, the row index is -1 and the catch
				// reports the exception.
				txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		/// <summary>
		/// Resets the whole form for a new sales return: a fresh ObjInvoice, suffix "SR", one bale,
		/// Credit Sale, TCS "No", Registered and parcel status None, and it reloads the tax type,
		/// item group and rate list combos before clearing the item row.
		/// </summary>
		public void Clear_Controls()
		{
			try
			{
                AmiTheme.ClearFormControls(this);
				ObjInvoice = new ABM6_Invoice.Defination.Invoice();
				alstcustomerNew.Clear();
				alstAgent.SelId = 0;
				alstAgent.SelText = "";
				alstHaste.Clear();
				txtSuffix.Text = "SR";
				txtChallanNo.Text = "";
				txtBaleNo.Text = "";
				txtBaleNo.Text = "";
				txtRemarks.Text = "";
				txtTransport.Text = "";
				txtNoOfBales.Text = "";
				txtNoOfBales.Text = "";

				cmbCashCredit.Items.Clear();
				cmbCashCredit.Items.Add("Credit Sale");
				cmbCashCredit.Items.Add("Cash Sale");
				cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
				txtNoOfBales.Text = "1";
				Fill_CmbTaxType1();
				Fill_ComboItemGrp();
				fill_comboRateList();
				// Discount is zeroed before Clear_GridTextBoxes runs, so the item discount box
				// starts at 0.
				Discount = 0;
				ClosingBal = 0;
				CreaditLimit = 0;
				Clear_GridTextBoxes();
				// TcsPer is taken again from the global setting on each reset.
				TcsPer = Program.oGlobal.TcsPer;
				cmbtcs.Items.Clear();
				cmbtcs.Items.Add("Yes");
				cmbtcs.Items.Add("No");
				cmbtcs.Text = cmbtcs.Items[1].ToString();
				lblCustomerTurnover.Text = "0";

				cmbRegisterd.Items.Clear();
				cmbRegisterd.Items.Add("Registered");
				cmbRegisterd.Items.Add("UnRegistered");
				cmbRegisterd.Items.Add("Composition");
				cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

				cmbParcelStatus.Items.Clear();
				cmbParcelStatus.Items.Add("None");
				cmbParcelStatus.Items.Add("Open");
				cmbParcelStatus.Items.Add("Close");
				cmbParcelStatus.Text = cmbParcelStatus.Items[0].ToString();

			}
			catch (Exception ex)
			{
				// Unlike the other handlers, failures here are only logged and not shown to the
				// user.
				LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Validates the entry, builds ObjInvoice and saves it as new or as an update, then resets
		/// the form for the next entry.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			try
			{
				Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                var Id = Convert.ToInt64(0);

                // The invoice, challan and LR dates are each checked by Validate_Date_License; the
                // first failure shows its message, focuses that picker and stops the save.
                string strValidDate = "";
				if (!MyString.Validate_Date_License(dtpDate.Value, ref strValidDate))
				{
					MessageBox.Show(strValidDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					dtpDate.Focus();
					return;
				}
				strValidDate = "";
				if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref strValidDate))
				{
					MessageBox.Show(strValidDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					dtpChallanDate.Focus();
					return;
				}
				strValidDate = "";
				if (!MyString.Validate_Date_License(dtpLrDate.Value, ref strValidDate))
				{
					MessageBox.Show(strValidDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					dtpLrDate.Focus();
					return;
				}

				// With no sales account selected, ledger 0 is passed to the duplicate check.
				var SalesLedgerId = 0;
				if (cmbSales.SelectedValue != null)
					SalesLedgerId = Int32.Parse(cmbSales.SelectedValue.ToString());
				// Int32.Parse throws on an empty or non-numeric invoice number, which the catch
				// turns into an error message.
				var InvNo = Int32.Parse(txtInvNo.Text.ToString());

				// The duplicate check is keyed on sales ledger, prefix, suffix, invoice number and
				// GvId.
				bool blnduplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_BySalesId_GST(SalesLedgerId, txtPrefix.Text, txtSuffix.Text, Int32.Parse(txtInvNo.Text.ToString()), GvId);
				if (blnduplicate)
				{
					// Answering Yes writes InvNo + 1 into the box and re-enters this handler,
					// which repeats every check; for example, if bills 15 and 16 both exist, the
					// user is asked again at 16 and can step on to 17.
					string invoicenotsuggesion = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine + " Do you want to incerement bill no from " + InvNo.ToString() + " to " + (InvNo + 1).ToString() + " ???";
					switch (MessageBox.Show(invoicenotsuggesion, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
					{
						case DialogResult.No:

							txtInvNo.Focus();
							return;
						case DialogResult.Yes:
							txtInvNo.Text = (InvNo + 1).ToString();
							btnSave_Click(sender, e);
							return;
					}
				}
				// Set_DataObject copies the form into ObjInvoice; the item-count, zero-amount and
				// received-amount checks below read that result, so they must follow it.
				Set_DataObject();
				if (ObjInvoice.InvoiceItemDetail.Count == 0)
				{
					MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					cmbGroup.Focus();
					return;
				}
				// A zero bill amount is saved only after the user confirms.
				if (ObjInvoice.BillAmt__IM_BillAmt == 0)
				{
					DialogResult result1 = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (result1 == DialogResult.No)
					{
						return;
					}
				}
				// A received amount above the bill amount always blocks the save, for example a
				// bill of 1000 with 1200 received.
				if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
				{
					MessageBox.Show("You Can Not Save this Record... " + System.Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}


				// SaveFlag selects the path; a value other than New or Edit skips saving but still
				// reaches the form reset below.
				if (SaveFlag == "New")
				{
					if (alstcustomerNew.SelText == "")
					{
						MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						alstcustomerNew.Focus();
						return;
					}

					ObjInvoice.SaveFlag = "New";
					ObjInvoice.WhereCondition = "";
					// The code treats a result of 9 from Save_SalesReturn as the duplicate-number
					// case and offers the same increment prompt; any other positive result counts
					// as saved.
					Id = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);
					if (Id == 9)
					{
						string invoicenotsuggesion = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine + " Do you want to incerement bill no from " + InvNo.ToString() + " to " + (InvNo + 1).ToString() + " ???";
						switch (MessageBox.Show(invoicenotsuggesion, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
						{
							case DialogResult.No:

								txtInvNo.Focus();
								return;
							case DialogResult.Yes:
								txtInvNo.Text = (InvNo + 1).ToString();
								btnSave_Click(sender, e);
								return;
						}
					}
					if (Id > 0)
					{
						LogMessage = "Record Saved Successfully.";
						MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
						Program.oGlobal.objLog.WriteLog(LogMessage);
					}
					else
					{
						LogMessage = "Record Not Saved.";
						MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						Program.oGlobal.objLog.WriteLog(LogMessage);
					}


				}
				else if (SaveFlag == "Edit")
				{


					if (alstcustomerNew.SelText == "")
					{
						MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						alstcustomerNew.Focus();
						return;
					}
					// In edit mode GvId is taken from the loaded invoice Id, and the where
					// condition limits the update to that IM_Id.
					GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
					ObjInvoice.SaveFlag = "Edit";
					ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
					Id = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);
					// Here a result of 9 only reports the duplicate; no increment is offered.
					if (Id == 9)
					{
						string invoicenotsuggesion = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine;
						MessageBox.Show(invoicenotsuggesion);
						txtInvNo.Focus();
						return;
					}
					// Edit success needs a result above 1, unlike the New branch's above 0, and
					// closes the form once the message is acknowledged.
					if (Id > 1)
					{

						LogMessage = "Record Update Successfully.";
						MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
						Program.oGlobal.objLog.WriteLog(LogMessage);
						Close();
					}
					else
					{
						LogMessage = "Record is not Updated ";
						MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						Program.oGlobal.objLog.WriteLog(LogMessage);
					}

				}




				// After either branch the form is cleared, and the grids are torn down and rebuilt
				// through AddColumns and Set_DataGridView only when Id is positive.
				blnGridChanged = false;
				Clear_Controls();
				if (Id > 0)
				{
					dataGridView1.Rows.Clear();
					dataGridView1.Columns.Clear();
					DataGridView2.Rows.Clear();
					DataGridView2.Columns.Clear();

					AddColumns();
					Set_DataGridView();
				}
				alstcustomerNew.Focus();
				// With DirectFlag "T" the form closes after a save attempt instead of staying open
				// for the next entry.
				if (DirectFlag == "T")
				{
					Close();
				}

				Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");

			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}


		/// <summary>
		/// Asks for the report choice through frmInvoiceMultiTypeNew, then opens one viewer, or two
		/// when a second distinct report name comes back.
		/// </summary>
		public void Print_Invoice1(string StrRefIds)
		{
			int intcnt = dataGridView1.Rows.Count - 1;
			var RptName = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
			var InvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
			frmInvoiceMultiTypeNew frm = new frmInvoiceMultiTypeNew();
			frm.SectionName = "DBSalesGInvoiceList";
			// The default report name "Invoice" sends InvoiceFlag "0"; any other name sends its
			// last character, so "Invoice2" gives "2".
			if (RptName == "Invoice")
			{
				frm.InvoiceFlag = "0";
			}
			else
			{
				frm.InvoiceFlag = RptName.Substring(RptName.Length - 1);
			}

			frm.ShowDialog();
			var check = frm.item;
			string[] ReportNameInvoice;
			string Ids = frm.Ids;
			ReportNameInvoice = frm.ReportNameInvoice;
			// If the dialog returns no selected items, nothing is printed.
			if (check.Length == 0)
			{
				return;
			}
			int itemcount = check.Length;

			var strWithAddress = "N";
			if (ChkWithAddress.Checked)
			{
				strWithAddress = "Y";
			}
			else
			{
				strWithAddress = "N";
			}

			rptViewer crp5Up = new rptViewer();
			crp5Up.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
			// String1 equals the first report name unless a second one exists; when only one name
			// is given or both match, the single-viewer branch runs.
			string String1 = ReportNameInvoice[0].ToString() + ".rpt";
			if (ReportNameInvoice.Length > 1)
			{
				String1 = ReportNameInvoice[1].ToString() + ".rpt";
			}

			if (String1 == crp5Up.ReportName)
			{
				crp5Up.ReportPath = Program.oGlobal.RptPath;
				if (!chkPrintPreview.Checked)
				{
					// With print preview unchecked, DirectPrint is set to "T".
					crp5Up.DirectPrint = "T";
				}
				var MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

				List<AmisysItem> objlist = new List<AmisysItem>();
				// The parameters are the address flag, both id strings, DMFactor from MaxCounter1
				// (default "20"), company name, GST number, the fixed State and StateCode strings
				// and the GST charges group.
				objlist.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
				objlist.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
				objlist.Add(new AmisysItem("strIds2", 0, Ids, 0));
				objlist.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));
				objlist.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
				objlist.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
				objlist.Add(new AmisysItem("State", 0, "Gujarat", 0));
				objlist.Add(new AmisysItem("StateCode", 0, "24", 0));
				objlist.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
				crp5Up.ParameterList = objlist;
				crp5Up.Show();

			}
			else
			{
				crp5Up.ReportPath = Program.oGlobal.RptPath;
				if (!chkPrintPreview.Checked)
				{
					crp5Up.DirectPrint = "T";
				}
				var MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

				List<AmisysItem> objlist = new List<AmisysItem>();
				objlist.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
				objlist.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
				objlist.Add(new AmisysItem("strIds2", 0, Ids, 0));
				objlist.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));
				objlist.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
				objlist.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
				objlist.Add(new AmisysItem("State", 0, "Gujarat", 0));
				objlist.Add(new AmisysItem("StateCode", 0, "24", 0));
				objlist.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
				crp5Up.ParameterList = objlist;
				crp5Up.Show();

				// The second viewer gets the same parameters, rebuilt for ReportNameInvoice[1].
				rptViewer crp = new rptViewer();
				crp.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
				crp.ReportPath = Program.oGlobal.RptPath;
				if (!chkPrintPreview.Checked)
				{
					crp.DirectPrint = "T";
				}
				MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
				objlist = new List<AmisysItem>();
				objlist.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
				objlist.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
				objlist.Add(new AmisysItem("strIds2", 0, Ids, 0));
				objlist.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));
				objlist.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
				objlist.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
				objlist.Add(new AmisysItem("State", 0, "Gujarat", 0));
				objlist.Add(new AmisysItem("StateCode", 0, "24", 0));
				objlist.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
				crp.ParameterList = objlist;
				crp.Show();
			}
		}

		/// <summary>
		/// Chooses the report file and header by Flag: "Challan" and "Transport" use the delivery
		/// challan header, "Challan-Double" switches to the double report, and any other flag keeps
		/// the default report with the packing slip header.
		/// </summary>
		public void Print_DelivaryChallan_Double(string StrRefIds, string Flag)
		{
			string strWithAddress = "N";
			if (ChkWithAddress.Checked)
			{
				strWithAddress = "Y";
			}
			else
			{
				strWithAddress = "N";
			}
			string Header = "D E L I V E R Y  C H A L L A N";
			rptViewer crp = new rptViewer();
			crp.ReportName = "rptDeliveryChallanReport.Rpt";
			if (Flag == "Challan" || Flag == "Transport")
			{
				Header = "D E L I V E R Y  C H A L L A N";
			}
			else if (Flag == "Challan-Double")
			{
				crp.ReportName = "DeliveryChallanReportDouble.Rpt";
				Header = "D E L I V E R Y  C H A L L A N";
			}
			else
			{
				Header = "P A C K I N G   S L I P";
			}

			crp.ReportPath = Program.oGlobal.RptPath;
			// Transport replaces the report name after the header is chosen, so it prints
			// rptTransportCopy with the delivery challan header.
			if(Flag == "Transport")
			{
				crp.ReportName = "rptTransportCopy.Rpt";
			}
			if (!chkPrintPreview.Checked)
			{
				crp.DirectPrint = "T";
			}

			// The dot-matrix factor here comes from the ChallanList section, not the invoice list
			// section used for invoices.
			var MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

			List<AmisysItem> objlist = new List<AmisysItem>();
			objlist.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
			objlist.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
			objlist.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));
			objlist.Add(new AmisysItem("Header", 0, Header, 0));
			objlist.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
			crp.ParameterList = objlist;
			crp.Show();

		}
		/// <summary>
		/// Closes the form, asking first unless Common/CloseWindowProbing holds something other
		/// than "T", its default.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			try
			{

				if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
				{
					DialogResult result1 = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (result1 == DialogResult.No)
					{
						return;
					}
				}
				Close();
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}


	}
}

/*
 * Loads, resets and saves a sales-return invoice on this form. Fill_ControlsWithData reads a
 * stored invoice into the header controls and passes the line grid to Fillgv.
 * Fill_TransactionINvoice copies challan item lines into dataGridView1 and looks up each item's
 * group on the way. btnSave_Click validates the header, builds ObjInvoice through Set_DataObject
 * and saves it as new or as an edit, depending on SaveFlag. It then rebuilds both grids through
 * AddColumns and Set_DataGridView and offers printing through Direct_Print_AfterSave, while
 * Clear_Controls restores defaults for the next entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using Weldano;

using ABM6_Invoice.Defination;

using ABM6_Challan.Defination;

using ObbeNix;
using LorraTor;

namespace ABM_6.Forms.Invoice
{
	public partial class frmSalesReturnNewZALMEVEL : Form
	{
		#region  Functions
		/// <summary>
		/// Copies every item line of each challan into dataGridView1, one grid row per line. Each
		/// item is read by id to get its group number, and the group record gives the name for
		/// column 3. Columns 1 and 10 always get "1" and "I". Rows are inserted at j + 1, so the
		/// position depends only on the line's index within its own challan, and row 0 stays above
		/// them.
		/// </summary>
		public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
		{
			try
			{
				int temp, grpno;
				ABM6_Item.ItemGroup ObjItemGroup = new ABM6_Item.ItemGroup();
				ABM6_Item.Item ObjItem = new ABM6_Item.Item();

				int lstTrnCount = ObjlstChallanTran.Count, i = 0;
			 
				for (; i < lstTrnCount; i++)
				{
					for (int j = 0; j < ObjlstChallanTran[i].ItemDetail.Count; j++)
					{
						this.AddColumns();

						dataGridView1.Rows.Insert(j + 1, 1);
						dataGridView1[0, j + 1].Value = (j + 1);
						 
						// The id goes through Convert.ToInt32, so a value that is not a whole
						// number throws, and the catch then stops all remaining lines.
						temp = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString());
						ObjItem = Program.ObjItemDL.ReadItem(temp);

						grpno = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
						ObjItemGroup = Program.ObjItemDL.ReadGrpItem(grpno);
						dataGridView1[1, j + 1].Value = "1";
						dataGridView1[2, j + 1].Value = grpno;
						dataGridView1[3, j + 1].Value = ObjItemGroup.Name__IM_ItemName;
						dataGridView1[4, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString();
						dataGridView1[5, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].ItemName.ToString();
						dataGridView1[10, j + 1].Value = "I";
						dataGridView1[6, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].Desc1__IT_Desc1;
						dataGridView1[7, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].Desc2__IT_Desc2;
						// Stock quantity, invoice quantity, pieces and metres are stored as
						// doubles, while rate and subtotal in columns 34 and 35 stay as text.
						dataGridView1[32, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].StockQty__IT_StockQty.ToString());
						dataGridView1[33, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].InvQty__IT_InvQty.ToString());
						dataGridView1[28, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Pcs__IT_Pcs.ToString());
						dataGridView1[29, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Mtrs__IT_Mtrs.ToString());
						dataGridView1[34, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].Rate__IT_Rate.ToString();
						dataGridView1[35, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].SubTotal__IT_SubTotal.ToString();

					}
				}
			}
			catch (Exception ex)
			{
				// Most methods below report a failure the same way: a line with the form name,
				// method name, exception message and source is shown to the user and written to
				// the exception log.
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		/// <summary>
		/// Loads the invoice with the given id, read with the flag "I", into the header controls
		/// and then hands it to Fillgv for the lines. The customer picker is disabled, so the
		/// customer cannot be changed while this invoice is shown.
		/// </summary>
		public void Fill_ControlsWithData(long Id)
		{
			try
			{
			    alstCustomer.Enabled = false;
				ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_ForVat(Id, "I");

				txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
				alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
				alstCustomer.SelText = ObjInvoice.CustName.ToString();
				dtpDate.Value = ObjInvoice.Date__IM_Date;
				cmbtaxtype.Text = ObjInvoice.TaxTypeName.ToString();
				cmbInvType.Text = ObjInvoice.InvoiceTypeName.ToString();

				// The sales account is chosen by matching each combo item's Value with the stored
				// account id. If none matches, the text is left as it was, and if several match,
				// the last one wins.
				for (int i = 0; i < cmbSales.Items.Count; i++)
				{
					AmisysItem ObjWeldanoSales = new AmisysItem();
					ObjWeldanoSales = (AmisysItem)cmbSales.Items[i];
					if (ObjWeldanoSales.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
					{
						cmbSales.Text = ObjWeldanoSales.Text;
					}
				}

				cmbTax1.Text = ObjInvoice.Tax1AccName.ToString();
				cmbTax2.Text = ObjInvoice.Tax2AccName.ToString();

				// Only the exact stored value "Cash" shows as "Cash Sale"; any other value shows
				// as "Credit Sale".
				if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
				{
					cmbCashCredit.Text = "Cash Sale";
				}
				else
				{
					cmbCashCredit.Text = "Credit Sale";
				}

				txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
				txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
				txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
				txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
				txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();

				txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
				txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
				dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;

				alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
				alstAgent.SelText = ObjInvoice.AgentName.ToString();

				alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
				alstHaste.SelText = ObjInvoice.HasteName;

				alstTrasport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
				txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
				alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
				txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();

				txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
				txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
				Fillgv(Id, ObjInvoice);

				blnGridChanged = true;
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		/// <summary>
		/// Rebuilds DataGridView2 from the layout named "selesReturnBillNew" and writes the labels
		/// "Total On A/c.", "On A/c." and "Total" into column 4 of rows 1 to 3, with 0 in column 0.
		/// The layout call must create at least four rows, or the indexing throws into the catch.
		/// </summary>
		public void Set_DataGridView()
		{
			try
			{
				DataGridView2.Rows.Clear();
				DataGridView2.Columns.Clear();
				DataGridView2.AllowUserToAddRows = false;
				AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);
				
				// Row 0 is shown while its cells are set and hidden again at the end, so it holds
				// values but is not displayed.
				DataGridView2.Rows[0].Visible = true;
				DataGridView2[0, 0].Value = 0;
				DataGridView2[1, 0].Value = "";

				DataGridView2[0, 1].Value = 0;
				DataGridView2[4, 1].Value = "Total On A/c.";
				
				DataGridView2[0, 2].Value = 0;
				DataGridView2[4, 2].Value = "On A/c.";
				
				DataGridView2[0, 3].Value = 0;
				DataGridView2[4, 3].Value = "Total";
				
				DataGridView2.Rows[0].Visible = false;
				
				blnGridChanged = true;
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		/// <summary>
		/// Resets the form for a new entry. The theme helper clears the controls first, and the
		/// defaults are set after it so the clearing does not wipe them: PCS, suffix "SR", "Credit
		/// Sale", cut "10", and refilled tax-type and item-group combos.
		/// </summary>
		public void Clear_Controls()
		{
			try
			{
				blnGridChanged = false;
				AmiTheme.ClearFormControls(this);

				cmbPCSMtrs.Items.Clear();
				cmbPCSMtrs.Items.Add("PCS");
				cmbPCSMtrs.Items.Add("MTRS");

				cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
				
				alstCustomer.Clear();

				alstAgent.SelId = 0;
				alstAgent.SelText = "";
				alstTrasport.Clear();
				alstDelivery.Clear();

				txtChallanNo.Text = "";
				txtBaleNo.Text = "";
				
				txtBaleNo.Text = "";
				txtRemarks.Text = "";

				txtTransport.Text = "";
				txtSuffix.Text = "SR";
				Fill_CmbTaxType();
				Fill_ComboItemGrp();
				alstHaste.SelText = "";
				txtBaleNo.Text = "";

				cmbCashCredit.Items.Clear();
				cmbCashCredit.Items.Add("Credit Sale");
				cmbCashCredit.Items.Add("Cash Sale");
				// "Credit Sale" is added first, so index 0 makes it the default.
				cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

				alstCustomer.Focus();
                
                txtCut.Text = "10";
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		#endregion
		 
		#region Events
		/// <summary>
		/// Saves the form as a sales return. Each failed check shows a message, focuses the field
		/// and returns without saving. The checks are: a TaxFree return needs a sales account, a
		/// customer must be chosen, all three dates must pass the license date check, the bill
		/// number must not be a duplicate, and the built invoice needs at least one item line and a
		/// bill amount above zero.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			try
			{
				Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
				#region Validation
				if (cmbtaxtype.Text == "TaxFree")
				{
					if (cmbSales.Text == "")
					{
					    MessageBox.Show("You Can not Save this Record. Please Set Variable - Goods Return Account ", "Warning Message",
					                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}

				}

				if (alstCustomer.SelText == "")
				{
					MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					alstCustomer.Focus();
					return;
				}
				#endregion

				long updaterecords = 0;
				string strsave = "T";
				// A bill number that is not an integer throws here, and the outer catch reports it
				// before anything is saved.
				int blno = int.Parse(txtInvNo.Text.ToString());
				string msg = "";

                if ( ! MyString.Validate_Date_License(dtpDate.Value,	ref msg))
                {
                    MessageBox.Show(msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                msg = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref msg))
                {
                    MessageBox.Show(msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }
                msg = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref msg))
                {
                    MessageBox.Show(msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

				List<ABM6_Invoice.Defination.Invoice> ObjlstItemTran = new List<ABM6_Invoice.Defination.Invoice>();

				bool Isexists = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text.ToString(), txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);

				if (Isexists)
				{
					MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtInvNo.Focus();
					return;
				}

				// Set_DataObject fills ObjInvoice from the controls, and the item-count and amount
				// checks below read its result, so it must run first.
				Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                if(ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }

			    #region SaveFlag Settings

			    if (SaveFlag == "New")
			    {
			        ObjInvoice.SaveFlag = "New";
			        ObjInvoice.WhereCondition = "";
			        updaterecords = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);
			        // A result of 9 is tested before the general success test, so it means a taken
			        // bill number, not a saved record. On Yes the number is raised by one and the
			        // whole handler runs again with all its checks. For example, bill 15 becomes
			        // 16, and if 16 is also taken, the question repeats for 17.
			        if (updaterecords == 9)
			        {
			            msg = "Bill No " + blno.ToString() + "   Already Exists " + Environment.NewLine;
			            msg = msg + " Do you want to incerement bill no from " + blno.ToString() + " to " +
			                  (blno + 1).ToString() + " ???";
			            switch (MessageBox.Show(msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
			            {
			                case DialogResult.No:
			                    txtInvNo.Focus();
			                    return;
			                case DialogResult.Yes:
			                    txtInvNo.Text = (blno + 1).ToString();
			                    btnSave_Click(sender, e);
			                    return;
			            }
			        }
			        else if (updaterecords > 0)
			        {
			            LogMessage = "Record Saved Successfully.";
			            MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
			            Program.oGlobal.objLog.WriteLog(LogMessage);
			            Clear_Controls();
			        }
			        else
			        {
			            LogMessage = "Record Not Saved.";
			            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			            Program.oGlobal.objLog.WriteLog(LogMessage);
			            strsave = "F";
			        }
			    }
			    else if (SaveFlag == "Edit")
			    {
			        // An edit saves with a where condition on IM_Id and counts as updated only
			        // when the result is above 1, whereas a new save needs only a result above 0.
			        // Here a result of 9 is only reported, and no new number is offered.
			        ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
			        ObjInvoice.SaveFlag = "Edit";
			        ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
			        updaterecords = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);
			        if (updaterecords == 9)
			        {
			            msg = "Bill No " + blno.ToString() + "   Already Exists " + Environment.NewLine;
			            MessageBox.Show(msg);
			            txtInvNo.Focus();
			            return;
			        }
			        else if (updaterecords > 1)
			        {
			            LogMessage = "Record Update Successfully.";
			            MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
			            Program.oGlobal.objLog.WriteLog(LogMessage);
			            Clear_Controls();
			        }
			        else
			        {
			            LogMessage = "Record is not Updated ";
			            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			            Program.oGlobal.objLog.WriteLog(LogMessage);
			            strsave = "F";
			        } 
			    }
                #endregion

                blnGridChanged = false;

				// The grids are rebuilt whenever the result is above 0, which drops the entered
				// lines and restores the empty column and summary layout.
				if (updaterecords > 0)
				{
					dataGridView1.Rows.Clear();
					dataGridView1.Columns.Clear();
					DataGridView2.Rows.Clear();
					DataGridView2.Columns.Clear();
					AddColumns();
					Set_DataGridView();
				}

				// After a successful save, strsave is taken from the INI PrintFlag value, which
				// defaults to "Invoice". A failed save keeps "F", and an INI value of "F" also
				// suppresses the print prompt.
				if (strsave != "F")
					strsave = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnNew", "PrintFlag", "Invoice");
				if (strsave != "F")
				{
					switch (MessageBox.Show("Do you Want To Print ", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
					{
						case DialogResult.Yes:
							// The save result is passed as the id of the invoice to print.
							Direct_Print_AfterSave(updaterecords, strsave);
							break;
						case DialogResult.No:
							break;
					}
				}
                alstCustomer.Focus();
				// A successful edit closes the form once the print question is answered.
				if (SaveFlag == "Edit" && updaterecords > 1)
					Close();
				Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		/// <summary>
		/// Prints or previews the saved return after clearing the report staging data through
		/// Delete_rpt_invoice(0). For the "Invoice" flag with InvTypeOption "T", a dialog picks the
		/// copy types and report names, and choosing no type ends the print. Otherwise the form's
		/// existing itemType and ReportNameInvoice are used. Each copy type is staged for the id
		/// under "SalesReturnList", and the first report name plus ".rpt" is then printed. For any
		/// other flag, nothing is staged and Originaldup becomes "Original".
		/// </summary>
		public void Direct_Print_AfterSave(long Id, string PrintFlag)
		{
			try
			{
				int i = dataGridView1.Rows.Count;
				string typeoption = "", reportname = "";
				int a = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
				ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
				char Flag = 'T';

				typeoption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnList", "InvTypeOption", "");
				if (PrintFlag == "Invoice")
				{
					if (typeoption.ToString() == "T")
					{
						frmInvoiceMultiTypeNew ObjfrmPrint = new frmInvoiceMultiTypeNew();
						ObjfrmPrint.SectionName = "SalesReturnList";
						ObjfrmPrint.ShowDialog();
						itemType = ObjfrmPrint.item;
						ReportNameInvoice = ObjfrmPrint.ReportNameInvoice;
						if (itemType.Length == 0) { return; }
					}
				}
				else 
                { 
                    Originaldup = "Original"; 
                }

				string Usr_Id = "";
				Flag = 'Y';
				
				if (PrintFlag == "Invoice")
				{
					// PrintFlag is reassigned inside the loop, but the loop runs on
					// itemType.Length, so each chosen type is still staged once.
					for (int i1 = 0; i1 < itemType.Length; i1++)
					{
						Originaldup = itemType[i1].ToString();
						PrintFlag = "SalesReturnList";
						Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, Originaldup, Usr_Id, PrintFlag, Flag);
					}

				}
				ABM_6.Reports.Master.rptViewerCustomer CR = new ABM_6.Reports.Master.rptViewerCustomer();

				CR.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
				reportname = ReportNameInvoice[0].ToString() + ".rpt";
				CR.ReportPath = Program.oGlobal.RptPath;
				CR.ParameterFieldCount = 3;

				string[] params1 = new string[10];
				params1[0] = Program.oGlobal.MacId.ToString();
				// Without preview, the report goes straight to the printer with the machine id as
				// its first parameter. With preview, that id goes into the viewer's first item and
				// the viewer is shown.
				if (chkPrintPreview.Checked == false)
				{
					ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, params1);
				}
				else if (chkPrintPreview.Checked == true)
				{
					CR.item[0] = Program.oGlobal.MacId.ToString();
					CR.Show();
				}

			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		/// <summary>
		/// Splits a comma-separated string into cash, discount, VAT text, challan number and a
		/// remainder, each time taking the text before the first comma and keeping the rest. For
		/// example, "5,2.5,12,CH7,#" puts 5 in column 31, 2.5 in column 5, CH7 in column 2 and 12
		/// in column 34, and a remainder "A" instead of "#" gives "12A". With fewer than four
		/// commas, or a discount that is not a number, the parsing throws before any cell is
		/// written, and the empty catch leaves the row unchanged.
		/// </summary>
		private void ReversSetChargesPerc(int intRow, string strPerc)
		{
			try
			{
				string strstrData = "";
				strstrData = strPerc;
				string strcash = strstrData.Substring(0, strstrData.IndexOf(','));
				// The length given is exactly the rest after the comma: the current length minus
				// the part taken minus one for the comma.
				strstrData = strstrData.Substring(strstrData.IndexOf(',') + 1, strstrData.Length - strcash.Length - 1);
				string strdisc = strstrData.Substring(0, strstrData.IndexOf(','));
				strstrData = strstrData.Substring(strstrData.IndexOf(',') + 1, strstrData.Length - strdisc.Length - 1);
				double discount = Convert.ToDouble(strdisc);
				string strvat = strstrData.Substring(0, strstrData.IndexOf(','));
				strstrData = strstrData.Substring(strstrData.IndexOf(',') + 1, strstrData.Length - strvat.Length - 1);

				string strcashdata1;
				string strchalanno = strstrData.Substring(0, strstrData.IndexOf(','));
				strstrData = strstrData.Substring(strstrData.IndexOf(',') + 1, strstrData.Length - strchalanno.Length - 1);

				strcashdata1 = strstrData;


				dataGridView1[31, intRow].Value = strcash;
				dataGridView1[5, intRow].Value = discount.ToString();
				dataGridView1[34, intRow].Value = strvat;
				dataGridView1[2, intRow].Value = strchalanno;

				if (strcashdata1 == "#")
				{
					dataGridView1[34, intRow].Value = strvat;

				}
				else
				{
					dataGridView1[34, intRow].Value = strvat + strcashdata1;
				}

			}
			catch (Exception)
			{

			}
		}

		#endregion
       
	}
}

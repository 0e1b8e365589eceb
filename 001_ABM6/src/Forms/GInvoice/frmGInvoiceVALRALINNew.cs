/*
 * Windows Forms invoice entry form that builds an ABM6_Invoice.Defination.Invoice from its header
 * controls and grid rows, loads stored transaction rows back into the grid, and filters keystrokes
 * for numeric text boxes. Fillgv writes each loaded transaction into dataGridView1 and tags it
 * with "I" in column 10. Set_DataObject later reads back only rows carrying that tag and rebuilds
 * ObjInvoice.InvoiceItemDetail from them, so the two methods must agree on the same column layout.
 * ObjInvoice, MasterLogString and TransactionLogString persist on the form between calls. Every
 * method catches its own exceptions, shows the message and writes it to the exception log, so
 * callers get no failure signal.
 */
#region Using directive
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;

using ABM_6.Forms;
using ABM6_Item;
using ABM6_Item.Defination;
using ObbeNix;
using ABM6_Challan.Defination;
using ABM6_Account;
using ABM6_Account.Defination;
using ABM6_Invoice;
using System.Linq;
using System.Drawing.Printing;
using System.Reflection;
using System.Web;
#endregion

namespace ABM_6.Forms.GInvoice
{
	public partial class frmGInvoiceVALRALINNew : Form
	{
		

		#region Variable Declaration
		/// <summary>
		/// SaveFlag decides whether Set_DataObject stamps a fresh EntryDate; only the exact value
		/// "New" does. blnGridChanged is reset to false by Fillgv before it fills the grid.
		/// </summary>
		public string Flag = "N";		string LogMessage;		public string SFlag = "F";		public string SaveFlag = "New";		public int IntRow;		bool blnGridChanged = false;
		public long GvId, ItemId;		public int GrpId = 0,DesginId=0;
        public double Discount = 0;
        /// <summary>
        /// Copied unchanged into the invoice's ChallanIds by Set_DataObject; the empty default is
        /// stored as-is when no challan ids were set.
        /// </summary>
        public string strChallanId = "";		
		ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);     //Data Class object
		baseAccount ObjAccount = new baseAccount();

		/// <summary>
		/// One Invoice instance is reused for every Set_DataObject call, so properties guarded by
		/// an "only if the box is non-empty" check keep their value from an earlier call when the
		/// box is later left blank.
		/// </summary>
		ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
		ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
		
		public string DirectFlag = "F";
		public int SelectedChallanNo = 0;
		public string EditDirectFlag = "F";
		public double ClosingBal = 0,CreaditLimit = 0;
		private Button btnCancel;
		private Button btnSave;
		private Label label15;
		private Label label19;
		private TextBox txtInvNo;
		private TextBox txtInvoiceNo;
		private ObbeNix.ObbeNix alstHaste;
		private CheckBox chkPrintPreview;
		
		/// <summary>
		/// Neither log string is cleared by Set_DataObject before it appends, so MasterLogString
		/// grows across repeated calls on the same form.
		/// </summary>
		public string MasterLogString = "";
		public string TransactionLogString = "";
		
		#endregion

		public frmGInvoiceVALRALINNew()
		{
			InitializeComponent();
		}

		

		/// <summary>
		/// Copies header controls and item grid rows into ObjInvoice. The customer check comes
		/// first: with no customer text it warns, focuses the picker and returns, leaving
		/// ObjInvoice untouched. Any parse failure (empty invoice number, null combo selection,
		/// non-numeric cell) jumps to the catch, so ObjInvoice may be left partly filled with no
		/// signal to the caller.
		/// </summary>
		public void Set_DataObject()
		{
			try
			{
				Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }
				ObjInvoice.UserId__IM_UserId = Program.UserId;
				ObjInvoice.Year__IM_Year = Program.CurrentYear;
				// SelectedValue.ToString() throws when a combo has no selection; the catch then
				// reports it and the remaining fields are not set.
				ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
				ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());  
				ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
				ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
				MasterLogString = MasterLogString + "Customer Id :" + this.alstcustomerNew.SelId.ToString()+" ,";
				MasterLogString = MasterLogString + "Customer Name :" + this.alstcustomerNew.SelText.ToString() + " ,";

				ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
				ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
				ObjInvoice.InvNo__IM_InvNo = Int32.Parse(txtInvNo.Text );
				MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
				ObjInvoice.StrInvNo__IM_StrInvNo = txtStrInvNo.Text.ToString();
				ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
				MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
				ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
				MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
				ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
				MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";

				// Only the exact text "Cash Sale" gives "Cash"; any other text, including an empty
				// one, gives "Credit".
				if (cmbCashCredit.Text == "Cash Sale")
				{
					ObjInvoice.CashCredit__IM_CashCredit = "Cash";
				}
				else
				{
					ObjInvoice.CashCredit__IM_CashCredit = "Credit";
				}

				ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

				

                // The address and GST number taken from the picker's selected item are replaced a
                // few lines later by the account read from the data layer, so the stored values
                // come from Readaccount_detail whenever that call succeeds.
                if (alstcustomerNew.SelectedItem != null)
				{
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
				}

                ABM6_Account.Account oAccount = new ABM6_Account.Account();
                oAccount = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));

                ObjInvoice.CustomerAdd__IM_CustAdd = oAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = oAccount.AccDetails.CGSTNo__AD_CGSTNo;

                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

				// EntryDate is set only for new invoices so an edit keeps its original entry time,
				// while ModifiedDate below is refreshed on every call.
				if (SaveFlag == "New")
				{
					ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
				}

				ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
				// Taking only the date part drops the time of day.
				ObjInvoice.Date__IM_Date = dtpDate.Value.Date;

                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
			    
				ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
				ObjInvoice.HasteName = alstHaste.SelText.ToString();
				MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
				ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString(); 
				ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
				MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";

				if (txtNoOfBales.Text.ToString() != "")
				{
					// Convert.ToInt16 limits the bale count to 32767; a larger or non-numeric
					// entry throws and the catch reports it.
					ObjInvoice.NoOFBale__IM_NoOfBale = ((long)Convert.ToInt16(txtNoOfBales.Text.ToString()));
					MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
				}           

				ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
				MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
				ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
				MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
				ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
				MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";

				if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
				{
					ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
				}
				if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
				{
					ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
				}
				if (txtNetPer.Text != null && txtNetPer.Text.ToString() != "")
				{
					ObjInvoice.CommPer__IM_CommPer = Convert.ToDouble(txtNetPer.Text.ToString());
				}

				ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
				MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
				ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
				MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
				ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
				MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
				ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;
				

				
				// NetAmt takes ReceivedAmount before SetChargesAndTotal runs, and RefAmt takes
				// GTaxable after it runs, so these two assignments depend on that order.
				ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
				Program.oGlobal.objLog.WriteLog(MasterLogString);

				SetChargesAndTotal();
				ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
				// Reset to 0 so the header discount is decided only by the row loop below, where
				// each row with a positive discount overwrites it and the last such row wins.
				ObjInvoice.DiscPer__IM_DiscPer = 0;
				// Example: bill 1000 and received 600 marks the invoice "F" (not cleared);
				// received 1000 or more marks it "T".
				if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
				{
					ObjInvoice.Cleared__IM_Cleared = "F";
				}
				else
				{
					ObjInvoice.Cleared__IM_Cleared = "T";
				}


				

				// The item list is emptied by index from the last entry to the first, so each
				// removal leaves the earlier indexes unchanged, and the list is then rebuilt from
				// the grid. Without this, a second call would duplicate every line.
				int ListItemCount = ObjInvoice.InvoiceItemDetail.Count;
				//Delete previously added items from list
				if (ListItemCount > 0)
				{
					for (int i = ListItemCount - 1; i >= 0; i--)
					{
						ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
					}
				}

			   
				TransactionLogString = "frmGInvoiceVALRALINNew ~ Set_DataObject Set Transaction Data   Start. ";
				Program.oGlobal.objLog.WriteLog(TransactionLogString);

				// Each row's column 10 value is read without a null check, so a row with an empty
				// column 10 (such as a blank trailing row) throws and the catch reports it,
				// leaving the item list holding only the rows before it.
				for (int rowIndex = 0; rowIndex < dataGridView1.Rows.Count; rowIndex++)
				{
					{
						// Only rows tagged "I" become invoice lines; Fillgv sets this tag on every
						// row it loads.
						if (dataGridView1[10, rowIndex].Value.ToString() == "I")
						{
							ABM6_Invoice.Defination.InvoiceTransaction objTransaction
								= new ABM6_Invoice.Defination.InvoiceTransaction();

							objTransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, rowIndex].Value.ToString());
							TransactionLogString = TransactionLogString + dataGridView1[0, rowIndex].Value.ToString() + " ,";
							objTransaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, rowIndex].Value.ToString());
                            TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, rowIndex].Value.ToString() + " ,";
							objTransaction.ItemId1__IT_ItemId1 = Convert.ToInt32(dataGridView1[2, rowIndex].Value.ToString());
							objTransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, rowIndex].Value.ToString());
                            TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, rowIndex].Value.ToString() + " ,";
							
							objTransaction.ItemName=dataGridView1[5, rowIndex].Value.ToString();
                            TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, rowIndex].Value.ToString() + " ,";

							if (dataGridView1[6, rowIndex].Value != null && dataGridView1[6, rowIndex].Value.ToString() != "")
							{
								objTransaction.Desc1__IT_Desc1 = dataGridView1[6, rowIndex].Value.ToString();
							}
							if (dataGridView1[7, rowIndex].Value != null && dataGridView1[7, rowIndex].Value.ToString() != "")
							{
								objTransaction.Desc2__IT_Desc2 = dataGridView1[7, rowIndex].Value.ToString();
							}
							if (dataGridView1[8, rowIndex].Value != null && dataGridView1[8, rowIndex].Value.ToString() != "")
							{
								objTransaction.Desc3__IT_Desc3 = dataGridView1[8, rowIndex].Value.ToString();
							}
							if (dataGridView1[9, rowIndex].Value != null && dataGridView1[9, rowIndex].Value.ToString() != "")
							{
								objTransaction.Desc4__IT_Desc4 = dataGridView1[9, rowIndex].Value.ToString();
							}
							if (dataGridView1[11, rowIndex].Value != null && dataGridView1[11, rowIndex].Value.ToString() != "")
							{
								objTransaction.Remark1__IT_Remark1 = dataGridView1[11, rowIndex].Value.ToString();
							}
							if (dataGridView1[13, rowIndex].Value != null && dataGridView1[13, rowIndex].Value.ToString() != "")
							{
								objTransaction.UnitId__IT_UnitId = Convert.ToInt32(dataGridView1[13, rowIndex].Value.ToString());
							}

							
							// The single quantity in column 29 feeds both Mtrs and Pcs, and
							// through Mtrs also InvQty and StockQty. If the cell is empty all four
							// stay 0, since this is a new transaction object.
							if (dataGridView1[29, rowIndex].Value != null && dataGridView1[29, rowIndex].Value.ToString() != "")
							{
								objTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, rowIndex].Value.ToString());
								objTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[29, rowIndex].Value.ToString());
							}
							
							objTransaction.InvQty__IT_InvQty = objTransaction.Mtrs__IT_Mtrs;
							objTransaction.StockQty__IT_StockQty = objTransaction.Mtrs__IT_Mtrs;

							// Rate type is always "M", matching the "M" Fillgv writes into column
							// 31.
							objTransaction.RateType__IT_RateType = "M";
							if (dataGridView1[34, rowIndex].Value != null && dataGridView1[34, rowIndex].Value.ToString() != "")
							{
								objTransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, rowIndex].Value.ToString());
							}
							// Column 35 is parsed without the null check used for the other
							// columns, so an empty total cell throws.
							objTransaction.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, rowIndex].Value.ToString());
							
							if (dataGridView1[37, rowIndex].Value != null && dataGridView1[37, rowIndex].Value.ToString() != "")
							{
								objTransaction.HSNId__IT_HSNId = long.Parse(dataGridView1[37, rowIndex].Value.ToString());
							}

							if (dataGridView1[40, rowIndex].Value != null && dataGridView1[40, rowIndex].Value.ToString() != "")
							{
								objTransaction.Remark4__IT_Remark4 = dataGridView1[40, rowIndex].Value.ToString();
							}

							if (dataGridView1[41, rowIndex].Value != null && dataGridView1[41, rowIndex].Value.ToString() != "")
							{
								objTransaction.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, rowIndex].Value.ToString());
							}

							if (objTransaction.DiscPer__IT_DisPer > 0)
							{
								ObjInvoice.DiscPer__IM_DiscPer = objTransaction.DiscPer__IT_DisPer;
							}
							if (dataGridView1[42, rowIndex].Value != null && dataGridView1[42, rowIndex].Value.ToString() != "")
							{
								objTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, rowIndex].Value.ToString());
							}

							if (dataGridView1[45, rowIndex].Value != null && dataGridView1[45, rowIndex].Value.ToString() != "")
							{
								objTransaction.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, rowIndex].Value.ToString());
							}

							if (dataGridView1[46, rowIndex].Value != null && dataGridView1[46, rowIndex].Value.ToString() != "")
							{
								objTransaction.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, rowIndex].Value.ToString());
							}
							if (dataGridView1[47, rowIndex].Value != null && dataGridView1[47, rowIndex].Value.ToString() != "")
							{
								objTransaction.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, rowIndex].Value.ToString());
							}
							if (dataGridView1[48, rowIndex].Value != null && dataGridView1[48, rowIndex].Value.ToString() != "")
							{
								objTransaction.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, rowIndex].Value.ToString());
							}
							if (dataGridView1[49, rowIndex].Value != null && dataGridView1[49, rowIndex].Value.ToString() != "")
							{
								objTransaction.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, rowIndex].Value.ToString());
							}
							if (dataGridView1[50, rowIndex].Value != null && dataGridView1[50, rowIndex].Value.ToString() != "")
							{
								objTransaction.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, rowIndex].Value.ToString());
							}
							if (dataGridView1[51, rowIndex].Value != null && dataGridView1[51, rowIndex].Value.ToString() != "")
							{
								objTransaction.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, rowIndex].Value.ToString());
							}
							if (dataGridView1[52, rowIndex].Value != null && dataGridView1[52, rowIndex].Value.ToString() != "")
							{
								objTransaction.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, rowIndex].Value.ToString());
							}
							// Example: IGST 18 gives GSTPer 18; with IGST 0, CGST 9 and SGST 9
							// give 18. A row is treated as inter-state only when its IGST
							// percentage is positive.
							if (objTransaction.IGSTPer__IT_IGSTPer > 0)
							{
								objTransaction.GSTPer__IT_GSTPer = objTransaction.IGSTPer__IT_IGSTPer;
							}
							else
							{
								objTransaction.GSTPer__IT_GSTPer = objTransaction.SGSTPer__IT_SGSTPer + objTransaction.CGSTPer__IT_CGSTPer;
							}
							if (dataGridView1[55, rowIndex].Value != null && dataGridView1[55, rowIndex].Value.ToString() != "")
							{
								objTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, rowIndex].Value.ToString());
							}
							ObjInvoice.InvoiceItemDetail.Add(objTransaction);
							// TransactionLogString keeps growing across rows, so each write
							// repeats every earlier row's text followed by the current one.
							Program.oGlobal.objLog.WriteLog(TransactionLogString);
						}
					}

				}

				Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
			}
			catch (Exception ex3)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex3.Message + " Source : " + ex3.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		

		/// <summary>
		/// Loads the transactions stored under Id from the data layer into the grid, one row each.
		/// The objI argument is not read. Rows are inserted at i + 1, so row 0 stays in place and
		/// the grid must already hold at least one row. On an empty grid the first insert throws
		/// and the catch reports it.
		/// </summary>
		public void Fillgv(Int64 Id, ABM6_Invoice.Defination.Invoice objI)
		{
			try
			{
				List<ABM6_Invoice.Defination.InvoiceTransaction> ListTransaction = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
				ListTransaction = Program.ObjInvoiceDL.Read_TransactionNew_VALRALIN(Id,0);

				// Cleared before filling so that the programmatic cell writes below start from an
				// unchanged state.
				blnGridChanged = false;
				for (int i = 0; i < ListTransaction.Count; i++)
				{
					dataGridView1.Rows.Insert((i + 1), 1);

					// Column 0 gets a running serial starting at 1 and column 1 the invoice Id.
					// Set_DataObject reads these back as SrNo and Id.
					dataGridView1[0, (i + 1)].Value = (i + 1);
					dataGridView1[1, (i + 1)].Value = (Id);
					dataGridView1[2, (i + 1)].Value = (ListTransaction[i].ItemId1__IT_ItemId1);
					dataGridView1[3, (i + 1)].Value = (ListTransaction[i].ItemName1);
					dataGridView1[4, (i + 1)].Value = (ListTransaction[i].ItemId__IT_ItemId.ToString());
					dataGridView1[5, (i + 1)].Value = (ListTransaction[i].ItemName.ToString());
					// The "I" tag is what makes Set_DataObject pick this row up again when the
					// invoice is rebuilt.
					dataGridView1[10, (i + 1)].Value = "I";
					dataGridView1[6, (i + 1)].Value = (ListTransaction[i].Desc1__IT_Desc1);
				    dataGridView1[7, (i + 1)].Value = (ListTransaction[i].Desc2__IT_Desc2);
					dataGridView1[8, (i + 1)].Value = (ListTransaction[i].Desc3__IT_Desc3);
					dataGridView1[9, (i + 1)].Value = (ListTransaction[i].Desc4__IT_Desc4);
					dataGridView1[11, (i + 1)].Value = (ListTransaction[i].Remark1__IT_Remark1);

					dataGridView1[13, (i + 1)].Value = (ListTransaction[i].UnitId__IT_UnitId);	dataGridView1[14, (i + 1)].Value = (ListTransaction[i].Unit);						

					{
						dataGridView1[31, (i + 1)].Value = "M";
						// Meters go into column 29, which Set_DataObject reads back as Mtrs, Pcs,
						// invoice and stock quantity alike.
						dataGridView1[29, (i + 1)].Value = Convert.ToDouble(ListTransaction[i].Mtrs__IT_Mtrs.ToString());
					}
					
					dataGridView1[34, (i + 1)].Value = (ListTransaction[i].Rate__IT_Rate.ToString());
					dataGridView1[35, (i + 1)].Value = (ListTransaction[i].Total1__IT_Total1.ToString());
					dataGridView1[37, (i + 1)].Value = (ListTransaction[i].HSNId__IT_HSNId);
					dataGridView1[36, (i + 1)].Value = ListTransaction[i].HSNCode;


					dataGridView1[40, (i + 1)].Value = (ListTransaction[i].Remark4__IT_Remark4.ToString());
					dataGridView1[41, (i + 1)].Value = (ListTransaction[i].DiscPer__IT_DisPer.ToString());
					dataGridView1[42, (i + 1)].Value = (ListTransaction[i].DisAmt__IT_DisAmt.ToString());
					dataGridView1[45, (i + 1)].Value = (ListTransaction[i].TaxablAmt__IT_TaxablAmt.ToString());
					dataGridView1[46, (i + 1)].Value = (ListTransaction[i].CGSTPer__IT_CGSTPer.ToString());
					dataGridView1[47, (i + 1)].Value = (ListTransaction[i].CGSTAmt__IT_CGSTAmt.ToString());
					dataGridView1[48, (i + 1)].Value = (ListTransaction[i].SGSTPer__IT_SGSTPer.ToString());
					dataGridView1[49, (i + 1)].Value = (ListTransaction[i].SGSTAmt__IT_SGSTAmt.ToString());
					dataGridView1[50, (i + 1)].Value = (ListTransaction[i].IGSTPer__IT_IGSTPer.ToString());
					dataGridView1[51, (i + 1)].Value = (ListTransaction[i].IGSTAmt__IT_IGSTAmt.ToString());
					dataGridView1[52, (i + 1)].Value = (ListTransaction[i].TotalGST__IT_TotalGST.ToString());
					dataGridView1[55, (i + 1)].Value = (ListTransaction[i].SubTotal__IT_SubTotal.ToString());

					
				}
			}
			catch (Exception ex3)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex3.Message + " Source : " + ex3.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}


		/// <summary>
		/// Accepts only digits, backspace (char 8) and a single decimal point for the given text
		/// box, by setting e.Handled to true for any other key. The dot check looks at the whole
		/// current text: "12" accepts '.', giving "12.", and after that a second '.' is rejected
		/// while digits and backspace still pass.
		/// </summary>
		public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
		{
			try
			{
				if((t.Text.Contains('.')))
				{
					if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
					{
						e.Handled = true;
					}
					else
					{
						e.Handled = false;
					}
				}
				else
				{
					if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
					{
						e.Handled = true;
					}
					else
					{
						e.Handled = false;
					}
				}
			}
			catch (Exception ex3)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex3.Message + " Source : " + ex3.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		public string stringKeyValue = "";

		/// <summary>
		/// Designer-declared controls. Set_DataObject reads the header boxes, date pickers, combos
		/// and pickers, and Fillgv and Set_DataObject both index dataGridView1 by fixed column
		/// numbers.
		/// </summary>
		private Panel pnlHeader;
		private Label lblHeader;
		private Panel pnlFooter;
		private GroupBox gbMain;
		private Label label11;
		private Label label10;
		private Label label9;
		private Label label17;
		private Label label18;
		private Label label12;
		private GroupBox gbWork;
		private TextBox txtTranRemarks;
		private TextBox txtBaleNo;
		private TextBox txtDeliveryAt;
		private TextBox txtTransport;
		private TextBox txtRemarks;
		private TextBox txtNoOfBales;
		private TextBox txtCity;
		private DateTimePicker dtpDate;
		private ObbeNix.ObbeNix alstAgent;
		private Label label3;
		private Label label2;
		private Label label1;
		private TextBox txtPrefix;
		private TextBox txtSuffix;
		private DateTimePicker dtpChallanDate;
		private TextBox txtChallanNo;
		private DateTimePicker dtpLrDate;
		private TextBox txtLrNo;
		private TextBox txtid;
		private Label label23;
		private TextBox txtTotal;
		private TextBox txtP;
		private ComboBox cmbCashCredit;
		private Label label8;
		private Label label7;
		private Label label6;
		private Label label5;
		private Label label4;
		private GroupBox groupBox1;
		private TextBox txtRate;
		private Label label16;
		private Button btnAdd;
		private ComboBox cmbGroup;
		private DataGridView dataGridView1;
		private TextBox txtpymtdays;
		private Label label13;
		private TextBox txtCustClosing;
		private Label label20;
		private ComboBox cmbratelist;
		private Label label27;
		/// <summary>
		/// Set_DataObject refuses to proceed while this picker's SelText is empty, and uses its
		/// SelId as the customer id for the account lookup.
		/// </summary>
		private ObbeNix.ObbeNixGrid alstcustomerNew;
		private ObbeNix.WeldanoItemListGrid amisysItemListGrid1;
		private WeldanoItemListGrid alstItem;
		private Label lblRcvd;
		private TextBox txtRcvdAmt;
		private Label label43;
		private TextBox txtAgentComPer;
		private DateTimePicker dtpOrderDate;
		private TextBox txtOrderNo;
		private Label label28;
		private Label label29;
		private TextBox txtBox;
		private Label label14;
		private ComboBox cmbGodwon;
		private TextBox txtCategory;
		private TextBox txtRollNo;
		private Label label36;
		private TextBox txtMeterQty;
		private Label label22;
		private Label label25;
		private Label label26;
		private TextBox txtNetPer;
		private Label label30;
		private ComboBox cmbInvType;
		private Label label41;
		private ComboBox cmbtaxtype;
		private ComboBox cmbSales;
		private Label label21;
		/// <summary>
		/// The item grid's column 37 holds the HSN id and column 36 its code. Only the id is
		/// written back into the transaction.
		/// </summary>
		private ObbeNix.ObbeNixHSN alstHSNCode;
		private Label label32;
		private Label label39;
		private TextBox txtTotal1;
		private TextBox txtNetAmt;
		private Label label33;
		private Label label24;
		private TextBox txtigstAmt;
		private Label label31;
		private TextBox txtIgstPer;
		private Label label46;
		private Label label45;
		private TextBox txtsgstAmt;
		private Label lbltaxPer;
		private TextBox txtcgstAmt;
		private TextBox txtsgstper;
		private Label lblVatPer;
		private TextBox txtcgstper;
		private Label label37;
		private TextBox txtTaxableAmt;
		private TextBox txtDiscAmt;
		private Label label34;
		private TextBox txtDiscper;
		private Label label35;
		private TextBox txtGStateCode;
		private TextBox txtTotalGST;
		private CheckBox chkWithAddress;
		private Label label52;
		private ComboBox cmbRegisterd;
		private ComboBox cmbUnit;
		private Label label38;
		private TextBox txtStrInvNo;
		/// <summary>
		/// Holds components owned by the form; it starts null.
		/// </summary>
		private System.ComponentModel.IContainer components=null; 
	}
}

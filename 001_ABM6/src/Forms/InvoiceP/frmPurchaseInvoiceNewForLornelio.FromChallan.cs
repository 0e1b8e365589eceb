/*
 * Backs a purchase invoice form. A payment-terms picker opens a keyword list dialog and copies the
 * chosen text back. A challan loader fills the header and the item grid from challan records, then
 * lets AmiGridView compute the totals. Small handlers switch TabFlag around item-remark editing
 * and write a chosen tax into a fixed grid row. On close, the shared global selections are cleared
 * and Program.frmZPurchaseNew is replaced with a new form.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Item;
using ABM6_Challan;
using ObbeNix;
namespace ABM_6.Forms.InvoiceP
{
    using Challan = ABM6_Challan.Defination.Challan;
	public partial class frmPurchaseInvoiceNewForLornelio : Form
	{
		private void txtPymtterms_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				string paymentText = txtPymtterms.Text.ToString();
				AmisysItem selItem;
				ABM_6.MDI.frmList frmList = new ABM_6.MDI.frmList();
				frmList.strKeyCode = "Payment Remarks";
				frmList.intKeyNo = 24L;
				if (e.KeyValue >= 65 && e.KeyValue <= 90)
				{
					frmList.InputText = e.KeyCode.ToString();
				}
				// Only a letter key A–Z (key codes 65 to 90) seeds the list's search text with
				// that letter; any other key leaves the search text empty.
				if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
				{
					frmList.InputText = Convert.ToString(e.KeyCode);
				}
				else
				{
					frmList.InputText = "";
				}
				List<Keyword> keywords = new List<Keyword>();
				// Keywords of group 24 become list items, with the keyword text as display text
				// and the group number as value.
				keywords = Program.ObjKeywordDL.FillList(24L);
				List<AmisysItem> items = new List<AmisysItem>();
				for (int i = 0; i < keywords.Count; i++)
				{
					items.Add(new AmisysItem(keywords[i].KeyValue__Z_KeyValue, (long)keywords[i].GrpNo__Z_GrpNo));
				}
				frmList.Myitems = items;
				// The dialog is placed at an offset of 615 by 165 from the gbWork group box and
				// sized 300 by 350.
				frmList.X_Axis = gbWork.Location.X + 615;
				frmList.Y_Axis = gbWork.Location.Y + 165;
				frmList.W_Width = 300;
				frmList.H_Height = 350;
				// ShowDialog blocks until the list closes, so SelItem is read after the user picks
				// and before the dialog is disposed.
				frmList.ShowDialog();
				selItem = frmList.SelItem;
				frmList.Dispose();
				txtPymtterms.Text = selItem.Text;
				// Sending TAB moves focus to the next control once the payment terms are filled.
				SendKeys.Send("{TAB}");
			}
			catch (Exception ex)
			{
				// Errors are reported with the form name and method name, shown in a message box
				// and written to the exception log; the other handlers use the same pattern.
				LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		public void Fill_DirectData_FromChallan(string Id)
		{
			try
			{
				List<Challan> challans = new List<Challan>();
				Challan challan = new Challan();
				challans = ObjChallanPDL.Read_ChallanForPurInvoiceForLornelio(Id);
				// The header is taken from the first challan; an empty result makes this index
				// throw, which lands in the catch block.
				challan = challans[0];
				string challanNumbers = "";
				// Each challan adds "Prefix-NumberSuffix (CustRefNo)," to challanNumbers and its
				// Id plus a comma to DirectInvoicechallanid. For example, prefix GP, number 12, no
				// suffix and ref R1 give "GP-12 (R1),". The date picker ends up holding the last
				// challan's date.
				for (int i = 0; i < challans.Count; i++)
				{
					string challanNumber = "";
					challanNumber = challans[i].Prefix__IM_Prefix + "-" + challans[i].InvoiceNumber__IM_InvoiceNo + challans[i].Suffix__IM_Suffix;
					challanNumbers = challanNumbers + challans[i].Prefix__IM_Prefix + "-" + challans[i].InvoiceNumber__IM_InvoiceNo + challans[i].Suffix__IM_Suffix + " (" + challans[i].CustRefNo__IM_CustRefNo + "),";
					DirectInvoicechallanid = DirectInvoicechallanid + challans[i].Id__IM_Id + ",";
					dtpGPDate.Value = Convert.ToDateTime(challans[i].Date__IM_Date.ToString());
				}
				alstCustomer.SelId = int.Parse(challan.CustomerId__IM_CustId.ToString());
				alstCustomer.SelText = challan.CustName.ToString();
				txtTransport.Text = challan.TransportName__IM_Transport.ToString();
				// An order id of 0 means no order. Otherwise the first cmbOANo item whose Value
				// equals the order id is shown, and the search stops there.
				if (challan.OrderId__IM_OrderId != 0L)
				{
					for (int j = 0; j < cmbOANo.Items.Count; j++)
					{
						AmisysItem weldanoItem = new AmisysItem();
						weldanoItem = (AmisysItem)cmbOANo.Items[j];
						if (challan.OrderId__IM_OrderId == weldanoItem.Value)
						{
							cmbOANo.Text = cmbOANo.Items[j].ToString();
							break;
						}
					}
				}
				// The gate-pass combo is cleared and given one entry, the whole joined challan
				// list, which is then selected.
				cmbGpNo.Items.Clear();
				cmbGpNo.Items.Add(challanNumbers);
				cmbGpNo.Text = cmbGpNo.Items[0].ToString();
				txtchallanno.Text = custrefno;
				ItemGroup itemGroup = new ItemGroup();
				ABM6_Item.Item item = new ABM6_Item.Item();
				List<ChallanTransaction> transactions = new List<ChallanTransaction>();
				transactions = ObjChallanPDL.Read_Transaction_Data_ForDirectPurInvoiceForLornelio(strChallanId);
				for (int k = 0; k < transactions.Count; k++)
				{
					// Each transaction is inserted at row k + 1, so row 0 stays above the loaded
					// lines. Cells are addressed by fixed column positions.
					dataGridView1.Rows.Insert(k + 1, 1);
					dataGridView1[0, k + 1].Value = k + 1;
					dataGridView1[1, k + 1].Value = alstCustomer.SelId;
					int itemId = Convert.ToInt32(transactions[k].ItemId__IT_ItemId.ToString());
					item = Program.ObjItemDL.ReadItem((long)itemId);
					int groupNo = Convert.ToInt32(item.GroupNo__IM_GrpNo.ToString());
					dataGridView1[2, k + 1].Value = itemId;
					dataGridView1[3, k + 1].Value = item.GroupName;
					dataGridView1[4, k + 1].Value = transactions[k].ItemId__IT_ItemId;
					dataGridView1[5, k + 1].Value = transactions[k].ItemName;
					dataGridView1[6, k + 1].Value = transactions[k].SrNo__IT_SrNo;
					dataGridView1[8, k + 1].Value = transactions[k].Id__IT_Id;
					dataGridView1[10, k + 1].Value = "I";
					dataGridView1[16, k + 1].Value = transactions[k].Remark1__IT_Remark1;
					dataGridView1[17, k + 1].Value = transactions[k].Pcs__IT_Pcs;
					dataGridView1[18, k + 1].Value = transactions[k].Mtrs__IT_Mtrs;
					dataGridView1[19, k + 1].Value = transactions[k].MRP__IT_MRP;
					dataGridView1[20, k + 1].Value = transactions[k].InvQty__IT_InvQty;
					// The balance is the MRP column minus the InvQty column, with blank or null
					// cells counted as 0. For example, 100 and 40 store "60" in column 28.
					if (challanNumbers != "")
					{
						double mrp = 0.0;
						double invQty = 0.0;
						double balance = 0.0;
						if (dataGridView1[19, k + 1].Value != null && dataGridView1[19, k + 1].Value.ToString() != "")
						{
							mrp = Convert.ToDouble(dataGridView1[19, k + 1].Value.ToString());
						}
						if (dataGridView1[20, k + 1].Value != null && dataGridView1[20, k + 1].Value.ToString() != "")
						{
							invQty = Convert.ToDouble(dataGridView1[20, k + 1].Value.ToString());
						}
						balance = mrp - invQty;
						dataGridView1[28, k + 1].Value = balance.ToString();
					}
					dataGridView1[29, k + 1].Value = transactions[k].Extra2__IT_Extra2;
					dataGridView1[30, k + 1].Value = transactions[k].Flag__IT_Flag;
					dataGridView1[31, k + 1].Value = "P";
					dataGridView1[34, k + 1].Value = transactions[k].Rate__IT_Rate;
					// The column 36 checkbox is true only when Extra1 is exactly "T"; null, empty
					// and every other value give false.
					if (transactions[k].Extra1__IT_Extra1 != null && transactions[k].Extra1__IT_Extra1.ToString() != "")
					{
						if (transactions[k].Extra1__IT_Extra1 == "T")
						{
							dataGridView1[36, k + 1].Value = true;
						}
						else
						{
							dataGridView1[36, k + 1].Value = false;
						}
					}
					else
					{
						dataGridView1[36, k + 1].Value = false;
					}
				}
				// After the grid calculation with flag "F", the last grid row holds the totals
				// read into txtP (column 28) and txtTotal (column 35).
				AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
				int rowIndex = dataGridView1.Rows.Count;
				txtP.Text = dataGridView1[28, rowIndex - 1].Value.ToString();
				txtTotal.Text = dataGridView1[35, rowIndex - 1].Value.ToString();
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void txtItemRemarks_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				// TabFlag is "F" while remarks are being typed and becomes "T" when the box loses
				// focus.
				TabFlag = "F";
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void txtItemRemarks_Leave(object sender, EventArgs e)
		{
			try
			{
				TabFlag = "T";
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void cmbTax3_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (cmbTax3.Text != null)
				{
					// The tax row is located by counting 12 rows up from the grid's row count. Its
					// column 3 gets the tax name and column 34 gets the item's Value2; with no
					// selected item, the cast fails and the error is logged.
					dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ((AmisysItem)cmbTax3.SelectedItem).Text.ToString();
					dataGridView1[34, dataGridView1.Rows.Count - 12].Value = ((AmisysItem)cmbTax3.SelectedItem).Value2.ToString();
				}
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void frmPurchaseInvoiceNewForLornelio_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Closing resets the four global selected ids to 0 and stores a new form in
			// Program.frmZPurchaseNew, so the next opening starts from a fresh instance.
			Program.oGlobal.SelectedCustomerId = 0L;
			Program.oGlobal.SelectedItemId = 0L;
			Program.oGlobal.SelectedSupplierId = 0L;
			Program.oGlobal.SelectedAgentId = 0L;
			Program.frmZPurchaseNew = new frmPurchaseInvoiceNewForLornelio();
		}
	}
}

/*
 * Drives the invoice entry form's lookup pickers, key filters, item-grid navigation and per-row
 * tax recalculation. Each lookup control is positioned and scoped to an account or item group
 * before it opens. Its selection handler then pulls defaults from the data layer into the entry
 * boxes. In the grid, only rows whose column 10 holds "I" get editable cells in fixed columns, and
 * edits there trigger grid-wide totals; edits to columns 34 and 40 also trigger a rate and GST
 * slab lookup in Rate_Fuction_Grid. Editing, deleting and cursor movement share the Flag,
 * Resetrow, currentrow, currentcell and blnGridChanged fields, and closing the form clears the
 * global selection ids and replaces the stored form instance.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;
using Weldano;
using System.Linq;
using ABM6_Invoice;
using ClassLibrary1;
using IxveRix.Defination;
using ABM6_Item;
using ABM6_Reports;
using Excel = Microsoft.Office.Interop.Excel;
using ABM6_Account;
using ABM6_Account.Defination;
using ABM_6.MDI;
using System.Diagnostics;
using System.Reflection;
using System.Data.Odbc;
using Microsoft.VisualBasic;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRESNew : Form
    {
        /// <summary>
        /// Prepares the item lookup just before it opens: the position is offset from gbWork, the
        /// group comes from the item selected in cmbGroup, and the filter flag is read as a string
        /// from the company INI key Common/ItemFilter, defaulting to "false". If cmbGroup has no
        /// selection, the cast gives null and reading Value throws, so the catch shows and logs the
        /// error and the remaining properties are not set.
        /// </summary>
        void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception Ex)
            {
                // Messages follow the pattern "Err ~ form ~ method() : message Source : source".
                // Every handler here builds them the same way, then shows and writes the text to
                // the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Allows only the characters '0' to '9' and backspace (character code 8), so a decimal
        /// point, a sign or a space can never be typed into the bales count.
        /// </summary>
        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }
        /// <summary>
        /// Records the chosen item id globally. For a positive id it loads the item through
        /// ReadItemInvoice_dt with a zero transaction id and copies the first row's rate, HSN id
        /// and code, and discount into the form. With no item selected it clears rate, colour, name
        /// and HSN and starts a fresh lstInvoiceTran list. Errors here are only logged, never
        /// shown.
        /// </summary>
        void alstItem_SelIndexChanged()
        {
            try
            {
               
				Program.oGlobal.SelectedItemId = alstItem.SelId;
				if (alstItem.SelId > 0)
				{
					DataTable dt = new DataTable();
					long ItemTnId = 0;
					dt = Program.ObjItemDL.ReadItemInvoice_dt(ItemTnId, alstItem.SelId);

					if (dt.Rows.Count > 0)
					{
						txtMRP.Text = dt.Rows[0]["IM_SRate1"].ToString();
						// long.Parse throws when IM_HSNId is empty, because DBNull turns into "".
						// The catch then logs the error, and the discount and commission lines
						// below are skipped.
						alstHSNCode.SelId = long.Parse(dt.Rows[0]["IM_HSNId"].ToString());
						alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();
						txtItemDecPer.Text = dt.Rows[0]["IM_ItemDiscPer"].ToString();

						// An empty DataRow cell holds DBNull rather than null, and
						// DBNull.ToString() gives "", so the second test is what skips empty
						// values.
						if (dt.Rows[0]["IM_AddTax"] != null && dt.Rows[0]["IM_AddTax"].ToString() != "")
						{
							// Only a positive IM_AddTax overwrites the commission box, so a zero
							// value keeps whatever commission was already typed or taken from the
							// agent.
							if (Convert.ToDouble(dt.Rows[0]["IM_AddTax"].ToString()) > 0)
							{
								txtAgentComPer.Text = dt.Rows[0]["IM_AddTax"].ToString();
							}
						}
					}
				}
				else
				{
					txtRate.Text = "";
					txtColor.Text = "";
					txtColorId.Text = "";
					txtItemName.Text = "";
					lstInvoiceTran = new List<OrderTransaction>();
					alstHSNCode.SelId = 0;
					alstHSNCode.SelText = "";
				}
				// Items in the group configured as oGlobal.ItemCatalogueGroup cannot take a
				// colour, so txtColor is disabled for them and enabled for every other group.
				if (alstItem.SelGroupId == Program.oGlobal.ItemCatalogueGroup)
				{
					txtColor.Enabled = false;

				}
				else
				{
					txtColor.Enabled = true;
				}
				
				if (Convert.ToDouble(txtRate.Text) == 0)
				{
					txtRate.Text = "";
				}
			}
			catch (Exception Ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		/// <summary>
		/// Acts only when SalesInvoiceNew/Remarks2 in the company INI is "T" (the default is "F").
		/// Any key then opens a frmList picker filled with keyword group 15, and the chosen entry's
		/// text replaces the remarks. If the dialog's SelItem is null, reading its Text throws and
		/// the error is shown and logged.
		/// </summary>
		private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string SalesInv_Remarks = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (SalesInv_Remarks == "T")
                {
                    AmisysItem oCurrItem;
                    frmList frmC1 = new frmList();
                    frmC1.strKeyCode = "Remarks";
                    frmC1.intKeyNo = 15;

                    // Key values 65 to 90 are the letter keys A to Z, and their Keys name is the
                    // upper-case letter. Pressing r therefore seeds the picker's search text with
                    // "R".
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frmC1.InputText = e.KeyCode.ToString();
                    }

                    List<Keyword> lstsrc = new List<Keyword>();

                    // Group 15 here matches the intKeyNo given to the picker above, so the list
                    // and the dialog refer to the same keyword group.
                    lstsrc = Program.ObjKeywordDL.FillList(15);

                    List<AmisysItem> Myitems = new List<AmisysItem>();
                    for (int i = 0; i < lstsrc.Count; i++)
                        Myitems.Add(new AmisysItem(lstsrc[i].KeyValue__Z_KeyValue, lstsrc[i].GrpNo__Z_GrpNo));
                    frmC1.Myitems = Myitems;

                    frmC1.X_Axis = 195;
                    frmC1.Y_Axis = 0;
                    frmC1.W_Width = 300;
                    frmC1.H_Height = 350;
                    frmC1.ShowDialog();
                    oCurrItem = frmC1.SelItem;

                    txtRemarks.Text = oCurrItem.Text;
                    // The TAB moves focus to the next control once a remark has been picked, as if
                    // the user had tabbed out.
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same digits-and-backspace rule as the bales box, so the payment days can
        /// only be a whole number.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same digits-and-backspace filter, so the invoice number box accepts only
        /// whole-number text.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      
       
        /// <summary>
        /// Scopes the customer lookup to the group in oGlobal.GrpCustomer and places it near the
        /// top of gbWork before it opens.
        /// </summary>
        void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y +90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The characters accepted here are decided by KeyPressValidation. The text box is passed
        /// by reference so that method can act on it directly.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Records the chosen agent id globally and fills the commission box from the account's
        /// AD_Comm only when the box is empty or zero. For example, "2.5" already typed stays 2.5,
        /// while "" or "0" with AD_Comm "3" becomes "3". A commission set earlier from an item's
        /// IM_AddTax therefore takes priority over the agent's default.
        /// </summary>
        void alstAgent_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedAgentId = alstAgent.SelId;
                long AccountCode = alstAgent.SelId;
                if (AccountCode > 0)
                {
                    DataTable dt = new DataTable();
                    double DefComm = 0 ;
					if (txtAgentComPer.Text != "")
					{
						// Non-numeric text in the box makes double.Parse throw before the account
						// is read, and the catch shows the error.
						DefComm = double.Parse(txtAgentComPer.Text.ToString());
					}

					Program.ObjAccountDL.ReadAccountNew_DataTable(AccountCode, ref dt);
                    // Rows[0] requires the account read to return at least one row. An empty table
                    // throws, and the catch shows and logs the error.
                    if (dt.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        if (DefComm == 0)
                        {
                            txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changing the invoice date overwrites the challan, LR and order dates with it, including
        /// any of them set separately before.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
			try
			{
				dtpChallanDate.Value = dtpDate.Value;
				dtpLrDate.Value = dtpDate.Value;
				dtpOrderDate.Value = dtpDate.Value;
			}
			catch (Exception Ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

        /// <summary>
        /// Clears the four global selection ids that the lookup handlers set. It then stores a new
        /// form in Program.frmZGInvoiceNew, so the next opening uses a fresh instance instead of
        /// this closed one.
        /// </summary>
        private void frmGInvoiceRESNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceNew = new frmGInvoiceRESNew();
        }
        /// <summary>
        /// Sets up the haste account lookup: it sits further right than the other pickers at 420 by
        /// 350, is scoped to oGlobal.GrpHaste, and uses its own strSectionName.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the order picker for the selected customer with type "O". CustId and Type are
        /// assigned even when no customer is selected, but the dialog opens only once a customer
        /// exists. In Edit mode the current invoice's order id and GvId are passed along as well.
        /// </summary>
        private void btnOrde_Click(object sender, EventArgs e)
        {
            frm.CustId = alstcustomerNew.SelId;
            string type = "O";

            frm.Type = type;
            if (alstcustomerNew.SelId <= 0)
            {
                MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                alstcustomerNew.Focus();
                return;
            }

            // ObjInvoice must be a BaseInvoice here; otherwise the cast throws, and this handler
            // has no catch.
            if (SaveFlag == "Edit")
            {
                frm.EditOrderId = ((BaseInvoice)ObjInvoice).OrderId__IM_OrderId;
                frm.EditITID = GvId;
            }

            frm.ShowDialog();

            // A positive SelectedOrderId copies the order id, number and transaction list and
            // locks the order-number box. No selection unlocks the box and empties lsttransaction.
            // OldSelectedOrderId changes only when an order is picked.
            if (frm.SelectedOrderId > 0)
            {
                txtOrderNo.Text = "";
                SelectedOrderId = frm.SelectedOrderId;
                SelectedOrderNo = frm.SelectedOrderNo;
                lsttransaction = frm.lsttransaction;

                txtOrderNo.Text = SelectedOrderNo.ToString();
                txtOrderNo.Enabled = false;
                OldSelectedOrderId = frm.SelectedOrderId;
            }
            else
            {
                txtOrderNo.Enabled = true;
                lsttransaction = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
            }
        }

        /// <summary>
        /// Runs when focus leaves a non-blank barcode box. The lookup uses the upper-cased text
        /// without trimming, so " ab " is searched as " AB ", while a box of only spaces is
        /// skipped.
        /// </summary>
        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtBarCode.Text.Trim().Length > 0)
                {
                    string Barcode = txtBarCode.Text.ToString().ToUpper();
                    DataTable dt = new DataTable();
                    dt = Program.ObjItemDL.Read_Detail_Fom_Stock_usingBarcode(Barcode);
                    // When no stock row matches, the item selection and rate are cleared and focus
                    // returns with the text selected so the barcode can be retyped at once.
                    if (dt.Rows.Count == 0)
                    {
                        MessageBox.Show("Item is not available for this barcode");
                        alstItem.SelText = "";
                        alstItem.SelId = 0;
                        txtRate.Text = "";
                        txtBarCode.Focus();
                        txtBarCode.SelectAll();
                        return;

                    }

                    // Only the first matching stock row is used. A non-integer IM_GrpNo or
                    // SR_ItemId makes int.Parse throw, and the catch reports "Invalid Barcode"
                    // with the same reset as the no-match case.
                    alstItem.SelText = dt.Rows[0]["IM_ItemName"].ToString();
                    alstItem.SelGroupId = int.Parse(dt.Rows[0]["IM_GrpNo"].ToString());
                    alstItem.SelId = int.Parse(dt.Rows[0]["SR_ItemId"].ToString());
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Invalid Barcode");
                alstItem.SelText = "";
                alstItem.SelId = 0;
                txtRate.Text = "";
                txtBarCode.Focus();
                txtBarCode.SelectAll();
            }
        }

        /// <summary>
        /// Any key in the colour box opens the colour picker for the current item. The stored ids
        /// go in by reference, and the returned names and ids are written back before tabbing on.
        /// When the item has no colours, the function returns "", so the colour text is cleared
        /// while txtColorId keeps its old ids.
        /// </summary>
        private void txtColor_KeyDown(object sender, KeyEventArgs e)
        {
            String ColorIds = txtColorId.Text.ToString();

            txtColor.Text = FillGV_Color(ref ColorIds, alstItem.SelId);
            txtColorId.Text = ColorIds.ToString();

            SendKeys.Send("{TAB}");
        }

        /// <summary>
        /// Returns the chosen colour names joined by commas and rewrites Ids with the matching
        /// comma-joined ids. Colours are read only for a positive ItemId; otherwise the table stays
        /// empty and "No Color available" is shown. On OK with nothing checked, both the text and
        /// Ids become "". On an exception it returns "", and Ids may already have been partly
        /// consumed by the parsing loop.
        /// </summary>
        public string FillGV_Color(ref string Ids, long ItemId)
        {
            try
            {
                String temp_text = "";
                // The parsing loop below consumes Ids, so the starting value is kept here to
                // restore it when the dialog is not confirmed.
                string OldIds = Ids;
                MyMultiCheckList frm = new MyMultiCheckList();


                DataTable dt = new DataTable();

                if (ItemId > 0)
                {
                    Program.ObjItemDL.ReadAll_ColorItem(ItemId, ref dt, "F");
                }

                if (dt.Rows.Count > 0)
                {
                    List<AmisysItem> Myitems = new List<AmisysItem>();

                    frm.dt = dt;
                    frm.ValueMember = "CM_Id";
                    frm.DisplayMember = "CM_ColorName";
                    // Only the horizontal position adds the group box offset; the vertical
                    // position uses txtColor's own Y within its container.
                    frm.X_Axis = groupBox2.Left + txtColor.Location.X;
                    frm.Y_Axis = txtColor.Location.Y;

                    if (Ids != "")
                    {
                        // The trailing comma lets every id, including the last, be cut the same
                        // way. For "3,7", the string becomes "3,7,", the loop takes "3" and then
                        // "7", and Ids ends up empty.
                        Ids = Ids + ",";

                        while (Ids.Contains(','))
                        {
                            // Each preselected entry carries only the id text in Text; Value and
                            // Text2 stay unset here.
                            AmisysItem items = new AmisysItem();
                            items.Text = Ids.Substring(0, Ids.IndexOf(','));
                            Ids = Ids.Remove(0, items.Text.Length + 1);
                            Myitems.Add(items);
                        }
                    }

                    frm.Myitems = Myitems;

                    frm.ShowDialog();

                    // Ids and the returned text change only on OK; otherwise the earlier ids and
                    // the colour names already in the box are returned.
                    if (frm.DialogResult == DialogResult.OK)
                    {
                        Myitems = frm.Myitems;
                        string CodeIds = "";
                        // The names come from Text2 and the ids from Value, so both lists keep the
                        // dialog's order. For example, two checked colours give "Red,Blue" and
                        // "3,7" after the trailing commas are cut.
                        for (int j = 0; j < Myitems.Count; j++)
                        {
                            temp_text = temp_text + Myitems[j].Text2 + ",";

                            CodeIds = CodeIds + Myitems[j].Value + ",";

                        }
                        // Both strings end in a comma only when at least one item exists. The
                        // guard avoids a Substring with length -1 when the list is empty.
                        if (Myitems.Count > 0)
                        {
                            temp_text = temp_text.Substring(0, temp_text.Length - 1);
                            Ids = CodeIds.Substring(0, CodeIds.Length - 1);
                        }
                    }
                    else
                    {
                        Ids = OldIds;
                        temp_text = txtColor.Text;
                    }
                }
                else
                {
                    MessageBox.Show("No Color available");
                }
                // The dialog is disposed on both normal paths; an exception skips this line.
                frm.Dispose();
                return temp_text;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }

        /// <summary>
        /// Remembers the edited cell and sets Resetrow, so the next SelectionChanged moves the
        /// cursor on from this cell instead of letting the grid move down.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Resetrow = true;
            currentcell = e.ColumnIndex;
            currentrow = e.RowIndex;
        }

        /// <summary>
        /// Locks the whole grid, then unlocks it only for allowed cells. Column 0 of the
        /// second-to-last row is always allowed. For a row with "I" in column 10, other than the
        /// last row, the last column, columns 7 to 21 and column 34 are allowed. For example,
        /// column 15 of an "I" row is editable, while column 25 stays read-only. A row whose column
        /// 10 is null stays locked.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int columnindex = dataGridView1.CurrentCell.ColumnIndex;
                int rowIndex = dataGridView1.CurrentCell.RowIndex;
                dataGridView1.ReadOnly = true;

                // This check comes before the column 10 test, so that cell opens for editing
                // whatever the row type.
                if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                {
                    dataGridView1.ReadOnly = false;
                    return;
                }

                if (dataGridView1[10, rowIndex].Value == null)
                {
                    return;
                }

                if (dataGridView1.Rows.Count - 1 != rowIndex && dataGridView1[10, rowIndex].Value.ToString() == "I")
                {
                    if (columnindex == dataGridView1.Columns.Count - 1)
                    {
                        dataGridView1.ReadOnly = false;
                        return;
                    }
                    if (columnindex >= 7 && columnindex <= 21)
                    {
                        dataGridView1.ReadOnly = false;
                        return;
                    }
                    if (columnindex == 34)
                    {
                        dataGridView1.ReadOnly = false;
                        return;
                    }

                }
                else
                {
                    dataGridView1.ReadOnly = true;
                    return;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates only while blnGridChanged is true. Totals are rebuilt before and after the
        /// row work so they reflect cells written in between.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }

                if (blnGridChanged == true)
                {

                    AmiGridView.InvoiceGridCalculate_BefoteDisc_GST(ref dataGridView1);

                    if (dataGridView1[10, dataGridView1.CurrentRow.Index].Value != null &&
                    dataGridView1[10, dataGridView1.CurrentRow.Index].Value.ToString() == "I")
                    {
                        // Rate_Fuction_Grid runs while the flag is still true, so each of its cell
                        // writes raises this handler again. Those nested calls are for columns
                        // other than 34 and 40, so they redo the totals but not the rate step.
                        if (e.ColumnIndex == 34 || e.ColumnIndex == 40)
                        {
                            Rate_Fuction_Grid(e.RowIndex);
                        }
                        // Clearing the flag stops the cell writes made by Grid_Calculation from
                        // re-entering this handler. If Grid_Calculation throws, the catch does not
                        // restore the flag, so it stays false.
                        blnGridChanged = false;
                        Grid_Calculation();

                        blnGridChanged = true;
                    }

                    AmiGridView.InvoiceGridCalculate_BefoteDisc_GST(ref dataGridView1);
                }
            }
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Recomputes one row's derived rate and GST rates. A blank customer state code, or one
        /// equal to oGlobal.StateCode, counts as in-state and sets CGST and SGST in columns 46 and
        /// 48. Any other code counts as out-of-state and sets IGST in column 50. When chkIsIGST is
        /// checked, the export variants of those rates are used instead. Empty source cells are
        /// read as 0.
        /// </summary>
        public void Rate_Fuction_Grid(int introw)
        {
            try
            {
                bool blnIsCustOutOFStateGrid = true;
                if ((txtGStateCode.Text == "") || (txtGStateCode.Text == Program.oGlobal.StateCode))
                {
                    blnIsCustOutOFStateGrid = false;
                }

                long HSNGId = 0;
                double totalCgstAmt = 0;
                double totalSgstAmt = 0;
                double totalIgstAmt = 0;
                double ActualRate = 0;
                double SalesRate = 0;
                double Qty = 0;
                double CalRate = 0;
                if (dataGridView1[43, introw].Value != null && dataGridView1[43, introw].Value.ToString() != "")
                {
                    HSNGId = long.Parse(dataGridView1[43, introw].Value.ToString());
                }

                if (dataGridView1[34, introw].Value != null && dataGridView1[34, introw].Value.ToString() != "")
                {
                    ActualRate = double.Parse(dataGridView1[34, introw].Value.ToString());
                }
                if (dataGridView1[45, introw].Value != null && dataGridView1[45, introw].Value.ToString() != "")
                {
                    Qty = double.Parse(dataGridView1[45, introw].Value.ToString());
                }

                // Column 31 selects the sales rate source: "P" reads column 28 and anything else
                // reads column 29. Unlike the other cells, column 31 is read without a null check,
                // so a null value throws to the catch before columns 30 and 32 are written.
                if (dataGridView1[31, introw].Value.ToString() == "P")
                {
                    if (dataGridView1[28, introw].Value != null && dataGridView1[28, introw].Value.ToString() != "")
                    {
                        SalesRate = double.Parse(dataGridView1[28, introw].Value.ToString());
                    }
                }
                else
                {
                    if (dataGridView1[29, introw].Value != null && dataGridView1[29, introw].Value.ToString() != "")
                    {
                        SalesRate = double.Parse(dataGridView1[29, introw].Value.ToString());
                    }
                }

                CalRate = ActualRate;
                // The guard avoids dividing by zero. For example, Qty 10 and SalesRate 4 give 2.5,
                // and with ActualRate 100 column 32 gets 97.5. When either value is 0, CalRate
                // equals ActualRate and column 32 becomes 0.
                if (Qty > 0 && SalesRate > 0)
                {
                    CalRate = Qty / SalesRate;
                    CalRate = Math.Round(CalRate, 2);
                }
                dataGridView1[30, introw].Value = CalRate;
                dataGridView1[32, introw].Value = ActualRate - CalRate;

                if (dataGridView1[46, introw].Value != null && dataGridView1[46, introw].Value.ToString() != "")
                {
                    totalCgstAmt = double.Parse(dataGridView1[46, introw].Value.ToString());
                }

                if (dataGridView1[48, introw].Value != null && dataGridView1[48, introw].Value.ToString() != "")
                {
                    totalSgstAmt = double.Parse(dataGridView1[48, introw].Value.ToString());
                }

                if (dataGridView1[50, introw].Value != null && dataGridView1[50, introw].Value.ToString() != "")
                {
                    totalIgstAmt = double.Parse(dataGridView1[50, introw].Value.ToString());
                }

                // With no HSN id in column 43, the tax cells keep the values they already had.
                if (HSNGId > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, HSNGId);
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        double StartRate = 0;
                        double EndRate = 0;
                        double CGST = 0;
                        double SGST = 0;
                        double IGST = 0;

                        // Each slab value is parsed with double.Parse, so an empty or non-numeric
                        // slab field throws and ends the whole lookup in the catch.
                        StartRate = double.Parse(dt.Rows[i]["HT_StartRate"].ToString());
                        EndRate = double.Parse(dt.Rows[i]["HT_EndRate"].ToString());
                        CGST = double.Parse(dt.Rows[i]["HT_CGST"].ToString());
                        SGST = double.Parse(dt.Rows[i]["HT_SGST"].ToString());
                        IGST = double.Parse(dt.Rows[i]["HT_IGST"].ToString());

                        // Both bounds are inclusive, and the first slab that contains CalRate is
                        // applied and ends the loop. For slabs (0 to 1000) and (1000.01 to 0), a
                        // CalRate of 500 matches the first slab and stops.
                        if (StartRate <= CalRate && EndRate >= CalRate)
                        {
                            if (blnIsCustOutOFStateGrid == false)
                            {
                                if (chkIsIGST.Checked == false)
                                {
                                    dataGridView1[46, introw].Value = dt.Rows[i]["HT_CGST"].ToString();
                                    dataGridView1[48, introw].Value = dt.Rows[i]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[46, introw].Value = dt.Rows[i]["HT_CGSTExport"].ToString();
                                    dataGridView1[48, introw].Value = dt.Rows[i]["HT_SGSTExport"].ToString();
                                }
                            }
                            else
                            {
                                if (chkIsIGST.Checked == false)
                                {
                                    dataGridView1[50, introw].Value = dt.Rows[i]["HT_IGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, introw].Value = dt.Rows[i]["HT_IGSTExport"].ToString();
                                }
                            }

                            break;
                        }
                        // A slab with EndRate 0 is applied without stopping the loop, so a later
                        // slab that contains CalRate can still overwrite it. With the slabs above,
                        // a CalRate of 1500 fails the first slab and takes the rates of the
                        // open-ended second one.
                        if (EndRate == 0)
                        {
                            if (blnIsCustOutOFStateGrid == false)
                            {
                                if (chkIsIGST.Checked == false)
                                {
                                    dataGridView1[46, introw].Value = dt.Rows[i]["HT_CGST"].ToString();
                                    dataGridView1[48, introw].Value = dt.Rows[i]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[46, introw].Value = dt.Rows[i]["HT_CGSTExport"].ToString();
                                    dataGridView1[48, introw].Value = dt.Rows[i]["HT_SGSTExport"].ToString();
                                }
                            }
                            else
                            {
                                if (chkIsIGST.Checked == false)
                                {
                                    dataGridView1[50, introw].Value = dt.Rows[i]["HT_IGST"].ToString();
                                }
                                else
                                {

                                    dataGridView1[50, introw].Value = dt.Rows[i]["HT_IGSTExport"].ToString();
                                }
                            }
                        }



                    }

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Does nothing while Flag is "E", the state the delete handler reports as an edit in
        /// progress. Otherwise the add button's caption becomes "Edit" and the current row is
        /// loaded into the entry controls.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            if (Flag == "E")
            {
                return;
            }

            btnAdd.Text = "Edit";
            Fill_Controls_From_GridView();
        }
      

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                int columnindex = dataGridView1.CurrentCell.ColumnIndex;
                string colname = dataGridView1.Columns[columnindex].Name;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Takes over the Enter key, whose default would move down, except in the last row. It
        /// moves to the next visible column to the right, stopping short of the last column. If no
        /// such column is found, it jumps to column 11 of the next visible row. For example, from
        /// column 8 with column 9 hidden, f becomes 2 and focus goes to column 10.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    int columnindex = dataGridView1.CurrentCell.ColumnIndex;
                    int rowIndex = dataGridView1.CurrentCell.RowIndex;
                    if (rowIndex == dataGridView1.Rows.Count - 1)
                    {
                        return;
                    }
                    e.SuppressKeyPress = true;

                    int f = 1;
                    while ((columnindex + f) < dataGridView1.Columns.Count - 1 && dataGridView1.Columns[columnindex + f].Visible != true)
                    {
                        f++;
                    }

                    if ((columnindex + f) >= dataGridView1.Columns.Count - 1)
                    {
                        int Rowselect = rowIndex;
                        // Rowselect trails rowIndex, so Rowselect + 1 ends on the first visible
                        // row below. Running past the last row throws, and the catch shows the
                        // message.
                        while ((dataGridView1.Rows[rowIndex + 1].Visible != true))
                        {
                            Rowselect = rowIndex + 1;
                            rowIndex++;
                        }

                        dataGridView1.CurrentCell = dataGridView1[11, Rowselect + 1];
                    }
                    else
                    {
                        dataGridView1.CurrentCell = dataGridView1[columnindex + f, rowIndex];
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }
        }

        /// <summary>
        /// Acts once after each CellEndEdit. Resetrow is cleared first because assigning
        /// CurrentCell raises SelectionChanged again, and leaving it set would repeat the move.
        /// Leaving the last column goes to column 7 of the next row. Otherwise the cursor goes to
        /// the next visible column, and if only the last column remains, it wraps to column 7 of
        /// the next visible row, so this path never moves into the last column.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            if (Resetrow)
            {
                Resetrow = false;

                // An edit in the last row leaves the cursor where the grid put it.
                if (currentrow == dataGridView1.Rows.Count - 1)
                {
                    return;
                }

                if (currentcell == dataGridView1.Columns.Count - 1)
                {
                    dataGridView1.CurrentCell = dataGridView1[7, currentrow + 1];
                }
                else
                {
                    int f = 1;
                    while ((currentcell + f) != dataGridView1.Columns.Count - 1 && dataGridView1.Columns[currentcell + f].Visible != true)
                    {
                        f++;
                    }

                    if ((currentcell + f) == dataGridView1.Columns.Count - 1)
                    {
                        int Rowselect = currentrow;
                        while ((dataGridView1.Rows[currentrow + 1].Visible != true))
                        {
                            Rowselect = currentrow + 1;
                            currentrow++;
                        }

                        dataGridView1.CurrentCell = dataGridView1[7, Rowselect + 1];
                    }
                    else
                    {
                        dataGridView1.CurrentCell = dataGridView1[currentcell + f, currentrow];
                    }
                }
            }
        }

        /// <summary>
        /// After a row is removed, totals are recomputed and the rows are renumbered, so the
        /// sequence has no gaps.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                AmiGridView.InvoiceGridCalculate_BefoteDisc_GST(ref dataGridView1);

                Fill_SequenceNo();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refuses deletion while Flag is "E" and allows it only for rows with "I" in column 10;
        /// every other row is cancelled. Delete_RowFrom_ItemGridView gets the same arguments while
        /// the row still exists. The totals computed here still include that row, and the
        /// deleted-row handler recomputes them afterwards.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                int RowIndex = e.Row.Index;
                string flag = "";

                if (dataGridView1[10, RowIndex].Value != null)
                {
                    if (dataGridView1[10, RowIndex].Value.ToString() == "I")
                    {
                        flag = "T";
                    }
                }

                if (flag == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                AmiGridView.InvoiceGridCalculate_BefoteDisc_GST(ref dataGridView1);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Allows digits, backspace (code 8) and '.' (code 46). char.IsDigit also accepts non-ASCII
        /// Unicode digits, and nothing stops a second decimal point being typed.
        /// </summary>
        private void CheckKeyDigit(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (!char.IsDigit(e.KeyChar) && Convert.ToInt32(e.KeyChar) != 8 && Convert.ToInt32(e.KeyChar) != 46)
                {
                    e.Handled = true;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Binds the tax types read for 10 and preselects the entry whose Z_Id is 10. The display
        /// and value members are set before DataSource so the combo binds with the right columns.
        /// An empty result leaves the combo unchanged.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            TaxType oTaxType = new TaxType(Program.MyCmp2);
            DataTable dtBind = new DataTable();
            oTaxType.ReadAllTaxType_DataTable(ref dtBind, 10);
            if (dtBind.Rows.Count > 0)
            {

                cmbtaxtype.DisplayMember = "z_taxtype";
                cmbtaxtype.ValueMember = "Z_Id";
                cmbtaxtype.DataSource = dtBind;
                cmbtaxtype.SelectedValue = 10;
            }
        }

        /// <summary>
        /// Reads invoice types for the selected tax type and preselects Z_ID 2, so cmbtaxtype must
        /// already hold a selection, as after Fill_CmbTaxType1. A null or non-integer SelectedValue
        /// throws, and the empty catch leaves cmbInvType unbound without any message or log.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dt = new DataTable();
                int tax = int.Parse(cmbtaxtype.SelectedValue.ToString());
                InvoiceType objInvType = new InvoiceType(Program.MyCmp2);
                objInvType.Read_InvoiceType_DataTable(tax, ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dt;
                    cmbInvType.SelectedValue = 2;
                }
            }
            catch (Exception Ex)
            {

            }
        }
    }
}

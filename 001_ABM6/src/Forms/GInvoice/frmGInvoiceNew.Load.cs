/*
 * Fills and drives the sales invoice entry screen: it loads the rate list, unit and item group
 * combo boxes from data-layer calls, sets up the customer and agent popup pickers, and builds the
 * line-item grid. Picking a customer copies that account's defaults into the header controls, such
 * as credit days, agent, transport, delivery place, discount, GST state and rate list, and
 * rebuilds the grid when the GST state changes. SetAddItemNew checks the item entry boxes and
 * writes them into a grid row. The row is new, or is the one in IntRow when Flag is not "N". It
 * then recalculates totals with AmiGridView.InvoiceGridCalculate_GST and resets the boxes through
 * Clear_GridTextBoxes. Fill_ControlsWithData loads a saved invoice into the controls,
 * Clear_Controls resets them for a new entry, and every method catches its own exceptions, shows
 * the text and writes it to the exception log instead of rethrowing.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Reflection;

using System.Data.SqlClient;

using ClassLibrary1;
using ABM6_Account;
using ABM6_Invoice;
using ExpandableGridView; 

using ABM6_Reference;
using ABM6_Item;
using ABM6_Challan;
using Newtonsoft.Json;

namespace ABM_6.Forms.GInvoice
{
	public partial class frmGInvoiceNew : Form
	{
		/// <summary>
		/// Reads the PrintPreview key from the SalesInvoiceNew section of the company INI file,
		/// defaulting to "T" when the key is absent; "T" checks the box, "F" unchecks it, and any
		/// other value leaves the checkbox as it already was.
		/// </summary>
		public void Fill_PrintPreview_CheckBox() 
        {
            try
            {
                string strPPCheck = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                if (strPPCheck == "T")
                {
                    this.chkPrintPreview.Checked = true;
                }
                else if (strPPCheck == "F")
                {
                    this.chkPrintPreview.Checked = false;
                }
            }
			catch (Exception ex)
			{
				// The error text has the shape "Err ~ form name ~ method() : message Source :
				// source"; it is shown to the user and then written to the exception log, and
				// every handler below repeats this pattern.
				LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Rebuilds the rate list combo from the accounts in the group Program.oGlobal.RateListAcc,
		/// each entry an AmisysItem pairing the account name with its id so later code can select
		/// an entry by matching the id.
		/// </summary>
		public void fill_comboRateList()
		{
			try
			{
				this.cmbratelist.Items.Clear();
				List<ABM6_Account.Account> objRateList = new List<ABM6_Account.Account>();
				objRateList = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
				// The "------" placeholder with value 0 is always added first, so Items[0] exists
				// even when no accounts come back, and a rate list id of 0 on a customer or
				// invoice maps back to it.
				this.cmbratelist.Items.Add(new AmisysItem("------", 0));
				if (objRateList.Count > 0)
				{
					for (int i = 0; i < objRateList.Count; i++)
					{
						this.cmbratelist.Items.Add(new AmisysItem(objRateList[i].Name__AM_AccName.ToString(), objRateList[i].Id__AM_AccId)); 
					}
				}
				// Selects the placeholder; alstcustomerNew_SelIndexChanged and
				// Fill_ControlsWithData later override it by matching ids against Value.
				this.cmbratelist.Text = this.cmbratelist.Items[0].ToString();
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void frmGInvoiceNew_Load(object sender, EventArgs e)
		{
			try
			{
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
				Weldano.AmiTheme2016.ApplyTheme(this);
				// Focus starts on the customer picker because the chosen account supplies the
				// defaults filled in by alstcustomerNew_SelIndexChanged.
				this.alstcustomerNew.Focus();
				Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Prepares the customer popup before it opens: positions it at an offset of 125 and 90
		/// from the gbWork group box and limits it to accounts in the customer group.
		/// </summary>
		private void alstcustomerNew_ShowList()
		{
			try
			{
                this.alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                this.alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
				this.alstcustomerNew.objCmp = Program.MyCmp2; 
				this.alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
 
		/// <summary>
		/// Runs when a customer is picked: stores the id in Program.oGlobal.SelectedCustomerId,
		/// clears the item entry boxes and, for a positive id, reads the account and copies its
		/// defaults from the first row of the returned table into the header controls.
		/// </summary>
		private void alstcustomerNew_SelIndexChanged()
		{
			try
			{
                Program.oGlobal.SelectedCustomerId = this.alstcustomerNew.SelId;
                // Clearing first sets IntRow back to -1 and drops any item half-entered for the
                // previous customer before the new account's values arrive.
                Clear_GridTextBoxes();
                // A cleared picker (SelId 0) skips the account lookup but still reaches the HSN
                // refresh at the end of the method.
                if (this.alstcustomerNew.SelId > 0L)
				{
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(this.alstcustomerNew.SelId, ref dt);
                    if (dt.Rows.Count > 0)
					{
                        this.txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
                        // The agent is replaced only when AD_AgentId1 holds a value; otherwise the
                        // agent already on screen stays selected.
                        if (dt.Rows[0]["AD_AgentId1"] != null && dt.Rows[0]["AD_AgentId1"].ToString() != "")
						{
                            this.alstAgent.SelId = int.Parse(dt.Rows[0]["AD_AgentId1"].ToString());
                            this.alstAgent.SelText = dt.Rows[0]["SubAgent"].ToString();
						}
                        this.txtTransport.Text = dt.Rows[0]["AD_Transport"].ToString();
                        this.txtDeliveryAt.Text = "";
                        this.txtDeliveryAt.Text = dt.Rows[0]["AD_DeliveryAt"].ToString();
                        // The delivery place falls back to the account's city, so an empty
                        // AD_DeliveryAt with a filled AD_City shows the city.
                        if (this.txtDeliveryAt.Text == "")
						{
                            this.txtDeliveryAt.Text = dt.Rows[0]["AD_City"].ToString();
						}
                        if (dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != "")
						{
							this.txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
						}
                        if (dt.Rows[0]["AD_CreditDays"] != null && dt.Rows[0]["AD_CreditDays"].ToString() != "")
						{
                            this.txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
						}
                        // A DBNull column turns into an empty string here, and Convert.ToBoolean
                        // throws a FormatException on empty text, which sends control to the catch
                        // and skips every default below this line.
                        this.chkIsIGST.Checked = Convert.ToBoolean(dt.Rows[0]["AD_IsExportIGST"].ToString());
                        // Discount, ClosingBal and CreaditLimit fall back to 0 when the column is
                        // empty.
                        this.Discount = 0;
                        this.ClosingBal = 0;
                        this.CreaditLimit = 0;
                        if (dt.Rows[0]["AD_Discount"] != null && dt.Rows[0]["AD_Discount"].ToString() != "")
						{
							this.Discount = Convert.ToDouble(dt.Rows[0]["AD_Discount"].ToString());
						}
                        if (dt.Rows[0]["AB_Closing"] != null && dt.Rows[0]["AB_Closing"].ToString() != "")
						{
							this.ClosingBal = Convert.ToDouble(dt.Rows[0]["AB_Closing"].ToString());
						}
                        if (dt.Rows[0]["AD_CreditLimit"] != null && dt.Rows[0]["AD_CreditLimit"].ToString() != "")
						{
							this.CreaditLimit = Convert.ToDouble(dt.Rows[0]["AD_CreditLimit"].ToString());
						}
						// The account discount shown here is also what Clear_GridTextBoxes puts
						// back into the discount box after each added item.
						this.txtDiscper.Text = this.Discount.ToString();
						// The previous state code is kept so the grid is rebuilt only when the new
						// customer's GST state differs from the one already on screen.
						string strStateTemp = this.txtGStateCode.Text.ToString();
                        this.txtGStateCode.Text = dt.Rows[0]["AD_GStateCode"].ToString();
						// Without a GST state code, Add and Save are disabled and the method
						// returns early. The grid rebuild, the credit limit warning, the rate list
						// selection and the HSN refresh are then all skipped.
						if (this.txtGStateCode.Text == "")
						{
							MessageBox.Show("Add GST State In Account ");
							this.btnAdd.Enabled = false;
							this.btnSave.Enabled = false;
							this.alstcustomerNew.Focus();
							return;
						}
						else
						{
							this.btnAdd.Enabled = true;
							this.btnSave.Enabled = true;
						}
						if (this.txtGStateCode.Text != strStateTemp)
						{
							// AddColumns clears every grid row, so switching to a customer in
							// another state discards items already entered.
							this.AddColumns();
						}
						// The warning needs a positive limit. With a limit of 50000 and a closing
						// balance of 62000 it is shown, while a limit of 0 never warns. It only
						// informs and does not block saving.
						if (this.CreaditLimit > 0.0 && this.ClosingBal > this.CreaditLimit)
						{
							string Str = string.Concat(new object[]
							{
								"Credit Limit exceeds...!!!",
								Environment.NewLine,
								"Credit Limit : ",
								this.CreaditLimit,
								" ",
								Environment.NewLine,
								"Outstanding Amount : ",
								this.ClosingBal,
								" "
							});
							MessageBox.Show(Str, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
						// ItemGrpId holds the customer's rate list account id; when the column is
						// empty it stays 0 and so selects the "------" placeholder.
						int ItemGrpId = 0;
                        if (dt.Rows[0]["AD_RatelistId"] != null && dt.Rows[0]["AD_RatelistId"].ToString() != "")
						{
                            ItemGrpId = int.Parse(dt.Rows[0]["AD_RatelistId"].ToString());
						}
						// The loop does not stop at the first match, so if two entries shared an
						// id the last one would be selected.
						for (int i = 0; i < this.cmbratelist.Items.Count; i++)
						{
							AmisysItem obj = new AmisysItem();
							obj = (AmisysItem)this.cmbratelist.Items[i];
							if (obj.Value == ItemGrpId)
							{
								this.cmbratelist.Text = obj.Text;
							}
						}
					}
				}
				// The HSN-dependent values are refreshed after every customer change, including
				// when the picker was cleared.
				this.alstHSNCode_SelIndexChanged();
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Rebuilds the unit combo from all unit master records and selects the first; when no
		/// records come back the combo stays empty with no selection.
		/// </summary>
		public void Fill_ComboUnit()
		{
			try
			{
				List<UnitMaster> objUnitList = new List<UnitMaster>();
				objUnitList = Program.ObjUnitMasterDL.ReadAll();
				this.cmbUnit.Items.Clear();
				if (objUnitList.Count > 0)
				{
					for (int i = 0; i < objUnitList.Count; i++)
					{
						this.cmbUnit.Items.Add(new AmisysItem(objUnitList[i].Unit__UM_Unit.ToString(), objUnitList[i].UnitID__UM_Id));
					}
					this.cmbUnit.Text = this.cmbUnit.Items[0].ToString();
				}
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
 
		/// <summary>
		/// Prepares the agent popup before it opens: an offset of 580 and 130 from gbWork, a 420 by
		/// 350 size, the agent account group, and the section name "UserAccountList12" handed to
		/// the picker.
		/// </summary>
		private void alstAgent_ShowList()
		{
			try
			{
				this.alstAgent.X_Axis = this.gbWork.Location.X + 580;
				this.alstAgent.Y_Axis = this.gbWork.Location.Y + 130;
				this.alstAgent.W_Width = 420;
				this.alstAgent.H_Height = 350;
				this.alstAgent.objCmp = Program.MyCmp2;
				this.alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
				this.alstAgent.strSectionName = "UserAccountList12";
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Fills the item group combo with "--ALL--" (value 0) followed by every returned group,
		/// preselecting the group whose id equals Program.oGlobal.ItemGroup.
		/// </summary>
		public void Fill_ComboItemGrp()
		{
			try
			{
				List<ItemGroup> objItemLists = new List<ItemGroup>();
				objItemLists = Program.ObjItemDL.ComboItemGroup();
				this.cmbGroup.Items.Clear();
				this.cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
				if (objItemLists.Count > 0)
				{
					for (int i = 0; i < objItemLists.Count; i++)
					{
                        this.cmbGroup.Items.Add(new AmisysItem(objItemLists[i].Name__IM_ItemName.ToString(), objItemLists[i].Id__IM_ItemId));
                        if (objItemLists[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // The index is i + 1 because "--ALL--" occupies Items[0]; the third
                            // returned group (i = 2) therefore sits at Items[3].
                            this.cmbGroup.Text = this.cmbGroup.Items[i+1].ToString();
                        }
					}
                    // A global group of 0 selects "--ALL--"; a non-zero id that matches no group
                    // leaves the combo text unset, and an empty group list skips selection
                    // entirely.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        this.cmbGroup.Text = this.cmbGroup.Items[0].ToString();
                    }
				}
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Rebuilds the invoice grid from nothing: it clears rows and columns, sets full-row
		/// selection and turns off user-added rows. AmiGridView.SetGridViewInvoice_GST then creates
		/// the layout named "SalesGInvoiceNew".
		/// </summary>
		public void AddColumns()
		{
			try
			{
				// blnGridChanged is false while the grid is rebuilt and true again at the end; an
				// exception in between leaves it false because the catch does not restore it.
				this.blnGridChanged = false;
				this.dataGridView1.Rows.Clear();
				this.dataGridView1.Columns.Clear();
				this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
				this.dataGridView1.AllowUserToAddRows = false;
				AmiGridView.SetGridViewInvoice_GST("SalesGInvoiceNew", ref this.dataGridView1);
				// These lines hide row 0 and replace the first cell of the second-to-last row with
				// a checked checkbox cell. They rely on the layout from SetGridViewInvoice_GST
				// having at least two rows, and throw otherwise.
				this.dataGridView1.Rows[0].Visible = false;
				DataGridViewCheckBoxCell chkCell = new DataGridViewCheckBoxCell();
				this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 2].Cells[0] = chkCell;
				this.dataGridView1[0, this.dataGridView1.Rows.Count - 2].Value = true;
				this.blnGridChanged = true;
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Checks the item entry boxes and then writes them into the grid. Each zero-value and
		/// duplicate prompt works the same way: No returns with focus on the box in question, and
		/// Yes carries on.
		/// </summary>
		public void SetAddItemNew()
        {
            DialogResult diag;
            int Id;
            
			try
			{
                if (this.alstItem.SelId == 0)
				{
					MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					this.alstItem.Focus();
				}
                else
				{
                    if (this.txtPcs.Text.ToString() == "")
                    {
                        this.txtPcs.Text = "0";
                    }
                    if (this.txtRate.Text.ToString() == "")
                    {
                        this.txtRate.Text = "0";
                    }
                    if (this.txtMtrs.Text.ToString() == "")
                    {
                        this.txtMtrs.Text = "0";
                    }
                    // Only the quantity that matches the PCS/MTRS choice is checked for zero.
                    // Metres are checked when the text upper-cases to "MTRS", and pieces in every
                    // other case.
                    if (this.cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                    {
                        if (Convert.ToDouble(this.txtMtrs.Text.ToString()) <= 0.0)
                        {
                            diag = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo,MessageBoxIcon.Question);
                            if (diag != DialogResult.No)
                            {
                            }
                            else
                            {
                                this.txtMtrs.Focus();
                                return;
                            }
                        }
                    }
                    else
                    {
                        if (Convert.ToDouble(this.txtPcs.Text.ToString()) <= 0.0)
                        {
                            diag = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo,MessageBoxIcon.Question);
                            if (diag != DialogResult.No)
                            {
                            }
                            else
                            {
                                this.txtPcs.Focus();
                                return;
                            }
                        }
                    }
                    if (Convert.ToDouble(this.txtRate.Text.ToString()) <= 0.0)
                    {
                        diag = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo,MessageBoxIcon.Question);
                        if (diag != DialogResult.No)
                        {
                        }
                        else
                        {
                            this.txtRate.Focus();
                            return;
                        }
                    }
                    // Id starts at 1 and, for a new item, grows by one per row marked "I", so the
                    // new row goes right after the existing item rows; with three item rows Id
                    // becomes 4.
                    Id = 1;
                    string strItemDup = "";
                    int GridRowCnt = this.dataGridView1.Rows.Count;
                    // Column 10 marks the row kind and column 4 holds the item id; the row being
                    // edited (IntRow) is excluded so an edited item is not reported as its own
                    // duplicate.
                    for (int j = 0; j < GridRowCnt - 34; j++)
                    {
                        if (this.dataGridView1[10, j].Value.ToString() == "I" && j != this.IntRow)
                        {
                            if (this.dataGridView1[4, j].Value.ToString() == this.alstItem.SelId.ToString())
                            {
                                strItemDup = "T";
                            }
                        }
                    }
                    // A duplicate item only prompts; answering Yes adds it again as a separate
                    // row.
                    if (strItemDup.ToString() == "T")
                    {
                        diag = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo,MessageBoxIcon.Question);
                        if (diag != DialogResult.No)
                        {
                        }
                        else
                        {
                            this.alstItem.Focus();
                            return;
                        }
                    }
                    // blnGridChanged stays false while cells are written and is set back to true
                    // only after the grid has been recalculated.
                    this.blnGridChanged = false;
                    // Flag "N" inserts a fresh row at Id; any other value overwrites the row index
                    // held in IntRow.
                    if (this.Flag == "N")
                    {
                        int k = 0;
                        while (k <= this.dataGridView1.Rows.Count - 1)
                        {
                            if (this.dataGridView1[10, k].Value.ToString() == "I")
                            {
                                Id++;
                            }
                            k++;
                        }
                        this.dataGridView1.Rows.Insert(Id, 1);
                    }
                    else
                    {
                        Id = this.IntRow;
                    }
                    // Column 0 gets the row position, the same number used to place the row.
                    this.dataGridView1[0, Id].Value = Id;
                    this.dataGridView1[1, Id].Value = 0;
                    this.dataGridView1[2, Id].Value = this.alstItem.SelGroupId.ToString();
                    this.dataGridView1[3, Id].Value = this.alstItem.SelGroup.ToString();
                    this.dataGridView1[4, Id].Value = this.alstItem.SelId;
                    this.dataGridView1[5, Id].Value = this.alstItem.SelText;
                    this.dataGridView1[7, Id].Value = this.txtDesign.Text;
                    this.dataGridView1[21, Id].Value = this.txtItemRemarks.Text;
                    this.dataGridView1[23, Id].Value = this.txtTrnasBaleNo.Text;
                    this.dataGridView1[10, Id].Value = "I";
                    this.dataGridView1[26, Id].Value = this.txtMtrs.Text.ToString(); 
                    this.dataGridView1[28, Id].Value = double.Parse(this.txtPcs.Text.ToString());
                    this.dataGridView1[29, Id].Value = this.txtMtrs.Text.ToString();
                    // Column 31 stores "P" only for the exact text "PCS"; any other text,
                    // including lower-case "pcs", stores "M", unlike the case-insensitive MTRS
                    // check above.
                    if (this.cmbPCSMtrs.Text == "PCS")
                    {
                        this.dataGridView1[31, Id].Value = "P";
                    }
                    else
                    {
                        this.dataGridView1[31, Id].Value = "M";
                    }
                    this.dataGridView1[33, Id].Value = double.Parse(this.txtPcs.Text.ToString());
                    this.dataGridView1[34, Id].Value = double.Parse(this.txtRate.Text);
                    this.dataGridView1[35, Id].Value = double.Parse(this.txtTotal1.Text.ToString());
                    this.dataGridView1[11, Id].Value = this.alstHSNCode.SelText;
                    this.dataGridView1[12, Id].Value = this.alstHSNCode.SelId;
                    // The discount is stored as typed in column 40, and with "%" and "=" removed
                    // and trimmed in column 41; "5 %" is stored as "5 %" and "5".
                    string BaleNoCheck = this.txtDiscper.Text.ToString();
                    this.dataGridView1[40, Id].Value = BaleNoCheck.ToString();
                    BaleNoCheck = BaleNoCheck.Replace("%", string.Empty);
                    BaleNoCheck = BaleNoCheck.Replace("=", string.Empty);
                    this.dataGridView1[41, Id].Value = BaleNoCheck.Trim();
                    this.dataGridView1[42, Id].Value = this.txtDiscAmt.Text.ToString();
                    this.dataGridView1[45, Id].Value = this.txtTaxableAmt.Text.ToString(); 
                    this.dataGridView1[46, Id].Value = this.txtcgstper.Text.ToString();
                    this.dataGridView1[47, Id].Value = this.txtcgstAmt.Text.ToString();
                    this.dataGridView1[48, Id].Value = this.txtsgstper.Text.ToString();
                    this.dataGridView1[49, Id].Value = this.txtsgstAmt.Text.ToString();
                    this.dataGridView1[50, Id].Value = this.txtIgstPer.Text.ToString();
                    this.dataGridView1[51, Id].Value = this.txtigstAmt.Text.ToString();
                    this.dataGridView1[52, Id].Value = this.txtTotalGST.Text.ToString();
                    this.dataGridView1[55, Id].Value = this.txtNetAmt.Text.ToString();
                    // The current cell moves to the written row before the grid is recalculated.
                    this.dataGridView1.CurrentCell = this.dataGridView1[0, Id];
                    AmiGridView.InvoiceGridCalculate_GST(ref this.dataGridView1);
                    this.blnGridChanged = true;
                    // After InvoiceGridCalculate_GST the last grid row holds the totals, so the
                    // piece total (column 28) and net amount (column 55) are read from it.
                    this.txtP.Text = this.dataGridView1[28, this.dataGridView1.Rows.Count-1].Value.ToString();
                    this.txtTotal.Text = this.dataGridView1[55, this.dataGridView1.Rows.Count-1].Value.ToString();
                    // Resetting Flag and the button caption returns the form to add mode, and
                    // Clear_GridTextBoxes then sets IntRow back to -1.
                    this.Flag = "N";
                    this.btnAdd.Text = "&Add";
                    this.Clear_GridTextBoxes();
				}
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			try
			{
                SetAddItemNew();
                // After adding, focus follows the AddItemFocus key (default "Group"). "Item"
                // focuses the item picker, "Barcode" leaves focus where it is, and any other value
                // focuses the group combo.
                string strFocus = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (strFocus == "Item")
                {
                    this.alstItem.Focus();
                }
                else if (strFocus != "Barcode")
                {
                    this.cmbGroup.Focus();
                }
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Resets the item entry area. IntRow becomes -1, meaning no row is being edited, the
		/// discount box gets the customer discount back, and the unit combo is refilled.
		/// </summary>
		public void Clear_GridTextBoxes()
		{
			try
			{
				this.IntRow = -1;
				this.txtPcs.Text = "";
				this.alstItem.Clear();
				this.txtTrnasBaleNo.Text = "";
				this.txtRate.Text = "";
				this.txtItemRemarks.Text = "";
				this.txtDesign.Text = "";
				this.txtMtrs.Text = "";
				this.txtDiscper.Text = this.Discount.ToString();
				this.txtcgstper.Text = "";
				this.txtsgstper.Text = "";
				this.txtIgstPer.Text = "";
				this.alstHSNCode.SelId = 0;
				this.alstHSNCode.SelText = "";
				// The PCS/MTRS list is rebuilt with two fixed entries; a DefaultUnit of "P" (also
				// the default when the key is absent) selects PCS, any other value selects MTRS.
				this.cmbPCSMtrs.Items.Clear();
				this.cmbPCSMtrs.Items.Add("PCS");
				this.cmbPCSMtrs.Items.Add("MTRS");
				if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DefaultUnit", "P") == "P")
				{
					this.cmbPCSMtrs.Text = this.cmbPCSMtrs.Items[0].ToString();
				}
				else
				{
					this.cmbPCSMtrs.Text = this.cmbPCSMtrs.Items[1].ToString();
				}
				this.Fill_ComboUnit();
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Loads the saved invoice with the given id (read with type "I") into ObjInvoice and
		/// copies its fields into the header controls before rebuilding the grid.
		/// </summary>
		public void Fill_ControlsWithData(long Id)
		{
			try
			{
				this.ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I"); 
				this.alstcustomerNew.SelId = int.Parse(this.ObjInvoice.CustomerId__IM_CustId.ToString());
				this.alstcustomerNew.SelText = this.ObjInvoice.CustName.ToString();
				this.dtpDate.Value = this.ObjInvoice.Date__IM_Date;
				// EditDirectFlag becomes "T" only when the challan id list is non-empty and not
				// "0"; otherwise it keeps whatever value it already had.
				if (this.ObjInvoice.ChallanId__IM_ChallanIds != null && this.ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "" && this.ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0")
				{
					this.EditDirectFlag = "T";
				}
				this.cmbtaxtype.SelectedValue =  this.ObjInvoice.TaxTypeId__IM_TaxTypeId;
				this.cmbInvType.SelectedValue = this.ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
				this.cmbSales.SelectedValue = this.ObjInvoice.SalesAccId__IM_SalesAccId;
				// The rate list entry is chosen by matching its Value against the stored rate list
				// id, the same way customer selection does.
				for (int i = 0; i < this.cmbratelist.Items.Count; i++)
				{
					AmisysItem obj = new AmisysItem();
					obj = (AmisysItem)this.cmbratelist.Items[i];
					if (obj.Value == this.ObjInvoice.RateListId__IM_RateListId)
					{
						this.cmbratelist.Text = obj.Text;
					}
				}
				// Any stored value other than "Cash" shows as Credit Sale.
				if (this.ObjInvoice.CashCredit__IM_CashCredit == "Cash")
				{
					this.cmbCashCredit.Text = "Cash Sale";
				}
				else
				{
					this.cmbCashCredit.Text = "Credit Sale";
				}
				this.strChallanId = this.ObjInvoice.ChallanId__IM_ChallanIds;
				this.txtPrefix.Text = this.ObjInvoice.Prefix__IM_Prefix.ToString();
				this.txtInvNo.Text = this.ObjInvoice.InvNo__IM_InvNo.ToString();
				this.txtInvoiceNo.Text = this.ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
				this.txtChallanNo.Text = this.ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
				this.txtLrNo.Text = this.ObjInvoice.LRNo__IM_LRNo.ToString();
				this.txtOrderNo.Text = this.ObjInvoice.OrderNo__IM_OrderNo.ToString();
				this.txtBaleNo.Text = this.ObjInvoice.BaleNo__IM_BaleNo.ToString();
				this.txtNoOfBales.Text = this.ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
				this.dtpChallanDate.Value = this.ObjInvoice.ChallanDate__IM_ChallanDate;
				// LR and order dates are applied only when their numbers are non-empty, so the
				// date pickers keep their current dates otherwise.
				if (this.txtLrNo.Text != "")
				{
					this.dtpLrDate.Value = this.ObjInvoice.LRDate__IM_LRDate;
				}
				if (this.txtOrderNo.Text != "")
				{
					this.dtpOrderDate.Value = this.ObjInvoice.OrderDate__IM_OrderDate;
				}
				this.alstAgent.SelId = int.Parse(this.ObjInvoice.AgentId__IM_AgentId.ToString());
				this.alstAgent.SelText = this.ObjInvoice.AgentName.ToString();
				this.txtSuffix.Text = this.ObjInvoice.Suffix__IM_Suffix.ToString();
				this.alstHaste.SelId = this.ObjInvoice.HasteId__IM_HasteId;
				this.alstHaste.SelText = this.ObjInvoice.HasteName;
				this.txtStrInvNo.Text = this.ObjInvoice.StrInvNo__IM_StrInvNo.ToString();
				this.txtTransport.Text = this.ObjInvoice.TransportName__IM_Transport.ToString();
				this.txtDeliveryAt.Text = this.ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
				this.txtRemarks.Text = this.ObjInvoice.Remarks1__IM_Remarks1;
				this.txtDeliveryBy.Text = this.ObjInvoice.DeliverdBy__IM_DeliverdBy.ToString();
				this.txtpymtdays.Text = this.ObjInvoice.PymtDays__IM_PymtDays.ToString();
				this.txtAgentComPer.Text = this.ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
				this.txtTranRemarks.Text = this.ObjInvoice.Remarks2__IM_Remarks2;
				this.cmbRegisterd.Text = this.ObjInvoice.Remarks3__IM_Remarks3;
				this.chkIsIGST.Checked = this.ObjInvoice.IsExportIGST__IM_IsExportIGST;
				this.txtAdvance.Text = this.ObjInvoice.CommAmt__IM_CommAmt.ToString();
				// Note2 equal to "T" checks GST apply; null or any other value unchecks it.
				if (this.ObjInvoice.Note2__IM_Note2 != null && this.ObjInvoice.Note2__IM_Note2 == "T")
                    chkGSTApply.Checked = true;
                else
                    chkGSTApply.Checked = false;
				// Fillgv fills the rows and FillSetChargesAndTotal the charges, and only then is
				// the grid recalculated, so the total row read below reflects both.
				this.Fillgv(Id, this.ObjInvoice);
				this.FillSetChargesAndTotal();
				AmiGridView.InvoiceGridCalculate_GST(ref this.dataGridView1);
				this.blnGridChanged = true;
				// An invoice with a received amount shows that amount and, further down, has its
				// customer picker disabled so the customer cannot be changed.
				if (this.ObjInvoice.ReceivedAmount > 0.0)
				{
					this.lblRcvd.Visible = true;
					this.txtRcvdAmt.Visible = true;
					this.txtRcvdAmt.Text = this.ObjInvoice.ReceivedAmount.ToString();
				}
				this.txtTotal.Text = this.dataGridView1[55, this.dataGridView1.Rows.Count - 1].Value.ToString();
				if (this.ObjInvoice.ReceivedAmount > 0.0)
				{
					this.alstcustomerNew.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		} 

        /// <summary>
        /// Resets the whole form for a new invoice: a generic control clear, then the pickers, the
        /// fixed combo lists, the refilled tax type, item group and rate list combos, and zeroed
        /// discount and balances.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                this.alstcustomerNew.Clear();
                this.alstAgent.SelId = 0;
                this.alstAgent.SelText = "";
                this.alstHaste.Clear();
                this.txtChallanNo.Text = "";
                this.txtBaleNo.Text = "";
                this.txtBaleNo.Text = "";
                this.txtRemarks.Text = "";
                this.txtTransport.Text = "";
                this.txtNoOfBales.Text = "";
                this.txtNoOfBales.Text = "";
                this.cmbCashCredit.Items.Clear();
                this.cmbCashCredit.Items.Add("Credit Sale");
                this.cmbCashCredit.Items.Add("Cash Sale");
                // Items[1] is "Cash Sale", so a new invoice defaults to a cash sale.
                this.cmbCashCredit.Text = this.cmbCashCredit.Items[1].ToString();
                this.txtNoOfBales.Text = "1";
                this.Fill_CmbTaxType1();
                this.Fill_ComboItemGrp();
                this.fill_comboRateList();
                // These are zeroed before Clear_GridTextBoxes, which copies Discount into the
                // discount box, so a new invoice starts with 0 there.
                this.Discount = 0.0;
                this.ClosingBal = 0.0;
                this.CreaditLimit = 0.0;
                this.Clear_GridTextBoxes();
                this.cmbRegisterd.Items.Clear();
                this.cmbRegisterd.Items.Add("Registered");
                this.cmbRegisterd.Items.Add("UnRegistered");
                this.cmbRegisterd.Items.Add("Composition");
                // Items[1] is "UnRegistered", which becomes the default registration type.
                this.cmbRegisterd.Text = this.cmbRegisterd.Items[1].ToString();
                this.chkGSTApply.Checked = false;
                this.chkIsIGST.Checked = false;
                // The suffix key name is "Suffix" followed by Program.MyYear, read from the Common
                // section, and is empty when the key is missing.
                this.txtSuffix.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Suffix" + Program.MyYear, "");

            }
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
	}
}

/*
 * Partial form code for a GST invoice entry screen: it fills the form from a challan record,
 * reacts to customer and agent list selection, builds the item grid, and adds or edits item rows.
 * Fill_DirectData_FromChallan reads a header table and a transaction table for one id. It copies
 * the header into controls and locks them, then inserts one grid row per transaction line with
 * CGST/SGST or IGST percentages taken from HSN rate slabs. Selecting a customer clears the item
 * entry fields, loads account defaults and rebuilds the grid through AddColumns when the GST state
 * code changes. SetAddItemNew validates the entry boxes and writes them into a new or existing row
 * using the shared Flag and IntRow fields, which Clear_GridTextBoxes resets. Every method catches
 * exceptions, shows the message and writes it to the exception log.
 */
using Weldano;
using ObbeNix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRSHNew : Form
    {
        /// <summary>
        /// The same Id is passed to both data-layer reads. Header controls are set only when the
        /// header read returns rows, but grid rows are inserted from the transaction read either
        /// way. The grid is expected to already hold the layout from AddColumns, because rows are
        /// inserted from index 1 and the totals are read from the last row.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                DataTable dt = new DataTable();
                Program.ObjInvoiceDL.Read_DirectChallanToInvoiceRSH(Id, ref dt);
                if (dt.Rows.Count > 0)
                {
                    // These header controls are disabled so values copied from the challan stay as
                    // loaded. The bale number, transport and delivery boxes are filled but left
                    // editable.
                    alstQuality.Enabled = false;
                    alstcustomerNew.Enabled = false;
                    txtChallanNo.Enabled = false;
                    dtpChallanDate.Enabled = false;
                    txtLrNo.Enabled = false;
                    dtpLrDate.Enabled = false;
                    txtLotNo.Enabled = false;
                    txtJobNo.Enabled = false;
                    txtReportNo.Enabled = false;

                    // int.Parse throws on an empty or DBNull-derived value. Control then jumps to
                    // the catch, so the remaining header fields and the whole grid stay unfilled.
                    alstcustomerNew.SelId = int.Parse(dt.Rows[0]["IM_CustId"].ToString());
                    alstcustomerNew.SelText = dt.Rows[0]["CustName"].ToString();
                    txtChallanNo.Text = dt.Rows[0]["ChallanNo"].ToString();
                    txtLrNo.Text = dt.Rows[0]["LrNo"].ToString();
                    txtBaleNo.Text = dt.Rows[0]["BaleNo"].ToString();
                    alstQuality.SelText = dt.Rows[0]["Quality"].ToString();
                    alstQuality.SelId = int.Parse(dt.Rows[0]["IM_HasteId"].ToString());
                    ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(dt.Rows[0]["IM_SalesAccId"].ToString());
                    // The sales account id is kept on ObjInvoice and also pushed into the combo.
                    // The combo shows it only if one of its values equals this id.
                    cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                    txtLotNo.Text = dt.Rows[0]["LotNo"].ToString();
                    txtJobNo.Text = dt.Rows[0]["JobNo"].ToString();
                    txtReportNo.Text = dt.Rows[0]["ReportNo"].ToString();
                    // Both the invoice date and the challan date take IM_Date, parsed with the
                    // current culture.
                    dtpDate.Value = DateTime.Parse(dt.Rows[0]["IM_Date"].ToString());
                    dtpChallanDate.Value = DateTime.Parse(dt.Rows[0]["IM_Date"].ToString());
                    // A DBNull column turns into an empty string through ToString, so a missing LR
                    // date leaves the picker at its current value.
                    if (dt.Rows[0]["IM_LRDate"] != null && dt.Rows[0]["IM_LRDate"].ToString() != "")
                    {
                        dtpLrDate.Value = DateTime.Parse(dt.Rows[0]["IM_LRDate"].ToString());
                    }
                    txtTransport.Text = dt.Rows[0]["IM_Transport"].ToString();
                    txtDeliveryAt.Text = dt.Rows[0]["IM_DeliveryAt"].ToString();

                    // Only the exact text "T" checks the box; any other value, including an empty
                    // one, unchecks it.
                    if (dt.Rows[0]["IM_Note2"].ToString() == "T")
                    {
                        chkItemwise.Checked = true;
                    }
                    else
                    {
                        chkItemwise.Checked = false;
                    }

                    if (dt.Rows[0]["IM_Note3"].ToString() == "T")
                    {
                        chkdetailsummory.Checked = true;
                    }
                    else
                    {
                        chkdetailsummory.Checked = false;
                    }
                }

                DataTable dtTran = new DataTable();
                // Intra-state supply uses CGST plus SGST, and any other state uses IGST. For
                // example, a customer state code of "24" against a company code of "24" gives igst
                // false. An empty state code is also treated as intra-state.
                bool igst = true;
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                {
                    igst = false;
                }
                // The flag stays false through the insert loop and the GST recalculation and is
                // set true only afterwards. An exception in between leaves it false, because the
                // catch does not restore it.
                blnGridChanged = false;
                Program.ObjInvoiceDL.Read_DirectChallanToinvoice_transaction_RSH(Id, ref dtTran);
                blnGridChanged = false;
                if (dtTran.Rows.Count > 0)
                {
                    for (int i = 0; i < dtTran.Rows.Count; i++)
                    {
                        // Row 0 is the hidden row from AddColumns, so transaction i goes to index
                        // i+1. The first line lands in row 1 with serial number 1.
                        dataGridView1.Rows.Insert(i + 1, 1);
                        dataGridView1[0, i + 1].Value = (i + 1);
                        dataGridView1[1, i + 1].Value = 0;
                        dataGridView1[2, i + 1].Value = dtTran.Rows[i]["GrpId"].ToString();
                        dataGridView1[3, i + 1].Value = dtTran.Rows[i]["GrpName"].ToString();
                        dataGridView1[4, i + 1].Value = dtTran.Rows[i]["IT_ItemId"].ToString();
                        dataGridView1[5, i + 1].Value = dtTran.Rows[i]["ItemName"].ToString();
                        dataGridView1[7, i + 1].Value = dtTran.Rows[i]["IT_Desc1"].ToString();
                        dataGridView1[8, i + 1].Value = dtTran.Rows[i]["IT_Id"].ToString();
                        // Column 10 set to "I" marks an item row. SetAddItemNew counts and scans
                        // rows by this marker.
                        dataGridView1[10, i + 1].Value = "I";
                        dataGridView1[28, i + 1].Value = dtTran.Rows[i]["IT_Pcs"].ToString();
                        dataGridView1[29, i + 1].Value = dtTran.Rows[i]["IT_StockQty"].ToString();
                        // Rows loaded from a challan are always marked "M" in column 31, the same
                        // marker SetAddItemNew writes for any unit other than "PCS".
                        dataGridView1[31, i + 1].Value = "M";
                        dataGridView1[34, i + 1].Value = dtTran.Rows[i]["IT_Rate"].ToString();

                        dataGridView1[12, i + 1].Value = dtTran.Rows[i]["IM_HSNId"].ToString();
                        dataGridView1[11, i + 1].Value = dtTran.Rows[i]["HSNCode"].ToString();

                        // long.Parse needs a non-empty HSN id. An id of 0 skips the slab lookup
                        // and leaves the tax percentage cells unset.
                        long HSNId = long.Parse(dtTran.Rows[i]["IM_HSNId"].ToString());

                        if (HSNId > 0)
                        {
                            DataTable dtHSN = new DataTable();
                            Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtHSN, HSNId);
                            // The first slab whose start..end range contains the rate is applied
                            // and ends the loop. A slab with end 0 that does not contain the rate
                            // is applied without breaking, so a later matching slab overrides it.
                            // For slabs [1001..0 at 6%] then [0..1000 at 2.5%] and a rate of 500,
                            // the 6% slab is written first, then the second slab matches,
                            // overwrites it with 2.5% and breaks.
                            for (int j = 0; j < dtHSN.Rows.Count; j++)
                            {
                                double start = 0.0;
                                double end = 0.0;
                                double rate = 0.0;
                                // The line rate is converted again on every slab pass, and an
                                // empty IT_Rate throws here.
                                rate = Convert.ToDouble(dtTran.Rows[i]["IT_Rate"].ToString());
                                start = double.Parse(dtHSN.Rows[j]["HT_StartRate"].ToString());
                                end = double.Parse(dtHSN.Rows[j]["HT_EndRate"].ToString());
                                if (start <= rate && end >= rate)
                                {
                                    if (!igst)
                                    {
                                        dataGridView1[46, i + 1].Value = dtHSN.Rows[j]["HT_CGST"].ToString();
                                        dataGridView1[48, i + 1].Value = dtHSN.Rows[j]["HT_SGST"].ToString();
                                    }
                                    else
                                    {
                                        dataGridView1[50, i + 1].Value = dtHSN.Rows[j]["HT_IGST"].ToString();
                                    }
                                    break;
                                }
                                else if (end == 0.0)
                                {
                                    if (!igst)
                                    {
                                        dataGridView1[46, i + 1].Value = dtHSN.Rows[j]["HT_CGST"].ToString();
                                        dataGridView1[48, i + 1].Value = dtHSN.Rows[j]["HT_SGST"].ToString();
                                    }
                                    else
                                    {
                                        dataGridView1[50, i + 1].Value = dtHSN.Rows[j]["HT_IGST"].ToString();
                                    }
                                }
                            }
                        }
                    }
                }
                // After recalculation, the last grid row is read as the totals row: column 28
                // gives pieces and column 55 the net amount. An empty cell there makes ToString
                // throw into the catch.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;
                int Count = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, Count - 1].Value.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the theme and puts focus on the customer list, with start and end entries
        /// written to the form log around those steps.
        /// </summary>
        private void frmGInvoiceRSHNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Places the customer popup 30 pixels right of the list control's own position and sizes
        /// it 500 by 500.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = (alstcustomerNew.Location.X) + 30;
                alstcustomerNew.Y_Axis = (alstcustomerNew.Location.Y);
                alstcustomerNew.W_Width = 500;
                alstcustomerNew.H_Height = 500;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The customer id is stored globally before Clear_GridTextBoxes runs, so the discount box
        /// is first reset to the previous customer's Discount and only later updated from the
        /// account. When SelId is 0 or no account row comes back, only the clearing and the HSN
        /// handler run.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;
                Clear_GridTextBoxes();
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable dtAccount = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dtAccount);

                    if (dtAccount.Rows.Count > 0)
                    {
                        txtpymtdays.Text = dtAccount.Rows[0]["AD_CreditDays"].ToString();
                        // The agent is set only when the account has an agent id. Otherwise the
                        // previous agent selection remains.
                        if (dtAccount.Rows[0]["AD_AgentId1"] != null && dtAccount.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(dtAccount.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dtAccount.Rows[0]["SubAgent"].ToString();
                        }
                        txtTransport.Text = dtAccount.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = dtAccount.Rows[0]["AD_DeliveryAt"].ToString();
                        if (dtAccount.Rows[0]["AD_Comm"] != null && dtAccount.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = dtAccount.Rows[0]["AD_Comm"].ToString();
                        }
                        if (dtAccount.Rows[0]["AD_CreditDays"] != null && dtAccount.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = dtAccount.Rows[0]["AD_CreditDays"].ToString();
                        }
                        // Discount, ClosingBal and CreaditLimit are assigned only when the column
                        // has text. An account with an empty value therefore keeps the previous
                        // customer's figure in these fields.
                        if (dtAccount.Rows[0]["AD_Discount"] != null && dtAccount.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            Discount = Convert.ToDouble(dtAccount.Rows[0]["AD_Discount"].ToString());
                        }
                        if (dtAccount.Rows[0]["AB_Closing"] != null && dtAccount.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            ClosingBal = Convert.ToDouble(dtAccount.Rows[0]["AB_Closing"].ToString());
                        }
                        if (dtAccount.Rows[0]["AD_CreditLimit"] != null && dtAccount.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreaditLimit = Convert.ToDouble(dtAccount.Rows[0]["AD_CreditLimit"].ToString());
                        }
                        cmbRegisterd.Text = dtAccount.Rows[0]["AD_GSTType"].ToString();
                        txtDiscper.Text = Discount.ToString();
                        // The old state code is saved before it is overwritten, so the change test
                        // below can compare the two.
                        string GstCode = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = dtAccount.Rows[0]["AD_GStateCode"].ToString();
                        // With no GST state code, Add and Save are disabled and the method returns
                        // before AddColumns and before the HSN handler at the end.
                        if (txtGStateCode.Text == "")
                        {
                            MessageBox.Show("Add GST State In Account ");
                            btnAdd.Enabled = false;
                            btnSave.Enabled = false;
                            alstcustomerNew.Focus();
                            return;
                        }
                        else
                        {
                            btnAdd.Enabled = true;
                            btnSave.Enabled = true;
                        }
                        // The grid is rebuilt, which drops all item rows, only when the state code
                        // differs from the previous one. Going from "24" to "27", or from an empty
                        // box to any code, clears the rows; picking another customer with the same
                        // code keeps them.
                        if (txtGStateCode.Text != GstCode)
                        {
                            AddColumns();
                        }
                        int ratylistID = 0; ;
                        if (dtAccount.Rows[0]["AD_RatelistId"] != null && dtAccount.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            ratylistID = int.Parse(dtAccount.Rows[0]["AD_RatelistId"].ToString());
                        }
                    }
                }
                // Runs for every selection except the early return on a missing state code.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the agent popup relative to the gbWork group box. Its items are reloaded from the
        /// agent account group each time the list is shown.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y - 10;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// "--ALL--" with id 0 is always added first, so group i sits at combo index i+1. The text
        /// is set to the group whose id equals the global ItemGroup, and an ItemGroup of 0 selects
        /// "--ALL--". With no groups returned, only "--ALL--" is added and the text is left
        /// unchanged.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> oItemGroup = new List<ABM6_Item.ItemGroup>();
                oItemGroup = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (oItemGroup.Count > 0)
                {
                    for (int i = 0; i < oItemGroup.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(oItemGroup[i].Name__IM_ItemName.ToString(), oItemGroup[i].Id__IM_ItemId));
                        if (oItemGroup[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Rebuilds the item grid from scratch: clears rows and columns, applies the
        /// "SalesGInvoiceNew" layout, hides row 0 and places a checked checkbox in the first cell
        /// of the second-to-last row. The layout must produce at least two rows, or the index
        /// access throws into the catch. blnGridChanged is false during the rebuild.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("SalesGInvoiceNew", ref dataGridView1);
                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell checkBoxCell = new DataGridViewCheckBoxCell();
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = checkBoxCell;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                blnGridChanged = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                if (txtMtrs.Text.ToString() == "")
                {
                    txtMtrs.Text = "0";
                }


                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
                    {
                        DialogResult dialogResult = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dialogResult != DialogResult.No)
                        { }
                        else
                        {
                            txtMtrs.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult dialogResult = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dialogResult != DialogResult.No)
                        { }
                        else
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dialogResult = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult != DialogResult.No)
                    { }
                    else
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                // The duplicate scan looks at rows marked "I" with the same item id and skips
                // IntRow, the row being edited. It stops 34 rows before the end of the grid, so
                // the last 34 rows are not checked.
                int CRow = 1;
                string Check = "";
                int gridCount = dataGridView1.Rows.Count;
                for (int i = 0; i < gridCount - 34; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            Check = "T";
                        }
                    }
                }
                if (Check.ToString() == "T")
                {
                    DialogResult dialogResult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult != DialogResult.No)
                    { }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // In add mode (Flag "N"), CRow starts at 1 and grows by one for each "I" row, so
                // the new row is inserted right after the item rows. With item rows at 1 and 2
                // only, CRow becomes 3 and the row is inserted at index 3 with serial 3. In edit
                // mode, the row at IntRow is overwritten.
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            CRow++;
                        }
                    }
                    dataGridView1.Rows.Insert(CRow, 1);
                }
                else
                {
                    CRow = IntRow;
                }
                // The serial number in column 0 is the row index, so an edited row takes its index
                // as its serial.
                dataGridView1[0, CRow].Value = CRow;
                dataGridView1[1, CRow].Value = 0;
                dataGridView1[2, CRow].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, CRow].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, CRow].Value = alstItem.SelId;
                dataGridView1[5, CRow].Value = alstItem.SelText;
                dataGridView1[7, CRow].Value = txtColor.Text;
                dataGridView1[21, CRow].Value = txtItemRemarks.Text;
                dataGridView1[10, CRow].Value = "I";
                dataGridView1[21, CRow].Value = txtItemRemarks.Text;
                // Meters go to columns 26 and 29 as text, and pieces go to columns 28 and 33 as
                // numbers.
                dataGridView1[26, CRow].Value = txtMtrs.Text.ToString();
                dataGridView1[28, CRow].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[29, CRow].Value = txtMtrs.Text.ToString();
                // Only the exact text "PCS" gives the "P" marker; anything else is stored as "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, CRow].Value = "P";
                }
                else
                {
                    dataGridView1[31, CRow].Value = "M";
                }
                dataGridView1[33, CRow].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, CRow].Value = double.Parse(txtRate.Text);
                double Total = Convert.ToDouble(txtPcs.Text);
                double rate = Convert.ToDouble(txtRate.Text);
                double amt = Total * rate;
                // Column 35 is parsed from txtTotal1. An empty or non-numeric value throws here,
                // after a new row has already been inserted and partly filled.
                dataGridView1[35, CRow].Value = double.Parse(txtTotal1.Text.ToString());
                dataGridView1[11, CRow].Value = alstHSNCode.SelText;
                dataGridView1[12, CRow].Value = alstHSNCode.SelId;
                string tDiscper;
                tDiscper = txtDiscper.Text.ToString();
                // Column 40 keeps the discount text as typed, and column 41 holds it with "%" and
                // "=" removed and trimmed, so "5 %" becomes "5".
                dataGridView1[40, CRow].Value = tDiscper.ToString();
                tDiscper = tDiscper.Replace("%", string.Empty);
                tDiscper = tDiscper.Replace("=", string.Empty);
                dataGridView1[41, CRow].Value = tDiscper.Trim();
                dataGridView1[42, CRow].Value = txtDiscAmt.Text.ToString();

                // Taxable amount, GST percentages and amounts, and net amount are copied as text
                // from the entry boxes, not recalculated here.
                dataGridView1[45, CRow].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, CRow].Value = txtcgstper.Text.ToString();
                dataGridView1[47, CRow].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, CRow].Value = txtsgstper.Text.ToString();
                dataGridView1[49, CRow].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, CRow].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, CRow].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, CRow].Value = txtTotalGST.Text.ToString();
                dataGridView1[55, CRow].Value = txtNetAmt.Text.ToString();

                dataGridView1.CurrentCell = dataGridView1[0, CRow];

                // As in the challan fill, totals are taken from the last grid row.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Focus moves to the group combo even when SetAddItemNew returned early on a failed check.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
                cmbGroup.Focus();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// IntRow -1 means no row is being edited, so the duplicate scan covers every row. The
        /// discount box is reset to the current Discount field rather than emptied.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                Flag = "N";
                btnAdd.Text = "&Add";
                txtPcs.Text = "";
                alstItem.Clear();
                txtMtrs.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtMtrs.Text = "";
                txtDiscper.Text = Discount.ToString();
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";
                txtColor.Text = "";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}

/*
 * Runs the supplier, item-entry and reset/load steps of a GST purchase invoice form whose items
 * sit in dataGridView1 at fixed column indexes. Picking a supplier copies its account defaults
 * into form fields and into the shared fields Discount, ClosingBal, CreaditLimit and TcsPer. It
 * clears the grid when the supplier's GST state code differs from the previous one. Adding an item
 * checks the entry boxes, then inserts a row or overwrites the row in IntRow, depending on Flag.
 * It then runs Weldano.AmiGridView.PurchaseGridCalculate_GST and reads the totals back from the
 * last grid row. Clear_Controls resets the form for a new invoice and Fill_ControlsWithData loads
 * a saved one by id; each method catches its own exceptions, shows them and writes them to the
 * exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using CrystalDecisions.CrystalReports.Engine;
using ClassLibrary1;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseVALVIVELNew : Form
    {

        /// <summary>
        /// Runs when the form loads: it writes log entries around the work, applies the theme to
        /// every control, then puts focus on the supplier list so entry starts there.
        /// </summary>
        private void frmGPurchaseVALVIVELNew_Load(object sender, EventArgs e)
        {
            try
            {
                // The start entry goes through WriteFormLog while the end entry goes through
                // WriteLog, so the two entries go to whatever each of those calls writes to.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);

                (alstcustomerNew).Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                // The error text joins the form name, the current method name (read by
                // reflection), the exception message and its source; it is shown to the user first
                // and then logged, so the caller carries on as if the method had returned.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prepares the supplier popup list before it opens: it places the list relative to the
        /// gbWork group box and limits it to the supplier account group.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                // The offsets are added to gbWork's position, so the popup moves with the group
                // box: a box at (10, 20) puts the list at (135, 110).
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;

                alstcustomerNew.objCmp = Program.MyCmp2;
                // GrpSupplier is turned into a string because GrpNo takes the group number or
                // numbers as text.
                alstcustomerNew.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles a change in the supplier list: it stores the new id globally, resets the item
        /// entry boxes, and then, for a real supplier, copies its account defaults into the header
        /// fields and shared totals.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                // The global id is updated before any check, so even a cleared selection with id 0
                // is stored.
                Program.oGlobal.SelectedSupplierId = alstcustomerNew.SelId;
                // Puts the TCS combo back to its second entry, which Clear_Controls fills as "No";
                // a supplier's own TCS flag overwrites this further down.
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                // Clear_GridTextBoxes also sets IntRow to -1, so any row that was open for editing
                // is dropped when the supplier changes.
                Clear_GridTextBoxes();

                // Only a positive id loads account data; with id 0 the method goes straight to the
                // HSN refresh at its end.
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable reader = new DataTable();
                    // The "P" argument is passed through to the account read, which fills the
                    // DataTable by reference; only row 0 of the result is used.
                    Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable(alstcustomerNew.SelId, ref reader, "P");
                    if (reader.Rows.Count > 0)
                    {
                        txtpymtdays.Text = reader.Rows[0]["AD_CreditDays"].ToString();
                        // The agent is replaced only when AD_AgentId1 has a value, so a supplier
                        // with no agent keeps whatever agent was selected before. A non-numeric
                        // value makes int.Parse throw, and the catch then skips every later field.
                        if (reader.Rows[0]["AD_AgentId1"] != null && reader.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(reader.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = reader.Rows[0]["SubAgent"].ToString();
                        }
                        txtTransport.Text = reader.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = reader.Rows[0]["AD_DeliveryAt"].ToString();

                        if (reader.Rows[0]["AD_Comm"] != null && reader.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = reader.Rows[0]["AD_Comm"].ToString();
                        }
                        if (reader.Rows[0]["AD_CreditDays"] != null && reader.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = reader.Rows[0]["AD_CreditDays"].ToString();
                        }

                        if (reader.Rows[0]["AD_Discount"] != null && reader.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            Discount = Convert.ToDouble(reader.Rows[0]["AD_Discount"].ToString());
                        }
                        // A blank closing balance or credit limit counts as 0, not as the previous
                        // supplier's value.
                        ClosingBal = 0; CreaditLimit = 0;
                        if (reader.Rows[0]["AB_Closing"] != null && reader.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            ClosingBal = Convert.ToDouble(reader.Rows[0]["AB_Closing"].ToString());
                        }
                        if (reader.Rows[0]["AD_CreditLimit"] != null && reader.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreaditLimit = Convert.ToDouble(reader.Rows[0]["AD_CreditLimit"].ToString());
                        }

                        cmbRegisterd.Text = reader.Rows[0]["AD_GSTType"].ToString();
                        txtDiscper.Text = Discount.ToString();

                        // The old state code is saved before it is overwritten so the two can be
                        // compared after the new one is loaded.
                        string strStateCode = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = reader.Rows[0]["AD_GStateCode"].ToString();
                        // A supplier without a GST state code turns off Add and Save and returns
                        // at once. This skips the grid rebuild, the credit check, the TCS setup
                        // and the HSN refresh. A later selection that finds a state code turns
                        // both buttons back on.
                        if (txtGStateCode.Text == "")
                        {
                            MessageBox.Show("Add GST State In Account ");
                            btnAdd.Enabled = false;
                            btnSave.Enabled = false;
                            (alstcustomerNew).Focus();
                            return;
                        }
                        else
                        {
                            btnAdd.Enabled = true;
                            btnSave.Enabled = true;
                        }
                        // AddColumns clears every grid row, so items already entered are dropped
                        // only when the state code changes. For example, "24" to "27" clears the
                        // grid, while "24" to "24" keeps it.
                        if (txtGStateCode.Text != strStateCode)
                        {
                            AddColumns();
                        }

                        // The warning appears only when a limit is set and the balance is strictly
                        // above it. With a limit of 100000, a balance of 120000 warns and a
                        // balance of 100000 does not. It is a message only, and the selection goes
                        // on.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {
                                String v1 = "Credit Limit exceeds...!!!" + System.Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + System.Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ";
                                MessageBox.Show(v1, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }

                        // A null or blank TCS value counts as 0. A percentage of 0 falls back to
                        // the global default.
                        TcsPer = reader.Rows[0]["AD_TCSPer"].ToString().Trim() == "" ? 0 : Convert.ToDouble(reader.Rows[0]["AD_TCSPer"].ToString());

                        if (TcsPer == 0)
                        {
                            TcsPer = Program.oGlobal.TcsPer;
                        }

                        double salesamt = Convert.ToDouble(reader.Rows[0]["salesamt"].ToString());

                        // Only the exact value "Y" gives "Yes"; any other value, including blank,
                        // gives "No".
                        if (reader.Rows[0]["AD_TCSFlag"].ToString() == "Y")
                        {
                            cmbtcs.Text = "Yes";
                        }
                        else
                        {
                            cmbtcs.Text = "No";
                        }

                        // The 5000000 boundary counts as red: 5000000 shows red and 4999999.99
                        // shows blue. The label then shows the raw number with no formatting.
                        if (salesamt >= 5000000)
                        {
                            lblCustomerTurnover.ForeColor = Color.Red;
                        }
                        else
                        {
                            lblCustomerTurnover.ForeColor = Color.Blue;
                        }

                        lblCustomerTurnover.Text = salesamt.ToString();

                        // set_tcsper runs only after TcsPer and cmbtcs hold this supplier's
                        // values, so it works with them and not with the previous supplier's.
                        set_tcsper();
                        int intRatelistId = 0;
                        if (reader.Rows[0]["AD_RatelistId"] != null && reader.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            intRatelistId = int.Parse(reader.Rows[0]["AD_RatelistId"].ToString());
                        }


                    }
                }
                // Runs for every selection that is not stopped by the missing-state-code return,
                // including id 0, so the HSN step always matches the reset entry boxes.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the unit combo from every unit record; each entry holds the unit text and its
        /// id. It runs each time the item entry boxes are cleared.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<ABM6_Item.UnitMaster> lstList = new List<ABM6_Item.UnitMaster>();
                lstList = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                // With no unit records the combo stays empty and no text is set; otherwise the
                // first unit is selected.
                if (lstList.Count > 0)
                {
                    for (int i = 0; i < lstList.Count; i++)
                    {
                        cmbUnit.Items.Add(new Weldano.AmisysItem(
                                                                                               lstList[i].Unit__UM_Unit.ToString()
                                                                                            , lstList[i].UnitID__UM_Id));
                    }
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prepares the agent popup before it opens. It sets a fixed 420 by 350 size, places the
        /// popup relative to gbWork, and allows accounts from two global groups.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 580;
                alstAgent.Y_Axis = gbWork.Location.Y + 130;
                alstAgent.W_Width = 420;
                alstAgent.H_Height = 350;
                alstAgent.objCmp = Program.MyCmp2;
                // The two group numbers are joined with a comma, so the list shows accounts from
                // either group.
                alstAgent.GrpNo = Program.oGlobal.GrpAgent + "," + Program.oGlobal.GrpSupplierAgent;
                // strSectionName gives the list the name "UserAccountList12", kept apart from
                // other lists.
                alstAgent.strSectionName = "UserAccountList12";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the item group combo with a leading "--ALL--" entry of value 0, followed by
        /// every group, and selects the configured default group when it is among them.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> lst = new List<ABM6_Item.ItemGroup>();
                lst = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--", 0));
                if (lst.Count > 0)
                {
                    // "--ALL--" is selected only when at least one group exists; with no groups
                    // the combo holds just "--ALL--" and its text is not set.
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                    for (int i = 0; i < lst.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(lst[i].Name__IM_ItemName.ToString(),
                                                                                                   lst[i].Id__IM_ItemId));
                        // This selects the configured item group in place of the "--ALL--"
                        // selection made before the loop.
                        if (lst[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // The index is i + 1 because "--ALL--" sits at position 0: a match at
                            // lst[2] selects Items[3]. If several groups match, the last one is
                            // selected.
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the item grid from nothing using the "PurchaseGInvoiceNew" layout, so all
        /// entered items are lost. It hides row 0 and puts a checked checkbox in column 0 of the
        /// second-to-last row.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // blnGridChanged stays false during the rebuild and becomes true only when it
                // finishes; an exception part way through leaves it false.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                Weldano.AmiGridView.SetGridViewInvoice_GST("PurchaseGInvoiceNew", ref dataGridView1);
                // The layout call must leave at least two rows, since row 0 and the row at Count -
                // 2 are used next; with fewer, the index throws and the catch handles it.
                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell cell1 = new DataGridViewCheckBoxCell();
                // The cell is replaced with a new checkbox cell before its value is set, so column
                // 0 of that row holds a boolean and not the column's default cell type.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = cell1;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                blnGridChanged = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks the item entry boxes and writes them into the grid. With Flag "N" it inserts a
        /// new row after the existing item rows; otherwise it overwrites row IntRow. It then
        /// recalculates and resets the entry boxes.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {

                // An item is the only input that cannot be confirmed past; a zero id stops the
                // add.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    (alstItem).Focus();
                    return;
                }

                // The quantity checked depends on the unit: "MTRS" in any case checks txtMtrs, and
                // anything else checks txtPcs. A blank or zero value asks first: Yes goes on, No
                // returns focus to the box.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if ((txtMtrs.Text == "" || Convert.ToDouble(txtMtrs.Text.ToString()) <= 0))
                    {
                        DialogResult result2 = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result2 != DialogResult.No)
                        {

                        }
                        else
                        {
                            txtMtrs.Focus();
                            return;
                        }

                    }
                }

                else
                {
                    if (txtPcs.Text == "" || Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult result2 = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result2 != DialogResult.No)
                        {

                        }
                        else
                        {
                            txtPcs.Focus();
                            return;
                        }

                    }
                }
                // The rate gets the same confirm-or-return check, so an item can be saved with
                // rate 0 only when the user agrees.
                if (txtRate.Text == "" || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult result2 = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result2 != DialogResult.No)
                    {

                    }
                    else
                    {
                        txtRate.Focus();
                        return;
                    }

                }

                int i = 1;

                string duplicate;

                duplicate = "";

                int rowcnt = dataGridView1.Rows.Count;
                // The loop stops 34 rows before the end: with 40 rows, rows 0 to 5 are checked,
                // and with 34 or fewer rows none are.
                for (int R = 0; R < rowcnt - 34; R++)
                {
                    // Only rows marked "I" in column 10 (this method writes that mark) take part,
                    // and the row being edited is skipped, so re-saving a row with its own item
                    // does not count as a duplicate.
                    if (dataGridView1[10, R].Value.ToString() == "I" && R != IntRow)
                    {
                        if (dataGridView1[4, R].Value.ToString() == alstItem.SelId.ToString())
                        {
                            duplicate = "T";
                        }
                    }
                }
                if (duplicate.ToString() == "T")
                {
                    DialogResult result2 = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result2 != DialogResult.No)
                    {

                    }
                    else
                    {
                        (alstItem).Focus();
                        return;
                    }
                }

                // blnGridChanged is false while the cells are written and is set back to true
                // before the recalculation.
                blnGridChanged = false;
                // In new mode, i starts at 1 and counts each "I" row. With three item rows, i
                // becomes 4 and a blank row is inserted at index 4. In edit mode the row in IntRow
                // is overwritten in place.
                if (Flag == "N")
                {
                    for (int R = 0; R <= dataGridView1.Rows.Count - 1; R++)
                    {
                        if (dataGridView1[10, R].Value.ToString() == "I")
                        {
                            i = i + 1;
                        }
                    }


                    dataGridView1.Rows.Insert((i), 1);
                }
                else
                    i = IntRow;

                // Column 0 gets the row index itself, so an inserted row at 4 shows 4.
                dataGridView1[0, i].Value = i;
                dataGridView1[1, i].Value = 0;
                dataGridView1[2, i].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, i].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, i].Value = alstItem.SelId;
                dataGridView1[5, i].Value = alstItem.SelText;
                dataGridView1[7, i].Value = txtDesign.Text;
                dataGridView1[21, i].Value = txtItemRemarks.Text;
                dataGridView1[23, i].Value = txtTrnasBaleNo.Text;
                dataGridView1[10, i].Value = "I";
                // The meters text goes into both columns 26 and 29, and the pieces text into both
                // 28 and 33; the calculation reads these columns.
                dataGridView1[26, i].Value = txtMtrs.Text.ToString();
                dataGridView1[28, i].Value = txtPcs.Text.ToString();
                dataGridView1[29, i].Value = txtMtrs.Text.ToString();
                // Only the exact text "PCS" gives "P"; "MTRS" or any other text gives "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, i].Value = "P";
                }
                else
                {
                    dataGridView1[31, i].Value = "M";
                }
                dataGridView1[33, i].Value = txtPcs.Text.ToString();
                dataGridView1[34, i].Value = txtRate.Text;
                dataGridView1[35, i].Value = txtTotal1.Text.ToString();


                dataGridView1[11, i].Value = alstHSNCode.SelText;
                dataGridView1[12, i].Value = alstHSNCode.SelId;

                string entervalueper;

                // Column 40 keeps the discount exactly as typed, while column 41 drops "%" and "="
                // and trims the rest: "5 %" becomes "5" and "=10" becomes "10".
                entervalueper = txtDiscper.Text.ToString();
                dataGridView1[40, i].Value = entervalueper.ToString();
                entervalueper = entervalueper.Replace("%", String.Empty);
                entervalueper = entervalueper.Replace("=", String.Empty);
                dataGridView1[41, i].Value = entervalueper.Trim();

                dataGridView1[42, i].Value = txtDiscAmt.Text.ToString();
                dataGridView1[45, i].Value = txtTaxableAmt.Text.ToString();

                dataGridView1[46, i].Value = txtcgstper.Text.ToString();
                dataGridView1[47, i].Value = txtcgstAmt.Text.ToString();

                dataGridView1[48, i].Value = txtsgstper.Text.ToString(); ;
                dataGridView1[49, i].Value = txtsgstAmt.Text.ToString();

                dataGridView1[50, i].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, i].Value = txtigstAmt.Text.ToString();

                dataGridView1[52, i].Value = txtTotalGST.Text.ToString();

                dataGridView1[55, i].Value = txtNetAmt.Text.ToString();

                // Moving the current cell to the written row keeps the new or edited item in view.
                dataGridView1.CurrentCell = dataGridView1[0, i];
                blnGridChanged = true;
                // The calculation uses the registration type and the reverse-charge flag, so both
                // must be set before items are added. Its results are then read from the last grid
                // row.
                Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                blnGridChanged = true;
                // txtP takes column 28 and txtTotal takes column 55 from the last row, which the
                // calculation leaves holding the totals.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

                // Setting Flag back to "N" and the caption back to "&Add" means the next click
                // inserts a new row and does not edit one.
                Flag = "N";
                btnAdd.Text = "&Add";

                Clear_GridTextBoxes();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Tries to add the item and then moves focus according to the company setting, even when
        /// validation stopped the add.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
                // The "AddItemFocus" setting defaults to "Group". "Item" focuses the item list,
                // "Barcode" leaves focus where it is, and any other value focuses the group combo.
                string strItemOrGrp = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (strItemOrGrp == "Item")
                {
                    alstItem.Focus();
                }
                else if (strItemOrGrp == "Barcode")
                {
                }
                else
                {
                    cmbGroup.Focus();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the item entry boxes to their defaults for a new item, ends any row editing and
        /// reloads the unit combo.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                // IntRow -1 means no grid row is being edited, so the duplicate check compares
                // against every item row.
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtDesign.Text = "";
                txtMtrs.Text = "";
                // The discount box starts from the current supplier's Discount, not from blank, so
                // each new item gets the supplier's default discount.
                txtDiscper.Text = Discount.ToString();
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // The "DefaultUnit" setting of "P" (also the default when missing) selects PCS,
                // and any other value selects MTRS.
                string itemgrpname = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "DefaultUnit", "P");
                if (itemgrpname == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }

                // Refilling the units here sets the unit combo back to its first entry for every
                // new item.
                Fill_ComboUnit();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads a saved invoice by id into ObjInvoice and copies it into the header controls. It
        /// then fills the grid, and only after that sets TCS, charges and totals and recalculates.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                // ObjInvoice is replaced by the loaded record, so every later read in this method
                // uses the saved invoice.
                ObjInvoice = ObjPurchaseDL.Read_Invoice(Id);
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpEntryDate.Value = ObjInvoice.EntryDate__IM_EntryDate;
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // EditDirectFlag becomes "T" only when the challan ids are non-null, non-blank and
                // not "0"; otherwise this method leaves it as it was.
                if (((ABM6_Invoice.BaseInvoice)ObjInvoice).ChallanId__IM_ChallanIds != null
                      && ((ABM6_Invoice.BaseInvoice)ObjInvoice).ChallanId__IM_ChallanIds.ToString() != ""
                      && ((ABM6_Invoice.BaseInvoice)ObjInvoice).ChallanId__IM_ChallanIds.ToString() != "0")
                {
                    EditDirectFlag = "T";
                }
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                // Only "Cash" gives "Cash Purchase"; any other stored value shows as "Credit
                // Purchase".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }
                // Only 'Q' gives "Qty"; every other flag shows as "Rate".
                if (ObjInvoice.CommFlag__IM_CommFlag == 'Q')
                {
                    cmbComm.Text = "Qty";
                }
                else
                {
                    cmbComm.Text = "Rate";
                }

                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;

                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                // The LR and order dates are set only when their numbers are present; otherwise
                // the date pickers keep their earlier values.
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
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                // The registration type is read back from the Remarks3 field and is later passed
                // to the GST calculation.
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;

                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();

                // Only "T" ticks reverse charge; any other stored value clears it.
                if (((ABM6_Invoice.BaseInvoice)ObjInvoice).ReverseCharge__IM_ReverseCharge == "T")
                {
                    chkReverseCharge.Checked = true;
                }
                else
                {
                    chkReverseCharge.Checked = false;
                }


                // The grid rows must exist before set_tcsper, FillSetChargesAndTotal and the GST
                // calculation run on them.
                Fillgv(Id, ObjInvoice);

                set_tcsper();
                FillSetChargesAndTotal();

                Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                blnGridChanged = true;

                // The received amount is shown only when it is positive; at 0 those controls keep
                // their earlier visibility.
                if (((ABM6_Invoice.BaseInvoice)ObjInvoice).ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).ReceivedAmount.ToString();
                }

                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                // A positive received amount locks the supplier, so the saved supplier cannot be
                // changed from this form.
                if (((ABM6_Invoice.BaseInvoice)ObjInvoice).ReceivedAmount > 0)
                {
                    alstcustomerNew.Enabled = false;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the whole form for a new invoice. It clears every control, rebuilds the fixed
        /// combos, reads the numbering format, restores the global TCS rate and sets the
        /// supplier-based fields back to zero.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // The general clear runs first, and the fixed lists and default choices are
                // rebuilt after it.
                Weldano.AmiTheme.ClearFormControls(this);
                // A fresh Purchase object replaces any invoice loaded earlier.
                ObjInvoice = new ABM6_Invoice.Defination.Purchase();
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstHaste.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                // The "NumberFormate" setting defaults to "00000" when missing.
                string strInvNumberFormat = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "NumberFormate", "00000");

                // Any M, Y or D in either case turns on date-wise numbering: "YY/00000" sets it,
                // while "00000" leaves it as it was, since this method never sets it to false.
                if (strInvNumberFormat.Contains("M") || strInvNumberFormat.Contains("m") ||
                    strInvNumberFormat.Contains("Y") || strInvNumberFormat.Contains("y") ||
                    strInvNumberFormat.Contains("D") || strInvNumberFormat.Contains("d"))
                {
                    blnDateWiseNumber = true;
                }

                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                // TcsPer returns to the global rate until a supplier with its own rate is
                // selected.
                TcsPer = Program.oGlobal.TcsPer;

                cmbtcs.Items.Clear();
                cmbtcs.Items.Add("Yes");
                cmbtcs.Items.Add("No");
                // TCS defaults to "No", the second entry.
                cmbtcs.Text = cmbtcs.Items[1].ToString();


                lblCustomerTurnover.Text = "0";

                // These fields are set to zero so a new invoice does not carry over the previous
                // supplier's discount, balance or credit limit.
                Discount = 0;
                ClosingBal = 0;
                CreaditLimit = 0;

                // This runs last so the discount box shows the Discount of 0 that was just reset.
                Clear_GridTextBoxes();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

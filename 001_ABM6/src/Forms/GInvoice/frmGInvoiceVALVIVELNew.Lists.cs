/*
 * Fills the pickers and combo boxes of an invoice entry form and manages its item grid. When a
 * customer is chosen, its account row supplies credit days, agent, transport, discount, GST type
 * and state code to the form. The same step warns when the outstanding balance is over the credit
 * limit and may block the customer for overdue bills. Each item is typed into the entry boxes,
 * checked, and written by SetAddItemNew into a row of dataGridView1, whose layout AddColumns
 * builds; the grid's GST figures are then recalculated and the boxes cleared. Form fields such as
 * Discount, Flag, IntRow and blnGridChanged carry state between these methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Account;
using ABM6_Account.Defination;
using Weldano;
using MySql.Data;
using MySql.Data.MySqlClient;
using Excel = Microsoft.Office.Interop.Excel;
using ObbeNix;
using ABM6_Item.Defination;
using LorraTor;
using ABM6_Item;
using System.IO.Ports;
using System.Xml.Serialization;
using ABM6_Challan;
using ABM6_Challan.Defination;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceVALVIVELNew : Form
    {
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                // The chosen customer id is stored globally first, so it is set even when a later
                // check returns early.
                Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;
                // The block flag is reset before each lookup so that the previous customer's value
                // cannot affect the overdue check below.
                BlockCustomerMaster = "";
                btnSave.Enabled = true;
                // The entry boxes are cleared on every customer change. This also re-applies the
                // current Discount value to txtDiscper.
                Clear_GridTextBoxes();
                // All account loading and overdue checks are skipped when no customer is selected
                // (id 0 or less). The HSN refresh at the end still runs.
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable dtcloasing = new DataTable();
                    // The account row is read into dtcloasing with the "I" argument, and only row
                    // 0 is used.
                    Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable(alstcustomerNew.SelId, ref dtcloasing, "I");
                    if (dtcloasing.Rows.Count > 0)
                    {
                        txtpymtdays.Text = dtcloasing.Rows[0]["AD_CreditDays"].ToString();

                        // The agent picker changes only when AD_AgentId1 holds text. Otherwise the
                        // earlier agent selection stays in place.
                        if (dtcloasing.Rows[0]["AD_AgentId1"] != null && dtcloasing.Rows[0]["AD_AgentId1"].ToString() != "")
                        {

                            alstAgent.SelId = int.Parse(dtcloasing.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dtcloasing.Rows[0]["SubAgent"].ToString();

                        }

                        // A value of "A" in this flag later exempts the customer from the overdue
                        // lock.
                        BlockCustomerMaster = dtcloasing.Rows[0]["AD_BlackCustFlag"].ToString();

                        // int.Parse here requires AD_TransportId to be a non-empty number. Any
                        // parse error is reported by the catch block.
                        alstTransport.SelId = int.Parse(dtcloasing.Rows[0]["AD_TransportId"].ToString());
                        alstTransport.SelText = dtcloasing.Rows[0]["TransportName"].ToString();
                        txtTransport.Text = dtcloasing.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = dtcloasing.Rows[0]["AD_DeliveryAt"].ToString();
                        if (dtcloasing.Rows[0]["AD_Comm"] != null && dtcloasing.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = dtcloasing.Rows[0]["AD_Comm"].ToString();

                        }
                        if (dtcloasing.Rows[0]["AD_CreditDays"] != null && dtcloasing.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = dtcloasing.Rows[0]["AD_CreditDays"].ToString();
                        }
                        // When AD_Discount is blank, Discount keeps the value it already held, and
                        // that value is what gets written to txtDiscper next.
                        if (dtcloasing.Rows[0]["AD_Discount"] != null && dtcloasing.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            Discount = Convert.ToDouble(dtcloasing.Rows[0]["AD_Discount"].ToString());
                        }
                        cmbRegisterd.Text = dtcloasing.Rows[0]["AD_GSTType"].ToString();
                        txtDiscper.Text = Discount.ToString();
                        // The previous state code is saved before it is overwritten, so a change
                        // of state can be detected below.
                        string StateCode = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = dtcloasing.Rows[0]["AD_GStateCode"].ToString();
                        // A customer with no GST state code cannot be billed. Add and Save are
                        // disabled, and the method returns before the credit, overdue and HSN
                        // steps.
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



                        // A change in state code rebuilds the grid through AddColumns, which also
                        // discards any item rows already entered.
                        if (txtGStateCode.Text != StateCode)
                        {
                            AddColumns();
                        }





                        // A blank closing balance or credit limit leaves ClosingBal or
                        // CreaditLimit at its earlier value.
                        if (dtcloasing.Rows[0]["AB_Closing"] != null && dtcloasing.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            ClosingBal = Convert.ToDouble(dtcloasing.Rows[0]["AB_Closing"].ToString());
                        }
                        if (dtcloasing.Rows[0]["AD_CreditLimit"] != null && dtcloasing.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreaditLimit = Convert.ToDouble(dtcloasing.Rows[0]["AD_CreditLimit"].ToString());
                        }
                        // The credit check applies only when a positive limit is set. It warns but
                        // does not block. For example, a limit of 50000 with a closing balance of
                        // 62000 shows the stop message, and the bill can still be made.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {
                                string MyMsgCreditLahelpimitCR = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + CreaditLimit + " " +
                                     Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ";
                                MessageBox.Show(MyMsgCreditLahelpimitCR, "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            }
                        }

                        // A rate list id of 0 is used when the account has none. The loop then
                        // selects nothing unless a combo item has value 0.
                        int rltId = 0;
                        if (dtcloasing.Rows[0]["AD_RatelistId"] != null && dtcloasing.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            rltId = int.Parse(dtcloasing.Rows[0]["AD_RatelistId"].ToString());
                        }

                        // Each combo item is compared by its Value. When none matches, cmbratelist
                        // keeps its current text.
                        for (int i = 0; i < cmbratelist.Items.Count; i++)
                        {
                            Weldano.AmisysItem AmsRL = new AmisysItem();
                            AmsRL = (Weldano.AmisysItem)(cmbratelist.Items[i]);
                            if (AmsRL.Value == rltId)
                            {
                                cmbratelist.Text = AmsRL.Text;
                            }
                        }
                    }


                    // The overdue cutoff starts from now and is moved back by the allowed number
                    // of days.
                    DateTime date = new DateTime();
                    date = DateTime.Now;
                    // The hard lock applies only when the global lock is "T" and the form is not
                    // in direct mode. Otherwise the else branch only warns.
                    if (Program.oGlobal.CustomerOverDueLock == "T" && DirectFlag != "T")
                    {
                        // Editing an existing bill, or a customer flagged "A", skips the lock
                        // check completely.
                        if (SaveFlag != "Edit")
                        {
                            if (BlockCustomerMaster != "A")
                            {
                                // Customers with a discount of 3 or more get Days1 as their free
                                // period, and all others get Days2. For example, with Days1 = 30,
                                // Days2 = 60 and Discount = 3, any bill due before 30 days ago
                                // blocks the customer.
                                int OverDueFREEDays = Program.oGlobal.Days2;
                                if (Discount >= 3)
                                {
                                    OverDueFREEDays = Program.oGlobal.Days1;
                                    date = date.AddDays(-OverDueFREEDays);
                                }
                                else
                                {
                                    date = date.AddDays(-OverDueFREEDays);
                                }




                                // When overdue bills exist, the account is marked "T" in the
                                // blacklist status and Save is disabled. A customer with no
                                // overdue bills is marked "F", which clears an earlier block.
                                if (Program.ObjInvoiceDL.check_Duebills(alstcustomerNew.SelId, date) == true)
                                {
                                    Program.ObjAccountDL.account_statusupdate_forblacklist(alstcustomerNew.SelId, "T");
                                    MessageBox.Show("This customer has overdue bills more than " + OverDueFREEDays + " days... \n This customer is blocked \n You Can not create a new bill ", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    btnSave.Enabled = false;
                                    // Returning here skips the HSN refresh that would otherwise
                                    // run at the end.
                                    return;
                                }
                                else
                                {
                                    Program.ObjAccountDL.account_statusupdate_forblacklist(alstcustomerNew.SelId, "F");
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without the lock, only a warning is shown, and only when Days1 is
                        // positive. For example, Days1 = 45 checks for bills older than 45 days.
                        long OverDueDays = Program.oGlobal.Days1;
                        if (OverDueDays > 0)
                        {

                            date = date.AddDays(-OverDueDays);

                            if (Program.ObjInvoiceDL.check_Duebills(alstcustomerNew.SelId, date) == true)
                            {
                                MessageBox.Show("This customer has overdue bills more than " + OverDueDays + " days", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }
                }
                // The HSN picker is refreshed for every customer selection that does not return
                // early, including a selection with id 0 or less.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception ex)
            {
                // Each method in this form reports errors the same way. The message is built as
                // "Err ~ form ~ method() : message Source : source", then shown to the user and
                // written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstDelivery_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                // Keyword list 2 is loaded and each keyword becomes an AmisysItem that pairs its
                // text with its id.
                lst = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> lstTemp = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    lstTemp.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].Id__Z_Id));
                }
                alstDelivery.Items = lstTemp;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstcustomerNew_ShowList()
        {
            // The picker is placed relative to the gbWork group box. Only its position, company
            // object and customer group number are set here; no items are loaded.
            alstcustomerNew.X_Axis = gbWork.Location.X + 125;
            alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
            alstcustomerNew.objCmp = Program.MyCmp2;
            alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
        }


        private void alstAgent_ShowList()
        {
            try
            {
                // The agent list is placed to the right of gbWork and filled with accounts from
                // the agent group number.
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y - 10;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstTrasport_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                // This follows the delivery list method but loads keyword list 1 into the
                // transport picker.
                lst = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> lstTemp = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    lstTemp.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].Id__Z_Id));
                }
                alstTrasport.Items = lstTemp;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> lst = new List<ItemGroup>();
                lst = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                // "--ALL--" with value 0 always takes index 0, so each group from the list ends up
                // at combo index i + 1.
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (lst.Count > 0)
                {
                    for (int i = 0; i < lst.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lst[i].Name__IM_ItemName.ToString(), lst[i].Id__IM_ItemId));
                        // The group that matches the global ItemGroup is selected. Because of the
                        // "--ALL--" entry, list item i is combo item i + 1.
                        if (lst[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A global ItemGroup of 0 selects "--ALL--". When the group list is empty,
                    // only "--ALL--" is added and the text is not set.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }






        public void AddColumns()
        {
            try
            {
                // blnGridChanged stays false while the grid is rebuilt and is set back to true
                // only after the layout is complete.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                // The named layout "SalesGInvoiceNew" supplies the columns and starting rows. The
                // lines below expect at least two rows to exist afterwards.
                AmiGridView.SetGridViewInvoice("SalesGInvoiceNew", ref dataGridView1);
                // Row 0 is hidden. New item rows are inserted after it, starting at index 1.
                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                // The second-to-last row gets a checkbox cell in column 0, set to checked.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = chk;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Duplicate_ItemEntry()
        {
            try
            {
                // The user's answer is asked for but not stored. Both answers end the method with
                // no other effect.
                DialogResult dlg = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlg == DialogResult.No)
                {

                    return;

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void SetAddItemNew()
        {
            try
            {



                // An item must be chosen before anything is added. The other checks run only after
                // this one.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }

                // Blank pieces, rate or metres boxes become "0" so that the double conversions
                // below can parse them.
                if (txtPcs.Text.ToString() == "") { txtPcs.Text = "0"; }
                if (txtRate.Text.ToString() == "") { txtRate.Text = "0"; }
                if (txtMtrs.Text.ToString() == "") { txtMtrs.Text = "0"; }
                // Zero or negative pieces, and likewise zero or negative rate, need a Yes from the
                // user. Answering No puts focus back on that box, and no row is written.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {

                    DialogResult dlg = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlg == DialogResult.No)
                    {
                        txtPcs.Focus();
                        return;
                    }
                }
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {

                    DialogResult dlg = MessageBox.Show("Do You want to allow Zero Rate ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlg == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                // In new-entry mode (Flag "N"), j starts at 1 and counts every row whose column 10
                // is "I". The new row is inserted at that index. For example, with hidden row 0
                // and two item rows, j becomes 3 and the item is inserted after them.
                int j = 1;
                blnGridChanged = false;
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            j = j + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(j, 1);
                }
                else
                {
                    // In edit mode, the row chosen earlier in IntRow is overwritten in place.
                    j = IntRow;
                }
                // Column 0 holds the row index, and column 10 marks the row as an item row ("I")
                // so that later counts include it.
                dataGridView1[0, j].Value = j;
                dataGridView1[1, j].Value = alstcustomerNew.SelId;
                dataGridView1[2, j].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, j].Value = alstItem.SelGroup.ToString();
                dataGridView1[21, j].Value = txtItemRemarks.Text;
                dataGridView1[4, j].Value = alstItem.SelId;
                dataGridView1[5, j].Value = alstItem.SelText;
                dataGridView1[7, j].Value = txtDesign.Text;
                dataGridView1[21, j].Value = txtItemRemarks.Text;
                dataGridView1[23, j].Value = txtTrnasBaleNo.Text;
                dataGridView1[10, j].Value = "I";
                dataGridView1[26, j].Value = txtMtrs.Text.ToString();
                dataGridView1[28, j].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[29, j].Value = txtMtrs.Text.ToString();

                // Column 31 records the quantity basis: "P" when the PCS/Mtrs combo shows "PCS",
                // and "M" otherwise.
                if (cmbPCSMtrs.Text == "PCS")
                {

                    dataGridView1[31, j].Value = "P";
                }
                else
                {
                    dataGridView1[31, j].Value = "M";

                }
                dataGridView1[33, j].Value = double.Parse(txtPcs.Text.ToString());


                // The selected unit decides the stock quantity in column 32: metres when it equals
                // the global metres unit, pieces otherwise. Column 33 always holds pieces.
                long UnitSelected = ((AmisysItem)cmbUnit.SelectedItem).Value;

                if (UnitSelected == Program.oGlobal.MtrsUnit)
                {
                    dataGridView1[32, j].Value = double.Parse(txtMtrs.Text.ToString());
                }
                else
                {
                    dataGridView1[32, j].Value = double.Parse(txtPcs.Text.ToString());
                }

                dataGridView1[34, j].Value = double.Parse(txtRate.Text);
                dataGridView1[35, j].Value = double.Parse(txtTotal1.Text.ToString());


                dataGridView1[11, j].Value = alstHSNCode.SelText;
                dataGridView1[12, j].Value = alstHSNCode.SelId;



                string strDisc = "0";
                strDisc = txtDiscper.Text.ToString();

                // Column 40 keeps the discount text as typed. Column 41 keeps it without "%" or
                // "=" and trimmed, so "5%" becomes "5".
                dataGridView1[40, j].Value = strDisc.ToString();
                strDisc = strDisc.Replace("%", string.Empty);
                strDisc = strDisc.Replace("=", string.Empty);
                dataGridView1[41, j].Value = strDisc.Trim();

                // Discount, taxable, CGST, SGST, IGST, total GST and net amounts are copied from
                // the boxes as text, without any conversion.
                dataGridView1[42, j].Value = txtDiscAmt.Text.ToString();
                dataGridView1[45, j].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, j].Value = txtcgstper.Text.ToString();
                dataGridView1[47, j].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, j].Value = txtsgstper.Text.ToString();
                dataGridView1[49, j].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, j].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, j].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, j].Value = txtTotalGST.Text.ToString();
                dataGridView1[55, j].Value = txtNetAmt.Text.ToString();

                dataGridView1.CurrentCell = dataGridView1[0, j];


                // The GST calculation for the whole grid runs after the row is written, so every
                // row's figures are updated together.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);





                blnGridChanged = true;
                // The last row's pieces (column 28) and net amount (column 55) are copied into the
                // txtP and txtTotal boxes.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                // The form returns to new-entry mode and the button caption resets to "&Add". This
                // holds even after an edit.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void fill_comboUnit()
        {
            try
            {
                cmbUnit.Items.Clear();

                // The second unit is selected by default, so at least two units must be loaded.
                // With only one unit, the index fails and the catch block reports it.
                if (Program.lstUnitMaster.Count > 0)
                {
                    for (int i = 0; i < Program.lstUnitMaster.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(Program.lstUnitMaster[i].UnitCode__UM_UnitCode.ToString(), Program.lstUnitMaster[i].UnitID__UM_Id));
                    }
                    cmbUnit.Text = cmbUnit.Items[1].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // cmbGroup receives focus after every add attempt, including an attempt that was
                // rejected by validation.
                SetAddItemNew();
                cmbGroup.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        public void Clear_GridTextBoxes()
        {
            try
            {

                // IntRow = -1 means no grid row is being edited.
                IntRow = -1;
                txtPcs.Text = "";
                txtMtrs.Text = "";
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtDesign.Text = "";
                // The unit combo is refilled, which also puts its default selection back.
                fill_comboUnit();
                // The discount box is set from the customer's Discount instead of being emptied.
                txtDiscper.Text = Discount.ToString();
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";

                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";
                // The item selection handler is run again so that the item-dependent state matches
                // the cleared boxes.
                alstItem_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                ABM6_Challan.Defination.Challan ObjChallan;
                ChallanTransaction ObjChallanTransaction;
                ABM6_Item.Item Objitem;

                // For a new bill, only design, pieces, rate and remarks are copied from the
                // current grid row into the entry boxes. The item and group pickers are left as
                // they are.
                if (SaveFlag == "New")
                {
                    ObjChallan = new ABM6_Challan.Defination.Challan();
                    ObjChallanTransaction = new ChallanTransaction();
                    Objitem = new ABM6_Item.Item();
                    string ItemTxt = alstItem.SelText;
                    string ItmGrp = cmbGroup.Text;


                    txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    PChallan ObjPChallan = new PChallan();
                    ObjChallanTransaction = new ChallanTransaction();
                    Objitem = new ABM6_Item.Item();

                    // In other modes, the item is read by ItemId and the group by Id to fill the
                    // pickers, and then design, pieces and rate are copied from the current row.
                    Objitem = Program.ObjItemDL.ReadItem(Convert.ToInt64(ItemId));
                    alstItem.SelText = Objitem.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(Objitem.Id__IM_ItemId);
                    ItemGroup ItemGrp = new ItemGroup();
                    ItemGrp = Program.ObjItemDL.ReadGrpItem(Id);
                    cmbGroup.Text = ItemGrp.Name__IM_ItemName.ToString();

                    txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }



        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                ItemGroup ItemGrp;
                ABM6_Item.Item Objitem;
                // The grid is rebuilt first, so any rows entered earlier are cleared before the
                // challan items are loaded.
                AddColumns();
                for (int i = 0, loopTo = ObjlstChallanTran.Count; i < loopTo; i++)
                {
                    for (int j = 0, loopTo1 = ObjlstChallanTran[i].ItemDetail.Count; j < loopTo1; j++)
                    {
                        // The insert position depends only on j, which restarts for each challan.
                        // With two challans, the second challan's first item is inserted at index
                        // 1, ahead of the first challan's items.
                        dataGridView1.Rows.Insert(j + 1, 1);
                        dataGridView1[0, j + 1].Value = j + 1;

                        // For Item Details Keeping Item Grp
                        int ItemId = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString());
                        // The group is found through the item's stored group number, and the group
                        // name is then read for column 3.
                        Objitem = Program.ObjItemDL.ReadItem(ItemId);
                        int GrpId = Convert.ToInt32(Objitem.GroupNo__IM_GrpNo.ToString());
                        ItemGrp = Program.ObjItemDL.ReadGrpItem(GrpId);
                        dataGridView1[1, j + 1].Value = "1";
                        dataGridView1[2, j + 1].Value = GrpId;
                        dataGridView1[3, j + 1].Value = ItemGrp.Name__IM_ItemName;
                        dataGridView1[4, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].ItemName.ToString();
                        dataGridView1[10, j + 1].Value = "I";
                        dataGridView1[6, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].Desc1__IT_Desc1;
                        dataGridView1[7, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].Desc2__IT_Desc2;
                        dataGridView1[32, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, j + 1].Value = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].Mtrs__IT_Mtrs.ToString());
                        // Column 29 ends up holding the text "Mtrs.", which replaces the numeric
                        // metres value set just above.
                        dataGridView1[29, j + 1].Value = "Mtrs.";
                        dataGridView1[34, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].Rate__IT_Rate.ToString();
                        dataGridView1[35, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].SubTotal__IT_SubTotal.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}

/*
 * Runs a sales-order entry form: it fills lookup combos, copies a chosen customer's account
 * defaults into the header, checks and writes item lines into dataGridView1, and reloads a saved
 * invoice into the controls. Choosing a customer reads the account row, resets the item entry
 * boxes and rebuilds the grid only when the GST state code changes. Several form fields carry
 * state between methods: Discount is the customer's default discount, IntRow is the grid row being
 * edited (-1 for none), Flag set to "N" means a new row is inserted, and blnGridChanged is false
 * while the grid is rebuilt. Clear_Controls must run before entry so the combos exist and Discount
 * is zero. Each method catches its own exceptions, shows the message and writes it to the
 * exception log, and then returns normally to its caller.
 */
using System;
using System.Linq;
using ABM6_Account;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Item;
using Weldano;
using System.Collections.Generic;
using ABM6_Reports;
using ABM6_Invoice.Defination;
using ObbeNix;
using System.Data;
using IxveRix;
using System.Reflection;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceSSCOrderNew : Form
    {
        #region "Event Handler"
        /// <summary>
        /// Filters a key press so the box accepts only the digits '0' to '9' (codes 48 to 57),
        /// backspace (code 8) and one decimal point; setting e.Handled to true drops the key. The
        /// point is refused once the current text already holds one, so with "12.5" typed a second
        /// '.' is dropped while '7' and backspace still go through.
        /// </summary>
        public void KeyPressValidation(ref System.Windows.Forms.TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    //Only if '.' is present in textbox then ignore allow to enter '.'
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else { e.Handled = false; }
                }
                else
                {
                    //validate only numbers and '.'
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else { e.Handled = false; }
                }
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ form name ~ method() : message Source : source";
                // after it is shown and logged the exception is swallowed. The same pattern ends
                // every method in this file.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Reads the PrintPreview key of the SalesGInvoiceNew section in the company INI,
                // with "T" passed as the fallback argument; a value other than "T" or "F" leaves
                // the checkbox as it was.
                string print = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "PrintPreview", "T");
                if (print == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (print == "F")
                {
                    chkPrintPreview.Checked = false;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void fill_comboRateList()
        {
            try
            {
                // Items are cleared first so repeated calls from Clear_Controls do not pile up
                // duplicate entries.
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> obj = new List<ABM6_Account.Account>();
                // The empty list made on the line above is replaced at once by the accounts of the
                // rate-list group.
                obj = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                cmbratelist.Items.Add(new AmisysItem("------", 0));
                if (obj.Count > 0)
                {
                    for (int i = 0; i < obj.Count; i++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(obj[i].Name__AM_AccName.ToString(), obj[i].Id__AM_AccId));
                    }
                }
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region "Event Handler"
        /// <summary>
        /// Writes a start entry, applies the theme and gives focus to the customer list so typing
        /// can begin at once; the end entry goes through WriteLog rather than WriteFormLog.
        /// </summary>
        private void frmGInvoiceSSCOrderNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Alist Customernew"

        private void alstcustomerNew_ShowList()
        {
            try
            {
                // Places the customer popup at a fixed offset of 125 and 90 from the gbWork group
                // box and points it at the company and the customer group before the list opens.
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;

                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;
                Clear_GridTextBoxes();

                if (alstcustomerNew.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dt);
                    if (dt.Rows.Count > 0)
                    {
                        
                        txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
                        // The agent is only replaced when the account names one; a blank agent id
                        // leaves whatever agent was already chosen, and a non-numeric id makes
                        // int.Parse throw into the catch block.
                        if (dt.Rows[0]["AD_AgentId1"] != null && dt.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(dt.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dt.Rows[0]["SubAgent"].ToString();
                        }
                        txtTransport.Text = dt.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = dt.Rows[0]["AD_DeliveryAt"].ToString();

                        // Commission and credit days are likewise only overwritten when the column
                        // is not blank, so a blank value keeps the earlier text.
                        if (dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                        }

                        if (dt.Rows[0]["AD_CreditDays"] != null && dt.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
                        }

                        txtCity.Text = dt.Rows[0]["AD_City"].ToString();
                        double CreLimit = 0;
                        double outstanding = 0;

                        // Discount is a form field, not a local variable. When this column is
                        // blank, it falls back to 0 before it is copied into txtDiscper below.
                        Discount = 0;
                        if(dt.Rows[0]["AD_Discount"]!=null && dt.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            Discount = Convert.ToDouble(dt.Rows[0]["AD_Discount"].ToString());
                        }

                        if (dt.Rows[0]["AB_Closing"] != null && dt.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            outstanding = Convert.ToDouble(dt.Rows[0]["AB_Closing"].ToString());
                        }

                        if (dt.Rows[0]["AD_CreditLimit"] != null && dt.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreLimit = Convert.ToDouble(dt.Rows[0]["AD_CreditLimit"].ToString());
                        }

                        cmbRegisterd.Text = dt.Rows[0]["AD_GSTType"].ToString();

                        txtDiscper.Text = Discount.ToString();

                        // The old state code is kept so the grid is rebuilt only when it really
                        // changes; AddColumns clears every row, so switching to a customer in
                        // another state discards the items already entered.
                        string oldST = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = dt.Rows[0]["AD_GStateCode"].ToString();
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

                        if (txtGStateCode.Text != oldST)
                        {
                            AddColumns();
                        }

                        

                        // The warning is shown only for a positive limit and a strictly larger
                        // outstanding amount, and it does not block entry. Example: limit 50000
                        // with outstanding 62000 shows it, while outstanding 50000 does not.
                        if (CreLimit > 0)
                        {
                            if (outstanding > CreLimit)
                            {
                                string limit = "Credit Limit exceeds...!!!" + Environment.NewLine
                                    + "Credit Limit : " + CreLimit + " " + Environment.NewLine +
                                    "Outstanding Amount : " + outstanding + " ";
                                MessageBox.Show(limit, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        // rateid stays 0 when the column is blank, which matches the "------"
                        // placeholder.
                        int rateid = 0;
                        if (dt.Rows[0]["AD_RatelistId"] != null && dt.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                             rateid = int.Parse(dt.Rows[0]["AD_RatelistId"].ToString());
                        }

                        // The loop does not stop at the first match, so if two items share a value
                        // the last one is selected; with no match the combo text is left
                        // unchanged.
                        for (int a = 0; a < cmbratelist.Items.Count; a++)
                        {
                            AmisysItem item = new AmisysItem();
                            item = (AmisysItem)cmbratelist.Items[a];
                            if (item.Value == rateid)
                            {
                                cmbratelist.Text = item.Text;
                            }
                        }
                        
                    }
                }
                // Runs for any selection that passes the state-code check, including an id of 0.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Alist Agent"
        private void alstAgent_ShowList()
        {
            try
            {
                // Places the agent popup at offset 580 and 130 from gbWork with a fixed 420 by 350
                // size, and points it at the agent group and the "UserAccountList12" section.
                alstAgent.X_Axis = gbWork.Location.X + 580;
                alstAgent.Y_Axis = gbWork.Location.Y + 130;

                alstAgent.W_Width = 420;
                alstAgent.H_Height = 350;

                alstAgent.objCmp = Program.MyCmp2;
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
                alstAgent.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


        /// <summary>
        /// Fills the item-group combo with "--ALL--" (value 0) at index 0 followed by every group,
        /// and preselects the group stored in Program.oGlobal.ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> objgrp = new List<ABM6_Item.ItemGroup>();
                objgrp = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (objgrp.Count > 0)
                {
                    for (int i = 0; i < objgrp.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(objgrp[i].Name__IM_ItemName.ToString(), objgrp[i].Id__IM_ItemId));
                        if (objgrp[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // Group i sits at Items[i + 1] because of the placeholder at index 0.
                            // For example, a match at i = 2 selects Items[3].
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A stored group of 0 selects "--ALL--". A non-zero group that matches nothing
                    // leaves the text as it was, and an empty group list skips both selections.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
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
        #region "Events"

        #region "AddColumns"
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                // The shared layout for "SalesGInvoiceNew" supplies the columns and starting rows;
                // the lines below assume at least two rows exist, because they hide row 0 and
                // touch the second-to-last row.
                AmiGridView.SetGridViewInvoice("SalesGInvoiceNew", ref dataGridView1);
                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell cell = new DataGridViewCheckBoxCell();
                // Replaces column 0 of the second-to-last row with a checkbox cell and ticks it.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = cell;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion



        //"Add Item..."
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
               
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    var obuttom = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (obuttom == DialogResult.No)
                    {
                        txtPcs.Focus();
                        return;
                    }
                }
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    var obuttom = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (obuttom == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                // Rows whose column 10 holds "I" are item rows, and column 4 holds their item id.
                // The row at IntRow is skipped so that saving an edited row does not count itself
                // as a duplicate.
                int r = 1;
                string IsDuplicate = "";
                int m;
                int x = dataGridView1.Rows.Count;
                for (int i = 0; i < x - 34; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            IsDuplicate = "T";
                        }
                    }
                }
                if (IsDuplicate.ToString() == "T")
                {
                    var butt = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (butt == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // For a new line, r starts at 1 and goes up by one for each item row, so the new
                // row is inserted just after the existing items. Example: three item rows give r =
                // 4. When editing, r is the row being edited and it is overwritten in place.
                if (Flag == "N")
                {
                    for (m = 0; m <= dataGridView1.Rows.Count - 1; m++)
                    {
                        if (dataGridView1[10, m].Value.ToString() == "I")
                        {
                            r = r + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(r, 1);
                }
                else
                {
                    r = IntRow;
                }

                // Column 0 gets the row index as its serial number.
                dataGridView1[0, r].Value = r;
                
                dataGridView1[1, r].Value = 0;
                dataGridView1[2, r].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, r].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, r].Value = alstItem.SelId;
                dataGridView1[5, r].Value = alstItem.SelText;
                dataGridView1[10, r].Value = "I";
                dataGridView1[16, r].Value = txtpartyname.Text.ToString();
                dataGridView1[17, r].Value = txtCustPONoT.Text.ToString();
                dataGridView1[18, r].Value = dtpCustPOdateT.Value;
                dataGridView1[19, r].Value = txtDeliveryschedule.Text.ToString();
                dataGridView1[22, r].Value = dateTimePicker1.Value;
                dataGridView1[23, r].Value = txtPartNo.Text.ToString();
                // The piece count goes into both columns 28 and 33, and the rate and line total
                // are parsed as doubles, while the discount and GST figures below are stored as
                // text.
                dataGridView1[28, r].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, r].Value = "P";
                dataGridView1[33, r].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, r].Value = double.Parse(txtRate.Text);
                dataGridView1[35, r].Value = double.Parse(txtTotal1.Text.ToString());
                dataGridView1[11, r].Value = alstHSNCode.SelText;
                dataGridView1[12, r].Value = alstHSNCode.SelId;

                // Column 40 keeps the discount text as typed and column 41 keeps it with "%" and
                // "=" removed and trimmed. For example, "5 %" becomes "5".
                string x1 = txtDiscper.Text.ToString();
                dataGridView1[40, r].Value = x1.ToString();
                x1 = x1.Replace("%", string.Empty);
                x1 = x1.Replace("=", string.Empty);
                dataGridView1[41, r].Value = x1.Trim();
                dataGridView1[42, r].Value = txtDiscAmt.Text.ToString();
                dataGridView1[45, r].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, r].Value = txtcgstper.Text.ToString();
                dataGridView1[47, r].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, r].Value = txtsgstper.Text.ToString();
                dataGridView1[49, r].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, r].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, r].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, r].Value = txtTotalGST.Text.ToString();
                dataGridView1[55, r].Value = txtNetAmt.Text.ToString();

                // Moves the current cell to the row just written so the grid shows it.
                dataGridView1.CurrentCell = dataGridView1[0, r];
                 
                
                
                // txtP and txtTotal are read from the final grid row.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                // Resetting Flag and the button caption returns the form to add mode after an
                // edit; the '&' makes Alt+A the button's shortcut key. Clear_GridTextBoxes then
                // sets IntRow back to -1.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // SetAddItemNew returns quietly when a check fails, so the focus change below
                // still runs afterwards and replaces the focus it set.
                SetAddItemNew();



                // The AddItemFocus key of the Invoice section, with "Group" as the fallback
                // argument, picks where focus goes next: "Item" goes to the item list, "Barcode"
                // leaves focus where it is, and any other value goes to the group combo.
                string add = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (add == "Item")
                {
                    alstItem.Focus();
                }
                else if (add == "Barcode")
                {
                }
                else
                {
                    cmbGroup.Focus();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        //Clear the Item textboxes and things
        public void Clear_GridTextBoxes()
        {

            try
            {

                // IntRow = -1 marks that no grid row is being edited, which SetAddItemNew relies
                // on when checking for duplicates.
                IntRow = -1;

                txtPcs.Text = "";
                alstItem.Clear();
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";

                txtpartyname.Text = "";
                txtDeliveryschedule.Text = "";
                txtPartNo.Text = "";
                txtCustPONoT.Text = "";

                // The discount box is reset to the customer's default discount rather than
                // emptied, so each new line starts with it.
                txtDiscper.Text = Discount.ToString();

                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";
                Fill_ComboUnit();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Fill_ControlsWithData
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // Loads invoice Id with type "I" and copies its header fields into the controls,
                // then fills the grid from it.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();

                dtpDate.Value = ObjInvoice.Date__IM_Date;

                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;

                // Uses the same last-match search as the customer selection to show the invoice's
                // rate list.
                for (int i = 0; i < cmbratelist.Items.Count; i++)
                {
                    AmisysItem item = new AmisysItem();
                    item = (AmisysItem)cmbratelist.Items[i];
                    if (item.Value == ObjInvoice.RateListId__IM_RateListId)
                    {
                        cmbratelist.Text = item.Text;
                    }
                }
                // Only "Cash" maps to "Cash Sale"; any other stored value shows "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }

                SelectedOrderId = ObjInvoice.OrderId__IM_OrderId;
                // An invoice that came from an order has its order number box and order button
                // disabled so the link cannot be changed.
                if (SelectedOrderId > 0)
                {
                    txtOrderNo.Enabled = false;
                    btnOrder.Enabled = false;
                }
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtCustRefNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();

                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                // The LR and order dates are only copied when their numbers are present, so
                // otherwise the pickers keep their current values.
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
                txtEwayBillNo.Text = ObjInvoice.EwayBillNo__IM_EwayBillNo.ToString();

                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;

                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;

                // The order matters: rows are loaded first, then charges and totals, then the GST
                // recalculation runs on the grid, and only after that is txtTotal read from column
                // 55 of the last row.
                Fillgv(Id, ObjInvoice);

                FillSetChargesAndTotal();

                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);

                blnGridChanged = true;
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString(); 

                if (ObjInvoice.ReceivedAmount > 0)
                {
                    alstcustomerNew.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Clear_Controls
        public void Clear_Controls()
        {
            try
            {
                // Resets every control and starts a new Invoice object, then rebuilds the combos.
                // Discount is set to 0 before Clear_GridTextBoxes so the discount box starts at
                // "0".
                AmiTheme.ClearFormControls(this);
                ObjInvoice = new ABM6_Invoice.Defination.Invoice();

                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstHaste.Clear();

                txtChallanNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                Discount = 0;
                cmbCashCredit.Items.Clear();
                // "Credit Sale" is added first, so selecting Items[0] makes credit the default.
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                fill_comboRateList();
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                Clear_GridTextBoxes();

                // The suffix comes from the Common section under "Suffix" followed by
                // Program.MyYear, with an empty fallback, so each year has its own key.
                txtSuffix.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Suffix" + Program.MyYear, "");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

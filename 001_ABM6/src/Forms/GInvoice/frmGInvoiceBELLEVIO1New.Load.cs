/*
 * Runs the sales GST invoice entry form: it prepares the item grid and the combo boxes, copies a
 * chosen customer's account defaults into the header fields, loads a saved invoice for editing,
 * and moves the entry-box values into grid rows. Clear_Controls and the combo fillers set up the
 * header choices, AddColumns rebuilds the grid layout, and Clear_GridTextBoxes empties the
 * per-item boxes and sets IntRow to -1 so the next SetAddItemNew inserts a row rather than
 * overwriting one. SetAddItemNew and Fill_ControlsWithData both end by running
 * AmiGridView.InvoiceGridCalculate_GST and then reading the totals from the grid's last row into
 * txtP and txtTotal. The shared flag blnGridChanged is false while the grid is being rebuilt or
 * filled, and it becomes true again only when that work succeeds. Every method catches its own
 * exceptions, shows and logs them, and returns normally.
 */
namespace ABM_6.Forms.GInvoice
{
    using Weldano;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Windows.Forms;
    using ABM6_Account;
    using ABM6_Item;
    using ABM6_Invoice;
    using ABM6_Invoice.Defination;
    using ClassLibrary1;
    using ObbeNix;
    using System.Linq;

    public partial class frmGInvoiceBELLEVIO1New : Form
    {
        /// <summary>
        /// Rebuilds the invoice grid from scratch. The rows are cleared before the columns, and the
        /// layout named "SalesGInvoiceNew" is applied through AmiGridView.SetGridViewInvoice_GST,
        /// passed by ref. Users cannot add rows directly, so every item row goes in through
        /// SetAddItemNew.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Cleared first and set back to true only as the last step of the try block. If
                // any step throws, the flag stays false.
                this.blnGridChanged = false;
                this.dataGridView1.Rows.Clear();
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.dataGridView1.AllowUserToAddRows = false;
                // The lines after this rely on the rows this call leaves in the grid. With no
                // rows, Rows[0] throws ArgumentOutOfRangeException, which the catch block reports.
                AmiGridView.SetGridViewInvoice_GST("SalesGInvoiceNew", ref this.dataGridView1);
                this.dataGridView1.Rows[0].Visible = false;
                // Cell 0 of the second-to-last row is replaced with a new checkbox cell, and that
                // cell is then set to true.
                DataGridViewCheckBoxCell cell = new DataGridViewCheckBoxCell();
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 2].Cells[0] = cell;
                this.dataGridView1[0, this.dataGridView1.Rows.Count - 2].Value = true;
                this.blnGridChanged = true;
            }
            catch (Exception exception)
            {
                // Message shape is "Err ~ <form name> ~ <method>() : <message> Source : <source>".
                // It is shown to the user, then written to the exception log, and the method
                // returns without rethrowing. The same pattern ends every method below.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Runs when a customer is picked. It records the id globally, clears the item entry boxes,
        /// and, for an id above zero, fills credit days, agent, delivery place, commission,
        /// discount, GST type, cash/credit mode and rate list from the account row. It finishes
        /// with alstHSNCode_SelIndexChanged unless the account has no GST state code.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedCustomerId = this.alstcustomerNew.SelId;
                // Runs before the account fields are read. Clearing resets txtDiscper, and the
                // account discount is written into it further down, so calling this later would
                // wipe that discount.
                this.Clear_GridTextBoxes();
                if (this.alstcustomerNew.SelId > 0)
                {
                    DataTable dtAcc = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable((long)this.alstcustomerNew.SelId, ref dtAcc);
                    if (dtAcc.Rows.Count > 0)
                    {
                        this.txtpymtdays.Text = dtAcc.Rows[0]["AD_CreditDays"].ToString();
                        if ((dtAcc.Rows[0]["AD_AgentId1"] != null) && (dtAcc.Rows[0]["AD_AgentId1"].ToString() != ""))
                        {
                            this.alstAgent.SelId = int.Parse(dtAcc.Rows[0]["AD_AgentId1"].ToString());
                            this.alstAgent.SelText = dtAcc.Rows[0]["SubAgent"].ToString();
                        }
                        this.txtDeliveryAt.Text = dtAcc.Rows[0]["AD_DeliveryAt"].ToString();
                        if ((dtAcc.Rows[0]["AD_Comm"] != null) && (dtAcc.Rows[0]["AD_Comm"].ToString() != ""))
                        {
                            this.txtAgentComPer.Text = dtAcc.Rows[0]["AD_Comm"].ToString();
                        }
                        if ((dtAcc.Rows[0]["AD_CreditDays"] != null) && (dtAcc.Rows[0]["AD_CreditDays"].ToString() != ""))
                        {
                            this.txtpymtdays.Text = dtAcc.Rows[0]["AD_CreditDays"].ToString();
                        }
                        // All three default to 0 when their column is empty. A credit limit of 0
                        // therefore turns the limit check off, and a missing discount shows as
                        // "0".
                        double NDisPer = 0;
                        double NClosingBalance = 0;
                        double CreditLimit = 0;
                        if ((dtAcc.Rows[0]["AD_Discount"] != null) && (dtAcc.Rows[0]["AD_Discount"].ToString() != ""))
                        {
                            NDisPer = Convert.ToDouble(dtAcc.Rows[0]["AD_Discount"].ToString());
                        }
                        if ((dtAcc.Rows[0]["AB_Closing"] != null) && (dtAcc.Rows[0]["AB_Closing"].ToString() != ""))
                        {
                            NClosingBalance = Convert.ToDouble(dtAcc.Rows[0]["AB_Closing"].ToString());
                        }
                        if ((dtAcc.Rows[0]["AD_CreditLimit"] != null) && (dtAcc.Rows[0]["AD_CreditLimit"].ToString() != ""))
                        {
                            CreditLimit = Convert.ToDouble(dtAcc.Rows[0]["AD_CreditLimit"].ToString());
                        }
                        this.cmbRegisterd.Text = dtAcc.Rows[0]["AD_GSTType"].ToString();
                        // Only the exact text "Credit" selects "Credit Sale". Any other value,
                        // including an empty one, falls back to "Cash Sale".
                        if (dtAcc.Rows[0]["AD_CashCredit"].ToString() == "Credit")
                        {
                            this.cmbCashCredit.Text = "Credit Sale";
                        }
                        else
                        {
                            this.cmbCashCredit.Text = "Cash Sale";
                        }
                        this.txtDiscper.Text = NDisPer.ToString();
                        string gStateCode = this.txtGStateCode.Text.ToString();
                        this.txtGStateCode.Text = dtAcc.Rows[0]["AD_GStateCode"].ToString();
                        // An account without a GST state code disables Add and Save, returns focus
                        // to the customer list, and leaves the method early. In that case the rate
                        // list is not matched and alstHSNCode_SelIndexChanged is not called.
                        // Choosing a customer that has a code turns both buttons back on.
                        if (this.txtGStateCode.Text == "")
                        {
                            MessageBox.Show("Add GST State In Account ");
                            this.btnAdd.Enabled = false;
                            this.btnSave.Enabled = false;
                            this.alstcustomerNew.Focus();
                            return;
                        }
                        this.btnAdd.Enabled = true;
                        this.btnSave.Enabled = true;
                        // Shows a warning only and never blocks entry. For example, a limit of
                        // 50000 with a closing balance of 62000 shows both figures, while a
                        // balance of exactly 50000 shows nothing because the test is strictly
                        // greater.
                        if (CreditLimit > 0.0)
                        {
                            if (NClosingBalance > CreditLimit)
                            {
                                string content = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + CreditLimit + " " + Environment.NewLine + "Outstanding Amount : " + NClosingBalance + " ";
                                MessageBox.Show(content, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                        // The rate list id is matched against the Value of each AmisysItem in
                        // cmbratelist. An id of 0 matches the "------" placeholder that
                        // fill_comboRateList adds first. If no item matches, the combo keeps its
                        // current text.
                        int nRateListId = 0;
                        if ((dtAcc.Rows[0]["AD_RatelistId"] != null) && (dtAcc.Rows[0]["AD_RatelistId"].ToString() != ""))
                        {
                            nRateListId = int.Parse(dtAcc.Rows[0]["AD_RatelistId"].ToString());
                        }
                        for (int i = 0; i < this.cmbratelist.Items.Count; i++)
                        {
                            AmisysItem RLItem = new AmisysItem();
                            RLItem = (AmisysItem)this.cmbratelist.Items[i];
                            if (RLItem.Value == nRateListId)
                            {
                                this.cmbratelist.Text = RLItem.Text;
                            }
                        }
                    }
                }
                // Runs for every selection that gets this far, including a customer id of zero or
                // an empty account table.
                this.alstHSNCode_SelIndexChanged();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Resets the header for a new invoice. The generic theme clear runs first, then a fresh
        /// Invoice object replaces ObjInvoice, and the fixed-choice combos are rebuilt with their
        /// first item selected: Cash Sale, Rate and Registered. The group, tax-type and rate-list
        /// combos are refilled from data.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                this.ObjInvoice = new Invoice();
                this.alstcustomerNew.Clear();
                this.alstAgent.SelId = 0;
                this.alstAgent.SelText = "";
                this.alstHaste.Clear();
                this.txtChallanNo.Text = "";
                this.txtRemarks.Text = "";
                this.cmbCashCredit.Items.Clear();
                this.cmbCashCredit.Items.Add("Cash Sale");
                this.cmbCashCredit.Items.Add("Credit Sale");
                this.cmbCashCredit.Text = this.cmbCashCredit.Items[0].ToString();
                this.Fill_CmbTaxType1();
                this.Fill_ComboItemGrp();
                this.fill_comboRateList();
                this.cmbComm.Items.Clear();
                this.cmbComm.Items.Add("Rate");
                this.cmbComm.Items.Add("Qty");
                this.cmbComm.Text = this.cmbComm.Items[0].ToString();
                this.cmbRegisterd.Items.Clear();
                this.cmbRegisterd.Items.Add("Registered");
                this.cmbRegisterd.Items.Add("UnRegistered");
                this.cmbRegisterd.Items.Add("Composition");
                this.cmbRegisterd.Text = this.cmbRegisterd.Items[0].ToString();
                // The suffix comes from the company INI section "Common", under the key "Suffix"
                // followed by Program.MyYear. A missing key gives "".
                this.txtSuffix.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Suffix" + Program.MyYear, "");
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Empties every per-item entry box and the HSN selection. Setting IntRow to -1 makes the
        /// next SetAddItemNew add a new grid row instead of overwriting the row being edited.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                this.IntRow = -1;
                this.txtPcs.Text = "";
                this.alstItem.Clear();
                this.txtRate.Text = "";
                this.txtBarCode.Text = "";
                this.txtGodown.Text = "";
                this.txtSrNo.Text = "";
                this.txtMrp.Text = "";
                this.txtIPacking.Text = "";
                this.txtDiscper.Text = "";
                this.txtcgstper.Text = "";
                this.txtsgstper.Text = "";
                this.txtIgstPer.Text = "";
                this.txtCessPer.Text = "";
                this.alstHSNCode.SelId = 0;
                this.alstHSNCode.SelText = "";
                this.txtRateNetAmt.Text = "";
                this.txtIPacking.Text = "";
                this.txtGodown.Text = "";
                this.txtMrp.Text = "";
                this.txtBarCode.Text = "";
                this.txtSrNo.Text = "";
                this.txtColor.Text = "";
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Sets blnGridChanged false before adding. SetAddItemNew sets it true again only when a
        /// row is actually written, so a declined prompt leaves it false. Focus always ends on
        /// cmbGroup because it is set after SetAddItemNew has set its own focus.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                this.blnGridChanged = false;
                this.SetAddItemNew();
                this.cmbGroup.Focus();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Fills cmbGroup with an "--ALL--" entry of value 0, followed by each item group. The
        /// group whose id equals Program.oGlobal.ItemGroup is selected.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> oItemList = new List<ItemGroup>();
                oItemList = Program.ObjItemDL.ComboItemGroup();
                this.cmbGroup.Items.Clear();
                this.cmbGroup.Items.Add(new AmisysItem("--ALL--", 0L));
                if (oItemList.Count > 0)
                {
                    for (int i = 0; i < oItemList.Count; i++)
                    {
                        this.cmbGroup.Items.Add(new AmisysItem(oItemList[i].Name__IM_ItemName.ToString(), oItemList[i].Id__IM_ItemId));
                        if (oItemList[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // The offset is +1 because "--ALL--" sits at index 0. For example, a
                            // match on oItemList[2] selects Items[3]. A nonzero ItemGroup with no
                            // match leaves the text unchanged, and an empty list selects nothing
                            // at all.
                            this.cmbGroup.Text = this.cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    if (Program.oGlobal.ItemGroup == 0L)
                    {
                        this.cmbGroup.Text = this.cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Loads the stored invoice with the given Id, using the "I" argument, into ObjInvoice and
        /// copies its header fields into the controls. It then fills the grid through Fillgv and
        /// FillSetChargesAndTotal, recalculates it, and reads the totals back from the last row.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                this.ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");
                this.alstcustomerNew.SelId = int.Parse(this.ObjInvoice.CustomerId__IM_CustId.ToString());
                this.alstcustomerNew.SelText = this.ObjInvoice.CustName.ToString();
                this.dtpDate.Value = this.ObjInvoice.Date__IM_Date;
                // EditDirectFlag becomes "T" only when the challan id text is neither empty nor
                // "0". Otherwise the flag keeps whatever value it already had.
                if ((this.ObjInvoice.ChallanId__IM_ChallanIds != null) && ((this.ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "") && (this.ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0")))
                {
                    this.EditDirectFlag = "T";
                }
                this.cmbtaxtype.SelectedValue = this.ObjInvoice.TaxTypeId__IM_TaxTypeId;
                this.cmbInvType.SelectedValue = this.ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                this.cmbSales.SelectedValue = this.ObjInvoice.SalesAccId__IM_SalesAccId;
                for (int j = 0; j < this.cmbratelist.Items.Count; j++)
                {
                    AmisysItem RLItem = new AmisysItem();
                    RLItem = (AmisysItem)this.cmbratelist.Items[j];
                    if (RLItem.Value == this.ObjInvoice.RateListId__IM_RateListId)
                    {
                        this.cmbratelist.Text = RLItem.Text;
                    }
                }
                // Only the stored value "Cash" maps to "Cash Sale". Every other value shows
                // "Credit Sale".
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
                this.dtpChallanDate.Value = this.ObjInvoice.ChallanDate__IM_ChallanDate;
                // The LR date is copied only when an LR number exists, so an invoice without one
                // keeps the picker's current date.
                if (this.txtLrNo.Text != "")
                {
                    this.dtpLrDate.Value = this.ObjInvoice.LRDate__IM_LRDate;
                }
                this.alstAgent.SelId = int.Parse(this.ObjInvoice.AgentId__IM_AgentId.ToString());
                this.alstAgent.SelText = this.ObjInvoice.AgentName.ToString();
                this.txtSuffix.Text = this.ObjInvoice.Suffix__IM_Suffix.ToString();
                this.alstHaste.SelId = this.ObjInvoice.HasteId__IM_HasteId;
                this.alstHaste.SelText = this.ObjInvoice.HasteName;
                this.txtStrInvNo.Text = this.ObjInvoice.StrInvNo__IM_StrInvNo.ToString();
                this.txtDeliveryAt.Text = this.ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                this.txtRemarks.Text = this.ObjInvoice.Remarks1__IM_Remarks1;
                this.txtpymtdays.Text = this.ObjInvoice.PymtDays__IM_PymtDays.ToString();
                this.txtAgentComPer.Text = this.ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                this.cmbRegisterd.Text = this.ObjInvoice.Remarks3__IM_Remarks3;
                // The commission flag 'Q' selects "Qty". Every other character selects "Rate".
                if (this.ObjInvoice.CommFlag__IM_CommFlag == 'Q')
                {
                    this.cmbComm.Text = "Qty";
                }
                else
                {
                    this.cmbComm.Text = "Rate";
                }
                this.Fillgv(Id, this.ObjInvoice);
                this.FillSetChargesAndTotal();
                // The grid is recalculated before the totals are read, because the last-row values
                // in columns 0x1c and 0x37 come from this calculation.
                AmiGridView.InvoiceGridCalculate_GST(ref this.dataGridView1);
                this.blnGridChanged = true;
                // An invoice with money already received shows the received amount. Further down,
                // the customer list is also locked so the party cannot be changed.
                if (this.ObjInvoice.ReceivedAmount > 0.0)
                {
                    this.lblRcvd.Visible = true;
                    this.txtRcvdAmt.Visible = true;
                    this.txtRcvdAmt.Text = this.ObjInvoice.ReceivedAmount.ToString();
                }
                int nRow = this.dataGridView1.Rows.Count;
                // Columns 0x1c and 0x37 are where SetAddItemNew writes the pieces and net amount
                // of each row. Here they are read from the last row, which holds the calculated
                // totals.
                this.txtP.Text = this.dataGridView1[0x1c, nRow - 1].Value.ToString();
                this.txtTotal.Text = this.dataGridView1[0x37, nRow - 1].Value.ToString();
                if (this.ObjInvoice.ReceivedAmount > 0.0)
                {
                    this.alstcustomerNew.Enabled = false;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Logs the start of the load, applies the theme, disables the MDI parent's menu strip and
        /// tool strip, sets HideAllForm to "T", and puts focus on the customer list. If the parent
        /// is not an mdi1ABM6, the "as" casts return null and the resulting NullReferenceException
        /// goes to the catch block.
        /// </summary>
        private void frmGInvoiceBELLEVIO1New_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                (MdiParent as ABM_6.MDI.mdi1ABM6).Controls["menuStrip"].Enabled = false;
                (MdiParent as ABM_6.MDI.mdi1ABM6).Controls["toolStrip1"].Enabled = false;
                Program.oGlobal.HideAllForm = "T";
                this.alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        //to accept only decimal number as textbox input
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            // Once the text already holds a '.', only the digits '0' to '9' and backspace are
            // accepted. Before that, a single '.' is also allowed. For example, typing '.' into
            // "12.5" or '-' into "12" sets Handled to true and the key is dropped.
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 0x30 || e.KeyChar > 0x39) && (e.KeyChar != '\b'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else if ((((e.KeyChar >= 0x30) && (e.KeyChar <= 0x39)) || (e.KeyChar == '\b')) || (e.KeyChar == '.'))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Sets up the customer popup before it is shown. The popup is positioned at a fixed offset
        /// (0x7d, 90) from gbWork's location, and it lists only the accounts in the customer group
        /// of company Program.MyCmp2.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                this.alstcustomerNew.X_Axis = this.gbWork.Location.X + 0x7d;
                this.alstcustomerNew.Y_Axis = this.gbWork.Location.Y + 90;
                this.alstcustomerNew.objCmp = Program.MyCmp2;
                this.alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Lists the accounts in the rate-list group, with a "------" placeholder of value 0 at
        /// index 0, and selects that placeholder. The placeholder is what an account with rate list
        /// id 0 matches in alstcustomerNew_SelIndexChanged.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                this.cmbratelist.Items.Clear();
                List<Account> oAccList = new List<Account>();
                oAccList = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                this.cmbratelist.Items.Add(new AmisysItem("------", 0L));
                if (oAccList.Count > 0)
                {
                    for (int i = 0; i < oAccList.Count; i++)
                    {
                        this.cmbratelist.Items.Add(new AmisysItem(oAccList[i].Name__AM_AccName.ToString(), oAccList[i].Id__AM_AccId));
                    }
                }
                this.cmbratelist.Text = this.cmbratelist.Items[0].ToString();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Reads PrintPreview from the company INI section "SalesInvoiceNew", defaulting to "T"
        /// when the key is missing. "T" checks the box, "F" clears it, and any other value leaves
        /// the checkbox as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strshowPrintingFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                string strDesignVisible = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                if (strshowPrintingFlag == "T")
                {
                    this.chkPrintPreview.Checked = true;
                }
                else if (strshowPrintingFlag == "F")
                {
                    this.chkPrintPreview.Checked = false;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Moves the item entry boxes into the grid. It needs a selected item, confirms zero
        /// pieces, zero rate and duplicate items with the user, and then inserts a new row or
        /// overwrites row IntRow. It recalculates the totals and clears the boxes for the next
        /// item.
        /// </summary>
        public void SetAddItemNew()
        {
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
                    if (Convert.ToDouble(this.txtPcs.Text.ToString()) <= 0.0)
                    {
                        DialogResult resultPcs = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (resultPcs == DialogResult.No)
                        {
                            this.txtPcs.Focus();
                            return;
                        }
                    }
                    if (Convert.ToDouble(this.txtRate.Text.ToString()) <= 0.0)
                    {
                        DialogResult resultRate = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (resultRate == DialogResult.No)
                        {
                            this.txtRate.Focus();
                            return;
                        }
                    }
                    this.blnGridChanged = false;
                    int nRow = 1;
                    string flag = "";
                    int intMaxRows = this.dataGridView1.Rows.Count;
                    // Searches for the same item id in column 4 among item rows, which are rows
                    // with "I" in column 10. The row being edited (IntRow) is skipped, so
                    // re-saving an edited row does not count as a duplicate. Only rows with index
                    // below Rows.Count - 0x22 are scanned.
                    for (int i = 0; i < (intMaxRows - 0x22); i++)
                    {
                        if ((this.dataGridView1[10, i].Value.ToString() == "I") && (i != this.IntRow))
                        {
                            if (this.dataGridView1[4, i].Value.ToString() == this.alstItem.SelId.ToString())
                            {
                                flag = "T";
                            }
                        }
                    }
                    if (flag.ToString() == "T")
                    {
                        DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                        {
                            this.alstItem.Focus();
                            return;
                        }
                    }
                    // A new row is added when Flag is "N" or nothing is being edited. nRow starts
                    // at 1 and grows by one for every item row in the whole grid, so with no items
                    // the row goes in at index 1, and with three items at index 4.
                    if ((this.Flag == "N") || (this.IntRow < 0))
                    {
                        for (int j = 0; j <= (this.dataGridView1.Rows.Count - 1); j++)
                        {
                            if (this.dataGridView1[10, j].Value.ToString() == "I")
                            {
                                nRow++;
                            }
                        }
                        this.dataGridView1.Rows.Insert(nRow, 1);
                    }
                    else
                    {
                        nRow = this.IntRow;
                    }
                    // Column 0 gets the row index as its serial number. Column 10 is set to "I" so
                    // that later duplicate scans and insert counts treat this row as an item.
                    this.dataGridView1[0, nRow].Value = nRow;
                    this.dataGridView1[1, nRow].Value = 0;
                    this.dataGridView1[3, nRow].Value = this.txtBarCode.Text.ToString();
                    this.dataGridView1[4, nRow].Value = this.alstItem.SelId;
                    this.dataGridView1[5, nRow].Value = this.alstItem.SelText;
                    this.dataGridView1[6, nRow].Value = this.txtSrNo.Text;
                    this.dataGridView1[7, nRow].Value = this.txtGodown.Text;
                    this.dataGridView1[8, nRow].Value = this.txtIPacking.Text;
                    this.dataGridView1[9, nRow].Value = this.txtMrp.Text;
                    this.dataGridView1[10, nRow].Value = "I";
                    this.dataGridView1[11, nRow].Value = this.alstHSNCode.SelText;
                    this.dataGridView1[12, nRow].Value = this.alstHSNCode.SelId;
                    this.dataGridView1[13, nRow].Value = this.txtRateNetAmt.Text;
                    this.dataGridView1[0x17, nRow].Value = this.txtColor.Text;
                    this.dataGridView1[0x18, nRow].Value = this.txtOffer.Text;
                    this.dataGridView1[0x1c, nRow].Value = double.Parse(this.txtPcs.Text.ToString());
                    this.dataGridView1[0x1f, nRow].Value = "P";
                    this.dataGridView1[0x21, nRow].Value = double.Parse(this.txtPcs.Text.ToString());
                    this.dataGridView1[0x22, nRow].Value = double.Parse(this.txtRate.Text);
                    this.dataGridView1[0x23, nRow].Value = double.Parse(this.txtTotal1.Text.ToString());
                    string strdisper = this.txtDiscper.Text.ToString();
                    // Column 40 keeps the discount as typed. Column 41 gets the same text with "%"
                    // and "=" removed and then trimmed, so "10 %" becomes "10".
                    this.dataGridView1[40, nRow].Value = strdisper.ToString();
                    strdisper = strdisper.Replace("%", string.Empty);
                    strdisper = strdisper.Replace("=", string.Empty);
                    this.dataGridView1[41, nRow].Value = strdisper.Trim();
                    this.dataGridView1[42, nRow].Value = this.txtDiscAmt.Text.ToString();
                    this.dataGridView1[0x2d, nRow].Value = this.txtTaxableAmt.Text.ToString();
                    this.dataGridView1[0x2e, nRow].Value = this.txtcgstper.Text.ToString();
                    this.dataGridView1[0x2f, nRow].Value = this.txtcgstAmt.Text.ToString();
                    this.dataGridView1[0x30, nRow].Value = this.txtsgstper.Text.ToString();
                    this.dataGridView1[0x31, nRow].Value = this.txtsgstAmt.Text.ToString();
                    this.dataGridView1[50, nRow].Value = this.txtIgstPer.Text.ToString();
                    this.dataGridView1[0x33, nRow].Value = this.txtigstAmt.Text.ToString();
                    this.dataGridView1[0x34, nRow].Value = this.txtTotalGST.Text.ToString();
                    this.dataGridView1[0x35, nRow].Value = this.txtCessPer.Text.ToString();
                    this.dataGridView1[0x36, nRow].Value = this.txtCessAmt.Text.ToString();
                    this.dataGridView1[0x37, nRow].Value = this.txtNetAmt.Text.ToString();
                    // The grid is recalculated before the last-row totals in columns 0x1c and 0x37
                    // are copied to txtP and txtTotal. Reading them first would show the old
                    // totals.
                    AmiGridView.InvoiceGridCalculate_GST(ref this.dataGridView1);
                    this.dataGridView1.CurrentCell = this.dataGridView1[0, nRow];
                    this.txtP.Text = this.dataGridView1[0x1c, this.dataGridView1.Rows.Count - 1].Value.ToString();
                    this.txtTotal.Text = this.dataGridView1[0x37, this.dataGridView1.Rows.Count - 1].Value.ToString();
                    // Returns the form to add mode. The '&' in "&Add" marks the Alt-key shortcut
                    // letter. Clear_GridTextBoxes then resets IntRow to -1, so the next entry
                    // inserts a new row.
                    this.Flag = "N";
                    this.btnAdd.Text = "&Add";
                    this.Clear_GridTextBoxes();
                    this.blnGridChanged = true;
                    this.txtBarCode.Focus();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}

/*
 * Fills the purchase-return entry form and turns its grid rows back into purchase transaction
 * objects. Settings come from the company INI section "PurchaseReturnNew": the print-preview
 * checkbox and whether the customer list is locked. A challan's header goes into the text boxes
 * and lists, its lines into the grid, and the delivery, transport, agent and item-group lists are
 * filled on demand. AddColumns rebuilds the grid with a hidden row 0, and the fill methods insert
 * item rows below it marked "I" in column 10. Set_Existing_Value reads only those "I" rows into
 * TemplstPendingInvoiceTran, which btnAdd_Click hands to the pending-roll dialog before refilling
 * the grid from its result. Each method but Set_Existing_Value catches its own exceptions, shows
 * the message and writes it to the exception log.
 */
using Weldano;
using ABM6_Account;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Item;
using ClassLibrary1;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRKTTNew : Form
    {
        #region KeyPress Validation
        /// <summary>
        /// Accepts digits and backspace (char 8) at any time, and '.' only while the text has no
        /// dot yet, so at most one decimal point can be typed; every other key, including '-', is
        /// swallowed by setting Handled. Example: with "12" typing '.' is accepted, with "12.5" a
        /// second '.' is rejected.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The check looks at the whole current text, not at the caret position, so once a
                // dot exists anywhere the dot key is refused.
                if (t.Text.Contains('.'))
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
            catch (Exception ex)
            {
                // Every catch in this form builds the same line "Err ~ <form> ~ <method>() :
                // <message> Source : <source>" in the shared LogMessage field, shows it in a
                // message box and then writes it to the exception log, so the user sees the error
                // before it is logged.
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Print Preview CheckBox
        /// <summary>
        /// Reads PrintPreview from the company INI with default "T", so a missing key checks the
        /// box.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string status = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturnNew", "PrintPreview", "T");
                string fill = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturnNew", "DesignVisible", "");

                // The comparison is case-sensitive and only "T" or "F" change the checkbox; any
                // other stored value, for example "t" or an empty string, leaves its current state
                // as it is.
                if (status == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (status == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        #endregion

        #region Fill Direct Data From ChallanNew

        /// <summary>
        /// The header fields come from the first challan row returned for Id, while the invoice and
        /// bale numbers are joined from all returned rows. The grid lines are read with the form
        /// field strChallanId, not with Id, so that field has to hold the wanted challan before
        /// this runs. Rows are inserted from index 1 upward, so the grid has to be set up by
        /// AddColumns first.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.Challan> lstchallan = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();

                // When custmoreFlag is "T" the customer list is disabled, so the customer copied
                // from the challan cannot be changed on this form; the default "F" leaves it
                // editable.
                string custmoreFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturnNew", "custmoreFlag", "F");

                if (custmoreFlag == "T")
                {
                    alstcustomerNew.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                }

                // Indexing [0] on an empty result throws ArgumentOutOfRangeException; the catch
                // below reports it and no field of the form is filled.
                lstchallan = ObjChallanDL.Read_ChallanForInvoice(Id);
                ObjChallan = lstchallan[0];


                string invoiceno = "";
                string baleno = "";

                // Each number is followed by a comma and the last comma is cut off afterwards.
                // Example: rows with invoice numbers 101 and 102 and bale numbers 5 and 7 give
                // "101,102" and "5,7".
                for (int m = 0; m < lstchallan.Count; m++)
                {
                    invoiceno = invoiceno + lstchallan[m].InvoiceNumber__IM_InvoiceNo + ",";
                    baleno = baleno + lstchallan[m].BaleNo__IM_BaleNo + ",";
                }

                // The length check keeps Substring from being called with a length of -1 on an
                // empty string.
                if (invoiceno.Length > 0)
                {
                    invoiceno = invoiceno.Substring(0, invoiceno.Length - 1);
                }
                if (baleno.Length > 0)
                {
                    baleno = baleno.Substring(0, baleno.Length - 1);
                }
                txtChallanNo.Text = invoiceno.ToString();

                txtBaleNo.Text = baleno.ToString();
                // The ids are round-tripped through ToString and int.Parse, so a value outside the
                // Int32 range throws and ends the fill in the catch.
                alstcustomerNew.SelId = int.Parse(ObjChallan.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjChallan.CustName.ToString();
                txtLrNo.Text = ObjChallan.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjChallan.OrderNo__IM_OrderNo.ToString();
                txtNoOfBales.Text = ObjChallan.NoOFBale__IM_NoOfBale.ToString();
                // Both the entry date and the challan date take the challan's own date.
                dtpDate.Value = ObjChallan.Date__IM_Date;
                dtpChallanDate.Value = ObjChallan.Date__IM_Date;
                dtpLrDate.Value = ObjChallan.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan.AgentName.ToString();

                alstHaste.SelId = ObjChallan.HasteId__IM_HasteId;
                alstHaste.SelText = ObjChallan.HasteName;
                alstTrasport.SelText = ObjChallan.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjChallan.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjChallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjChallan.Remarks1__IM_Remarks1;

                ItemGroup ItemGrp = new ItemGroup();
                ABM6_Item.Item Item = new ABM6_Item.Item();

                List<ChallanTransaction> lstCT = new List<ChallanTransaction>();
                lstCT = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);

                // Line m goes to grid row m+1 because row 0 is the hidden row from AddColumns.
                // Column 0 gets the serial m+1 and column 10 gets "I", the marker
                // Set_Existing_Value looks for when it reads rows back.
                for (int m = 0; m < lstCT.Count; m++)
                {

                    dataGridView1.Rows.Insert(m + 1, 1);
                    dataGridView1[0, m + 1].Value = (m + 1);
                    int pItemId = Convert.ToInt32(lstCT[m].ItemId__IT_ItemId.ToString());
                    // Each line costs one item lookup, and the group number and group name are
                    // taken from that item record.
                    Item = Program.ObjItemDL.ReadItem(pItemId);
                    int itmgrp = Convert.ToInt32(Item.GroupNo__IM_GrpNo.ToString());

                    // Column 1 receives the id of the customer now selected in the customer list,
                    // not a value from the transaction line.
                    dataGridView1[1, m + 1].Value = alstcustomerNew.SelId;
                    dataGridView1[2, m + 1].Value = itmgrp;
                    dataGridView1[3, m + 1].Value = Item.GroupName;
                    dataGridView1[4, m + 1].Value = lstCT[m].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, m + 1].Value = lstCT[m].ItemName.ToString();

                    dataGridView1[10, m + 1].Value = "I";
                    dataGridView1[6, m + 1].Value = lstCT[m].Desc1__IT_Desc1;
                    dataGridView1[7, m + 1].Value = lstCT[m].Desc2__IT_Desc2;
                    dataGridView1[8, m + 1].Value = lstCT[m].Desc3__IT_Desc3;
                    dataGridView1[31, m + 1].Value = lstCT[m].RateType__IT_RateType.ToString();
                    dataGridView1[21, m + 1].Value = lstCT[m].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, m + 1].Value = lstCT[m].Desc4__IT_Desc4;
                    dataGridView1[22, m + 1].Value = lstCT[m].Remark2__IT_Remark2.ToString();

                    // Column 33 is written twice, first as a double here and then as the Pcs text
                    // a few lines below; the later write is the one that stays in the cell.
                    dataGridView1[33, m + 1].Value = Convert.ToDouble(lstCT[m].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, m + 1].Value = Convert.ToDouble(lstCT[m].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, m + 1].Value = Convert.ToDouble(lstCT[m].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, m + 1].Value = lstCT[m].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, m + 1].Value = lstCT[m].Pcs__IT_Pcs.ToString();

                    // Rate and SubTotal are stored as their string form; the grid calculation that
                    // follows works on these cells.
                    dataGridView1[34, m + 1].Value = lstCT[m].Rate__IT_Rate.ToString();
                    dataGridView1[35, m + 1].Value = lstCT[m].SubTotal__IT_SubTotal.ToString();

                }
                // The GST calculation runs once after all lines are inserted. Its result is read
                // from column 55 of the grid's last row (Rows.Count - 1) into txtTotal, so a null
                // there throws and the catch reports it.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                int jj = dataGridView1.Rows.Count;
                txtTotal.Text = dataGridView1[55, jj - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Applies the theme and the user-rights settings to the form's controls and then puts
        /// focus on the customer list. The start line goes through WriteFormLog and the end line
        /// through WriteLog, and the end line is skipped when a step throws.
        /// </summary>
        private void frmGPRKTTNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedSupplierId = this.alstcustomerNew.SelId;
                string ItemName5 = alstcustomerNew.SelText;
                long ItemId = this.alstcustomerNew.SelId;
                if (ItemId > 0)
                {
                    ABM6_Account.Account ObjAcc = new ABM6_Account.Account();

                    ObjAcc = Program.ObjAccountDL.ReadAccountNew(ItemId);

                    if (ObjAcc.AccDetails.AgentName1 != null) { alstAgent.SelText = ObjAcc.AccDetails.AgentName1; }
                    // The agent id is set whether or not the agent name was present, so a customer
                    // without an agent name still changes alstAgent.SelId.
                    alstAgent.SelId = int.Parse(ObjAcc.AccDetails.AgentId1__AD_AgentId1.ToString());

                    if (ObjAcc.AccDetails.Transport__AD_Transport != null) { alstTrasport.SelText = ObjAcc.AccDetails.Transport__AD_Transport; }
                    if (ObjAcc.AccDetails.Transport__AD_Transport != null) { txtTransport.Text = ObjAcc.AccDetails.Transport__AD_Transport.ToString(); }

                    if (ObjAcc.AccDetails.City__AD_City != null) { txtCity.Text = ObjAcc.AccDetails.City__AD_City; }

                    // The empty-string test matters because Substring(Length - 1, 1) would throw
                    // on "". Exactly one trailing comma is dropped: "Ring Road," becomes "Ring
                    // Road", and "A,," becomes "A,".
                    if ((ObjAcc.AccDetails.Address2__AD_Address2 != null) && (ObjAcc.AccDetails.Address2__AD_Address2.ToString() != ""))
                    {
                        string complextext = ObjAcc.AccDetails.Address2__AD_Address2.ToString();
                        string endingChar = complextext.Substring(complextext.Length - 1, 1);
                        if (endingChar == ",")
                        {
                            complextext = complextext.Remove(complextext.Length - 1);
                        }
                        txtcomplex.Text = complextext.ToString();
                    }

                    // GST type and credit days are copied without a null check, so a null here
                    // throws and the catch stops the remaining steps, including the closing
                    // balance.
                    cmbRegisterd.Text = ObjAcc.AccDetails.GSTType__AD_GSTType.ToString();
                    txtpymtdays.Text = ObjAcc.AccDetails.creditDays__AD_CreditDays.ToString();

                    double custdiscount = ObjAcc.AccDetails.Discount__AD_Discount;

                    DateTime fromdate = dtpDate.Value;

                    // The closing amount is shown as the number, a space and the sign text.
                    // Example: Closing 1500.5 gives "1500.5 " followed by ClosingSign.
                    double cOpening = ObjAcc.Closing__AM_Closing;
                    txtCustClosing.Text = cOpening.ToString() + " " + ObjAcc.ClosingSign__AM_ClosingSign.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the delivery list each time it is shown from keyword list 2. Each keyword
        /// becomes one entry with KeyValue as its text and Id as its id, and the new list replaces
        /// the old one.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {

                List<ABM6_Item.Keyword> selectedkeyword = new List<ABM6_Item.Keyword>();
                selectedkeyword = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> ItemList = new List<AmisysItem>();
                for (int i = 0; i < selectedkeyword.Count; i++)
                {
                    ItemList.Add(new AmisysItem(selectedkeyword[i].KeyValue__Z_KeyValue, selectedkeyword[i].Id__Z_Id));

                }
                alstDelivery.Items = ItemList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The agent popup is placed 650 pixels right of gbWork and 10 pixels above it, sized 300
        /// by 350. It lists the accounts in the global supplier-agent group, read again on every
        /// show.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {

                alstAgent.X_Axis = (gbWork.Location.X + 650);
                alstAgent.Y_Axis = (gbWork.Location.Y - 10);
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same mapping as the delivery list, but from keyword list 1; an empty keyword list leaves
        /// the transport list with no entries.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> selectedkeyword = new List<ABM6_Item.Keyword>();
                selectedkeyword = Program.ObjKeywordDL.FillList(1);

                List<AmisysItem> ItemList = new List<AmisysItem>();
                for (int i = 0; i < selectedkeyword.Count; i++)
                {
                    ItemList.Add(new AmisysItem(selectedkeyword[i].KeyValue__Z_KeyValue, selectedkeyword[i].Id__Z_Id));
                }
                alstTrasport.Items = ItemList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Functions

        #region Fill Combo ItemGroup
        /// <summary>
        /// Clears the combo, then adds every item group in the order returned. Its text is set to
        /// the entry whose id equals the global ItemGroup, or to the first entry when that global
        /// is 0. Example: groups with ids 4, 7, 9 and ItemGroup 7 select the second entry. A
        /// nonzero ItemGroup with no match, or an empty group list, sets no text at all.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {

                List<ItemGroup> lstItemGrp = new List<ItemGroup>();
                lstItemGrp = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();

                if (lstItemGrp.Count > 0)
                {
                    for (int i = 0; i < lstItemGrp.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstItemGrp[i].Name__IM_ItemName.ToString(), lstItemGrp[i].Id__IM_ItemId));

                        if (lstItemGrp[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // Items[i] is the entry added just above, because the combo was
                            // cleared first and items are added one per loop step.
                            cmbGroup.Text = cmbGroup.Items[i].ToString();
                        }
                    }

                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                    else
                    {

                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region AddColumns
        /// <summary>
        /// blnGridChanged is false while the grid is cleared and rebuilt and becomes true only
        /// after the rebuild finishes; if a step throws it stays false. Both rows and columns are
        /// dropped, then SetGridViewInvoice lays the grid out from the "PurchaseGInvoiceNew"
        /// setting.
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

                AmiGridView.SetGridViewInvoice("PurchaseGInvoiceNew", ref dataGridView1);

                // Row 0 is hidden, and the fill methods insert item rows after it. The first cell
                // of the second-to-last row is replaced with a checked checkbox cell. That index
                // needs at least two rows after the layout call, otherwise the catch reports the
                // error.
                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell cell = new DataGridViewCheckBoxCell();
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = cell;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;

                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Duplicate ItemEntry
        /// <summary>
        /// Asks whether a duplicate item is allowed; a No answer leaves by the early return and a
        /// Yes answer reaches the end of the method.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dialogResult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #endregion

        #region AddPtr

        /// <summary>
        /// Nothing happens until an item is chosen; an empty selection shows a message and returns
        /// focus to the item list. The pending-roll dialog gets the item id and name and the
        /// SaveFlag, plus GvId only in "Edit" mode. It also gets a fresh snapshot of the grid's
        /// current "I" rows, and it is shown modally.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstItem.SelText.ToString() == "")
                {
                    MessageBox.Show("Select First Item");
                    alstItem.Focus();
                    return;
                }

                Forms.InvoiceP.frmPurchasePendinRoll obj = new Forms.InvoiceP.frmPurchasePendinRoll();

                obj.ItemId = alstItem.SelId;
                if (SaveFlag == "Edit") { obj.GvId = GvId; }
                obj.ItemName = alstItem.SelText;
                obj.SaveFlag = SaveFlag;
                // Set_Existing_Value has no catch of its own, so a bad grid cell throws out of it
                // into the catch below and the dialog is never shown.
                Set_Existing_Value();
                obj.tempObjlstInvoiceTran = TemplstPendingInvoiceTran;
                obj.ShowDialog();



                // Only CancelFlag "N" takes the dialog's list and refills the grid through
                // Fillgv_FromPendingRoll; any other value leaves the grid and
                // lstPendingInvoiceTran unchanged.
                if (obj.CancelFlag == "N")
                {
                    lstPendingInvoiceTran = obj.ObjlstInvoiceTran;
                    Fillgv_FromPendingRoll(lstPendingInvoiceTran);
                }
                if (SaveFlag == "New")
                { }
                else if (SaveFlag == "Edit")
                { }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Replaces TemplstPendingInvoiceTran with a new list on each call and scans every grid
        /// row, hidden row 0 included. Every row needs a non-null column 10, and only rows marked
        /// "I" become transactions. Columns 7, 8, 11, 16 to 19 and 29 are copied only when
        /// non-empty; the others are parsed unconditionally. A null there throws
        /// NullReferenceException and an empty or non-numeric text throws FormatException, and
        /// either reaches the caller.
        /// </summary>
        public void Set_Existing_Value()
        {
            TemplstPendingInvoiceTran = new List<ABM6_Invoice.Defination.PurchaseTransaction>();

            for (int r = 0; r < dataGridView1.Rows.Count; r++)
            {
                if (dataGridView1[10, r].Value.ToString() == "I")
                {
                    ABM6_Invoice.Defination.PurchaseTransaction Pt = new ABM6_Invoice.Defination.PurchaseTransaction();

                    Pt.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, r].Value.ToString());
                    // TransactionLogString is appended to for each row and never reset here, so
                    // the line logged for the second row repeats the text of the first.
                    TransactionLogString = TransactionLogString + dataGridView1[0, r].Value.ToString() + " ,";

                    Pt.Id__IT_Id = Convert.ToInt64(dataGridView1[1, r].Value.ToString());
                    TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, r].Value.ToString() + " ,";

                    Pt.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, r].Value.ToString());
                    TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, r].Value.ToString() + " ,";

                    Pt.ItemName = dataGridView1[5, r].Value.ToString();
                    TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, r].Value.ToString() + " ,";

                    if (dataGridView1[7, r].Value != null && dataGridView1[7, r].Value.ToString() != "")
                    { Pt.Desc1__IT_Desc1 = dataGridView1[7, r].Value.ToString(); }

                    if (dataGridView1[8, r].Value != null && dataGridView1[8, r].Value.ToString() != "")
                    { Pt.Desc3__IT_Desc3 = dataGridView1[8, r].Value.ToString(); }

                    if (dataGridView1[11, r].Value != null && dataGridView1[11, r].Value.ToString() != "")
                    { Pt.Desc4__IT_Desc4 = dataGridView1[11, r].Value.ToString(); }

                    if (dataGridView1[16, r].Value != null && dataGridView1[16, r].Value.ToString() != "")
                    { Pt.PTS__IT_PTS = Convert.ToDouble(dataGridView1[16, r].Value.ToString()); }

                    if (dataGridView1[17, r].Value != null && dataGridView1[17, r].Value.ToString() != "")
                    { Pt.PTR__IT_PTR = Convert.ToDouble(dataGridView1[17, r].Value.ToString()); }

                    if (dataGridView1[18, r].Value != null && dataGridView1[18, r].Value.ToString() != "")
                    { Pt.Packing__IT_Packing = Convert.ToDouble(dataGridView1[18, r].Value.ToString()); }

                    // Convert.ToDateTime parses with the current culture, so the date text in
                    // column 19 has to match the machine's date format.
                    if (dataGridView1[19, r].Value != null && dataGridView1[19, r].Value.ToString() != "")
                    { Pt.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[19, r].Value.ToString()); }

                    Pt.Extra1__IT_Extra1 = dataGridView1[20, r].Value.ToString();
                    Pt.Flag__IT_Flag = Convert.ToInt32(dataGridView1[21, r].Value.ToString());

                    Pt.RefId__IT_refId = Convert.ToInt64(dataGridView1[22, r].Value.ToString());
                    Pt.RefType__IT_RefType = (dataGridView1[25, r].Value.ToString());
                    // Pcs comes from column 28, the same column the fill methods write Pcs into.
                    Pt.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, r].Value.ToString());
                    TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, r].Value.ToString() + " ,";

                    Pt.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, r].Value.ToString());
                    if (dataGridView1[29, r].Value != null && dataGridView1[29, r].Value.ToString() != "")
                    { Pt.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, r].Value.ToString()); }


                    TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, r].Value.ToString() + " ,";
                    // InvQty is parsed from column 33, and that same column value is also written
                    // to the log after the " MTR : " label and again after " Qty : ".
                    Pt.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, r].Value.ToString());

                    TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, r].Value.ToString() + " ,";
                    Pt.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, r].Value.ToString());

                    TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, r].Value.ToString() + " ,";
                    Pt.RateType__IT_RateType = dataGridView1[31, r].Value.ToString();
                    Pt.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, r].Value.ToString());
                    TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, r].Value.ToString() + " ,";

                    // Rows are added in grid order, so the list keeps the on-screen order of the
                    // item rows.
                    TemplstPendingInvoiceTran.Add(Pt);
                    TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                    Program.oGlobal.objLog.WriteLog(TransactionLogString);
                }
            }
        }
        #endregion

        #region Fill Transaction INvoice
        /// <summary>
        /// Adds a grid row for each item detail of each challan, in challan order, below row 0,
        /// with serials from 1 running on across the challans.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            // An empty challan list still runs AddColumns, leaving only the layout rows. A challan
            // whose ItemDetail is null throws and the catch reports it, leaving the rows inserted
            // so far in the grid.
            try
            {
                ItemGroup ItemGrp = new ItemGroup();
                ABM6_Item.Item Item = new ABM6_Item.Item();


                // The grid is rebuilt once; RowNo counts the item rows across all challans.
                AddColumns();
                // Inserting at RowNo after incrementing keeps hidden row 0 first and places each
                // new row directly after the previous one. Example: challans with 2 and 3 items
                // fill grid rows 1 to 5.
                int RowNo = 0;
                for (int m = 0; m < ObjlstChallanTran.Count; m++)
                {
                    for (int k = 0; k < ObjlstChallanTran[m].ItemDetail.Count; k++)
                    {
                        RowNo++;
                        dataGridView1.Rows.Insert(RowNo, 1);
                        dataGridView1[0, RowNo].Value = RowNo;
                        int pItemId = Convert.ToInt32(ObjlstChallanTran[m].ItemDetail[k].ItemId__IT_ItemId.ToString());
                        // Each line costs two lookups, the item and then its group record, and the
                        // group name shown in column 3 comes from that group record.
                        Item = Program.ObjItemDL.ReadItem(pItemId);

                        int itmgrp = Convert.ToInt32(Item.GroupNo__IM_GrpNo.ToString());
                        ItemGrp = Program.ObjItemDL.ReadGrpItem(itmgrp);
                        // Column 1 is set to the constant "1" for every row, which
                        // Set_Existing_Value later parses as the transaction Id.
                        dataGridView1[1, RowNo].Value = "1";
                        dataGridView1[2, RowNo].Value = itmgrp;

                        dataGridView1[3, RowNo].Value = ItemGrp.Name__IM_ItemName;
                        dataGridView1[4, RowNo].Value = ObjlstChallanTran[m].ItemDetail[k].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, RowNo].Value = ObjlstChallanTran[m].ItemDetail[k].ItemName.ToString();

                        dataGridView1[10, RowNo].Value = "I";
                        dataGridView1[6, RowNo].Value = ObjlstChallanTran[m].ItemDetail[k].Desc1__IT_Desc1;
                        dataGridView1[7, RowNo].Value = ObjlstChallanTran[m].ItemDetail[k].Desc2__IT_Desc2;

                        // Quantities are converted to double before storing, while Rate and
                        // SubTotal below are stored as text; no grid calculation runs here and
                        // txtTotal is not updated.
                        dataGridView1[32, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[m].ItemDetail[k].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[m].ItemDetail[k].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[m].ItemDetail[k].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[m].ItemDetail[k].Mtrs__IT_Mtrs.ToString());

                        dataGridView1[34, RowNo].Value = ObjlstChallanTran[m].ItemDetail[k].Rate__IT_Rate.ToString();
                        dataGridView1[35, RowNo].Value = ObjlstChallanTran[m].ItemDetail[k].SubTotal__IT_SubTotal.ToString();

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}

// The members of frmNewChallan that none of its pieces holds (fields, constructor, Set_DataObject,
// Fillgv, KeyPressValidation, the list fills, AddColumns, SetAddItemNew), written as its twin
// frmNewChallanMat has them: the same handlers, the same ChallanItemNew grid and column places.
// Its item list is the item grid list (its pieces read SelGroup, SelGroupId, SearchFlag), as in
// frmNewChallanLamp, so a new line takes group and item from it as its SetAddItemEdit does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM6_Challan;
using ABM6_Challan.DataLayer;
using ABM6_Item;
using Weldano;
using ClassLibrary1;

namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallan : System.Windows.Forms.Form
    {
        // Line columns of the grid that the editing filter reads (places as in the twin).
        enum ChallanGrid { enumQty = 3, enumStatus = 10, enumFlatInvNo = 34 }

        /// <summary>
        /// SaveFlag decides whether Set_DataObject stamps a fresh entry date: only the value "New"
        /// does, so an edited challan keeps the entry date already held in ObjChallan.
        /// </summary>
        public string Flag = "N";
        public string SaveFlag = "New";
        /// <summary>
        /// Cleared while Fillgv or AddColumns writes rows and set to true when they finish. An
        /// exception in between skips the reset and leaves it false.
        /// </summary>
        bool blnGridChanged = false;
        public string SelectedOrderNo = "";
        /// <summary>
        /// Set_DataObject copies this id into the header and into every item line it builds, so
        /// each line carries the same order id as the challan.
        /// </summary>
        public Int64 SelectedOrderId = 0;
        /// <summary>
        /// Set_DataObject appends to this text and never resets it, except when the customer is
        /// missing. Repeated calls therefore keep adding to what it already holds.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";
        ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// One challan object lives as long as the form. Set_DataObject overwrites its header
        /// fields and empties and rebuilds its item list on each call. A header field it skips,
        /// such as bale count when the box is blank, keeps its earlier value.
        /// </summary>
        ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();
        /// <summary>
        /// The single check box column that AddColumns appends after the layout columns.
        /// Set_DataObject reads it as column 36 for the manual-clear mark.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        frmpendingOrder frm = new frmpendingOrder();
        private string LogMessage;
        public int IntRow;
        public long GvId;
        public long ItemId;
        public int GrpId;

        public frmNewChallan()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the header controls and the item rows of the grid into ObjChallan and logs each
        /// value as it goes. Any parse or conversion failure is caught, shown and logged, and
        /// leaves ObjChallan partly filled.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                ABM6_Account.Account objAccount = new ABM6_Account.Account();
                // Without a customer the method stops before touching ObjChallan. MasterLogString
                // is replaced with the message so the caller can see why.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    MasterLogString = "Please Select Customer";
                    alstCustomer.Focus();
                    return;
                }

                MasterLogString += "Master Set_DataObject Start : ";

                ObjChallan.UserId__IM_UserId = Program.UserId;
                ObjChallan.Year__IM_Year = Program.CurrentYear;
                AmisysItem objSalesItem = (AmisysItem)cmbSales.SelectedItem;
                Int64 SalesAcc = objSalesItem.Value;
                ObjChallan.SalesAccId__IM_SalesAccId = System.Convert.ToInt32(SalesAcc.ToString());

                ObjChallan.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString += "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString += "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjChallan.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjChallan.Prefix__IM_Prefix = txtPrefix.Text;
                // The invoice number box must hold an integer. Blank or other text throws here and
                // ends the method through the catch, before any item lines are rebuilt.
                ObjChallan.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString += txtInvNo.Text.ToString() + " ,";
                ObjChallan.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString += txtInvoiceNo.Text.ToString() + " ,";
                ObjChallan.ChallanNo__IM_ChallanNo = txtChallanNo.Text;            
                MasterLogString += txtChallanNo.Text.ToString() + " ,";
                ObjChallan.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString += txtLrNo.Text.ToString() + " ,";
                ObjChallan.OrderId__IM_OrderId = SelectedOrderId;
                ObjChallan.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                // Only the exact text "Cash Sale" gives "Cash". Any other selection, including an
                // empty one, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjChallan.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjChallan.CashCredit__IM_CashCredit = "Credit";
                }
                // The printing address is read fresh from the customer's account on each call, not
                // from a control on the form.
                objAccount = Program.ObjAccountDL.ReadAccountNew(System.Convert.ToInt64(alstCustomer.SelId));
                ObjChallan.CustomerAdd__IM_CustAdd = objAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString += ObjChallan.CustomerAdd__IM_CustAdd + " ,";
                // The entry date is set only for a new challan. ModifiedDate, on the next line, is
                // refreshed on every call.
                if (SaveFlag == "New")
                {
                    ObjChallan.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjChallan.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the Date part drops the time of day.
                ObjChallan.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString += ObjChallan.Date__IM_Date.ToString() + " ,";
                // This entry shows the order date again when it loads a challan (as frmNewChallanLamp keeps it).
                ObjChallan.OrderDate__IM_OrderDate = dtpOrderdate.Value.Date;
                // The haste id is converted through its text, so the selected id must fit in an
                // Int32.
                ObjChallan.HasteId__IM_HasteId = System.Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString += " Haste Id : " + ObjChallan.HasteId__IM_HasteId + " ,";
                ObjChallan.HasteName = alstHaste.SelText.ToString();
                MasterLogString += " Haste Name : " + ObjChallan.HasteName + " ,";
                ObjChallan.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString += txtBaleNo.Text.ToString() + " ,";
                // A blank bale count skips the assignment. Text above 32767 does not fit Int16 and
                // throws into the catch.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjChallan.NoOFBale__IM_NoOfBale = System.Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString += txtNoOfBales.Text.ToString() + " ,";
                }
                ObjChallan.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString += ObjChallan.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjChallan.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString += dtpLrDate.Value.ToString() + " ,";
                ObjChallan.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString += alstAgent.SelId.ToString() + " ,";
                ObjChallan.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString += txtTransport.Text.ToString() + " ,";
                ObjChallan.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString += txtDeliveryAt.Text.ToString() + " ,";
                ObjChallan.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString += txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjChallan.Remarks2__IM_Remarks2 = txtTranRemarks.Text;
                ObjChallan.SalesAccId__IM_SalesAccId = System.Convert.ToInt32(((AmisysItem)cmbSales.SelectedItem).Value.ToString());

                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // Charges and totals are set before the item list is cleared and rebuilt from the
                // grid.
                SetChargesAndTotal();
                int Cnt = ObjChallan.ItemDetail.Count;
                // Items are removed from the last index down to 0, so each removal leaves the
                // lower indices unchanged.
                if (Cnt > 0)
                {
                    for (int i = Cnt - 1; i >= 0; i--)
                    {
                        ObjChallan.ItemDetail.Remove(ObjChallan.ItemDetail[i]);
                    }
                }
                TransactionLogString = "frmNewChallan ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    // Only rows whose status column (10) holds "I" become transaction lines. Other
                    // rows, such as the hidden first row, are skipped, and a null in column 10
                    // throws here.
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        ChallanTransaction ObjItemDetail = new ChallanTransaction();
                        ObjItemDetail.SrNo__IT_SrNo = System.Convert.ToInt32(dataGridView1[0, j].Value.ToString());
                        TransactionLogString += dataGridView1[0, j].Value.ToString() + " ,";
                        ObjItemDetail.Id__IT_Id = System.Convert.ToInt64(dataGridView1[1, j].Value.ToString());
                        TransactionLogString += " Id : " + dataGridView1[1, j].Value.ToString() + " ,";
                        ObjItemDetail.ItemId__IT_ItemId = System.Convert.ToInt32(dataGridView1[4, j].Value.ToString());
                        TransactionLogString += " Item Id : " + dataGridView1[4, j].Value.ToString() + " ,";
                        ObjItemDetail.ItemName = dataGridView1[5, j].Value.ToString();
                        TransactionLogString += " Item Name : " + dataGridView1[5, j].Value.ToString() + " ,";

                        double dblPcs = 0;
                        if (dataGridView1[27, j].Value != null && dataGridView1[27, j].Value.ToString() != "")
                        {
                            dblPcs = System.Convert.ToDouble(dataGridView1[25, j].Value.ToString());
                        }
                        double dblSalePcs = 0;
                        if (dataGridView1[27, j].Value != null && dataGridView1[27, j].Value.ToString() != "")
                        {
                            dblSalePcs = System.Convert.ToDouble(dataGridView1[27, j].Value.ToString());
                        }
                        // Convert.ToString turns a null cell into an empty string. The columns
                        // read with .ToString() on the following lines throw on a null cell
                        // instead.
                        ObjItemDetail.Desc1__IT_Desc1 = System.Convert.ToString(dataGridView1[6, j].Value);
                        ObjItemDetail.Desc2__IT_Desc2 = dataGridView1[7, j].Value.ToString();
                        ObjItemDetail.Desc3__IT_Desc3 = dataGridView1[21, j].Value.ToString();
                        ObjItemDetail.Desc4__IT_Desc4 = dataGridView1[23, j].Value.ToString();

                        ObjItemDetail.Pcs__IT_Pcs = System.Convert.ToDouble(dataGridView1[28, j].Value.ToString());
                        // The line is marked cleared when the quantity taken into dblPcs is no
                        // more than this challan's pcs plus the pcs in column 27. With dblPcs 10,
                        // pcs 4 and column 27 at 6, 10 <= 10 gives "T". With column 27 at 5, 10 <=
                        // 9 fails and gives "F".
                        if (dblPcs <= ObjItemDetail.Pcs__IT_Pcs + dblSalePcs)
                        {
                            ObjItemDetail.Cleard = "T";
                        }
                        else
                        {
                            ObjItemDetail.Cleard = "F";
                        }
                        ObjItemDetail.Cut__IT_Cut = System.Convert.ToDouble(dataGridView1[29, j].Value.ToString());
                        TransactionLogString += " PCS : " + dataGridView1[28, j].Value.ToString() + " ,";

                        ObjItemDetail.InvQty__IT_InvQty = System.Convert.ToDouble(dataGridView1[33, j].Value.ToString());
                        TransactionLogString += " Qty : " + dataGridView1[33, j].Value.ToString() + " ,";

                        // A blank or null flag cell is stored as 0 rather than parsed.
                        if (dataGridView1[15, j].Value != null && dataGridView1[15, j].Value.ToString() != "")
                        {
                            ObjItemDetail.Flag__IT_Flag = System.Convert.ToInt32(dataGridView1[15, j].Value.ToString());
                        }
                        else
                        {
                            ObjItemDetail.Flag__IT_Flag = 0;
                        }
                        ObjItemDetail.OrderId__IT_OrderId = SelectedOrderId;
                        ObjItemDetail.RateType__IT_RateType = dataGridView1[31, j].Value.ToString();
                        ObjItemDetail.Rate__IT_Rate = System.Convert.ToDouble(dataGridView1[34, j].Value.ToString());
                        TransactionLogString += " Rate : " + dataGridView1[34, j].Value.ToString() + " ,";

                        ObjItemDetail.SubTotal__IT_SubTotal = System.Convert.ToDouble(dataGridView1[35, j].Value.ToString());
                        // The check box column gives "T" when ticked and an empty string when
                        // unticked. Its cell text must parse as a boolean.
                        if (dataGridView1[36, j].Value != null)
                        {
                            if (System.Convert.ToBoolean(dataGridView1[36, j].Value.ToString()) == true)
                            {
                                ObjItemDetail.ManualClear__IT_ManualCLeared = "T";
                            }
                            else
                            {
                                ObjItemDetail.ManualClear__IT_ManualCLeared = "";
                            }
                        }
                        else
                        {
                            ObjItemDetail.ManualCleared = "";
                        }
                        // TransactionLogString keeps growing across rows, so each row's log write
                        // repeats the text of all rows before it.
                        TransactionLogString += " SubTotal : " + dataGridView1[35, j].Value.ToString() + " ,";

                        ObjChallan.ItemDetail.Add(ObjItemDetail);
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Appends one grid row per item line of objI, below the hidden row 0. For three lines the
        /// rows 1, 2 and 3 get serial numbers 1, 2 and 3. Every row's column 1 gets Id. The status
        /// column is set to "I" so that Set_DataObject will read the rows back.
        /// </summary>
        public void Fillgv(Int64 Id, ABM6_Challan.Defination.Challan objI)
        {
            try
            {
                int GrpNo;
                int ItemId;
                ItemGroup ObjGroup = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                List<ChallanTransaction> LstobjI = new List<ChallanTransaction>();
                LstobjI = objI.ItemDetail;
                blnGridChanged = false;
                for (int i = 0; i < LstobjI.Count; i++)
                {
                    // Inserting at i + 1 leaves row 0 at the top and puts the lines in their list
                    // order.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    ItemId = System.Convert.ToInt32(LstobjI[i].ItemId__IT_ItemId.ToString());
                    // The item is read once per line to get its group number and group name. The
                    // line itself stores only the item id and name.
                    ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                    GrpNo = System.Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());

                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = GrpNo;

                    dataGridView1[3, i + 1].Value = ObjItem.GroupName;
                    dataGridView1[4, i + 1].Value = LstobjI[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = LstobjI[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[15, i + 1].Value = LstobjI[i].Flag__IT_Flag;
                    dataGridView1[6, i + 1].Value = LstobjI[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = LstobjI[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = LstobjI[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = LstobjI[i].Desc4__IT_Desc4;
                    dataGridView1[31, i + 1].Value = LstobjI[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, i + 1].Value = System.Convert.ToDouble(LstobjI[i].InvQty__IT_InvQty.ToString());

                    dataGridView1[28, i + 1].Value = System.Convert.ToDouble(LstobjI[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = System.Convert.ToDouble(LstobjI[i].Cut__IT_Cut.ToString());

                    dataGridView1[32, i + 1].Value = LstobjI[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = LstobjI[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = LstobjI[i].SubTotal__IT_SubTotal.ToString();
                }
                // Called once, after all rows are written.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                blnGridChanged = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts digits, backspace (8) and a single decimal point, and blocks every other key by
        /// setting Handled. With "12" in the box a '.' is accepted; with "12.5" a second '.' is
        /// blocked. A minus sign is always blocked. t is only read, never reassigned.
        /// </summary>
        public void KeyPressValidation(ref System.Windows.Forms.TextBox t, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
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
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Print preview defaults to "T" when the key is missing. The design field defaults
                // to empty, which hides the design controls unless the key holds "T".
                string IniChallanItemNewPrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanItemNew", "PrintPreview", "T");
                string IniInvoiceItemNewDesignVisible = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                if (IniInvoiceItemNewDesignVisible == "T")
                {
                    lblDesign.Visible = true;
                    txtDesign.Visible = true;
                }
                else
                {
                    lblDesign.Visible = false;
                    txtDesign.Visible = false;
                }
                // Only "T" and "F" change the check box. Any other value leaves it as it was.
                if (IniChallanItemNewPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (IniChallanItemNewPrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void frmNewChallan_Load(object sender, EventArgs e)
        {
            try
            {
                // The theme is applied first, then the user rights are applied to the form's
                // controls.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme.ApplyTheme((System.Windows.Forms.Form)this);
                Program.oGlobal.UserStatus((Form)this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_ShowList()
        {
            try
            {
                // The list pops up at a fixed offset from the group box, so moving gbContainer
                // moves the list with it.
                alstCustomer.X_Axis = gbContainer.Location.X + 125;
                alstCustomer.Y_Axis = gbContainer.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.W_Width = 420;
                alstCustomer.H_Height = 350;
                alstCustomer.strSectionName = "UserAccountList12";
                // The customer group number comes from Program.oGlobal.GrpCustomer.
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                // The global selected customer id is written before the id is tested, so an id of
                // 0 also replaces it.
                Program.oGlobal.SelectedCustomerId = alstCustomer.SelId;
                string CustomerName = alstCustomer.SelText;
                Int64 CustomerId = alstCustomer.SelId;
                // A positive id fills agent, transport and city from the account. For 0 or less
                // those controls keep their current values.
                if (CustomerId > 0)
                {
                    ABM6_Account.Account objAccount = new ABM6_Account.Account();
                    objAccount = Program.ObjAccountDL.ReadAccountNew(CustomerId);
                    // The agent id goes through int.Parse of its text, so a value outside the
                    // Int32 range throws into the catch.
                    alstAgent.SelId = int.Parse(objAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = objAccount.AccDetails.AgentName1;
                    alstTrasport.SelText = objAccount.AccDetails.Transport__AD_Transport;
                    txtTransport.Text = objAccount.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = objAccount.AccDetails.City__AD_City;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstDelivery_ShowList()
        {
            try
            {
                List<Keyword> Lst = new List<Keyword>();
                // Each keyword becomes a list entry: its value text is shown and its id is kept as
                // the item value. The transport list below is built the same way from FillList(1).
                Lst = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> AmiList = new List<AmisysItem>();
                for (int i = 0; i < Lst.Count; i++)
                {
                    AmiList.Add(new AmisysItem(Lst[i].KeyValue__Z_KeyValue, Lst[i].Id__Z_Id));
                }
                alstDelivery.Items = AmiList;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

   
        /// <summary>
        /// Fills the sales combo with one entry per account in the sales group and shows the first
        /// entry's text. With no accounts the combo stays empty.
        /// </summary>
        public void fill_comboSales()
        {

            try
            {
                cmbSales.Items.Clear();
                string SalesAcc = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                // The value read from the INI file is replaced on this line by
                // Program.oGlobal.SalesAcc, so the global setting is what gets converted.
                SalesAcc = Program.oGlobal.SalesAcc.ToString();
                Int64 SalesId = System.Convert.ToInt64(SalesAcc.ToString());
                int Cntr = 0;
                List<ABM6_Account.Account> LstAccount = new List<ABM6_Account.Account>();
                LstAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");

                if (LstAccount.Count > 0)
                {
                    for (int i = 0; i < LstAccount.Count; i++)
                    {
                        Cntr = i;
                        cmbSales.Items.Add(new AmisysItem(LstAccount[i].Name__AM_AccName.ToString(), LstAccount[i].Id__AM_AccId, LstAccount[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                    }
                    cmbSales.Text = cmbSales.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_ShowList()
        {
            try
            {
                // The agent list pops up at fixed offsets from the group box, and its entries come
                // from the agent account group.
                alstAgent.X_Axis = gbContainer.Location.X + 650;
                alstAgent.Y_Axis = gbContainer.Location.Y - 7;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void alstTrasport_ShowList()
        {
            try
            {
                List<Keyword> Lst = new List<Keyword>();
                Lst = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> AmiList = new List<AmisysItem>();
                for (int i = 0; i < Lst.Count; i++)
                {
                    AmiList.Add(new AmisysItem(Lst[i].KeyValue__Z_KeyValue, Lst[i].Id__Z_Id));
                }
                alstTrasport.Items = AmiList;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selects the group whose id matches Program.oGlobal.ItemGroup. When that setting is 0,
        /// the first group is shown instead. If the setting is 0 and there are no groups, Items[0]
        /// throws and the error is shown through the catch.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ItemGroup> ObjGroup = new List<ItemGroup>();
                ObjGroup = Program.ObjItemDL.ComboItemGroup();
                if (ObjGroup.Count > 0)
                {
                    int Cntr = 0;
                    cmbGroup.Items.Clear();
                    for (Cntr = 0; Cntr < ObjGroup.Count; Cntr++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ObjGroup[Cntr].Name__IM_ItemName.ToString(), ObjGroup[Cntr].Id__IM_ItemId));
                        if (ObjGroup[Cntr].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[Cntr].ToString();
                        }
                    }
                }
                if (Program.oGlobal.ItemGroup == 0)
                {
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid from the "ChallanItemNew" layout. Row 0 must already exist after the
        /// layout call, because AllowUserToAddRows is false and the next lines hide it.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                // Columns are cleared first, so a repeated call adds Ochk back to an empty grid
                // rather than adding it a second time.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("ChallanItemNew", ref dataGridView1);
                blnGridChanged = true;
                // The hidden first row is why Fillgv and SetAddItemNew start item rows at index 1.
                dataGridView1.Rows[0].Visible = false;
                dataGridView1.Columns.Add(Ochk);
                // The width is set on column 36, the index Ochk is read from in Set_DataObject.
                dataGridView1.Columns[36].Width = 20;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds the item chosen in alstItem as a new grid row, built from the pcs, rate, cut,
        /// design, remarks and bale boxes. It first asks about duplicate items and zero values.
        /// Errors, such as text that is not a number, are caught, shown and logged.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                int flag = 1;
                string Str = "";
                int Cnt = dataGridView1.Rows.Count;
                // An item counts as a duplicate when any "I" row holds the same id text in column
                // 4. Answering No focuses the item list and adds nothing.
                for (int i = 0; i < Cnt; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            Str = "T";
                        }

                    }
                }

                if (Str.ToString() == "T")
                {
                    DialogResult dr;
                    dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr != DialogResult.No)
                    {
                    }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // Blank pcs or rate boxes are set to "0" on screen, so the zero-value question
                // that follows applies to them.
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }

                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }

                // Parsing here also stops non-numeric pcs or rate text before any row is inserted.
                // A zero or negative value only asks for confirmation, and No aborts the add.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dr;
                    dr = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr != DialogResult.No)
                    {
                    }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // flag ends one past the count of "I" rows. With items in rows 1 and 2, flag is 3,
                // so the new row goes in at 3 with serial number 3.
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        flag++;
                    }
                }

                // Rows are inserted directly after the last item row rather than appended, so any
                // non-item rows that follow the items, such as the total row, stay below the list.
                // Row 0 sits before the first item because flag starts at 1. Cut is parsed
                // first, so a blank or non-numeric cut stops the add before any row goes in.
                double dblCut = double.Parse(txtCut.Text.ToString());
                dataGridView1.Rows.Insert(flag, 1);

                dataGridView1[0, flag].Value = flag;
                // Column 1 here gets the customer id. Set_DataObject later reads column 1 into the
                // line's Id.
                dataGridView1[1, flag].Value = alstCustomer.SelId;
                // The item list here is the item grid list: group and item come from it, as
                // SetAddItemEdit writes them.
                dataGridView1[2, flag].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, flag].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, flag].Value = alstItem.SelId.ToString();
                dataGridView1[5, flag].Value = alstItem.SelText.ToString();
                dataGridView1[7, flag].Value = txtDesign.Text;
                dataGridView1[21, flag].Value = txtItemRemarks.Text;
                dataGridView1[23, flag].Value = txtTrnasBaleNo.Text;
                dataGridView1[10, flag].Value = "I";
                // Column 26 and column 29 both receive the cut value. Column 28 and column 33 both
                // receive pcs.
                dataGridView1[26, flag].Value = dblCut;
                dataGridView1[28, flag].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[29, flag].Value = dblCut;
                dataGridView1[31, flag].Value = "P";
                dataGridView1[33, flag].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, flag].Value = double.Parse(txtRate.Text);
                double pcs = Convert.ToDouble(txtPcs.Text);
                double rate = Convert.ToDouble(txtRate.Text);
                // The subtotal is pcs times rate. For example, 5 pcs at 12.5 gives 62.5.
                double sTotal = pcs * rate;
                dataGridView1[35, flag].Value = sTotal;
                dataGridView1[21, flag].Value = txtItemRemarks.Text;
                // The current cell is moved to the last row first and then to the new row, so the
                // new row ends up as the current one.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, flag];

                // Cnt is the row count from before the insert. After the insert it is the index of
                // the grid's last row, and that row's pcs and subtotal are shown in txtP and
                // txtTotal.
                txtP.Text = dataGridView1[28, Cnt].Value.ToString();
                txtTotal.Text = dataGridView1[35, Cnt].Value.ToString();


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

/*
 * Windows Forms screen that gathers the header and item lines of a Challan record and moves them
 * between its controls and a shared Challan object. Set_DataObject reads the header controls and
 * every grid row marked "I" into ObjChallan, writing a log trail as it goes. Fillgv does the
 * reverse for the item lines, writing them into the same grid columns that Set_DataObject later
 * reads back, so the two must agree on column positions. The Fill_ and fill_ helpers load the
 * combos and control visibility from account lists, item groups and INI settings, and the
 * _ShowList handlers set position, account group and company on the lookup controls or hand them
 * keyword lists. Every method catches its own exceptions, shows the message in a box and writes it
 * to the exception log instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM6_Item;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;
using Weldano;
using ABM6_Account;
using IxveRix.DataLayer;
using ClassLibrary1;

namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallanLamp : Form
    {
        /// <summary>
        /// Holds the text of the most recent caught exception; each catch block builds it, shows it
        /// in a message box and writes it to the exception log.
        /// </summary>
        string LogMessage;
        public int IntRow;
        public long GvId;
        public long ItemId;
        public long InvoiceId;
        public int GrpId;
        public int DesginId;
        private ComboBox cmbSales;
        private Panel pnlButtons;
        private Button btnCancel;
        private Button btnSave;
        private TextBox txtid;
        private Panel pnlHeader;
        private Label lblHeader;
        private TextBox txtTranRemarks;
        private Label label17;
        private TextBox txtCity;
        private GroupBox gbContainer;
        private GroupBox groupBox2;
        private DataGridView dataGridView1;
        private GroupBox groupBox1;
        private Label lblDesign;
        private TextBox txtPcs;
        private Label label15;
        private Label label12;
        private Button btnAdd;
        private TextBox txtRate;
        private TextBox txtItemRemarks;
        private ComboBox cmbGroup;
        private Label label16;
        private Label label14;
        private TextBox txtRemarks;
        private DateTimePicker dtpChallanDate;
        private DateTimePicker dtpLrDate;
        private DateTimePicker dtpDate;
        private TextBox txtChallanNo;
        private TextBox txtLrNo;
        private TextBox txtInvNo;
        private TextBox txtInvoiceNo;
        private TextBox txtSuffix;
        private TextBox txtPrefix;
        private ObbeNix.ObbeNix alstTrasport;
        private ObbeNix.ObbeNix alstDelivery;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private Panel pnlFooter;
        private GroupBox gbMain;
        private TextBox txtNoOfBales;
        private Label label19;
        private TextBox txtBaleNo;
        private Label label18;
        private Label label21;
        private ObbeNix.ObbeNix alstHaste;
        private Button btnDeliveryAt;
        private Button btnTransport;
        private TextBox txtDeliveryAt;
        private TextBox txtTransport;
        private Label label22;
        private CheckBox chkPrintPreview;
        private Label label23;
        private TextBox txtDesign;
        private TextBox txtTotal;
        private TextBox txtP;
        private Label label24;
        private ComboBox cmbCashCredit;
        private TextBox txtOrderNo;
        private Label label13;
        private DateTimePicker dtpOrderdate;
        private Label label20;
        private TextBox txtTrnasBaleNo;
        private Label label36;
        private Label label45;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ObbeNix.ObbeNixGrid alstAgent;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private Button btnOrderNo;
        private ComboBox CmbOrder;
        private TextBox txtstrmtrs;
        private Label label26;
        private TextBox txtmtrs;
        private Button btnAddmetes;
        public string Flag = "N";
        //Set SaveFlag as "New" when Form Load
        public string SaveFlag = "New";
        /// <summary>
        /// Fillgv sets this to false before writing rows and back to true only after the grid
        /// recalculation, so it stays false if the fill throws part way.
        /// </summary>
        private bool blnGridChanged = false;
        public int SRFlag = 0;
        public string TextboxFalg = "N";
        public string SelectedOrderNo = "";
        public long SelectedOrderId = 0;
        public long EditOrderId = 0;
        /// <summary>
        /// Value returned by Set_DataObject: it is reset to false at the start and on each item
        /// row, so a run that finishes normally returns false, while the catch block returns true
        /// instead.
        /// </summary>
        bool ResultFlag = false;
        bool resultFlag1 = true;
        public long OrderId = 0;
        OrderDL ObjOrderDL = new OrderDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Set_DataObject appends to this on every call and nothing here clears it, so each log
        /// write also carries the text from earlier calls.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Like MasterLogString it only grows, and it is written to the log once per item row, so
        /// later log lines repeat the entries of earlier rows.
        /// </summary>
        public string TransactionLogString = "";
        public string DeleteFlag = "F";
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// Shared target object: Set_DataObject overwrites its header fields and rebuilds its
        /// ItemDetail list on each call, and fields it skips keep their previous values.
        /// </summary>
        ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);
        String RD = "RD";
        frmpendingOrder frm = new frmpendingOrder();
        private System.ComponentModel.IContainer components = null;

        public frmNewChallanLamp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the form into ObjChallan and returns false when it finishes, or true when any
        /// step throws. Parsing steps such as int.Parse on an empty invoice number or a missing
        /// sales selection raise exceptions that end here in the catch.
        /// </summary>
        public bool Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start." );
                ResultFlag = false;
                ABM6_Account.Account CustomerObj = new ABM6_Account.Account();

                //Set MasterObject
                MasterLogString += "Master Set_DataObject Start : ";
                ObjChallan.UserId__IM_UserId = Program.UserId;
                ObjChallan.Year__IM_Year = Program.CurrentYear;
                AmisysItem salesitem;
                // If no sales account is selected, SelectedItem is null and reading Value throws,
                // which ends the method through the catch.
                salesitem = (AmisysItem)cmbSales.SelectedItem;
                ObjChallan.SalesAccId__IM_SalesAccId = Convert.ToInt32((salesitem.Value).ToString());

                ObjChallan.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString += "Customer Id :" + alstCustomer.SelId + " ,";
                MasterLogString += "Customer Name :" + alstCustomer.SelText + " ,";
                ObjChallan.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjChallan.Prefix__IM_Prefix = txtPrefix.Text;
                ObjChallan.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString += txtInvNo.Text.ToString() + " ,";
                ObjChallan.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString += txtInvoiceNo.Text.ToString() + " ,";
                ObjChallan.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString += txtChallanNo.Text.ToString() + " ,";
                ObjChallan.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString += txtLrNo.Text.ToString() + " ,";
                // Only the exact text "Cash Sale" gives "Cash"; any other text, including an empty
                // combo, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjChallan.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjChallan.CashCredit__IM_CashCredit = "Credit";
                }
                // The customer account is read again here only to copy its printing address into
                // the record.
                CustomerObj = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjChallan.CustomerAdd__IM_CustAdd = CustomerObj.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString += ObjChallan.CustomerAdd__IM_CustAdd + " ,";
                // EntryDate is set only for a new record, so when SaveFlag holds anything else the
                // value already on ObjChallan is kept; ModifiedDate is updated on every call.
                if (this.SaveFlag == "New")
                {
                    ObjChallan.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjChallan.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the Date part drops the time of day, so the stored
                // date is midnight of the picked day. The other header dates below follow the same
                // pattern.
                ObjChallan.Date__IM_Date = this.dtpDate.Value.Date;
                MasterLogString += ObjChallan.Date__IM_Date + " ,";
                ObjChallan.OrderDate__IM_OrderDate = this.dtpOrderdate.Value.Date;
                // SelId is converted through its string form to int, so an id that does not fit in
                // an int throws here.
                ObjChallan.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString += " Haste Id : " + ObjChallan.HasteId__IM_HasteId + " ,";

                ObjChallan.HasteName = alstHaste.SelText.ToString();
                MasterLogString += " Haste Name : " + ObjChallan.HasteName + " ,";
                ObjChallan.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString += txtBaleNo.Text.ToString() + " ,";
                // An empty bale count leaves NoOFBale as it was on ObjChallan; Convert.ToInt16
                // accepts -32768 to 32767, so text such as "40000" throws an OverflowException and
                // goes to the catch.
                if ((this.txtNoOfBales.Text.ToString() != ""))
                {
                    ObjChallan.NoOFBale__IM_NoOfBale = (int)(Convert.ToInt16(this.txtNoOfBales.Text.ToString()));
                    MasterLogString += txtNoOfBales.Text.ToString() + " ,";

                }
                ObjChallan.ChallanDate__IM_ChallanDate = this.dtpChallanDate.Value.Date;
                MasterLogString += ObjChallan.ChallanDate__IM_ChallanDate + " ,";
                ObjChallan.LRDate__IM_LRDate = this.dtpLrDate.Value.Date;
                MasterLogString += dtpLrDate.Value.ToString() + " ,";
                ObjChallan.AgentId__IM_AgentId = alstAgent.SelId;
                
                MasterLogString += alstAgent.SelId + " ,";
                ObjChallan.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString += txtTransport.Text.ToString() + " ,";
                ObjChallan.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString += txtDeliveryAt.Text.ToString() + " ,";
                ObjChallan.Remarks1__IM_Remarks1 = this.txtRemarks.Text;
                MasterLogString += txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjChallan.Remarks2__IM_Remarks2 = this.txtTranRemarks.Text;
                ObjChallan.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                

                ObjChallan.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                // Called after all header fields are set and before the item list is rebuilt from
                // the grid below.
                SetChargesAndTotal();
                int InvId = ObjChallan.ItemDetail.Count;
                int i = 0;
                //Clear All Transaction Objects from Transaction Collection
                if (InvId > 0)
                {
                    for (i = InvId - 1; i >= 0; i += -1)
                    {
                        ObjChallan.ItemDetail.Remove(ObjChallan.ItemDetail[i]);
                    }
                }
                //Set Transaction Objects and set to Transaction Collection
                for (int t = 0; t < dataGridView1.Rows.Count; t++)
                {
                    // A null in column 10 makes ToString throw, so the whole call fails through
                    // the catch.
                    if (dataGridView1[10, t].Value.ToString() == "I")
                    {
                        resultFlag1 = false;
                        ResultFlag = false;
                        ChallanTransaction TransactionObj = new ChallanTransaction();
                        // Column map shared with Fillgv: 17 SrNo, 1 Id, 4 item id, 5 item name, 11
                        // Extra1, 6/7/21/23 Desc1 to Desc4, 28 pcs, 29 mtrs, 33 quantity, 31 rate
                        // type, 34 rate, 35 subtotal; moving a column means changing both methods.
                        TransactionObj.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[17, t].Value.ToString());
                        TransactionLogString += dataGridView1[17, t].Value.ToString() + " ,";
                        TransactionObj.Id__IT_Id = Convert.ToInt64(dataGridView1[1, t].Value.ToString());
                        TransactionLogString += " Id : " + dataGridView1[1, t].Value.ToString() + " ,";
                        TransactionObj.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, t].Value.ToString());
                        TransactionLogString += " Item Id : " + dataGridView1[4, t].Value.ToString() + " ,";
                        TransactionObj.ItemName = dataGridView1[5, t].Value.ToString();
                        TransactionLogString += " Item Name : " + dataGridView1[5, t].Value.ToString() + " ,";
                        TransactionObj.Extra1__IT_Extra1 = dataGridView1[11, t].Value.ToString();
                        // Desc1 uses Convert.ToString, which gives an empty string for a null
                        // cell, while the other columns call ToString and throw on null.
                        TransactionObj.Desc1__IT_Desc1 = Convert.ToString(dataGridView1[6, t].Value);
                        TransactionObj.Desc2__IT_Desc2 = dataGridView1[7, t].Value.ToString();
                        TransactionObj.Desc3__IT_Desc3 = dataGridView1[21, t].Value.ToString();
                        TransactionObj.Desc4__IT_Desc4 = dataGridView1[23, t].Value.ToString();

                        TransactionObj.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, t].Value.ToString());

                        TransactionObj.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, t].Value.ToString());
                        TransactionLogString += " PCS : " + dataGridView1[28, t].Value.ToString() + " ,";

                        TransactionObj.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, t].Value.ToString());
                        TransactionLogString += " Qty : " + dataGridView1[33, t].Value.ToString() + " ,";
                        TransactionObj.RateType__IT_RateType = dataGridView1[31, t].Value.ToString();
                        TransactionObj.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, t].Value.ToString());
                        TransactionLogString += " Rate : " + dataGridView1[34, t].Value.ToString() + " ,";
                        TransactionObj.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, t].Value.ToString());
                        TransactionLogString += " SubTotal : " + dataGridView1[35, t].Value.ToString() + " ,";
                        ObjChallan.ItemDetail.Add(TransactionObj);

                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End." );
                // A normal run returns false here; the catch below returns true.
                return ResultFlag;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Writes each item line of objI into the grid and then runs the grid recalculation. Every
        /// row gets the same Id argument in column 1, and Set_DataObject later reads that back as
        /// each line's Id.
        /// </summary>
        public void Fillgv(long Id, ABM6_Challan.Defination.Challan objI)
        {
            try
            {
                int i, GroupId;
                ABM6_Item.ItemGroup Gobj = new ABM6_Item.ItemGroup();
                ABM6_Item.Item Iobj = new ABM6_Item.Item();
                List<ChallanTransaction> ItemtList = new List<ChallanTransaction>();
                ItemtList = objI.ItemDetail;
                blnGridChanged = false;
                for (int t = 0; t < ItemtList.Count; t++)
                {
                    // Rows go in at t+1, so the existing row at index 0 stays first and loaded
                    // lines take indices 1 to Count; Rows.Insert requires the grid to already hold
                    // at least t+1 rows at each step.
                    dataGridView1.Rows.Insert(t + 1, 1);
                    // Column 0 gets a display number starting at 1; the line's own serial number
                    // goes to column 17.
                    dataGridView1[0, t + 1].Value = (t + 1);
                    i = Convert.ToInt32(ItemtList[t].ItemId__IT_ItemId.ToString());
                    // One item read per line, used only to fill the group number and group name in
                    // columns 2 and 3.
                    Iobj = Program.ObjItemDL.ReadItem_Grp_FillGV(i);
                    GroupId = Convert.ToInt32(Iobj.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[1, t + 1].Value = Id;
                    dataGridView1[2, t + 1].Value = GroupId;
                    dataGridView1[3, t + 1].Value = Iobj.GroupName;
                    dataGridView1[4, t + 1].Value = ItemtList[t].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, t + 1].Value = ItemtList[t].ItemName.ToString();
                    // Marks the row as an item line so Set_DataObject picks it up again.
                    dataGridView1[10, t + 1].Value = "I";
                    dataGridView1[11, t + 1].Value = ItemtList[t].Extra1__IT_Extra1;
                    dataGridView1[6, t + 1].Value = ItemtList[t].Desc1__IT_Desc1;
                    dataGridView1[7, t + 1].Value = ItemtList[t].Desc2__IT_Desc2;
                    dataGridView1[21, t + 1].Value = ItemtList[t].Desc3__IT_Desc3;
                    dataGridView1[23, t + 1].Value = ItemtList[t].Desc4__IT_Desc4;
                    dataGridView1[17, t + 1].Value = ItemtList[t].SrNo__IT_SrNo;
                    dataGridView1[31, t + 1].Value = ItemtList[t].RateType__IT_RateType.ToString();
                    dataGridView1[33, t + 1].Value = Convert.ToDouble(ItemtList[t].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, t + 1].Value = Convert.ToDouble(ItemtList[t].Pcs__IT_Pcs.ToString());
                    // The pcs cell shows the line's Extra1 text as its tooltip.
                    dataGridView1.Rows[t + 1].Cells[28].ToolTipText = ItemtList[t].Extra1__IT_Extra1;
                    dataGridView1[29, t + 1].Value = Convert.ToDouble(ItemtList[t].Mtrs__IT_Mtrs.ToString());
                    // Stock quantity is written to column 32, which Set_DataObject does not read
                    // back.
                    dataGridView1[32, t + 1].Value = ItemtList[t].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, t + 1].Value = ItemtList[t].Rate__IT_Rate.ToString();
                    dataGridView1[35, t + 1].Value = ItemtList[t].SubTotal__IT_SubTotal.ToString();
                }
                // Runs once after all rows are in place, passing "F" and the grid by reference.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through only digits, backspace and one decimal point: with "12" a '.' is accepted,
        /// but with "12.5" a second '.' is rejected. The check looks at the whole current text, so
        /// a '.' is refused even when the existing point is selected for replacement, and minus
        /// signs are always refused.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {

                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Reads two INI settings. PrintPreview defaults to "T", so the box is ticked unless the
        /// key says otherwise, and values other than "T" or "F" leave the box unchanged.
        /// DesignVisible defaults to empty, so the design label and box stay hidden unless the key
        /// is exactly "T".
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strVal = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanItemNew", "PrintPreview", "T");
                string Design = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                if (Design == "T")
                {
                    lblDesign.Visible = true;
                    txtDesign.Visible = true;
                }
                else
                {
                    lblDesign.Visible = false;
                    txtDesign.Visible = false;
                }
                if (strVal == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strVal == "F")
                {
                    chkPrintPreview.Checked = false;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// On load the theme is applied first, then the current user's rights are applied to the
        /// form's controls.
        /// </summary>
        private void frmNewChallanLamp_Load(object sender, EventArgs e)
        {
            try
            {
                // The start entry goes to the form log while the end entry goes to the general
                // log.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start." );
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End." );
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the customer lookup 130 to the right of and 90 below the container's corner, and
        /// limits it to the customer account group of the current company.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbContainer.Location.X + 130;
                alstCustomer.Y_Axis = gbContainer.Location.Y + 90;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                alstCustomer.objCmp = Program.MyCmp2;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The global selected customer id is updated even when no customer is chosen; the account
        /// is read only for a positive id.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedCustomerId = alstCustomer.SelId;
                string SelectedText = alstCustomer.SelText;
                long SelectedId = alstCustomer.SelId;
                if (SelectedId > 0)
                {
                    ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                    ObjAccount = Program.ObjAccountDL.ReadAccountNew(SelectedId);
                    // Agent, transport and city are copied from the customer's account, so they
                    // overwrite whatever was typed before the customer was picked.
                    alstAgent.SelId = (int.Parse(ObjAccount.AccDetails.AgentId1__AD_AgentId1.ToString()));
                    alstAgent.SelText = ObjAccount.AccDetails.AgentName1;
                    alstTrasport.SelText = ObjAccount.AccDetails.Transport__AD_Transport;
                    txtTransport.Text = ObjAccount.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = ObjAccount.AccDetails.City__AD_City;
                    // Any order number already entered is cleared when a customer is chosen.
                    txtOrderNo.Text = "";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the delivery lookup from keyword list 2, using each keyword's value as the text
        /// and its id as the value; the transport lookup below does the same with list 1.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {
                List<Keyword> objKeyword = new List<Keyword>();
                objKeyword = (Program.ObjKeywordDL.FillList(2));
                List<AmisysItem> LstKeyword = new List<AmisysItem>();
                for (int i = 0; i < objKeyword.Count; i++)
                {
                    LstKeyword.Add(new AmisysItem(objKeyword[i].KeyValue__Z_KeyValue, objKeyword[i].Id__Z_Id));
                }
                alstDelivery.Items = LstKeyword;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the sales combo from the accounts in the sales group, adding only those whose id
        /// equals the global sales account, and then shows the first added entry.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbSales.Items.Clear();
                string salesaccid = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                salesaccid = Program.oGlobal.SalesAcc.ToString();
                // Convert.ToInt64 on the global sales account text; a value that is not a whole
                // number throws and the combo stays empty.
                long SalesAccId = Convert.ToInt64(salesaccid.ToString());
                int SalesAccIndex = 0;

                List<ABM6_Account.Account> Saleslst = new List<ABM6_Account.Account>();
                Saleslst = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                if ((Saleslst.Count > 0))
                {
                    for (int i = 0; i < Saleslst.Count; i++)
                    {
                        // Only matching accounts are added, so the combo normally holds a single
                        // entry.
                        if (SalesAccId == Saleslst[i].Id__AM_AccId)
                        {
                            SalesAccIndex = i;
                            cmbSales.Items.Add(new AmisysItem(Saleslst[i].Name__AM_AccName.ToString(), Saleslst[i].Id__AM_AccId, Saleslst[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                        }
                    }
                    // If no account matches, the combo has no items and Items[0] throws, which the
                    // catch reports.
                    cmbSales.Text = cmbSales.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the agent lookup 360 to the right of and 120 below the container's corner, and
        /// limits it to the agent account group.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbContainer.Location.X + 360;
                alstAgent.Y_Axis = gbContainer.Location.Y + 120;
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
                alstAgent.objCmp = Program.MyCmp2;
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
                List<Keyword> objKeyword = new List<Keyword>();
                objKeyword = (Program.ObjKeywordDL.FillList(1));
                List<AmisysItem> LstKeyword = new List<AmisysItem>();
                for (int i = 0; i < objKeyword.Count; i++)
                {
                    LstKeyword.Add(new AmisysItem(objKeyword[i].KeyValue__Z_KeyValue, objKeyword[i].Id__Z_Id));
                }
                alstTrasport.Items = LstKeyword;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds every item group to the combo and shows the one whose id equals the global item
        /// group. For ids 5, 8 and 9 with a global value of 8, count becomes 1 and the second entry
        /// is shown.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                int count = 0;
                List<ABM6_Item.ItemGroup> lstItemGrp = new List<ABM6_Item.ItemGroup>();
                lstItemGrp = Program.ObjItemDL.ComboItemGroup();
                count = 0;
                if ((lstItemGrp.Count > 0))
                {
                    for (int i = 0; i < lstItemGrp.Count; i++)
                    {
                        // If several groups share the id, count ends on the last one; if none
                        // match, count stays 0 and the first entry is shown.
                        if (lstItemGrp[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            count = i;
                        }
                        cmbGroup.Items.Add(new AmisysItem(lstItemGrp[i].Name__IM_ItemName.ToString(), lstItemGrp[i].Id__IM_ItemId));
                    }
                    // A global item group of 0 always shows the first entry.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                    else
                    {
                        cmbGroup.Text = cmbGroup.Items[count].ToString();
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

/*
 * Runs a Windows Forms screen for entering an export invoice: header controls plus a grid of item
 * lines. Set_DataObject copies the header controls and every grid row tagged "I" in column 10 into
 * the shared ObjInvoice, calling SetChargesAndTotal between the two steps. Fillgv loads the grid
 * from a saved invoice, and Fill_DirectData_FromChallan loads it from challans read through
 * ObjChallanDL. All three rely on one fixed column layout, so a column moved in one method must be
 * moved in the others. Each method catches its own exceptions, shows the message in a MessageBox
 * and writes it to the exception log instead of throwing it on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ABM6_Voucher.DataLayer;
using ABM6_Account;
using System.Data.SqlClient;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;
using Weldano;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM6_Reference;


namespace ABM_6.Forms.Invoice
{
    public partial class frmNewExportInvoiceForFactory : Form
    {
        #region Variable Declaration Part

        private string LogMessage;
        /// <summary>
        /// Set_DataObject compares SaveFlag with "New" to decide whether to stamp the entry date,
        /// so an edit must set SaveFlag to some other value to keep the entry date already on
        /// ObjInvoice.
        /// </summary>
        public string Flag = "N";
        public string SaveFlag = "New";
        private bool blnGridChanged = false;
        public int IntRow = 0;
        /// <summary>
        /// Fill_DirectData_FromChallan reads the challan lines with this field, not with its own
        /// parameter, so the field must be set before that call.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        public string MasterLogString = "";
        public string TransactionLogString = "";
        public long GvId = 0;
        public long ItemId = 0;
        public int GrpId = 0;
        public int DesginId = 0;
        /// <summary>
        /// Filled by Set_DataObject, which rewrites the header values each time and empties and
        /// rebuilds the item list from the grid.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        string RD = "RD";
        /// <summary>
        /// Fill_DirectData_FromChallan declares a local with the same name, so that method never
        /// reads or changes this field.
        /// </summary>
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        #endregion

        #region Controls

        private System.ComponentModel.IContainer components = null;
        private Panel pnlButtons;
        private Button btnCancel;
        private Button btnSave;
        private TextBox txtid;
        private Panel pnlHeader;
        private Label lblHeader;
        private DateTimePicker dtpDate;
        private ObbeNix.ObbeNix alstDelivery;
        private Panel pnlFooter;
        private GroupBox gbMain;
        private Button btnDeliveryAt;
        private Button btnTransport;
        private CheckBox chkPrintPreview;
        private TextBox txtTotal;
        private TextBox txtP;
        private Label label24;
        private ComboBox cmbCashCredit;
        private GroupBox gbContainer;
        private ComboBox cmbTax2;
        private ComboBox cmbTax1;
        private Label label17;
        private ComboBox cmbInvType;
        private ComboBox cmbtaxtype;
        private Label label20;
        private ComboBox cmbSales;
        private Label label21;
        private Label label13;
        private GroupBox groupBox1;
        private TextBox txtBagsItem;
        private Label label36;
        private TextBox txtRate;
        private Label label16;
        private TextBox txtPcs;
        private Label label15;
        private ObbeNix.ObbeNix alstItem;
        private Label label22;
        private Label lblDesign;
        private Label label12;
        private Button btnAdd;
        private ComboBox cmbGroup;
        private Label label14;
        private TextBox txtDeliveryAt;
        private Label label8;
        private TextBox txtCity;
        private GroupBox groupBox2;
        private DataGridView dataGridView1;
        private TextBox txtRemarks;
        private DateTimePicker dtpLrDate;
        private TextBox txtInvNo;
        private TextBox txtInvoiceNo;
        private TextBox txtSuffix;
        private TextBox txtPrefix;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label6;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private TextBox txtPurchaseInvNo;
        private Label label26;
        private DateTimePicker dtpOrderDate;
        private TextBox txtOrderNo;
        private Label label27;
        private Label label43;
        private TextBox txtAgentComPer;
        private TextBox txtlrno;
        private TextBox txtChallanNo;
        private ObbeNix.ObbeNix alstAgent;
        private TextBox txtTermsOfPayment;
        private TextBox txtpymtdays;
        private Label label28;
        private Label label19;
        private ObbeNix.ObbeNix alstBags;
        private TextBox txtitemremarks2;
        private TextBox txtItemRemarks;
        private Label label7;
        private Button btnEdit;
        private TextBox txtTransport;
        private Label label5;
        private Label label23;
        private TextBox txtOtherRefNo;
        private Label label30;
        private Label label25;
        private Label label18;
        private Label label31;
        private TextBox txtFrom;
        private TextBox txtFlightNo;
        private TextBox txtDeliveryBy;
        private TextBox txtTo;
        private TextBox txtItemRemarksE;
        private Label label29;
        /// <summary>
        /// Its SelId and SelText carry the chosen customer; Set_DataObject refuses to build the
        /// invoice while SelText is empty.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstCustomer;

        #endregion

        #region Constructor Section

        public frmNewExportInvoiceForFactory()
        {
            // The control fields above stay null until this call builds the controls.
            InitializeComponent();
        }

        #endregion


        #region User Define Function Part

        public void Set_DataObject()
        {
            // The try block covers the whole method, so any failed parse or cast part way through
            // leaves ObjInvoice partly updated.
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                ABM6_Account.Account ObjAcc = new ABM6_Account.Account();
                // Returns after setting only the user and year, so every other ObjInvoice value
                // keeps what it held before and the caller gets no sign of this apart from the
                // message.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    alstCustomer.Focus();
                    return;
                }

                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric invoice number, which ends in the
                // catch block before any later field is set.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                // Taking the date part drops the time part.
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;


                // Reads the customer's account only to take its printing address for the invoice.
                ObjAcc = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));

                // A blank commission box skips the assignment, so ObjInvoice keeps its earlier
                // commission value instead of getting zero.
                if ((txtAgentComPer.Text != null) && (txtAgentComPer.Text.ToString() != ""))
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }

                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAcc.AccDetails.PrintingAddress__AD_PrintingAddress;

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;

                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";

                ObjInvoice.LRNo__IM_LRNo = txtlrno.Text.ToString();
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";

                // Any text other than exactly "Cash Sale", an empty box included, is stored as
                // "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text.ToString();
                // As with the commission, a blank payment-days box leaves the earlier value in
                // place; a non-numeric one throws and ends in the catch block.
                if ((txtpymtdays.Text != null) && (txtpymtdays.Text.ToString() != ""))
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                ObjInvoice.Remarks2__IM_Remarks2 = txtTermsOfPayment.Text.ToString();
                ObjInvoice.OtherRef__IM_OtherRef = txtOtherRefNo.Text.ToString();

                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;

                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                // Each combo box must have an AmisysItem selected; a null SelectedItem throws
                // here, and a Value that is not an integer makes int.Parse throw.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(((AmisysItem)cmbTax2.SelectedItem).Value.ToString());
                ObjInvoice.From__IM_From = txtFrom.Text.ToString();
                ObjInvoice.To__IM_To = txtTo.Text.ToString();
                ObjInvoice.DeliverdBy__IM_DeliverdBy = txtDeliveryBy.Text.ToString();
                ObjInvoice.BaleNo__IM_BaleNo = txtFlightNo.Text.ToString();
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // Runs after the header values are set and before the item list is rebuilt from
                // the grid.
                SetChargesAndTotal();


                int Cnt = ObjInvoice.InvoiceItemDetail.Count;
                if (Cnt > 0)
                {
                    // Removes from the last index down to 0, so each removal leaves the lower
                    // indices valid and the list ends up empty before the grid rows are added
                    // back.
                    for (int i = Cnt - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }

                }

                TransactionLogString = "frmNewExportInvoiceForFactory ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Every grid row is visited, but only rows whose column 10 reads "I" become
                // invoice lines; a row with a null cell in column 10 makes ToString throw and ends
                // in the catch block.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction objDetail = new ABM6_Invoice.Defination.InvoiceTransaction();

                        // Column map read here: 0 serial, 1 id, 4 item id, 5 item name, 6 ItemId1,
                        // 7 Desc2, 8 metres, 21 and 22 remarks, 28 pieces, 31 rate type, 33
                        // quantity, 34 rate, 35 sub total.
                        objDetail.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                        objDetail.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        objDetail.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        objDetail.ItemId1__IT_ItemId1 = Convert.ToInt64(dataGridView1[6, i].Value.ToString());
                        objDetail.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        objDetail.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        // Numeric cells are parsed from their text with Convert, so a cell holding
                        // a string such as "12.50" must match the current culture's number format.
                        objDetail.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[8, i].Value.ToString());
                        objDetail.Remark1__IT_Remark1 = dataGridView1[21, i].Value.ToString();
                        objDetail.Remark2__IT_Remark2 = dataGridView1[22, i].Value.ToString();
                        objDetail.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";
                        objDetail.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";

                        objDetail.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();

                        objDetail.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        objDetail.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";

                        ObjInvoice.InvoiceItemDetail.Add(objDetail);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";

                        // TransactionLogString is never reset inside the loop, so each write
                        // repeats the text of all earlier rows; after two rows, the second write
                        // holds both rows' text.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each line of objI is written into the grid at row j + 1, so row 0 stays as it was and
        /// the loaded lines fill rows 1 to Count.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                int GrpId;
                int GrpNo;
                ABM6_Item.ItemGroup objGrp = new ABM6_Item.ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                List<ABM6_Invoice.Defination.InvoiceTransaction> lstD = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                lstD = objI.InvoiceItemDetail;
                for (int j = 0; j < lstD.Count; j++)
                {
                    // Inserting at index j + 1 needs the grid to already hold at least j + 1 rows;
                    // for the first line that means one row must exist at index 0, or Insert
                    // throws.
                    dataGridView1.Rows.Insert(j + 1, 1);
                    dataGridView1[0, j + 1].Value = j + 1;

                    // The item id of the line is stored in GrpId and used to read the item, whose
                    // group number and group name fill columns 2 and 3.
                    GrpId = Convert.ToInt32(lstD[j].ItemId__IT_ItemId.ToString());

                    objItem = Program.ObjItemDL.ReadItem(GrpId);

                    GrpNo = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());

                    // Every loaded row gets the same Id argument in column 1, which Set_DataObject
                    // reads back as each line's id.
                    dataGridView1[1, j + 1].Value = Id;
                    dataGridView1[2, j + 1].Value = GrpNo;
                    dataGridView1[3, j + 1].Value = objItem.GroupName;
                    dataGridView1[4, j + 1].Value = lstD[j].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, j + 1].Value = lstD[j].ItemName.ToString();
                    // The "I" tag in column 10 is what makes Set_DataObject pick this row up again
                    // when saving.
                    dataGridView1[10, j + 1].Value = "I";
                    // Column 6 holds the bags (ItemId1), column 7 their remark (Desc2), as Set_DataObject reads them.
                    dataGridView1[6, j + 1].Value = lstD[j].ItemId1__IT_ItemId1.ToString();
                    dataGridView1[7, j + 1].Value = lstD[j].Desc2__IT_Desc2.ToString();
                    dataGridView1[21, j + 1].Value = lstD[j].Remark1__IT_Remark1;
                    dataGridView1[22, j + 1].Value = lstD[j].Remark2__IT_Remark2;
                    dataGridView1[8, j + 1].Value = lstD[j].Mtrs__IT_Mtrs;
                    // Column 9 gets "Y" only when the line's flag is exactly 1; a flag of 0, 2 or
                    // any other value gives "N".
                    if (lstD[j].Flag__IT_Flag == 1)
                    {
                        dataGridView1[9, j + 1].Value = "Y";
                    }
                    else
                    {
                        dataGridView1[9, j + 1].Value = "N";
                    }
                    dataGridView1[31, j + 1].Value = lstD[j].RateType__IT_RateType.ToString();
                    dataGridView1[33, j + 1].Value = Convert.ToDouble(lstD[j].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, j + 1].Value = Convert.ToDouble(lstD[j].Pcs__IT_Pcs.ToString());
                    dataGridView1[34, j + 1].Value = lstD[j].Rate__IT_Rate.ToString();
                    dataGridView1[35, j + 1].Value = lstD[j].SubTotal__IT_SubTotal.ToString();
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
        /// Lets through digits, backspace (character 8) and a single decimal point; for example,
        /// with "12.5" already in the box a second '.' is marked handled and dropped, while '7' is
        /// let through.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {

                // The check looks only at the text already in the box, so once it holds a '.'
                // every further '.' is rejected, wherever the caret is.
                if (t.Text.Contains('.') == true)
                {

                    if (((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8))
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    if (((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.'))
                        e.Handled = true;
                    else
                        e.Handled = false;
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
        /// Reads the print-preview setting from the company INI file, using "T" when the key is
        /// absent.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                String strINIHeaderPreviewSetting;
                String strINIDesignVisible;
                strINIHeaderPreviewSetting = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                strINIDesignVisible = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");

                // Only "T" and "F" change the check box; any other value leaves it as the designer
                // or an earlier call set it.
                if (strINIHeaderPreviewSetting == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strINIHeaderPreviewSetting == "F")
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
        /// Fills the header from the first challan returned for Id and the grid from the challan
        /// lines read for strChallanId.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.Challan> lstO = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
                String strINIcustmoreFlag;
                strINIcustmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");

                // When the INI flag is "T" the customer picker is disabled, so the customer taken
                // from the challan cannot be changed on this screen.
                if (strINIcustmoreFlag == "T")
                {
                    alstCustomer.Enabled = false;
                }
                else
                {
                    alstCustomer.Enabled = true;
                }

                lstO = ObjChallanDL.Read_ChallanForInvoice(Id);
                // Header values come only from the first challan; an empty result makes the index
                // throw and ends in the catch block.
                ObjOrder = lstO[0];
                string strChallanIds = "";
                string strBaleNo = "";
                // Builds comma-separated lists with a trailing comma that the steps below trim;
                // for example, invoice numbers 12 and 13 give "12,13," and then "12,13".
                for (int j = 0; j < lstO.Count; j++)
                {
                    strChallanIds = strChallanIds + lstO[j].InvoiceNumber__IM_InvoiceNo + ",";
                    strBaleNo = strBaleNo + lstO[j].BaleNo__IM_BaleNo + ",";
                }
                // The length check keeps Substring from being called with a length of -1 when no
                // challans were read.
                if (strChallanIds.Length > 0)
                {
                    strChallanIds = strChallanIds.Substring(0, strChallanIds.Length - 1);
                }
                if (strBaleNo.Length > 0)
                {
                    strBaleNo = strBaleNo.Substring(0, strBaleNo.Length - 1);
                }
                txtChallanNo.Text = strChallanIds.ToString();
                // int.Parse on the ToString of the customer id throws if that id is beyond the int
                // range.
                alstCustomer.SelId = int.Parse(ObjOrder.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjOrder.CustName.ToString();
                txtlrno.Text = ObjOrder.LRNo__IM_LRNo.ToString();
                dtpDate.Value = ObjOrder.Date__IM_Date;
                dtpLrDate.Value = ObjOrder.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjOrder.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjOrder.AgentName.ToString();
                alstDelivery.SelText = ObjOrder.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjOrder.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjOrder.Remarks1__IM_Remarks1;

                ABM6_Item.ItemGroup objGrp = new ABM6_Item.ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();

                List<ABM6_Challan.ChallanTransaction> lst1 = new List<ABM6_Challan.ChallanTransaction>();
                lst1 = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);
                int GrpId;
                int GrpNo;
                // Inserts at j + 1 as Fillgv does, so the grid needs a row at index 0 before the
                // first insert.
                for (int j = 0; j < lst1.Count; j++)
                {
                    dataGridView1.Rows.Insert(j + 1, 1);
                    dataGridView1[0, j + 1].Value = j + 1;

                    GrpId = Convert.ToInt32(lst1[j].ItemId__IT_ItemId.ToString());

                    objItem = Program.ObjItemDL.ReadItem(GrpId);

                    GrpNo = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());

                    // Column 1 holds the selected customer's id here, where Fillgv puts its Id
                    // argument.
                    dataGridView1[1, j + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, j + 1].Value = GrpNo;
                    dataGridView1[3, j + 1].Value = objItem.GroupName;
                    dataGridView1[4, j + 1].Value = lst1[j].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, j + 1].Value = lst1[j].ItemName.ToString();
                    dataGridView1[10, j + 1].Value = "I";
                    // Challan descriptions 1 to 3 fill columns 6 to 8, and description 3 also goes
                    // into column 21, which Set_DataObject reads as the first remark.
                    dataGridView1[6, j + 1].Value = lst1[j].Desc1__IT_Desc1;
                    dataGridView1[7, j + 1].Value = lst1[j].Desc2__IT_Desc2;
                    dataGridView1[8, j + 1].Value = lst1[j].Desc3__IT_Desc3;
                    dataGridView1[31, j + 1].Value = lst1[j].RateType__IT_RateType.ToString();
                    dataGridView1[21, j + 1].Value = lst1[j].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, j + 1].Value = lst1[j].Desc4__IT_Desc4;
                    dataGridView1[22, j + 1].Value = lst1[j].Remark2__IT_Remark2.ToString();
                    // Pieces are written to both quantity (33) and pieces (28); the later write to
                    // column 33 below replaces this double with the text form of the same number.
                    dataGridView1[33, j + 1].Value = Convert.ToDouble(lst1[j].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, j + 1].Value = Convert.ToDouble(lst1[j].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, j + 1].Value = Convert.ToDouble(lst1[j].Cut__IT_Cut.ToString());
                    dataGridView1[32, j + 1].Value = lst1[j].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, j + 1].Value = lst1[j].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, j + 1].Value = lst1[j].Rate__IT_Rate.ToString();
                    dataGridView1[35, j + 1].Value = lst1[j].SubTotal__IT_SubTotal.ToString();
                }
                int RowCnt = dataGridView1.Rows.Count;
                // Copies pieces and sub total from the grid's last row after the inserts, so that
                // row needs values in both columns or ToString throws and ends in the catch block.
                txtP.Text = dataGridView1[28, RowCnt - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, RowCnt - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Event Section
        private void frmNewExportInvoiceForFactory_Load(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Applies the theme first, then passes the form and the user's rights list to
                // UserStatus.
                Weldano.AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Puts the customer pop-up list 185 pixels right and 89 pixels below the container group
        /// box's top-left corner.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbContainer.Location.X + 185;
                alstCustomer.Y_Axis = gbContainer.Location.Y + 89;
                alstCustomer.objCmp = Program.MyCmp2;
                // Gives the list the company connection and the customer group number from the
                // global settings.
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                String text = alstCustomer.SelText;
                long Id = alstCustomer.SelId;
                // Only an id above zero reads the account; a zero or negative id leaves agent,
                // city and payment days as they were.
                if (Id > 0)
                {
                    ABM6_Account.Account objAcc = new ABM6_Account.Account();
                    objAcc = Program.ObjAccountDL.ReadAccountNew(Id);
                    // Replaces any agent picked before with the account's first agent, so choosing
                    // a customer overrides a manual agent choice.
                    alstAgent.SelId = int.Parse(objAcc.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = objAcc.AccDetails.AgentName1;
                    txtCity.Text = objAcc.AccDetails.City__AD_City;

                    // The account's credit days become the text that Set_DataObject later parses
                    // as payment days.
                    txtpymtdays.Text = objAcc.AccDetails.creditDays__AD_CreditDays.ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

    }
}

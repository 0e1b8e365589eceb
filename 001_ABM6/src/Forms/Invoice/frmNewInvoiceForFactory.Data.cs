/*
 * Holds the state of a factory sales invoice form and moves data between its controls and
 * ObjInvoice. Set_DataObject checks that a customer is picked, copies the header fields, calls
 * SetChargesAndTotal, then rebuilds the item list from grid rows marked "I". Fillgv fills the grid
 * the other way, using the same column layout. fill_comboSales and the picker handlers fill lists
 * and defaults from the account data and the company INI file. Every handler catches its own
 * exceptions and passes them to ShowError, which shows the message and writes it to the log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Challan.DataLayer;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    // Fields, controls, constructor and the members of the factory invoice that no piece holds,
    // written as its twin frmNewExportInvoiceForFactory has them, for its own grid (section
    // SalesInvoiceNew: bags id / name / quantity and stock flag Y/N in columns 6-9).
    public partial class frmNewInvoiceForFactory : Form
    {
        /// <summary>
        /// Last error text built by ShowError and then shown and logged.
        /// </summary>
        private string LogMessage;
        public string Flag = "N";
        /// <summary>
        /// Set_DataObject stamps the entry date only while this is "New"; any other value keeps the
        /// entry date already held by ObjInvoice.
        /// </summary>
        public string SaveFlag = "New";
        private bool blnGridChanged = false;
        public int IntRow = 0;
        public string strChallanId = "";
        public string DirectFlag = "F";
        /// <summary>
        /// Field initializers run before the constructor body, so this data layer object exists
        /// before the controls are created.
        /// </summary>
        ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);
        public long GvId = 0;
        public long ItemId = 0;
        public int GrpId = 0;
        /// <summary>
        /// Set_DataObject refills this invoice object on each call. Header fields it skips keep
        /// their earlier values, so its item list is cleared before it is rebuilt.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        string RD = "RD";
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();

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
        private GroupBox gbWork;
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
        private TextBox txtRcvdAmt;
        private Label label5;
        private Label label23;
        private TextBox txtDriverName;
        private Label label30;
        private Label label25;
        private Label label18;
        private Label label31;
        private TextBox txtFormNo;
        private ComboBox cmbstck;
        private ObbeNix.ObbeNix alstTransport;
        private ObbeNix.ObbeNix alstDriver;
        private Label lblRcvd;
        private Label label29;
        private ObbeNix.ObbeNixGrid alstCustomer;

        public frmNewInvoiceForFactory()
        {
            // The control fields above start as null; they must be created here before any method
            // of the form uses them.
            InitializeComponent();
        }

        /// <summary>
        /// Copies the header, as Fill_ControlsWithData reads it back, and the item rows (column 10
        /// "I") into ObjInvoice: the bags item goes to ItemId1, its name to Desc2, its quantity
        /// to Mtrs and the stock flag Y to Flag 1 (what Save_Factory takes out of stock).
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                // Returns before anything is copied, so ObjInvoice keeps its previous contents.
                // The method is void, so the caller cannot tell this case from a successful copy.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    return;
                }
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // An empty or non-numeric invoice number throws here. The catch then reports it,
                // and the remaining header fields and the item list are left as they were.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text;
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                ObjInvoice.From__IM_From = txtFormNo.Text;
                // Reads the customer account again, only to take its printing address.
                ObjInvoice.CustomerAdd__IM_CustAdd = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId)).AccDetails.PrintingAddress__AD_PrintingAddress;
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                // Unlike the entry date, the modified date is set on every call, whether the
                // invoice is new or an edit.
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                ObjInvoice.LRNo__IM_LRNo = txtlrno.Text;
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                // Any other text, including an empty one, is stored as "Credit".
                ObjInvoice.CashCredit__IM_CashCredit = cmbCashCredit.Text == "Cash Sale" ? "Cash" : "Credit";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                // When the box is empty the commission is not assigned, so an earlier value on
                // ObjInvoice stays.
                if (txtAgentComPer.Text != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text);
                }
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                ObjInvoice.PartyId__IM_CPartyId = alstDriver.SelId;
                ObjInvoice.HasteId__IM_HasteId = alstTransport.SelId;
                ObjInvoice.HasteName = alstTransport.SelText;
                // Same rule for payment days: an empty box leaves the previous value.
                if (txtpymtdays.Text != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text);
                }
                ObjInvoice.Remarks2__IM_Remarks2 = txtTermsOfPayment.Text;
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text;
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                // Each combo holds AmisysItem objects whose Value is parsed as an int. With no
                // selection, SelectedItem is null and the cast throws into the catch.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(((AmisysItem)cmbTax2.SelectedItem).Value.ToString());

                // Runs before the item rows are copied, so it sees the item list from the previous
                // call.
                SetChargesAndTotal();

                // Without this, each call would append the grid rows again and duplicate the
                // lines.
                ObjInvoice.InvoiceItemDetail.Clear();
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Only rows with "I" in column 10 become invoice lines; blank rows or rows
                    // with other markers are skipped.
                    if (Convert.ToString(dataGridView1[10, i].Value) != "I")
                    {
                        continue;
                    }
                    ABM6_Invoice.Defination.InvoiceTransaction T = new ABM6_Invoice.Defination.InvoiceTransaction();
                    T.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                    T.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                    T.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                    T.ItemName = dataGridView1[5, i].Value.ToString();
                    // An empty bags id cell becomes "0" and is stored as 0, the same value Fillgv
                    // writes back for a line with no bags item.
                    T.ItemId1__IT_ItemId1 = Convert.ToInt64(Convert.ToString(dataGridView1[6, i].Value) == "" ? "0" : dataGridView1[6, i].Value.ToString());
                    T.Desc2__IT_Desc2 = Convert.ToString(dataGridView1[7, i].Value);
                    // An empty quantity cell leaves Mtrs at the default of the new transaction.
                    if (Convert.ToString(dataGridView1[8, i].Value) != "")
                    {
                        T.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[8, i].Value.ToString());
                    }
                    // Only the exact text "Y" gives 1; "N", an empty cell or any other text gives
                    // 0.
                    T.Flag__IT_Flag = Convert.ToString(dataGridView1[9, i].Value) == "Y" ? 1 : 0;
                    T.Remark1__IT_Remark1 = Convert.ToString(dataGridView1[21, i].Value);
                    T.Remark2__IT_Remark2 = Convert.ToString(dataGridView1[22, i].Value);
                    // These cells are read without an empty check, so each must hold a number. A
                    // null or text value throws, and the catch stops the copy part way through the
                    // list.
                    T.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                    T.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                    T.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                    T.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                    T.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                    ObjInvoice.InvoiceItemDetail.Add(T);
                }
            }
            catch (Exception ex)
            {
                // After an exception ObjInvoice may be half filled, with the item list holding
                // only the rows copied before the failure.
                ShowError(ex);
            }
        }

        /// <summary>Loads the saved lines of objI into the grid from row 1 on, as Set_DataObject reads them.</summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<ABM6_Invoice.Defination.InvoiceTransaction> lstD = objI.InvoiceItemDetail;
                for (int j = 0; j < lstD.Count; j++)
                {
                    // The item is read only to get its group number and group name for columns 2
                    // and 3.
                    ABM6_Item.Item objItem = Program.ObjItemDL.ReadItem(Convert.ToInt32(lstD[j].ItemId__IT_ItemId.ToString()));
                    // Lines start at row 1, so row 0 keeps whatever it held before. For three
                    // lines the rows are 1, 2 and 3, with serial numbers 1, 2 and 3. Inserting
                    // shifts any existing rows down.
                    dataGridView1.Rows.Insert(j + 1, 1);
                    dataGridView1[0, j + 1].Value = j + 1;
                    // Column 1 gets the Id argument on every row, not an id taken from the line
                    // itself.
                    dataGridView1[1, j + 1].Value = Id;
                    dataGridView1[2, j + 1].Value = objItem.GroupNo__IM_GrpNo;
                    dataGridView1[3, j + 1].Value = objItem.GroupName;
                    dataGridView1[4, j + 1].Value = lstD[j].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, j + 1].Value = lstD[j].ItemName;
                    dataGridView1[6, j + 1].Value = lstD[j].ItemId1__IT_ItemId1.ToString();
                    dataGridView1[7, j + 1].Value = lstD[j].Desc2__IT_Desc2;
                    dataGridView1[8, j + 1].Value = lstD[j].Mtrs__IT_Mtrs;
                    // Reverses the mapping of Set_DataObject: 1 shows as "Y" and any other value
                    // as "N".
                    dataGridView1[9, j + 1].Value = lstD[j].Flag__IT_Flag == 1 ? "Y" : "N";
                    // Without this marker Set_DataObject would skip the row when the invoice is
                    // saved again.
                    dataGridView1[10, j + 1].Value = "I";
                    dataGridView1[21, j + 1].Value = lstD[j].Remark1__IT_Remark1;
                    dataGridView1[22, j + 1].Value = lstD[j].Remark2__IT_Remark2;
                    dataGridView1[28, j + 1].Value = lstD[j].Pcs__IT_Pcs;
                    dataGridView1[31, j + 1].Value = lstD[j].RateType__IT_RateType;
                    dataGridView1[33, j + 1].Value = lstD[j].InvQty__IT_InvQty;
                    dataGridView1[34, j + 1].Value = lstD[j].Rate__IT_Rate.ToString();
                    dataGridView1[35, j + 1].Value = lstD[j].SubTotal__IT_SubTotal.ToString();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        /// <summary>Lets through digits, backspace and one decimal point.</summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            // dot is true only for a '.' typed while the text has no dot yet. With "12.5" in the
            // box, a second '.' gives false and the key is blocked. Character 8 is backspace. t is
            // only read, although it is passed by ref.
            bool dot = !t.Text.Contains('.') && e.KeyChar == '.';
            e.Handled = (e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && !dot;
        }

        /// <summary>Ticks print preview from [SalesInvoiceNew] PrintPreview ("T" by default).</summary>
        public void Fill_PrintPreview_CheckBox()
        {
            string S1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
            // Any value other than "T" or "F" leaves the checkbox as it was.
            if (S1 == "T")
            {
                chkPrintPreview.Checked = true;
            }
            else if (S1 == "F")
            {
                chkPrintPreview.Checked = false;
            }
        }

        /// <summary>
        /// Lists the sales accounts of the tax type and invoice type picked, the one of
        /// [SalesInvoiceNew] SalesAccId first chosen.
        /// </summary>
        public void fill_comboSales(long SalesId1, int SalesId2)
        {
            try
            {
                cmbSales.Items.Clear();
                // A non-numeric INI value throws here and the combo stays empty after the Clear
                // above.
                long SalesAccId = Convert.ToInt64(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "0"));
                int x = 0;
                List<ABM6_Account.Account> lst = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpSales.ToString(), SalesId1, SalesId2);
                for (int i = 0; i < lst.Count; i++)
                {
                    // When no account matches, x stays 0 and the first account is chosen. When
                    // several match, the last one wins.
                    if (SalesAccId == lst[i].Id__AM_AccId)
                    {
                        x = i;
                    }
                    // Each entry carries the account's tax type id and tax percent along with its
                    // name and id.
                    cmbSales.Items.Add(new AmisysItem(lst[i].Name__AM_AccName.ToString(), lst[i].Id__AM_AccId, "0", lst[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", lst[i].AccDetails.TaxPer__AD_TaxPer));
                }
                // With no accounts the combo stays empty; indexing Items[x] would throw.
                if (cmbSales.Items.Count > 0)
                {
                    // Selects the entry by setting the combo text to that entry's string.
                    cmbSales.Text = cmbSales.Items[x].ToString();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void frmNewInvoiceForFactory_Load(object sender, EventArgs e)
        {
            try
            {
                // The theme is applied first and the user's rights afterwards, so the rights are
                // applied to controls that are already themed.
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void alstCustomer_ShowList()
        {
            // Places the drop-down list at fixed offsets of 185 and 89 from the gbWork group box.
            alstCustomer.X_Axis = gbWork.Location.X + 185;
            alstCustomer.Y_Axis = gbWork.Location.Y + 89;
            alstCustomer.objCmp = Program.MyCmp2;
            // Limits the list to accounts in the customer group.
            alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
        }

        /// <summary>Takes the customer's agent, city and credit days.</summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                long Id = alstCustomer.SelId;
                // A selection id of 0 or less leaves agent, city and payment days unchanged.
                if (Id > 0)
                {
                    ABM6_Account.Account objAcc = Program.ObjAccountDL.ReadAccountNew(Id);
                    // Overwrites any agent already chosen with the customer's first agent.
                    alstAgent.SelId = int.Parse(objAcc.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = objAcc.AccDetails.AgentName1;
                    txtCity.Text = objAcc.AccDetails.City__AD_City;
                    // Replaces whatever payment days were typed with the customer's credit days,
                    // which Set_DataObject then parses.
                    txtpymtdays.Text = objAcc.AccDetails.creditDays__AD_CreditDays.ToString();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void alstAgent_ShowList()
        {
            // Rebuilds the agent list from the agent group each time the list is shown.
            alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
        }

        private void alstDelivery_ShowList()
        {
            // Builds the delivery list from keyword list 2, with each keyword's value as the text
            // and its id as the value.
            List<ABM6_Item.Keyword> LstKeyword = Program.ObjKeywordDL.FillList(2);
            List<AmisysItem> Lst = new List<AmisysItem>();
            for (int i = 0; i < LstKeyword.Count; i++)
            {
                Lst.Add(new AmisysItem(LstKeyword[i].KeyValue__Z_KeyValue, LstKeyword[i].Id__Z_Id));
            }
            alstDelivery.Items = Lst;
        }

        private void ShowError(Exception ex)
        {
            // Produces text such as "Err ~ <form Name> ~  <message> Source : <source>", with two
            // spaces after the second tilde.
            LogMessage = "Err ~ " + this.Name + " ~  " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
    }
}

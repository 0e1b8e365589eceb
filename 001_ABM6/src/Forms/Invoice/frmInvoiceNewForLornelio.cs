/*
 * Runs a Windows Forms sales-invoice entry screen. On first activation it builds the grid columns
 * and fills the tax, cash/credit, item-group and unit combos; the user then picks a customer, an
 * order, header details and item lines. Choosing a customer resets line fields, loads transport,
 * city and credit days for a new invoice, and refills the order-number combo; choosing an item
 * copies its sale rate, unit and description into the line fields. The transport and delivery text
 * boxes open a modal keyword picker and take back the chosen text. The public string flags
 * SaveFlag, DirectFlag and TabFlag decide which controls are locked and how Enter behaves, and
 * each handler catches its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using System.Data.SqlClient;

namespace ABM_6.Forms.Invoice
{
    using Item = ABM6_Item.Item;
    public partial class frmInvoiceNewForLornelio : Form
    {
        public int Introw;
        public long ItemId;
        public string InvType;
        public int InvNo;
        public string InvSuffix;
        public long Challanid;
        public DateTime EditChallanDate;
        /// <summary>
        /// Shared buffer for the error text that each catch block builds, shows and logs; it holds
        /// only the latest error.
        /// </summary>
        private string LogMessage;

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.TextBox txtPaymtDays;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.DateTimePicker dtpLRDate;
        private System.Windows.Forms.DateTimePicker dtpOADate;
        private System.Windows.Forms.DateTimePicker dtpGPDate;
        private System.Windows.Forms.DateTimePicker dtporderdate;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txtfromtype;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox txtLRno;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.ComboBox cmbcash;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.ComboBox cmbTax2;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.TextBox txtTo;
        private System.Windows.Forms.TextBox txtdocthrough;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox txtBoxNo;
        private System.Windows.Forms.TextBox txtFrom;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.ComboBox cmbTax1;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txtremarks;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox txtorderno;
        private System.Windows.Forms.Label lbllrno;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.DateTimePicker dtpInvoiceDate;
        private System.Windows.Forms.TextBox txtchallanno;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.TextBox txtPymtterms;
        private System.Windows.Forms.DateTimePicker dtpPymtDueDate;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.ComboBox cmbGpNo;
        private System.Windows.Forms.ComboBox cmbOANo;
        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtpendingqty;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtrcvdqty;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtOrderqty;
        private System.Windows.Forms.Label lblorder;
        private System.Windows.Forms.Label lblgp;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbTax3;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private ObbeNix.WeldanoItemListGrid alstItem;
        /// <summary>
        /// Customer picker; the alstCustomer_ methods below position it before it opens and react
        /// to a selection.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstCustomer;

        public string stringKeyValue = "";
        bool blnGridChanged = false;
        bool blnFormInitialised = false;
        /// <summary>
        /// Screen mode, compared against "New", "Edit" and "View": View disables Add and Save, Edit
        /// locks the customer picker and skips account defaults, and New loads those defaults on
        /// customer selection.
        /// </summary>
        public string SaveFlag = "New";
        public string Flag = "N";
        public int SRFlag = 0;
        long SelectedOrderId = 0;
        long SelectedGPId = 0;
        public long GvId = 0;
        /// <summary>
        /// Invoice whose lines FillGV reloads in Edit mode when neither EDITOrderId nor EDITGpId is
        /// set.
        /// </summary>
        public long InvoiceId = 0;
        public int GrpId = 0;
        public string EditFlag = "T";
        /// <summary>
        /// Order tied to the invoice being edited; it is passed with the customer id to the
        /// order-number read, and when it and EDITGpId are both 0 the grid is reloaded from
        /// InvoiceId.
        /// </summary>
        public long EDITOrderId = 0;
        public long EDITGpId = 0;
        public int EditSrNo = 0;
        public long EditItemId = 0;
        public int EditSRFlag = 0;
        public string EditChallanNO = "";
        bool Result = false;
        bool ResultFlag = true;
        public string strChallanId = "";
        /// <summary>
        /// When "T", Activated disables the customer picker, the gate-pass and order combos and the
        /// order number box.
        /// </summary>
        public string DirectFlag = "F";
        public long strorderid = 0;
        public int SelectedChallanNo = 0;
        string DirectInvoicechallanid = "";
        /// <summary>
        /// Settings file that FillOAnO reads the order prefix from; it is separate from the company
        /// settings file used for print preview and the item filter.
        /// </summary>
        public string IniPath = "";
        public string custrefno = "";
        public string PrintAfterSave = "";
        public string PrintFlag = "";
        public double gatepassqty = 0;
        public double orderQty1 = 0;
        public double ProceeOrderQty = 0;
        public double ProcessChallanQty = 0;
        public string editdirectChallanNo = "";
        /// <summary>
        /// When "T", the form's KeyPress handler turns Enter into Tab.
        /// </summary>
        public string TabFlag = "T";

        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        IxveRix.Defination.Order ObjOrder = new IxveRix.Defination.Order();
        ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        string strchallanid = "";
        public string EditItemFalg = "T";

        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

        public string DeleteFlag = "F";

        private System.ComponentModel.IContainer components = null;

        public frmInvoiceNewForLornelio()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Applies the theme and the user-rights status to the form and logs start and end;
        /// Activated repeats both steps on every activation.
        /// </summary>
        private void frmInvoiceNewForLornelio_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }

            catch (Exception ex)
            {
                // The error text names the form and the running method through reflection, then
                // goes to a message box and to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// This runs on every activation. Columns, controls and all combos are built only on
        /// the first activation, so an entry survives a message box or a picker.
        /// </summary>
        private void frmInvoiceNewForLornelio_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Makes btnCancel the form's cancel button; its handler asks for confirmation
                // before closing.
                this.CancelButton = btnCancel;
                if (!blnFormInitialised)
                {
                    blnFormInitialised = true;
                    AddColumns();
                    Clear_Controls();
                    Fill_CmbTaxType();
                    FillCashCredit();
                    Fill_ComboItemGrp();
                    Fill_ComboUnit();
                    // The line entry starts in add mode ("N").
                    Flag = "N";
                }

                // View mode leaves the form readable but blocks adding lines and saving.
                if (SaveFlag == "View")
                {
                    btnAdd.Enabled = false;
                    btnSave.Enabled = false;                  
                }
                // In Edit the customer cannot be changed, because a new selection would reset line
                // fields and rebuild the order list through alstCustomer_SelIndexChanged.
                if (SaveFlag == "Edit")
                {
                    alstCustomer.Enabled = false;
                }
                if (DirectFlag == "T")
                {
                    alstCustomer.Enabled = false;
                    cmbGpNo.Enabled = false;
                    cmbOANo.Enabled = false;
                    txtorderno.Enabled = false;
                }

                // The total and the box beside it are re-enabled and made editable on every
                // activation, overriding whatever Clear_Controls or the mode checks left.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);

                txtTotal.TextAlign = HorizontalAlignment.Right;

                string strRdPreview = "";

                // Print-preview default comes from the company settings file, with "T" passed as
                // the fallback; any value other than "T" unchecks the box.
                strRdPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNewLornelio", "PrintPreview", "T");

                if (strRdPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                // Entry starts at the customer picker.
                alstCustomer.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Only an explicit No keeps the form open; any other result falls through and
                // closes it.
                DialogResult result = MessageBox.Show("Do You want to Close ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result != DialogResult.No) { }
                else return;

                dtpInvoiceDate.Value = DateTime.Today;
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Handles keys at form level: character 27 (Escape) closes the form, and while TabFlag is
        /// "T" character 13 (Enter) is sent on as Tab, so fields can be walked with Enter.
        /// </summary>
        private void frmInvoiceNewForLornelio_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)27)
                {
                    this.Close();
                }
                if (TabFlag == "T")
                {
                    if (e.KeyChar == 13) // Enter Key
                    {
                        SendKeys.Send("{TAB}");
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
        /// A key in the transport box opens a modal keyword picker filled from keyword group 12,
        /// the same number as intKeyNo. The picker is placed relative to gbWork, and the chosen
        /// entry's text is written back before focus moves on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {


                string Input_text = txtTransport.Text.ToString();
                AmisysItem Selected_Item;

                ABM_6.MDI.frmList frmItem = new ABM_6.MDI.frmList();
                frmItem.strKeyCode = "Transport";
                frmItem.Text = "Transport";
                frmItem.intKeyNo = 12;

                // Key codes 65–90 are A–Z; such a key seeds the picker's search text with its
                // letter, so pressing K gives "K". Other keys start the picker with empty search
                // text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmItem.InputText = e.KeyCode.ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmItem.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmItem.InputText = "";
                }
                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                // Each keyword becomes a list entry that carries its value text and group number.
                lstKeyword = Program.ObjKeywordDL.FillList(12L);
                List<AmisysItem> Itemlst = new List<AmisysItem>();
                for (int j = 0; j < lstKeyword.Count; j++)
                {
                    Itemlst.Add(new AmisysItem(lstKeyword[j].KeyValue__Z_KeyValue, lstKeyword[j].GrpNo__Z_GrpNo));
                }
                frmItem.Myitems = Itemlst;
                frmItem.X_Axis = gbWork.Location.X + 145;
                frmItem.Y_Axis = gbWork.Location.Y + 70;
                frmItem.W_Width = 320;
                frmItem.H_Height = 350;
                // ShowDialog blocks until the picker closes, so SelItem is read only after the
                // user has chosen.
                frmItem.ShowDialog();


                Selected_Item = frmItem.SelItem;
                txtTransport.Text = Selected_Item.Text;
                // Tab moves to the next field once the choice is written.
                SendKeys.Send("{TAB}");
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same picker flow as transport, but over keyword group 11 with key code "DeliveryAt";
        /// here only letters A–Z set the search text, and other keys leave the picker's own
        /// starting text.
        /// </summary>
        private void txtFrom_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem Selected_Item;

                ABM_6.MDI.frmList frmItem = new ABM_6.MDI.frmList();
                frmItem.strKeyCode = "DeliveryAt";
                frmItem.intKeyNo = 11;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmItem.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(11L);
                List<AmisysItem> Itemlst = new List<AmisysItem>();
                for (int j = 0; j < lstKeyword.Count; j++)
                {

                    Itemlst.Add(new AmisysItem(lstKeyword[j].KeyValue__Z_KeyValue, lstKeyword[j].GrpNo__Z_GrpNo));


                }
                frmItem.Myitems = Itemlst;
                frmItem.X_Axis = gbWork.Location.X + 145;
                frmItem.Y_Axis = gbWork.Location.Y + 95;
                frmItem.W_Width = 300;
                frmItem.H_Height = 350;
                frmItem.ShowDialog();


                Selected_Item = frmItem.SelItem;
                txtFrom.Text = Selected_Item.Text;
                SendKeys.Send("{TAB}");
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shares keyword group 11 with txtFrom; only the picker's X offset differs (375 against
        /// 145), which places it further right.
        /// </summary>
        private void txtTo_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem Selected_Item;

                ABM_6.MDI.frmList frmItem = new ABM_6.MDI.frmList();
                frmItem.strKeyCode = "DeliveryAt";
                frmItem.intKeyNo = 11;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmItem.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(11L);
                List<AmisysItem> Itemlst = new List<AmisysItem>();
                for (int j = 0; j < lstKeyword.Count; j++)
                {
                    Itemlst.Add(new AmisysItem(lstKeyword[j].KeyValue__Z_KeyValue, lstKeyword[j].GrpNo__Z_GrpNo));
                }
                frmItem.Myitems = Itemlst;
                frmItem.X_Axis = gbWork.Location.X + 375;
                frmItem.Y_Axis = gbWork.Location.Y + 95;
                frmItem.W_Width = 300;
                frmItem.H_Height = 350;
                frmItem.ShowDialog();


                Selected_Item = frmItem.SelItem;
                txtTo.Text = Selected_Item.Text;
                SendKeys.Send("{TAB}");
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region  customer combo control

        /// <summary>
        /// Prepares the customer picker before it opens: its position relative to gbWork, the
        /// shared company object, and the customer account group passed as the string GrpNo.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 155;
                alstCustomer.Y_Axis = gbWork.Location.Y + 90;

                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reacts to a customer choice. Line fields are reset, and for a new invoice account
        /// defaults are loaded and the order list is refilled. With no customer, the source combos
        /// and the grid are reset. In Edit, a non-order invoice is reloaded.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                // Clear_GridText runs before any branch, whatever the selection.
                Clear_GridText();

                if (alstCustomer.SelId > 0)
                {
                    ABM6_Account.Account ObjAct = new ABM6_Account.Account();
                    // Account defaults are loaded only for a new invoice; Edit keeps the stored
                    // header values.
                    if (SaveFlag == "New")
                    {
                        // ReadAccountNew takes the picker id cast to long, and the transport and
                        // city boxes are overwritten with the account's values.
                        ObjAct = Program.ObjAccountDL.ReadAccountNew((long)alstCustomer.SelId);
                        txtTransport.Text = ObjAct.AccDetails.Transport__AD_Transport.ToString();
                        txtCity.Text = ObjAct.AccDetails.City__AD_City;
                    }

               
            // The order list is rebuilt for the selected customer in every mode.
            FillOAnO();
                
                    
                   
                    // Credit days are read from ObjAct only for a new invoice. In Edit, ObjAct is
                    // the freshly constructed Account, so the value on the form is kept.
                    if (SaveFlag == "New")
                    {
                        txtPaymtDays.Text = ObjAct.AccDetails.creditDays__AD_CreditDays.ToString();
                    }
                }
                else
                {
                    // With no customer (SelId 0 or below), both source combos drop back to a lone
                    // "----" entry with value 0 and the grid is emptied.
                    cmbOANo.Items.Clear();
                    cmbOANo.Items.Add(new AmisysItem("----", 0));

                    cmbGpNo.Items.Clear();
                    cmbGpNo.Items.Add(new AmisysItem("----", 0));
                    txtchallanno.Text = "";
                    txtorderno.Text = "";
                    dataGridView1.Rows.Clear();
                    // Clearing Columns drops the column definitions as well, so AddColumns must
                    // run again before rows can be added.
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                // In Edit, an invoice not raised from an order or gate pass (both ids 0) has its
                // lines reloaded from InvoiceId; this runs even when SelId is 0.
                if (SaveFlag == "Edit")
                {
                    if (EDITOrderId == 0 && EDITGpId == 0)
                    {
                        FillGV(InvoiceId);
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
        /// Refills the order-number combo for the selected customer. Each record read back becomes
        /// an entry whose value is the record Id and which also carries the order number and short
        /// order date; a "----" placeholder comes first.
        /// </summary>
        public void FillOAnO()
        {
            try
            {

                List<ABM6_Invoice.Defination.Invoice> aobj_list = new List<ABM6_Invoice.Defination.Invoice>();

                // The order prefix is read from the IniPath settings file, section
                // "SalesOrderNew", with "O" as fallback, and is passed to the read along with the
                // customer and EDITOrderId.
                string getName = ClassLibrary1.INIAccess.INIRead(IniPath, "SalesOrderNew", "Prefix", "O");

                aobj_list = Program.ObjInvoiceDL.ReadOANoforLornelio(alstCustomer.SelId, EDITOrderId, getName);
                cmbOANo.Items.Clear();
                // Placeholder at index 0 with value 0 stands for "no order".
                cmbOANo.Items.Add(new AmisysItem("----", 0));
                for (int i = 0; i < aobj_list.Count; i++)
                {
                    // Entries with a suffix show Prefix-Number-Suffix and the rest Prefix-Number,
                    // each followed by two spaces and the order no. in brackets; prefix O, number
                    // 15, suffix A and order PO7 give "O-15-A  (PO7)".
                    if (aobj_list[i].Suffix__IM_Suffix != null && aobj_list[i].Suffix__IM_Suffix.ToString() != "")
                    {
                        cmbOANo.Items.Add(new AmisysItem(aobj_list[i].Prefix__IM_Prefix + "-" + aobj_list[i].InvoiceNumber__IM_InvoiceNo + "-" + aobj_list[i].Suffix__IM_Suffix + "  (" +  aobj_list[i].OrderNo__IM_OrderNo + ")", aobj_list[i].Id__IM_Id, aobj_list[i].OrderNo__IM_OrderNo, 0, aobj_list[i].OrderDate__IM_OrderDate.ToShortDateString(),0));
                    }
                    else
                    {
                        cmbOANo.Items.Add(new AmisysItem(aobj_list[i].Prefix__IM_Prefix  + "-" + aobj_list[i].InvoiceNumber__IM_InvoiceNo + "  (" + aobj_list[i].OrderNo__IM_OrderNo + ")", aobj_list[i].Id__IM_Id, aobj_list[i].OrderNo__IM_OrderNo,  0, aobj_list[i].OrderDate__IM_OrderDate.ToShortDateString(), 0));
                    }
                }
                // The count is at least 1 once the placeholder is added, so after every refill the
                // combo shows "----".
                if (cmbOANo.Items.Count > 0)
                {
                    cmbOANo.Text = cmbOANo.Items[0].ToString();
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
        /// Enter in the customer picker moves focus onward as Tab.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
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

        #region   Item  combo  control *********************

        /// <summary>
        /// Rebuilds the group combo with "---All---" (value 0) at index 0 and then one entry per
        /// group, and shows the group whose id equals Program.oGlobal.ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> List = new List<ItemGroup>();
                List = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("---All---", 0));
                // With no groups only "---All---" is added, and Text is left as it was.
                if (List.Count > 0)
                {
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                    for (int i = 0; i < List.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(List[i].Name__IM_ItemName.ToString(), List[i].Id__IM_ItemId));

                        // The index is i + 1 because of the "---All---" entry, so a match at i = 2
                        // shows Items[3]. If several match, the last one wins; if none match,
                        // "---All---" stays shown.
                        if (List[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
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
        /// Readies the item picker before it opens. GrpNo is the selected group's value as text, so
        /// "---All---" passes "0". SearchFlag is the company setting Common/ItemFilter as text,
        /// with "false" as fallback.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 165;
                alstItem.Y_Axis = gbWork.Location.Y + 690;

                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_SelIndexChanged()
        {
            try
            {
                // The selected id goes to Program.oGlobal.SelectedItemId before any check, so it
                // becomes 0 when the selection is cleared.
                Program.oGlobal.SelectedItemId = alstItem.SelId;

                Item ObjItem = new Item();

                if (alstItem.SelId != 0)
                {
                    ObjItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));

                    // Rate, unit and description are filled only for items with a non-zero first
                    // sale rate; a zero-rate item leaves the previous line values in place.
                    if (ObjItem.SaleRate1__IM_SRate1 != 0)
                    {
                        txtRate.Text = ObjItem.SaleRate1__IM_SRate1.ToString();
                        cmbUnit.Text = ObjItem.UnitName.ToString();
                        txtItemRemarks.Text = ObjItem.ItemDesc__IM_ItemDesc.ToString();
                    }
                }
                else
                {
                    // With no item only the rate is cleared; unit and description keep their
                    // values.
                    txtRate.Text = "";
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

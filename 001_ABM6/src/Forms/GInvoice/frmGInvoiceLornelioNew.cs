/*
 * Drives a Windows Forms screen for entering a goods invoice for a customer. On its first
 * activation it builds the item grid, fills the tax type, cash/credit, item group and unit combos,
 * and reads the print preview default from the company INI file. Picking a customer copies
 * transport, city, GST state code and registration type from the account for a new invoice. It
 * then refills the order combo through FillOAnO and, in Edit mode with no linked order or gate
 * pass, reloads the grid through FillGV. The caller must set mode fields such as SaveFlag and
 * DirectFlag before the first activation, because the activation handler reads them once; each
 * handler catches its own exceptions, shows them and logs them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using IxveRix;
using ABM6_Challan;
using ABM6_Item;
using ABM6_Reference;
using Weldano;
using System.Reflection;
using System.Linq;
using Newtonsoft.Json;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLornelioNew : Form
    {
        public int Introw=0;
        public long ItemId = 0;
       public string InvType ;
       public int  InvNo;
        public string InvSuffix;
        public string stringKeyValue = "";
        private bool blnGridChanged = false;
        /// <summary>
        /// Set on the first Activated event so that the one-time setup does not run again each time
        /// the window regains focus.
        /// </summary>
        private bool blnActivatedOnce = false;
        /// <summary>
        /// Holds invoice and order data objects that are created when the form is constructed.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        IxveRix.Defination.Order ObjOrder = new IxveRix.Defination.Order();
        /// <summary>
        /// Field initializers run before the constructor body, so Program.MyCmp2 and
        /// Program.oGlobal must already be set up when this form is created.
        /// </summary>
        ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Mode switch read by the handlers. "New" fills header fields from the customer account,
        /// "Edit" locks the customer picker, and "View" disables adding and saving.
        /// </summary>
        public string SaveFlag = "New";
        string strchallanid = "";
        public long Challanid = 0;
        public string Flag = "N";
        public int SRFlag = 0;
        public string EditItemFalg = "T";
        long SelectedOrderId = 0;
        long SelectedGPId = 0;
        public long GvId = 0;
        public long InvoiceId = 0;
        public int GrpId = 0;
        public string EditFlag = "T";
        /// <summary>
        /// EDITOrderId is passed to the order lookup in FillOAnO. When both it and EDITGpId are
        /// zero in Edit mode, selecting the customer reloads the grid from InvoiceId.
        /// </summary>
        public long EDITOrderId = 0;
        public long EDITGpId = 0;
        public int EditSrNo = 0;
        public long EditItemId = 0;
        public int EditSRFlag = 0;
        public string EditChallanNO ="";
        public DateTime EditChallanDate;
        private bool Result = false;
        private bool ResultFlag = true;
        public string strChallanId = "";
        /// <summary>
        /// "T" disables the customer picker, the gate pass and order combos, and the order number
        /// box on first activation.
        /// </summary>
        public string DirectFlag = "F";
        public long strorderid = 0;
        public int SelectedChallanNo = 0;
        string DirectInvoicechallanid = "";
        /// <summary>
        /// Path of the INI file that FillOAnO reads the order prefix from; it is separate from the
        /// company INI used elsewhere.
        /// </summary>
        public string IniPath ="";
        public string custrefno ="";
        public string PrintAfterSave = "";
        public string PrintFlag = "";
        public double gatepassqty = 0;
        public double orderQty1 = 0;
        public double ProceeOrderQty = 0;
        public double ProcessChallanQty = 0;
        public string editdirectChallanNo = "";
        /// <summary>
        /// "T" makes the form's KeyPress handler turn Enter into Tab. Any other value leaves Enter
        /// alone.
        /// </summary>
        public string TabFlag = "T";
        System.Windows.Forms.DataGridViewCheckBoxColumn Ochk = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        public string DeleteFlag = "F";
        /// <summary>
        /// Reused by every catch block to build the error text that is shown and then written to
        /// the exception log.
        /// </summary>
        string LogMessage;

        private System.ComponentModel.IContainer components = null;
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
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txtremarks;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox txtorderno;
        private System.Windows.Forms.Label lbllrno;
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
        private System.Windows.Forms.Label lblgp;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        /// <summary>
        /// Item picker; alstItem_ShowList sets its group filter from the entry selected in
        /// cmbGroup.
        /// </summary>
        private ObbeNix.WeldanoItemListGrid alstItem;
        /// <summary>
        /// Customer picker; alstCustomer_ShowList sets its position and account group filter.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstCustomer;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtNetAmt;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtigstAmt;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtIgstPer;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtsgstAmt;
        private System.Windows.Forms.Label lbltaxPer;
        private System.Windows.Forms.TextBox txtcgstAmt;
        private System.Windows.Forms.TextBox txtsgstper;
        private System.Windows.Forms.Label lblVatPer;
        private System.Windows.Forms.TextBox txtcgstper;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtTaxableAmt;
        private System.Windows.Forms.TextBox txtDiscAmt;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtDiscper;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtTotal1;
        private System.Windows.Forms.TextBox txtTotalGST;
        private ObbeNix.ObbeNixHSN alstHSNCode;
        private System.Windows.Forms.Label lblorder;
        private System.Windows.Forms.TextBox txtGStateCode;
        private System.Windows.Forms.CheckBox chkWithAddress;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.TextBox txtStrInvNo;
        private System.Windows.Forms.TextBox txtPackingPer;
        private System.Windows.Forms.Label label15;

        /// <summary>
        /// Field initializers, including the data layer objects above, run before
        /// InitializeComponent creates the designer controls.
        /// </summary>
        public frmGInvoiceLornelioNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and the current user's rights when the form loads. The Activated
        /// handler applies both again before its one-time setup.
        /// </summary>
        private void frmGInvoiceLornelioNew_Load(object sender, EventArgs e)
        {
            try
            {

                // The method name is read through reflection, so each log line names the handler
                // that wrote it. The start line goes to the form log and the end line to the
                // general log.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");



                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every handler in this form uses the same pattern: form name, method name,
                // exception message and source are joined, shown in a message box, then written to
                // the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs on the first activation only, setting up the grid columns, clearing entries and
        /// loading combos.
        /// </summary>
        private void frmGInvoiceLornelioNew_Activated(object sender, EventArgs e)
        {
            try
            {
                // Activated fires on every return of focus, so this guard keeps the grid and
                // combos from being rebuilt and user entries from being cleared.
                if (blnActivatedOnce)
                    return;
                blnActivatedOnce = true;
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // With CancelButton set, pressing Esc clicks btnCancel, which asks for
                // confirmation before closing.
                this.CancelButton = btnCancel;
                AddColumns();
                Clear_Controls();
                Fill_CmbTaxType1();
                FillCashCredit();
                Fill_ComboItemGrp();
                Fill_ComboUnit();
                // View mode only blocks adding items and saving; the other input controls stay
                // enabled.
                if (SaveFlag == "View")
                {
                    btnAdd.Enabled = false;
                    btnSave.Enabled = false;
                }

                if (SaveFlag == "Edit")
                {
                    alstCustomer.Enabled = false;
                }
                // A direct invoice keeps its customer, gate pass and order fixed, so the controls
                // that choose them are disabled.
                if (DirectFlag == "T")
                {
                    alstCustomer.Enabled = false;
                    cmbGpNo.Enabled = false;
                    cmbOANo.Enabled = false;
                    txtorderno.Enabled = false;
                }
                Flag = "N";

                // The total and P boxes are made editable and styled as bold, maroon,
                // right-aligned Calibri 10 so that they stand out from the read-only figures.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
                txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;


                string VIS = "";
                // The key is read from the SalesGInvoiceNewLornelio section and defaults to "T"
                // when absent. Only the exact text "T" ticks the box, so a value such as "t" or
                // "Y" leaves print preview off.
                VIS = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNewLornelio", "PrintPreview", "T");
                if (VIS == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
                // Focus starts on the customer picker, because choosing a customer drives the
                // order and grid loading that follow.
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
                DialogResult oSelection;
                oSelection = MessageBox.Show("Do You want to Close ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Only a No answer returns early. With Yes/No buttons, Yes is the only other
                // result, and it goes on to close the form.
                if (oSelection != DialogResult.No)
                { }
                else
                    return;

                // The invoice date is reset to today just before the form closes.
                dtpInvoiceDate.Value = System.DateTime.Today;
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmGInvoiceLornelioNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Char 27 is Esc. Closing here skips the confirmation that btnCancel asks for.
                if (e.KeyChar == (char)27)
                {
                    this.Close();
                }
                if (TabFlag == "T")
                {
                    // Char 13 is Enter. SendKeys sends a Tab so that focus moves to the next
                    // control, giving keyboard-only data entry.
                    if (e.KeyChar == (char)13)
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
        /// Any key pressed in the transport box opens a modal keyword picker, and the chosen
        /// keyword replaces the box text.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                string text = txtTransport.Text.ToString();

                Weldano.AmisysItem SelectedItem;
                ABM_6.MDI.frmList ofrm = new ABM_6.MDI.frmList();
                ofrm.strKeyCode = "Transport";
                ofrm.Text = "Transport";
                ofrm.intKeyNo = 12;
                // Key values 65 to 90 are the letters A to Z, so the key name seeds the picker's
                // search. For example, pressing T starts the search with "T".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrm.InputText = e.KeyCode.ToString();
                }

                // After this check, a letter key leaves the search text set to its key name and
                // any other key starts the search empty.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    ofrm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    ofrm.InputText = "";
                }
                List<ABM6_Item.Keyword> lstkws = new List<ABM6_Item.Keyword>();


                // Keyword list 12 matches intKeyNo 12 set above, so the picker shows transport
                // keywords.
                lstkws = Program.ObjKeywordDL.FillList(12);


                List<Weldano.AmisysItem> lstkkwrd = new List<AmisysItem>();
                for (int i = 0; i < lstkws.Count; i++)
                {
                    // Each keyword becomes a picker item whose text is the keyword value and whose
                    // value is its group number.
                    lstkkwrd.Add(new AmisysItem(lstkws[i].KeyValue__Z_KeyValue, (long)lstkws[i].GrpNo__Z_GrpNo));
                }
                ofrm.Myitems = lstkkwrd;
                // The popup is placed relative to the gbWork group box so that it opens near the
                // transport field.
                ofrm.X_Axis = this.gbWork.Location.X + 145;
                ofrm.Y_Axis = this.gbWork.Location.Y + 70;
                ofrm.W_Width = 320;
                ofrm.H_Height = 350;

                // ShowDialog blocks until the picker closes; its SelItem then supplies the text
                // copied into the box.
                ofrm.ShowDialog();
                SelectedItem = ofrm.SelItem;

                txtTransport.Text = SelectedItem.Text;
                // Sending Tab after the pick moves focus on, so the user need not press Enter
                // again.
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
        /// Opens the same modal keyword picker as the transport box, filled from keyword list 11
        /// (DeliveryAt), and writes the pick into txtFrom.
        /// </summary>
        private void txtFrom_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelectedItem;
                ABM_6.MDI.frmList ofrm = new ABM_6.MDI.frmList();

                ofrm.strKeyCode = "DeliveryAt";
                ofrm.intKeyNo = 11;
                // Only letter keys preset the search text here; this handler has no branch for
                // other keys.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstkws = new List<ABM6_Item.Keyword>();

                lstkws = Program.ObjKeywordDL.FillList(11);


                List<Weldano.AmisysItem> lstkkwrd = new List<AmisysItem>();
                for (int i = 0; i < lstkws.Count; i++)
                {
                    lstkkwrd.Add(new AmisysItem(lstkws[i].KeyValue__Z_KeyValue, (long)lstkws[i].GrpNo__Z_GrpNo));
                }
                ofrm.Myitems = lstkkwrd;
                ofrm.X_Axis = this.gbWork.Location.X + 145;
                ofrm.Y_Axis = this.gbWork.Location.Y + 95;

                ofrm.W_Width = 300;
                ofrm.H_Height = 350;

                ofrm.ShowDialog();
                SelectedItem = ofrm.SelItem;

                txtFrom.Text = SelectedItem.Text;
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
        /// Uses the same DeliveryAt list 11 as txtFrom. The popup is offset 375 instead of 145 from
        /// gbWork, so it opens further right, under the To field.
        /// </summary>
        private void txtTo_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelectedItem;
                ABM_6.MDI.frmList ofrm = new ABM_6.MDI.frmList();

                ofrm.strKeyCode = "DeliveryAt";
                ofrm.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstkws = new List<ABM6_Item.Keyword>();

                lstkws = Program.ObjKeywordDL.FillList(11);

                List<Weldano.AmisysItem> lstkkwrd = new List<AmisysItem>();
                for (int i = 0; i < lstkws.Count; i++)
                {
                    lstkkwrd.Add(new AmisysItem(lstkws[i].KeyValue__Z_KeyValue, (long)lstkws[i].GrpNo__Z_GrpNo));
                }
                ofrm.Myitems = lstkkwrd;
                ofrm.X_Axis = this.gbWork.Location.X + 375;
                ofrm.Y_Axis = this.gbWork.Location.Y + 95;

                ofrm.W_Width = 300;
                ofrm.H_Height = 350;

                ofrm.ShowDialog();
                SelectedItem = ofrm.SelItem;

                txtTo.Text = SelectedItem.Text;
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
        /// Prepares the customer picker before it opens: position, company and the account groups
        /// it may list.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = this.gbWork.Location.X + 155;
                alstCustomer.Y_Axis = this.gbWork.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                // When the company INI sets ShowAllAccount to "T", the filter is the supplier and
                // customer group numbers joined by a comma, so both kinds of account are listed.
                // With the default "F", only customers are listed.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNewLornelio", "ShowAllAccount", "F") == "T")
                    alstCustomer.GrpNo = Program.oGlobal.GrpSupplier.ToString() + "," + Program.oGlobal.GrpCustomer.ToString();
                else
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
        /// Reacts to a customer pick by clearing item entry, loading account details and orders,
        /// and in Edit mode possibly reloading the saved grid.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                // Publishes the chosen customer id globally so that other parts of the program can
                // read the current selection.
                Program.oGlobal.SelectedCustomerId = alstCustomer.SelId;

                Clear_GridTextBoxes();
                Clear_GridText();
                if (alstCustomer.SelId > 0)
                {
                    ABM6_Account.Account oAcc = Program.ObjAccountDL.ReadAccountNew((long)alstCustomer.SelId);
                    if (SaveFlag == "New")
                    {
                        // Header fields from the account are filled only for a new invoice; the
                        // credit days written below come from the account in every mode.
                        txtTransport.Text = oAcc.AccDetails.Transport__AD_Transport.ToString();
                        txtCity.Text = oAcc.AccDetails.City__AD_City;
                        txtGStateCode.Text = oAcc.AccDetails.GStateCode__AD_GStateCode;
                        cmbRegisterd.Text = oAcc.AccDetails.GSTType__AD_GSTType;

                        // A blank GST state code blocks adding and saving. The early return also
                        // skips FillOAnO, the credit days and the HSN refresh at the end.
                        if (txtGStateCode.Text == "")
                        {
                            MessageBox.Show("Add GST State In Account ");
                            btnAdd.Enabled = false;
                            btnSave.Enabled = false;
                            alstCustomer.Focus();
                            return;
                        }
                        else
                        {
                            btnAdd.Enabled = true;
                            btnSave.Enabled = true;
                        }
                    }
                    // The order list is refilled for any positive customer id in every mode;
                    // credit days are then taken from the account.
                    FillOAnO();
                    txtPaymtDays.Text = oAcc.AccDetails.creditDays__AD_CreditDays.ToString();
                }
                else
                {
                    cmbOANo.Items.Clear();
                    cmbOANo.Items.Add(new AmisysItem("----", 0));
                    cmbGpNo.Items.Clear();
                    cmbGpNo.Items.Add(new AmisysItem("----", 0));
                    txtchallanno.Text = "";
                    txtorderno.Text = "";
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                if (SaveFlag == "Edit")
                {
                    // Both ids at zero means the edited invoice has no linked order or gate pass,
                    // so its lines are reloaded from InvoiceId. This runs even when the customer
                    // selection is cleared.
                    if (EDITOrderId == 0 && EDITGpId == 0)
                    {
                        FillGV(InvoiceId);
                    }
                }
                // Called last so the HSN-dependent fields match the state after the customer
                // change.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the order combo for the selected customer. A "----" entry of value 0 comes
        /// first, followed by one entry per order returned for the customer id, EDITOrderId and the
        /// order prefix.
        /// </summary>
        public void FillOAnO()
        {
            try
            {
                List<ABM6_Invoice.Defination.Invoice> Inv = new List<ABM6_Invoice.Defination.Invoice>();
                // The prefix comes from the SalesOrderNew section of the file at IniPath and
                // defaults to "O".
                string Prefix = INIAccess.INIRead( IniPath, "SalesOrderNew", "Prefix", "O");
                Inv = Program.ObjInvoiceDL.ReadOANoforLornelio((long)alstCustomer.SelId, EDITOrderId, Prefix);

                cmbOANo.Items.Clear();
                cmbOANo.Items.Add(new AmisysItem("----", 0));
                for (int i = 0; i < Inv.Count; i++)
                {
                    // A non-empty suffix is included in the label. For example, prefix "O", number
                    // 15, suffix "A" and order no "PO7" give "O-15-A  (PO7)"; without a suffix the
                    // label is "O-15  (PO7)".
                    if (((ABM6_Invoice.BaseInvoice)Inv[i]).Suffix__IM_Suffix != null && ((ABM6_Invoice.BaseInvoice)Inv[i]).Suffix__IM_Suffix.ToString() != "")
                    {
                        // The item also carries the record id as its value, the order number, and
                        // the order date as a short date string, so later handlers can read them
                        // from the selection.
                        cmbOANo.Items.Add(new AmisysItem(((ABM6_Invoice.BaseInvoice)Inv[i]).Prefix__IM_Prefix + "-" + ((ABM6_Invoice.BaseInvoice)Inv[i]).InvoiceNumber__IM_InvoiceNo + "-" + ((ABM6_Invoice.BaseInvoice)Inv[i]).Suffix__IM_Suffix + "  (" + ((ABM6_Invoice.BaseInvoice)Inv[i]).OrderNo__IM_OrderNo + ")", ((ABM6_Invoice.BaseInvoice)Inv[i]).Id__IM_Id, ((ABM6_Invoice.BaseInvoice)Inv[i]).OrderNo__IM_OrderNo, 0, ((ABM6_Invoice.BaseInvoice)Inv[i]).OrderDate__IM_OrderDate.ToShortDateString(),0));
                    }
                    else
                    {
                        cmbOANo.Items.Add(new AmisysItem(((ABM6_Invoice.BaseInvoice)Inv[i]).Prefix__IM_Prefix + "-" + ((ABM6_Invoice.BaseInvoice)Inv[i]).InvoiceNumber__IM_InvoiceNo + "  (" + ((ABM6_Invoice.BaseInvoice)Inv[i]).OrderNo__IM_OrderNo + ")", ((ABM6_Invoice.BaseInvoice)Inv[i]).Id__IM_Id, ((ABM6_Invoice.BaseInvoice)Inv[i]).OrderNo__IM_OrderNo, 0, ((ABM6_Invoice.BaseInvoice)Inv[i]).OrderDate__IM_OrderDate.ToShortDateString(), 0));
                    }
                }
                // The placeholder was added above, so the count is at least one and "----" is
                // shown as the initial choice.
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
        /// Enter in the customer picker becomes Tab, moving focus on once a customer is chosen.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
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
        /// <summary>
        /// Fills the item group combo with a "---All---" entry of value 0, then every group from
        /// the item data layer. Group ids are compared with Program.oGlobal.ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> lstItemGrp = new List<ABM6_Item.ItemGroup>();

                lstItemGrp = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("---All---", 0));
                if (lstItemGrp.Count > 0)
                {
                    // "---All---" is selected first, so it stays selected unless a group matches
                    // the configured default; with no groups it keeps only the "---All---" entry
                    // and no text is set.
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                    for (int i = 0; i < lstItemGrp.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstItemGrp[i].Name__IM_ItemName.ToString(), lstItemGrp[i].Id__IM_ItemId));
                        if (lstItemGrp[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // When a group matches the configured default it is selected here;
                            // index i + 1 is used because "---All---" occupies slot 0.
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
        /// Prepares the item picker before it opens: position, group filter, company and the search
        /// mode.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = this.gbWork.Location.X + 165;
                alstItem.Y_Axis = this.gbWork.Location.Y + 690;
                // The filter is the Value of the selected group. "---All---" gives "0", and
                // setting cmbGroup.Text in Fill_ComboItemGrp selects the matching entry. With no
                // selected entry, the cast yields null and the exception goes to the catch.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The search mode is taken as text from the Common section's ItemFilter key,
                // defaulting to "false".
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the picked item's default rate, unit, description and HSN code into the entry
        /// fields.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                // Publishes the chosen item id globally, including 0 when the pick is cleared.
                Program.oGlobal.SelectedItemId = alstItem.SelId;

                ABM6_Item.Item objItem = new ABM6_Item.Item();

                if (alstItem.SelId != 0)
                {
                    DataTable dt = new DataTable();

                    // Reads invoice details for the item, with 0 passed as the first argument.
                    dt = Program.ObjItemDL.ReadItemInvoice_dt(0, (long)alstItem.SelId);
                    {
                        // Each pass reads row 0, so the fields always hold the first row's values.
                        // An empty table leaves all the fields as they were.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            cmbUnit.Text = dt.Rows[0]["UnitName"].ToString();
                            txtItemRemarks.Text = dt.Rows[0]["IM_ItemDesc"].ToString();
                            // A null HSN id turns into empty text, so long.Parse throws. The catch
                            // then reports it after rate, unit and remarks have already been set.
                            alstHSNCode.SelId = long.Parse(dt.Rows[0]["IM_HSNId"].ToString());
                            alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();
                        }
                    }
                }
                else
                {
                    // Clearing the item blanks only the rate; unit, remarks and HSN keep their
                    // last values.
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
    }
}

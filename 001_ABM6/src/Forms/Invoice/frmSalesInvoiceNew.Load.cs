/*
 * Runs the sales invoice entry form. On first activation it builds the grid and the combo lists;
 * picking a customer fills agent, transport, city, credit days, balance and the order-number list,
 * and picking an item fills rate, stock and remarks. The transport and delivery boxes open a
 * keyword pick list on key down. Saving runs a fixed chain of checks, then passes the shared
 * ObjInvoice to SaveFor_ZALDANO in New or Edit mode according to SaveFlag. After a successful save
 * the grid is rebuilt and printing may be offered; in every case the next invoice number is
 * fetched.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ClassLibrary1;
using System.Data;
using System.Drawing;
using System.Reflection;
using Weldano;
using ABM6_Item;
using ABM6_Invoice;
using IxveRix;
using LorraTor;
using ABM6_Challan;
using System.Linq;
namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesInvoiceNew : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        #region KeyWords

        #endregion

        #region "Variable"

        /// <summary>
        /// Public mode and state fields are plain strings and numbers that callers set before
        /// showing the form; the handlers below compare them against literal values such as "T",
        /// "New", "Edit" and "View".
        /// </summary>
        public string stringKeyValue = ""; 
        private bool blnGridChanged = false;
        /// <summary>
        /// Guards the one-time setup in the Activated handler. It is set to true only at the end of
        /// the second guarded block there, so both guarded blocks run on the first activation.
        /// </summary>
        private bool blnFormInitialised = false;

        /// <summary>
        /// Read by the Activated handler ("View" disables Add and Save) and by btnSave_Click, which
        /// saves as new for "New", as an update for "Edit", and does neither for any other value.
        /// </summary>
        public string SaveFlag = "New";

        /// <summary>
        /// Reset to "N" on every activation of the form.
        /// </summary>
        public string Flag="N";
        public int SRFlag=0;

        long SelectedOrderId=0;
        long SelectedGPId=0;

        public long GvId = 0;
        public long InvoiceId = 0;
        public int GrpId = 0;

        /// <summary>
        /// Edit-mode context: btnSave_Click passes EDITOrderId to the save in place of the selected
        /// order entry, and the customer handler reloads the grid from InvoiceId only when
        /// EDITOrderId and EDITGpId are both 0.
        /// </summary>
        public string EditFlag="T";
        public long EDITOrderId=0;
        public long EDITGpId=0;
        public int EditSrNo = 0;
        public long EditItemId = 0;
        public int EditSRFlag=0;
        public string EditChallanNO="";
        bool Result=false;
        /// <summary>
        /// Starts true, so by default btnSave_Click refuses a save while the order combo still
        /// shows the "----" placeholder.
        /// </summary>
        bool ResultFlag=true;
        public string strChallanId="";
        /// <summary>
        /// "T" marks a direct invoice: the Activated handler locks the customer, order-combo and
        /// order-number controls, and a successful save closes the form.
        /// </summary>
        public string DirectFlag = "F";
        public long strorderid = 0;
        public int SelectedChallanNo = 0;
        String DirectInvoicechallanid = "";
        /// <summary>
        /// Starts empty. FillOAnO reads the order prefix from whatever path this holds, and
        /// btnSave_Click sets it to the company INI path after each save attempt.
        /// </summary>
        public string IniPath = "";
        public string custrefno = "";
        public string PrintAfterSave = "";
        public string PrintFlag = "";
        public double gatepassqty = 0;
        public double orderQty1=0;
        public double ProceeOrderQty = 0;
        public double ProcessChallanQty = 0;
        public string editdirectChallanNo = "";
       

        /// <summary>
        /// When "T", the form-level KeyPress handler turns Enter into Tab.
        /// </summary>
        public string TabFlag="T";

        #endregion
        #region Invoice Object

        /// <summary>
        /// Shared invoice object that btnSave_Click checks for item details, bill amount and
        /// received amount, then hands to SaveFor_ZALDANO.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();

        #endregion
        #region OrderGrid Object

        
        IxveRix.Defination.Order ObjOrder=new IxveRix.Defination.Order();

        #endregion


        #region Challan Object
        /// <summary>
        /// Built when the form is created from the program-wide company and global objects, so
        /// those must already be set at that point.
        /// </summary>
        ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        #endregion


        private string strchallanid = "";
        public string EditItemFalg = "T";
        System.Windows.Forms.DataGridViewCheckBoxColumn Ochk = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        /// <summary>
        /// Passed unchanged to both SaveFor_ZALDANO calls.
        /// </summary>
        public string DeleteFlag = "F";
        #region "Events"
        public frmSalesInvoiceNew()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Logs start and end around applying the theme and the user rights. Any exception is shown
        /// in a message box and written to the exception log, the same pattern every handler here
        /// follows.
        /// </summary>
        private void frmSalesInvoiceNew_Load(System.Object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs on each activation. Theme, user rights and the Cancel button are applied every
        /// time; grid columns, clearing and combo filling happen only the first time, so returning
        /// to the form keeps what was entered.
        /// </summary>
        private void frmSalesInvoiceNew_Activated(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;

                if (!blnFormInitialised)
                {
                    AddColumns();
                    // Runs on the first activation only, so switching back to this form keeps the
                    // entered data.
                    Clear_Controls();
                    Fill_CmbTaxType();
                    FillCashCredit();
                    Fill_ComboItemGrp();
                }
                // View mode only disables adding and saving; the other controls stay usable.
                if (SaveFlag == "View")
                {
                    btnAdd.Enabled = false;
                    btnSave.Enabled = false;
                }

                if (DirectFlag == "T")
                {
                    alstCustomer.Enabled = false;
                    cmbOANo.Enabled = false;
                    txtorderno.Enabled = false;
                }
                Flag = "N";
                 // The total and P boxes are unlocked and recoloured on every activation, but
                 // their bold font is created only once.
                 txtTotal.Enabled = true;
                 txtTotal.ReadOnly = false;
                 txtTotal.ForeColor = Color.Maroon;
                 txtP.Enabled = true;
                 txtP.ReadOnly = false;
                 txtP.ForeColor = Color.Maroon;
                 if (!blnFormInitialised)
                 {
                     txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                     txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                     blnFormInitialised = true;
                 }
                 txtTotal.TextAlign = HorizontalAlignment.Right;
                 String strprint = "";
                 // The print-preview box follows the SalesInvoiceNewZALDANO PrintPreview key of
                 // the company INI, defaulting to "T" (checked) when the key is missing.
                 strprint = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNewZALDANO", "PrintPreview", "T");
                 if (strprint == "T")
                 {
                     chkPrintPreview.Checked = true;
                 }
                 else
                 {
                     chkPrintPreview.Checked = false;
                 }
                alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Asks for confirmation; only a No answer returns early. Any other answer resets the
        /// invoice date to today and closes the form.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult oMsg;
            try
            {
                oMsg = MessageBox.Show("Do You want to Close ", " ",  MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (oMsg != DialogResult.No)
                {
                }
                else return;
                dtpInvoiceDate.Value = System.DateTime.Today;
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Escape closes the form at once. When TabFlag is "T", Enter is turned into a Tab key
        /// press so the cursor moves to the next control.
        /// </summary>
        private void frmSalesInvoiceNew_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)(Keys.Escape))
                {
                    this.Close();
                }
                if (TabFlag == "T")
                {                    
                    if (e.KeyChar == (char)(Keys.Enter))
                    {
                        SendKeys.Send("{TAB}");
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Opens the keyword pick list on every key down in the transport box and writes the chosen
        /// text back, then tabs on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                String Str = txtTransport.Text.ToString();
                Weldano.AmisysItem OItem;
                MDI.frmList Lst = new MDI.frmList();
                Lst.strKeyCode = "Transport";
                Lst.Text = "Transport";
                Lst.intKeyNo = 12;
                // Key codes 65 to 90 are the letters A to Z. The second check overwrites the
                // first: a letter key seeds the list's search text with its name (for example
                // "K"), and any other key clears it.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    Lst.InputText = e.KeyCode.ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    Lst.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    Lst.InputText = "";
                }
                List<ABM6_Item.Keyword> ImyList = new List<ABM6_Item.Keyword>();
                // The same number 12 is given to the list as intKeyNo and to FillList, so the
                // entries shown and the list's key number match.
                ImyList = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> myItems = new List<Weldano.AmisysItem>();
                // Each keyword becomes a list item whose text is its key value and whose value is
                // its group number.
                for (int i = 0; i < ImyList.Count; i++)
                {
                    myItems.Add(new Weldano.AmisysItem(ImyList[i].KeyValue__Z_KeyValue, ImyList[i].GrpNo__Z_GrpNo));
                }
                Lst.Myitems = myItems;
                // The pop-up is placed relative to the gbWork group box rather than to the screen.
                Lst.X_Axis = gbWork.Location.X + 145;
                Lst.Y_Axis = gbWork.Location.Y + 70;
                Lst.W_Width = 320;
                Lst.H_Height = 350;
                Lst.ShowDialog();
                OItem = Lst.SelItem;
                Lst.Dispose();
                // The selected item's text replaces the box content, and a Tab is sent so entry
                // moves on without another key press.
                txtTransport.Text = OItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Opens the delivery keyword list, number 11 for both the list and FillList, on any key
        /// down. The chosen text is written to txtDeliveryAt, not to the box raising the event.
        /// </summary>
        private void txtTo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem OItem;
                MDI.frmList Lst = new MDI.frmList();
                Lst.strKeyCode = "DeliveryAt";
                Lst.intKeyNo = 11;
                // Only letter keys set the search text here; there is no else branch, so other
                // keys leave the list's search text as frmList sets it.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    Lst.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> ImyList = new List<ABM6_Item.Keyword>();
                ImyList = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> myItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < ImyList.Count; i++)
                {
                    myItems.Add(new Weldano.AmisysItem(ImyList[i].KeyValue__Z_KeyValue, ImyList[i].GrpNo__Z_GrpNo));
                }
                Lst.Myitems = myItems;
                Lst.X_Axis = gbWork.Location.X + 375;
                Lst.Y_Axis = gbWork.Location.Y + 95;
                Lst.W_Width = 300;
                Lst.H_Height =350;
                Lst.ShowDialog();
                OItem = Lst.SelItem;
                Lst.Dispose();
                txtDeliveryAt.Text = OItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets where the customer list pops up, the company object it queries and the customer
        /// group it is restricted to.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 155;
                alstCustomer.Y_Axis = gbWork.Location.Y +90;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Grid text is cleared first. A selected customer (SelId &gt; 0) fills the header fields
        /// from the first row of its account table, and no selection resets the order combo and the
        /// grid.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                Clear_GridText();
                if (alstCustomer.SelId > 0)
                {
                    DataTable odt = new DataTable();
                    // Row 0 is read without a row-count check; an empty table throws, and the
                    // exception is caught and shown below.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(Convert.ToInt64(alstCustomer.SelId), ref odt);
                    alstAgent.SelId = int.Parse(odt.Rows[0]["AD_AgentId1"].ToString());
                    if (odt.Rows[0]["SubAgent"] != null)
                    {
                        alstAgent.SelText = odt.Rows[0]["SubAgent"].ToString(); 
                    }
                    if (odt.Rows[0]["AD_Transport"] != null)
                    {
                        txtTransport.Text = odt.Rows[0]["AD_Transport"].ToString();
                    }
                    if (odt.Rows[0]["AD_City"] != null)
                    {
                        txtCity.Text = odt.Rows[0]["AD_City"].ToString();
                    }
                    txtpymtdays.Text = odt.Rows[0]["AD_CreditDays"].ToString();
                    double dblClosingBalance = double.Parse(odt.Rows[0]["AM_Closing"].ToString());
                    // The balance is shown with its sign text, for example 62000 and "Dr" give
                    // "62000 Dr".
                    txtCustClosing.Text = dblClosingBalance + " " + odt.Rows[0]["AM_ClosingSign"].ToString();
                    double dblCreditLimit = double.Parse(odt.Rows[0]["AD_CreditLimit"].ToString());
                    String strMessage;
                    // A limit of 0 turns the check off. The warning appears only when the balance
                    // is above the limit and the sign does not start with "C" after trimming and
                    // upper-casing: limit 50000 with 62000 "Dr" warns, while 62000 "Cr" does not.
                    // It only warns; selection goes on.
                    if (dblCreditLimit > 0)
                    {                        
                        if (dblClosingBalance > dblCreditLimit && !odt.Rows[0]["AM_ClosingSign"].ToString().Trim().ToUpper().StartsWith("C"))
                        {
                            strMessage = "Credit Limit exceeds...!!!" + System.Environment.NewLine + "Credit Limit : " + dblCreditLimit + " " + System.Environment.NewLine + "Outstanding Amount : " + dblClosingBalance + " ";
                            MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    // The discount is parsed from the account row even when the flag is not "T"
                    // and it is not used.
                    string strCustDiscoutFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "F");
                    double CustDiscout = double.Parse(odt.Rows[0]["AD_Discount"].ToString());
                    if(strCustDiscoutFlag=="T")
                    {
                        // Only applies when the company INI sets CustDiscoutFlag to "T". The cell
                        // addressed is column 34 of the row at index Rows.Count - 20, so the grid
                        // must hold at least 20 rows here; with fewer the discount is skipped.
                        if(dataGridView1.Rows.Count >= 20 && dataGridView1[34,dataGridView1.Rows.Count-20].Visible)
                        {
                            dataGridView1[34, dataGridView1.Rows.Count - 20].Value = CustDiscout;
                        }
                    }
                    // Rebuilds the order combo for the newly selected customer.
                    FillOAnO();
                }
                else
                {
                    // No customer: the order list holds only the placeholder, challan and order
                    // numbers are blanked, and the grid is emptied and given fresh columns.
                    cmbOANo.Items.Clear();
                    cmbOANo.Items.Add(new Weldano.AmisysItem("----", 0));
                    txtchallanno.Text = "";
                    txtorderno.Text = "";
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                // In Edit mode with no order and no gate pass, the grid is reloaded from the
                // invoice being edited. This also runs after the no-customer reset above.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      /// <summary>
      /// Fills cmbOANo for the selected customer. The placeholder "----" with value 0 always comes
      /// first, followed by one entry per record that ReadOANoforLornelio returns.
      /// </summary>
      public void FillOAnO()
        {
            try
            {
                List<ABM6_Invoice.Defination.Invoice> InvoiceList = new List<ABM6_Invoice.Defination.Invoice>();
                // Reads the order prefix from the SalesOrderNew section, "O" if the key is
                // missing. It uses IniPath as it stands at the time of the call.
                String strPrefix_Order = ClassLibrary1.INIAccess.INIRead(IniPath, "SalesOrderNew", "Prefix", "O");

                InvoiceList = Program.ObjInvoiceDL.ReadOANoforLornelio(Convert.ToInt64(alstCustomer.SelId), EDITOrderId, strPrefix_Order);
                cmbOANo.Items.Clear();
                cmbOANo.Items.Add(new Weldano.AmisysItem("----", 0));
                for (int i = 0; i < InvoiceList.Count;i++ )
                {

                    // An entry's text is the invoice number plus "-" and the suffix when a suffix
                    // is present (125 and "A" give "125-A"), or just the number otherwise. Its
                    // value is the record id, and it also carries the order number and order date.
                    if (InvoiceList[i].Suffix__IM_Suffix != null && InvoiceList[i].Suffix__IM_Suffix.ToString () != "")
                    {
                        cmbOANo.Items.Add(new Weldano.AmisysItem(InvoiceList[i].InvoiceNumber__IM_InvoiceNo.ToString() +"-"+ InvoiceList[i].Suffix__IM_Suffix, InvoiceList[i].Id__IM_Id, InvoiceList[i].OrderNo__IM_OrderNo, 0, InvoiceList[i].OrderDate__IM_OrderDate.ToShortDateString (), 0));

                    }
                    else
                    {
                        cmbOANo.Items.Add(new Weldano.AmisysItem(InvoiceList[i].InvoiceNumber__IM_InvoiceNo.ToString() ?? "", InvoiceList[i].Id__IM_Id, InvoiceList[i].OrderNo__IM_OrderNo, 0, InvoiceList[i].OrderDate__IM_OrderDate.ToShortDateString(), 0));

                    }
                }               
                // The placeholder makes the count at least 1, so the combo text always ends up as
                // "----" after filling.
                if (cmbOANo.Items.Count > 0)
                {
                    cmbOANo.Text = cmbOANo.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Turns Enter in the customer list into a Tab so entry moves to the next control.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)(Keys.Enter))
                {
                    SendKeys.Send("{TAB}");
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Refills cmbGroup with "---All---" (value 0) at index 0, so group i of the list lands at
        /// index i + 1. The group matching the global ItemGroup is preselected.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> ItemGroupList = new List<ABM6_Item.ItemGroup>();
                ItemGroupList = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new Weldano.AmisysItem("---All---", 0));
                if (ItemGroupList.Count > 0)
                {
                    for (int i = 0; i < ItemGroupList.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(ItemGroupList[i].Name__IM_ItemName.ToString(), ItemGroupList[i].Id__IM_ItemId));
                        if (ItemGroupList[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A global ItemGroup of 0 selects "---All---". With an empty group list only
                    // the placeholder is added and no text is set.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The item list pops up below the group box and is restricted to the value of the selected
        /// group, which is "0" for "---All---". The cast needs cmbGroup to have a selected item.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 165;
                alstItem.Y_Axis = gbWork.Location.Y + 690;
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // Search behaviour comes from the Common ItemFilter key of the company INI,
                // "false" if the key is missing.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// A selected item puts its first sale rate in txtRate only when that rate is non-zero, so
        /// a zero rate leaves the earlier rate in the box. No selection (SelId 0) blanks the rate.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                if (alstItem.SelId != 0)
                {
                    ObjItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                    if (ObjItem.SaleRate1__IM_SRate1 != 0)
                        txtRate.Text = ObjItem.SaleRate1__IM_SRate1.ToString();

                }
                else
                {
                    txtRate.Text = "";
                }
                // The group combo is switched to the picked item's group, and stock and remarks
                // are fetched even when SelId is 0.
                cmbGroup.Text = alstItem.SelGroup;
                double dblStock = 0;
                dblStock = Program.ObjItemDL.GetOpeningStockSummary((long)alstItem.SelId);
                txtStockQty.Text = dblStock.ToString();
                txtItemRemarks.Text = alstItem.SelText.ToString();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Validates in a fixed order and returns at the first failure: service-tax setup, sales
        /// account, customer, both license dates, duplicate number, zero pieces, empty item list,
        /// placeholder order, received amount. Only then does it save in New or Edit mode and tidy
        /// up.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Under the "Service Tax" tax type, each of the three tax combos must have at
                // least one entry before saving.
                if (cmbtaxtype.Text == "Service Tax")
                {
                    if (cmbTax1.Items.Count == 0)
                    {
                        MessageBox.Show("You Can not Save this Record. Please Set Variable - Service Tax1 ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    if (cmbTax2.Items.Count == 0)
                    {
                        MessageBox.Show("You Can not Save this Record. Please Set Variable - Service Tax2 ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    if (cmbTax3.Items.Count == 0)
                    {
                        MessageBox.Show("You Can not Save this Record. Please Set Variable - Service Tax3 ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                if (cmbSales.Items.Count > 0)
                {
                    // The selected sales account must differ from the global goods-return account.
                    // The cast needs cmbSales to have a selected item.
                    if (int.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value.ToString()) == Program.oGlobal.GoodsReturnAcc)
                    {
                        MessageBox.Show("Please Select Another Account", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbSales.Focus();
                        return;
                    }
                }
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }
                String LicMessage = "";
                // Both the invoice date and the LR date must pass Validate_Date_License, which
                // supplies the message shown on failure.
                if (!LorraTor.MyString.Validate_Date_License(dtpInvoiceDate.Value, ref LicMessage))
                {
                    MessageBox.Show(LicMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpInvoiceDate.Focus();
                    return;
                }
                LicMessage = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpLRDate.Value, ref LicMessage))
                {
                    MessageBox.Show(LicMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLRDate.Focus();
                    return;
                }

                long SavedId = 0;
                List<ABM6_Invoice.Defination.Invoice> olist = new List<ABM6_Invoice.Defination.Invoice>();


                // Passing InvoiceId lets the duplicate check leave out the invoice being edited. A
                // number box that does not parse as an int throws, and the error is shown by the
                // catch below.
                bool blnDuplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), InvoiceId);
                if (blnDuplicate)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                long OANoId = 0;
                    // Casts the selected entry straight to AmisysItem, so cmbOANo must have a
                    // selection; FillOAnO always adds the "----" placeholder with value 0 as the
                    // first item. OANoId is passed to the New save only. Edit passes EDITOrderId
                    // instead.
                    OANoId = ((Weldano.AmisysItem)cmbOANo.SelectedItem).Value;                

                    // A true result from SetDataObject stops the save with the zero-pieces
                    // message.
                    if (SetDataObject())
                    {
                        MessageBox.Show("You Can Not Save Zero Pcs ");
                        dataGridView1.Focus();
                        return;

                    }

                    // After SetDataObject, an invoice with no item details is rejected and focus
                    // goes to the group combo.
                    if (ObjInvoice.InvoiceItemDetail.Count == 0)
                    {
                        MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbGroup.Focus();
                        return;
                    }

                    // With ResultFlag at its default of true, an invoice whose order combo still
                    // shows "----" is refused as a zero-amount bill.
                    if (ResultFlag)
                    {
                        if (cmbOANo.Text == "----")
                        {

                            MessageBox.Show("You Can Not Save Zero Amount Bill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            alstItem.Focus();
                            return;
                        }
                    }

                    // The received amount may equal the bill amount but not exceed it, for example
                    // bill 1000 with 1200 received is refused.
                    if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                    {
                        MessageBox.Show("You Can Not Save this Record... " + System.Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (SaveFlag == "New")
                    {
                        ObjInvoice.SaveFlag = "New";
                        ObjInvoice.WhereCondition = "";                      
                        // A new save passes the selected order entry's value, which is 0 for the
                        // placeholder, and an empty where condition.
                        SavedId = Program.ObjInvoiceDL.SaveFor_ZALDANO(ObjInvoice, InvoiceId, OANoId, 0, 0,DeleteFlag,"");
                       

                        // A return value of 9 from SaveFor_ZALDANO is treated as "bill number
                        // already taken", not as a saved id. An invoice genuinely saved with id 9
                        // would therefore also land in this branch.
                        if(SavedId==9)
                        {

                            String strmsg = "Bill No " + InvNo.ToString() + "   Already Exists " + System.Environment.NewLine;
                            strmsg = strmsg + " Do you want to incerement bill no from " +InvNo.ToString() + " to "+(InvNo+1).ToString()+" ???";
                           // No returns to the number box. Yes writes InvNo + 1 into the number
                           // box and runs the whole handler again with all checks, so each further
                           // clash asks again with the next number.
                           switch( MessageBox.Show(strmsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                            
                           
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                        
                            case DialogResult.Yes:
                                txtInvNo.Text = (InvNo+1).ToString () ;
                                
                                 btnSave_Click(sender, e);
                                
                                return;

                            }
                        }

                        // Any other positive result counts as saved and clears the controls; 0 or
                        // below reports that nothing was saved.
                        if (SavedId > 0)
                        {
                            LogMessage = "Record Saved Successfully.";
                            MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            Clear_Controls();
                        }
                        else
                        {
                            LogMessage = "Record Not Saved.";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                        }
                    }
                    else if (SaveFlag == "Edit")
                    {

                        // Repeats the customer check already made at the top before the Edit-mode
                        // update.
                        if (alstCustomer.SelText == "")
                        {
                            MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            alstCustomer.Focus();
                            return;
                        }
                        
                        ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                        ObjInvoice.SaveFlag = "Edit";
                        // The update targets the row whose IM_Id equals the invoice object's id.
                        ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                        SavedId = Program.ObjInvoiceDL.SaveFor_ZALDANO(ObjInvoice, InvoiceId, EDITOrderId, 0, 0,DeleteFlag, "");
                        // In Edit mode a result of 9 only reports the clash; there is no automatic
                        // renumbering.
                        if (SavedId == 9)
                        {
                            String strmsg = "Bill No " + InvNo.ToString() + "   Already Exists " + System.Environment.NewLine;

                            MessageBox.Show(strmsg);
                            txtInvNo.Focus();
                            return;
                        }

                        if (SavedId > 0)
                        {
                            LogMessage = "Record Update Successfully.";
                            MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            Clear_Controls();
                        }
                        else
                        {
                            LogMessage = "Record is not Updated ";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                        }
                    }

                    // From here the steps run after either mode: the grid is emptied and rebuilt
                    // only after a successful save, while Get_InvNo and the INI reads run whether
                    // or not the save worked.
                    blnGridChanged = false;
                    if (SavedId > 0)
                    {
                        dataGridView1.Rows.Clear();
                        dataGridView1.Columns.Clear();
                        AddColumns();
                    }
                    Get_InvNo();
                    IniPath = Program.oGlobal.CompanyIni;
                    // The print prompt follows the PrintAfterSave key, default "T", and is offered
                    // only when the save returned a positive id.
                    PrintAfterSave = ClassLibrary1.INIAccess.INIRead(IniPath, "SalesInvoiceNewZALDANO", "PrintAfterSave", "T");
                    if (PrintAfterSave == "T" && SavedId > 0)
                    {
                        switch (System.Windows.Forms.MessageBox.Show("Do you Want To Print Invoice", "Print", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                        {
                            case System.Windows.Forms.DialogResult.Yes:
                                // Only reached after a successful save, so SavedId is the saved id.
                                Print_Invoice(SavedId);
                                break;
                        }
                    }
                    // Direct-mode invoices and a saved edit close the form once the invoice is
                    // saved, because an edit form was opened for that one invoice.
                    if ((DirectFlag == "T" || SaveFlag == "Edit") && SavedId > 0)
                    {
                        this.Close();
                    }

                // The end entry is logged even when the form has just closed.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}

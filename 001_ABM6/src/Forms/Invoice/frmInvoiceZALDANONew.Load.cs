/*
 * Drives the header entry of a sales invoice form. Choosing a customer fills agent, transport,
 * city, credit days and closing balance from the account record, warns when a debit balance passes
 * the credit limit, and loads that customer's orders into the order combo. Picking an item fills
 * its rate, group and opening stock. The public mode fields SaveFlag, DirectFlag and TabFlag
 * decide which controls are enabled, whether a saved invoice is reloaded and whether Enter acts as
 * Tab. The heavy setup runs on first activation rather than on Load, and each handler reports
 * failures through the same log-and-message pattern.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZALDANONew : Form
    {
        private System.ComponentModel.IContainer components = null;
        public string stringKeyValue = string.Empty;
        private bool blnGridChanged = false;
        /// <summary>
        /// Mode of the form: "View" disables Add and Save on first activation, and "Edit" makes a
        /// customer change reload the saved invoice's grid; the default "New" triggers neither.
        /// </summary>
        public string SaveFlag = "New";
        public string Flag = "N";
        public int SRFlag = 0;

        /// <summary>
        /// These objects are created with the form; the challan data layer receives whatever
        /// Program.MyCmp2 and Program.oGlobal hold at the moment the form is constructed.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        IxveRix.Defination.Order ObjOrder = new IxveRix.Defination.Order();
        ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        private long SelectedOrderId = 0;
        private long SelectedGPId = 0;
        public long GvId = 0;
        /// <summary>
        /// Id of the invoice that FillGV reloads in Edit mode when neither an edit order id nor an
        /// edit gate pass id is set.
        /// </summary>
        public long InvoiceId = 0;
        string strchallanid = "";
        public int GrpId = 0;
        public string EditFlag = "T";
        /// <summary>
        /// Passed to the order lookup in FillOAnO and, together with EDITGpId, decides whether the
        /// Edit-mode reload runs; 0 means none.
        /// </summary>
        public long EDITOrderId = 0;
        public long EDITGpId = 0;
        public int EditSrNo = 0;
        public long EditItemId = 0;
        public int EditSRFlag = 0;
        public string EditChallanNO = "";
        public string EditItemFalg = "T";
        bool Result = false;
        bool ResultFlag = true;
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// DirectFlag "T" locks the customer, gate pass, OA and order number controls on first
        /// activation.
        /// </summary>
        public string strChallanId = "", DirectFlag = "F";
        public long strorderid = 0;
        public int SelectedChallanNo = 0;
        string DirectInvoicechallanid = "";
        public string DeleteFlag = "F";
        /// <summary>
        /// INI file read for the sales order prefix in FillOAnO, separate from
        /// Program.oGlobal.CompanyIni used for the other settings here.
        /// </summary>
        public string IniPath = "";
        public string custrefno = "";
        public string PrintAfterSave = "";
        public string PrintFlag = "";
        public double gatepassqty = 0;
        public double orderQty1 = 0;
        public double ProceeOrderQty= 0;
        public double ProcessChallanQty = 0;
        public string editdirectChallanNo = "";
        /// <summary>
        /// While this is "T", Enter pressed anywhere in the form is turned into Tab by the form's
        /// KeyPress handler.
        /// </summary>
        public string TabFlag = "T";
        /// <summary>
        /// Set on first activation and read by the guard in the Activated handler; nothing in this
        /// code resets it.
        /// </summary>
        private bool blnFormActivated = false;

        /// <summary>
        /// Only builds the designer controls; data loading waits for the first activation.
        /// </summary>
        public frmInvoiceZALDANONew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only applies the theme and user rights and logs start and end; controls and combos are
        /// filled later, on first activation. The start entry goes through WriteFormLog and the end
        /// entry through WriteLog.
        /// </summary>
        private void frmInvoiceZALDANONew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }

            catch (Exception ex)
            {
                // Same error pattern as every handler here: the message is built once, shown to
                // the user and written to the exception log, and the handler then returns
                // normally, so the form stays open.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmInvoiceZALDANONew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                // Theme and user rights are reapplied on every activation, before the
                // first-activation guard, not only the first time.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // The setup below runs on the first activation only, so switching back to this
                // window keeps the unsaved entry.
                if (blnFormActivated)
                {
                    return;
                }
                blnFormActivated = true;
                // btnCancel becomes the form's cancel button, so its confirming handler is the
                // form's cancel action.
                this.CancelButton = btnCancel;
                AddColumns();
                Clear_Controls();

                Fill_CmbTaxType();
                FillCashCredit();
                Fill_ComboItemGrp();

                cmbformreq.Items.Clear();
                cmbformreq.Items.Clear();
                // The form-required combo offers only Y and N and starts on Y, the item at index
                // 0.
                cmbformreq.Items.Add("Y");
                cmbformreq.Items.Add("N");
                cmbformreq.Text = cmbformreq.Items[0].ToString();

                if (SaveFlag == "View")
                {
                    btnAdd.Enabled = false;
                    btnSave.Enabled = false;
                }

                if (DirectFlag == "T")
                {
                    this.alstCustomer.Enabled = false;
                    this.cmbGpNo.Enabled = false;
                    this.cmbOANo.Enabled = false;
                    this.txtorderno.Enabled = false;
                }
                // Flag is reset to "N" on first activation, whatever value it held before.
                Flag = "N";

                // The total and P boxes are made editable and styled in bold maroon Calibri 10,
                // with the total right-aligned.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;

                txtP.Font = new System.Drawing.Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

                string chPrintPreview = "";
                // Print preview defaults to on because a missing key yields "T". Any other stored
                // value, such as lowercase "t" or "Y", leaves the box unchecked, since the test is
                // an exact match.
                chPrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNewZALDANO", "PrintPreview", "T");
                if(chPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                // Focus starts on the customer picker, whose selection drives the rest of the
                // header.
                alstCustomer.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing needs a Yes; No returns and leaves everything unchanged.
                DialogResult Res = MessageBox.Show("Do You want to Close ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Res == DialogResult.No)
                {
                    return;
                }
                else
                {
                }

                // The invoice date is set back to today just before the form closes.
                dtpInvoiceDate.Value = DateTime.Today;
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmInvoiceZALDANONew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Escape (27) closes the form at once, without the confirmation that btnCancel
                // asks for.
                if (e.KeyChar == (char)27)
                {
                    this.Close();
                }

                // Enter (13) becomes Tab only while TabFlag is "T", which moves focus to the next
                // control in tab order.
                if (TabFlag == "T")
                {
                    if (e.KeyChar == (char)13)
                    {
                        System.Windows.Forms.SendKeys.Send("{TAB}");
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Any key pressed in the transport box opens the keyword picker for list 12, writes the
        /// chosen text back and then tabs on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string sender_txt = txtTransport.Text.ToString();
                Weldano.AmisysItem SelItem = new Weldano.AmisysItem();

                ABM_6.MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;

                // Letter keys A–Z have key codes 65 to 90, so pressing T seeds the picker's search
                // text with "T". The second test below sets the final value and empties it for any
                // other key.
                if (e.KeyValue >= 65 & e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                if (Convert.ToInt32(e.KeyCode) >= 65 & Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frm.InputText = "";
                }

                List<ABM6_Item.Keyword> objKeyword = new List<ABM6_Item.Keyword>();
                // Picker entries are the keyword values of list 12, each carrying its group
                // number.
                objKeyword = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> myitems = new List<Weldano.AmisysItem>();

                for (int i = 0; i < objKeyword.Count; i++)
                {
                    myitems.Add(new Weldano.AmisysItem(objKeyword[i].KeyValue__Z_KeyValue, objKeyword[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = myitems;
                // The picker is placed relative to the gbWork group box, 145 right and 70 down, at
                // a fixed size of 320 by 350.
                frm.X_Axis = this.gbWork.Location.X + 145;
                frm.Y_Axis = this.gbWork.Location.Y + 70;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();

                // After the modal dialog closes, the picker's SelItem text replaces the transport
                // text, and Tab then moves focus on.
                SelItem = frm.SelItem;
                txtTransport.Text = SelItem.Text;

                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same picker flow as the transport box, but for keyword list 11 and writing to
        /// txtDeliveryAt. A non-letter key leaves InputText unset here.
        /// </summary>
        private void txtTo_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelItem = new Weldano.AmisysItem();

                ABM_6.MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;

                if (e.KeyValue >= 65 & e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> objKeyword = new List<ABM6_Item.Keyword>();
                objKeyword = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> myitems = new List<Weldano.AmisysItem>();

                for (int i = 0; i < objKeyword.Count; i++)
                {
                    myitems.Add(new Weldano.AmisysItem(objKeyword[i].KeyValue__Z_KeyValue, objKeyword[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = myitems;
                frm.X_Axis = this.gbWork.Location.X + 375;
                frm.Y_Axis = this.gbWork.Location.Y + 95;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();

                SelItem = frm.SelItem;
                txtDeliveryAt.Text = SelItem.Text;

                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Configures the customer picker before it opens: its position relative to gbWork, the
        /// company object, and the account group from Program.oGlobal.GrpCustomer passed as text.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = this.gbWork.Location.X + 155;
                alstCustomer.Y_Axis = this.gbWork.Location.Y + 90;

                alstCustomer.objCmp = Program.MyCmp2;

                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs whenever the chosen customer changes. The grid text is cleared first, so lines
        /// entered for the previous customer are dropped in both branches.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                Clear_GridText();
                if (alstCustomer.SelId > 0)
                {
                    DataTable dtAccount = new DataTable();

                    // The account is read from Rows[0], and the agent id is parsed from
                    // AD_AgentId1. A missing or non-numeric value throws, and the catch then stops
                    // the rest of the fill.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstCustomer.SelId, ref dtAccount);
                    alstAgent.SelId = int.Parse(dtAccount.Rows[0]["AD_AgentId1"].ToString());

                    if (dtAccount.Rows[0]["SubAgent"] != null)
                    {
                        this.alstAgent.SelText = dtAccount.Rows[0]["SubAgent"].ToString();
                    }
                    if (dtAccount.Rows[0]["AD_Transport"] != null)
                    {
                        this.txtTransport.Text = dtAccount.Rows[0]["AD_Transport"].ToString();
                    }
                    if (dtAccount.Rows[0]["AD_City"] != null)
                    {
                        this.txtCity.Text = dtAccount.Rows[0]["AD_City"].ToString();
                    }

                    // Credit days are copied across as text.
                    txtpymtdays.Text = dtAccount.Rows[0]["AD_CreditDays"].ToString();

                    double Closingbalance = 0;
                    // The closing balance is a plain magnitude, and its sign is shown separately
                    // from AM_ClosingSign. The credit check below warns only on a debit balance:
                    // a debit of 60000 with a limit of 50000 warns, a credit of 60000 does not.
                    Closingbalance = double.Parse(dtAccount.Rows[0]["AM_Closing"].ToString());
                    txtCustClosing.Text = Closingbalance.ToString() + " " + dtAccount.Rows[0]["AM_ClosingSign"].ToString();


                    double Creditlimit = 0;
                    string Msg = "";
                    Creditlimit = double.Parse(dtAccount.Rows[0]["AD_CreditLimit"].ToString());
                    // A credit limit of 0 or less turns the check off, so an account without a
                    // limit never warns.
                    if (Creditlimit > 0)
                    {
                        if (Closingbalance > Creditlimit && !dtAccount.Rows[0]["AM_ClosingSign"].ToString().Trim().ToUpper().StartsWith("C"))
                        {
                            Msg = "Credit Limit exceeds...!!!" + System.Environment.NewLine +
                                "Credit Limit : " + Creditlimit + " " + System.Environment.NewLine + "Outstanding Amount : " + Closingbalance + " ";
                            System.Windows.Forms.MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }

                    string strcustdiscountflag = "";
                    // The customer discount is copied into the grid only when CustDiscoutFlag is
                    // "T" in the SalesInvoiceNew section; the default "F" leaves it off.
                    strcustdiscountflag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "F");

                    double Custdiscount = double.Parse(dtAccount.Rows[0]["AD_Discount"].ToString());
                    if(strcustdiscountflag == "T")
                    {
                        // The target is the cell in column 34 of the row twenty from the end, and
                        // it is written only if that cell is visible.
                        if(this.dataGridView1[34,this.dataGridView1.Rows.Count-20].Visible)
                        {
                            this.dataGridView1[34, this.dataGridView1.Rows.Count - 20].Value = Custdiscount;
                        }
                    }

                    // The order list is refreshed only when a real customer is chosen.
                    FillOAnO();
                }
                else
                {
                    // With no customer, both combos get only the "----" placeholder with value 0
                    // and the challan and order boxes are cleared. The grid is then rebuilt empty
                    // by dropping its rows and columns and rerunning AddColumns.
                    cmbOANo.Items.Clear();
                    cmbOANo.Items.Add(new Weldano.AmisysItem("----", 0));
                    cmbGpNo.Items.Clear();
                    cmbGpNo.Items.Add(new Weldano.AmisysItem("----", 0));

                    txtchallanno.Text = "";
                    txtorderno.Text = "";

                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }

                // This runs after either branch. In Edit mode with no edit order and no edit gate
                // pass, the saved invoice's lines are reloaded by InvoiceId, so a customer change
                // while editing a plain invoice restores its grid.
                if (SaveFlag == "Edit")
                {
                    if ((EDITOrderId == 0) && (EDITGpId == 0))
                    {
                        FillGV(InvoiceId);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the order combo with the orders returned for the selected customer and
        /// EDITOrderId, using the order prefix stored in IniPath.
        /// </summary>
        public void FillOAnO()
        {
            try
            {
                List<ABM6_Invoice.Defination.Invoice> lstOrder = new List<ABM6_Invoice.Defination.Invoice>();

                // The prefix comes from the SalesOrderNew section and falls back to "O" when the
                // key is missing.
                string prefix = ClassLibrary1.INIAccess.INIRead(IniPath, "SalesOrderNew", "Prefix", "O");

                lstOrder = Program.ObjInvoiceDL.ReadOANoforLornelio((long)alstCustomer.SelId,EDITOrderId, prefix);              

                cmbOANo.Items.Clear();
                cmbOANo.Items.Add(new Weldano.AmisysItem("----", 0));
                for (int i = 0; i < lstOrder.Count; i++)
                {
                    // Display text is the number plus the suffix when one exists: number 105 with
                    // suffix A shows "105-A", and with no suffix just "105". Each entry also
                    // carries the id as its value, the order number and the short order date.
                    if ((lstOrder[i].Suffix__IM_Suffix) != null && lstOrder[i].Suffix__IM_Suffix.ToString() != "")
                    {
                        cmbOANo.Items.Add(new Weldano.AmisysItem(lstOrder[i].InvoiceNumber__IM_InvoiceNo.ToString() + "-" + lstOrder[i].Suffix__IM_Suffix,
                            lstOrder[i].Id__IM_Id,
                            lstOrder[i].OrderNo__IM_OrderNo,
                            0,
                            lstOrder[i].OrderDate__IM_OrderDate.ToShortDateString(),
                            0));
                    }
                    else
                    {
                        cmbOANo.Items.Add(new Weldano.AmisysItem(lstOrder[i].InvoiceNumber__IM_InvoiceNo.ToString() ?? "",
                            lstOrder[i].Id__IM_Id,
                            lstOrder[i].OrderNo__IM_OrderNo,
                            0,
                            lstOrder[i].OrderDate__IM_OrderDate.ToShortDateString(),
                            0));

                    }

                }
                // The placeholder was just added, so the count is at least one and the combo
                // always starts on "----".
                if (cmbOANo.Items.Count > 0)
                {
                    cmbOANo.Text = cmbOANo.Items[0].ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter in the customer picker moves to the next control whatever TabFlag holds.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the item group combo with "---All---" (value 0) at index 0, followed by each
        /// group returned.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> lstItemGrp = new List<ABM6_Item.ItemGroup>();
                lstItemGrp = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new Weldano.AmisysItem("---All---", 0));
                if (lstItemGrp.Count > 0)
                {
                    for (int i = 0; i < lstItemGrp.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(lstItemGrp[i].Name__IM_ItemName.ToString(), lstItemGrp[i].Id__IM_ItemId));
                        if (lstItemGrp[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // Adding 1 to i skips the placeholder, so the third group (i = 2) is
                            // Items[3]. A match with Program.oGlobal.ItemGroup selects that group.
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A global group of 0 selects All. A non-zero id that is not in the list
                    // leaves the text unchanged, and an empty list adds only the placeholder and
                    // selects nothing.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
               

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the item picker just before it opens.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = this.gbWork.Location.X + 165;
                alstItem.Y_Axis = this.gbWork.Location.Y + 690;
                // The group filter is the selected group's value, so "---All---" gives "0".
                alstItem.GrpNo = ((Weldano.AmisysItem)(cmbGroup.SelectedItem)).Value.ToString();

                alstItem.objCmp = Program.MyCmp2;

                // The ItemFilter setting from the Common section, default "false", is passed
                // through as text.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when the chosen item changes.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                // The id is stored on Program.oGlobal first, even when it is 0.
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                ABM6_Item.Item ItemObj = new ABM6_Item.Item();

                if (alstItem.SelId != 0)
                {
                    ItemObj = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));

                    // A sale rate of 0 clears the rate box, so the previous item's rate is not
                    // kept.
                    if (ItemObj.SaleRate1__IM_SRate1 != 0)
                    {
                        txtRate.Text = ItemObj.SaleRate1__IM_SRate1.ToString();
                    }
                    else
                    {
                        txtRate.Text = "";
                    }
                }
                else
                {
                    txtRate.Text = "";
                }

                // The group combo follows the chosen item's group text.
                cmbGroup.Text = alstItem.SelGroup;

                double DOpenStk = 0;
                // Opening stock is looked up for any id, including 0 when no item is chosen, and
                // is shown as a plain number.
                DOpenStk = Program.ObjItemDL.GetOpeningStockSummary(alstItem.SelId);
                this.txtStockQty.Text = DOpenStk.ToString();

                // The remarks box takes the picker's selected text.
                this.txtItemRemarks.Text = alstItem.SelText.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

/*
 * Windows Forms screen for entering or editing a purchase bill against a supplier, with its items
 * in dataGridView1 and an optional order (cmbOANo) and challan (cmbGpNo). On first activation the
 * grid, controls and locks are set up once. Choosing a supplier loads the order list and, for new
 * bills, the supplier's transport, city and credit days; choosing an item fills its rate, unit and
 * remark. btnSave_Click checks the header, record number, dates and grid, then passes ObjInvoice
 * with the order and challan ids to the data layer, and its return value decides the message,
 * clearing and closing. Callers must set the public mode fields (SaveFlag, DirectFlag, InvoiceId,
 * EDITOrderId, EDITGpId) before the form is first shown, because the activation set-up reads them
 * only once.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseInvoiceZENVATECNew : System.Windows.Forms.Form
    {
        #region Define Varible and Object
        private System.ComponentModel.IContainer components = null;
        public string stringKeyValue = "";
        /// <summary>
        /// Bill object that btnSave_Click reads after SetDataObject runs: its item count, bill
        /// amount and received amount are checked, and it is handed to the save call.
        /// </summary>
        private ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        private IxveRix.Defination.Order ObjOrder = new IxveRix.Defination.Order();
        /// <summary>
        /// Both data-layer objects are built while the form is constructed from Program.MyCmp2 and
        /// Program.oGlobal, so those must be ready before the form is created.
        /// </summary>
        private ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        private ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Mode of the form; this code compares it with "New", "Edit" and "View", and any other
        /// value makes btnSave_Click save nothing.
        /// </summary>
        public string SaveFlag = "New";
        public string Flag = "N";
        public int SRFlag = 0;
        /// <summary>
        /// Set back to false after each save attempt that gets past validation.
        /// </summary>
        private bool blnGridChanged = false;
        private long SelectedOrderId = 0;
        private long SelectedGPId = 0;
        public long GvId = 0;
        /// <summary>
        /// Id of the bill being edited; passed to the duplicate record-number check, the save call
        /// and FillGV.
        /// </summary>
        public long InvoiceId = 0;
        public int GrpId = 0;
        public string EditFlag = "T";
        /// <summary>
        /// In edit mode, EDITOrderId limits the order list read by FillOAnO and is passed to the
        /// save in place of the selected order, and when EDITOrderId and EDITGpId are both 0 the
        /// grid is refilled from the saved bill.
        /// </summary>
        public long EDITOrderId = 0;
        public long EDITGpId = 0;
        public int EditSrNo = 0;
        public long EditItemId = 0;
        public int EditSRFlag = 0;
        public string EditChallanNO = "";
        private bool Result = false;
        /// <summary>
        /// While true, btnSave_Click enforces the order and challan selection rules.
        /// </summary>
        private bool ResultFlag = true;
        public string strChallanId = "";
        /// <summary>
        /// "T" locks the supplier, challan and order controls on first activation, takes the
        /// challan id from DirectInvoicechallanid instead of cmbGpNo, and closes the form after a
        /// save attempt.
        /// </summary>
        public string DirectFlag = "F";
        public long strorderid = 0;
        public int SelectedChallanNo = 0;
        private string DirectInvoicechallanid = "";
        /// <summary>
        /// Path read by FillOAnO for the order prefix; after a save attempt it is set to the
        /// company ini file.
        /// </summary>
        public string IniPath = "";
        public string custrefno = "";
        public string PrintAfterSave = "";
        /// <summary>
        /// Set to "F" when a save or update fails.
        /// </summary>
        public string PrintFlag = "";
        public double gatepassqty = 0, orderQty1 = 0, ProceeOrderQty = 0, ProcessChallanQty = 0;
        public string editdirectChallanNo = "";
        /// <summary>
        /// While "T", the form's key handler turns Enter into Tab.
        /// </summary>
        public string TabFlag = "T";
        private string strchallanid = "";
        public string EditItemFalg = "T";
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Passed unchanged to the save call.
        /// </summary>
        public string DeleteFlag = "F";
        /// <summary>
        /// Guards the one-time set-up in the Activated handler.
        /// </summary>
        private bool blnFirstActivation = true;

        #endregion

        #region Constructor
        public frmPurchaseInvoiceZENVATECNew()
        {
            InitializeComponent();
        }

        #endregion

        #region Form Events
        private void frmPurchaseInvoiceZENVATECNew_Load(object sender, EventArgs e)
        {
            try
            {
                // Applies the theme and the user's rights when the form loads; the first
                // activation applies both again.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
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
        /// This runs every time the form is activated, not only once. The set-up below (grid
        /// columns, cleared controls, locks, row-edit flag, print preview choice and focus) runs
        /// on the first activation only.
        /// </summary>
        private void frmPurchaseInvoiceZENVATECNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (!blnFirstActivation)
                {
                    return;
                }
                // Cleared before the set-up runs, so if a step below throws, the set-up is not
                // retried on a later activation.
                blnFirstActivation = false;
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                AddColumns();
                Clear_Controls();

                // View mode blocks adding rows and saving; the other controls stay as set up.
                if (SaveFlag == "View")
                {
                    btnAdd.Enabled = false;
                    btnSave.Enabled = false;
                }



                // Direct mode locks the supplier and the order and challan selectors, so the bill
                // keeps the supplier and challan that the caller gave.
                if (DirectFlag == "T")
                {
                    alstCustomer.Enabled = false;
                    cmbGpNo.Enabled = false;
                    cmbOANo.Enabled = false;
                    txtorderno.Enabled = false;
                }

                // Starts every activation set-up in the "N" state.
                Flag = "N";

                // The total and P boxes are made editable and shown in bold maroon Calibri, with
                // the total right-aligned.
                this.txtTotal.Enabled = true;
                this.txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;
                this.txtP.Enabled = true;
                this.txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                this.txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                this.txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                this.txtTotal.TextAlign = HorizontalAlignment.Right;
                string strPrintPreview = "";
                // The key defaults to "T", so a missing ini entry leaves print preview checked;
                // any value other than "T" unchecks it.
                strPrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNewLornelio", "PrintPreview", "T");
                if (strPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }


                // Supplier is the first field the user fills.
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



                // On No the form stays open and nothing is reset.
                DialogResult result2 = MessageBox.Show("Do You want to Close ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result2 == DialogResult.No)
                {
                    return;
                }
                // The invoice date goes back to today and Program.FormTypeFlag is set to "A"
                // before the form closes.
                this.dtpInvoiceDate.Value = DateTime.Today;
                Program.FormTypeFlag = "A";
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmPurchaseInvoiceZENVATECNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Escape (character 27) closes the form at once, without the confirmation that
                // btnCancel_Click asks for.
                if (e.KeyChar == Convert.ToChar(27))
                {
                    Close();
                }

                // When TabFlag is "T", Enter (character 13) is sent on as Tab so Enter moves
                // between fields.
                if (TabFlag == "T")
                {
                    if (e.KeyChar == Convert.ToChar(13))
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
        #endregion

        #region Text Events
        /// <summary>
        /// Any key pressed in the From box opens a pick list of keyword group 11 and puts the
        /// chosen text in the box.
        /// </summary>
        private void txtFrom_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                MDI.frmList ofrmList = new MDI.frmList();

                ofrmList.strKeyCode = "DeliveryAt";
                ofrmList.intKeyNo = 11;

                // Key values 65 to 90 are the letters A to Z; the key name is used as the starting
                // search text, so pressing D starts the list filtered by "D".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrmList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstKeywords = new List<ABM6_Item.Keyword>();

                lstKeywords = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> MyItemList = new List<AmisysItem>();
                for (int i = 0; i < lstKeywords.Count; i++)
                {
                    // Each keyword becomes a list entry with its value as the text and its group
                    // number as the value.
                    MyItemList.Add(new AmisysItem(lstKeywords[i].KeyValue__Z_KeyValue, lstKeywords[i].GrpNo__Z_GrpNo));
                }

                ofrmList.Myitems = MyItemList;

                // The list opens at fixed offsets from the gbWork group box, 145 to the right and
                // 95 down, at 300 by 350.
                ofrmList.X_Axis = this.gbWork.Location.X + 145;
                ofrmList.Y_Axis = this.gbWork.Location.Y + 95;
                ofrmList.W_Width = 300;
                ofrmList.H_Height = 350;
                ofrmList.ShowDialog();

                SelItem = ofrmList.SelItem;
                this.txtFrom.Text = SelItem.Text;



                // Moves focus on once a value has been taken.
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
        /// Works like txtFrom_KeyDown with the same keyword group, but opens the list at X offset
        /// 375 and fills the To box.
        /// </summary>
        private void txtTo_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                MDI.frmList ofrmList = new MDI.frmList();

                ofrmList.strKeyCode = "DeliveryAt";
                ofrmList.intKeyNo = 11;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrmList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstKeywords = new List<ABM6_Item.Keyword>();
                lstKeywords = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> MyItemList = new List<AmisysItem>();
                for (int i = 0; i < lstKeywords.Count; i++)
                {
                    MyItemList.Add(new AmisysItem(lstKeywords[i].KeyValue__Z_KeyValue, lstKeywords[i].GrpNo__Z_GrpNo));
                }

                ofrmList.Myitems = MyItemList;
                ofrmList.X_Axis = this.gbWork.Location.X + 375;
                ofrmList.Y_Axis = this.gbWork.Location.Y + 95;
                ofrmList.W_Width = 300;
                ofrmList.H_Height = 350;
                ofrmList.ShowDialog();

                SelItem = ofrmList.SelItem;
                this.txtTo.Text = SelItem.Text;

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Customer List Events
        /// <summary>
        /// Before the supplier list opens, sets its position from gbWork, the company connection,
        /// and the supplier group number as GrpNo.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = this.gbWork.Location.X + 120;
                alstCustomer.Y_Axis = this.gbWork.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpSupplier.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when the supplier changes: clears the grid's text fields, then loads the supplier's
        /// data or resets the selectors, and in edit mode may reload the saved rows.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                // Clears first so values from the previous supplier never stay beside the new one.
                Clear_GridText();
                if (alstCustomer.SelId > 0)
                {
                    ABM6_Account.Account objAcc = new ABM6_Account.Account();
                    // Transport, city, credit days and the account record are loaded only for new bills. In
                    // edit mode the saved values on the form are kept.
                    if (SaveFlag == "New")
                    {
                        objAcc = Program.ObjAccountDL.ReadAccountNew(alstCustomer.SelId);
                        // Transport id is parsed from its string form into an int for the
                        // transport list.
                        alstTransport.SelId = int.Parse(objAcc.AccDetails.TransportId__AD_TransportId.ToString());
                        alstTransport.SelText = objAcc.AccDetails.TransportName.ToString();

                        txtCity.Text = objAcc.AccDetails.City__AD_City;
                        txtPaymtDays.Text = objAcc.AccDetails.creditDays__AD_CreditDays.ToString();
                    }
                    // Orders are reloaded for every chosen supplier in both modes, because the
                    // list depends on the supplier id.
                    FillOAnO();
                }
                else
                {
                    // With no supplier (SelId 0 or less), both selectors are left with only the
                    // "----" placeholder (value 0), the challan and order text is cleared, and the
                    // grid is rebuilt empty through AddColumns.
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

                // This runs after either branch above, so an edit with no order and no challan
                // always reloads the grid from the saved bill with InvoiceId.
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
        /// Fills cmbOANo with the selected supplier's orders, led by a "----" placeholder with
        /// value 0.
        /// </summary>
        public void FillOAnO()
        {
            try
            {
                List<ABM6_Invoice.Defination.Purchase> lst = new List<ABM6_Invoice.Defination.Purchase>();
                // Order prefix comes from IniPath, with "PO" as the default when the key is
                // missing.
                string Prefix = ClassLibrary1.INIAccess.INIRead(IniPath, "PurchaseOrderNewLornelio", "Prefix", "PO");
                // EDITOrderId is passed with the supplier and prefix, so in edit mode the order
                // already on the bill can be taken into account; it is 0 for new bills.
                lst = ObjPurchaseDL.ReadOANoforLornelio(alstCustomer.SelId, EDITOrderId, Prefix);

                cmbOANo.Items.Clear();
                cmbOANo.Items.Add(new AmisysItem("----", 0));
                for (int iP = 0; iP < lst.Count; iP++)
                {
                    // With a suffix the text is prefix-number-suffix followed by the order number
                    // in brackets, for example "PO-12-A  (45)"; without one it is "PO-12  (45)".
                    // Each entry keeps the record id as its value, plus the order number and the
                    // short order date.
                    if (lst[iP].Suffix__IM_Suffix != null && lst[iP].Suffix__IM_Suffix.ToString() != "")
                    {
                        cmbOANo.Items.Add(new AmisysItem(lst[iP].Prefix__IM_Prefix + "-" + lst[iP].InvoiceNumber__IM_InvoiceNo.ToString() + "-" + lst[iP].Suffix__IM_Suffix + "  (" + lst[iP].OrderNo__IM_OrderNo.ToString() + ")", lst[iP].Id__IM_Id, lst[iP].OrderNo__IM_OrderNo, 0, lst[iP].OrderDate__IM_OrderDate.ToShortDateString(), 0));
                    }
                    else
                    {
                        cmbOANo.Items.Add(new AmisysItem(lst[iP].Prefix__IM_Prefix + "-" + lst[iP].InvoiceNumber__IM_InvoiceNo.ToString() + "  (" + lst[iP].OrderNo__IM_OrderNo.ToString() + ")", lst[iP].Id__IM_Id, lst[iP].OrderNo__IM_OrderNo, 0, lst[iP].OrderDate__IM_OrderDate.ToShortDateString(), 0));
                    }
                }
                // The placeholder was just added, so this always holds and the selector starts on
                // "----".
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
        /// Enter (character 13) in the supplier list moves focus on as Tab.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == Convert.ToChar(13))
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

        #region Item List Events
        /// <summary>
        /// Fills cmbGroup with a "---All---" entry (value 0) followed by every item group, and
        /// selects the group saved in Program.oGlobal.ItemGroup.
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

                    for (int intI = 0; intI < lstItemGrp.Count; intI++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstItemGrp[intI].Name__IM_ItemName.ToString(),
                            lstItemGrp[intI].Id__IM_ItemId));

                        // The "---All---" entry at index 0 shifts every group by one, so the group
                        // at list index 2 is combo item 3.
                        if (lstItemGrp[intI].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[intI + 1].ToString();
                        }

                    }
                    // A saved group of 0 selects "---All---". When no groups come back, only
                    // "---All---" is added and no text is set.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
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
        /// Before the item list opens, sets its position, its group from cmbGroup's selected value
        /// (0 for all), the company connection, and the search flag from the company ini, which
        /// defaults to "false".
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = this.gbWork.Location.X + 165;
                alstItem.Y_Axis = this.gbWork.Location.Y + 690;
                // With no selected group the cast gives null and reading Value throws, which the
                // handler below reports.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common",
                    "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills rate, unit and remark from the chosen item; SelId 0 clears only the rate.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                if (alstItem.SelId != 0)
                {
                    objItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));

                    // All three fields are filled only when the item's first sale rate is not
                    // zero; with a zero rate the earlier values stay in place.
                    if (objItem.SaleRate1__IM_SRate1 != 0)
                    {
                        this.txtRate.Text = objItem.SaleRate1__IM_SRate1.ToString();
                        this.cmbUnit.Text = objItem.UnitName.ToString();
                        this.txtItemRemarks.Text = objItem.ItemDesc__IM_ItemDesc.ToString();
                    }
                }
                else
                    txtRate.Text = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Item List

        /// <summary>
        /// Validates the bill step by step, stopping with a message and focus at the first failure,
        /// then saves through the data layer in New or Edit mode and resets or closes the form
        /// based on the result.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "() ~   Start.  SaveFlag : " + SaveFlag);

                // Supplier and supplier bill number are required before anything else is checked.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }

                if (txtSuppRefNo.Text.Trim() == "")
                {
                    MessageBox.Show("Please Enter Purchase InvoiceNo.", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    txtSuppRefNo.Focus();
                    return;
                }

                string Err = "";
                // Each date is checked by the date and licence validator only while its picker is
                // enabled and visible; the error text it returns is shown as it is.
                if (dtpInvoiceDate.Enabled == true && dtpInvoiceDate.Visible == true)
                {
                    if (LorraTor.MyString.Validate_Date_License(this.dtpInvoiceDate.Value, ref Err) != true)
                    {
                        MessageBox.Show(Err, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpInvoiceDate.Focus();
                        return;
                    }
                }
                if (dtpLRDate.Enabled == true && dtpLRDate.Visible == true)
                {
                    Err = "";
                    if (LorraTor.MyString.Validate_Date_License(this.dtpLRDate.Value, ref Err) != true)
                    {
                        MessageBox.Show(Err, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpLRDate.Focus();
                        return;
                    }
                }

                long i = 0;
                // The record number must be a whole number; non-numeric text throws, and the outer
                // handler reports it. A value of 0 is refused.
                int BaleNo = Convert.ToInt32(txtInvNo.Text.ToString());
                if (BaleNo == 0)
                {
                    MessageBox.Show("Record No is Not Valid.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Purchase> lstOrder = new List<ABM6_Invoice.Defination.Purchase>();
                // Refuses a record number already used with the same prefix and suffix; InvoiceId
                // is passed along with them.
                bool flgInvoicenoexist = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), InvoiceId);
                if (flgInvoicenoexist == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }


                // Order id comes from the selected cmbOANo entry, so the "----" placeholder gives
                // 0.
                long OrderId = ((AmisysItem)cmbOANo.SelectedItem).Value;
                long GPId = 0;
                string directchallanid = "";
                // A normal bill takes the challan id from cmbGpNo, while direct mode passes
                // DirectInvoicechallanid as a string instead and keeps GPId at 0.
                if (DirectFlag == "F")
                {
                    GPId = ((AmisysItem)cmbGpNo.SelectedItem).Value;
                }
                else
                {
                    directchallanid = DirectInvoicechallanid;
                }
                // A true result is treated as a grid with zero pieces and stops the save; this
                // call must come before the item count check because that check reads ObjInvoice.
                if (SetDataObject() == true)
                {
                    MessageBox.Show("You Can Not Save Zero Pcs ");
                    dataGridView1.Focus();
                    return;
                }

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                if (ResultFlag == true)
                {
                    // Both selectors on "----" is refused as a zero-amount bill, and choosing an
                    // order without a challan is refused.
                    if (cmbOANo.Text == "----" && cmbGpNo.Text == "----")
                    {
                        MessageBox.Show("You Can Not Save Zero Amount Bill.", "Message", MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                        alstItem.Focus();
                        return;
                    }

                    if (cmbOANo.Text != "----")
                    {
                        if (cmbGpNo.Text == "----")
                        {
                            MessageBox.Show("Please Select Purchase Challan NO ", "Message", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                            cmbGpNo.Focus();
                            return;
                        }
                    }
                }

                // The received amount may not be more than the bill amount.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";

                    // New bills are saved with the selected order and challan ids.
                    i = ObjPurchaseDL.SaveFor_Soltemex(ObjInvoice, InvoiceId, OrderId, GPId, EDITGpId, DeleteFlag, directchallanid);

                    // A return of 9 means the bill number already exists. On Yes the number is
                    // raised by one, for example 15 to 16, and the handler runs again from the
                    // start, so every check is repeated and the prompt can come back if 16 is
                    // taken too.
                    if (i == 9)
                    {
                        string strMsgC = "Bill No " + BaleNo.ToString() + "   Already Exists " + Environment.NewLine;
                        strMsgC = strMsgC + " Do you want to incerement bill no from " + BaleNo.ToString() + " to " + (BaleNo + 1).ToString() + " ???";


                        switch (MessageBox.Show(strMsgC, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.Yes:
                                {
                                    txtInvNo.Text = (BaleNo + 1).ToString();
                                    btnSave_Click(sender, e);
                                    return;
                                }
                            case DialogResult.No:
                                {
                                    txtInvNo.Focus();
                                    return;
                                }

                        }

                    }

                    // Any positive result counts as saved and clears the form for the next bill.
                    if (i > 0)
                    {
                        LogMessage = "Record Succesfully Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        PrintFlag = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    // Edit mode checks the supplier again, then updates the row whose IM_Id
                    // matches the bill's id.
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }

                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    // The edit passes EDITOrderId, not the order selected in cmbOANo.
                    i = ObjPurchaseDL.SaveFor_Soltemex(ObjInvoice, InvoiceId, EDITOrderId, GPId, EDITGpId, DeleteFlag, directchallanid);
                    // In edit mode a result of 9 is only reported; no new number is offered.
                    if (i == 9)
                    {
                        string strMsgC = "Bill No " + BaleNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strMsgC);
                        txtInvNo.Focus();
                        return;
                    }
                    // A successful update clears the form and closes it.
                    if (i > 0)
                    {
                        LogMessage = "Record Update Successfully";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        PrintFlag = "F";
                    }
                }


                blnGridChanged = false;
                // The grid is emptied and rebuilt only after a successful save.
                if (i > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                // Later order lists read their prefix from the company ini file.
                IniPath = Program.oGlobal.CompanyIni;


                // Direct mode closes after the save attempt whether or not it succeeded, provided
                // validation passed.
                if (DirectFlag == "T")
                {
                    Close();
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  End.");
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

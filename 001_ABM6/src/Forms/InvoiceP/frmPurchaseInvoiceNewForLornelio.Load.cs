/*
 * Sets up and drives the header part of a supplier purchase invoice form: theming, user rights,
 * mode-dependent enabling of controls, and lookup pop-ups for transport and delivery places. The
 * real set-up happens on the first Activated event, because it reads the public mode fields
 * (SaveFlag, DirectFlag, TabFlag) that the caller sets after construction. Choosing a supplier
 * clears the grid text, loads the account's credit days and, in "New" mode, its transport and
 * city, then refills the order combo through FillOAnO. Choosing an item uses the group picked in
 * cmbGroup, which Fill_ComboItemGrp fills, and then copies the item's rate, unit and description
 * into the entry fields. Each handler catches its own exceptions, shows the message and writes it
 * to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM_6.MDI;
using ClassLibrary1;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseInvoiceNewForLornelio : Form
    {
        # region All Variable Declaration
        public string stringKeyValue = "";
        bool blnGridChanged = false;
        /// <summary>
        /// Mode of the form; the code here tests for "New", "Edit" and "View", and "New" is the
        /// default until a caller changes it before the form is first activated.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Reset to "N" on each first activation, whatever a caller set before showing the form.
        /// </summary>
        public string Flag = "N";
        public int SRFlag = 0;
        long SelectedOrderId = 0;
        long SelectedGPId = 0;
        /// <summary>
        /// Public keys that a caller fills to open an existing invoice; in "Edit" mode, with both
        /// EDITOrderId and EDITGpId at 0, choosing the supplier loads the grid from InvoiceId.
        /// </summary>
        public long GvId = 0;
        public long InvoiceId = 0;
        public int GrpId = 0;
        public string EditFlag = "T";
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
        /// When "T", the first activation locks the supplier, gate pass, order combo and order
        /// number fields so the caller's preset values cannot be changed.
        /// </summary>
        public string DirectFlag = "F";
        public long strorderid = 0;
        public int SelectedChallanNo = 0;
        string DirectInvoicechallanid = "";
        /// <summary>
        /// INI file path read by FillOAnO for the order prefix; it starts empty, so a caller must
        /// set it before the supplier is chosen or the INI default "PO" applies.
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
        /// When "T", the form-level KeyPress turns Enter into Tab, so Enter moves through the
        /// fields.
        /// </summary>
        public string TabFlag = "T";
        ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        IxveRix.Defination.Order ObjOrder = new IxveRix.Defination.Order();
        /// <summary>
        /// Data-layer objects are built once per form with the shared company and global objects
        /// and reused by every lookup.
        /// </summary>
        ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        string strchallanid = "";
        public string EditItemFalg = "T";
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        public string DeleteFlag = "F";
        /// <summary>
        /// Guards the one-time set-up in the Activated handler; it never goes back to true, so the
        /// set-up runs once per form instance.
        /// </summary>
        bool blnFirstActivation = true;
        #endregion All Varriable Declaration



        #region All Events

        public frmPurchaseInvoiceNewForLornelio()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and user rights as soon as the form loads; the first activation
        /// applies both again after the mode fields are known. The log opens with WriteFormLog and
        /// closes with WriteLog.
        /// </summary>
        private void frmPurchaseInvoiceNewForLornelio_Load(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmPurchaseInvoiceNewForLornelio_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Activated runs every time the form regains focus, so the set-up below runs only
                // on the first activation and later ones keep what the user has entered.
                if (!blnFirstActivation) { return; }
                blnFirstActivation = false;
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                // Grid columns are built before Clear_Controls runs, so the clearing works on a
                // grid that already has its columns.
                AddColumns();
                Clear_Controls();
                // "View" keeps the form open only for reading: adding rows and saving are turned
                // off, and other fields stay as they are.
                if (this.SaveFlag == "View")
                {
                    btnAdd.Enabled = false;
                    btnSave.Enabled = false;
                }
                // In "Edit" mode the supplier cannot be changed, because the loaded invoice
                // belongs to that supplier.
                if (this.SaveFlag == "Edit")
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

                Flag = "N";
                // The total and txtP fields stay editable and are styled maroon, bold and 10-point
                // Calibri; the total is also right-aligned for figures.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                string PrintPreview = "";
                // Reads the PrintPreview key from the company INI file; a missing key gives "T",
                // and any value other than exactly "T" leaves preview unchecked.
                PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNewLornelio", "PrintPreview", "T");
                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
                // Focus goes to the supplier list last, so the user starts there after the
                // one-time set-up.
                this.alstCustomer.Focus();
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
                // Closing needs a Yes; No returns at once and nothing changes on the form.
                DialogResult dr = MessageBox.Show("Do You want to Close ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.No) { return; } else { ;}
                // The invoice date is reset to today just before the form closes.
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

        private void frmPurchaseInvoiceNewForLornelio_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Escape closes the form at once, without the confirmation that the Cancel button
                // asks for.
                if (e.KeyChar == (char)Keys.Escape)
                {
                    this.Close();
                }
                if (this.TabFlag == "T")
                {
                    if (e.KeyChar == (char)Keys.Enter)
                    {
                        // SendKeys posts a Tab keystroke to the active control, which moves focus
                        // to the next control in tab order.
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

        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Holds the current transport text, but the pop-up below takes its start text only
                // from the key that was pressed.
                string StrKeyCode = txtTransport.Text.ToString();
                Weldano.AmisysItem Selitem;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "Transport";
                // Keyword group 12 is used both as the list's key number and in the FillList call
                // below, so the two must stay equal.
                frm.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                // This test decides the final InputText: for A to Z (key codes 65 to 90) the list
                // starts with that letter, e.g. pressing T gives "T"; for any other key it is set
                // to "", whatever the line above set.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frm.InputText = "";
                }

                List<ABM6_Item.Keyword> objPricelist = new List<ABM6_Item.Keyword>();
                objPricelist = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> MyItems = new List<Weldano.AmisysItem>();
                // Each keyword becomes a list item of its key value text and its group number.
                for (int i = 0; i < objPricelist.Count; i++)
                {
                    MyItems.Add(new Weldano.AmisysItem(objPricelist[i].KeyValue__Z_KeyValue, objPricelist[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = MyItems;
                // The pop-up is placed at fixed offsets from the gbWork group box, so moving that
                // box moves the list with it.
                frm.X_Axis = gbWork.Location.X + 145;
                frm.Y_Axis = gbWork.Location.Y + 70;
                frm.W_Width = 320;
                frm.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has chosen.
                frm.ShowDialog();
                Selitem = frm.SelItem;
                frm.Dispose();
                txtTransport.Text = Selitem.Text;
                // After a choice, focus moves on to the next field.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtFrom_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem Selitem;
                MDI.frmList frm = new MDI.frmList();
                // Delivery places come from keyword group 11, the same source that txtTo uses.
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;
                // Only letter keys A to Z seed the search text, e.g. pressing M starts the list at
                // "M"; other keys leave InputText as frmList sets it.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> objPricelist = new List<ABM6_Item.Keyword>();
                objPricelist = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> MyItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < objPricelist.Count; i++)
                {
                    MyItems.Add(new Weldano.AmisysItem(objPricelist[i].KeyValue__Z_KeyValue, objPricelist[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = MyItems;
                frm.X_Axis = gbWork.Location.X + 145;
                // Placed 25 pixels lower than the transport list, at the same horizontal offset.
                frm.Y_Axis = gbWork.Location.Y + 95;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();
                Selitem = frm.SelItem;
                frm.Dispose();
                txtFrom.Text = Selitem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTo_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem Selitem;
                MDI.frmList frm = new MDI.frmList();
                // Uses the same keyword group 11 list as txtFrom; only the pop-up position (X
                // offset 375 instead of 145) and the target text box differ.
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> objPricelist = new List<ABM6_Item.Keyword>();
                objPricelist = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> MyItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < objPricelist.Count; i++)
                {
                    MyItems.Add(new Weldano.AmisysItem(objPricelist[i].KeyValue__Z_KeyValue, objPricelist[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = MyItems;
                frm.X_Axis = gbWork.Location.X + 375;
                frm.Y_Axis = gbWork.Location.Y + 95;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();
                Selitem = frm.SelItem;
                frm.Dispose();
                txtTo.Text = Selitem.Text;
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
        /// Runs before the supplier list opens: it positions the pop-up relative to gbWork and
        /// limits the list to the account group held in Program.oGlobal.GrpSupplier.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 155;
                alstCustomer.Y_Axis = gbWork.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;
                this.alstCustomer.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clear_GridText runs first, so the entry fields are emptied whichever branch follows.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                Clear_GridText();
                if (alstCustomer.SelId > 0)
                {
                    ABM6_Account.Account objAcc = new ABM6_Account.Account();

                        // The same account is read in both modes, but only a new invoice copies
                        // transport and city from it; an edited invoice keeps its own values.
                        if (SaveFlag == "New")
                        {
                            objAcc = Program.ObjAccountDL.ReadAccountNew((long)alstCustomer.SelId);

                            txtTransport.Text = objAcc.AccDetails.Transport__AD_Transport.ToString();
                            txtCity.Text = objAcc.AccDetails.City__AD_City;

                        }
                        else
                        {
                            objAcc = Program.ObjAccountDL.ReadAccountNew((long)alstCustomer.SelId);
                        }

                        // The order combo is refilled for the chosen supplier before the credit
                        // days are copied into txtPaymtDays.
                        FillOAnO();
                        txtPaymtDays.Text = objAcc.AccDetails.creditDays__AD_CreditDays.ToString();
 

                }
                else
                {
                    // With no supplier (SelId of 0 or less), both combos go back to a single
                    // "----" item of value 0, the challan and order numbers are cleared, and the
                    // grid is emptied and rebuilt with its columns.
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
                // This check runs after either branch, so an edited invoice with no order and no
                // gate pass reloads its grid from InvoiceId even after the grid was cleared above.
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
        /// Fills the order combo with the chosen supplier's orders from ReadOANoforLornelio;
        /// EDITOrderId is passed along with the supplier id and the INI prefix.
        /// </summary>
        public void FillOAnO()
        {
            try
            {
                List<ABM6_Invoice.Defination.Purchase> CollAccount = new List<ABM6_Invoice.Defination.Purchase>();
                // The prefix is read from the PurchaseOrderNewLornelio section of IniPath; a
                // missing key gives "PO".
                string Prefix = ClassLibrary1.INIAccess.INIRead(IniPath, "PurchaseOrderNewLornelio", "Prefix", "PO");
                CollAccount = ObjPurchaseDL.ReadOANoforLornelio((long)alstCustomer.SelId, this.EDITOrderId,Prefix);
                cmbOANo.Items.Clear();
                // The "----" item with value 0 always comes first, so index 0 never stands for an
                // order.
                cmbOANo.Items.Add(new Weldano.AmisysItem("----", 0));
                for (int i = 0; i < CollAccount.Count; i++)
                {
                    // A record with a null or empty suffix gets a label without one; otherwise the
                    // label is prefix-number-suffix, e.g. prefix "PO", number 15, suffix "A" and
                    // order number 7 give "PO-15-A  (7)". Each item also carries the record id,
                    // the order number and the order date as a short date.
                    if (CollAccount[i].Suffix__IM_Suffix != null && CollAccount[i].Suffix__IM_Suffix.ToString() != "")
                    {
                        cmbOANo.Items.Add(new Weldano.AmisysItem(CollAccount[i].Prefix__IM_Prefix + "-" + CollAccount[i].InvoiceNumber__IM_InvoiceNo + "-" + CollAccount[i].Suffix__IM_Suffix + "  (" + CollAccount[i].OrderNo__IM_OrderNo + ")", CollAccount[i].Id__IM_Id, CollAccount[i].OrderNo__IM_OrderNo, 0, CollAccount[i].OrderDate__IM_OrderDate.ToShortDateString()));
                    }
                    else
                    {
                        cmbOANo.Items.Add(new Weldano.AmisysItem(CollAccount[i].Prefix__IM_Prefix + "-" + CollAccount[i].InvoiceNumber__IM_InvoiceNo + "  (" + CollAccount[i].OrderNo__IM_OrderNo + ")", CollAccount[i].Id__IM_Id, CollAccount[i].OrderNo__IM_OrderNo, 0, CollAccount[i].OrderDate__IM_OrderDate.ToShortDateString()));
                    }

                }
                // The placeholder was just added, so the combo always has at least one item and
                // this line always shows "----" at first.
                if (cmbOANo.Items.Count > 0)
                { cmbOANo.Text = cmbOANo.Items[0].ToString(); }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Enter always moves to the next field here, whatever TabFlag is set to.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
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

        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> objItemgrp = new List<ABM6_Item.ItemGroup>();
                objItemgrp = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                // "---All---" takes index 0 with value 0, so each group sits one index above its
                // place in objItemgrp.
                cmbGroup.Items.Add(new Weldano.AmisysItem("---All---", 0));
                // With no groups, only "---All---" is added and the combo text is not set.
                if (objItemgrp.Count > 0)
                {
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                    for (int i = 0; i < objItemgrp.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(objItemgrp[i].Name__IM_ItemName.ToString(), objItemgrp[i].Id__IM_ItemId));
                        if (objItemgrp[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // The i + 1 skips the "---All---" entry: e.g. the global default group
                            // found at i = 2 is selected as Items[3]. If several groups match, the
                            // last one is selected.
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

        private void alstItem_ShowList()
        {
            try
            {
                this.alstItem.X_Axis = gbWork.Location.X + 165;
                this.alstItem.Y_Axis = gbWork.Location.Y + 690;
                // The group number comes from the selected group's value, so "---All---" passes
                // "0". With nothing selected, the cast gives null and reading Value throws; the
                // catch below then shows the error.
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The search mode comes from the company INI "Common" section, key ItemFilter, as
                // the text "false" when the key is missing.
                this.alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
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
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                // With no item (SelId of 0), only the rate is cleared; unit and remarks keep what
                // they held.
                if (alstItem.SelId != 0)
                {
                    objItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                    // Rate, unit and description are copied only when the item's first sale rate
                    // is non-zero; an item with a rate of 0 leaves all three fields as they were.
                    if (objItem.SaleRate1__IM_SRate1 != 0)
                    {
                        txtRate.Text = objItem.SaleRate1__IM_SRate1.ToString();
                        cmbUnit.Text = objItem.UnitName.ToString();

                        txtItemRemarks.Text = objItem.ItemDesc__IM_ItemDesc.ToString();

                    }
                }
                else
                {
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

        #endregion All Events

    }
}

// The fields, constructor and the members no other piece of frmJobworkNew holds (save object, lists,
// grid layout, line add), written as its twins frmJobworkPurchaseNewVELLAVAN and frmJobworkPurchaseNew
// have them, on its own controls: the line's item comes from its plain item list alstItem and its
// group from cmbGroup, at the columns its own fillDefaultGrid writes and Fill_Controls_From_GridView reads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using Weldano;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkNew : Form
    {
        /// <summary>
        /// Line-entry mode: "N" adds the entry row as a new grid line, "E" writes it over row
        /// IntRow; SetAddItemNew sets it back to "N" after each line it writes.
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// "New" or "Edit"; AddItem only writes a line in these two modes, and Set_DataObject
        /// stamps EntryDate only for "New".
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Set to false while AddColumns rebuilds the grid and back to true once the layout is in
        /// place.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// Set_DataObject appends its trace of the header fields here, except on a missing worker,
        /// where it overwrites the string with the warning text.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";

        /// <summary>
        /// One bill object kept for the whole form; Set_DataObject fills its fields and empties
        /// InvoiceItemDetail before adding the grid's item lines again, so repeated calls do not
        /// pile up lines.
        /// </summary>
        ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// Stored into the bill's DeliveryPaidFlag field by Set_DataObject.
        /// </summary>
        public string ProcessStockSaveFlag = "T";
        // The bill being edited, which the duplicate checks leave out (its opener sets it).
        public long EditId = 0;
        // the row being edited, its item group and design, the item's unit, the last error text
        int IntRow;
        int GrpId;
        int DesginId;
        string UnitType = "";
        string LogMessage;

        /// <summary>
        /// Only builds the controls; the combos and the grid are filled by the other methods.
        /// </summary>
        public frmJobworkNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the header controls and every item line of dataGridView1 into ObjInvoice. Any
        /// failure, such as an empty txtInvNo or txtpaymentterms that int.Parse rejects, is shown
        /// and logged by the catch, and the method returns with ObjInvoice only partly filled.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                ABM6_Account.Account ObjAccount = new ABM6_Account.Account();

                // A missing worker stops the fill before any field of ObjInvoice past the user and
                // year is touched.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Worker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Customer";
                    alstCustomer.Focus();
                    return;
                }

                MasterLogString += "Master Set_DataObject Start : ";

                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag = ProcessStockSaveFlag;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // The running number must be digits; an empty or non-numeric box throws
                // FormatException into the catch below.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                // On "Edit" the entry date is left as ObjInvoice already holds it, while the
                // modified date is stamped on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;

                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;

                // The payment days this screen keeps in txtpaymentterms (its twins in txtpymtdays).
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpaymentterms.Text.ToString());

                // The worker's account is read again only to copy its printing address onto the
                // bill.
                ObjAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccount.AccDetails.PrintingAddress__AD_PrintingAddress;

                // Only the exact text "Cash Purchase" gives "Cash"; any other text, empty
                // included, gives "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                // The booking account is the id of the AmisysItem chosen in cmbsales; if
                // fill_comboSales found no accounts, SelectedItem is null and the cast and access
                // fail into the catch.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                // NetAmt takes ReceivedAmount as it stands before SetChargesAndTotal runs on the
                // next steps.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                Program.oGlobal.objLog.WriteLog(MasterLogString);

                SetChargesAndTotal();

                // Compares the bill amount with the received amount after SetChargesAndTotal; for
                // example 1000 against 400 gives "F" (not cleared), 1000 against 1000 gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                ObjInvoice.InvoiceItemDetail.Clear();

                TransactionLogString = "frmJobworkNew ~ Set_DataObject Set Transaction Data   Start. ";
                // Walks every grid row, hidden row 0 and footer rows included, and keeps only
                // those marked "I"; each line's values are read back from the columns
                // SetAddItemNew wrote.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Only the item lines ("I" in column 10) are saved.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.PurchaseTransaction ItemDetail = new ABM6_Invoice.Defination.PurchaseTransaction();
                        // Column 0 holds the row index SetAddItemNew gave the line, so serial
                        // numbers follow grid positions.
                        ItemDetail.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        // Column 1 is the value SetAddItemNew put there, the worker's id.
                        ItemDetail.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        ItemDetail.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        ItemDetail.ItemName = dataGridView1[5, i].Value.ToString();
                        ItemDetail.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        ItemDetail.Desc1__IT_Desc1 = dataGridView1[6, i].Value.ToString();
                        ItemDetail.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        // The remark is copied only when the cell holds a value; otherwise the
                        // line keeps the new object's default.
                        if (dataGridView1[21, i].Value != null)
                        {
                            ItemDetail.Remark1__IT_Remark1 = dataGridView1[21, i].Value.ToString();
                        }
                        ItemDetail.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        // An empty or null metres cell leaves Mtrs and InvQty at their defaults;
                        // when filled, the invoice quantity equals the metres.
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            ItemDetail.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                            ItemDetail.InvQty__IT_InvQty = ItemDetail.Mtrs__IT_Mtrs;
                        }
                        // A line rated in metres ("M") counts metres into stock, any other pieces.
                        if (dataGridView1[31, i].Value.ToString() == "M")
                        {
                            ItemDetail.StockQty__IT_StockQty = ItemDetail.Mtrs__IT_Mtrs;
                        }
                        else
                        {
                            ItemDetail.StockQty__IT_StockQty = ItemDetail.Pcs__IT_Pcs;
                        }
                        // Rate and subtotal are taken as stored in the grid, not recomputed here.
                        ItemDetail.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        ItemDetail.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";

                        ObjInvoice.InvoiceItemDetail.Add(ItemDetail);
                    }
                }
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Digits, backspace and one decimal point only.</summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && (e.KeyChar != '.' || t.Text.Contains('.')))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads PrintPreview from the PurchasejobworkNew section of the company INI, taking "T"
        /// when the key is absent; a value other than "T" or "F" leaves the box as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string PrintPreviewFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchasejobworkNew", "PrintPreview", "T");
                if (PrintPreviewFlag == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPreviewFlag == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The accounts the bill may book to: the jobwork purchase and the packing account of the
        /// purchase and direct expense groups, the first one chosen.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                // The two group numbers are passed as one comma-joined string.
                string Grps = Program.oGlobal.GrpPurchase.ToString() + "," + Program.oGlobal.GrpDirectExp.ToString();
                List<ABM6_Account.Account> ObjAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Grps, "", "", "");
                for (int i = 0; i < ObjAccount.Count; i++)
                {
                    // Ids are compared as strings; an account that is both the jobwork and the
                    // packing account is added twice, and the order follows the list returned for
                    // the groups.
                    if (ObjAccount[i].Id__AM_AccId.ToString() == Program.oGlobal.jobworkpurchaseAcc.ToString())
                    {
                        cmbsales.Items.Add(new AmisysItem(ObjAccount[i].Name__AM_AccName.ToString(), ObjAccount[i].Id__AM_AccId));
                    }
                    if (ObjAccount[i].Id__AM_AccId.ToString() == Program.oGlobal.PckingAcc.ToString())
                    {
                        cmbsales.Items.Add(new AmisysItem(ObjAccount[i].Name__AM_AccName.ToString(), ObjAccount[i].Id__AM_AccId));
                    }
                }
                if (cmbsales.Items.Count > 0)
                {
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
                else
                {
                    // With neither account set up the combo stays empty, which later makes
                    // Set_DataObject fail on SelectedItem.
                    MessageBox.Show("Set Variable - Jobwork Purchase A/C OR Packing A/C", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>The item groups, after "--ALL--" (id 0), which is chosen.</summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> lstMaster = Program.ObjItemDL.ComboItemGroup();
                // Items are appended without clearing first, so a second call lists the groups
                // again after the first set.
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                for (int i = 0; i < lstMaster.Count; i++)
                {
                    cmbGroup.Items.Add(new AmisysItem(lstMaster[i].Name__IM_ItemName.ToString(), lstMaster[i].Id__IM_ItemId));
                }
                cmbGroup.Text = cmbGroup.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>The PurchasejobworkNew layout: a hidden row 0, then the footer rows.</summary>
        public void AddColumns()
        {
            try
            {
                // The flag stays false for the whole rebuild, from clearing rows and columns until
                // SetGridViewInvoice has laid out the grid.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                // The named layout supplies the columns and starting rows; if it gives no rows,
                // Rows[0] below throws into the catch.
                AmiGridView.SetGridViewInvoice("PurchasejobworkNew", ref this.dataGridView1);
                blnGridChanged = true;
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds the entry row as a new line (Flag "N") or writes it over the line taken back for
        /// editing (Flag "E", row IntRow), while SaveFlag is "New" or "Edit".
        /// </summary>
        public void AddItem()
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                }
                if ((SaveFlag == "New" || SaveFlag == "Edit") && (Flag == "N" || Flag == "E"))
                {
                    SetAddItemNew();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks the entry row, asks before zero values or a duplicate item, then writes the line
        /// into its grid row and returns to new-line mode.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }
                // Empty quantity and rate boxes become "0" so the conversions below do not fail
                // and the zero-value question is asked instead.
                if (txtPcs.Text == "") { txtPcs.Text = "0"; }
                if (txtRate.Text == "") { txtRate.Text = "0"; }
                if (txtMeterQty.Text == "") { txtMeterQty.Text = "0"; }

                // A zero quantity (metres for MTRS, pieces otherwise) or rate needs the user's yes.
                bool mtrs = cmbPCSMtrs.Text.ToUpper() == "MTRS";
                if (Convert.ToDouble(mtrs ? txtMeterQty.Text : txtPcs.Text) <= 0 || Convert.ToDouble(txtRate.Text) <= 0)
                {
                    if (MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        (mtrs ? txtMeterQty : txtPcs).Focus();
                        return;
                    }
                }

                // The line being edited (row IntRow in "E" mode) is skipped, so saving an edited
                // line with its own item raises no duplicate question; at the first match the
                // user's yes ends the search.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value != null && dataGridView1[10, i].Value.ToString() == "I" && !(Flag == "E" && i == IntRow)
                        && dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                    {
                        if (MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            alstItem.Focus();
                            return;
                        }
                        break;
                    }
                }

                // A new line goes just after the last item line (row 0 is the hidden row).
                int row = 1;
                // Counting the "I" rows gives the slot after them: with item lines at rows 1 and
                // 2, row = 1 + 2 = 3, so the new line goes in before the rows that follow.
                if (Flag == "N")
                {
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (dataGridView1[10, i].Value != null && dataGridView1[10, i].Value.ToString() == "I")
                        {
                            row += 1;
                        }
                    }
                    dataGridView1.Rows.Insert(row, 1);
                }
                else
                {
                    row = IntRow;
                }

                // A null group selection makes oGrpItem null, and the next accesses fail into the
                // catch.
                AmisysItem oGrpItem = (AmisysItem)cmbGroup.SelectedItem;
                // These columns are the ones Set_DataObject reads back: 0 serial, 1 worker id, 2
                // and 3 group, 4 and 5 item, 6 and 7 design, 10 marker "I", 28 pieces, 29 metres,
                // 31 rate type, 34 rate, 35 subtotal.
                dataGridView1[0, row].Value = row;
                dataGridView1[1, row].Value = alstCustomer.SelId;
                dataGridView1[2, row].Value = oGrpItem.Value.ToString();
                dataGridView1[3, row].Value = oGrpItem.Text.ToString();
                dataGridView1[4, row].Value = alstItem.SelId.ToString();
                dataGridView1[5, row].Value = alstItem.SelText.ToString();
                dataGridView1[6, row].Value = alstDesign.SelId;
                dataGridView1[7, row].Value = alstDesign.SelText;
                dataGridView1[10, row].Value = "I";
                dataGridView1[28, row].Value = txtPcs.Text.ToString();
                dataGridView1[29, row].Value = txtMeterQty.Text.ToString();
                // The rate type is "P" only for the exact text "PCS" and "M" for anything else; it
                // decides later whether stock counts metres or pieces.
                dataGridView1[31, row].Value = cmbPCSMtrs.Text == "PCS" ? "P" : "M";
                dataGridView1[32, row].Value = cmbPCSMtrs.Text == "PCS" ? txtPcs.Text.ToString() : txtMeterQty.Text.ToString();
                dataGridView1[33, row].Value = txtPcs.Text.ToString();
                dataGridView1[34, row].Value = txtRate.Text;
                // Pieces times rate for PCS, metres times rate otherwise.
                double qty = Convert.ToDouble(cmbPCSMtrs.Text == "PCS" ? txtPcs.Text : txtMeterQty.Text);
                // For example PCS with 10 pieces at 25 gives 250; MTRS with 12.5 metres at 40
                // gives 500.
                dataGridView1[35, row].Value = (qty * Convert.ToDouble(txtRate.Text)).ToString();
                dataGridView1[21, row].Value = txtItemRemarks.Text;

                dataGridView1.CurrentCell = dataGridView1[0, row];
                // Both totals come from whatever the last grid row holds in columns 28 and 35, not
                // from the line just written.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();

                // Resets the mode so the next Add inserts a new line, even after an edit.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

/*
 * Moves a purchase return invoice between its stored record, the header controls and the item
 * grid, and resets the form for new entry. Fill_ControlsWithData loads one saved invoice into
 * ObjInvoice and the controls, then has Fillgv and FillSetChargesAndTotal fill the grid and
 * totals. Fill_Controls_From_GridView copies the current item row back into the entry fields.
 * Clear_Controls lowers blnGridChanged while it wipes the form, and the delete handler reads that
 * flag before it recalculates the grid. Each method catches its own exceptions, shows the message
 * and writes it to the exception log.
 */
using System;
using System.Linq;
using Weldano;
using System.Windows.Forms;
namespace ABM_6.Forms.InvoiceP {
    public partial class frmPurchaseReturnVATNew : System.Windows.Forms.Form {

        /// <summary>
        /// Reads the invoice with this id and copies each stored field into its control. The combo
        /// lookups below can match only items already loaded in those combos.
        /// </summary>
        public void Fill_ControlsWithData(long Id) {
            try {
                // Kept in the ObjInvoice field so that code running after this load still has the
                // full record.
                ObjInvoice = ObjPurchaseDL.Read_Purchase(Id);

                txtid.Text = System.Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // Parsing the id's text as int throws if the value is outside the int range. The
                // catch then reports it, and the controls already set keep their new values.
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpDate.Value = ObjInvoice.Date__IM_Date;

                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();

                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString(); ;

                int i = 0;
                AmisysItem objItem = new AmisysItem();
                // Every item is checked and nothing breaks out of the loop, so when two items
                // share the value the last one wins. With no match, the combo keeps whatever text
                // it had. The four loops below work the same way.
                for (i = 0; i < cmbtaxtype.Items.Count; i++) {
                    objItem = new AmisysItem();
                    objItem = (AmisysItem)cmbtaxtype.Items[i];
                    if (objItem.Value == ObjInvoice.TaxTypeId__IM_TaxTypeId) {
                        cmbtaxtype.Text = objItem.Text;
                    }
                }

                for (i = 0; i < cmbInvType.Items.Count; i++) {
                    objItem = new AmisysItem();
                    objItem = (AmisysItem)cmbInvType.Items[i];
                    if (objItem.Value == ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId) {
                        cmbInvType.Text = objItem.Text;
                    }
                }

                for (i = 0; i < cmbsales.Items.Count; i++) {
                    objItem = new AmisysItem();
                    objItem = (AmisysItem)cmbsales.Items[i];
                    if (objItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId) {
                        cmbsales.Text = objItem.Text;
                    }
                }

                for (i = 0; i < cmbTax1.Items.Count; i++) {
                    objItem = new AmisysItem();
                    objItem = (AmisysItem)cmbTax1.Items[i];
                    if (objItem.Value == ObjInvoice.Tax1AccId__IM_Tax1AccId) {
                        cmbTax1.Text = objItem.Text;
                    }
                }

                for (i = 0; i < cmbTax2.Items.Count; i++) {
                    objItem = new AmisysItem();
                    objItem = (AmisysItem)cmbTax2.Items[i];
                    if (objItem.Value == ObjInvoice.Tax2AccId__IM_Tax2AccId) {
                        cmbTax2.Text = objItem.Text;
                    }
                }


                //<Invoice Prefix>-<Invoice System No>:<Invoie suffix>

                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;

                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;

                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;

                // Only the exact stored value "Cash" selects "Cash Purchase". Any other value,
                // null included, shows "Credit Purchase".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash") {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else {
                    cmbCashCredit.Text = "Credit Purchase";
                }
                // Any challan id value other than the empty string, null included, locks the
                // customer picker.
                if (strChallanId != "") {
                    alstCustomer.Enabled = false;
                }

                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;

                // The grid is filled first, and the charges and totals step runs after it.
                Fillgv(Id);
                FillSetChargesAndTotal();
                // "View" mode disables the work group box and Save. Any other SaveFlag value
                // enables both.
                if (SaveFlag == "View") {
                    gbWork.Enabled = false;
                    btnSave.Enabled = false;

                }
                else {
                    gbWork.Enabled = true;
                    btnSave.Enabled = true;

                }
                // The received label and box are shown only for a positive amount, and nothing
                // here hides them again. A zero or negative amount leaves them as they were.
                if (ObjInvoice.ReceivedAmount > 0) {
                    lblRcvd.Visible = true;
                    txtRecAmt.Visible = true;
                    txtRecAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                // Written last, so after this method the box holds the stored bill amount whatever
                // the earlier steps put there.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex) {
                // The log text is built from the form name, this method's name, the exception
                // message and its source.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the form for a new entry. It reloads the tax type and item group combos and
        /// rebuilds the unit and cash/credit lists from fixed items and company INI defaults.
        /// </summary>
        public void Clear_Controls() //puts default values of controls
        {
            try {
                 // While blnGridChanged is false, Delete_RowFrom_ItemGridView skips its grid
                 // recalculation. It goes back to true as soon as the generic clear returns.
                 blnGridChanged = false;
                AmiTheme.ClearFormControls(this);
                blnGridChanged = true;
                alstCustomer.Clear();

                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtDeliveryAt.Text = "";
                txtLrNo.Text = "";
                txtPurchaseInvNo.Text = "";

                Fill_CmbTaxType();
                Fill_ComboItemGrp();
                cmbPCSMtrs.Items.Clear();

                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                string strPCSMTRS;
                // The INI default is "M" when the key is absent. Only "P" selects PCS (item 0),
                // and any other value selects MTRS (item 1).
                strPCSMTRS = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultUnit", "M");
                if (strPCSMTRS == "P") {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }

                // "Credit Purchase" is added first and so is the default. Fill_ControlsWithData
                // later switches it by text for cash invoices.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                // Only the exact INI value "T" (default "F") preloads the configured default item,
                // with 1 piece and a quantity of 1.
                if ("T" == ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultPurchaseItem", "F")) {
                    alstItem.SelId = int.Parse(Program.oGlobal.DefaultPurchaseItem.ToString());
                    alstItem.SelText = Program.ObjItemDL.GetItemName(alstItem.SelId);
                    txtPcs.Text = "1";
                    txtMeterQty.Text = "1";
                }
            }
            catch (Exception ex) {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the grid's current row into the item entry controls so it can be edited. It
        /// records the row in IntRow and the group in GrpId.
        /// </summary>
        public void Fill_Controls_From_GridView() //fill itemgrid view rows od selected invoice
        {
            DataGridViewRow gvrSelectedRow = new DataGridViewRow();

            try {
                // With no current row, the Index reads below throw, and the catch shows and logs
                // the error.
                gvrSelectedRow = dataGridView1.CurrentRow;
                // Only rows with a non-empty column 10 equal to "I", whose column 1 holds no 'T',
                // are loaded. Any other row leaves every control and field unchanged.
                if (dataGridView1[10, gvrSelectedRow.Index].Value != null && dataGridView1[10, gvrSelectedRow.Index].Value.ToString() != "") {
                    if (!(dataGridView1[1, gvrSelectedRow.Index].Value.ToString().Contains('T'))) {
                        if (dataGridView1[10, gvrSelectedRow.Index].Value.ToString() == "I") {
                            this.IntRow = gvrSelectedRow.Index;
                            this.GrpId = int.Parse(dataGridView1[2, gvrSelectedRow.Index].Value.ToString());
                            string grp = dataGridView1[3, gvrSelectedRow.Index].Value.ToString();

                            cmbGroup.Text = grp.ToString();
                            alstItem.SelGroup = grp.ToString();
                            alstItem.SelGroupId = GrpId;

                            int pr_id = int.Parse(dataGridView1[4, gvrSelectedRow.Index].Value.ToString());
                            string itemname = dataGridView1[5, gvrSelectedRow.Index].Value.ToString();
                            alstItem.SelText = itemname.ToString();
                            alstItem.SelId = pr_id;

                            txtColour.Text = dataGridView1[11, gvrSelectedRow.Index].Value.ToString();
                            txtTrnasBaleNo.Text = dataGridView1[23, gvrSelectedRow.Index].Value.ToString();
                            txtItemRemarks.Text = dataGridView1[24, gvrSelectedRow.Index].Value.ToString();
                            //Package and Seperately per Metre
                            txtPcs.Text = dataGridView1[28, gvrSelectedRow.Index].Value.ToString();
                            txtMeterQty.Text = dataGridView1[29, gvrSelectedRow.Index].Value.ToString();

                            // Column 31 holds the packing unit. "P" shows PCS and anything else
                            // shows MTRS, the same rule Clear_Controls applies to the INI default.
                            string pack_unit = dataGridView1[31, gvrSelectedRow.Index].Value.ToString();
                            if (pack_unit == "P") {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else {
                                cmbPCSMtrs.Text = "MTRS";
                            }

                            txtRate.Text = dataGridView1[34, gvrSelectedRow.Index].Value.ToString();

                            // The piece count and rate are appended to the existing LogMessage
                            // text instead of replacing it.
                            this.LogMessage = LogMessage +
                                " Pcs : " + txtPcs.Text.ToString() + " Rate : " + txtRate.Text.ToString();

                            // Flag is set to "E" only after a row was fully loaded.
                            this.Flag = "E";
                        }
                    }
                }
            }
            catch (Exception ex) {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Asks for confirmation before a grid row is removed. Yes recalculates the grid and No
        /// cancels the removal through the event args.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(Object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e) {
            try {
                //Proceed only if an item is selected
                DialogResult dlrResult;
                dlrResult = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dlrResult) {
                    //Yes delete the selected Item
                    case DialogResult.Yes:
                        // Skipped while Clear_Controls has the flag lowered, so clearing the form
                        // does not trigger the recalculation.
                        if (blnGridChanged) {
                            Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;

                    case DialogResult.No:
                        //Cancel the delete operation and return back to Invoice Screen
                        e.Cancel = true;
                        // Setting Cancel keeps the row in the grid, and the row is then made
                        // visible.
                        if (e.Cancel) {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception ex) {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes each item row's zero-based grid position into column 0. For rows typed I, X, I,
        /// column 0 gets 0 and 2, so the numbers follow row positions rather than a running count
        /// of items.
        /// </summary>
        public void Fill_SequenceNo() {
            try {
                long intRowCount = 0;
                intRowCount = dataGridView1.Rows.Count;
                for (int i = 0; i < intRowCount; i++) {
                    // A null in column 10 throws here, and the catch ends numbering for all later
                    // rows.
                    if (dataGridView1[10, i].Value.ToString() == "I") {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex) {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Moves input focus to the item picker.
        /// </summary>
        public void Focus_Function() {
            try {
                alstItem.Focus();
            }
            catch (Exception ex) {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Unpacks a five-part comma string into one grid row. For "P,12.5,40,7,#" it puts "P" in
        /// column 31, "12.5" in column 5, "40" in column 34 and "7" in column 2. For a last part of
        /// "%" instead of "#", column 34 becomes "40%".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc) {
            try {
                string strPrev = "";
                strPrev = strPerc;

                // Each step takes the text before the first comma, then keeps everything after it.
                // With fewer than four commas IndexOf returns -1 and Substring throws, and any
                // commas past the fourth stay in the last part.
                string strPack_Unit = strPrev.Substring(0, strPrev.IndexOf(','));
                strPrev = strPrev.Substring(strPrev.IndexOf(',') + 1, strPrev.Length - strPack_Unit.Length - 1);

                string strPc1 = strPrev.Substring(0, strPrev.IndexOf(','));
                strPrev = strPrev.Substring(strPrev.IndexOf(',') + 1, strPrev.Length - strPc1.Length - 1);
                // The quantity is parsed with the current culture and written back through
                // ToString, so "12.50" is stored as "12.5". Text that is not a number throws here.
                double dblQty = Convert.ToDouble(strPc1);


                string strPc2 = strPrev.Substring(0, strPrev.IndexOf(','));
                strPrev = strPrev.Substring(strPrev.IndexOf(',') + 1, strPrev.Length - strPc2.Length - 1);


                string strPc3 = strPrev.Substring(0, strPrev.IndexOf(','));
                strPrev = strPrev.Substring(strPrev.IndexOf(',') + 1, strPrev.Length - strPc3.Length - 1);

                string strPc4;
                strPc4 = strPrev;



                // No grid cell is written until all five parts have parsed, so any parse failure
                // leaves the row unchanged.
                dataGridView1[31, intRow].Value = strPack_Unit;
                dataGridView1[5, intRow].Value = dblQty.ToString();
                dataGridView1[34, intRow].Value = strPc2;
                dataGridView1[2, intRow].Value = strPc3;
                // "#" means no suffix. Any other last part is appended to the column 34 value.
                if (strPc4 == "#") {
                    dataGridView1[34, intRow].Value = strPc2;
                }
                else {
                    dataGridView1[34, intRow].Value = strPc2 + strPc4;
                }
            }
            catch (Exception ex) {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

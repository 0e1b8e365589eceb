/*
 * Builds and maintains the sales invoice form's item grid and its chain of tax, invoice-type,
 * sales-account and tax-account combo boxes. FillGridView rebuilds the grid from the order picked
 * in cmbOANo, and btnAdd_Click adds a single item typed in by the user. Selecting a tax type fills
 * the invoice types, an invoice type fills the sales accounts, and a sales account fills Tax1,
 * which in turn fills Tax2. Each step's Text assignment picks an entry and so starts the next
 * handler. The Tax1 and Tax2 handlers write the chosen account into fixed rows near the bottom of
 * the grid. The blnGridChanged flag stays false while the grid is being rebuilt and goes back to
 * true once the rebuild is finished.
 */
namespace ABM_6.Forms.Invoice {
    public partial class frmSalesInvoiceNew : System.Windows.Forms.Form {

        /// <summary>
        /// Rebuilds the grid from the selected order. It picks a data-layer read based on SaveFlag
        /// and the saved EDIT ids, then writes one grid row per returned transaction. After that it
        /// fills the derived column 28 and the check column 36, and runs the invoice grid
        /// calculation once at the end. blnGridChanged is held false for the whole run and set true
        /// only after that calculation. If anything throws, the catch leaves it false and the grid
        /// partly filled.
        /// </summary>
        public void FillGridView()  {
            int gridItemId = 0, itemGrpId;
            long lngOrderId = 0, lngGpId = 0;

            try {
                blnGridChanged = false;

                System.Collections.Generic.List<ABM6_Invoice.Defination.InvoiceTransaction> InvTransaction = new System.Collections.Generic.List<ABM6_Invoice.Defination.InvoiceTransaction>();
                ABM6_Item.Item objItem = new ABM6_Item.Item();

                // The order id comes from the Value of the selected AmisysItem. If no order is
                // selected, the cast yields null and reading Value throws, which lands in the
                // catch below with the grid unchanged.
                lngOrderId = System.Int64.Parse(((Weldano.AmisysItem)(cmbOANo.SelectedItem)).Value.ToString());

                // For a real order, AddColumns first wipes all rows and columns and rebuilds the
                // empty layout, so a second call never appends to old rows. SRFlag is set to 0
                // before each GetTotalSRFlagForLornelio call and then replaced by its result.
                if (lngOrderId != 0) {
                    AddColumns();

                    if (lngGpId != 0) {
                        if (SaveFlag == "New") {
                            SRFlag = 0;

                            SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(lngOrderId);
                            InvTransaction = Program.ObjInvoiceDL.Read_GatePassTransactionForBelnodex(lngOrderId, lngGpId);
                        } else {
                            if (EDITGpId == lngGpId) {
                                SRFlag = 0;
                                SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(lngOrderId);

                                InvTransaction = Program.ObjInvoiceDL.Read_GatePassTransactionForBelnodexEdit(lngOrderId, lngGpId, InvoiceId);
                            } else {
                                SRFlag = 0;
                                SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(lngOrderId);
                                InvTransaction = Program.ObjInvoiceDL.Read_GatePassTransactionForBelnodex(lngOrderId, lngGpId);
                            }
                        }
                    } else {
                        // For a new invoice, the order's transactions are read fresh. When
                        // editing, the Edit read that also takes InvoiceId is used only if the
                        // invoice was saved against this same order with no gate pass (EDITOrderId
                        // equals lngOrderId and EDITGpId is 0). Every other edit case falls back
                        // to the fresh read. For example, editing an invoice saved on order 12 and
                        // re-selecting order 12 uses the Edit read, while picking order 15 uses
                        // the fresh one.
                        if (SaveFlag == "New") {
                            SRFlag = 0;
                            SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(lngOrderId);
                            InvTransaction = Program.ObjInvoiceDL.Read_OrderTransactionForBelnodex(lngOrderId);
                        } else {
                            if (EDITOrderId != 0 && EDITGpId == 0) {
                                if (EDITOrderId == lngOrderId) {
                                    SRFlag = 0;
                                    SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(lngOrderId);
                                    InvTransaction = Program.ObjInvoiceDL.Read_OrderTransactionForBelnodexEdit(lngOrderId, InvoiceId);
                                } else {
                                    SRFlag = 0;
                                    SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(lngOrderId);
                                    InvTransaction = Program.ObjInvoiceDL.Read_OrderTransactionForBelnodex(lngOrderId);
                                }
                            } else {
                                SRFlag = 0;
                                SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(lngOrderId);
                                InvTransaction = Program.ObjInvoiceDL.Read_OrderTransactionForBelnodex(lngOrderId);
                            }
                        }
                    }
                } else if (lngOrderId == 0 && lngGpId != 0) {
                    AddColumns();

                    if (Flag == "New") {
                        SRFlag = 0;
                        SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(lngOrderId);

                        InvTransaction = Program.ObjInvoiceDL.Read_GatePassTransactionForBelnodex(lngOrderId, lngGpId);
                    } else {
                        if (EDITGpId == lngGpId) {
                            SRFlag = 0;
                            SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(lngOrderId);
                            InvTransaction = Program.ObjInvoiceDL.Read_GatePassTransactionForBelnodexEdit(lngOrderId, lngGpId, InvoiceId);
                        } else {
                            SRFlag = 0;
                            SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(lngOrderId);

                            InvTransaction = Program.ObjInvoiceDL.Read_GatePassTransactionForBelnodex(lngOrderId, lngGpId);
                        }
                    }
                } else {
                    // With order id 0, the grid is cleared and rebuilt with empty columns. The
                    // method then returns early, so no rows are added, InvoiceGridCalculate is
                    // skipped and blnGridChanged stays false.
                    Clear_GridText();
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                    return;
                }

                blnGridChanged = false;
                // Each row is inserted at i + 1 because AddColumns hides row 0, so data rows start
                // at index 1. Column 0 holds the 1-based line number, so the first transaction
                // goes into row 1 with the value 1.
                for (int i = 0; i < InvTransaction.Count; i++) {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    // Column 1 holds the customer currently selected in alstCustomer, the same for
                    // every row.
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    gridItemId = System.Convert.ToInt32(InvTransaction[i].ItemId__IT_ItemId.ToString());
                    // Each row makes one ReadItem call to get the item's group name for column 3.
                    // A list of n transactions therefore costs n item reads on top of the
                    // transaction read.
                    objItem = Program.ObjItemDL.ReadItem(gridItemId);
                    itemGrpId = System.Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[2, i + 1].Value = gridItemId;
                    dataGridView1[3, i + 1].Value = objItem.GroupName;
                    dataGridView1[4, i + 1].Value = InvTransaction[i].ItemId__IT_ItemId;
                    dataGridView1[5, i + 1].Value = InvTransaction[i].ItemName;
                    dataGridView1[6, i + 1].Value = InvTransaction[i].SrNo__IT_SrNo;
                    dataGridView1[7, i + 1].Value = InvTransaction[i].Remark3__IT_Remark3;
                    // The "I" in column 10 marks a row as an item row. GetMaxNo_srno counts only
                    // rows with this marker when it finds the next serial number.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[16, i + 1].Value = InvTransaction[i].Remark1__IT_Remark1;
                    dataGridView1[17, i + 1].Value = InvTransaction[i].Pcs__IT_Pcs;
                    dataGridView1[18, i + 1].Value = InvTransaction[i].Mtrs__IT_Mtrs;
                    dataGridView1[19, i + 1].Value = InvTransaction[i].MRP__IT_MRP;
                    dataGridView1[20, i + 1].Value = InvTransaction[i].InvQty__IT_InvQty;

                    if (lngGpId != 0) {
                        if (EDITGpId != lngGpId) {
                            double g = 0;
                            double Qt1II = 0;
                            double Qt = 0;

                            if (dataGridView1[19, i + 1].Value != null && dataGridView1[19, i + 1].Value.ToString() != "") {
                                g = System.Convert.ToDouble(dataGridView1[19, i + 1].Value.ToString());
                            }

                            if (dataGridView1[20, i + 1].Value != null && dataGridView1[20, i + 1].Value.ToString() != "") {
                                Qt1II = System.Convert.ToDouble(dataGridView1[20, i + 1].Value.ToString());
                            }

                            Qt = g - Qt1II;

                            dataGridView1[28, i + 1].Value = Qt.ToString();
                        } else {
                            dataGridView1[28, i + 1].Value = InvTransaction[i].PTR__IT_PTR;
                        }
                    } else {
                        // For order-based rows, column 28 is filled from Pcs (column 17) and Mtrs
                        // (column 18). A null or empty cell counts as 0.
                        double g = 0;
                        double Qt1II = 0;
                        double Qt = 0;

                        if (dataGridView1[17, i + 1].Value != null && dataGridView1[17, i + 1].Value.ToString() != "") {
                            g = System.Convert.ToDouble(dataGridView1[17, i + 1].Value.ToString()); //Pcs
                        }

                        if (dataGridView1[18, i + 1].Value != null && dataGridView1[18, i + 1].Value.ToString() != "") {
                            Qt1II = System.Convert.ToDouble(dataGridView1[18, i + 1].Value.ToString()); //Mtrs
                        }
                        // A new invoice stores the absolute difference of Pcs and Mtrs, so Pcs 10
                        // and Mtrs 4 give 6, Pcs 4 and Mtrs 10 also give 6, and equal values give
                        // 0. When editing, the PTR value saved on the transaction is shown
                        // instead.
                        if (SaveFlag == "New") {
                            if (g > Qt1II) {
                                Qt = g - Qt1II;
                            } else {
                                Qt = Qt1II - g;
                            }
                            dataGridView1[28, i + 1].Value = Qt.ToString();
                        } else {
                            dataGridView1[28, i + 1].Value = InvTransaction[i].PTR__IT_PTR;
                        }
                    }

                    dataGridView1[29, i + 1].Value = InvTransaction[i].Extra2__IT_Extra2;
                    dataGridView1[30, i + 1].Value = InvTransaction[i].Flag__IT_Flag;
                    // Column 31 is set to "P" on every row this method loads. Column 34 carries
                    // the transaction rate.
                    dataGridView1[31, i + 1].Value = "P";
                    dataGridView1[34, i + 1].Value = InvTransaction[i].Rate__IT_Rate;

                    // The check column 36 is ticked only when Extra1 is exactly "T". A null, empty
                    // or any other value leaves it unticked.
                    if (InvTransaction[i].Extra1__IT_Extra1 != null && InvTransaction[i].Extra1__IT_Extra1.ToString() != "") {
                        if (InvTransaction[i].Extra1__IT_Extra1 == "T") {
                            dataGridView1[36, i + 1].Value = true;
                        } else {
                            dataGridView1[36, i + 1].Value = false;
                        }
                    } else {
                        dataGridView1[36, i + 1].Value = false;
                    }
                    // A ChnManualClear value containing "T" anywhere overrides the Extra1 result.
                    // It ticks column 36, copies the raw value into column 15, and locks the cell
                    // read-only with a dark red background so the user cannot untick it.
                    if (InvTransaction[i].ChnManualClear != null && InvTransaction[i].ChnManualClear.ToString() != "") {
                        if (InvTransaction[i].ChnManualClear.Contains("T")) {
                            dataGridView1[36, i + 1].Value = true;
                            dataGridView1[15, i + 1].Value = InvTransaction[i].ChnManualClear;
                            dataGridView1[36, i + 1].ReadOnly = true;
                            dataGridView1[36, i + 1].Style.BackColor = System.Drawing.Color.DarkRed;
                        }
                    }
                }
                // The totals are worked out once after all rows are written, with the "F"
                // argument, rather than per row. Only then is blnGridChanged restored to true.
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            } catch (System.Exception error) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills cmbtaxtype with every tax type and preselects the one whose id matches
        /// Get_TaxType, or the first entry if none matches. If ids repeat, the last match wins.
        /// </summary>
        public void Fill_CmbTaxType() {
            try {
                long invId = Program.oGlobal.SalesAcc;
                int sales = 0, selIndex = 0;

                sales = Program.ObjAccountDL.Get_TaxType();


                ABM6_Account.Defination.TaxType Objsales = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                cmbtaxtype.Items.Clear();

                System.Collections.Generic.List<ABM6_Account.Defination.TaxType> Sales = new System.Collections.Generic.List<ABM6_Account.Defination.TaxType>();
                Sales = Objsales.ReadAllTaxType();
                if (Sales.Count > 0) {
                    for (int i = 0; i < Sales.Count; i++) {
                        // selIndex is recorded inside the same loop that adds items, so it is a
                        // valid index into cmbtaxtype.Items once the loop ends.
                        if (sales == Sales[i].Id__Z_Id) { selIndex = i; }
                        cmbtaxtype.Items.Add(new Weldano.AmisysItem(Sales[i].TaxType__z_taxtype.ToString(), Sales[i].Id__Z_Id));
                    }

                    if (cmbtaxtype.Items.Count > 0) {
                        // Setting Text to an item's display string selects that item, and the
                        // selection change runs cmbtaxtype_SelectedIndexChanged and the cascade
                        // behind it. If two tax types share a name, the first one with that text
                        // is selected.
                        cmbtaxtype.Text = cmbtaxtype.Items[selIndex].ToString();
                    }
                }
            } catch (System.Exception error) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads cmbInvType with the invoice types of the tax type currently selected in
        /// cmbtaxtype and preselects the first one. If no tax type is selected, the parse fails and
        /// the catch runs with cmbInvType left as it was. An empty result leaves cmbInvType cleared
        /// and unselected.
        /// </summary>
        public void Fill_CmbInvType() {
            try {
                int SalesTypeId = int.Parse(((Weldano.AmisysItem)(cmbtaxtype.SelectedItem)).Value.ToString());

                ABM6_Account.Defination.InvoiceType objSalesType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                System.Collections.Generic.List<ABM6_Account.Defination.InvoiceType> SalesType = new System.Collections.Generic.List<ABM6_Account.Defination.InvoiceType>();

                cmbInvType.Items.Clear();

                SalesType = objSalesType.Read(SalesTypeId);

                if (SalesType.Count > 0) {
                    for (int i = 0; i < SalesType.Count; i++) {
                        cmbInvType.Items.Add(new Weldano.AmisysItem(SalesType[i].InvType__Z_InvType.ToString(), SalesType[i].Id__Z_Id));
                    }

                    if (cmbInvType.Items.Count > 0) {
                        // Selecting the first invoice type starts cmbInvType_SelectedIndexChanged,
                        // which reloads the sales accounts.
                        cmbInvType.Text = cmbInvType.Items[0].ToString();
                    }
                }
            } catch (System.Exception error) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reacts to a new tax type. It first reloads the invoice types, which cascades on to the
        /// sales accounts, and then sets SRFlag to 1. For "Service Tax" it fills all three tax
        /// combos itself from fixed accounts. Any other type gets a placeholder in Tax3 only.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, System.EventArgs e) {
            try {
                Fill_CmbInvType();

                SRFlag = 1;

                if (cmbtaxtype.Text == "Service Tax") {
                    System.Collections.Generic.List<ABM6_Account.Account> AccTax = new System.Collections.Generic.List<ABM6_Account.Account>();

                    // Only accounts whose id equals the configured ServiceTax1, ServiceTax2 or
                    // ServiceTax3 are added, each to its own combo. An account whose id matches
                    // more than one setting is added to each of those combos.
                    AccTax = Program.ObjAccountDL.ReadTax1Acc(5, 0, "-");

                    cmbTax1.Items.Clear();
                    cmbTax2.Items.Clear();
                    cmbTax3.Items.Clear();

                    for (int i = 0; i < AccTax.Count; i++) {
                        if (Program.oGlobal.ServiceTax1 == AccTax[i].Id__AM_AccId) {
                            cmbTax1.Items.Add(new Weldano.AmisysItem(AccTax[i].Name__AM_AccName.ToString(), AccTax[i].Id__AM_AccId, "", AccTax[i].AccDetails.TaxPer__AD_TaxPer));
                            cmbTax1.Text = cmbTax1.Items[0].ToString();
                        }
                        if (Program.oGlobal.ServiceTax2 == AccTax[i].Id__AM_AccId) {
                            cmbTax2.Items.Add(new Weldano.AmisysItem(AccTax[i].Name__AM_AccName.ToString(), AccTax[i].Id__AM_AccId, "", AccTax[i].AccDetails.TaxPer__AD_TaxPer));
                            cmbTax2.Text = cmbTax2.Items[0].ToString();
                        }
                        if (Program.oGlobal.ServiceTax3 == AccTax[i].Id__AM_AccId) {
                            cmbTax3.Items.Add(new Weldano.AmisysItem(AccTax[i].Name__AM_AccName.ToString(), AccTax[i].Id__AM_AccId, "", AccTax[i].AccDetails.TaxPer__AD_TaxPer));
                            cmbTax3.Text = cmbTax3.Items[0].ToString();
                        }
                    }

                    // The checks run in order and stop at the first empty combo. When Tax1 is
                    // missing, the user sees only the Tax1 warning even if Tax2 and Tax3 are also
                    // unset.
                    if (cmbTax1.Items.Count == 0) {
                        System.Windows.Forms.MessageBox.Show("Set Variable - Service Tax1 ", "Warning Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        return;
                    }
                    if (cmbTax2.Items.Count == 0) {
                        System.Windows.Forms.MessageBox.Show("Set Variable - Service Tax2 ", "Warning Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        return;
                    }
                    if (cmbTax3.Items.Count == 0) {
                        System.Windows.Forms.MessageBox.Show("Set Variable - Service Tax3 ", "Warning Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        return;
                    }
                } else {
                    // For types other than Service Tax, Tax3 holds a single "---" entry with id 0.
                    // Tax1 and Tax2 are refilled later through the sales-account cascade.
                    cmbTax3.Items.Clear();

                    cmbTax3.Items.Add(new Weldano.AmisysItem("---", 0));
                    cmbTax3.Text = cmbTax3.Items[0].ToString();
                }
            } catch (System.Exception error) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Passes the selected tax type id and invoice type id to fill_comboSales. A missing
        /// selection in either combo throws before the call, and the catch reports it.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, System.EventArgs e) {
            try {
                int SalesTypeId = int.Parse(((Weldano.AmisysItem)(cmbtaxtype.SelectedItem)).Value.ToString());
                int SalesId = int.Parse(((Weldano.AmisysItem)(cmbInvType.SelectedItem)).Value.ToString());

                fill_comboSales(SalesTypeId, SalesId);
            } catch (System.Exception error) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads cmbSales with the accounts of the configured sales group that match the given
        /// tax type and invoice type ids. It preselects the account whose id equals
        /// oGlobal.SalesAcc, or the first one if none does. The extra values stored on each item
        /// are read back by cmbSales_SelectedIndexChanged as Text2, Value2 and Value3. With no
        /// matching accounts, cmbSales is left empty and no selection event follows.
        /// </summary>
        public void fill_comboSales(long SalesId1, int SalesId2) {
            try {
                cmbSales.Items.Clear();
                long invId = Program.oGlobal.SalesAcc;
                int sales = 0;

                System.Collections.Generic.List<ABM6_Account.Account> Sales = new System.Collections.Generic.List<ABM6_Account.Account>();
                Sales = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpSales.ToString(), SalesId1, SalesId2);

                if (Sales.Count > 0) {
                    for (int i = 0; i < Sales.Count; i++) {
                        if (invId == Sales[i].Id__AM_AccId) { sales = i; }
                        cmbSales.Items.Add(new Weldano.AmisysItem(Sales[i].Name__AM_AccName.ToString(), Sales[i].Id__AM_AccId, Sales[i].AccDetails.ContactPerson1__AD_CtPerson1, Sales[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", Sales[i].AccDetails.TaxPer__AD_TaxPer));
                    }
                    if (cmbSales.Items.Count > 0) {
                        // Selecting the chosen sales account starts cmbSales_SelectedIndexChanged,
                        // which sets the invoice number and refills Tax1.
                        cmbSales.Text = cmbSales.Items[sales].ToString();
                    }
                }

            } catch (System.Exception error) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads cmbTax1 from the accounts matching the tax type id, percent and VAT type. For
        /// the "TaxFree" tax type, the query result is ignored and only the "---" entry with id 0
        /// is offered.
        /// </summary>
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType) {
            try {
                cmbTax1.Items.Clear();

                // The INI key SalesAccId names the account to preselect. If it is empty or not a
                // number, accID stays 0 and the first entry is selected.
                string accId = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNewZALDANO", "SalesAccId", "");
                long accID;
                long.TryParse(accId.ToString(), out accID);

                int selIndex = 0;

                System.Collections.Generic.List<ABM6_Account.Account> Account = new System.Collections.Generic.List<ABM6_Account.Account>();

                Account = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);

                if (cmbtaxtype.Text == "TaxFree") {
                    cmbTax1.Items.Add(new Weldano.AmisysItem("---", 0));

                } else {
                    if (Account.Count > 0) {
                        for (int i = 0; i < Account.Count; i++) {
                            if (accID == Account[i].Id__AM_AccId) { selIndex = i; }
                            cmbTax1.Items.Add(new Weldano.AmisysItem(Account[i].Name__AM_AccName.ToString(), Account[i].Id__AM_AccId, "0", Account[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }

                // If the query returned nothing for a type that is not TaxFree, Tax1 stays empty
                // and no Tax1 selection event runs, so Tax2 and the grid's tax row are not
                // updated.
                if (cmbTax1.Items.Count > 0) {
                    cmbTax1.Text = cmbTax1.Items[selIndex].ToString();
                }

            } catch (System.Exception error) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads cmbTax2. Only the "VAT" tax type lists real accounts; every other type gets the
        /// single "---" entry with id 0. The account to preselect comes from the same SalesAccId
        /// INI key used by Fill_CmbTax1, and the first entry is used when no id matches.
        /// </summary>
        public void Fill_CmbTax2(long TaxTypeId, string VatType) {
            try {
                cmbTax2.Items.Clear();

                string accId = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNewZALDANO", "SalesAccId", "");
                long accID;
                long.TryParse(accId.ToString(), out accID);

                int selIndex = 0;

                System.Collections.Generic.List<ABM6_Account.Account> Account = new System.Collections.Generic.List<ABM6_Account.Account>();

                Account = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);

                if (cmbtaxtype.Text == "VAT") {

                    if (Account.Count > 0) {
                        for (int i = 0; i < Account.Count; i++) {
                            if (accID == Account[i].Id__AM_AccId) { selIndex = i; }
                            cmbTax2.Items.Add(new Weldano.AmisysItem(Account[i].Name__AM_AccName.ToString(), Account[i].Id__AM_AccId, "", Account[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }

                } else {
                    cmbTax2.Items.Add(new Weldano.AmisysItem("---", 0));
                }

                if (cmbTax2.Items.Count > 0) {
                    cmbTax2.Text = cmbTax2.Items[selIndex].ToString();
                }
            } catch (System.Exception error) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// When a sales account is picked, this sets the invoice number fields and then refills
        /// Tax1 for every tax type except Service Tax.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, System.EventArgs e) {
            try {
                #region InvNo. Get

                string invCN = "";

                // A new invoice takes its number from Get_InvNo. When editing, the account's Text2
                // value is compared with the saved InvType prefix.
                if (SaveFlag == "New") {
                    Get_InvNo();
                } else {
                    invCN = ((Weldano.AmisysItem)(cmbSales.SelectedItem)).Text2.ToString();
                    // A different prefix starts that prefix's own number series: the suffix is
                    // cleared, the next number for the prefix goes into txtInvNo, and its
                    // formatted form goes into txtInvoiceNo. Choosing the original prefix again
                    // restores the saved prefix, number and suffix. Switching away and back
                    // therefore leaves the edited invoice's number unchanged.
                    if (invCN != InvType) {
                        txtSuffix.Text = "";
                        txtInvNo.Text = System.Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(invCN));
                        int invno = System.Convert.ToInt32(txtInvNo.Text.ToString());

                        txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(invno);
                        txtPrefix.Text = invCN;
                    } else {
                        txtPrefix.Text = InvType;
                        txtInvNo.Text = InvNo.ToString();
                        txtSuffix.Text = InvSuffix;
                    }
                }
                #endregion InvNo. Get

                if (cmbtaxtype.Text != "Service Tax") {

                    // The sales account's Value2 is used as the tax type id for the Tax1 query,
                    // and its Value3 as the tax percent.
                    long Tax1Id = int.Parse(((Weldano.AmisysItem)(cmbSales.SelectedItem)).Value2.ToString());

                    double Tax1Per = ((Weldano.AmisysItem)(cmbSales.SelectedItem)).Value3;

                    string VatType;

                    // VAT asks for accounts of VAT type "O", and all other tax types pass "-".
                    if (cmbtaxtype.Text == "VAT") {
                        VatType = "O";
                    } else { VatType = "-"; }

                    Fill_CmbTax1(Tax1Id, Tax1Per, VatType);
                }

            } catch (System.Exception error) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Refills Tax2 from the chosen Tax1 account, except for Service Tax, whose Tax2 was set
        /// directly. It always passes VAT type "O", and Fill_CmbTax2 itself decides whether to list
        /// accounts.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, System.EventArgs e) {
            try {
                long Tax1Id = int.Parse(((Weldano.AmisysItem)(cmbTax1.SelectedItem)).Value.ToString());

                string VatType = "O";

                if (cmbtaxtype.Text != "Service Tax") {
                    Fill_CmbTax2(Tax1Id, VatType);
                }

                if (cmbTax1.Text != null) {
                    // The Tax1 account's name and Value2 are written into columns 3 and 34 of the
                    // row 14 places from the bottom. With 40 rows that is index 26. This relies on
                    // the grid ending with a fixed block of rows. If there are fewer than 14 rows,
                    // or nothing is selected, the indexing or the cast throws and the catch
                    // reports it.
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((Weldano.AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 14].Value = ((Weldano.AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
                }
            } catch (System.Exception error) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbTax2_SelectedIndexChanged(object sender, System.EventArgs e) {
            try {
                if (cmbTax2.Text != null) {
                    // Tax2 writes into the row just below the Tax1 row, 13 places from the bottom.
                    // With 40 rows that is index 27.
                    dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((Weldano.AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 13].Value = ((Weldano.AmisysItem)cmbTax2.SelectedItem).Value2.ToString();
                }
            } catch (System.Exception error) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the grid to the empty invoice layout. SetGridViewInvoice supplies the configured
        /// columns and at least the first row, then the Ochk check column is appended. The code
        /// expects Ochk to land at index 36, the column that FillGridView and its width setting
        /// use.
        /// </summary>
        public void AddColumns() {
            try {
                blnGridChanged = false;

                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                // Turning off the user-add row keeps the row count equal to the real rows. The
                // Tax1 and Tax2 handlers count back from that total.
                dataGridView1.AllowUserToAddRows = false;

                Weldano.AmiGridView.SetGridViewInvoice("SalesInvoiceNewZALDANO", ref dataGridView1);

                dataGridView1.Columns.Add(Ochk);
                dataGridView1.Columns[36].Width = 20;

                blnGridChanged = true;
                // Row 0 is hidden, and FillGridView places data rows from index 1 onward.
                dataGridView1.Rows[0].Visible = false;
            } catch (System.Exception error) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns one more than the largest serial number (column 6) among rows marked "I" in
        /// column 10, or 1 if there are none. For serials 3, 7 and 5, it goes 1 to 4 at 3, 4 to 8
        /// at 7, and stays 8 at 5, so it returns 8. A null serial counts as 0. A value that is not
        /// a number throws, and the method returns 0 after reporting it.
        /// </summary>
        public int GetMaxNo_srno() {
            try {
                int gridRows = dataGridView1.Rows.Count;

                int MAxSRNo = 1;

                for (int i = 0; i < gridRows; i++) {
                    if (dataGridView1[10, i].Value != null && dataGridView1[10, i].Value.ToString() == "I") {
                        int SRNo = 0;
                        if (dataGridView1[6, i].Value != null) {
                            SRNo = int.Parse(dataGridView1[6, i].Value.ToString());
                        }
                        if (MAxSRNo <= SRNo) {
                            MAxSRNo = SRNo;
                            MAxSRNo++;
                        }
                    }
                }

                return MAxSRNo;

            } catch (System.Exception error) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Adds a manually entered item. This is allowed only when no order is selected, that is,
        /// when cmbOANo is empty or shows "----". Each failed check shows a message, focuses the
        /// field that needs attention and returns without adding anything.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e) {
            try {
                if (cmbOANo.Text.Length > 0 && cmbOANo.Text.Trim() != "----") {
                    System.Windows.Forms.MessageBox.Show("You Can not Add item.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    dataGridView1.Focus();
                    return;
                }
                if (alstItem.SelText == "") {
                    System.Windows.Forms.MessageBox.Show("Please Enter Item", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }

                if (txtPcs.Text == "") {
                    System.Windows.Forms.MessageBox.Show("Please enter Pcs", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    txtPcs.Focus();
                    return;
                }

                if (txtRate.Text == "") {
                    System.Windows.Forms.MessageBox.Show("Please enter Rate", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    txtRate.Focus();
                    return;
                }

                // The zero-rate question appears only when the rate text is exactly "0". Answering
                // Yes lets the item be added at zero, and No returns focus to the rate.
                if (txtRate.Text == "0") {
                    if (System.Convert.ToDouble(txtRate.Text.ToString()) <= 0) {
                        System.Windows.Forms.DialogResult ires = System.Windows.Forms.MessageBox.Show("Do You want to allow Zero Value ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                        if (ires != System.Windows.Forms.DialogResult.No) { } else {
                            txtRate.Focus();
                            return;
                        }
                    }
                }
                // In edit mode ("E"), the entered Pcs may not exceed the quantity still open. If
                // the item has an order quantity and a gate pass quantity, the limit is the gate
                // pass quantity minus the challan quantity already processed. With an order
                // quantity but no gate pass, it is the order quantity minus the processed order
                // quantity. For example, gate pass 50 with 20 already processed allows at most 30,
                // so entering 35 is refused. Pcs that is not a number throws and the catch reports
                // it.
                if (Flag == "E") {

                    if (orderQty1 > 0) {
                        if (gatepassqty > 0) {
                            double EnteredQty = double.Parse(txtPcs.Text);
                            double ActualQty = 0;
                            ActualQty = gatepassqty - ProcessChallanQty;

                            if (ActualQty < EnteredQty) {
                                System.Windows.Forms.MessageBox.Show("Qty Should not more than " + (ActualQty));
                                txtPcs.Focus();
                                return;
                            }
                        } else {

                            double EnteredQty = double.Parse(txtPcs.Text);
                            double ActualQty = 0;
                            ActualQty = orderQty1 - ProceeOrderQty;

                            if (ActualQty < EnteredQty) {
                                System.Windows.Forms.MessageBox.Show("Qty Should not more than " + (ActualQty));
                                txtPcs.Focus();
                                return;
                            }
                        }
                    }

                    // The gate pass limit is checked again on its own. This also covers items that
                    // have a gate pass quantity but no order quantity.
                    if (gatepassqty > 0) {
                        double EnteredQty = double.Parse(txtPcs.Text);
                        double ActualQty = 0;
                        ActualQty = gatepassqty - ProcessChallanQty;

                        if (ActualQty < EnteredQty) {
                            System.Windows.Forms.MessageBox.Show("Qty Should not more than " + (ActualQty));
                            txtPcs.Focus();
                            return;
                        }
                    }
                }

                // After the add, the entry fields are cleared and the four quantity limits are
                // reset to 0. This keeps the next item from being checked against this item's
                // limits.
                AddItem(0);
                Clear_GridTextBoxes();

                orderQty1 = 0;
                ProceeOrderQty = 0;
                gatepassqty = 0;
                ProcessChallanQty = 0;

                string AddFocus;
                // The INI setting Invoice/AddItemFocus decides where focus goes next: "Item"
                // focuses the item list, "Barcode" focuses the barcode box, and any other value,
                // including the default "Group", focuses the group combo. This replaces the focus
                // that Clear_GridTextBoxes set on the item list.
                AddFocus = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (AddFocus == "Item") {
                    alstItem.Focus();
                } else if (AddFocus == "Barcode") {
                    txtBarCode.Focus();
                } else { cmbGroup.Focus(); }
            } catch (System.Exception error) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the item entry area. Setting Flag back to "N" ends edit mode, so the edit-only
        /// quantity limits in btnAdd_Click no longer apply. The item list and group combo are
        /// enabled again.
        /// </summary>
        public void Clear_GridTextBoxes() {
            try {
                Flag = "N";
                txtPcs.Text = "";
                this.alstItem.Clear();
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtOrderqty.Text = "";
                txtrcvdqty.Text = "";
                txtpendingqty.Text = "";
                txtDesign.Text = "";
                alstItem.Focus();
                alstItem.Enabled = true;
                txtBarCode.Text = "";
                cmbGroup.Enabled = true;
            } catch (System.Exception error) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

/*
 * Fills the tax-type, invoice-type, sales-account and two tax-account combo boxes of the sales
 * return form, and copies the chosen tax accounts into the main grid. The choices cascade. A
 * tax-type choice refills invoice types, an invoice-type choice refills sales accounts, and a
 * tax-1 choice refills tax-2. Each fill picks its first entry by setting Text, which raises the
 * next SelectedIndexChanged. The tax-type text "TaxFree" or "VAT" decides whether real accounts or
 * a single "---" entry appear. A click handler on a second grid ticks rows and gives each an
 * amount, and closing the form clears shared global selections and makes a new form instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Account.Defination;
using ABM6_Account;
using Weldano;
using Excel = Microsoft.Office.Interop.Excel;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnNewZALMEVEL : Form
    {

        /// <summary>
        /// Reads every tax type for the current company and lists each one as its name with its Id
        /// as the value. If none come back, the combo stays empty with nothing selected, so
        /// Fill_CmbInvType's read of SelectedItem throws and ends in its catch block.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {
                ABM6_Account.Defination.TaxType ObjTax = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                // Clearing first means a repeated call replaces the entries instead of adding them
                // again.
                cmbtaxtype.Items.Clear();
                List<TaxType> ObjTaxType = new List<ABM6_Account.Defination.TaxType>();
                ObjTaxType = ObjTax.ReadAllTaxType();
                if (ObjTaxType.Count > 0)
                {
                    for (int i = 0; i < ObjTaxType.Count; i++)
                    {
                        // The display string is the tax type name, and that is the text the other
                        // methods compare with "TaxFree" and "VAT".
                        cmbtaxtype.Items.Add(new AmisysItem(ObjTaxType[i].TaxType__z_taxtype.ToString(), (long)ObjTaxType[i].Id__Z_Id));
                    }
                    if (cmbtaxtype.Items.Count > 0)
                    {
                        // Setting Text to the first entry's string selects it, which raises
                        // cmbtaxtype_SelectedIndexChanged and starts the invoice-type refill.
                        cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_CmbInvType()
        {
            try
            {
                // The value is stored as a long but parsed with int.Parse, so an id beyond the int
                // range throws here and is only logged.
                int TaxType = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ABM6_Account.Defination.InvoiceType ObjInvType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                List<InvoiceType> lstInvType = new List<InvoiceType>();
                cmbInvType.Items.Clear();
                // Only the invoice types linked to the selected tax type id are returned.
                lstInvType = ObjInvType.Read((long)TaxType);
                if (lstInvType.Count > 0)
                {
                    for (int i = 0; i < lstInvType.Count; i++)
                    {
                        cmbInvType.Items.Add(new AmisysItem(lstInvType[i].InvType__Z_InvType.ToString(), (long)lstInvType[i].Id__Z_Id));
                    }
                    if (cmbInvType.Items.Count > 0)
                    {
                        // Selecting the first invoice type raises cmbInvType_SelectedIndexChanged,
                        // which refills the sales accounts.
                        cmbInvType.Text = cmbInvType.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists the tax-1 accounts that match the tax type id, percentage and VAT type, unless the
        /// current tax type is TaxFree. It then selects the first entry.
        /// </summary>
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {
            try
            {
                cmbTax1.Items.Clear();
                int i = 0;
                List<ABM6_Account.Account> ObjAcc = new List<ABM6_Account.Account>();
                ObjAcc = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);

                // The comparison is exact and case-sensitive. For TaxFree the accounts just read
                // are ignored and only a "---" entry with value 0 is listed.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    cmbTax1.Items.Add(new AmisysItem("---", 0));
                }
                else
                {
                    if (ObjAcc.Count > 0)
                    {
                        for (int j = 0; j < ObjAcc.Count; j++)
                        {
                            // The tax percent goes in as the last constructor argument. The Value2
                            // read in cmbTax1_SelectedIndexChanged comes from these items.
                            cmbTax1.Items.Add(new AmisysItem(ObjAcc[j].Name__AM_AccName.ToString(), ObjAcc[j].Id__AM_AccId, "0", ObjAcc[j].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }

                if (cmbTax1.Items.Count > 0)
                {
                    // i is always 0, so the first entry is chosen. This raises
                    // cmbTax1_SelectedIndexChanged, which refills tax-2.
                    cmbTax1.Text = cmbTax1.Items[i].ToString();
                }
                else
                {
                    // With no tax-1 entry there is no selection to refill tax-2 from, so tax-2 is
                    // emptied to avoid keeping accounts from an earlier choice.
                    cmbTax2.Items.Clear();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists tax-2 accounts only when the tax type text is exactly "VAT". Any other tax type,
        /// TaxFree included, gets one "---" entry with value 0. With VAT and no accounts the combo
        /// stays empty and nothing is selected.
        /// </summary>
        public void Fill_CmbTax2(Int64 TaxTypeId, string VatType)
        {
            try
            {
                cmbTax2.Items.Clear();
                int i = 0;
                List<ABM6_Account.Account> ObjAcc = new List<ABM6_Account.Account>();
                ObjAcc = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);
                if (cmbtaxtype.Text == "VAT")
                {
                    if (ObjAcc.Count > 0)
                    {
                        for (int j = 0; j < ObjAcc.Count; j++)
                        {
                            cmbTax2.Items.Add(new AmisysItem(ObjAcc[j].Name__AM_AccName.ToString(), ObjAcc[j].Id__AM_AccId, "", ObjAcc[j].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                else
                {
                    cmbTax2.Items.Add(new AmisysItem("---", 0));
                }

                // i is always 0, so the first entry is selected whenever one exists, and that
                // raises cmbTax2_SelectedIndexChanged.
                if (cmbTax2.Items.Count > 0)
                {
                    cmbTax2.Text = cmbTax2.Items[i].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the accounts of the global sales group, filtered by the two ids. The only caller
        /// here passes the tax type id and the invoice type id. For TaxFree, only the account equal
        /// to the configured goods return account is kept, so at most the matching entries appear.
        /// </summary>
        public void fill_comboSales(long SalesId1, int SalesId2)
        {
            try
            {
                cmbSales.Items.Clear();
                List<ABM6_Account.Account> ListAcc = new List<ABM6_Account.Account>();
                ListAcc = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpSales.ToString(), SalesId1, SalesId2);
                if (ListAcc.Count > 0)
                {
                    for (int i = 0; i < ListAcc.Count; i++)
                    {
                        if (cmbtaxtype.Text == "TaxFree")
                        {
                            if (ListAcc[i].Id__AM_AccId == Program.oGlobal.GoodsReturnAcc)
                            {
                                // The item carries the account's tax type id and tax percent along
                                // with its name and id.
                                cmbSales.Items.Add(new AmisysItem(ListAcc[i].Name__AM_AccName.ToString(), ListAcc[i].Id__AM_AccId, "0", ListAcc[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", ListAcc[i].AccDetails.TaxPer__AD_TaxPer));
                            }
                        }
                        else
                        {
                            cmbSales.Items.Add(new AmisysItem(ListAcc[i].Name__AM_AccName.ToString(), ListAcc[i].Id__AM_AccId, "0", ListAcc[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", ListAcc[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                // Selecting the first sales account raises cmbSales' own selection event.
                if (cmbSales.Items.Count > 0)
                {
                    cmbSales.Text = cmbSales.Items[0].ToString();
                }
                else
                {
                    // No sales account means the tax accounts no longer apply, so tax-1 is
                    // emptied. For TaxFree an empty list means the goods return account filter
                    // matched nothing, so the user is warned to set it.
                    cmbTax1.Items.Clear();
                    if (cmbtaxtype.Text == "TaxFree")
                    {
                        MessageBox.Show("Set Variable - Goods Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Toggles the tick in column 1 of a grid row and sets that row's amount in column 11. Only
        /// rows after index 2 qualify, and never the last row. Row 1 column 11 holds amt and row 2
        /// column 11 holds PreAmt. The clicked row's column 20 holds OrgAmt, and the last row's
        /// column 11 holds Total.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string Check = "F";
                // Row indexes 0, 1 and 2, and the final total row, are left alone because they
                // hold the values read below.
                if (e.RowIndex > 2 && (DataGridView2.Rows.Count - 1) != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        blnGridChanged = true;
                        double amt = 0, PreAmt = 0, OrgAmt = 0, Total = 0;
                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                            amt = double.Parse(DataGridView2[11, 1].Value.ToString());
                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                            PreAmt = double.Parse(DataGridView2[11, 2].Value.ToString());
                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                            OrgAmt = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                            Total = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        // When the total already exceeds amt, the clicked row is unticked and
                        // given "0". blnGridChanged is cleared around these two writes and set
                        // back before DataGridView2_CellValueChanged is called directly to
                        // recalculate.
                        if (Total > amt)
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0"; DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        }
                        // The tick cell may hold "0"/"1" or a boolean. An untick is turned into a
                        // tick only while PreAmt is nonzero; otherwise the click returns with
                        // nothing changed. A null cell value throws on ToString and ends in the
                        // catch block.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            if (PreAmt != 0) { DataGridView2[1, e.RowIndex].Value = true; Check = "T"; } else { return; }
                        }
                        else if (DataGridView2[1, e.RowIndex].Value.ToString() != "1" && Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == false)
                        {
                            if (PreAmt != 0) { DataGridView2[1, e.RowIndex].Value = true; Check = "T"; } else { return; }
                        }
                        else
                        {
                            if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                            {
                                DataGridView2[1, e.RowIndex].Value = false; Check = "F";
                            }
                            else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == true)
                            {
                                DataGridView2[1, e.RowIndex].Value = false; Check = "F";
                            }
                        }
                        // A ticked row gets the smaller of PreAmt and OrgAmt. For example, PreAmt
                        // 500 and OrgAmt 300 give "300", while PreAmt 200 and OrgAmt 300 give
                        // "200". An unticked row gets the number 0, not a string.
                        if (Check == "T")
                        {
                            if (PreAmt >= OrgAmt) { DataGridView2[11, e.RowIndex].Value = OrgAmt.ToString(); }
                            else { DataGridView2[11, e.RowIndex].Value = PreAmt.ToString(); }
                        }
                        else
                        {
                            DataGridView2[11, e.RowIndex].Value = 0;
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The box is passed by ref, so KeyPressValidation works on the text box itself
                // along with the key event.
                KeyPressValidation(ref txtCut, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                #region Telling Values
                // Both ids are parsed with int.Parse; the tax type id is then widened to long.
                // They go to fill_comboSales as its SalesId1 and SalesId2.
                long TaxTypeID = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                int InvTypeID = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                #endregion

                #region All Methods
                fill_comboSales(TaxTypeID, InvTypeID);
               

                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The selected tax-1 account's value is passed to Fill_CmbTax2 as the tax type id,
                // with VAT type "O".
                long TaxTypeId1 = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                string Vat = "O";
                Fill_CmbTax2(TaxTypeId1, Vat);
                if (cmbTax1.Text != null)
                {
                    // The tax-1 name goes into column 3 and Value2 into column 34 of the 14th row
                    // from the end. Tax-2 writes to the 13th, so the two rows are adjacent. With
                    // fewer than 14 rows the index is negative, and the throw is only logged.
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbTax2.Text != null)
                {
                    // Same columns as tax-1, but on the row just after it, the 13th from the end.
                    dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Value2.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Each tax-type change reloads invoice types, and through their first selection
                // the sales accounts too.
                Fill_CmbInvType();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the digits 0 to 9 and backspace (character code 8) reach the box. Setting
            // Handled to true drops every other character.
            if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 8)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;

            }
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            // The challan and LR dates follow the main date on every change. Edits made to them
            // later last only until the main date changes again.
            dtpChallanDate.Value = dtpDate.Value;
            dtpLrDate.Value = dtpDate.Value;
        }

        private void txtmtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtmtrs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmSalesReturnNewZALMEVEL_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The selected customer, item, supplier and agent ids are global. They are reset to 0
            // so the next form does not start with this form's selections.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // The shared field gets a new instance, so later use of it does not reach the closed
            // form.
            Program.frmZSalesReturnNew = new frmSalesReturnNewZALMEVEL();
        }
    }
}

// The tax-type list of this entry, which its Activated fills and no piece holds: as its VAT twin
// frmInvoiceVATMtrsNew fills it, from the tax types of the company; and the chain its save reads
// (tax type -> invoice type -> sales account -> tax 1 -> tax 2 accounts), which no piece holds
// either: as that twin has it.
using System;
using System.Reflection;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceVAT
    {
        /// <summary>
        /// Reads every tax type of Program.MyCmp2 into a table and binds it to cmbtaxtype, showing
        /// z_taxtype with Z_Id as the value. DisplayMember and ValueMember are set before
        /// DataSource so that SelectedValue already holds Z_Id when binding moves the selection.
        /// That move raises cmbtaxtype_SelectedIndexChanged, which starts the chain down to the
        /// tax-2 combo.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType ObjTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                System.Data.DataTable dt = new System.Data.DataTable();
                ObjTaxType.ReadAllTaxType_DataTable(ref dt, 0);
                // If the table is empty, the combo keeps whatever it held before and no refill
                // follows.
                if (dt.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dt;
                    cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                // Each failure in these methods is shown in a message box and written to the
                // exception log, tagged with the form name and the method name. Control then
                // returns to the caller, so later steps of the chain still run.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each new tax type refills the invoice types, which in turn refill the sales accounts and
        /// the tax combos.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_CmbInvType1();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_CmbInvType1()
        {
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable();

                // Before cmbtaxtype is bound, SelectedValue is null and ToString throws. That
                // exception lands in the catch below, and cmbInvType is left unchanged.
                int Tax = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType objInvType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                objInvType.Read_InvoiceType_DataTable(Tax, ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dt;
                    cmbInvType.Text = cmbInvType.Items[0].ToString();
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
        /// Reads the accounts of the sales group (Program.oGlobal.GrpSales as text), filtered by
        /// the tax type id and invoice type id it is given. The 0 and "SR" arguments are passed
        /// through as they stand.
        /// </summary>
        public void fill_comboSales1(long SalesId1, int SalesId2)
        {
            try
            {

                System.Data.DataTable dt = new System.Data.DataTable();
                // Stays 0, so any tax type other than "TaxFree" selects the first sales account.
                int index = 0;
                Program.ObjAccountDL.ReadAccountSales_DataTable(Program.oGlobal.GrpSales.ToString(), SalesId1, SalesId2, 0, "SR", ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dt;
                }
                // The case is chosen by the shown text of the tax type. For "TaxFree", the stored
                // Program.oGlobal.SalesAcc is selected only when it is positive; otherwise the
                // selection made by binding stays. With an empty combo, setting the index to 0
                // throws, and the catch reports it.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    if (Program.oGlobal.SalesAcc > 0)
                    { cmbSales.SelectedValue = Program.oGlobal.SalesAcc; }
                }
                else
                {
                    cmbSales.SelectedIndex = index;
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
        /// This handler has no try/catch, so a parse failure leaves it unhandled. For example, tax
        /// type 2 with invoice type 5 calls fill_comboSales1(2, 5).
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int Tax = int.Parse(cmbtaxtype.SelectedValue.ToString());
            int InvType = int.Parse(cmbInvType.SelectedValue.ToString());
            fill_comboSales1(Tax, InvType);
        }

        /// <summary>
        /// Reads AD_TaxTypeId and AD_TaxPer from the selected sales account's row. VatType becomes
        /// "O" only when the tax type text is "VAT", and "-" otherwise. A null SelectedItem makes
        /// drv.Row throw, with no catch in this handler.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
             Get_InvNo();
            System.Data.DataRowView drv = (System.Data.DataRowView)cmbSales.SelectedItem;
            System.Data.DataRow dr = drv.Row;
            int TaxTypeId = int.Parse(dr["AD_TaxTypeId"].ToString());
            double Per = double.Parse(dr["AD_TaxPer"].ToString());
            string VatTypeO;
            if (cmbtaxtype.Text == "VAT")
            {
                VatTypeO = "O";
            }
            else
            {
                VatTypeO = "-";
            }
            Fill_CmbTax1_1(TaxTypeId, Per, VatTypeO);
        }

        /// <summary>
        /// Reads the tax-1 accounts for the tax type, percentage and VAT type. For "TaxFree", the
        /// rows read are replaced by a single "---" row with id "0". That row reuses the columns of
        /// the table read, so AM_AccName and AM_AccId must be among them or the assignment throws.
        /// </summary>
        public void Fill_CmbTax1_1(long TaxTypeId, double Per, string VatType)
        {
            try
            {

                System.Data.DataTable dt = new System.Data.DataTable();
                Program.ObjAccountDL.ReadTax1Acc_DataTable(TaxTypeId, Per, VatType, ref dt);

                if (cmbtaxtype.Text == "TaxFree")
                {
                    dt.Rows.Clear();
                    dt.Rows.Add();
                    dt.Rows[0]["AM_AccName"] = "---";
                    dt.Rows[0]["AM_AccId"] = "0";
                    cmbTax1.DisplayMember = "AM_AccName";
                    cmbTax1.ValueMember = "AM_AccId";
                    cmbTax1.DataSource = dt;
                }
                else
                {
                    // For other tax types, an empty result leaves cmbTax1 with its previous list.
                    if (dt.Rows.Count > 0)
                    {
                        cmbTax1.DisplayMember = "AM_AccName";
                        cmbTax1.ValueMember = "AM_AccId";
                        cmbTax1.DataSource = dt;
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
        /// Uses the opposite test from Fill_CmbTax1_1: only "VAT" binds the real tax-2 accounts.
        /// Every other tax type, "TaxFree" included, gets the "---"/0 placeholder.
        /// </summary>
        public void Fill_CmbTax2_2(long TaxTypeId, string VatType)
        {
            try
            {

                System.Data.DataTable dt = new System.Data.DataTable();
                Program.ObjAccountDL.ReadTax2Acc_DataTable(TaxTypeId, VatType, ref dt);
                if (cmbtaxtype.Text == "VAT")
                {
                    if (dt.Rows.Count > 0)
                    {
                        cmbTax2.DisplayMember = "AM_AccName";
                        cmbTax2.ValueMember = "AM_AccId";
                        cmbTax2.DataSource = dt;
                    }
                }
                else
                {
                    dt.Rows.Clear();
                    dt.Rows.Add();
                    dt.Rows[0]["AM_AccName"] = "---";
                    dt.Rows[0]["AM_AccId"] = "0";
                    cmbTax2.DisplayMember = "AM_AccName";
                    cmbTax2.ValueMember = "AM_AccId";
                    cmbTax2.DataSource = dt;
                }
                // The placeholder branch always leaves one row, so this runs for any non-VAT tax
                // type.
                if (dt.Rows.Count > 0)
                {
                    cmbTax2.Text = cmbTax2.Items[0].ToString();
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
        /// The tax-1 account id, or 0 for the placeholder, is passed as the tax type id for the
        /// tax-2 lookup, always with VatType "O".
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int taxId = 0;
            System.Data.DataRowView drv = (System.Data.DataRowView)cmbTax1.SelectedItem;
            System.Data.DataRow dr = drv.Row;

            taxId = int.Parse(cmbTax1.SelectedValue.ToString());
            string VatTypeO = "O";
            Fill_CmbTax2_2(taxId, VatTypeO);

            if (cmbTax1.Text != null)
            {
                // Tax 1 is written into the row 14 from the end of the grid and tax 2 into the row
                // 13 from the end. For example, with 20 rows they go to rows 6 and 7, in columns 3
                // (name) and 34 (percentage). With fewer than 14 rows the index is negative, and
                // the grid indexer throws unhandled.
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = cmbTax1.Text;
                dataGridView1[34, dataGridView1.Rows.Count - 14].Value = dr["AD_TaxPer"].ToString();
            }
        }
        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected row's AD_TaxPer is copied to column 34 beside the tax-2 name.
            System.Data.DataRowView drv = (System.Data.DataRowView)cmbTax2.SelectedItem;
            System.Data.DataRow dr = drv.Row;
            if (cmbTax2.Text != null)
            {
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = cmbTax2.Text;
                dataGridView1[34, dataGridView1.Rows.Count - 13].Value = dr["AD_TaxPer"].ToString();
            }
        }
    }
}

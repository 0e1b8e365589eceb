// The tax-type list of this entry, which its Activated fills and no piece holds: as its twin
// entries (frmInvoiceMDSNew, frmInvoiceVATMtrsNew) fill it, from the tax types of the company.
// Then the chain its save reads (tax type -> invoice type -> sales account -> first tax account),
// which no piece holds either: as its built twin frmInvoiceZENVATECNew has it.
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceTORVAVONew
    {
        /// <summary>
        /// Binds the tax-type combo to the company's tax types; binding and then selecting a row
        /// raise cmbtaxtype_SelectedIndexChanged, which starts the chain that refills the
        /// invoice-type, sales and first-tax combos in turn.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType ObjInv = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable DtGetInv = new DataTable();
                ObjInv.ReadAllTaxType_DataTable(ref DtGetInv, 0);

                // With no rows the combo is left unbound, so its SelectedValue stays null and the
                // later handlers that parse it fall into their catch blocks.
                if (DtGetInv.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = DtGetInv;
                    // Selects the second tax type, not the first, and this selection fires the
                    // chain again with that row's Z_Id.
                    cmbtaxtype.SelectedIndex = 1;
                }
            }
            catch (Exception exp)
            {
                // Errors are shown, written to the exception log and then swallowed, so the caller
                // goes on with whatever the combos held before.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable Dt = new DataTable();
                // The invoice types are filtered by the Z_Id of the selected tax type, so this
                // must run only after the tax-type combo is bound.
                int TaxType = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType objact = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                objact.Read_InvoiceType_DataTable(TaxType, ref Dt);
                if (Dt.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    // Binding raises cmbInvType_SelectedIndexChanged, which reloads the sales
                    // accounts for the new tax-type and invoice-type pair.
                    cmbInvType.DataSource = Dt;
                    cmbInvType.Text = cmbInvType.Items[0].ToString();
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The sales accounts of the tax type and invoice type. For "TaxFree" the company's sales
        /// account is preselected when it is above 0, else the first account.
        /// </summary>
        public void fill_comboSales1(long SalesId1, int SalesId2)
        {
            try
            {
                DataTable Dt = new DataTable();
                int nindex = 0;
                // Reads accounts of the sales group for the given tax type and invoice type,
                // passing 0 and "SR" as the call's other arguments.
                Program.ObjAccountDL.ReadAccountSales_DataTable(Program.oGlobal.GrpSales.ToString(), SalesId1, SalesId2, 0, "SR", ref Dt);
                if (Dt.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = Dt;
                }
                // This is an exact text match on the displayed tax type, so a type shown under any
                // other spelling takes the else branch.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    if (Program.oGlobal.SalesAcc > 0)
                    {
                        cmbSales.SelectedValue = Program.oGlobal.SalesAcc;
                    }
                }
                else
                {
                    // Outside "TaxFree" the first sales account is chosen, which fires
                    // cmbSales_SelectedIndexChanged.
                    cmbSales.SelectedIndex = nindex;
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The first tax accounts of the sales account's tax type and rate. For "TaxFree" the list
        /// is the one "---" row with id 0.
        /// </summary>
        public void Fill_CmbTax1_1(long TaxTypeId, double Per, string VatType)
        {
            try
            {
                DataTable Dt = new DataTable();
                // The read is done before the "TaxFree" check so that the table already has the
                // AM_AccName and AM_AccId columns that the placeholder row fills.
                Program.ObjAccountDL.ReadTax1Acc_DataTable(TaxTypeId, Per, VatType, ref Dt);
                if (cmbtaxtype.Text == "TaxFree")
                {
                    // Clearing the rows keeps the columns, so the single added row fits the
                    // binding below.
                    Dt.Rows.Clear();
                    Dt.Rows.Add();
                    Dt.Rows[0]["AM_AccName"] = "---";
                    Dt.Rows[0]["AM_AccId"] = "0";
                    cmbTax1.DisplayMember = "AM_AccName";
                    cmbTax1.ValueMember = "AM_AccId";
                    cmbTax1.DataSource = Dt;
                }
                else
                {
                    if (Dt.Rows.Count > 0)
                    {
                        cmbTax1.DisplayMember = "AM_AccName";
                        cmbTax1.ValueMember = "AM_AccId";
                        cmbTax1.DataSource = Dt;
                    }
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unlike the other handlers, this one has no catch, so a null or non-numeric
            // SelectedValue raises out of the event.
            int TaxId = int.Parse(cmbtaxtype.SelectedValue.ToString());
            int InvTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
            fill_comboSales1(TaxId, InvTypeId);
        }

        /// <summary>
        /// Picking a sales account gives the invoice number (an edit keeps its own while the
        /// account is the saved one) and the first tax account list.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Items of a combo bound to a DataTable are DataRowViews, so the cast gives access
                // to the full account row, not just the shown name and id.
                DataRowView drv = (DataRowView)cmbSales.SelectedItem;
                DataRow drSelect = drv.Row;
                if (SaveFlag == "Edit")
                {
                    // The saved invoice number is kept only when the edited invoice's stored sales
                    // account is the one now selected. Switching to another account, or any new
                    // entry, takes a fresh number from Get_InvNo.
                    if (ObjInvoice.SalesAccId__IM_SalesAccId == int.Parse(drSelect["AM_accId"].ToString()))
                    {
                        int SaveNumber = ObjInvoice.InvNo__IM_InvNo;
                        txtInvNo.Text = SaveNumber.ToString();
                        // txtInvNo holds the raw saved number, txtInvoiceNo holds the number that
                        // GetInvoiceNumber builds from it, and the bale number copies that text.
                        txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(SaveNumber);
                        txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                    }
                    else
                    {
                        Get_InvNo();
                    }
                }
                else
                {
                    Get_InvNo();
                }
                // The tax type and rate come from the sales account's own row, not from the
                // tax-type combo. For example, a row with AD_TaxTypeId 2 and AD_TaxPer 5 under
                // "VAT" leads to Fill_CmbTax1_1(2, 5.0, "O").
                int cmbTxtyp = int.Parse(drSelect["AD_TaxTypeId"].ToString());
                double taxper = double.Parse(drSelect["AD_TaxPer"].ToString());
                string VatType;
                // Only the "VAT" tax type passes "O"; every other type passes "-".
                if (cmbtaxtype.Text == "VAT")
                {
                    VatType = "O";
                }
                else
                {
                    VatType = "-";
                }
                Fill_CmbTax1_1(cmbTxtyp, taxper, VatType);
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

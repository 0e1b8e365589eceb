// The tax-type list of this entry, which its Activated fills and no piece holds: as its twin
// entries (frmInvoiceMDSNew, frmInvoiceVATMtrsNew) fill it, from the tax types of the company.
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceTORVAVONew
    {
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType ObjInv = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable DtGetInv = new DataTable();
                ObjInv.ReadAllTaxType_DataTable(ref DtGetInv, 0);

                if (DtGetInv.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = DtGetInv;
                    cmbtaxtype.SelectedIndex = 1;
                }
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

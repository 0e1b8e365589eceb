/*
 * Sets the clear flag on rows of the reference table that match a given id and type, using a
 * parameterized MySQL update. It returns 1 on success, or 0 after showing and logging any error.
 */
namespace ABM6_Invoice.DataLayer
{
    using System;
    using System.Reflection;

    public partial class InvoiceDL
    {
        public long Update_InvoiceCleared_FlagBRIBERIO(ABM6_reference.referenceM ObjreferenceM)
        {
            try
            {
                string sSql = "update reference Set R_Clear=@Clear where R_Id=@RefId and R_Type = @RefType ";
                // Keeps the connection from objCmp in the shared cn field, which the command below
                // runs on.
                this.cn = this.objCmp.ConnectForReader(1L);
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(sSql, this.cn);
                cmd.Parameters.AddWithValue("@Clear", ObjreferenceM.Clear__R_Clear);
                cmd.Parameters.AddWithValue("@RefId", ObjreferenceM.RefId__R_RefId);
                cmd.Parameters.AddWithValue("@RefType", ObjreferenceM.RefType__R_RefType);
                cmd.ExecuteNonQuery();
                // Returns 1 even when no row matched, because the affected-row count from
                // ExecuteNonQuery is not checked.
                return 1L;
            }
            catch (Exception exception)
            {
                // The same text, built from the class name, method name, error message and source,
                // is both displayed and written to the exception log.
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return 0L;
            }
        }
    }
}

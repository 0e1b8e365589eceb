using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Stock of a ZENVATEC sales return: the returned lines go back into stock_master as for any
        /// sales return (Save_SalesReturnToStockMaster). With ReopenSerialNo, the serial number each
        /// line carries, which its bill marked sold (stock_reference type P, SR_Clear 'T'), is open
        /// again.
        /// </summary>
        public void Save_SalesReturnStockMaster_ZENVATEC(ref Invoice ObjInvoice, string SaveFlag, bool ReopenSerialNo)
        {
            Save_SalesReturnToStockMaster(ref ObjInvoice, SaveFlag);
            if (ReopenSerialNo == false)
            {
                return;
            }
            try
            {
                cn = objCmp.ConnectForReader(0);
                for (int i = 0; i < ObjInvoice.InvoiceItemDetail.Count; i++)
                {
                    if (ObjInvoice.InvoiceItemDetail[i].SerialNo__IT_SerialNo == 0)
                    {
                        continue;
                    }
                    string strsql = "update stock_reference Set SR_Clear='F' where SR_Type = 'P' and SR_SerialNo=@SerialNo and SR_ItemId=@ItemId";
                    MySqlCommand cmd = new MySqlCommand(strsql, cn);
                    cmd.Parameters.AddWithValue("@SerialNo", ObjInvoice.InvoiceItemDetail[i].SerialNo__IT_SerialNo);
                    cmd.Parameters.AddWithValue("@ItemId", ObjInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception vEx)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + vEx.Message + " Source : " + vEx.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

/*
 * Sums the SR_Mtrs values of stock_reference rows with reference type 'P' whose SR_RefId is one of
 * the comma-separated challan ids on the given purchase, and writes the total into
 * ReceivedCharges1. It opens a reader connection, builds one SQL parameter per id and reads the
 * single aggregate row. Any exception is shown in a message box and written to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using LorraTor;

using System.Data.Common;
using MySql.Data.MySqlClient;
namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
         public void Get_StatusFor_JobOut(ref Defination.Purchase ObjInvoice)
         {
             try
             {
                 cn = objCmp.ConnectForReader(3);
                 // Each comma-separated piece is one id, so "12, 15" yields "12" and " 15".
                 string[] challanIds = Convert.ToString(ObjInvoice.ChallanId__IM_ChallanIds).Split(',');
                 List<string> paramNames = new List<string>();
                 for (int i = 0; i < challanIds.Length; i++)
                 {
                     // One placeholder per id, such as @RefId0 and @RefId1, keeps the id values
                     // bound as parameters instead of spliced into the SQL.
                     paramNames.Add("@RefId" + i);
                 }
                 string sMtrsQry = "";
                 sMtrsQry = "select sum(SR_Mtrs) RMtrs from stock_reference " +
                               "  where SR_RefType = 'P' " +
                               "and SR_RefId in (" + string.Join(",", paramNames) + ") ";
                 MySqlCommand sCmd = new MySqlCommand(sMtrsQry, cn);
                 for (int i = 0; i < challanIds.Length; i++)
                 {
                     // Trim drops the spaces the split leaves, so " 15" binds as "15".
                     sCmd.Parameters.AddWithValue(paramNames[i], challanIds[i].Trim());
                 }
                 using (MySqlDataReader sDt = sCmd.ExecuteReader())
                 {
                 while (sDt.Read())
                 {
                     // SUM over no matching rows returns NULL, which reads as DBNull with an empty
                     // string form, so ReceivedCharges1 keeps its earlier value.
                     if (sDt["RMtrs"] != null && sDt["RMtrs"].ToString() != "")
                     {
                         ObjInvoice.ReceivedCharges1 = Convert.ToDouble(sDt["RMtrs"].ToString());
                     }
                 }
                 }
             }
             catch (Exception ex)
             {
                 LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
         }

    }
}

/*
 * Loads the reference rows of one type for one account as referenceM objects, each paired with the
 * amount of its matching payment voucher. The method opens a reader through objCmp, runs one
 * parameterised query and maps each row onto a new referenceM. It returns the rows in
 * date-then-number order. Any failure is logged, shown in a message box and returned to the caller
 * as null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Reflection;
 
using LorraTor;
using ABM6_Challan;
using ABM6_Voucher;
using ABM6_Invoice;
using ABM6_reference;


 
using ClassLibrary1;


namespace ABM6_Reports.DataLayer
{
     public partial class LedgerDL
    {
         public List<referenceM> Readreference(Int64 AccId, string Type)
         {
             MySqlDataReader dt = null;
             try
             {


                 cn = objCmp.ConnectForReader();

                 List<referenceM> referenceML = new List<referenceM>();

                 string commandString = "";

                 // The left join keeps reference rows that have no payment. Joining only voucher
                 // line V_SrNo = 1 of PYMT entries takes one amount per voucher.
                 commandString = "  select * from";
                 commandString += "  (select * from  reference where R_Type = @Type and R_RefId = @AccId  ) A left join ";
                 commandString += " (select V_Id,V_Amt from  vouchers where V_EntryType = 'PYMT' and V_SrNo = 1) B  on B.V_Id =A.R_Id ";
                 commandString += " order by A.R_Date,A.R_No ";

                 MySqlCommand cmd = new MySqlCommand(commandString, cn);
                 cmd.Parameters.AddWithValue("@Type", Type);
                 cmd.Parameters.AddWithValue("@AccId", AccId);

                 dt = cmd.ExecuteReader();

                 while (dt.Read())
                 {
                     referenceM referenceMl = new referenceM(objCmp, oGlobal);

                     referenceMl.Id__R_Id = Convert.ToInt64(dt["R_Id"].ToString());
                     referenceMl.MacId__R_MacId = int.Parse(dt["R_MacId"].ToString());
                     referenceMl.RecId__R_RecId = int.Parse(dt["R_RecId"].ToString());
                     referenceMl.UserId__R_UserId = int.Parse(dt["R_UserId"].ToString());
                     referenceMl.Type__R_Type = dt["R_Type"].ToString();
                     referenceMl.RefId__R_RefId = Convert.ToInt64(dt["R_RefId"].ToString());
                     referenceMl.RefType__R_RefType = dt["R_RefType"].ToString();
                     referenceMl.No__R_No = (dt["R_No"].ToString());

                     // A NULL column reads as DBNull, whose text is empty, so a missing date
                     // leaves Date__R_Date unset instead of failing to parse.
                     if (dt["R_Date"] != null && dt["R_Date"].ToString() != "")
                     {
                         referenceMl.Date__R_Date = Convert.ToDateTime(dt["R_Date"].ToString());
                     }
                     referenceMl.AccId__R_AccId = Convert.ToInt64(dt["R_AccId"].ToString());
                     referenceMl.Amount__R_Amt = Convert.ToDouble(dt["R_Amt"].ToString());



                     // V_Amt is NULL when the left join found no payment, which leaves
                     // TotalAmountRcvd at its default.
                     if (dt["V_Amt"] != null && dt["V_Amt"].ToString() != "")

                     {
                         referenceMl.TotalAmountRcvd = Convert.ToDouble(dt["V_Amt"].ToString());
                     }



                     
                     // Convert.ToChar needs exactly one character, so an empty or longer R_Sign
                     // throws and the whole call returns null.
                     referenceMl.Sign__R_Sign = Convert.ToChar(dt["R_Sign"].ToString());
                     referenceMl.Clear__R_Clear = dt["R_Clear"].ToString();
                     referenceMl.ManualClear__R_ManualClear = dt["R_ManualClear"].ToString();

                     referenceML.Add(referenceMl);
                 }

                 dt.Close();
                 // No matching rows gives an empty list; only an exception gives null.
                 return referenceML;
             }
             catch (Exception ex)
             {
                 // The reader is still null if connecting or executing failed.
                 if (dt != null) dt.Close();
                 LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 oGlobal.objLog.WriteExceptionLog(LogMessage);
                 return null;
             }
         }
    }
}

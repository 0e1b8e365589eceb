/*
 * Builds one GST summary record for agency invoices (prefix 'AC') dated within a range, excluding
 * invoices remarked 'UnRegistered', and saves it. Two queries join invoice_master to
 * invoice_transaction: one keeps invoices with a line at a GST rate above zero, the other invoices
 * with a line at a zero rate. Their master-level taxable, CGST, SGST, IGST and cess amounts are
 * summed into two separate sets of fields on a single rptGST object. That object is saved through
 * ObjAmiDL and returned; on any exception the error is shown, logged and null is returned. It
 * relies on the class's shared fields cn, objCmp, oGlobal, ObjAmiDL and LogMessage.
 */
using System;
using System.Linq;
using System.Data ;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using LorraTor;
using ABM6_Reports.Defination;
namespace ABM6_Reports.DataLayer
{
   public partial class LedgerDL
    {
       #region DataBase / Insert / Update operation / Save / Delete / Cancel

       public rptGST Insert_Data_In_Rpt_GST3B_Excel_F2_Agency(DateTime Fromdate, DateTime ToDate)
       {
           
          
           try
           {
               rptGST InsertData = new rptGST();
               InsertData.SaveFlag = "New";

               // Header values copied onto the record so the saved row carries its period,
               // company, GST number, year and machine id alongside the totals.
               InsertData.Fromdate__G_Fromdate = Fromdate;
               InsertData.ToDate__G_ToDate = ToDate;
               InsertData.CompanyName__G_CompanyName = oGlobal.CmpName;
               InsertData.GSTNo__G_GSTNo= oGlobal.GSTNo;
               InsertData.FinancialYear__G_FinancialYear = objCmp.CurrentYear;
               InsertData.MacId__G_MacId = oGlobal.MacId;

               // The connection goes into the shared field cn, and both adapters below run on it.
               cn = objCmp.ConnectForReader(0);
               int i = 0;

               string StrSql = "";
               // The join returns one row per transaction line. Grouping by invoice keeps one row
               // per invoice, so each invoice's master amounts are added once.
               StrSql = " select  IM_GSGST SGSTAmt,IM_GCGST CGSTAmt,IM_GIGST IGSTAmt,IM_CessAmt CessAmt, IM_GTaxable TaxableAmt,IM_GTotalAmt01 Total1,IT_GSTPer GSTPer,IM_Remarks3 "+Environment.NewLine ;
               StrSql = StrSql + " from invoice_master IM,invoice_transaction IT "+Environment.NewLine ;
               StrSql = StrSql + " where IM.IM_Id = IT.IT_Id and IM_Prefix = 'AC' "+Environment.NewLine ;
               StrSql = StrSql +" and date(IM_Date) between (@FromDate) and (@ToDate) "+Environment.NewLine ;
               StrSql = StrSql + " and  IM_Remarks3  != 'UnRegistered' and IT_GSTPer > 0 " + Environment.NewLine;
               StrSql = StrSql + " group by IM.IM_Id " + Environment.NewLine;
               MySqlDataAdapter Da = new MySqlDataAdapter(StrSql, cn);
               // Dates are sent as yyyy-MM-dd strings and compared with date(IM_Date), which drops
               // the time of day, so an invoice timed late on ToDate still falls in range.
               Da.SelectCommand.Parameters.AddWithValue("@FromDate", Fromdate.ToString("yyyy-MM-dd"));
               Da.SelectCommand.Parameters.AddWithValue("@ToDate", ToDate.ToString("yyyy-MM-dd"));
               DataTable Dt = new DataTable();
               Da.Fill(Dt);

               for (i = 0; i <= Dt.Rows.Count - 1; i++)
               {

                   if (Dt.Rows[i]["TaxableAmt"] != null && Dt.Rows[i]["TaxableAmt"].ToString() != "")
                   {
                       InsertData.ITaxable__G_ITaxable += Convert.ToDouble(Dt.Rows[i]["TaxableAmt"].ToString());
                   }

                   if (Dt.Rows[i]["CGSTAmt"] != null && Dt.Rows[i]["CGSTAmt"].ToString() != "")
                   {
                       InsertData.ICGST__G_ICGST += Convert.ToDouble(Dt.Rows[i]["CGSTAmt"].ToString());
                   }

                   if (Dt.Rows[i]["SGSTAmt"] != null && Dt.Rows[i]["SGSTAmt"].ToString() != "")
                   {
                       InsertData.ISGST__G_ISGST += Convert.ToDouble(Dt.Rows[i]["SGSTAmt"].ToString());
                   }

                   if (Dt.Rows[i]["IGSTAmt"] != null && Dt.Rows[i]["IGSTAmt"].ToString() != "")
                   {
                       InsertData.IIGST__G_IIGST += Convert.ToDouble(Dt.Rows[i]["IGSTAmt"].ToString());
                   }

                   if (Dt.Rows[i]["CessAmt"] != null && Dt.Rows[i]["CessAmt"].ToString() != "")
                   {
                       InsertData.ICessAmt__G_ICessAmt += Convert.ToDouble(Dt.Rows[i]["CessAmt"].ToString());
                   }


               }

               // Same query as above except for IT_GSTPer = 0. An invoice with lines at both a
               // positive and a zero rate matches both queries, so its master totals are added to
               // both sets of fields.
               StrSql = " select  IM_GSGST SGSTAmt,IM_GCGST CGSTAmt,IM_GIGST IGSTAmt,IM_CessAmt CessAmt, IM_GTaxable TaxableAmt,IM_GTotalAmt01 Total1,IT_GSTPer GSTPer,IM_Remarks3 " + Environment.NewLine;
               StrSql = StrSql + " from invoice_master IM,invoice_transaction IT " + Environment.NewLine;
               StrSql = StrSql + " where IM.IM_Id = IT.IT_Id and IM_Prefix = 'AC' " + Environment.NewLine;
               StrSql = StrSql + " and date(IM_Date) between (@FromDate) and (@ToDate) " + Environment.NewLine;
               StrSql = StrSql + " and  IM_Remarks3  != 'UnRegistered' and IT_GSTPer = 0 " + Environment.NewLine;
               StrSql = StrSql + " group by IM.IM_Id " + Environment.NewLine;
               // A fresh adapter and table are used so rows from the first query are not mixed
               // into this pass.
               Da = new MySqlDataAdapter(StrSql, cn);
               Da.SelectCommand.Parameters.AddWithValue("@FromDate", Fromdate.ToString("yyyy-MM-dd"));
               Da.SelectCommand.Parameters.AddWithValue("@ToDate", ToDate.ToString("yyyy-MM-dd"));
               Dt = new DataTable();
               Da.Fill(Dt);

               // Same null and empty handling as the first loop, but the sums go into the I1
               // fields, keeping zero-rated totals apart from the taxed ones.
               for (i = 0; i <= Dt.Rows.Count - 1; i++)
               {

                   if (Dt.Rows[i]["TaxableAmt"] != null && Dt.Rows[i]["TaxableAmt"].ToString() != "")
                   {
                       InsertData.I1Taxable__G_I1Taxable += Convert.ToDouble(Dt.Rows[i]["TaxableAmt"].ToString());
                   }

                   if (Dt.Rows[i]["CGSTAmt"] != null && Dt.Rows[i]["CGSTAmt"].ToString() != "")
                   {
                       InsertData.I1CGST__G_I1CGST += Convert.ToDouble(Dt.Rows[i]["CGSTAmt"].ToString());
                   }

                   if (Dt.Rows[i]["SGSTAmt"] != null && Dt.Rows[i]["SGSTAmt"].ToString() != "")
                   {
                       InsertData.I1SGST__G_I1SGST += Convert.ToDouble(Dt.Rows[i]["SGSTAmt"].ToString());
                   }

                   if (Dt.Rows[i]["IGSTAmt"] != null && Dt.Rows[i]["IGSTAmt"].ToString() != "")
                   {
                       InsertData.I1IGST__G_I1IGST += Convert.ToDouble(Dt.Rows[i]["IGSTAmt"].ToString());
                   }

                   if (Dt.Rows[i]["CessAmt"] != null && Dt.Rows[i]["CessAmt"].ToString() != "")
                   {
                       InsertData.I1CessAmt__G_I1CessAmt += Convert.ToDouble(Dt.Rows[i]["CessAmt"].ToString());
                   }


               }

               long InsertId = 0;
               AmiData ObjEn = new AmiData();

               // rptGST is assigned to an AmiData variable, so the same object is what gets saved
               // and what is returned to the caller.
               ObjEn = InsertData;
               InsertId = Convert.ToInt64(ObjAmiDL.Save(ObjEn));

                
               return InsertData;
           }
           catch (Exception Ex)
           {
               // The message combines the class name, the method name, the exception text and its
               // source. It is shown to the user and written to the exception log, and null is
               // returned, so callers must handle a null result.
               LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
               MessageBox.Show(LogMessage);
               oGlobal.objLog.WriteExceptionLog(LogMessage);
               return null;
           }
       }
       #endregion
    }
}

/*
 * Reads every jobwork_transaction row whose IT_Id equals the given id and turns each one into a
 * JobworkTransaction, returning them in the order the reader yields them. The connection comes
 * from objCmp.ConnectForReader(0) and is kept in the shared cn field, which the command then uses.
 * Columns are read by name and converted from their string form, and optional ids and the
 * manufacturing date are set only when the column is non-empty. Any exception is shown to the
 * user, written to the log, and turned into a null result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;
using LorraTor;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        #region ALL DATA READ FUNCTION
        /// <summary>
        /// Callers must tell a null result (an error was reported) apart from an empty list (no
        /// rows matched the id).
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_Data_Invoice(Int64 Id)
        {
            // Declared outside the try so the catch block can still reach and close it.
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<JobworkTransaction> ltbl = new List<JobworkTransaction>();

                // The id is bound as a parameter rather than joined into the text, and Select *
                // means the exact column names below must exist in the table.
                string Qry = "Select *  from jobwork_transaction " +
                             " where IT_Id = @Id";

                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    JobworkTransaction tbl = new JobworkTransaction();
                    tbl.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    tbl.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    tbl.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    tbl.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    tbl.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    tbl.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    tbl.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    tbl.RateType__IT_RateType = (dr["IT_RateType"].ToString());
                    tbl.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    tbl.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    tbl.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    tbl.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    tbl.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    tbl.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    tbl.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    tbl.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    tbl.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    tbl.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    tbl.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    tbl.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    tbl.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    tbl.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    tbl.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();

                    // A DBNull value prints as an empty string, so the empty check is what skips
                    // NULL references and leaves the property at its default.
                    if (dr["IT_RefId"] != null && dr["IT_RefId"].ToString()!="")
                    {
                        tbl.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    }

                    if (dr["IT_ChallanId"] != null && dr["IT_ChallanId"].ToString() != "")
                    {
                        tbl.ChallanId__IT_ChallanId = Convert.ToInt64(dr["IT_ChallanId"].ToString());
                    }

                    if (dr["It_OrderId"] != null && dr["IT_OrderId"].ToString() != "")
                    {
                        tbl.OrderId__IT_OrderId = Convert.ToInt64(dr["IT_OrderId"].ToString());
                    }

                    tbl.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    tbl.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    tbl.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();

                    // Discount, tax and amount columns are treated as required, so a NULL here
                    // also fails the whole read.
                    tbl.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    tbl.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                    tbl.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                    tbl.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    tbl.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    tbl.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());

                    tbl.ToatalRare1__IT_ToatalRare1 =
                    Convert.ToDouble(dr["IT_ToatalRare1"].ToString());

                    tbl.ToatalRare2__IT_ToatalRare2 =
                         Convert.ToDouble(dr["IT_ToatalRare2"].ToString());

                    tbl.ToatalRare3__IT_ToatalRare3 =
                         Convert.ToDouble(dr["IT_ToatalRare3"].ToString());


                    tbl.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                    tbl.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    tbl.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    tbl.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());

                    // The date is parsed from its string form with Convert.ToDateTime, so the
                    // result depends on the current culture's date format.
                    if (dr["IT_MfgDate"].ToString() != "" && dr["IT_MfgDate"] != null)
                    {
                        tbl.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }


                    tbl.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dr["IT_TaxablAmt"].ToString());
                    tbl.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dr["IT_IGSTAmt"].ToString());

                    ltbl.Add(tbl);
                }
                // The reader is closed here when every row parses. On an exception the catch block
                // closes it instead.
                dr.Close();
                return ltbl;
            }
            catch (Exception err)
            {
                // The reader can still be null, for example when ExecuteReader itself throws, and
                // it can already be closed if the failure came after the Close call.
                if (dr != null && !dr.IsClosed)
                    dr.Close();
                // The message carries the class and method name so the log line shows where the
                // failure came from.
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                    System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                // The message box blocks until the user dismisses it, and only then is the log
                // entry written.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion

    }
}

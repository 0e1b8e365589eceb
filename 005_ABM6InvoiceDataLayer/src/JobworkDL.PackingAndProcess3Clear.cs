/*
 * Loads packing job-work transaction lines for a set of ids, and re-evaluates the completion flags
 * of a job-out order from the lines of one entry. The read method turns a comma-separated id
 * string into bound parameters. It joins each line to its finished and raw-material item names,
 * adds the pieces summed from masters with suffix 'p3' and prefix 'jo-p', and appends the mapped
 * lines to the caller's Jobwork object. The update method walks one entry's lines and compares the
 * pieces summed against each referenced order line with that line's stock quantity, writing 'T' or
 * 'F' into IT_Extra3. It then rolls those flags up into IM_Remarks3 on the order master. Both
 * methods reassign the shared field cn before their queries, and both catch every exception, show
 * it in a message box and write it to the exception log instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using ABM6_Account;


namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        #region packing Job WOrk


      #region New Transaction Item Packing
        /// <summary>
        /// Rows are appended to ObjJobWork.InvoiceItemDetail without clearing it first, so calling
        /// twice with the same ids duplicates lines. On a failure, rows added before the error stay
        /// in the list.
        /// </summary>
        public void Read_Transaction_Item_PackingNew(ref ABM6_Invoice.Defination.Jobwork ObjJobWork,string Id)
        {
            MySqlDataReader DrRead = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                string StrSql;
                List<ABM6_Invoice.Defination.JobworkTransaction> objInvForBatches = new List<ABM6_Invoice.Defination.JobworkTransaction>();
                List<string> IdValues = new List<string>();
                // Id may be null or hold quoted values such as "12,'13', ,14". Each piece has
                // spaces and single quotes trimmed and blanks are dropped, which gives 12, 13 and
                // 14 here.
                foreach (string IdPart in (Id ?? "").Split(','))
                {
                    string IdValue = IdPart.Trim(' ', '\'');
                    if (IdValue != "")
                    {
                        IdValues.Add(IdValue);
                    }
                }
                List<string> IdParams = new List<string>();
                // One placeholder per id (@Id0, @Id1, ...) keeps the IN list parameterised rather
                // than splicing the raw text into the SQL.
                for (int i = 0; i < IdValues.Count; i++)
                {
                    IdParams.Add("@Id" + i);
                }
                StrSql = "select * from ( select IT.*,I.IM_ItemName ItemName,I1.IM_ItemName RMItemName ";
                StrSql = StrSql + " from jobwork_transaction  IT ,items I,items I1 ";
                StrSql = StrSql + " where IT.IT_ItemId = I.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId ";
                StrSql = StrSql + "   And IT.IT_Id IN (" + string.Join(",", IdParams) + ")  order by IT.IT_SrNo ) A left join";
                // Subquery B sums IT_PCS per master with suffix 'p3' and prefix 'jo-p', grouped by
                // master id. The left join keeps lines that have no such master and leaves RCVDPcs
                // NULL for them.
                StrSql = StrSql + " (SELECT SUM(JT.IT_PCS) RCVDPcs,JT.IT_ID FROM jobwork_transaction JT, jobwork_master JM WHERE JT.IT_ID = JM.IM_ID and JM.IM_SUFFIX = 'p3' and jm.im_prefix = 'jo-p'  GROUP BY jm.Im_ID)B ON A.IT_ID = B.IT_ID";

                MySqlCommand cmd = new MySqlCommand(StrSql, cn);
                for (int i = 0; i < IdValues.Count; i++)
                {
                    cmd.Parameters.AddWithValue(IdParams[i], IdValues[i]);
                }
                DrRead = cmd.ExecuteReader();
                while (DrRead.Read())
                {
                    ABM6_Invoice.Defination.JobworkTransaction objInv = new ABM6_Invoice.Defination.JobworkTransaction();

                    // Numeric columns pass through ToString and Convert, and a NULL becomes an
                    // empty string that fails conversion. So a NULL in any of these columns ends
                    // the whole read in the catch block.
                    objInv.Id__IT_Id = Convert.ToInt64(DrRead["IT_Id"].ToString());
                    objInv.SrNo__IT_SrNo = Convert.ToInt32(DrRead["IT_SrNo"].ToString());

                    objInv.RMItemId__IT_RMItemId = Convert.ToInt32(DrRead["IT_RMItemId"].ToString());
                    objInv.RMCut__IT_RMCut = Convert.ToDouble(DrRead["IT_RMCut"].ToString());
                    objInv.RMPcs__IT_RMPcs = Convert.ToDouble(DrRead["IT_RMPcs"].ToString());
                    objInv.RMPacking__IT_RMPacking = Convert.ToDouble(DrRead["IT_RMPacking"].ToString());
                    objInv.RMMtrs__IT_RMMtrs = Convert.ToDouble(DrRead["IT_RMMtrs"].ToString());
                    objInv.RMExtra1__IT_RMExtra1 = DrRead["IT_RMExtra1"].ToString();
                    objInv.RMExtra2__IT_RMExtra2 = DrRead["IT_RMExtra2"].ToString();
                    objInv.RMExtra3__IT_RMExtra3 = DrRead["IT_RMExtra3"].ToString();
                    objInv.RMName = DrRead["RMItemName"].ToString();

                    objInv.ItemId__IT_ItemId = Convert.ToInt32(DrRead["IT_ItemId"].ToString());
                    objInv.ItemName = DrRead["ItemName"].ToString();
                    objInv.Pcs__IT_Pcs = Convert.ToDouble(DrRead["IT_Pcs"].ToString());
                    objInv.Packing__IT_Packing = Convert.ToDouble(DrRead["IT_Packing"].ToString());
                    objInv.Cut__IT_Cut = Convert.ToDouble(DrRead["IT_Cut"].ToString());
                    objInv.Mtrs__IT_Mtrs = Convert.ToDouble(DrRead["IT_Mtrs"].ToString());
                    objInv.RateType__IT_RateType = DrRead["IT_RateType"].ToString();
                    objInv.InvQty__IT_InvQty = Convert.ToDouble(DrRead["IT_InvQty"].ToString());
                    objInv.StockQty__IT_StockQty = Convert.ToDouble(DrRead["IT_StockQty"].ToString());
                    objInv.Rate__IT_Rate = Convert.ToDouble(DrRead["IT_Rate"].ToString());
                    objInv.SubTotal__IT_SubTotal = Convert.ToDouble(DrRead["IT_SubTotal"].ToString());
                    objInv.Desc1__IT_Desc1 = DrRead["IT_Desc1"].ToString();
                    objInv.Desc2__IT_Desc2 = DrRead["IT_Desc2"].ToString();
                    objInv.Desc3__IT_Desc3 = DrRead["IT_Desc3"].ToString();
                    objInv.Desc4__IT_Desc4 = DrRead["IT_Desc4"].ToString();
                    objInv.Remark1__IT_Remark1 = DrRead["IT_Remark1"].ToString();
                    objInv.Extra1__IT_Extra1 = DrRead["IT_Extra1"].ToString();
                    objInv.Extra2__IT_Extra2 = DrRead["IT_Extra2"].ToString();
                    objInv.Extra4__IT_Extra4 = DrRead["IT_Extra4"].ToString();
                    objInv.Extra3__IT_Extra3 = DrRead["IT_Extra3"].ToString();
                    objInv.StockRemarks__IT_StockRemarks = DrRead["IT_StockRemarks"].ToString();
                    objInv.RefId__IT_refId = Convert.ToInt64(DrRead["IT_RefId"].ToString());
                    objInv.RefType__IT_RefType = DrRead["IT_RefType"].ToString();
                    objInv.Cleared__IT_Cleared = DrRead["IT_CLeared"].ToString();
                    objInv.ManualClear__IT_ManualCLeared = DrRead["IT_ManualCLeared"].ToString();
                    objInv.DiscPer__IT_DisPer = Convert.ToDouble(DrRead["IT_DisPer"].ToString());
                    objInv.VatPer__IT_VatPer = Convert.ToDouble(DrRead["IT_VatPer"].ToString());
                    objInv.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(DrRead["IT_AddTaxPer"].ToString());
                    objInv.DisAmt__IT_DisAmt = Convert.ToDouble(DrRead["IT_DisAmt"].ToString());
                    objInv.VatAmt__IT_VatAmt = Convert.ToDouble(DrRead["IT_VatAmt"].ToString());
                    objInv.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(DrRead["IT_AddtaxAmt"].ToString());
                    objInv.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(DrRead["IT_ToatalRare1"].ToString());
                    objInv.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(DrRead["IT_ToatalRare2"].ToString());
                    objInv.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(DrRead["IT_ToatalRare3"].ToString());
                    objInv.MRP__IT_MRP = Convert.ToDouble(DrRead["IT_MRP"].ToString());
                    objInv.PTS__IT_PTS = Convert.ToDouble(DrRead["IT_PTS"].ToString());
                    objInv.PTR__IT_PTR = Convert.ToDouble(DrRead["IT_PTR"].ToString());
                    objInv.FreeQty__IT_FreeQty = Convert.ToDouble(DrRead["IT_FreeQty"].ToString());

                    // The manufacturing date and flag are optional: an empty value leaves the
                    // property at its default instead of failing the conversion.
                    if (DrRead["IT_MfgDate"] != null && DrRead["IT_MfgDate"].ToString() != "")
                    {
                        objInv.MfgDate__IT_MfgDate = Convert.ToDateTime(DrRead["IT_MfgDate"].ToString());
                    }
                    if (DrRead["IT_Flag"].ToString() != "" && DrRead["IT_Flag"] != null)
                    {
                        objInv.Flag__IT_Flag = int.Parse(DrRead["IT_Flag"].ToString());
                    }
                    objInv.TotalPCS__IT_TotalPCS = Convert.ToDouble(DrRead["IT_TotalPCS"].ToString());
                    objInv.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(DrRead["IT_DamagedPCS"].ToString());
                    objInv.RefSrNo__IT_RefSrNo = Convert.ToInt32(DrRead["IT_RefSrNo"].ToString());

                    // RCVDPcs is NULL when the left join found no master, so RcvdPcs keeps its
                    // default. When a sum is present it is converted to an integer.
                    if (DrRead["RCVDPcs"] != null && DrRead["RCVDPcs"].ToString() != "")
                    {
                        objInv.RcvdPcs__IT_RcvdPcs = Convert.ToInt32(DrRead["RCVDPcs"].ToString());
                    }


                    ObjJobWork.InvoiceItemDetail.Add(objInv);

                }
                DrRead.Close();

            }

            catch (Exception Ex)
            {
                // The reader must be closed here, because a failure while mapping a row skips the
                // close on the normal path.
                if (DrRead != null && !DrRead.IsClosed)
                    DrRead.Close();

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

      #endregion New Transaction Item Packing

        #region Job Out Process 3
        /// <summary>
        /// Id selects the jobwork_transaction lines of one entry. On each line, IT_ChallanId names
        /// the order it refers to and IT_RefSrNo names the order line. Nothing runs in a
        /// transaction, so an exception partway through leaves earlier updates in place.
        /// </summary>
        public void update_JobOutProcess3(long Id)
        {
            MySqlDataReader DrRead = null, DrReadP = null, DrReadR = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                string StrSql = "";
                Int64 JoId = 0;
                Int64 ItemId = 0;
                int RefSrNo = 0;
                StrSql = "select * from jobwork_transaction where IT_Id =  " + Id + "  ";
                MySqlCommand cmd = new MySqlCommand(StrSql, cn);
                DrRead = cmd.ExecuteReader();
                while (DrRead.Read())
                {
                    // JoId keeps the value from the last row read. After the loop, the master
                    // roll-up uses only that value, and it stays 0 when no row is found.
                    JoId = Convert.ToInt64(DrRead["IT_ChallanId"].ToString());
                    ItemId = Convert.ToInt64(DrRead["IT_ItemId"].ToString());
                    RefSrNo = int.Parse(DrRead["IT_RefSrNo"].ToString());


                    double CompletePcs = 0;
                    // The outer reader opened through index 0 is still open at this point, and a
                    // MySQL connection serves only one open reader at a time. For that reason this
                    // sum goes through ConnectForReader(2) instead.
                    cn = objCmp.ConnectForReader(2);
                    double JoPcs = 0;
                    // JoPcs sums IT_PCS over every line that points at the same order, item and
                    // order serial number. Earlier entries against that order line therefore count
                    // along with this one.
                    string StrJobIn = "select sum(IT_PCS) TotalPcs,It_ItemId,It_SrNo  from jobwork_transaction where IT_CHALLANId =  " + JoId + " ";
                    StrJobIn = StrJobIn + " and It_ItemId = " + ItemId + " and It_RefSrNo = " + RefSrNo + "";
                    MySqlCommand cmdP = new MySqlCommand(StrJobIn, cn);
                    DrReadP = cmdP.ExecuteReader();


                    while (DrReadP.Read())
                    {
                        if (DrReadP["TotalPcs"] != null && DrReadP["TotalPcs"].ToString() != "")
                        {
                            JoPcs = Convert.ToDouble(DrReadP["TotalPcs"].ToString());
                        }
                    }
                    DrReadP.Close();

                    cn = objCmp.ConnectForReader(1);
                    // CompletePcs is the stock quantity of the order line itself: its IT_Id is the
                    // order, and its IT_SrNo equals this line's IT_RefSrNo.
                    string StrRcvd = "select sum(IT_StockQty) TotalPcs from jobwork_transaction where IT_Id =  " + JoId + " ";
                    StrRcvd = StrRcvd + " and It_ItemId = " + ItemId + " and It_SrNo = " + RefSrNo + "";
                    MySqlCommand cmdR = new MySqlCommand(StrRcvd, cn);
                    DrReadR = cmdR.ExecuteReader();

                    while (DrReadR.Read())
                    {
                        if (DrReadR["TotalPcs"] != null && DrReadR["TotalPcs"].ToString() != "")
                        {
                            CompletePcs = Convert.ToDouble(DrReadR["TotalPcs"].ToString());
                        }
                    }
                    DrReadR.Close();

                    // Example: an order line with stock 80 and 100 pieces summed against it gives
                    // 80 <= 100 and is marked 'T'. A stock of 120 gives 'F'. Equal values count as
                    // complete.
                    if (CompletePcs <= JoPcs)
                    {
                        StrRcvd = " Update  jobwork_transaction set IT_Extra3 ='T' ";
                        StrRcvd = StrRcvd + " where IT_Id = " + JoId + "  ";
                        StrRcvd = StrRcvd + "  and IT_ItemId = " + ItemId + " and IT_SrNo = " + RefSrNo + " ";
                        // The update reuses cn from index 1, whose reader has just been closed.
                        MySqlCommand cmdU = new MySqlCommand(StrRcvd, cn);
                        cmdU.ExecuteNonQuery();

                    }
                    else
                    {
                        StrRcvd = " Update  jobwork_transaction set IT_Extra3 ='F' ";
                        StrRcvd = StrRcvd + " where IT_Id = " + JoId + " ";
                        StrRcvd = StrRcvd + "  and IT_ItemId = " + ItemId + " and IT_SrNo = " + RefSrNo + " ";
                        MySqlCommand cmdU = new MySqlCommand(StrRcvd, cn);
                        cmdU.ExecuteNonQuery();

                    }

                }
                DrRead.Close();

                cn = objCmp.ConnectForReader(0);
                // Only 'F' and a single space count as open; lines whose IT_Extra3 is NULL or an
                // empty string are not counted. A count of 0 sets IM_Remarks3 to 'T', and any open
                // line sets it to 'F'.
                StrSql = "select count(*) from jobwork_transaction where IT_Id= " + JoId + " and IT_Extra3  in ('F',' ') ";
                MySqlCommand cmd1 = new MySqlCommand(StrSql, cn);
                Int32 Count = Int32.Parse(cmd1.ExecuteScalar().ToString());
                if (Count == 0)
                {
                    cn = objCmp.ConnectForReader(0);
                    StrSql = "Update  jobwork_master set IM_Remarks3 ='T' where IM_Id = " + JoId + " ";
                    MySqlCommand cmdP = new MySqlCommand(StrSql, cn);
                    cmdP.ExecuteNonQuery();
                }
                else
                {
                    cn = objCmp.ConnectForReader(0);
                    StrSql = "Update  jobwork_master set IM_Remarks3 ='F' where IM_Id = " + JoId + " ";
                    MySqlCommand cmdP = new MySqlCommand(StrSql, cn);
                    cmdP.ExecuteNonQuery();
                }
            }
            catch (Exception Ex)
            {
                // Any of the three readers may still be open, depending on where the failure
                // happened, so each one is closed if needed before the error is logged.
                if (DrRead != null && !DrRead.IsClosed)
                    DrRead.Close();
                if (DrReadP != null && !DrReadP.IsClosed)
                    DrReadP.Close();
                if (DrReadR != null && !DrReadR.IsClosed)
                    DrReadR.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #endregion packing Job WOrk



    }
}

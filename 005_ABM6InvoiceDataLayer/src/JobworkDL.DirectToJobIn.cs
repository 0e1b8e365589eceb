/*
 * Loads jobwork transaction lines and stock reference rows from MySQL and turns each result row
 * into a JobworkTransaction or Stockreference object. The two
 * Read_Transaction_Item_ForDirectToJonIn variants run the same joined query on jobwork_transaction
 * and items. For every line they get, they run a second query that adds up the pieces already
 * recorded against that line. Read_Transaction_Item_ForDirectToJonInNew joins stock_reference with
 * items and jobwork_transaction, then left-joins bill details and used totals. All three methods
 * share the class fields cn, objCmp, LogMessage and oGlobal, and they report any failure by
 * showing a message box, writing to the log and returning null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Voucher.Defination;
using ABM6_Reference.DataLayer;
using Weldano;
using WebCam_Capture;
using System.Drawing.Imaging;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Returns the open (not cleared 'T') lines of jobwork document Id that have a serial
        /// number above zero, each with its finished and raw-material item names and a
        /// received-pieces total. Passing 0 for ItemId or srno means that filter is left out. An
        /// empty list means no line matched; null means an exception was caught.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_Item_ForDirectToJonIn_Dalrador(long Id, long ItemId, int srno)
        {
            try
            {
                // Takes the connection from objCmp into the shared cn field, and the outer reader
                // below stays open on it for the whole loop.
                cn = objCmp.ConnectForReader(0);
                string Strsql;

                List<JobworkTransaction> OrderList = new List<JobworkTransaction>();
                Strsql = "select IT.*,I.IM_ItemName ItemName,I1.IM_ItemName RMItemName ";
                Strsql = Strsql + " from jobwork_transaction  IT ,items I,items I1 ";
                Strsql = Strsql + " where IT.IT_ItemId = I.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId ";

                Strsql = Strsql + "   And IT.IT_Id=@Id and IT_SrNo > 0 and IT.IT_Cleared not in ('T')  ";

                // Builds the filter from the arguments: ItemId=0 and srno=0 keep only the document
                // filter, while ItemId=7 and srno=2 add both conditions and narrow the result to
                // at most the lines for item 7 with serial number 2.
                if (ItemId > 0)
                {
                    Strsql = Strsql + "   And IT.IT_ItemId=@ItemId";
                }
                if (srno > 0)
                {
                    Strsql = Strsql + "   And IT.IT_SrNo=@SrNo";
                }

                // Sorting by raw-material name and then by serial number groups the lines by raw
                // material.
                Strsql = Strsql + "  order by I1.IM_ItemName,IT.IT_SrNo";

                MySqlCommand cmd = new MySqlCommand(Strsql, cn);
                // All three parameters are bound on every call, even when the text built above
                // holds no @ItemId or @SrNo placeholder.
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.Parameters.AddWithValue("@ItemId", ItemId);
                cmd.Parameters.AddWithValue("@SrNo", srno);

                MySqlDataReader cmdread = cmd.ExecuteReader();
                while (cmdread.Read())
                {
                    JobworkTransaction OItem = new JobworkTransaction();

                    // Each value goes through ToString before it is converted, so a NULL in any
                    // numeric or id column becomes an empty string, Convert throws a
                    // FormatException, and the whole call ends in the catch block with null rather
                    // than skipping the row.
                    OItem.Id__IT_Id = Convert.ToInt64(cmdread["IT_Id"].ToString());
                    OItem.SrNo__IT_SrNo = Convert.ToInt32(cmdread["IT_SrNo"].ToString());
                    OItem.RMItemId__IT_RMItemId = Convert.ToInt32(cmdread["IT_RMItemId"].ToString());
                    OItem.RMCut__IT_RMCut = Convert.ToDouble(cmdread["IT_RMCut"].ToString());
                    OItem.RMPcs__IT_RMPcs = Convert.ToDouble(cmdread["IT_RMPcs"].ToString());
                    OItem.RMPacking__IT_RMPacking = Convert.ToDouble(cmdread["IT_RMPacking"].ToString());
                    OItem.RMMtrs__IT_RMMtrs = Convert.ToDouble(cmdread["IT_RMMtrs"].ToString());
                    OItem.RMExtra1__IT_RMExtra1 = (cmdread["IT_RMExtra1"].ToString());
                    OItem.RMExtra2__IT_RMExtra2 = (cmdread["IT_RMExtra2"].ToString());
                    OItem.RMExtra3__IT_RMExtra3 = (cmdread["IT_RMExtra3"].ToString());
                    OItem.RMName = cmdread["RMItemName"].ToString();
                    OItem.ItemId__IT_ItemId = Convert.ToInt32(cmdread["IT_ItemId"].ToString());

                    OItem.ItemName = (cmdread["ItemName"].ToString());
                    OItem.Pcs__IT_Pcs = Convert.ToDouble(cmdread["IT_Pcs"].ToString());
                    OItem.Packing__IT_Packing = Convert.ToDouble(cmdread["IT_Packing"].ToString());
                    OItem.Cut__IT_Cut = Convert.ToDouble(cmdread["IT_Cut"].ToString());
                    OItem.Mtrs__IT_Mtrs = Convert.ToDouble(cmdread["IT_Mtrs"].ToString());
                    OItem.RateType__IT_RateType = (cmdread["IT_RateType"].ToString());
                    OItem.InvQty__IT_InvQty = Convert.ToDouble(cmdread["IT_InvQty"].ToString());
                    OItem.StockQty__IT_StockQty = Convert.ToDouble(cmdread["IT_StockQty"].ToString());
                    OItem.Rate__IT_Rate = Convert.ToDouble(cmdread["IT_Rate"].ToString());
                    OItem.SubTotal__IT_SubTotal = Convert.ToDouble(cmdread["IT_SubTotal"].ToString());
                    OItem.Desc1__IT_Desc1 = (cmdread["IT_Desc1"].ToString());
                    OItem.Desc2__IT_Desc2 = (cmdread["IT_Desc2"].ToString());
                    OItem.Desc3__IT_Desc3 = (cmdread["IT_Desc3"].ToString());
                    OItem.Desc4__IT_Desc4 = (cmdread["IT_Desc4"].ToString());
                    OItem.Remark1__IT_Remark1 = (cmdread["IT_Remark1"].ToString());
                    OItem.Extra1__IT_Extra1 = (cmdread["IT_Extra1"].ToString());
                    OItem.Extra2__IT_Extra2 = (cmdread["IT_Extra2"].ToString());
                    OItem.Extra4__IT_Extra4 = (cmdread["IT_Extra4"].ToString());
                    OItem.Extra3__IT_Extra3 = (cmdread["IT_Extra3"].ToString());
                    OItem.StockRemarks__IT_StockRemarks = (cmdread["IT_StockRemarks"].ToString());
                    // IT_RefId is the link that the received-pieces sub-query below matches
                    // against the IT_Id of the line it refers to.
                    OItem.RefId__IT_refId = Convert.ToInt64(cmdread["IT_RefId"].ToString());
                    OItem.RefType__IT_RefType = (cmdread["IT_RefType"].ToString());
                    OItem.Cleared__IT_Cleared = (cmdread["IT_CLeared"].ToString());
                    OItem.ManualClear__IT_ManualCLeared = (cmdread["IT_ManualCLeared"].ToString());
                    OItem.DiscPer__IT_DisPer = Convert.ToDouble(cmdread["IT_DisPer"].ToString());


                    OItem.VatPer__IT_VatPer = Convert.ToDouble(cmdread["IT_VatPer"].ToString());
                    OItem.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(cmdread["IT_AddTaxPer"].ToString());
                    OItem.DisAmt__IT_DisAmt = Convert.ToDouble(cmdread["IT_DisAmt"].ToString());
                    OItem.VatAmt__IT_VatAmt = Convert.ToDouble(cmdread["IT_VatAmt"].ToString());
                    OItem.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(cmdread["IT_AddtaxAmt"].ToString());
                    OItem.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(cmdread["IT_ToatalRare1"].ToString());
                    OItem.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(cmdread["IT_ToatalRare2"].ToString());
                    OItem.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(cmdread["IT_ToatalRare3"].ToString());

                    OItem.MRP__IT_MRP = Convert.ToDouble(cmdread["IT_MRP"].ToString());
                    OItem.PTS__IT_PTS = Convert.ToDouble(cmdread["IT_PTS"].ToString());
                    OItem.PTR__IT_PTR = Convert.ToDouble(cmdread["IT_PTR"].ToString());
                    OItem.FreeQty__IT_FreeQty = Convert.ToDouble(cmdread["IT_FreeQty"].ToString());
                    // A NULL size comes back from the reader as DBNull, whose ToString is empty,
                    // so NULL and empty both end up stored as an empty string.
                    if (cmdread["IT_Size"] != null && cmdread["IT_Size"].ToString() != "")
                    {
                        OItem.Size__IT_Size = cmdread["IT_Size"].ToString();
                    }
                    else
                    {
                        OItem.Size__IT_Size = "";
                    }
                    // When the manufacturing date is NULL or empty, MfgDate keeps whatever default
                    // JobworkTransaction gives it.
                    if (cmdread["IT_MfgDate"] != null && cmdread["IT_MfgDate"].ToString() != "")
                    {
                        OItem.MfgDate__IT_MfgDate = Convert.ToDateTime(cmdread["IT_MfgDate"].ToString());
                    }

                    // The flag is parsed only when the column text is non-empty; otherwise Flag
                    // keeps its default.
                    if (cmdread["IT_Flag"].ToString() != "" && cmdread["IT_Flag"] != null)
                    {
                        OItem.Flag__IT_Flag = int.Parse(cmdread["IT_Flag"].ToString());
                    }
                    OItem.TotalPCS__IT_TotalPCS = Convert.ToDouble(cmdread["IT_TotalPCS"].ToString());

                    // Adds up IT_TotalPCS over the jobwork lines whose IT_RefId points back to
                    // this line's IT_Id with the same item and serial number. For example, two
                    // later lines of 40 and 35 pieces that refer to IT_Id 12, item 7, serial 1
                    // give RcvdPcs = 75.
                    string Strsql2 = "select sum(IT_TotalPCS) RCVDPcs from jobwork_transaction where IT_RefId = @RefId and IT_ItemId = @ItemId and IT_SrNo = @SrNo";

                    // Asks objCmp for connection 1 while the outer reader is still reading on the
                    // earlier connection, and stores it in the same cn field, so once the loop has
                    // run, cn refers to this second connection.
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand cmd2 = new MySqlCommand(Strsql2, cn);
                    cmd2.Parameters.AddWithValue("@RefId", OItem.Id__IT_Id);
                    cmd2.Parameters.AddWithValue("@ItemId", OItem.ItemId__IT_ItemId);
                    cmd2.Parameters.AddWithValue("@SrNo", OItem.SrNo__IT_SrNo);

                    MySqlDataReader cmdread2 = cmd2.ExecuteReader();
                    // SUM with no matching rows still returns one row holding NULL, so HasRows is
                    // true, the value's text is empty, and RcvdPcs is left at its default instead
                    // of being set to zero.
                    if (cmdread2.HasRows)
                    {
                        cmdread2.Read();

                        if (cmdread2["RCVDPcs"] != null && cmdread2["RCVDPcs"].ToString() != "")
                        {
                            OItem.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(cmdread2["RCVDPcs"].ToString());
                        }
                    }

                    // IT_RefSrNo is read from the outer reader after the sub-query, so the outer
                    // reader must still be positioned on the current row at this point.
                    OItem.RefSrNo__IT_RefSrNo = Convert.ToInt32(cmdread["IT_RefSrNo"].ToString());

                    OrderList.Add(OItem);
                }
                // The list is returned in the query's order, and if no line matched it is empty
                // rather than null.
                cmdread.Close();
                return OrderList;


            }


            catch (Exception ex)
            {
                // Any failure is reported the same way: through a message box built from the class
                // name, the method name and the exception message and source, and through the
                // exception log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // Callers have to tell null (an error) apart from an empty list (no lines).
                return null;
            }
        }

        /// <summary>
        /// Same as the Dalrador variant, except that lines with serial number 0 are included and
        /// IT_Size is not read. Cleared lines ('T') are still excluded.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_Item_ForDirectToJonIn_CALRIVIO(long Id, long ItemId, int srno)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Strsql;

                List<JobworkTransaction> OrderList = new List<JobworkTransaction>();
                Strsql = "select IT.*,I.IM_ItemName ItemName,I1.IM_ItemName RMItemName ";
                Strsql = Strsql + " from jobwork_transaction  IT ,items I,items I1 ";
                Strsql = Strsql + " where IT.IT_ItemId = I.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId ";

                // There is no IT_SrNo > 0 condition here, unlike the Dalrador query, so rows with
                // serial number 0 come back too.
                Strsql = Strsql + "   And IT.IT_Id=@Id and IT.IT_Cleared not in ('T')  ";

                if (ItemId > 0)
                {
                    Strsql = Strsql + "   And IT.IT_ItemId=@ItemId";
                }
                if (srno > 0)
                {
                    Strsql = Strsql + "   And IT.IT_SrNo=@SrNo";
                }

                // Uses the same ordering as the Dalrador query, and lines with serial number 0
                // sort before numbered lines of the same raw material.
                Strsql = Strsql + "  order by I1.IM_ItemName,IT.IT_SrNo";

                MySqlCommand cmd = new MySqlCommand(Strsql, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.Parameters.AddWithValue("@ItemId", ItemId);
                cmd.Parameters.AddWithValue("@SrNo", srno);

               
                MySqlDataReader cmdread = cmd.ExecuteReader();
                while (cmdread.Read())
                {
                    JobworkTransaction OItem = new JobworkTransaction();
                
                    // The field mapping is the same as in the Dalrador method, so a NULL numeric
                    // column here also ends the call in the catch block.
                    OItem.Id__IT_Id = Convert.ToInt64(cmdread["IT_Id"].ToString());
                    OItem.SrNo__IT_SrNo = Convert.ToInt32(cmdread["IT_SrNo"].ToString());
                    OItem.RMItemId__IT_RMItemId = Convert.ToInt32(cmdread["IT_RMItemId"].ToString());
                    OItem.RMCut__IT_RMCut = Convert.ToDouble(cmdread["IT_RMCut"].ToString());
                    OItem.RMPcs__IT_RMPcs = Convert.ToDouble(cmdread["IT_RMPcs"].ToString());
                    OItem.RMPacking__IT_RMPacking = Convert.ToDouble(cmdread["IT_RMPacking"].ToString());
                    OItem.RMMtrs__IT_RMMtrs = Convert.ToDouble(cmdread["IT_RMMtrs"].ToString());
                    OItem.RMExtra1__IT_RMExtra1 = (cmdread["IT_RMExtra1"].ToString());
                    OItem.RMExtra2__IT_RMExtra2 = (cmdread["IT_RMExtra2"].ToString());
                    OItem.RMExtra3__IT_RMExtra3 = (cmdread["IT_RMExtra3"].ToString());
                    OItem.RMName = cmdread["RMItemName"].ToString();
                    OItem.ItemId__IT_ItemId = Convert.ToInt32(cmdread["IT_ItemId"].ToString());

                    OItem.ItemName = (cmdread["ItemName"].ToString());
                    OItem.Pcs__IT_Pcs = Convert.ToDouble(cmdread["IT_Pcs"].ToString());
                    OItem.Packing__IT_Packing = Convert.ToDouble(cmdread["IT_Packing"].ToString());
                    OItem.Cut__IT_Cut = Convert.ToDouble(cmdread["IT_Cut"].ToString());
                    OItem.Mtrs__IT_Mtrs = Convert.ToDouble(cmdread["IT_Mtrs"].ToString());
                    OItem.RateType__IT_RateType = (cmdread["IT_RateType"].ToString());
                    OItem.InvQty__IT_InvQty = Convert.ToDouble(cmdread["IT_InvQty"].ToString());
                    OItem.StockQty__IT_StockQty = Convert.ToDouble(cmdread["IT_StockQty"].ToString());
                    OItem.Rate__IT_Rate = Convert.ToDouble(cmdread["IT_Rate"].ToString());
                    OItem.SubTotal__IT_SubTotal = Convert.ToDouble(cmdread["IT_SubTotal"].ToString());
                    OItem.Desc1__IT_Desc1 = (cmdread["IT_Desc1"].ToString());
                    OItem.Desc2__IT_Desc2 = (cmdread["IT_Desc2"].ToString());
                    OItem.Desc3__IT_Desc3 = (cmdread["IT_Desc3"].ToString());
                    OItem.Desc4__IT_Desc4 = (cmdread["IT_Desc4"].ToString());
                    OItem.Remark1__IT_Remark1 = (cmdread["IT_Remark1"].ToString());
                    OItem.Extra1__IT_Extra1 = (cmdread["IT_Extra1"].ToString());
                    OItem.Extra2__IT_Extra2 = (cmdread["IT_Extra2"].ToString());
                    OItem.Extra4__IT_Extra4 = (cmdread["IT_Extra4"].ToString());
                    OItem.Extra3__IT_Extra3 = (cmdread["IT_Extra3"].ToString());
                    OItem.StockRemarks__IT_StockRemarks = (cmdread["IT_StockRemarks"].ToString());
                    OItem.RefId__IT_refId = Convert.ToInt64(cmdread["IT_RefId"].ToString());
                    OItem.RefType__IT_RefType = (cmdread["IT_RefType"].ToString());
                    OItem.Cleared__IT_Cleared = (cmdread["IT_CLeared"].ToString());
                    OItem.ManualClear__IT_ManualCLeared = (cmdread["IT_ManualCLeared"].ToString());
                    OItem.DiscPer__IT_DisPer = Convert.ToDouble(cmdread["IT_DisPer"].ToString());


                    OItem.VatPer__IT_VatPer = Convert.ToDouble(cmdread["IT_VatPer"].ToString());
                    OItem.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(cmdread["IT_AddTaxPer"].ToString());
                    OItem.DisAmt__IT_DisAmt = Convert.ToDouble(cmdread["IT_DisAmt"].ToString());
                    OItem.VatAmt__IT_VatAmt = Convert.ToDouble(cmdread["IT_VatAmt"].ToString());
                    OItem.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(cmdread["IT_AddtaxAmt"].ToString());
                    OItem.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(cmdread["IT_ToatalRare1"].ToString());
                    OItem.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(cmdread["IT_ToatalRare2"].ToString());
                    OItem.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(cmdread["IT_ToatalRare3"].ToString());

                    OItem.MRP__IT_MRP = Convert.ToDouble(cmdread["IT_MRP"].ToString());
                    OItem.PTS__IT_PTS = Convert.ToDouble(cmdread["IT_PTS"].ToString());
                    OItem.PTR__IT_PTR = Convert.ToDouble(cmdread["IT_PTR"].ToString());
                    OItem.FreeQty__IT_FreeQty = Convert.ToDouble(cmdread["IT_FreeQty"].ToString());
                   
                    // The date and flag follow the same rules as before: they are set only when
                    // the column text is non-empty.
                    if (cmdread["IT_MfgDate"] != null && cmdread["IT_MfgDate"].ToString() != "")
                    {
                        OItem.MfgDate__IT_MfgDate = Convert.ToDateTime(cmdread["IT_MfgDate"].ToString());
                    }

                    if (cmdread["IT_Flag"].ToString() != "" && cmdread["IT_Flag"] != null)
                    {
                        OItem.Flag__IT_Flag = int.Parse(cmdread["IT_Flag"].ToString());
                    }
                    OItem.TotalPCS__IT_TotalPCS = Convert.ToDouble(cmdread["IT_TotalPCS"].ToString());

                    // The received-pieces sum is matched on this line's serial number, so for a
                    // serial-0 line it totals the referring lines that also carry serial number 0.
                    string Strsql2 = "select sum(IT_TotalPCS) RCVDPcs from jobwork_transaction where IT_RefId = @RefId and IT_ItemId = @ItemId and IT_SrNo = @SrNo";

                    // Like the Dalrador method, this replaces the shared cn with connection 1
                    // while the outer reader is still open.
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand cmd2 = new MySqlCommand(Strsql2, cn);
                    cmd2.Parameters.AddWithValue("@RefId", OItem.Id__IT_Id);
                    cmd2.Parameters.AddWithValue("@ItemId", OItem.ItemId__IT_ItemId);
                    cmd2.Parameters.AddWithValue("@SrNo", OItem.SrNo__IT_SrNo);
                    
                    MySqlDataReader cmdread2 = cmd2.ExecuteReader();
                    if (cmdread2.HasRows)
                    {
                        cmdread2.Read();

                        if (cmdread2["RCVDPcs"] != null && cmdread2["RCVDPcs"].ToString() != "")
                        {
                            OItem.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(cmdread2["RCVDPcs"].ToString());
                        }
                    }

                    OItem.RefSrNo__IT_RefSrNo = Convert.ToInt32(cmdread["IT_RefSrNo"].ToString());

                    OrderList.Add(OItem);
                }
                cmdread.Close();
                // Returns an empty list when nothing matched; the catch below returns null
                // instead.
                return OrderList;


            }


            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return null;
            }
        }

        /// <summary>
        /// Returns the stock_reference rows with id Id and type Flag, each joined to its item name
        /// and to the cut and pieces of the jobwork line with the same id. Each row also gets the
        /// bill number and date of a purchase challan when one is linked through SR_RefId, plus
        /// used metres and pieces summed from the jobwork lines that refer to Id.
        /// </summary>
        public List<Stockreference> Read_Transaction_Item_ForDirectToJonInNew(long Id, string Flag)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);

                List<Stockreference> itemList = new List<Stockreference>();

                string Strsql = "";

                // Part A is the inner join of stock_reference, items and jobwork_transaction on
                // SR_Id = IT_Id, so a stock row comes back only if a jobwork line shares its id. B
                // and C are left joins, so missing bills or usage leave NULL columns instead of
                // removing rows.
                Strsql = " select * from  (" + Environment.NewLine;
                Strsql = Strsql + "select SR.*,I.IM_ItemName  ItemName,JT.IT_Cut Cut,JT.IT_Pcs Pcs,JT.IT_TotalPcs RcvdPcs " + Environment.NewLine;
                Strsql = Strsql + " from stock_reference SR,items I,jobwork_transaction JT where " + Environment.NewLine;
                // Because a single long is bound to @Id, "in ( @Id)" behaves as an equality test
                // on SR_Id.
                Strsql = Strsql + " SR.SR_Id in ( @Id) and SR.Sr_Type = @Flag " + Environment.NewLine;
                Strsql = Strsql + " and SR.SR_ItemId = I.IM_ItemId  and Sr.SR_Id = JT.It_Id" + Environment.NewLine;
                Strsql = Strsql + " order by SR.SR_Date,SR.SR_InvNo  ) A left join" + Environment.NewLine;
                // B supplies the challan's IM_CustRefNo as BillNo and IM_Date as BillDate for the
                // challan whose IM_Id equals the stock row's SR_RefId.
                Strsql = Strsql + "  (select IM_CustRefNo BillNo,IM_Date BillDate,IM_Id from purchasechallan_master) B  on  B.IM_Id = A.SR_REfId  " + Environment.NewLine;
                // C has no GROUP BY, so it yields a single row summing IT_Mtrs and IT_RcvdPcs over
                // every jobwork line with IT_RefId = Id. For example, two referring lines of 10
                // and 15 metres give UsedMtrs = 25.
                Strsql = Strsql + " left join  (select sum(IT_Mtrs) UsedMtrs,sum(IT_RcvdPcs) UsedPcs,IT_RefId from jobwork_transaction where IT_RefId in ( @Id) ) C   " + Environment.NewLine;
                Strsql = Strsql + "  on  A.SR_Id = C.IT_RefId  ";
                Strsql = Strsql + " order by A.SR_Date,A.SR_InvNo ";

                MySqlCommand cmd = new MySqlCommand(Strsql, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                // A null Flag is bound as an empty string, so the query then matches only stock
                // rows whose SR_Type is empty.
                cmd.Parameters.AddWithValue("@Flag", Flag ?? "");

                MySqlDataReader cmdread = cmd.ExecuteReader();


                while (cmdread.Read())
                {
                    Stockreference item = new Stockreference();

                    // As in the methods above, a NULL in any of these converted columns makes the
                    // conversion throw, and the call returns null.
                    item.Id__SR_Id = Convert.ToInt64(cmdread["SR_Id"].ToString());
                    item.MacId__SR_MacId = int.Parse(cmdread["SR_MacId"].ToString());
                    item.RecId__SR_RecId = int.Parse(cmdread["SR_RecId"].ToString());
                    item.UserId__SR_UserId = int.Parse(cmdread["SR_UserId"].ToString());
                    item.Year__SR_Year = cmdread["SR_Year"].ToString();
                    item.Type__SR_Type = (cmdread["SR_Type"].ToString());
                    item.AccId__SR_AccId = Convert.ToInt32(cmdread["SR_AccId"].ToString());                
                    item.ItemId__SR_ItemId = Convert.ToInt32(cmdread["SR_ItemId"].ToString());
                    item.ItemName = (cmdread["ItemName"].ToString());                                
                    item.SrNo__SR_SRNo = int.Parse(cmdread["SR_SRNo"].ToString());
                    item.BaleNo__SR_BaleNo = (cmdread["SR_BaleNo"].ToString());
                    item.RefNo__SR_RefNo = cmdread["SR_RefNo"].ToString();
                    item.Qty__SR_Qty = Convert.ToDouble(cmdread["SR_Qty"].ToString());
                    item.Mtrs__SR_Mtrs = Convert.ToDouble(cmdread["SR_Mtrs"].ToString());                
                    item.Rate__SR_Rate = Convert.ToDouble(cmdread["SR_Rate"].ToString());                
                    item.RefId__SR_RefId =Convert.ToInt64(cmdread["SR_RefId"].ToString());
                    item.RefType__SR_RefType = (cmdread["SR_RefType"].ToString());
                    item.Remarks__SR_Remarks = (cmdread["SR_Remarks"].ToString());
                    item.Clear__SR_Clear = (cmdread["SR_Clear"].ToString());
                    item.ManualClear__SR_ManualClear = (cmdread["SR_ManualClear"].ToString());
                    // Pcs and Cut come from the joined jobwork line (IT_Pcs and IT_Cut), not from
                    // stock_reference.
                    item.Pcs = Convert.ToDouble(cmdread["Pcs"].ToString());
                    item.Cut = Convert.ToDouble(cmdread["Cut"].ToString());

                    // RcvdPcs and RcvdMtrs are filled from C's UsedPcs and UsedMtrs totals. When
                    // no jobwork line refers to Id, those totals are NULL and the two fields keep
                    // their defaults.
                    if (cmdread["UsedPcs"] != null && cmdread["UsedPcs"].ToString() != "")
                    {
                        item.RcvdPcs =Convert.ToDouble(cmdread["UsedPcs"].ToString());
                    }                

                    if (cmdread["UsedMtrs"] != null && cmdread["UsedMtrs"].ToString() != "")
                    {
                        item.RcvdMtrs = Convert.ToDouble(cmdread["UsedMtrs"].ToString());
                    }

                    // When a linked challan exists, its bill number takes the place of the invoice
                    // number field and its bill date takes the place of the date field. Otherwise
                    // both fields are left at their defaults, because SR_InvNo and SR_Date
                    // themselves are never read here.
                    if (cmdread["BillNo"] != null && cmdread["BillNo"].ToString() != "")
                    {
                        item.InvNo__SR_InvNo = (cmdread["BillNo"].ToString());
                    }
                    
                    if (cmdread["BillDate"] != null && cmdread["BillDate"].ToString() != "")
                    {
                        item.Date__SR_Date = Convert.ToDateTime(cmdread["BillDate"].ToString());
                    }                

                    itemList.Add(item);
                }
                cmdread.Close();

                // The list keeps the query's order by SR_Date and SR_InvNo, and it is empty when
                // no stock row matched.
                return itemList;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // As in the other two methods, null here means an exception was shown and logged;
                // an empty result means no rows.
                return null;
            }



        }

    }
}

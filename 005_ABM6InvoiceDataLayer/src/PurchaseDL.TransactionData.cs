/*
 * Loads purchase line items from the purchase_transaction table, usually joined to items for the
 * item name, and turns each row into a PurchaseTransaction; it also offers two small lookups, one
 * for the next bale number and one for an item's name. Each method gets a connection from objCmp
 * into the shared cn field, builds its SQL, and maps columns by name with Convert or Parse calls.
 * Failures are caught inside each method, formatted into the shared LogMessage, shown in a
 * MessageBox and written to the exception log, and the method then returns a fallback value
 * instead of throwing. ReadPurchaseItem calls GetItemName once per row, so during one call both
 * methods assign cn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ABM6_Invoice.Defination;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using ABM6_Account.Defination;
using ABM6_Account.DataLayer;
using ABM6_Voucher;
using ABM6_Voucher.DataLayer;




namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {


        /// <summary>
        /// Appends one PurchaseTransaction per transaction row of voucher Id to
        /// ObjInvoice.InvoiceItemDetail; the list is not cleared first, so calling this twice for
        /// the same invoice adds every line twice. The join on IT_ItemId in the WHERE clause drops
        /// any row whose item is missing from items. ObjInvoice is passed by ref, but only its list
        /// is changed.
        /// </summary>
        public void Read_Transaction_Data_Purchase(ref ABM6_Invoice.Defination.Purchase ObjInvoice, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                // Id is concatenated into the SQL as a number, so Id 42 gives "WHERE IT.IT_Id=42
                // and IT.IT_ItemId=I.IM_ItemId"; the alias MyItemName keeps the item name apart
                // from the IT.* columns.
                string SQlString = "Select IT.*,I.IM_ItemName MyItemName" +
                                    " from purchase_transaction IT, items I" +
                                    " WHERE IT.IT_Id=" + Id + " and IT.IT_ItemId=I.IM_ItemId";

                MySqlCommand cmd = new MySqlCommand(SQlString, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    PurchaseTransaction PIO = new PurchaseTransaction();

                    PIO.Id__IT_Id = System.Convert.ToInt64(dr["IT_Id"].ToString());
                    PIO.SrNo__IT_SrNo = System.Convert.ToInt32(dr["IT_SrNo"].ToString());
                    PIO.ItemId__IT_ItemId = System.Convert.ToInt32(dr["IT_ItemId"].ToString());
                    PIO.ItemName = dr["MyItemName"].ToString();
                    PIO.Pcs__IT_Pcs = System.Convert.ToDouble(dr["IT_Pcs"].ToString());
                    PIO.Cut__IT_Cut = System.Convert.ToDouble(dr["IT_Cut"].ToString());
                    PIO.Mtrs__IT_Mtrs = System.Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    PIO.RateType__IT_RateType = dr["IT_RateType"].ToString();

                    PIO.StockQty__IT_StockQty = System.Convert.ToDouble(dr["IT_StockQty"].ToString());
                    PIO.InvQty__IT_InvQty = System.Convert.ToDouble(dr["IT_InvQty"].ToString());
                    PIO.Rate__IT_Rate = System.Convert.ToDouble(dr["IT_Rate"].ToString());
                    PIO.SubTotal__IT_SubTotal = System.Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    PIO.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    PIO.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    PIO.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    PIO.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();

                    PIO.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    PIO.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    PIO.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    PIO.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    PIO.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    PIO.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    PIO.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    PIO.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    PIO.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    PIO.RefId__IT_refId = System.Convert.ToInt64(dr["IT_RefId"].ToString());
                    PIO.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    PIO.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    PIO.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    PIO.CessCalculateOn__IT_CessCalculateOn = dr["IT_CessCalculateOn"].ToString();
                    ObjInvoice.InvoiceItemDetail.Add(PIO);
                }
                dr.Close();
            }
            catch (Exception err)
            {
                // For a PurchaseDL instance the text looks like "Err ~ PurchaseDL ~
                // Read_Transaction_Data_Purchase()  :   <message> Source : <source>"; GetType
                // gives the runtime type name and GetCurrentMethod gives the name of this method.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                // The MessageBox blocks until it is dismissed, so the log write happens after the
                // user's click; nothing is rethrown, so the caller only sees a list that may be
                // partly filled.
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Maps rows the same way as Read_Transaction_Data_Purchase, but also resolves a second
        /// item, IT_ItemId1, and reads IT_Flag; a row appears only if both item ids match an item.
        /// Extra4 and CessCalculateOn are not read, so those properties keep the
        /// PurchaseTransaction defaults.
        /// </summary>
        public void Read_Transaction_Data_PurchaseForFactory(ref ABM6_Invoice.Defination.Purchase ObjInvoice, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SQlString = "Select IT.*,I.IM_ItemName MyItemName,I1.IM_ItemName ItemName1 ";
                       SQlString +=   " from purchase_transaction IT, items I, items I1 ";
                       SQlString += " WHERE IT.IT_Id=" + Id + " and IT.IT_ItemId1=I1.IM_ItemId and IT.IT_ItemId=I.IM_ItemId";

                MySqlCommand cmd = new MySqlCommand(SQlString, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    PurchaseTransaction PIO = new PurchaseTransaction();

                    PIO.Id__IT_Id = System.Convert.ToInt64(dr["IT_Id"].ToString());
                    PIO.SrNo__IT_SrNo = System.Convert.ToInt32(dr["IT_SrNo"].ToString());
                    PIO.ItemId__IT_ItemId = System.Convert.ToInt32(dr["IT_ItemId"].ToString());
                    PIO.ItemName = dr["MyItemName"].ToString();
                    PIO.ItemId1__IT_ItemId1 = System.Convert.ToInt32(dr["IT_ItemId1"].ToString());
                    PIO.ItemName1= dr["ItemName1"].ToString();
                    PIO.Pcs__IT_Pcs = System.Convert.ToDouble(dr["IT_Pcs"].ToString());
                    PIO.Cut__IT_Cut = System.Convert.ToDouble(dr["IT_Cut"].ToString());
                    PIO.Mtrs__IT_Mtrs = System.Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    PIO.RateType__IT_RateType = dr["IT_RateType"].ToString();

                    PIO.StockQty__IT_StockQty = System.Convert.ToDouble(dr["IT_StockQty"].ToString());
                    PIO.InvQty__IT_InvQty = System.Convert.ToDouble(dr["IT_InvQty"].ToString());
                    PIO.Rate__IT_Rate = System.Convert.ToDouble(dr["IT_Rate"].ToString());
                    PIO.SubTotal__IT_SubTotal = System.Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    PIO.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    PIO.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    PIO.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    PIO.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();

                    PIO.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    PIO.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    PIO.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    PIO.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    PIO.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    PIO.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    PIO.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    PIO.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    PIO.RefId__IT_refId = System.Convert.ToInt64(dr["IT_RefId"].ToString());
                    PIO.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    PIO.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    PIO.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    // int.Parse throws on an empty or NULL IT_Flag, which sends the method to its
                    // catch after the earlier rows have already been added to the invoice.
                    PIO.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());
                    ObjInvoice.InvoiceItemDetail.Add(PIO);
                }
                dr.Close();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns a new list of lines for several voucher ids instead of filling an invoice. On
        /// failure it returns null rather than an empty list, so callers must tell the two apart.
        /// Only the columns up to IT_ManualCLeared are mapped.
        /// </summary>
        public List<PurchaseTransaction> Read_Transaction_Data_PurchaseForJobIn(string Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // Id is expected as values joined by "','", so "5','7','9" splits into "5", "7"
                // and "9"; a null Id becomes "", which still yields one empty value, and quote
                // characters at the outer ends stay in the first and last values.
                string[] idValues = (Id ?? "").Split(new string[] { "','" }, StringSplitOptions.None);
                List<string> idParams = new List<string>();
                for (int i = 0; i < idValues.Length; i++)
                {
                    // One placeholder is made per value, so three ids give "IT.IT_Id in
                    // (@Id0,@Id1,@Id2)"; names and values share the index i, which keeps each pair
                    // matched in the binding loop below.
                    idParams.Add("@Id" + i);
                }
                string SQlString = "Select IT.*,I.IM_ItemName MyItemName" +
                                    " from purchase_transaction IT, items I" +
                                    " WHERE IT.IT_Id in (" + string.Join(",", idParams) + ") and IT.IT_ItemId=I.IM_ItemId";

                MySqlCommand cmd = new MySqlCommand(SQlString, cn);
                for (int i = 0; i < idValues.Length; i++)
                {
                    // Each value is bound as a string parameter, so the ids themselves never
                    // become part of the SQL text.
                    cmd.Parameters.AddWithValue(idParams[i], idValues[i]);
                }
                MySqlDataReader dr = cmd.ExecuteReader();
                // The list is created only after the query has run, so a failure before this point
                // also ends in the catch and returns null.
                List<PurchaseTransaction> retPI = new List<PurchaseTransaction>();
                while (dr.Read())
                {
                    PurchaseTransaction PIO = new PurchaseTransaction();

                    PIO.Id__IT_Id = System.Convert.ToInt64(dr["IT_Id"].ToString());
                    PIO.SrNo__IT_SrNo = System.Convert.ToInt32(dr["IT_SrNo"].ToString());
                    PIO.ItemId__IT_ItemId = System.Convert.ToInt32(dr["IT_ItemId"].ToString());
                    PIO.ItemName = dr["MyItemName"].ToString();
                    PIO.Pcs__IT_Pcs = System.Convert.ToDouble(dr["IT_Pcs"].ToString());
                    PIO.Cut__IT_Cut = System.Convert.ToDouble(dr["IT_Cut"].ToString());
                    PIO.Mtrs__IT_Mtrs = System.Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    PIO.RateType__IT_RateType = dr["IT_RateType"].ToString();

                    PIO.StockQty__IT_StockQty = System.Convert.ToDouble(dr["IT_StockQty"].ToString());
                    PIO.InvQty__IT_InvQty = System.Convert.ToDouble(dr["IT_InvQty"].ToString());
                    PIO.Rate__IT_Rate = System.Convert.ToDouble(dr["IT_Rate"].ToString());
                    PIO.SubTotal__IT_SubTotal = System.Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    PIO.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    PIO.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    PIO.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    PIO.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();

                    PIO.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    PIO.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    PIO.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    PIO.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    PIO.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    PIO.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    PIO.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    PIO.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    PIO.RefId__IT_refId = System.Convert.ToInt64(dr["IT_RefId"].ToString());
                    PIO.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    PIO.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    PIO.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();

                    retPI.Add(PIO);
                }
                dr.Close();
                // A set of ids that matches no row returns an empty list here, not null.
                return retPI;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        /// <summary>
        /// Computes the next bale number from the purchase_master row that holds the highest
        /// IM_InvNo for objCmp.CurrentYear. It returns 0 both when no row matches and when the
        /// query fails, so a caller cannot tell those cases apart from the value alone.
        /// </summary>
        public int Read_BaleNO_Purchase()
        {
            try
            {
                int BaleNo = 0;
                cn = objCmp.ConnectForReader(0);
                // The inner query finds the largest invoice number for the year, but the outer
                // query has no year filter, so rows from other years with that same IM_InvNo also
                // match. With no purchases this year, max returns NULL, IN (NULL) matches nothing,
                // and the loop below never runs.
                string strQ = "select IM_baleNo from purchase_master where IM_InvNo in(" +
                              "select max(IM_InvNo) from purchase_master where  IM_Year = '" + objCmp.CurrentYear + "')";
                MySqlCommand cmd = new MySqlCommand(strQ, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                // Each matching row overwrites BaleNo, so when several rows match, the last one
                // read decides the result.
                while (dr.Read())
                {
                    // Example: a stored bale of 14 gives 15, while an empty or NULL bale sets 1,
                    // which then becomes 2.
                    if (dr[0].ToString() != "")
                    {
                        BaleNo = int.Parse(dr["IM_baleNo"].ToString());
                    }
                    else
                    {
                        BaleNo = 1;
                    }
                    BaleNo = BaleNo + 1;
                }
                dr.Read();

                return BaleNo;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Returns the name of item Id, "" when no item has that id, and null when the query fails,
        /// so callers that use the result must handle null separately. The id is written inside
        /// quotes, as in IM_ItemId='42'.
        /// </summary>
        public string GetItemName(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand("select IM_ItemName from items where IM_ItemId='" + Id + "'", cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                string ret = "";
                // HasRows is checked before Read, so an unknown id leaves ret as "" instead of
                // reading from an empty result; only the first row is used.
                if (dr.HasRows)
                {
                    dr.Read();
                    ret = dr["IM_ItemName"].ToString();
                }
                dr.Close();
                return ret;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #region Additional Function


        /// <summary>
        /// Returns the lines of voucher Id without joining items, so lines whose item is missing
        /// are still returned, with an empty name. Each name comes from a separate GetItemName
        /// query for that row. Remark2 to Remark4, Extra4 and CessCalculateOn are not mapped.
        /// </summary>
        public List<PurchaseTransaction> ReadPurchaseItem(long Id, int ItemId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SQlString;
                List<PurchaseTransaction> lstPur = new List<PurchaseTransaction>();
                SQlString = "select * from purchase_transaction where IT_Id=" + Id + " ";
                MySqlCommand cmd = new MySqlCommand(SQlString, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    PurchaseTransaction P1 = new PurchaseTransaction();
                    P1.Id__IT_Id = System.Convert.ToInt64(dr["IT_Id"].ToString());
                    P1.SrNo__IT_SrNo = System.Convert.ToInt32(dr["IT_SrNo"].ToString());
                    P1.ItemId__IT_ItemId = System.Convert.ToInt32(dr["IT_ItemId"].ToString());
                    int iIT_ItemId1 = P1.ItemId__IT_ItemId;
                    // GetItemName assigns cn itself and shows its own MessageBox if it fails; the
                    // int id widens to its long parameter.
                    string itemname = GetItemName(iIT_ItemId1);
                    P1.ItemName = itemname.ToString();
                    P1.Pcs__IT_Pcs = System.Convert.ToDouble(dr["IT_Pcs"].ToString());
                    P1.Cut__IT_Cut = System.Convert.ToDouble(dr["IT_Cut"].ToString());
                    P1.Mtrs__IT_Mtrs = System.Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    P1.RateType__IT_RateType = dr["IT_RateType"].ToString();

                    P1.InvQty__IT_InvQty = System.Convert.ToDouble(dr["IT_InvQty"].ToString());
                    P1.StockQty__IT_StockQty = System.Convert.ToDouble(dr["IT_StockQty"].ToString());
                    P1.Rate__IT_Rate = System.Convert.ToDouble(dr["IT_Rate"].ToString());
                    P1.SubTotal__IT_SubTotal = System.Convert.ToDouble(dr["IT_SubTotal"].ToString());

                    P1.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    P1.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    P1.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    P1.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();

                    P1.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    P1.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    P1.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    P1.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    P1.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    P1.RefId__IT_refId = System.Convert.ToInt64(dr["IT_RefId"].ToString());
                    P1.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    P1.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    P1.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    // These four columns are optional. The indexer yields DBNull rather than null
                    // for a NULL column, so the ToString() != "" test is what skips it, and a
                    // skipped column leaves the property at its PurchaseTransaction default; for
                    // example, an empty IT_MfgDate leaves MfgDate__IT_MfgDate unchanged instead of
                    // making Convert.ToDateTime throw.
                    if (dr["IT_MfgDate"] != null && dr["IT_MfgDate"].ToString() != "")
                    {
                        P1.MfgDate__IT_MfgDate = System.Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }
                    if (dr["IT_PTS"] != null && dr["IT_PTS"].ToString() != "")
                    {
                        P1.PTS__IT_PTS = System.Convert.ToDouble(dr["IT_PTS"].ToString());
                    }
                    if (dr["IT_PTR"] != null && dr["IT_PTR"].ToString() != "")
                    {
                        P1.PTR__IT_PTR = System.Convert.ToDouble(dr["IT_PTR"].ToString());
                    }
                    if (dr["IT_Packing"] != null && dr["IT_Packing"].ToString() != "")
                    {
                        P1.Packing__IT_Packing = System.Convert.ToDouble(dr["IT_Packing"].ToString());
                    }
                    lstPur.Add(P1);
                }
                dr.Close();
                // A voucher with no lines returns an empty list; only the catch below returns
                // null.
                return lstPur;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        #endregion
    }
}

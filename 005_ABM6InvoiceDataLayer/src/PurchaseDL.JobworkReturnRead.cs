/*
 * Loads the purchase transaction rows that share one transaction id from MySQL into
 * PurchaseTransaction objects. The first method appends the rows to the InvoiceItemDetail list of
 * a Purchase passed by reference, joining items for the item name. The second method builds and
 * returns a new list. It joins items twice to add the item's group number and group name, and it
 * reads the manufacturing date, PTS, PTR and packing columns only when they are non-empty. Both
 * methods set the class field cn through objCmp.ConnectForReader and write the shared LogMessage
 * field. On any exception they show a message box, write the exception log and close the reader,
 * so no exception reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region Common Declaration

        #region Method(s)

        /// <summary>
        /// method dealing with jobwork screen
        /// </summary>  

        public void Read_Transaction_Data_JobWorkTransaction(ref Defination.Purchase ObjInvoice, Int64 Id)
        {
            // Declared outside the try block so the catch block can still close the reader after a
            // failure.
            MySql.Data.MySqlClient.MySqlDataReader dr = null;
            try
            {
                // Assigns the shared class field cn, so this method uses whatever connection
                // ConnectForReader hands back for argument 1.
                cn = objCmp.ConnectForReader(1);
                // The join drops any transaction row whose item id has no match in items. Several
                // rows can share IT_Id, which is why the results are read in a loop.
                string SqlText = "Select IT.*,I.IM_ItemName MyItemName from purchase_transaction IT, items I WHERE IT.IT_Id=@Id and IT.IT_ItemId=I.IM_ItemId";
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(SqlText, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Defination.PurchaseTransaction objTransaction = new Defination.PurchaseTransaction();

                    // Each value goes through ToString before Convert. A NULL numeric column
                    // becomes an empty string, and Convert then throws FormatException, which
                    // jumps to the catch block.
                    objTransaction.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    objTransaction.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    objTransaction.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    objTransaction.ItemName = dr["MyItemName"].ToString();
                    objTransaction.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    objTransaction.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    objTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    objTransaction.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    objTransaction.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    objTransaction.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    objTransaction.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    objTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    objTransaction.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    objTransaction.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    objTransaction.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    objTransaction.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    objTransaction.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    objTransaction.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    objTransaction.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    objTransaction.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    objTransaction.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    objTransaction.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    objTransaction.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    objTransaction.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    objTransaction.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    objTransaction.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    objTransaction.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    objTransaction.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    objTransaction.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();



                    // Rows are appended and the list is never cleared first, so reading the same
                    // id twice into one Purchase leaves each row in it twice.
                    ObjInvoice.InvoiceItemDetail.Add(objTransaction);

                }
                // Closes the reader on the success path; cn itself is left as it is.
                dr.Close();

            }
            catch (Exception ex)
            {
                // Builds text such as "Err ~ PurchaseDL ~
                // Read_Transaction_Data_JobWorkTransaction()  :   <message> Source : <source>",
                // where the class part is the runtime type name.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The caller gets no signal of failure, and any rows read before the bad row stay
                // in ObjInvoice.InvoiceItemDetail.
                if (dr != null && !dr.IsClosed) dr.Close();
            }
        }

        /// <summary>
        /// Method dealing with JobWork
        /// </summary>
        public List<Defination.PurchaseTransaction> Read_JorworkReturnTransaction(Int64 Id)
        {
            MySql.Data.MySqlClient.MySqlDataReader DrTransRead = null;
            try
            {

                // Uses argument 0, unlike the first method, and again overwrites the shared cn
                // field.
                cn = objCmp.ConnectForReader(0);


                string SqlText;
                List<Defination.PurchaseTransaction> objTransaction = new List<Defination.PurchaseTransaction>();

                SqlText = "select P.*,I.IM_ItemName ItemName, I.IM_GrpNo GroupNo,G.IM_ItemName GroupName   ";
                SqlText = SqlText + " from   ";
                SqlText = SqlText + " purchase_transaction P, items I, items G  where   ";
                SqlText = SqlText + " P.IT_ItemId = I.IM_ItemId and  I.IM_GrpNo = G.IM_ItemId and  P.IT_Id=@Id  ";

                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(SqlText, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                DrTransRead = cmd.ExecuteReader();
                while (DrTransRead.Read())
                {
                    Defination.PurchaseTransaction InvoiceItemDetail = new Defination.PurchaseTransaction();


                    InvoiceItemDetail.Id__IT_Id = Convert.ToInt64(DrTransRead["IT_Id"].ToString());
                    InvoiceItemDetail.SrNo__IT_SrNo = Convert.ToInt32(DrTransRead["IT_SrNo"].ToString());
                    InvoiceItemDetail.ItemId__IT_ItemId = Convert.ToInt32(DrTransRead["IT_ItemId"].ToString());
                    // Copied to a local so it can be passed to GetItemName, which is called once
                    // for every row read.
                    Int32 iItemId = InvoiceItemDetail.ItemId__IT_ItemId;

                    // This name is only a fallback. The joined ItemName column replaces it further
                    // down whenever that column is non-empty.
                    var stItemName = GetItemName(iItemId);
                    InvoiceItemDetail.ItemName = stItemName.ToString();






                    InvoiceItemDetail.Pcs__IT_Pcs = Convert.ToDouble(DrTransRead["IT_Pcs"].ToString());
                    InvoiceItemDetail.Cut__IT_Cut = Convert.ToDouble(DrTransRead["IT_Cut"].ToString());
                    InvoiceItemDetail.Mtrs__IT_Mtrs = Convert.ToDouble(DrTransRead["IT_Mtrs"].ToString());
                    InvoiceItemDetail.RateType__IT_RateType = DrTransRead["IT_RateType"].ToString();



                    // InvQty is read before StockQty here, the reverse of the first method; the
                    // order of these assignments has no effect.
                    InvoiceItemDetail.InvQty__IT_InvQty = Convert.ToDouble(DrTransRead["IT_InvQty"].ToString());


                    InvoiceItemDetail.StockQty__IT_StockQty = Convert.ToDouble(DrTransRead["IT_StockQty"].ToString());
                    InvoiceItemDetail.Rate__IT_Rate = Convert.ToDouble(DrTransRead["IT_Rate"].ToString());
                    InvoiceItemDetail.SubTotal__IT_SubTotal = Convert.ToDouble(DrTransRead["IT_SubTotal"].ToString());
                    InvoiceItemDetail.Desc1__IT_Desc1 = DrTransRead["IT_Desc1"].ToString();
                    InvoiceItemDetail.Desc2__IT_Desc2 = DrTransRead["IT_Desc2"].ToString();
                    InvoiceItemDetail.Desc3__IT_Desc3 = DrTransRead["IT_Desc3"].ToString();
                    InvoiceItemDetail.Desc4__IT_Desc4 = DrTransRead["IT_Desc4"].ToString();
                    // Unlike the first method, Remark2 to Remark4 and Extra4 are not read, so
                    // those properties keep whatever the PurchaseTransaction constructor gives
                    // them.
                    InvoiceItemDetail.Remark1__IT_Remark1 = DrTransRead["IT_Remark1"].ToString();
                  
                    InvoiceItemDetail.Extra1__IT_Extra1 = DrTransRead["IT_Extra1"].ToString();
                    InvoiceItemDetail.Extra2__IT_Extra2 = DrTransRead["IT_Extra2"].ToString();
                    InvoiceItemDetail.Extra3__IT_Extra3 = DrTransRead["IT_Extra3"].ToString();
                   
                    InvoiceItemDetail.StockRemarks__IT_StockRemarks = DrTransRead["IT_StockRemarks"].ToString();
                    InvoiceItemDetail.RefId__IT_refId = Convert.ToInt64(DrTransRead["IT_RefId"].ToString());
                    InvoiceItemDetail.RefType__IT_RefType = DrTransRead["IT_RefType"].ToString();
                    InvoiceItemDetail.Cleared__IT_Cleared = DrTransRead["IT_CLeared"].ToString();
                    InvoiceItemDetail.ManualClear__IT_ManualCLeared = DrTransRead["IT_ManualCLeared"].ToString();

                    // A NULL column comes back as DBNull rather than null, and its ToString is
                    // empty. The empty-string test is therefore what leaves the property at its
                    // default for NULL values.
                    if (DrTransRead["IT_MfgDate"] != null && DrTransRead["IT_MfgDate"].ToString() != "")
                    {
                        // Parses the date text with the current culture's rules.
                        InvoiceItemDetail.MfgDate__IT_MfgDate = Convert.ToDateTime(DrTransRead["IT_MfgDate"].ToString());
                    }
                    // PTS, PTR and Packing follow the same rule: the value is parsed only when
                    // present, and otherwise the default is kept.
                    if (DrTransRead["IT_PTS"] != null && DrTransRead["IT_PTS"].ToString() != "")
                    {
                        InvoiceItemDetail.PTS__IT_PTS = Convert.ToDouble(DrTransRead["IT_PTS"].ToString());
                    }

                    if (DrTransRead["IT_PTR"] != null && DrTransRead["IT_PTR"].ToString() != "")
                    {
                        InvoiceItemDetail.PTR__IT_PTR = Convert.ToDouble(DrTransRead["IT_PTR"].ToString());
                    }
                    if (DrTransRead["IT_Packing"] != null && DrTransRead["IT_Packing"].ToString() != "")
                    {
                        InvoiceItemDetail.Packing__IT_Packing = Convert.ToDouble(DrTransRead["IT_Packing"].ToString());
                    }

                    // The joined item name takes precedence over the GetItemName result when it is
                    // non-empty.
                    if (DrTransRead["ItemName"] != null && DrTransRead["ItemName"].ToString() != "")
                    {
                        InvoiceItemDetail.ItemName = DrTransRead["ItemName"].ToString();
                    }


                    // GroupNo is I.IM_GrpNo. Because the join requires a group row, this value is
                    // normally present for every row returned.
                    if (DrTransRead["GroupNo"] != null && DrTransRead["GroupNo"].ToString() != "")
                    {
                        InvoiceItemDetail.GroupNo = Convert.ToInt64(DrTransRead["GroupNo"].ToString());
                    }

                    // GroupName is the IM_ItemName of the group's own items row.
                    if (DrTransRead["GroupName"] != null && DrTransRead["GroupName"].ToString() != "")
                    {
                        InvoiceItemDetail.GrpName = DrTransRead["GroupName"].ToString();
                    }

                    objTransaction.Add(InvoiceItemDetail);

                }
                // Closed before returning; the connection stays assigned to cn.
                DrTransRead.Close();

                // When no row matches the id, an empty list is returned, not null.
                return objTransaction;

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                if (DrTransRead != null && !DrTransRead.IsClosed) DrTransRead.Close();
                // Null means the read failed, while an empty list means no rows matched, so
                // callers must check for null before using the result.
                return null;

            }
        }
        #endregion

        #endregion Common Declaration
    }
}

/*
 * Loads purchase challan transaction lines from MySQL into PChallanTransaction objects, either to
 * edit one record or to build an invoice from several. Both methods open a reader through
 * objCmp.ConnectForReader(0), held in the shared cn field. Each runs a select that inner-joins
 * purchasechallan_transaction with items (twice, once for IT_ItemId and once for IT_ItemId1) and
 * unit_master, and copies each row's columns into a new line object. The first method takes one
 * numeric id and appends lines to the given challan's InvoiceItemDetail. The second takes a
 * comma-separated id list, binds each id as its own parameter, also joins the HSN master and
 * returns a new list. Failures are shown in a message box, written to the exception log through
 * the shared LogMessage field, and not rethrown.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Challan.Defination;
using LorraTor;
using Weldano;
using ClassLibrary1;
using MySql.Data.MySqlClient;

namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {



        #region User Define Function


        #endregion

        // Read Transaction Details For Editing Purpose
        #region Read_Transaction_Data_Invoice_VALRALIN

        public void Read_Transaction_Data_Invoice_VALRALIN(ref PChallan ObjInvoice, long Id)
        {
            // Declared outside the try so the finally block can still close the reader when the
            // query or a column conversion throws.
            MySqlDataReader _transaction_SQLReader1 = null;
            try
            {

                //Select Query string
                cn = objCmp.ConnectForReader(0);// Company database not required
                string strSql = "Select IT.*,I.Im_ItemName ItemName,B.IM_ItemName ItemName1,UM.UM_Unit Unit from purchasechallan_transaction IT, items I,items B ,unit_master UM ";

                //Select Query Condition
                strSql = strSql +
                          " WHERE I.IM_ItemId = IT.IT_ItemId and B.IM_ItemId  = IT.IT_ItemId1 and UM.UM_Id = IT.IT_UnitId and IT.IT_Id=" + Id + "   order by I.IM_ItemName, IT.IT_SrNo";

                //Select Query Execute
                MySqlCommand Cmd = new MySqlCommand(strSql, cn);
                // The reader is closed after the loop, or in the finally block on failure.
                _transaction_SQLReader1 = Cmd.ExecuteReader();

                //Read Data
                while (_transaction_SQLReader1.Read())
                {
                    // A fresh object per row, so no values carry over from the previous line.
                    PChallanTransaction objInvTransaction = new PChallanTransaction();


                    #region Reading Transaction Details
                    // Reading Details

                    objInvTransaction.Id__IT_Id = System.Convert.ToInt64(_transaction_SQLReader1["IT_Id"].ToString());
                    // Numeric columns are converted through their text form. A NULL column reads
                    // as DBNull, whose text is "", and Convert rejects "" with a FormatException.
                    // That ends the loop in the catch, and any lines already appended stay in the
                    // challan's list.
                    objInvTransaction.SrNo__IT_SrNo = System.Convert.ToInt32(_transaction_SQLReader1["IT_SrNo"].ToString());
                    objInvTransaction.ItemId__IT_ItemId = System.Convert.ToInt32(_transaction_SQLReader1["IT_ItemId"].ToString());
                    // ItemName comes from alias I (the IT_ItemId item) and ItemName1 from alias B
                    // (the IT_ItemId1 item).
                    objInvTransaction.ItemName = _transaction_SQLReader1["ItemName"].ToString();
                    objInvTransaction.ItemId1__IT_ItemId1 = System.Convert.ToInt32(_transaction_SQLReader1["IT_ItemId1"].ToString());
                    objInvTransaction.ItemName1 = _transaction_SQLReader1["ItemName1"].ToString();
                    objInvTransaction.Pcs__IT_Pcs = System.Convert.ToDouble(_transaction_SQLReader1["IT_Pcs"].ToString());
                    objInvTransaction.Packing__IT_Packing = System.Convert.ToDouble(_transaction_SQLReader1["IT_Packing"].ToString());
                    objInvTransaction.Cut__IT_Cut = System.Convert.ToDouble(_transaction_SQLReader1["IT_Cut"].ToString());
                    objInvTransaction.Mtrs__IT_Mtrs = System.Convert.ToDouble(_transaction_SQLReader1["IT_Mtrs"].ToString());
                    objInvTransaction.RateType__IT_RateType = _transaction_SQLReader1["IT_RateType"].ToString();
                    objInvTransaction.StockQty__IT_StockQty = System.Convert.ToDouble(_transaction_SQLReader1["IT_StockQty"].ToString());

                    objInvTransaction.InvQty__IT_InvQty = System.Convert.ToDouble(_transaction_SQLReader1["IT_InvQty"].ToString());
                    objInvTransaction.Rate__IT_Rate = System.Convert.ToDouble(_transaction_SQLReader1["IT_Rate"].ToString());
                    objInvTransaction.SubTotal__IT_SubTotal = System.Convert.ToDouble(_transaction_SQLReader1["IT_SubTotal"].ToString());
                    objInvTransaction.Desc1__IT_Desc1 = _transaction_SQLReader1["IT_Desc1"].ToString();
                    objInvTransaction.Desc2__IT_Desc2 = _transaction_SQLReader1["IT_Desc2"].ToString();
                    objInvTransaction.Desc3__IT_Desc3 = _transaction_SQLReader1["IT_Desc3"].ToString();
                    objInvTransaction.Desc4__IT_Desc4 = _transaction_SQLReader1["IT_Desc4"].ToString();
                    objInvTransaction.Remark1__IT_Remark1 = _transaction_SQLReader1["IT_Remark1"].ToString();
                    objInvTransaction.Remark2__IT_Remark2 = _transaction_SQLReader1["IT_Remark2"].ToString();
                    objInvTransaction.Extra1__IT_Extra1 = _transaction_SQLReader1["IT_Extra1"].ToString();
                    objInvTransaction.Extra2__IT_Extra2 = _transaction_SQLReader1["IT_Extra2"].ToString();
                    objInvTransaction.Extra3__IT_Extra3 = _transaction_SQLReader1["IT_Extra3"].ToString();
                    objInvTransaction.Extra4__IT_Extra4 = _transaction_SQLReader1["IT_Extra4"].ToString();

                    objInvTransaction.StockRemarks__IT_StockRemarks = _transaction_SQLReader1["IT_StockRemarks"].ToString();
                    // DBNull.ToString() is "", so a NULL or empty RefId skips the conversion and
                    // leaves the property as PChallanTransaction initialised it. ChallanId,
                    // OrderId, Unit and UnitId below follow the same rule.
                    if (!(_transaction_SQLReader1["IT_RefId"] == null || _transaction_SQLReader1["IT_RefId"].ToString() == ""))
                    {
                        objInvTransaction.RefId__IT_refId = System.Convert.ToInt64(_transaction_SQLReader1["IT_RefId"].ToString());
                    }

                    if (!(_transaction_SQLReader1["IT_ChallanId"] == null || _transaction_SQLReader1["IT_ChallanId"].ToString() == ""))
                    {
                        objInvTransaction.ChallanId__IT_ChallanId = System.Convert.ToInt64(_transaction_SQLReader1["IT_ChallanId"].ToString());
                    }
                    if (!(_transaction_SQLReader1["It_OrderId"] == null || _transaction_SQLReader1["IT_OrderId"].ToString() == ""))
                    {
                        objInvTransaction.OrderId__IT_OrderId = System.Convert.ToInt64(_transaction_SQLReader1["IT_OrderId"].ToString());
                    }
                    objInvTransaction.RefType__IT_RefType = _transaction_SQLReader1["IT_RefType"].ToString();
                    // Cleared and ManualClear are copied as raw text, so callers compare strings
                    // rather than booleans.
                    objInvTransaction.Cleared__IT_Cleared = _transaction_SQLReader1["IT_CLeared"].ToString();
                    objInvTransaction.ManualClear__IT_ManualCLeared = _transaction_SQLReader1["IT_ManualCLeared"].ToString();
                    objInvTransaction.DiscPer__IT_DisPer = System.Convert.ToDouble(_transaction_SQLReader1["IT_DisPer"].ToString());
                    objInvTransaction.VatPer__IT_VatPer = System.Convert.ToDouble(_transaction_SQLReader1["IT_VatPer"].ToString());
                    objInvTransaction.AddTaxPer__IT_AddTaxPer = System.Convert.ToDouble(_transaction_SQLReader1["IT_AddTaxPer"].ToString());
                    objInvTransaction.DisAmt__IT_DisAmt = System.Convert.ToDouble(_transaction_SQLReader1["IT_DisAmt"].ToString());
                    objInvTransaction.VatAmt__IT_VatAmt = System.Convert.ToDouble(_transaction_SQLReader1["IT_VatAmt"].ToString());
                    objInvTransaction.AddtaxAmt__IT_AddtaxAmt = System.Convert.ToDouble(_transaction_SQLReader1["IT_AddtaxAmt"].ToString());
                    objInvTransaction.ToatalRare1__IT_ToatalRare1 = System.Convert.ToDouble(_transaction_SQLReader1["IT_ToatalRare1"].ToString());
                    objInvTransaction.ToatalRare2__IT_ToatalRare2 = System.Convert.ToDouble(_transaction_SQLReader1["IT_ToatalRare2"].ToString());
                    objInvTransaction.ToatalRare3__IT_ToatalRare3 = System.Convert.ToDouble(_transaction_SQLReader1["IT_ToatalRare3"].ToString());

                    objInvTransaction.MRP__IT_MRP = System.Convert.ToDouble(_transaction_SQLReader1["IT_MRP"].ToString());
                    objInvTransaction.PTS__IT_PTS = System.Convert.ToDouble(_transaction_SQLReader1["IT_PTS"].ToString());
                    objInvTransaction.PTR__IT_PTR = System.Convert.ToDouble(_transaction_SQLReader1["IT_PTR"].ToString());
                    objInvTransaction.FreeQty__IT_FreeQty = System.Convert.ToDouble(_transaction_SQLReader1["IT_FreeQty"].ToString());
                    // The date is set only when the column's text is non-empty, so a NULL date
                    // leaves the property at its default. The text is produced and parsed with the
                    // current culture, so the round trip matches on the same machine.
                    if (_transaction_SQLReader1["IT_MfgDate"].ToString() != "" || _transaction_SQLReader1["IT_MfgDate"] == null)
                    {
                        objInvTransaction.MfgDate__IT_MfgDate = System.Convert.ToDateTime(_transaction_SQLReader1["IT_MfgDate"].ToString());
                    }
                    // Unit is the name taken from unit_master through IT_UnitId, while UnitId
                    // below keeps the raw id.
                    if (!(_transaction_SQLReader1["Unit"] == null || _transaction_SQLReader1["Unit"].ToString() == ""))
                    {
                        objInvTransaction.Unit = _transaction_SQLReader1["Unit"].ToString();
                    }
                    if (!(_transaction_SQLReader1["IT_UnitId"] == null || _transaction_SQLReader1["IT_UnitId"].ToString() == ""))
                    {
                        objInvTransaction.UnitId__IT_UnitId = System.Convert.ToInt32(_transaction_SQLReader1["IT_UnitId"].ToString());
                    }


                    // Appends without clearing, so the challan's InvoiceItemDetail must already
                    // exist. Calling this twice on the same object lists every line twice.
                    ObjInvoice.InvoiceItemDetail.Add(objInvTransaction);

                    #endregion
                }
                //Closing Reader
                _transaction_SQLReader1.Close();

            }
            #region Error_handling
            catch (System.Exception eR)
            {
                // Produces text such as "Err ~ PChallanDL ~
                // Read_Transaction_Data_Invoice_VALRALIN()  :   <message> Source : <source>",
                // using the runtime class name and this method's name.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + eR.Message + " Source : " + eR.Source;
                // The message box blocks until the user closes it, and only then is the log
                // written. Because the exception is swallowed, the caller cannot tell a failed
                // read from a challan with fewer lines.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
            #endregion
            finally
            {
                // Runs only when an exception left the reader open; on success it was already
                // closed after the loop.
                if (_transaction_SQLReader1 != null && !_transaction_SQLReader1.IsClosed)
                {
                    _transaction_SQLReader1.Close();
                }
            }
        }
        #endregion

        // Transaction Details For Invoice VALRALIN
        #region Read_Transaction_Data_ForInvoice_VALRALIN

        public List<PChallanTransaction> Read_Transaction_Data_ForInvoice_VALRALIN(string Id)
        {
            // Declared outside the try so the finally block can close it after any failure.
            MySqlDataReader _transaction_SQLReader = null;
            try
            {
                //Select Query string
                cn = objCmp.ConnectForReader(0);// Company database not required
                // Besides the joins used by the first method, this query requires the item's
                // IM_HSNId to match a g_hsn_master row, so items without an HSN master entry drop
                // out of the list.
                string strSql;
                // Created inside the try, so a failure returns null instead of the lines gathered
                // so far.
                List<PChallanTransaction> objLst = new List<PChallanTransaction>();

                // A null Id becomes "", which splits into one empty piece. The query then still
                // runs with a single bound parameter instead of an empty IN list.
                string[] idValues = (Id ?? "").Split(',');
                List<string> idParams = new List<string>();
                // Builds one placeholder per piece: "12,15,18" gives @Id0, @Id1 and @Id2, which
                // are joined into the IN clause below.
                for (int i = 0; i < idValues.Length; i++)
                {
                    idParams.Add("@Id" + i);
                }

                // HM.* brings in the HSN master columns that are read later as HM_Id and
                // HM_HSNCode. LineHSNCode is the code of the line's own HSN id.
                strSql = "Select IT.*,HM.*,I.IM_ItemName ItemName,B.IM_ItemName ItemName1 ,UM.UM_Unit Unit, (select LH.HM_HSNCode from g_hsn_master LH where LH.HM_Id = IT.IT_HSNId limit 1) LineHSNCode from purchasechallan_transaction IT, items I ,items B ,g_hsn_master HM ,unit_master UM   ";

                //Select Query Condition
                strSql = strSql + "  WHERE I.IM_ItemId = IT.IT_ItemId and B.IM_ItemId = IT.IT_ItemId1 and I.IM_HSNId =HM.HM_Id and UM.UM_Id = IT.IT_UnitId   and IT.IT_Id in (" + string.Join(",", idParams) + ")   order by I.IM_ItemName,IT.IT_SrNo";


                //Select Query Execute
                MySqlCommand Cmd = new MySqlCommand(strSql, cn);
                for (int i = 0; i < idValues.Length; i++)
                {
                    // Each piece is trimmed of spaces and then of single quotes, so " '15'" is
                    // bound as 15. A quoted list and a plain list therefore select the same rows,
                    // and a repeated id still returns its rows only once.
                    Cmd.Parameters.AddWithValue("@Id" + i, idValues[i].Trim().Trim('\''));
                }
                // The reader is closed after the loop, or in the finally block when reading fails.
                _transaction_SQLReader = Cmd.ExecuteReader();

                //Read Data
                while (_transaction_SQLReader.Read())
                {
                    // One new object per row, so no HSN or unit values leak from one line into the
                    // next.
                    PChallanTransaction objInvTransaction = new PChallanTransaction();

                    #region Reading Transaction Details
                    // Reading Details

                    objInvTransaction.Id__IT_Id = System.Convert.ToInt64(_transaction_SQLReader["IT_Id"].ToString());
                    // As in the first method, a NULL in any numeric column converted here throws,
                    // and the catch then discards the whole list and returns null.
                    objInvTransaction.SrNo__IT_SrNo = System.Convert.ToInt32(_transaction_SQLReader["IT_SrNo"].ToString());
                    objInvTransaction.ItemId__IT_ItemId = System.Convert.ToInt32(_transaction_SQLReader["IT_ItemId"].ToString());
                    objInvTransaction.ItemName = _transaction_SQLReader["ItemName"].ToString();
                    objInvTransaction.ItemId1__IT_ItemId1 = System.Convert.ToInt32(_transaction_SQLReader["IT_ItemId1"].ToString());
                    objInvTransaction.ItemName1 = _transaction_SQLReader["ItemName1"].ToString();
                    objInvTransaction.Pcs__IT_Pcs = System.Convert.ToDouble(_transaction_SQLReader["IT_Pcs"].ToString());
                    objInvTransaction.Packing__IT_Packing = System.Convert.ToDouble(_transaction_SQLReader["IT_Packing"].ToString());
                    objInvTransaction.Cut__IT_Cut = System.Convert.ToDouble(_transaction_SQLReader["IT_Cut"].ToString());
                    objInvTransaction.Mtrs__IT_Mtrs = System.Convert.ToDouble(_transaction_SQLReader["IT_Mtrs"].ToString());
                    objInvTransaction.RateType__IT_RateType = _transaction_SQLReader["IT_RateType"].ToString();

                    objInvTransaction.StockQty__IT_StockQty = System.Convert.ToDouble(_transaction_SQLReader["IT_StockQty"].ToString());


                    objInvTransaction.InvQty__IT_InvQty = System.Convert.ToDouble(_transaction_SQLReader["IT_InvQty"].ToString());
                    objInvTransaction.Rate__IT_Rate = System.Convert.ToDouble(_transaction_SQLReader["IT_Rate"].ToString());
                    objInvTransaction.SubTotal__IT_SubTotal = System.Convert.ToDouble(_transaction_SQLReader["IT_SubTotal"].ToString());
                    objInvTransaction.Desc1__IT_Desc1 = _transaction_SQLReader["IT_Desc1"].ToString();
                    objInvTransaction.Desc2__IT_Desc2 = _transaction_SQLReader["IT_Desc2"].ToString();
                    objInvTransaction.Desc3__IT_Desc3 = _transaction_SQLReader["IT_Desc3"].ToString();
                    objInvTransaction.Desc4__IT_Desc4 = _transaction_SQLReader["IT_Desc4"].ToString();
                    objInvTransaction.Remark1__IT_Remark1 = _transaction_SQLReader["IT_Remark1"].ToString();
                    objInvTransaction.Remark2__IT_Remark2 = _transaction_SQLReader["IT_Remark2"].ToString();
                    objInvTransaction.Extra1__IT_Extra1 = _transaction_SQLReader["IT_Extra1"].ToString();
                    objInvTransaction.Extra2__IT_Extra2 = _transaction_SQLReader["IT_Extra2"].ToString();
                    objInvTransaction.Extra3__IT_Extra3 = _transaction_SQLReader["IT_Extra3"].ToString();
                    objInvTransaction.Extra4__IT_Extra4 = _transaction_SQLReader["IT_Extra4"].ToString();

                    objInvTransaction.StockRemarks__IT_StockRemarks = _transaction_SQLReader["IT_StockRemarks"].ToString();
                    if (!(_transaction_SQLReader["IT_RefId"] == null || _transaction_SQLReader["IT_RefId"].ToString() == ""))
                    {
                        objInvTransaction.RefId__IT_refId = System.Convert.ToInt64(_transaction_SQLReader["IT_RefId"].ToString());
                    }

                    if (!(_transaction_SQLReader["IT_ChallanId"] == null || _transaction_SQLReader["IT_ChallanId"].ToString() == ""))
                    {
                        objInvTransaction.ChallanId__IT_ChallanId = System.Convert.ToInt64(_transaction_SQLReader["IT_ChallanId"].ToString());
                    }
                    if (!(_transaction_SQLReader["It_OrderId"] == null || _transaction_SQLReader["IT_OrderId"].ToString() == ""))
                    {
                        objInvTransaction.OrderId__IT_OrderId = System.Convert.ToInt64(_transaction_SQLReader["IT_OrderId"].ToString());
                    }
                    objInvTransaction.RefType__IT_RefType = _transaction_SQLReader["IT_RefType"].ToString();
                    objInvTransaction.Cleared__IT_Cleared = _transaction_SQLReader["IT_CLeared"].ToString();
                    objInvTransaction.ManualClear__IT_ManualCLeared = _transaction_SQLReader["IT_ManualCLeared"].ToString();
                    objInvTransaction.DiscPer__IT_DisPer = System.Convert.ToDouble(_transaction_SQLReader["IT_DisPer"].ToString());
                    objInvTransaction.VatPer__IT_VatPer = System.Convert.ToDouble(_transaction_SQLReader["IT_VatPer"].ToString());
                    objInvTransaction.AddTaxPer__IT_AddTaxPer = System.Convert.ToDouble(_transaction_SQLReader["IT_AddTaxPer"].ToString());
                    objInvTransaction.DisAmt__IT_DisAmt = System.Convert.ToDouble(_transaction_SQLReader["IT_DisAmt"].ToString());
                    objInvTransaction.VatAmt__IT_VatAmt = System.Convert.ToDouble(_transaction_SQLReader["IT_VatAmt"].ToString());
                    objInvTransaction.AddtaxAmt__IT_AddtaxAmt = System.Convert.ToDouble(_transaction_SQLReader["IT_AddtaxAmt"].ToString());
                    objInvTransaction.ToatalRare1__IT_ToatalRare1 = System.Convert.ToDouble(_transaction_SQLReader["IT_ToatalRare1"].ToString());
                    objInvTransaction.ToatalRare2__IT_ToatalRare2 = System.Convert.ToDouble(_transaction_SQLReader["IT_ToatalRare2"].ToString());
                    objInvTransaction.ToatalRare3__IT_ToatalRare3 = System.Convert.ToDouble(_transaction_SQLReader["IT_ToatalRare3"].ToString());

                    objInvTransaction.MRP__IT_MRP = System.Convert.ToDouble(_transaction_SQLReader["IT_MRP"].ToString());
                    objInvTransaction.PTS__IT_PTS = System.Convert.ToDouble(_transaction_SQLReader["IT_PTS"].ToString());
                    objInvTransaction.PTR__IT_PTR = System.Convert.ToDouble(_transaction_SQLReader["IT_PTR"].ToString());
                    objInvTransaction.FreeQty__IT_FreeQty = System.Convert.ToDouble(_transaction_SQLReader["IT_FreeQty"].ToString());
                    if (_transaction_SQLReader["IT_MfgDate"].ToString() != "" || _transaction_SQLReader["IT_MfgDate"] == null)
                    {
                        objInvTransaction.MfgDate__IT_MfgDate = System.Convert.ToDateTime(_transaction_SQLReader["IT_MfgDate"].ToString());
                    }
                    // long.Parse throws on non-numeric text; a NULL or empty HSN id is skipped and
                    // the fallback below applies.
                    if (!(_transaction_SQLReader["IT_HSNId"] == null || _transaction_SQLReader["IT_HSNId"].ToString() == ""))
                    {
                        objInvTransaction.HSNId__IT_HSNId = long.Parse(_transaction_SQLReader["IT_HSNId"].ToString());
                    }

                    // When the line carries no HSN id of its own (missing or zero), the id and
                    // code are taken from the HSN master row joined through the item; a line with
                    // its own id keeps it and takes that id's code.
                    if (objInvTransaction.HSNId__IT_HSNId == 0)
                    {
                        // Guarded because the item's HSN row may have an empty id. In that case
                        // the line keeps HSN id 0 while still taking that row's code.
                        if (!(_transaction_SQLReader["HM_Id"] == null || _transaction_SQLReader["HM_Id"].ToString() == ""))
                        {
                            objInvTransaction.HSNId__IT_HSNId = long.Parse(_transaction_SQLReader["HM_Id"].ToString());
                        }
                        // Example: a line with IT_HSNId 0 whose item has IM_HSNId 7 ends up with
                        // HSNId 7 and the code from master row 7.
                        objInvTransaction.HSNCode = _transaction_SQLReader["HM_HSNCode"].ToString();
                    }
                    else
                    {
                        // Example: a line with IT_HSNId 9 whose item points to row 7 keeps HSNId 9
                        // and takes row 9's code. If no master row has id 9, the subquery yields
                        // NULL and HSNCode becomes "".
                        objInvTransaction.HSNCode = _transaction_SQLReader["LineHSNCode"].ToString();
                    }
                    if (!(_transaction_SQLReader["Unit"] == null || _transaction_SQLReader["Unit"].ToString() == ""))
                    {
                        objInvTransaction.Unit = _transaction_SQLReader["Unit"].ToString();
                    }
                    if (!(_transaction_SQLReader["IT_UnitId"] == null || _transaction_SQLReader["IT_UnitId"].ToString() == ""))
                    {
                        objInvTransaction.UnitId__IT_UnitId = System.Convert.ToInt32(_transaction_SQLReader["IT_UnitId"].ToString());
                    }
                    // Lines keep the query order: first item name, then SrNo.
                    objLst.Add(objInvTransaction);

                    #endregion

                }
                //Closing Reader
                _transaction_SQLReader.Close();
                // An empty list means no id matched. A null return, from the catch below, means
                // the read failed.
                return objLst;
            }
            #region Error_handling
            catch (System.Exception ex)
            {
                // The same message format as the first method, naming this method instead.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // Blocks until dismissed; the error is then logged and not rethrown.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must check for null before iterating, because the lines read before the
                // failure are discarded.
                return null;
            }
            #endregion
            finally
            {
                // Closes the reader only when a failure left it open; the success path has already
                // closed it before returning.
                if (_transaction_SQLReader != null && !_transaction_SQLReader.IsClosed)
                {
                    _transaction_SQLReader.Close();
                }
            }
        }
        #endregion
    }
}

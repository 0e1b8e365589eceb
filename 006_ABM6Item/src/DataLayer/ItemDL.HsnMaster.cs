/*
 * Data access for the items table, HSN master records and their transaction rows, colours, barcode
 * settings and a purchase-against-invoice report, all run on MySQL through the connection in cn
 * that objCmp supplies. Most methods open a connection through objCmp, build SQL text and run it.
 * On any exception they show the composed message in a message box, write it to the exception log
 * and return a fallback (0, null, true or nothing) instead of throwing. HSN saving runs in order:
 * Save_GSN takes a new id from GetId_HSN or clears the old transaction rows, then saves the master
 * and then each transaction row. When their flag is "Y", MergeItem_All and Save_GSN repeat their
 * writes on each database listed in objCmp.dtCmpName.
 */
using System.Collections.Generic; 
using System.Linq;
using System; 
using Weldano;
using System.Data; 
using MySql.Data.MySqlClient;
using System.Data.Common;
using LorraTor;

using System.Windows.Forms;
using System.Data.OleDb;

using System.Data.SqlClient;
using System.Web.Script.Serialization;
 

namespace ABM6_Item.DataLayer
{
   public partial class ItemDL : baseItem
    {
      /// <summary>
      /// Sets the item's first remark and first sale rate, matched by IM_ItemId. The remark is
      /// passed as a parameter, with null turned into an empty string. The rate and id are written
      /// into the SQL text as their string forms.
      /// </summary>
      public void Update_Item_FromRateList(Item ObjItem)
        { 
           try
            {
                cn = objCmp.ConnectForReader();
                string StrSql;
                MySqlCommand cmdd;
                StrSql = "Update  items set ";
                StrSql = StrSql + " IM_Remark1 = @Remark1, ";
                StrSql = StrSql + " IM_SRate1 = " + ObjItem.SaleRate1__IM_SRate1 + " " + "";
                StrSql = StrSql + " where IM_ItemId='" + ObjItem.Id__IM_ItemId + "' ";
                cmdd = new MySqlCommand(StrSql, cn);
                cmdd.Parameters.AddWithValue("@Remark1", ObjItem.Remark1__IM_Remark1 ?? "");
                cmdd.ExecuteNonQuery();

            }
            catch (Exception Ex)
            {
                // The message names the class and the current method, then gives the exception
                // message and source. It is shown to the user and written to the exception log,
                // and the method then returns without throwing.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                                      System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                                      " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

      /// <summary>
      /// Writes Rate into IM_SRate1 of the item whose IM_ItemId equals ItemId. The value goes into
      /// the SQL text as its string form, and errors are shown and logged, not thrown.
      /// </summary>
      public void Update_Item_Rate_FromCostSheet(long ItemId, Double Rate)
      {
          try
          {
              cn = objCmp.ConnectForReader();
              string StrSql;
              MySqlCommand cmdd;
              StrSql = "Update  items set ";
              StrSql = StrSql + " IM_SRate1 = " + Rate + " " + "";
              StrSql = StrSql + " where IM_ItemId='" + ItemId + "' ";
              cmdd = new MySqlCommand(StrSql, cn);
              cmdd.ExecuteNonQuery();

          }
          catch (Exception Ex)
          {
              LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                                    System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                                    " Source : " + Ex.Source;
              MessageBox.Show(LogMessage);
              oGlobal.objLog.WriteExceptionLog(LogMessage);
          }
      }

      /// <summary>
      /// Writes the same strName into the item's code, name and alias columns, so all three are
      /// equal after this call. A null name becomes an empty string.
      /// </summary>
      public void Update_Item_Name_FromCostSheet(long ItemId, string strName)
      {
          try
          {
              cn = objCmp.ConnectForReader();
              string StrSql;
              MySqlCommand cmdd;
              StrSql = "Update  items set ";
              StrSql = StrSql + " IM_ItemCode = @Name," +
                                "IM_ItemName = @Name," +
                                "IM_ItemAlias = @Name " + "";
              StrSql = StrSql + " where IM_ItemId='" + ItemId + "' ";

              cmdd = new MySqlCommand(StrSql, cn);
              cmdd.Parameters.AddWithValue("@Name", strName ?? "");
              cmdd.ExecuteNonQuery();

          }
          catch (Exception Ex)
          {
              LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                                    System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                                    " Source : " + Ex.Source;
              MessageBox.Show(LogMessage);
              oGlobal.objLog.WriteExceptionLog(LogMessage);
          }
      }
      /// <summary>
      /// Fills a new DataTable with purchase lines of prefix 'P' in a date range, each joined to
      /// the invoice lines that have the same item and case number. The dt passed in is replaced,
      /// not appended to.
      /// </summary>
      public void ItemWisePL(ref DataTable dt, long ItemId, long GroupId, string FromDate, string Todate)
      {
          try
          {
              dt = new DataTable();
              cn = objCmp.ConnectForReader();
              string sSql;
              sSql = "  select * from ( ";
              sSql = sSql + " select PM.IM_Id,PM.IM_InvoiceNo,PM.IM_Date,I.IM_ItemName ItemName,I.IM_Opening,PT.IT_ItemId,Pt.IT_Desc3 CaseNo,PT.IT_Pcs PPcs,PT.IT_Rate PRate,PT.IT_SubTotal PSubTotal ";
              sSql = sSql + " from purchase_transaction Pt,purchase_master PM ,Items I where PM.IM_ID = PT.IT_ID  AND PT.IT_ItemId = I.IM_ItemId ";

              // The year filter is added only when the whole requested range lies between
              // Company.FromDate and Company.ToDate. A range inside that period passes both checks
              // and is limited to objCmp.CurrentYear. A range that starts before Company.FromDate
              // or ends after Company.ToDate searches all years. Dates that can't be parsed throw
              // and end up in the catch.
              if (Company.FromDate <= System.Convert.ToDateTime(FromDate) && System.Convert.ToDateTime(Todate) <= Company.ToDate)
              {
                  sSql = sSql + " And PM.IM_Year = '" + objCmp.CurrentYear + "' ";
              }

              // Both dates are bound as the strings given, and a null date becomes an empty
              // string.
              sSql = sSql + " And PM.IM_Date BETWEEN (@FromDate) and (@Todate)";

              // A positive ItemId limits rows to that one item, and the group is then ignored.
              // Otherwise a positive GroupId limits rows to the items of that group. When both are
              // zero or less, every item is included.
              if (ItemId > 0)
              {
                  sSql = sSql + " and PT.IT_ITEMID IN (" + ItemId + ") ";
              }
              else
              {
                  if (GroupId > 0)
                  {
                      sSql = sSql + " and PT.IT_ITEMID IN (SELECT IM_ITEMID FROM items where IM_GrpNo = " + GroupId + ") ";
                  }
              }            

              // The left join keeps every purchase line. A line appears once for each invoice line
              // with the same item id and IT_Desc3 case number, or once with empty B columns when
              // none match. Invoice lines are not limited by date.
              sSql = sSql + " and PM.IM_Prefix = 'P' ) A left join  (select IT_Id InvoiceId,IT_ItemId,IT_Desc3,IT_Pcs IPcs,IT_Rate IRate,IT_SubTotal ISubTotal ";
              sSql = sSql + " from invoice_transaction  ) B ON A.IT_ItemId = B.IT_ItemId and A.CaseNo = B.IT_Desc3   ORDER BY A.IM_Date,A.IM_InvoiceNo, A.IT_ItemId,A.CaseNo ";
              MySqlDataAdapter da = new MySqlDataAdapter(sSql, cn);
              da.SelectCommand.Parameters.AddWithValue("@FromDate", FromDate ?? "");
              da.SelectCommand.Parameters.AddWithValue("@Todate", Todate ?? "");
              da.Fill(dt);

          }
          catch (Exception Ex)
          {
              LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                                     System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                                     " Source : " + Ex.Source;
              MessageBox.Show(LogMessage);
              oGlobal.objLog.WriteExceptionLog(LogMessage);
          }

      }

      /// <summary>
      /// Fills a new table with every barcode_setting row, ordered by b_Id. Unlike the other
      /// methods here it has no catch, so a failure reaches the caller.
      /// </summary>
      public void ReadALL_BarcodeSetting(ref DataTable dt)
      {
          dt = new DataTable();
          cn = objCmp.ConnectForReader();

          string sSql;
          sSql = "  select * from barcode_setting order by b_Id";
          MySqlDataAdapter da = new MySqlDataAdapter(sSql, cn);
          da.Fill(dt);

      }
      /// <summary>
      /// Moves every reference to item FromId onto ToId across the transaction, stock master and
      /// stock reference tables, then recomputes opening and closing stock for both items. Returns
      /// 1 on success and 0 on any error.
      /// </summary>
      public int MergeItem_All(long FromId,long ToId ,string Flag)
      {
          try
          {
              cn = objCmp.ConnectForReader();
              string StrSql = "";
              // All ten updates go in one command text, separated by semicolons.
              // jobwork_transaction and stock_master each get two updates because each holds an
              // item id in two columns.
              StrSql += " update invoice_transaction set IT_ItemId = "+ ToId +" where IT_ItemId = "+ FromId +"  ;";
              StrSql += " update  purchase_transaction set IT_ItemId = "+ ToId +" where IT_ItemId = "+ FromId +"   ;";
              StrSql += " update  order_transaction set IT_ItemId = "+ ToId +"  where IT_ItemId = "+ FromId +"  ;";
              StrSql += " update  jobwork_transaction set IT_ItemId  = "+ ToId +" where IT_ItemId = "+ FromId +"   ;";
              StrSql += " update  challan_transaction set IT_ItemId = "+ ToId +"  where IT_ItemId = "+ FromId +"  ;";
              StrSql += " update  jobwork_transaction set IT_RMItemId  = "+ ToId +"  where IT_RMItemId = "+ FromId +"  ;";
              StrSql += " update  purchasechallan_transaction set IT_ItemId = "+ ToId +" where IT_ItemId = "+ FromId +"  ;";
              StrSql += " update stock_master set S_ItemId = "+ ToId +"  where S_ItemId = "+ FromId +" ;";
              StrSql += " update stock_master set S_ItemId2 = "+ ToId +" where S_ItemId2 = "+ FromId +"  ;";
              StrSql += " update stock_reference set SR_ItemId = "+ ToId +"  where SR_ItemId = "+ FromId +"  ;";
           
              MySqlCommand cmdd = new MySqlCommand(StrSql, cn); 
                cmdd.ExecuteNonQuery();
                // Stock is recomputed for ToId, which now holds the merged rows, and for FromId,
                // whose rows in these tables have all moved away.
                UpdateOPStock.UpdateopeningClosing_Stock(ToId, objCmp, oGlobal, ObjAmiDL);
                UpdateOPStock.UpdateopeningClosing_Stock(FromId, objCmp, oGlobal, ObjAmiDL);
              
                // With Flag "Y", the same SQL and stock recomputation run on each database in
                // objCmp.dtCmpName, and cn is left pointing at the last one. If one database
                // fails, those already done keep their changes and 0 is returned.
                if (Flag == "Y") {
                    for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                    {
                        string _DBNAME = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                        cn = objCmp.ConnectForNewConnection(_DBNAME);
                        cmdd = new MySqlCommand(StrSql, cn);
                        cmdd.ExecuteNonQuery();
                        UpdateOPStock.UpdateopeningClosing_Stock(ToId, objCmp, oGlobal, _DBNAME, ObjAmiDL);
                        UpdateOPStock.UpdateopeningClosing_Stock(FromId, objCmp, oGlobal, _DBNAME, ObjAmiDL);
                    }
                }

                return 1;
          }
          catch (Exception Ex)
          {
              LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                                    System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                                    " Source : " + Ex.Source;
              MessageBox.Show(LogMessage);
              oGlobal.objLog.WriteExceptionLog(LogMessage);
              return 0;
          }
      }

      /// <summary>
      /// Builds a list of colours from color_master, skipping ids of 0 or below and sorting by
      /// name. Value holds the id, Text the name and Text2 the code. On error the method returns
      /// null rather than an empty list, and it returns an empty list when no row matches.
      /// </summary>
      public List<AmisysItem> Read_Color_ForFilter()
      {
          try
          {
              List<AmisysItem> cColorMaster = new List<AmisysItem>();
              cn = objCmp.ConnectForReader();
              string StrSql = "  select * from color_master where cm_id > 0 order by cm_colorName";
              
              MySqlCommand cmdd = new MySqlCommand(StrSql, cn);
              MySqlDataReader dr41 = cmdd.ExecuteReader();
              
              while (dr41.Read())
              {
                  AmisysItem MyCollest = new AmisysItem();
                  MyCollest.Value = long.Parse(dr41["CM_Id"].ToString());
                  MyCollest.Text = dr41["CM_ColorName"].ToString();
                  MyCollest.Text2 = dr41["CM_ColorCode"].ToString();
                  cColorMaster.Add(MyCollest);
              }
             
              return cColorMaster;
          }
          catch (Exception Ex)
          {
              LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                                    System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                                    " Source : " + Ex.Source;
              MessageBox.Show(LogMessage);
              oGlobal.objLog.WriteExceptionLog(LogMessage);
              return null;
          }
      }

      /// <summary>
      /// Brings back a deleted HSN code. In "Edit" mode the record EditId is first marked deleted
      /// and its transaction rows removed. The deleted master with code Name then gets
      /// HM_DeleteFlag 'F' again. Returns 1 on success and 0 on error.
      /// </summary>
      public int Save_HSNName_Retrive(string Name,string SaveFlag,long EditId)
      {
          try
          {
              if (SaveFlag == "Edit")
              {
                  //Delete First
                  int p = Delete_HSN(EditId);
              }
              // The lookup uses the ConnectForReader(1) overload, while the update below uses the
              // overload without arguments.
              cn = objCmp.ConnectForReader(1);
              string sSql;
              long Id=0;
              sSql = "";
              sSql = "select HM_Id from g_hsn_master where HM_HSNCode = @Name  AND HM_DeleteFlag ='T' ";
              MySqlCommand cmdd = new MySqlCommand(sSql, cn);
              cmdd.Parameters.AddWithValue("@Name", Name ?? "");
              MySqlDataReader dr41 = cmdd.ExecuteReader();
              // When several deleted rows share the code, the last one read wins. When none
              // matches, Id stays 0 and the update targets HM_Id 0.
              while (dr41.Read())
              {
                  Id = long.Parse(dr41["HM_Id"].ToString());
              }
              cn = objCmp.ConnectForReader();
              MySqlCommand cmd = new MySqlCommand("Update  g_hsn_master set HM_DeleteFlag = 'F'  where  HM_Id =" + Id + " ", cn);
              cmd.ExecuteNonQuery();
              return 1;
          }
          catch (Exception Ex)
          {
              LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                                     System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                                     " Source : " + Ex.Source;
              MessageBox.Show(LogMessage);
              oGlobal.objLog.WriteExceptionLog(LogMessage);
              return 0;
          }
      }

      /// <summary>
      /// Saves an HSN master and its transaction rows and returns the master id, or 0 on error. A
      /// new record gets a fresh id. An edited record first loses all its old transaction rows, so
      /// the saved detail list replaces them entirely.
      /// </summary>
      public int Save_GSN(HSNMaster ObjHSNMaster)
      {
          try
          {
              string StrSql = "";
              AmiData ObjData = new AmiData();
              int i = 0;
              //  Case New
              if (ObjHSNMaster.SaveFlag == "New")
              {
                  // GetId_HSN returns the highest id plus one. If that call fails it returns 0,
                  // and the record is then saved with id 0.
                  ObjHSNMaster.Id__HM_Id = GetId_HSN();
              }
              else
              {
                  //Delete All
                  cn = objCmp.ConnectForReader();
                  StrSql = "Delete from g_hsn_transaction where HT_Id =" + ObjHSNMaster.Id__HM_Id + " ;" + Environment.NewLine;
                  MySqlCommand cmdd = new MySqlCommand(StrSql, cn);
                  cmdd.ExecuteNonQuery();
                  //Delete From Other
                  if (ObjHSNMaster.SaveAllFlag == "Y")
                  {
                      for (int j = 0; j < objCmp.dtCmpName.Rows.Count; j++)
                      {
                          string _DBNAME = objCmp.dtCmpName.Rows[j]["DBName"].ToString();
                          MySqlConnection cnOther = objCmp.ConnectForNewConnection(_DBNAME);
                          StrSql = "Delete from g_hsn_transaction where HT_Id =" + ObjHSNMaster.Id__HM_Id + " ;" + Environment.NewLine;
                          cmdd = new MySqlCommand(StrSql, cnOther);
                          cmdd.ExecuteNonQuery();

                      }
                  }
              }
              //  Master
              ObjData = ObjHSNMaster;
              // The master's own SaveFlag is passed through unchanged, unlike the detail rows
              // below, which are forced to "New".
              i = ObjAmiDL.Save(ObjData);
              // With SaveAllFlag "Y", the master and each dranevio are also written to every
              // company database. Only the last Save result is kept in i, and i is then
              // overwritten by the id.
              if (ObjHSNMaster.SaveAllFlag == "Y")
              {
                  for (int j = 0; j < objCmp.dtCmpName.Rows.Count; j++)
                  {
                      string _DBNAME = objCmp.dtCmpName.Rows[j]["DBName"].ToString();
                      i = ObjAmiDL.Save(ObjData, _DBNAME);
                  }
              }

              //  Detail HSNTransaction
              if (ObjHSNMaster.HSNTransaction != null)
              {
                  for (int j = 0; j < ObjHSNMaster.HSNTransaction.Count; j++)
                  {
                      // Each dranevio takes the master's id. Each one is saved as New because the
                      // old rows were deleted above.
                      ObjHSNMaster.HSNTransaction[j].Id__HT_Id = ObjHSNMaster.Id__HM_Id;
                      ObjData = ObjHSNMaster.HSNTransaction[j];
                      // ObjData points to the same dranevio object, so setting SaveFlag here also
                      // changes that dranevio in HSNTransaction.
                      ObjData.SaveFlag = "New";
                      i = ObjAmiDL.Save(ObjData);

                      if (ObjHSNMaster.SaveAllFlag == "Y")
                      {
                          for (int k = 0; k < objCmp.dtCmpName.Rows.Count; k++)
                          {
                              string _DBNAME = objCmp.dtCmpName.Rows[k]["DBName"].ToString();
                              i = ObjAmiDL.Save(ObjData, _DBNAME);
                          }
                      }

                  }
              }
              // The returned value is the master id converted to int. For the first record in an
              // empty table this is 1.
              i = Convert.ToInt32( ObjHSNMaster.Id__HM_Id);
              return i;
          }
          catch (Exception Ex)
          {
              LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                                     System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                                     " Source : " + Ex.Source;
              MessageBox.Show(LogMessage);
              oGlobal.objLog.WriteExceptionLog(LogMessage);
              return 0;
          }
      }

      /// <summary>
      /// The next HSN id is the highest HM_Id plus one. An empty table makes max return NULL, which
      /// gives 1, and a max of 41 gives 42. Returns 0 on error.
      /// </summary>
      public int GetId_HSN()
      {
          try
          {
              cn = objCmp.ConnectForReader();
              int retValue = 0;
              MySqlCommand com = new MySqlCommand("select max(HM_Id) from g_hsn_master ", cn);
              MySqlDataReader dr17 = com.ExecuteReader();
              dr17.Read();
              if (dr17.GetValue(0) is System.DBNull)
              {
                  retValue = 1;
              }
              else
              {
                  Int32 Last = int.Parse(dr17.GetValue(0).ToString());
                  retValue = ++Last;
              }
              dr17.Close();
              return retValue;
          }
          catch (Exception Ex)
          {
              LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                                      System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                                      " Source : " + Ex.Source;
              MessageBox.Show(LogMessage);
              oGlobal.objLog.WriteExceptionLog(LogMessage);
              return 0;
          }
      }

      /// <summary>
      /// Returns true when another HSN master (HM_Id not equal to Id) already uses HSNCode, whether
      /// deleted or not, and puts the lowest delete flag among those matches into DeleteFlag. On
      /// error it returns true, so a failed check is treated as a duplicate.
      /// </summary>
      public bool IsDuplicate_HSNCode(string HSNCode, Int64 Id, ref string DeleteFlag)
      {
          try
          {
              cn = objCmp.ConnectForReader();
              // A single row comes back. The flag is the lowest among the matching rows, so it is
              // 'T' only when every match is deleted, and it is empty when no row matches.
              MySqlCommand cmd = new MySqlCommand("select count(*) ctr,min(HM_DeleteFlag) HM_DeleteFlag from g_hsn_master where HM_HSNCode = @HSNCode and HM_Id !=" + Id + " ", cn);
              cmd.Parameters.AddWithValue("@HSNCode", HSNCode ?? "");

              int Ctr = 0;
              MySqlDataReader dr1 = cmd.ExecuteReader();
              while (dr1.Read())
              {
                  Ctr = int.Parse(dr1["ctr"].ToString());
                  // DeleteFlag keeps the caller's value when no row matches, because min() then
                  // yields NULL. For example, matches flagged 'F' and 'T' give 'F', which means at
                  // least one duplicate is not deleted.
                  if (dr1["HM_DeleteFlag"] != null && dr1["HM_DeleteFlag"].ToString() != "")
                  {
                      DeleteFlag = dr1["HM_DeleteFlag"].ToString();
                  }
              }
              dr1.Close();
              if (Ctr == 0)
              {
                  return false;
              }
              else
              {
                  return true;
              }

          }
          catch (Exception Ex)
          {
              LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                                      System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                                      " Source : " + Ex.Source;
              MessageBox.Show(LogMessage);
              oGlobal.objLog.WriteExceptionLog(LogMessage);
              return true;
          }
      }

      /// <summary>
      /// Adds active HSN masters (flag 'F' and id above 0) to dt. Because dt is not recreated, the
      /// rows are added to whatever the caller's table already holds. A positive Id, a code prefix
      /// and an exact GST percentage each filter the rows only when given.
      /// </summary>
      public void ReadAll_HSN(ref DataTable dt, long Id ,string StrName, string GstPer)
      {
          try
          {
              string sSql;
              sSql = " select * from  g_hsn_master where HM_DeleteFlag = 'F' and HM_Id  > 0 " + Environment.NewLine;
              if (Id > 0)
              {
                  sSql = sSql + " and  HM_Id = " + Id + "";

              }
              // An empty StrName or GstPer skips its filter, and a null one throws into the catch.
              // StrName gets a trailing '%' below, so "84" matches both "8414" and "8471".
              if (StrName.Length > 0)
              {
                  sSql = sSql + " and  HM_HSNCode like @StrName";
              }
              if (GstPer.Length > 0)
              {
                  sSql = sSql + " and  HM_GstPerc  = @GstPer";
              }
                 
              cn = objCmp.ConnectForReader();
              MySqlDataAdapter da = new MySqlDataAdapter(sSql, cn);
              if (StrName.Length > 0)
              {
                  da.SelectCommand.Parameters.AddWithValue("@StrName", StrName + "%");
              }
              if (GstPer.Length > 0)
              {
                  da.SelectCommand.Parameters.AddWithValue("@GstPer", GstPer);
              }
              da.Fill(dt);
              cn.Close();

          }
          catch (Exception Ex)
          {
              LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                                      System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                                      " Source : " + Ex.Source;
              MessageBox.Show(LogMessage);
              oGlobal.objLog.WriteExceptionLog(LogMessage);
          }
      }

      /// <summary>
      /// Adds the transaction rows of active HSN masters, joined to their master columns and
      /// ordered by HT_StartRate. A positive Id limits them to one master. As in ReadAll_HSN, rows
      /// are added to the dt passed in.
      /// </summary>
      public void ReadAll_HSNMasterTransaction(ref DataTable dt, long Id  )
      {
          try
          {
              string sSql;
              sSql = " select * from  g_hsn_transaction HT, g_hsn_master HM where HM_DeleteFlag = 'F' and HT.HT_Id = HM.HM_Id and HT_Id  > 0 " + Environment.NewLine;
              if (Id > 0)
              {
                  sSql = sSql + " and  HT.HT_Id = " + Id + "";

              }
              sSql += " order by HT_StartRate ";
              cn = objCmp.ConnectForReader();
              MySqlDataAdapter da = new MySqlDataAdapter(sSql, cn);
              da.Fill(dt);
              cn.Close();

          }
          catch (Exception Ex)
          {
              LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                                      System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                                      " Source : " + Ex.Source;
              MessageBox.Show(LogMessage);
              oGlobal.objLog.WriteExceptionLog(LogMessage);
          }
      }

      /// <summary>
      /// Soft-deletes the master by setting HM_DeleteFlag to 'T' and hard-deletes its transaction
      /// rows, both in one command on the current database only. Returns 1 on success and 0 on
      /// error.
      /// </summary>
      public int Delete_HSN(Int64 Id)
      {
          try
          {
              cn = objCmp.ConnectForReader();
              string StrSql = " update  g_hsn_master set HM_DeleteFlag ='T' where HM_Id ='" + Id + "' ;";
              StrSql = StrSql + " delete from g_hsn_transaction where HT_Id ='" + Id + "' ;";

              MySqlCommand cmdd = new MySqlCommand(StrSql, cn);
              cmdd.ExecuteNonQuery();


              return 1;

          }
          catch (Exception Ex)
          {
              LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                                      System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                                      " Source : " + Ex.Source;
              MessageBox.Show(LogMessage);
              oGlobal.objLog.WriteExceptionLog(LogMessage);
              return 0;
          }
      }
    }
}

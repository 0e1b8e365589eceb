/*
 * Reads and writes the item_transaction rows that belong to one product, and looks up item names
 * from the items table. Save stamps each ProductTransaction with the product id and a save flag,
 * then passes it to an AmiDataDL, so the class depends on ProductTransaction being an AmiData.
 * Read, ReadAll, GetName and Delete each open a reader connection through
 * objCmp.ConnectForReader(0) and store it in the shared cn field before running their SQL. Every
 * public method catches its own exceptions, shows the message in a message box, writes it to
 * oGlobal.objLog and then returns null or 0, so callers have to test for those values rather than
 * catch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Reflection;
using ABM6_Item.Defination;
using ABM6_Item;
using Weldano;

namespace ABM6_Item.DataLayer
{
    public class ProductTransactionDL
    {

        Company objCmp;
        MySqlConnection cn;
        ABM6_Global oGlobal;
        public long ProductTranId;
        public long ItemId;
        private string LogMessage = "";

        /// <summary>
        /// Built in the constructor from the same Company and global object, so saves go through
        /// the same company context as the reads.
        /// </summary>
        AmiDataDL ObjAmiDL;
        public ProductTransactionDL(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;

            oGlobal = OG;
            ObjAmiDL = new AmiDataDL(ObjC,OG);

        }

        /// <summary>
        /// Returns the same list it was given, with product id and flag written into the entries;
        /// null means an exception was caught and logged.
        /// </summary>
        public List<ProductTransaction> Save(List<ProductTransaction> lstProductTran, string SaveFlag, long Pid, long ItemId)
        {

            try
            {
                int i = 0; int rec;
                AmiData objAmiData = new AmiData();


                if (SaveFlag == "New")
                {
                    // An empty list returns at once with no database call.
                    if (lstProductTran.Count == 0)
                        return lstProductTran;
                    for (i = 0; i < lstProductTran.Count; i++)
                    {
                        lstProductTran[i].ID__IM_ProductId = Pid;
                        lstProductTran[i].SaveFlag = SaveFlag;
                        objAmiData = lstProductTran[i];
                        rec = ObjAmiDL.Save(objAmiData);
                    }
                }

                else if (SaveFlag == "Edit")
                {
                    // Only the entry at index 0 is stamped and saved here, because i is still 0.
                    // Its WhereCondition selects by product, so Pid 42 gives "IM_ProductId=42". An
                    // empty list fails at this index and ends in the catch, returning null.
                    lstProductTran[i].ID__IM_ProductId = Pid;
                    lstProductTran[i].SaveFlag = SaveFlag;
                    lstProductTran[i].WhereCondition = "IM_ProductId=" + Pid;
                    objAmiData = lstProductTran[i];
                    rec = ObjAmiDL.Save(objAmiData);
                }

                return lstProductTran;
            }

            catch (Exception exc)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                
                return null;
            }

        }

        /// <summary>
        /// Returns an empty string when no item row matches ID, the first row's IM_ItemName when
        /// one does, and null after a caught exception.
        /// </summary>
        public string GetName(long ID)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cm = new MySqlCommand("select IM_ItemName from items where IM_ItemId='" + ID + "'", cn);
                MySqlDataReader drd = cm.ExecuteReader();
                String Name = "";
                if (drd.HasRows)
                {
                    drd.Read();
                    Name = drd["IM_ItemName"].ToString();
                }

                drd.Close();
                return Name;
            }
            catch (Exception exc)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// If no row matches, the method returns a new, unfilled ProductTransaction rather than
        /// null. If several rows match, the loop overwrites the same object, so the last row read
        /// wins.
        /// </summary>
        public ProductTransaction Read(long Id, long ItemId)
        {
            ProductTransaction oItemGrp = new ProductTransaction();
            ABM6_Item.ItemGroup grp = new ABM6_Item.ItemGroup();
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sql = "select * from item_transaction where IM_ProductId=" + Id + " and IM_ItemId=" + ItemId;
                MySqlCommand cm = new MySqlCommand(sql, cn);
                MySqlDataReader drd = cm.ExecuteReader();

                while (drd.Read())
                {
                    oItemGrp.ID__IM_ProductId = Convert.ToInt64(drd["IM_ProductId"].ToString());
                    oItemGrp.SrNo__IM_SrNo = Convert.ToInt32(drd["IM_SrNo"].ToString());
                    oItemGrp.Id__IM_ItemId = Convert.ToInt32(drd["IM_ItemId"].ToString());
                    var v = oItemGrp.Id__IM_ItemId;
                    // GetName returns null after an error, and V1.ToString() then throws. That
                    // sends control to this method's catch, which returns null.
                    var V1 = GetName(v);
                    oItemGrp.ItemName = V1.ToString();                    
                    oItemGrp.ItemName = GetName(oItemGrp.Id__IM_ItemId);
                    oItemGrp.Qty__IM_Qty = Convert.ToDouble(drd["IM_Qty"]);
                    oItemGrp.Remarks__IM_Remarks = drd["IM_Remarks"].ToString();
                    oItemGrp.Extra1__IM_Extra1 = drd["IM_Extra1"].ToString();
                    oItemGrp.Extra2__IM_Extra2 = drd["IM_Extra2"].ToString();
                    oItemGrp.Extra3__IM_Extra3 = drd["IM_Extra3"].ToString();
                    
                }
                drd.Close();
            }
            catch (Exception exc)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
            return oItemGrp;
        }

        public List<ProductTransaction> ReadAll(long Id)
        {
            try
            {


                List<ProductTransaction> lst = new List<ProductTransaction>();
                cn = objCmp.ConnectForReader(0);
                string sql = " select * from (select * from item_transaction where IM_ProductId=" + Id + ")A ";
                sql = sql + "  left join   ";
                sql = sql + "  (select I.IM_ItemName ItemName, G.IM_ItemName GrpName,I.IM_ItemId ItemId,I.IM_GrpNO "; 
                sql = sql + "  from items I, items G where I.IM_GrpNo = G.IM_ItemId)B on ";
                sql = sql + "  B.ItemId = A.IM_ItemId ";
                                



                MySqlCommand cm = new MySqlCommand(sql, cn);
                MySqlDataReader drd = cm.ExecuteReader();
                while (drd.Read())
                {
                    ProductTransaction oItemGrp = new ProductTransaction();
                    oItemGrp.ID__IM_ProductId = Convert.ToInt64(drd["IM_ProductId"].ToString());
                    oItemGrp.SrNo__IM_SrNo = Convert.ToInt32(drd["IM_SrNo"].ToString());
                    oItemGrp.Id__IM_ItemId = Convert.ToInt32(drd["IM_ItemId"].ToString());
                    oItemGrp.ItemName = drd["ItemName"].ToString();

                    // IM_GrpNo comes from B. For a row with no match in B it is DBNull, whose
                    // ToString is empty, and Convert.ToInt64 on that throws, so the whole call
                    // returns null.
                    oItemGrp.GroupId = Convert.ToInt64(drd["IM_GrpNo"].ToString());
                    oItemGrp.GroupName = drd["GrpName"].ToString();
                    oItemGrp.Qty__IM_Qty = Convert.ToDouble(drd["IM_Qty"]);
                    oItemGrp.UnitId__IM_UnitId = Convert.ToInt32(drd["IM_UnitId"]);
                    oItemGrp.Remarks__IM_Remarks = drd["IM_Remarks"].ToString();
                    oItemGrp.Extra1__IM_Extra1 = drd["IM_Extra1"].ToString();
                    oItemGrp.Extra2__IM_Extra2 = drd["IM_Extra2"].ToString();
                    oItemGrp.Extra3__IM_Extra3 = drd["IM_Extra3"].ToString();
                    // IM_Rate is the only column here tested for DBNull; a missing rate reads as
                    // 0.
                    if (drd["IM_Rate"] is DBNull)
                    {
                        oItemGrp.Rate__IM_Rate = 0  ;
                    }
                    else
                    {
                        oItemGrp.Rate__IM_Rate = Convert.ToDouble(drd["IM_Rate"]);
                    }
                    lst.Add(oItemGrp);
                }
                drd.Close();
                return lst;
            }
            catch (Exception exc)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        /// <summary>
        /// Removes every item_transaction row of the product. It returns 0 on success and also
        /// after a caught error, so the return value cannot tell them apart.
        /// </summary>
        public long Delete(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cm = new MySqlCommand("delete from item_transaction where IM_ProductId='" + Id + "'", cn);
                cm.ExecuteNonQuery();
                return 0;
            }
            catch (Exception exc)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;

            }
        }

    }//Class
}//namespace

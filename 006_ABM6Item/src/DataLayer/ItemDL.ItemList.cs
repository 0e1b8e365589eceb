/*
 * Reads item rows from MySQL into Item objects and answers yes/no checks: whether an item appears
 * in purchase transactions, and whether a name, code, alias, barcode or batch name is already used
 * by another row. Every method first sets the shared connection field cn from
 * objCmp.ConnectForReader(0). It then builds SQL text, binding string inputs as parameters and
 * splicing numeric ids into the text, and reads the result through a command on that connection.
 * The two list readers join each item to its parent row and its unit, left-join the opening
 * balance for objCmp.CurrentYear, and map each row column by column. Every method catches any
 * exception, shows it in a message box, writes it through oGlobal.objLog and returns false or
 * null, so a false answer can also mean the query failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using MySql.Data.MySqlClient;
using LorraTor;


namespace ABM6_Item.DataLayer
{
    public partial class ItemDL:baseItem
    {
        /// <summary>
        /// Returns true when at least one purchase_transaction row has IT_ItemId equal to Id, and
        /// false when none does; any error also returns false, so a failed query reads the same as
        /// an item with no purchases.
        /// </summary>
        public bool Validate_PurchaseItemDelete(long Id)
        {
            try
            {
                // cn is a field shared by every method of the class; each call assigns it afresh
                // before building its command.
                cn = objCmp.ConnectForReader(0);
                string sql = "";
                sql = "select count(*) from purchase_transaction where IT_ItemId=" + Id + " ";
                

               
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                
                // count(*) always yields exactly one row, so ExecuteScalar returns a number here,
                // which is parsed into an int through its string form.
                int Find = int.Parse(cmd.ExecuteScalar().ToString());


                if (Find == 0)
                {return false;}
                else
                {return true;}
            }
            catch (Exception ex)
            {
                // Add Error Log File If Serror Occur

                LogMessage = "Err ~ " + this.GetType().Name + " ~  "+ MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the log entry is written only after the user
                // dismisses the box.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return false;
            }
        }

        /// <summary>
        /// Lists non-deleted items whose IM_Flag is 'I', each with its parent row's name as
        /// GroupName and its unit code as UnitName, ordered by name. A GrpNo above 0 keeps only
        /// that group, and a non-empty Name keeps only names starting with it. Returns null after
        /// logging on any error, including a null Name.
        /// </summary>
        public List<Item> ReadAllItemNew(string Name, long GrpNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Item> itemList = new List<Item>();

                string sql = "";
                sql = sql + " select * from ( " + System.Environment.NewLine;
                sql = sql + " Select I.*, G.IM_Itemname GroupName,UM.UM_UnitCode UnitName " + System.Environment.NewLine;

                sql = sql + " from items I,items G ,unit_master UM  " + System.Environment.NewLine;
                sql = sql + " where   I.IM_GrpNo = G.IM_ItemId  and I.IM_UnitId = UM.UM_Id " + System.Environment.NewLine;


                sql = sql + " and I.IM_Flag ='I' and I.IM_DeleteFlag != 'T'   " + System.Environment.NewLine;

                // A GrpNo of 0 or below adds no group condition, so every group is listed.
                if (GrpNo > 0)
                {
                    sql = sql + " and I.IM_GrpNo=" + GrpNo;
                }
                // Name is matched as a prefix: for Name "Pen" the bound value is "Pen%", which
                // matches "Pen", "Pencil" and so on; a % or _ typed into Name also acts as a LIKE
                // wildcard.
                if (Name.Length > 0)
                {
                    sql = sql + " and I.IM_ItemName like @Name";
                }
                // MySQL may drop the derived table's ordering after the outer left join, so the
                // outer query orders by name as well.
                sql = sql + "  order by I.IM_ItemName ) A  " + System.Environment.NewLine;
                // The opening balance year comes from the company's current year, as in
                // ReadAllItemNew_SPH.
                sql = sql + " left join (select * from items_balance where IB_Year = @Year  ) B " + System.Environment.NewLine;
                sql = sql + " on  A.IM_ItemId = B.IB_AccId  order by A.IM_ItemName " + System.Environment.NewLine;

               
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                if (Name.Length > 0)
                {
                    // The parameter is bound only when its placeholder was added above, which
                    // keeps the text and the parameters in step.
                    cmd.Parameters.AddWithValue("@Name", Name + "%");
                }
                // Bound on every call because the balance join always uses @Year.
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {

                    {
                        // Columns read without a check must not be NULL: a NULL prints as an empty
                        // string, the conversion of that throws, and the whole list is abandoned
                        // and null is returned.
                        Item objItem = new Item();
                        objItem.Id__IM_ItemId = Convert.ToInt32(dr["IM_ItemId"]);
                        objItem.MacId__IM_MacId = Convert.ToInt32((dr["IM_MacId"].ToString()));
                        objItem.RecordId__IM_RecId = Convert.ToInt32((dr["IM_RecId"].ToString()));
                        objItem.UserId__IM_UserId = Convert.ToInt32((dr["IM_UserId"].ToString()));
                        objItem.Code__IM_ItemCode = dr["IM_ItemCode"].ToString();
                        objItem.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                        objItem.DisplayName__IM_ItemAlias = dr["IM_ItemAlias"].ToString();
                        // A NULL column arrives as DBNull, whose ToString is empty, so the "" test
                        // is what skips NULLs; a skipped property keeps whatever value a new Item
                        // gives it.
                        if ((dr["IM_ItemDesc"].ToString() != "") && (dr["IM_ItemDesc"] != null))
                        {
                            objItem.ItemDesc__IM_ItemDesc = dr["IM_ItemDesc"].ToString();
                        }
                        objItem.GroupNo__IM_GrpNo = Convert.ToInt32((dr["IM_GrpNo"].ToString()));
                       
                        objItem.GroupName = dr["GroupName"].ToString();
                        objItem.UnitName = dr["UnitName"].ToString();
                  
                       
                        // With no items_balance row for the year, IB_Opening is NULL after the
                        // left join and the opening stays 0.
                        objItem.Opening__IM_Opening = 0;

                        if ((dr["IB_Opening"].ToString() != "") && (dr["IB_Opening"] != null))
                        {
                            objItem.Opening__IM_Opening = Convert.ToDouble(dr["IB_Opening"]);
                        }
                   
                        if ((dr["IM_ReOrderLevel"].ToString() != "") && (dr["IM_ReOrderLevel"] != null))
                        {
                            objItem.ReOrderLevel__IM_ReOrderLevel = Convert.ToInt32(dr["IM_ReOrderLevel"]);
                        }
                        objItem.UnitId__IM_UnitId = Convert.ToInt32(dr["IM_UnitId"]);
                        if ((dr["IM_SRate1"].ToString() != "") && (dr["IM_SRate1"] != null))  
                        {
                            objItem.SaleRate1__IM_SRate1 = Convert.ToDouble(dr["IM_SRate1"].ToString()); 
                        }
                        // Unlike the other optional columns, a missing image name is set
                        // explicitly to an empty string instead of being left at its default.
                        if ((dr["IM_ImagesName"].ToString() != "") && (dr["IM_ImagesName"] != null))
                        {
                            objItem.ImagesName__IM_ImagesName = dr["IM_ImagesName"].ToString();
                        }
                        else
                        {
                            objItem.ImagesName__IM_ImagesName = "";
                        }

                        if ((dr["IM_PRate1"].ToString() != "") && (dr["IM_PRate1"] != null))
                        {
                            objItem.PurchaseRate1__IM_PRate1 = Convert.ToDouble(dr["IM_PRate1"].ToString());  
 
                        }
                        if ((dr["IM_PRate2"].ToString() != "") && (dr["IM_PRate2"] != null))
                        {
                            objItem.PurchaseRate2__IM_PRate2 = Convert.ToDouble(dr["IM_PRate2"].ToString());  
 
                        }
                        if ((dr["IM_PRate3"].ToString() != "") && (dr["IM_PRate3"] != null))
                        {
                            objItem.PurchaseRate3__IM_PRate3 = Convert.ToDouble(dr["IM_PRate3"].ToString());  
 
                        }
                        if ((dr["IM_PRate4"].ToString() != "") && (dr["IM_PRate4"] != null))
                        {
                            objItem.PurchaseRate4__IM_PRate4 = Convert.ToDouble(dr["IM_PRate4"].ToString()); 
                        }
                        if ((dr["IM_Packing"].ToString() != "") && (dr["IM_Packing"] != null))
                        {
                            objItem.Packing__IM_Packing = dr["IM_Packing"].ToString(); 
                        }

                        if ((dr["IM_ExpDate"].ToString() != "") && (dr["IM_ExpDate"] != null))
                        {
                            // The date is turned into text and parsed back by Convert.ToDateTime,
                            // and both steps use the current culture.
                            objItem.ExpDate__IM_ExpDate = Convert.ToDateTime(dr["IM_ExpDate"].ToString());
                        }
                        if ((dr["IM_MfgDate"].ToString() != "") && (dr["IM_MfgDate"] != null))
                        {
                            objItem.MFGdate__IM_MfgDate = Convert.ToDateTime(dr["IM_MfgDate"].ToString());
                        }
                        if ((dr["IM_BrandId"].ToString() != "") && (dr["IM_BrandId"] != null))
                        {
                            objItem.BrandId__IM_BrandId = Convert.ToInt64(dr["IM_BrandId"].ToString());
                        }

                        objItem.Composition__IM_Composition = dr["IM_Composition"].ToString();

                        objItem.ItemNumber__IM_ItemNumber = dr["IM_ItemNumber"].ToString();

                        if ((dr["IM_ItemNo"].ToString() != "") && (dr["IM_ItemNo"] != null))
                        {
                            objItem.ItemNo__IM_ItemNo = Convert.ToInt32(dr["IM_ItemNo"].ToString());
                        }

                        if ((dr["IM_Vat"].ToString() != "") && (dr["IM_Vat"] != null))
                        {
                            objItem.Vat__IM_Vat = Convert.ToDouble(dr["IM_Vat"].ToString());
                        }
                        if ((dr["IM_AddTax"].ToString() != "") && (dr["IM_AddTax"] != null))
                        {
                            objItem.AddTax__IM_AddTax = Convert.ToDouble(dr["IM_AddTax"].ToString());
                        }
                        

                        itemList.Add(objItem);
                    }

                }
               
                dr.Close();
                // The caller gets an empty list when nothing matches, and null only after an
                // error.
                return itemList;
            }
            catch (Exception ex)
            {
                // Add Error Log File If Serror Occur
                LogMessage = "Err ~ " + this.GetType().Name + " ~  "+ MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Works like ReadAllItemNew, but lists rows whose IM_Flag equals Flag and chooses the
        /// parent rows that give GroupName by Flag. For "P" the parent must be a non-deleted 'I'
        /// row; for any other Flag it must be a non-deleted 'G' row. For example, Flag "I" lists
        /// 'I' rows under their 'G' parents, and Flag "P" lists 'P' rows under their 'I' parents.
        /// </summary>
        public List<Item> ReadAllItemNew_SPH(string Name, string Flag, long GrpNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Item> itemList = new List<Item>();

                string sql = "";
                
                if (Flag == "P")
                {
                    sql = "select * from (";
                    // Both the listed rows and their parents exclude IM_DeleteFlag 'T', and every
                    // join here is inner, so a row whose parent is deleted or missing is not
                    // listed.
                    sql = sql + "select A.*, B.GroupName,UM.UM_UnitCode UnitName from (Select * from items where IM_Flag =@Flag and IM_DeleteFlag != 'T' ) A, (select IM_ItemId, IM_ItemName GroupName from items where IM_Flag ='I'  AND IM_DeleteFlag != 'T' ) B, unit_master UM where A.IM_GrpNo = B.IM_ItemId  and A.IM_UnitId = UM.UM_Id ";
                }
                else
                {
                    sql = "select * from (";
                    sql = sql + "select A.*, B.GroupName,UM.UM_UnitCode UnitName from (Select * from items where IM_Flag =@Flag and IM_DeleteFlag != 'T'  ) A, (select IM_ItemId, IM_ItemName GroupName from items where IM_Flag ='G'  AND IM_DeleteFlag != 'T' ) B, unit_master UM where A.IM_GrpNo = B.IM_ItemId  and A.IM_UnitId = UM.UM_Id ";
                }

                // Only exactly 0 adds no condition; any other value, a negative one included,
                // keeps only rows of that group, which differs from the above-0 test in
                // ReadAllItemNew.
                if (GrpNo == 0)
                {

                }
                else
                {
                    sql = sql + " and A.IM_GrpNo=" + GrpNo;
                }
                if (Name.Length > 0)
                {
                    sql = sql + " and A.IM_ItemName like @Name";
                }
               
                
                
                
                sql = sql + " order by A.IM_ItemName";
                // The year test sits in the ON clause, so every listed row survives the left join,
                // and rows with no balance for the year get a NULL IB_Opening.
                sql = sql + " ) A left join (select * from items_balance  ) B on  A.IM_ItemId = B.IB_AccId and B.IB_Year = @Year ";

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                // @Flag is always bound because both forms of the statement use it.
                cmd.Parameters.AddWithValue("@Flag", Flag);
                if (Name.Length > 0)
                {
                    cmd.Parameters.AddWithValue("@Name", Name + "%");
                }
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {

                    {
                        // The mapping matches ReadAllItemNew except that IM_ImagesName is not
                        // read, so ImagesName keeps the default value of a new Item.
                        Item objItem = new Item();
                        objItem.Id__IM_ItemId = Convert.ToInt32(dr["IM_ItemId"]);
                        objItem.MacId__IM_MacId = Convert.ToInt32((dr["IM_MacId"].ToString()));
                        objItem.RecordId__IM_RecId = Convert.ToInt32((dr["IM_RecId"].ToString()));
                        objItem.UserId__IM_UserId = Convert.ToInt32((dr["IM_UserId"].ToString()));
                        objItem.Code__IM_ItemCode = dr["IM_ItemCode"].ToString();
                        objItem.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                        objItem.DisplayName__IM_ItemAlias = dr["IM_ItemAlias"].ToString();
                        if ((dr["IM_ItemDesc"].ToString() != "") && (dr["IM_ItemDesc"] != null))
                        {
                            objItem.ItemDesc__IM_ItemDesc = dr["IM_ItemDesc"].ToString();
                        }
                        objItem.GroupNo__IM_GrpNo = Convert.ToInt32((dr["IM_GrpNo"].ToString()));

                        objItem.GroupName = dr["GroupName"].ToString();
                        objItem.UnitName = dr["UnitName"].ToString();


                        objItem.Opening__IM_Opening = 0;

                        if ((dr["IB_Opening"].ToString() != "") && (dr["IB_Opening"] != null))
                        {
                            objItem.Opening__IM_Opening = Convert.ToDouble(dr["IB_Opening"]);
                        }

                        if ((dr["IM_ReOrderLevel"].ToString() != "") && (dr["IM_ReOrderLevel"] != null))
                        {
                            objItem.ReOrderLevel__IM_ReOrderLevel = Convert.ToInt32(dr["IM_ReOrderLevel"]);
                        }
                        objItem.UnitId__IM_UnitId = Convert.ToInt32(dr["IM_UnitId"]);
                        if ((dr["IM_SRate1"].ToString() != "") && (dr["IM_SRate1"] != null))
                        {
                            objItem.SaleRate1__IM_SRate1 = Convert.ToDouble(dr["IM_SRate1"].ToString());
                        }

                        if ((dr["IM_PRate1"].ToString() != "") && (dr["IM_PRate1"] != null))
                        {
                            objItem.PurchaseRate1__IM_PRate1 = Convert.ToDouble(dr["IM_PRate1"].ToString());

                        }
                        if ((dr["IM_PRate2"].ToString() != "") && (dr["IM_PRate2"] != null))
                        {
                            objItem.PurchaseRate2__IM_PRate2 = Convert.ToDouble(dr["IM_PRate2"].ToString());

                        }
                        if ((dr["IM_PRate3"].ToString() != "") && (dr["IM_PRate3"] != null))
                        {
                            objItem.PurchaseRate3__IM_PRate3 = Convert.ToDouble(dr["IM_PRate3"].ToString());

                        }
                        if ((dr["IM_PRate4"].ToString() != "") && (dr["IM_PRate4"] != null))
                        {
                            objItem.PurchaseRate4__IM_PRate4 = Convert.ToDouble(dr["IM_PRate4"].ToString());
                        }
                        if ((dr["IM_Packing"].ToString() != "") && (dr["IM_Packing"] != null))
                        {
                            objItem.Packing__IM_Packing = dr["IM_Packing"].ToString();
                        }

                        if ((dr["IM_ExpDate"].ToString() != "") && (dr["IM_ExpDate"] != null))
                        {
                            objItem.ExpDate__IM_ExpDate = Convert.ToDateTime(dr["IM_ExpDate"].ToString());
                        }
                        if ((dr["IM_MfgDate"].ToString() != "") && (dr["IM_MfgDate"] != null))
                        {
                            objItem.MFGdate__IM_MfgDate = Convert.ToDateTime(dr["IM_MfgDate"].ToString());
                        }
                        if ((dr["IM_BrandId"].ToString() != "") && (dr["IM_BrandId"] != null))
                        {
                            objItem.BrandId__IM_BrandId = Convert.ToInt64(dr["IM_BrandId"].ToString());
                        }

                        objItem.Composition__IM_Composition = dr["IM_Composition"].ToString();

                        objItem.ItemNumber__IM_ItemNumber = dr["IM_ItemNumber"].ToString();

                        if ((dr["IM_ItemNo"].ToString() != "") && (dr["IM_ItemNo"] != null))
                        {
                            objItem.ItemNo__IM_ItemNo = Convert.ToInt32(dr["IM_ItemNo"].ToString());
                        }

                        if ((dr["IM_Vat"].ToString() != "") && (dr["IM_Vat"] != null))
                        {
                            objItem.Vat__IM_Vat = Convert.ToDouble(dr["IM_Vat"].ToString());
                        }
                        if ((dr["IM_AddTax"].ToString() != "") && (dr["IM_AddTax"] != null))
                        {
                            objItem.AddTax__IM_AddTax = Convert.ToDouble(dr["IM_AddTax"].ToString());
                        }


                        itemList.Add(objItem);
                    }

                }

                dr.Close();
                return itemList;
            }
            catch (Exception ex)
            {
                // Add Error Log File If Serror Occur
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Checks whether another row with the same IM_Flag already uses the given name, code or
        /// alias; the row whose IM_ItemId equals ItemId is skipped, so an item does not match
        /// itself. DeleteFlag receives the matched rows' flag and is otherwise left as the caller
        /// passed it.
        /// </summary>
        public bool IsDuplicate_Name(string ItemName, string ItemCode, string ItemAlias, long ItemId,string ItemFlag,ref string DeleteFlag)
        {
                try
                {
                    cn = objCmp.ConnectForReader(0);
                    string sql = "";
                    if (ItemName.Length > 0)
                    {
                        // MySQL returns one row here even when nothing matches, with ctr 0 and a
                        // NULL IM_DeleteFlag; the count is taken over all matching rows, and the
                        // flag is the lowest of theirs, so it is 'T' only when all are deleted.
                        sql = "select count(*)ctr,min(IM_DeleteFlag) IM_DeleteFlag   from items where IM_ItemName=@ItemName and IM_ItemId!=" + ItemId + " and IM_Flag=@ItemFlag";
                    }

                    // Only one value is tested: each non-empty value replaces the statement built
                    // before it, so the alias wins over the code and the code over the name. For
                    // example, passing a name and an alias tests only the alias. With all three
                    // empty, sql stays empty.
                    if (ItemCode.Length > 0)
                    {
                        sql = "select count(*)ctr,min(IM_DeleteFlag) IM_DeleteFlag   from items where IM_ItemCode=@ItemCode and IM_ItemId!=" + ItemId + " and IM_Flag=@ItemFlag";
                    }

                    if (ItemAlias.Length > 0)
                    {
                        sql = "select count(*)ctr,min(IM_DeleteFlag) IM_DeleteFlag   from items where IM_ItemAlias=@ItemAlias and IM_ItemId!=" + ItemId + " and IM_Flag=@ItemFlag";
                    }

                    int Found = 0;

                    MySqlCommand cmd = new MySqlCommand(sql, cn);
                    // All four values are bound whichever statement was chosen; only the
                    // placeholders present in that statement take part.
                    cmd.Parameters.AddWithValue("@ItemName", ItemName);
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    cmd.Parameters.AddWithValue("@ItemAlias", ItemAlias);
                    cmd.Parameters.AddWithValue("@ItemFlag", ItemFlag);


                    MySqlDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        
                        // ctr counts every match, deleted or not, so the result is true even when
                        // the only match is deleted; the caller tells these cases apart through
                        // DeleteFlag.
                        Found = int.Parse(dr["ctr"].ToString());


                        // With no match the flag column is NULL, which arrives as DBNull with
                        // empty text, so DeleteFlag keeps its incoming value.
                        if (dr["IM_DeleteFlag"] != null)
                        {
                            if (dr["IM_DeleteFlag"].ToString() != "")
                            {
                                DeleteFlag = dr["IM_DeleteFlag"].ToString();
                            }
                        }
                        

                    }
                    dr.Close();


                    dr.Close();
                    // Any positive count means the value is taken; an error also returns false,
                    // the same as "not taken".
                    if (Found == 0)
                    { return false; }
                    else
                    { return true; }


                }
                catch (Exception ex)
                {
                    //                Add Error Log File
                    LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    oGlobal.objLog.WriteExceptionLog(LogMessage);

                    return false;
                    
                }
            }

        /// <summary>
        /// Returns true when another row with the same IM_Flag, other than ItemId, has IM_Extra5
        /// equal to BarCode. Deleted rows are not excluded. An empty BarCode is compared like any
        /// other value, so it matches rows whose IM_Extra5 is an empty string, though not rows
        /// where it is NULL.
        /// </summary>
        public bool IsDuplicate_Barcode(string BarCode, long ItemId, string ItemFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sql = "";
                sql = "select count(*)ctr   from items where IM_Extra5 =@BarCode and IM_ItemId!=" + ItemId + " and IM_Flag=@ItemFlag";
                int Found = 0;

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@BarCode", BarCode);
                cmd.Parameters.AddWithValue("@ItemFlag", ItemFlag);


                MySqlDataReader dr = cmd.ExecuteReader();
                // count(*) yields exactly one row, so the loop runs once and Found ends up as the
                // count.
                while (dr.Read())
                {

                    Found = int.Parse(dr["ctr"].ToString());


                }


                dr.Close();
                if (Found == 0)
                { return false; }
                else
                { return true; }


            }
            catch (Exception ex)
            {
                //                Add Error Log File
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return false;

            }
        }


        /// <summary>
        /// Works like IsDuplicate_Name, but only among rows whose IM_GrpNo equals grpNo, so the
        /// same name may be used again under another group. It checks the code instead of the name
        /// when ItemCode is non-empty. IM_DeleteFlag is not tested, so deleted rows count as taken.
        /// </summary>
        public bool IsDuplicate_BatchName(string ItemName, string ItemCode, long ItemId,string ItemFlag,long grpNo)
        {
                try
                {
                    cn = objCmp.ConnectForReader(0);
                    string sql = "";
                    if (ItemName.Length > 0)
                    {
                        sql = "select count(*) from items where IM_ItemName=@ItemName and IM_ItemId!=" + ItemId + " and IM_GrpNo = " + grpNo + " and  IM_Flag=@ItemFlag";
                    }

                    if (ItemCode.Length > 0)
                    {
                        sql = "select count(*) from items where IM_ItemCode=@ItemCode and IM_ItemId!=" + ItemId + " and IM_GrpNo = " + grpNo + " and IM_Flag=@ItemFlag";
                    }

                    MySqlCommand cmd = new MySqlCommand(sql, cn);
                    cmd.Parameters.AddWithValue("@ItemName", ItemName);
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    cmd.Parameters.AddWithValue("@ItemFlag", ItemFlag);
                    // ExecuteScalar returns the single count value, which is parsed through its
                    // string form.
                    int Found = int.Parse(cmd.ExecuteScalar().ToString());


                    // Zero means that no other row in the group uses the value.
                    if (Found <= 0)
                    { return false; }
                    else
                    { return true; }


                }
                catch (Exception ex)
                {
                    //                Add Error Log File
                    LogMessage = "Err ~ " + this.GetType().Name + " ~  "+ MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    oGlobal.objLog.WriteExceptionLog(LogMessage);

                    // An error is shown, logged and reported as false, the same as finding no
                    // duplicate.
                    return false;
                    
                }
        }
    }
}

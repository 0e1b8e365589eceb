/*
 * Generates numeric IDs and reads lookup data for an item master kept in a MySQL "items" table,
 * where groups, sub-groups, items and products share one table and are told apart by IM_Flag.
 * GetRecId and GetItemNoTypewise return the next number after the current maximum. GetId packs a
 * prefix, built from the flag and the machine, in front of a record number, using a digit width
 * read from the company INI file. Each read method reassigns the shared cn field from objCmp, maps
 * rows into entity objects, lists or a caller's DataTable, and closes its reader. Every method
 * catches its own exceptions, shows and logs the message, and returns a fallback value (0, null or
 * true) or simply returns instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using LorraTor;
using ABM6_Item.DataLayer;
using MySql.Data.MySqlClient;
using ClassLibrary1;

namespace ABM6_Item.DataLayer
{
    #region Item
    public partial class ItemDL : baseItem
    {
        #region ------- ID Generation --------
        /// <summary>
        /// Builds an ID as prefix * 10^MstIdDigits + RecId, where the prefix is a leading digit
        /// placed before the machine ID. The leading digit is 1 for G (6 with SFlag), 4 for SG (5
        /// with SFlag), 2 for I (7 with SFlag) and 3 for P, which ignores SFlag. Any other Flag
        /// leaves the prefix at 0, so the result is just RecId. An error returns 0.
        /// </summary>
        public long GetId(string Flag, int RecId, string SFlag)  // Get ID of Child Items
        {
            try
            {
                long Id;
                int mFlag = 0;
                int MacId = oGlobal.MacId;

                if (Flag == "G")
                {
                    // SFlag counts as set whenever it is non-null and non-empty, so a string
                    // holding only spaces still selects the SFlag digit.
                    if (SFlag != null && SFlag.ToString() != "")
                    {
                        // The machine ID is appended to a fixed leading digit to form a
                        // per-machine prefix. Below 10 a zero is padded in, so machine 3 gives 603
                        // and machine 12 gives 612. A non-empty SFlag picks a different leading
                        // digit than the plain branch, which keeps the two ID ranges apart.
                        if (MacId < 10) mFlag = int.Parse("60" + MacId.ToString()); else mFlag = int.Parse("6" + MacId.ToString());  //60
                    }
                    else
                    {
                        // The padding rule only covers one- and two-digit machine IDs, and from
                        // 100 upward the prefix gains a digit: machine 123 gives 1123.
                        if (MacId < 10)
                        {
                            mFlag = int.Parse("10" + MacId.ToString());
                        }
                        else mFlag = int.Parse("1" + MacId.ToString());
                    }
                }
                // This test is a separate if rather than an else-if after the G branch, but the
                // flag values differ, so at most one branch sets mFlag.
                if (Flag == "SG")
                {
                    if (SFlag != null && SFlag.ToString() != "")
                    {
                        if (MacId < 10) mFlag = int.Parse("50" + MacId.ToString()); else mFlag = int.Parse("5" + MacId.ToString()); //50
                    }
                    else
                    {
                        if (MacId < 10)
                        {
                            // Sub-groups without SFlag use leading digit 4: "P" products have
                            // 3 and number their records apart, so a shared digit gave both the
                            // same ID.
                            mFlag = int.Parse("40" + MacId.ToString());
                        }
                        else mFlag = int.Parse("4" + MacId.ToString());
                    }

                }
                else if (Flag == "I")
                {
                    if (SFlag != null && SFlag.ToString() != "")
                    {
                        if (MacId < 10) mFlag = int.Parse("70" + MacId.ToString()); else mFlag = int.Parse("7" + MacId.ToString());      //70
                    }
                    else
                    {
                        if (MacId < 10)
                        {
                            mFlag = int.Parse("20" + MacId.ToString());
                        }
                        else mFlag = int.Parse("2" + MacId.ToString());
                    }

                }
                else if (Flag == "P")
                {
                    // Products have a single range, so SFlag has no effect here.
                    if (MacId < 10)
                    {
                        mFlag = int.Parse("30" + MacId.ToString());
                    }
                    else mFlag = int.Parse("3" + MacId.ToString());
                }
                // The digit width is read from the INI file on every call (section Common, key
                // MasterIdDigits, default "5"). A non-numeric value makes Convert throw, which
                // lands in the catch and returns 0.
                int MstIdDigits = Convert.ToInt32(ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "MasterIdDigits", "5"));
                // Math.Pow returns a double, and for the default width 10^5 converts exactly to
                // 100000.
                long ML = Convert.ToInt64(Math.Pow(10, MstIdDigits));
                // Example: machine 3, Flag "I", empty SFlag, width 5, RecId 42 gives mFlag 203 and
                // Id 203*100000+42 = 20300042. ML is a long, so the multiplication is done in 64
                // bits. RecId must stay below ML, or it carries into the prefix digits: prefix 203
                // with RecId 100000 equals prefix 204 with RecId 0.
                Id = mFlag * ML + RecId;
                return Id;
            }
            catch (Exception Ex)
            {
                // Shared failure pattern: the message names the class and method, is shown in a
                // message box and written to the exception log, and the method then returns its
                // fallback value. Here that value is 0.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        public long GetId_ZTesting(string Flag, int RecId) // Get ID of Child Items
        {
            try
            {
                long Id;
                int mFlag = 0;
                int MacId = oGlobal.MacId;

                if (Flag == "G")
                {
                    if (MacId < 10)
                    {
                        mFlag = int.Parse("10" + MacId.ToString());
                    }
                    else mFlag = int.Parse("1" + MacId.ToString());
                }
                else if (Flag == "I")
                {
                    if (MacId < 10)
                    {
                        mFlag = int.Parse("20" + MacId.ToString());
                    }
                    else mFlag = int.Parse("2" + MacId.ToString());
                }
                else if (Flag == "P")
                {
                    if (MacId < 10)
                    {
                        mFlag = int.Parse("30" + MacId.ToString());
                    }
                    else mFlag = int.Parse("3" + MacId.ToString());
                }
                int MstIdDigits = Convert.ToInt32(ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "MasterIdDigits", "5"));
                long ML = Convert.ToInt64(Math.Pow(10, MstIdDigits));
                Id = mFlag * ML + RecId;
                return Id;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Returns one more than the highest IM_RecId stored for this flag on this machine, or 1
        /// when there is none. An error returns 0.
        /// </summary>
        public int GetRecId(string Flag) //Generate Item Id 
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int RecId = 0;
                // Filtering on IM_MacId as well keeps a separate counter per machine, in line with
                // the per-machine prefix that GetId builds.
                MySqlCommand cmd1 = new MySqlCommand("select max(IM_RecId) from items where IM_Flag=@Flag and IM_MacId=@MacId", cn);
                cmd1.Parameters.AddWithValue("@Flag", Flag);
                cmd1.Parameters.AddWithValue("@MacId", oGlobal.MacId);
                MySqlDataReader dr = cmd1.ExecuteReader();
                // An aggregate query always returns exactly one row, so Read needs no check. MAX
                // over no matching rows yields NULL, which the DBNull test below turns into 1.
                dr.Read();
                if (dr.GetValue(0) is DBNull)
                {
                    RecId = 1;
                }
                else
                {
                    // The maximum is parsed from its string form. A value above int.MaxValue
                    // throws and ends in the catch, returning 0.
                    RecId = int.Parse(dr.GetValue(0).ToString());
                    RecId++;
                }
                dr.Close();
                return RecId;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Same next-number rule as GetRecId, applied to IM_ItemNo and counted per IM_Prefix across
        /// all machines. It gives 1 for a prefix with no rows and 0 on error.
        /// </summary>
        public int GetItemNoTypewise(string Type)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int RecId = 0;
                string sql = "select max(IM_ItemNo) from items where IM_Prefix=@Type ";
                MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                cmd1.Parameters.AddWithValue("@Type", Type);
                MySqlDataReader dr = cmd1.ExecuteReader();
                dr.Read();
                if (dr.GetValue(0) is DBNull)
                {
                    RecId = 1;
                }
                else
                {
                    RecId = int.Parse(dr.GetValue(0).ToString());
                    RecId++;
                }
                dr.Close();
                return RecId;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion
        /// <summary>
        /// Looks up one item's name by IM_ItemId. A missing row gives an empty string and an error
        /// gives null, so callers can tell the two apart.
        /// </summary>
        public string GetItemName(long ID)
        {
            try
            {
                cn = objCmp.ConnectForReader(2);
                MySqlCommand cmd = new MySqlCommand("select IM_ItemName from items where IM_ItemId=@ID", cn);
                cmd.Parameters.AddWithValue("@ID", ID);
                MySqlDataReader dr = cmd.ExecuteReader();
                string Name = "";
                if (dr.HasRows)
                {
                    dr.Read();
                    Name = dr["IM_ItemName"].ToString();
                }
                dr.Close();
                return Name;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }
        /// <summary>
        /// Loads one non-deleted product (IM_Flag 'P') together with the name of its group. When no
        /// row matches, a new Product with default field values is returned rather than null. Null
        /// is returned only on error.
        /// </summary>
        public Defination.Product Read_Product(long id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Defination.Product opd = new ABM6_Item.Defination.Product();
                // The self-join is an inner join, so a product whose IM_GrpNo has no matching
                // items row is not returned, and the caller gets the empty Product.
                string sql = "   select I.*,G.IM_ItemName GroupName from items I, items G  ";
                sql += " where I.IM_GrpNo = G.IM_Itemid and  I.IM_Flag='P' AND I.IM_DeleteFlag != 'T' and I.IM_ItemId = @id  ";
                sql += "  order by I.IM_ItemName ";
                MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                cmd1.Parameters.AddWithValue("@id", id);
                MySqlDataReader dr = cmd1.ExecuteReader();
                if (dr.HasRows)
                {
                    dr.Read();
                    opd.Id__IM_ItemId = Convert.ToInt64(dr["IM_ItemId"].ToString());
                    opd.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    opd.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    opd.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    opd.Code__IM_ItemCode = dr["IM_ItemCode"].ToString();
                    opd.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                    opd.DisplayName__IM_ItemAlias = dr["IM_ItemAlias"].ToString();
                    opd.UnitId__IM_UnitId = Convert.ToInt64(dr["IM_UnitId"]);
                    opd.GroupNo__IM_GrpNo = Convert.ToInt32(dr["IM_GrpNo"]);
                    // DBNull.ToString() gives an empty string, so a NULL purchase rate is read as
                    // 0.
                    if (dr["IM_PRate1"].ToString() == "")
                    {
                        opd.PurchaseRate1__IM_PRate1 = 0;
                    }
                    else
                    {
                        opd.PurchaseRate1__IM_PRate1 = double.Parse(dr["IM_PRate1"].ToString());
                    }
                    // When the sale rate is NULL or empty, SaleRate1 keeps the default value from
                    // the Product constructor.
                    if (dr["IM_SRate1"] != null && dr["IM_SRate1"].ToString() != "")
                    {
                        opd.SaleRate1__IM_SRate1 = double.Parse(dr["IM_SRate1"].ToString()); ;
                    }

                    opd.UnitId__IM_UnitId = Convert.ToInt64(dr["IM_UnitId"].ToString());
                    if (dr["GroupName"] != null && dr["GroupName"].ToString() != "")
                    {
                        opd.GroupName = dr["GroupName"].ToString();
                    }
                    opd.ItemDesc__IM_ItemDesc = dr["IM_ItemDesc"].ToString();
                    opd.Extra3__IM_Extra3 = dr["IM_Extra3"].ToString();
                    opd.Extra4__IM_Extra4 = dr["IM_Extra4"].ToString();
                    opd.Extra5__IM_Extra5 = dr["IM_Extra5"].ToString();
                }
                dr.Close();
                return opd;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Lists every non-deleted group (IM_Flag 'G') sorted by name, filling only the ID and
        /// name. Convert.ToInt32 throws for an ID above int.MaxValue, which makes the whole call
        /// return null.
        /// </summary>
        public List<ItemGroup> ComboItemGroup()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<ItemGroup> col_itemGrp = new List<ItemGroup>();
                string sql = "select IM_ItemId,IM_ItemName from items where IM_Flag='G'  and IM_DeleteFlag != 'T' order by IM_ItemName";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    ItemGroup cmol = new ItemGroup();
                    cmol.Id__IM_ItemId = Convert.ToInt32(dr["IM_ItemId"].ToString());
                    cmol.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                    col_itemGrp.Add(cmol);
                }
                dr.Close();
                return col_itemGrp;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }
        /// <summary>
        /// Appends non-deleted groups marked with IM_Extra4 'T' to the caller's table, sorted by
        /// name. Fill adds rows to whatever the table already holds, so reusing a table without
        /// clearing it repeats rows. On error the table keeps any rows already added.
        /// </summary>
        public void ReadItem_CategoryGroup(ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string qry = "";
                qry = "select IM_ItemId,IM_ItemName,IM_Extra3 from items where IM_Flag='G' and IM_Extra4 = 'T'  and IM_DeleteFlag != 'T' order by IM_ItemName";
                MySqlDataAdapter Da = new MySqlDataAdapter(qry, cn);
                Da.Fill(dt);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        /// <summary>
        /// Lists godowns sorted by name, leaving out rows whose GM_Id is zero or negative. It
        /// returns null on error.
        /// </summary>
        public List<GodownMaster> ComboItemGodown()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<GodownMaster> col_itmGodwn = new List<GodownMaster>();
                string sql = " SELECT GM_Id,GM_Name,GM_Code,GM_Alias FROM godown_master where GM_Id > 0 order by GM_Name";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    GodownMaster cnt = new GodownMaster();
                    cnt.Id__GM_Id = Convert.ToInt32(dr["GM_Id"].ToString());
                    cnt.Name__GM_Name = dr["GM_Name"].ToString();
                    cnt.Code__GM_Code = dr["GM_Code"].ToString();
                    cnt.Alias__GM_Alias = dr["GM_Alias"].ToString();
                    col_itmGodwn.Add(cnt);
                }
                dr.Close();
                return col_itmGodwn;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Same contract as GetItemName, but reads unit_master: an empty string when the unit is
        /// not found, null on error.
        /// </summary>
        public string GetUnitName(long ID)
        {
            try
            {
                cn = objCmp.ConnectForReader(2);
                MySqlCommand cmd = new MySqlCommand("select UM_Unit from unit_master where UM_Id=@ID", cn);
                cmd.Parameters.AddWithValue("@ID", ID);
                MySqlDataReader dr = cmd.ExecuteReader();
                string Name = "";
                if (dr.HasRows)
                {
                    dr.Read();
                    Name = dr["UM_Unit"].ToString();
                }
                dr.Close();
                return Name;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Returns true when the ID is a product with at least one transaction row, meaning it
        /// should not be deleted. It also returns true on error, so a failed check blocks the
        /// delete.
        /// </summary>
        public bool Validate_ItemBeforeDelete(long ItemGroupid)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // The inner join counts transaction rows only for this ID when its row is a
                // product. A group, a missing ID or a product with no transactions all give 0,
                // which means false.
                string sql = "select count(*) from items I,item_transaction IT where I.IM_ItemId=IT.IM_ItemId and I.IM_ItemId=@ItemGroupid and I.IM_Flag='P' ";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@ItemGroupid", ItemGroupid);
                // count(*) always produces one row, so the scalar has a value to parse.
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// With Id 0, returns every non-deleted group with its full fields and the name of its
        /// parent group. With a positive Id, returns only the non-deleted groups whose IM_GrpNo
        /// equals Id, with fewer fields. A negative Id gives an empty list and an error gives null.
        /// </summary>
        public List<ItemGroup> ReadAllgrpItem(string ItemFlag, long Id)     //Id for select by IM_GrpNo Param
        {
            try
            {
                List<ItemGroup> col_Itm = new List<ItemGroup>();
                if (Id == 0)
                {
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd = new MySqlCommand("select * from items where IM_Flag='G'  AND IM_DeleteFlag != 'T' ", cn);
                    MySqlDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        ItemGroup pur = new ItemGroup();
                        pur.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                        pur.Id__IM_ItemId = Convert.ToInt32(dr["IM_ItemId"]);
                        pur.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                        pur.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                        pur.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                        pur.Code__IM_ItemCode = dr["IM_ItemCode"].ToString();
                        pur.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                        pur.DisplayName__IM_ItemAlias = dr["IM_ItemAlias"].ToString();
                        pur.GroupNo__IM_GrpNo = Convert.ToInt32(dr["IM_GrpNo"].ToString());
                        // GroupName ends up holding the parent's name, looked up from IM_GrpNo,
                        // after first being set to the group's own name. Each row therefore costs
                        // two extra GetItemName queries, and each of those reassigns cn.
                        long Idd = pur.Id__IM_ItemId;
                        string grpname = GetItemName(Idd);
                        pur.GroupName = grpname.ToString();
                        pur.GroupName = GetItemName(pur.GroupNo__IM_GrpNo);
                        pur.ItemDesc__IM_ItemDesc = dr["IM_ItemDesc"].ToString();
                        col_Itm.Add(pur);
                    }
                    dr.Close();
                }
                else
                {
                    // A negative Id matches neither branch, so an empty list is returned.
                    if (Id > 0)
                    {
                        cn = objCmp.ConnectForReader(0);
                        MySqlCommand cmd = new MySqlCommand("select * from items where IM_Flag='G' AND IM_DeleteFlag != 'T'  and IM_GrpNo=@Id ", cn);
                        cmd.Parameters.AddWithValue("@Id", Id);
                        MySqlDataReader dr = cmd.ExecuteReader();

                        while (dr.Read())
                        {
                            ItemGroup pur = new ItemGroup();
                            pur.Id__IM_ItemId = Convert.ToInt32(dr["IM_ItemId"]);
                            pur.Code__IM_ItemCode = dr["IM_ItemCode"].ToString();
                            pur.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                            pur.DisplayName__IM_ItemAlias = dr["IM_ItemAlias"].ToString();
                            pur.GroupNo__IM_GrpNo = Convert.ToInt32(dr["IM_GrpNo"].ToString());
                            // In this branch the description goes into Remark1, and ItemDesc is
                            // left unset.
                            pur.Remark1__IM_Remark1 = dr["IM_ItemDesc"].ToString();
                            col_Itm.Add(pur);
                        }
                        dr.Close();
                    }
                }
                return col_Itm;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Reads one item by both IM_ItemId and IM_Flag, so an ID stored under a different flag is
        /// not found. That case gives an ItemGroup with default values, while null means an error.
        /// </summary>
        public ItemGroup Read(long Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                ItemGroup pur = new ItemGroup();
                string sql;
                sql = "select * from items where IM_ItemId=@Id and IM_Flag=@Flag order by IM_ItemName";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                MySqlDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    dr.Read();
                    pur.Id__IM_ItemId = Convert.ToInt64(dr["IM_ItemId"].ToString());
                    pur.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    pur.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    pur.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    pur.Code__IM_ItemCode = dr["IM_ItemCode"].ToString();
                    pur.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                    pur.DisplayName__IM_ItemAlias = dr["IM_ItemAlias"].ToString();
                    pur.GroupNo__IM_GrpNo = Convert.ToInt32(dr["IM_GrpNo"].ToString());
                    pur.ItemDesc__IM_ItemDesc = dr["IM_ItemDesc"].ToString();
                }
                dr.Close();
                return pur;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }
    }
    #endregion
}

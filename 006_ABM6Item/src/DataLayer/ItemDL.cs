/*
 * Saves item records to MySQL and reads product lists back from them. Save branches first on
 * SaveFlag ("New" or "Edit") and then on Flag__IM_Flag ("G"/"SG", "I" or "P"). It writes the main
 * record through ObjAmiDL, then the image, the child lists or the product detail rows, and it
 * repeats each write in every database listed in objCmp.dtCmpName when SaveAllFlag is "Y". The
 * connection field cn and the ItemId field are shared state that the steps reassign as they go.
 * ReadAllProducts builds a filtered self-join on the items table and maps each row to a Product.
 * In both methods any exception is shown in a message box and logged, and the method then returns
 * 0 or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Item.Defination;
namespace ABM6_Item.DataLayer
{
    public partial class ItemDL : baseItem
    {
        public string Flag;
        //declaring objects
        private long ItemId;
        private LorraTor.Company objCmp;
        private baseItem objBaseItem = new baseItem();
        private UnitMaster objUnit = new UnitMaster();
        /// <summary>
        /// Shared by every step that opens a connection; each ConnectForReader or
        /// ConnectForNewConnection call replaces it, and commands run on whatever it holds at the
        /// moment they are built.
        /// </summary>
        private MySqlConnection cn;
        private LorraTor.AmiDataDL ObjAmiDL;
        private LorraTor.ABM6_Global oGlobal;
        private RateListDL ObjRateListDL;

        Product ObjProduct = new Product();
        string LogMessage = "";
        /// <summary>
        /// Both arguments are kept and also handed to AmiDataDL and RateListDL, so all three share
        /// one company and one global context.
        /// </summary>
        public ItemDL(LorraTor.Company ObjC, LorraTor.ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            ObjAmiDL = new LorraTor.AmiDataDL(ObjC, OG);
            ObjRateListDL = new RateListDL(objCmp, oGlobal);
        }

        /// <summary>
        /// Returns the item id narrowed to Int32, or 0 when anything throws. A SaveFlag other than
        /// "New" or "Edit" skips both branches but still runs the stock update and returns the
        /// existing id.
        /// </summary>
        public Int32 Save(baseItem objBaseItem)
        {
             
            try
            {
                string squery = "";
                LorraTor.AmiData objAmiData = new LorraTor.AmiData();
                int ret = 0;
                if (objBaseItem.SaveFlag == "New")  //New
                {
                    // RecId comes from GetRecId before GetId is called, because GetId takes the
                    // RecId as an argument.
                    objBaseItem.MacId__IM_MacId = oGlobal.MacId;
                    objBaseItem.RecordId__IM_RecId = GetRecId(objBaseItem.Flag__IM_Flag);

                    // A null or empty prefix is stored as "I", and the same default is applied
                    // again on the "Edit" path.
                    if ((objBaseItem.Prefix__IM_Prefix == null) || (objBaseItem.Prefix__IM_Prefix.ToString() == ""))
                    {
                        objBaseItem.Prefix__IM_Prefix = "I";
                    }
                    if (objBaseItem.ItemNo__IM_ItemNo.ToString() == "")
                    {
                        objBaseItem.ItemNo__IM_ItemNo = 1;
                    }

                    // The id is fixed before anything is saved, so the main record and every child
                    // row below can be stamped with the same value.
                    ItemId = GetId(objBaseItem.Flag__IM_Flag, objBaseItem.RecordId__IM_RecId, objBaseItem.SaveAllFlag);
                    objBaseItem.Id__IM_ItemId = ItemId;

                    // Flags "G" and "SG" save only the record itself, with no image, child lists
                    // or detail rows.
                    if (objBaseItem.Flag__IM_Flag == "G" || objBaseItem.Flag__IM_Flag == "SG")
                    {
                        objAmiData = (baseItem)objBaseItem;
                        ret = ObjAmiDL.Save(objAmiData);
                        if (objBaseItem.SaveAllFlag == "Y")
                        {
                            // Each row of dtCmpName supplies a "DBName". For example, three rows
                            // give one local save plus three more saves of the same data, one per
                            // named database.
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                string dbName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                ret = ObjAmiDL.Save(objAmiData, dbName);
                            }
                        }
                    }
                    else if (objBaseItem.Flag__IM_Flag == "I")
                    {
                        objAmiData = (baseItem)objBaseItem;
                        ret = ObjAmiDL.Save(objAmiData);
                        // The image is written by a separate UPDATE after the record save, because
                        // that statement only affects a row that already exists for IM_ItemId.
                        cn = objCmp.ConnectForReader(0);

                        if (objBaseItem.Image__IM_Image != null)
                        {
                            squery = "update items set IM_Image =  @Image where IM_ItemId = @ItemId";
                            MySqlCommand cmm = new MySqlCommand(squery, cn);
                            // The id goes as a Decimal parameter and the image bytes as a
                            // MediumBlob, so the image is passed as a parameter instead of being
                            // concatenated into the SQL text.
                            cmm.Parameters.Add("@ItemId", MySqlDbType.Decimal);
                            cmm.Parameters.Add("@Image", MySqlDbType.MediumBlob);
                            cmm.Parameters["@ItemId"].Value = objBaseItem.Id__IM_ItemId;
                            cmm.Parameters["@Image"].Value = objBaseItem.Image__IM_Image;
                            cmm.ExecuteNonQuery();
                        }
                        if (objBaseItem.SaveAllFlag == "Y")
                        {
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                // Opening is zeroed on objBaseItem before each save to another
                                // database. It stays 0 for the rest of this call, including the
                                // child saves and the stock update.
                                objBaseItem.Opening__IM_Opening = 0;
                                string dbName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                ret = ObjAmiDL.Save(objAmiData, dbName);
                                if (objBaseItem.Image__IM_Image != null)
                                {
                                    squery = "update items set IM_Image =  @Image where IM_ItemId = @ItemId";
                                    // Each other database gets its own connection for the image
                                    // update, opened by name.
                                    cn = objCmp.ConnectForNewConnection(dbName);
                                    MySqlCommand cmm = new MySqlCommand(squery, cn);
                                    cmm.Parameters.Add("@ItemId", MySqlDbType.Decimal);
                                    cmm.Parameters.Add("@Image", MySqlDbType.MediumBlob);
                                    cmm.Parameters["@ItemId"].Value = objBaseItem.Id__IM_ItemId;
                                    cmm.Parameters["@Image"].Value = objBaseItem.Image__IM_Image;
                                    cmm.ExecuteNonQuery();
                                }
                            }
                        }

                        // Each color row takes the parent id and SaveFlag "New", is saved locally,
                        // and then goes to every listed database when SaveAllFlag is "Y". The size
                        // and catalogue lists below follow the same pattern.
                        if (objBaseItem.ColorDetail != null)
                        {
                            for (int i = 0; i < objBaseItem.ColorDetail.Count; i++)
                            {
                                objBaseItem.ColorDetail[i].ItemId__IM_ItemId = objBaseItem.Id__IM_ItemId;
                                objAmiData = objBaseItem.ColorDetail[i];
                                objAmiData.SaveFlag = "New";
                                ret = ObjAmiDL.Save(objAmiData);

                                if (objBaseItem.SaveAllFlag == "Y")
                                {
                                    for (int z = 0; z < objCmp.dtCmpName.Rows.Count; z++)
                                    {
                                        string dbName = objCmp.dtCmpName.Rows[z]["DBName"].ToString();
                                        ret = ObjAmiDL.Save(objAmiData, dbName);
                                    }
                                }
                            }
                        }

                        if (objBaseItem.RateListDetail != null)
                        {
                            for (int i = 0; i < objBaseItem.RateListDetail.Count; i++)
                            {
                                // Rate list rows copy the parent id into both ItemId and Id, and
                                // also copy the parent's MacId, RecId and UserId, so a rate row is
                                // tied to the item by all of these.
                                objBaseItem.RateListDetail[i].ItemId__R_ItemId = objBaseItem.Id__IM_ItemId;
                                objBaseItem.RateListDetail[i].Id__R_Id = objBaseItem.Id__IM_ItemId;
                                objBaseItem.RateListDetail[i].MacId__R_MacId = objBaseItem.MacId__IM_MacId;
                                objBaseItem.RateListDetail[i].RecId__R_RecId = objBaseItem.RecordId__IM_RecId;
                                objBaseItem.RateListDetail[i].UserId__R_UserId = objBaseItem.UserId__IM_UserId;
                                objAmiData = objBaseItem.RateListDetail[i];
                                objAmiData.SaveFlag = "New";
                                ret = ObjAmiDL.Save(objAmiData);

                                if (objBaseItem.SaveAllFlag == "Y")
                                {
                                    for (int z = 0; z < objCmp.dtCmpName.Rows.Count; z++)
                                    {
                                        string dbName = objCmp.dtCmpName.Rows[z]["DBName"].ToString();
                                        ret = ObjAmiDL.Save(objAmiData, dbName);
                                    }
                                }
                            }
                        }

                        if (objBaseItem.SizeDetail != null)
                        {
                            for (int i = 0; i < objBaseItem.SizeDetail.Count; i++)
                            {
                                objBaseItem.SizeDetail[i].ItemId__IM_ItemId = objBaseItem.Id__IM_ItemId;
                                objAmiData = objBaseItem.SizeDetail[i];
                                objAmiData.SaveFlag = "New";
                                ret = ObjAmiDL.Save(objAmiData);

                                if (objBaseItem.SaveAllFlag == "Y")
                                {
                                    for (int z = 0; z < objCmp.dtCmpName.Rows.Count; z++)
                                    {
                                        string dbName = objCmp.dtCmpName.Rows[z]["DBName"].ToString();
                                        ret = ObjAmiDL.Save(objAmiData, dbName);
                                    }
                                }
                            }
                        }
                        if (objBaseItem.CatalogueItems != null)
                        {
                            for (int i = 0; i < objBaseItem.CatalogueItems.Count; i++)
                            {
                                objBaseItem.CatalogueItems[i].ItemId__IM_ItemId = objBaseItem.Id__IM_ItemId;
                                objAmiData = objBaseItem.CatalogueItems[i];
                                objAmiData.SaveFlag = "New";
                                ret = ObjAmiDL.Save(objAmiData);

                                if (objBaseItem.SaveAllFlag == "Y")
                                {
                                    for (int z = 0; z < objCmp.dtCmpName.Rows.Count; z++)
                                    {
                                        string dbName = objCmp.dtCmpName.Rows[z]["DBName"].ToString();
                                        ret = ObjAmiDL.Save(objAmiData, dbName);
                                    }
                                }
                            }
                        }
                    }
                    else if (objBaseItem.Flag__IM_Flag == "P")
                    {
                        // The "P" branch saves the record and then one row per ProductDetail
                        // entry, each linked through ID__IM_ProductId. ProductDetail must not be
                        // null; if it is, the exception path returns 0.
                        objAmiData = (baseItem)objBaseItem;
                        ret = ObjAmiDL.Save(objAmiData);
                        // objBaseItem must really be a Product here; otherwise the cast throws and
                        // Save returns 0.
                        Product obP = (Product)objBaseItem;
                        if (objBaseItem.SaveFlag == "Edit")
                        {
                            squery = "Delete from item_transaction where IM_ProductId=" + objBaseItem.Id__IM_ItemId;
                            MySqlCommand comm = new MySqlCommand(squery, cn);
                            comm.ExecuteNonQuery();
                        }

                        // Each detail row takes the ItemId field computed above and SaveFlag
                        // "New", and it is saved only in the current database.
                        for (int i = 0; i < obP.ProductDetail.Count; i++)
                        {
                            obP.ProductDetail[i].ID__IM_ProductId = ItemId;
                            obP.ProductDetail[i].SaveFlag = "New";
                            objAmiData = obP.ProductDetail[i];
                            ret = ObjAmiDL.Save(objAmiData);
                        }
                    }
                }
                else if (objBaseItem.SaveFlag == "Edit")
                {
                    if ((objBaseItem.Prefix__IM_Prefix == null) || (objBaseItem.Prefix__IM_Prefix.ToString() == ""))
                    {
                        objBaseItem.Prefix__IM_Prefix = "I";
                    }
                    if (objBaseItem.ItemNo__IM_ItemNo.ToString() == "")
                    {
                        objBaseItem.ItemNo__IM_ItemNo = 1;
                    }
                    if (objBaseItem.Flag__IM_Flag == "G" || objBaseItem.Flag__IM_Flag == "SG")
                    {
                        objAmiData = (baseItem)objBaseItem;
                        ret = ObjAmiDL.Save(objAmiData);
                        if (objBaseItem.SaveAllFlag == "Y")
                        {
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                string dbName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                ret = ObjAmiDL.Save(objAmiData, dbName);
                            }
                        }
                    }
                    else if (objBaseItem.Flag__IM_Flag == "I")
                    {
                        objAmiData = (baseItem)objBaseItem;
                        ret = ObjAmiDL.Save(objAmiData);
                        // Connection index 0 is the one used for the local image update and the
                        // local child deletes below.
                        cn = objCmp.ConnectForReader(0);

                        if (objBaseItem.Image__IM_Image != null)
                        {
                            squery = "update items set IM_Image =  @Image where IM_ItemId = @ItemId";
                            MySqlCommand cmm = new MySqlCommand(squery, cn);
                            cmm.Parameters.Add("@ItemId", MySqlDbType.Decimal);
                            cmm.Parameters.Add("@Image", MySqlDbType.MediumBlob);
                            cmm.Parameters["@ItemId"].Value = objBaseItem.Id__IM_ItemId;
                            cmm.Parameters["@Image"].Value = objBaseItem.Image__IM_Image;
                            cmm.ExecuteNonQuery();
                        }

                        // Before saving to each other database, that database's own IM_Opening for
                        // this item is read back and put on the object, so the edit keeps its
                        // stored opening. For example, a stored 25 is saved again as 25. If no row
                        // is found, Op stays 0.
                        if (objBaseItem.SaveAllFlag == "Y")
                        {
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                double Op = 0;
                                string dbName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(dbName);
                                string texo1 = "  select IM_Opening from items where IM_ItemId = " + objBaseItem.Id__IM_ItemId + " ";
                                MySqlCommand cmd2 = new MySqlCommand(texo1, cn);
                                MySqlDataReader dr2 = cmd2.ExecuteReader();
                                while (dr2.Read())
                                {
                                    // When several rows come back, the last value read wins.
                                    Op = Double.Parse(dr2["IM_Opening"].ToString());
                                }
                                // The reader's connection is closed before ObjAmiDL saves to the
                                // same database.
                                cn.Close();
                                objBaseItem.Opening__IM_Opening = Op;
                                ret = ObjAmiDL.Save(objAmiData, dbName);
                                if (objBaseItem.Image__IM_Image != null)
                                {
                                    squery = "update items set IM_Image =  @Image where IM_ItemId = @ItemId";
                                    cn = objCmp.ConnectForNewConnection(dbName);
                                    MySqlCommand cmm = new MySqlCommand(squery, cn);
                                    cmm.Parameters.Add("@ItemId", MySqlDbType.Decimal);
                                    cmm.Parameters.Add("@Image", MySqlDbType.MediumBlob);
                                    cmm.Parameters["@ItemId"].Value = objBaseItem.Id__IM_ItemId;
                                    cmm.Parameters["@Image"].Value = objBaseItem.Image__IM_Image;
                                    cmm.ExecuteNonQuery();
                                }
                            }
                        }
                        // The child rows are replaced wholesale: all color, size, catalogue and
                        // rate list rows for the item are deleted in one multi-statement command,
                        // and the lists are then reinserted as new rows. Rate list rows are
                        // matched on R_Id, which the reinsert below sets to the item id.
                        cn = objCmp.ConnectForReader(0);
                        squery = "Delete from item_color where IM_ItemId=" + objBaseItem.Id__IM_ItemId + " ;" + Environment.NewLine
                                         + "Delete from item_size where IM_ItemId=" + objBaseItem.Id__IM_ItemId + " ;" + Environment.NewLine
                                        + " Delete from  item_catalogue  where IM_ItemId=" + objBaseItem.Id__IM_ItemId + ";" + Environment.NewLine
                                        + " Delete from  rate_list  where R_Id=" + objBaseItem.Id__IM_ItemId + ";" + Environment.NewLine;
                        MySqlCommand comm = new MySqlCommand(squery, cn);
                        comm.ExecuteNonQuery();

                        // The same delete script runs against every listed database, so each copy
                        // loses its old child rows before the reinsert.
                        if (objBaseItem.SaveAllFlag == "Y")
                        {
                            for (int z = 0; z < objCmp.dtCmpName.Rows.Count; z++)
                            {
                                string dbName = objCmp.dtCmpName.Rows[z]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(dbName);
                                comm = new MySqlCommand(squery, cn);
                                comm.ExecuteNonQuery();
                            }
                        }

                        // The reinsert order is rate list, color, size, then catalogue. Every row
                        // is marked "New" because the deletes above already removed the earlier
                        // rows.
                        if (objBaseItem.RateListDetail != null)
                        {
                            for (int i = 0; i < objBaseItem.RateListDetail.Count; i++)
                            {
                                objBaseItem.RateListDetail[i].ItemId__R_ItemId = objBaseItem.Id__IM_ItemId;
                                objBaseItem.RateListDetail[i].Id__R_Id = objBaseItem.Id__IM_ItemId;
                                objBaseItem.RateListDetail[i].MacId__R_MacId = objBaseItem.MacId__IM_MacId;
                                objBaseItem.RateListDetail[i].RecId__R_RecId = objBaseItem.RecordId__IM_RecId;
                                objBaseItem.RateListDetail[i].UserId__R_UserId = objBaseItem.UserId__IM_UserId;
                                objAmiData = objBaseItem.RateListDetail[i];
                                objAmiData.SaveFlag = "New";
                                ret = ObjAmiDL.Save(objAmiData);

                                if (objBaseItem.SaveAllFlag == "Y")
                                {
                                    for (int z = 0; z < objCmp.dtCmpName.Rows.Count; z++)
                                    {
                                        string dbName = objCmp.dtCmpName.Rows[z]["DBName"].ToString();
                                        ret = ObjAmiDL.Save(objAmiData, dbName);
                                    }
                                }
                            }
                        }

                        if (objBaseItem.ColorDetail != null)
                        {
                            for (int i = 0; i < objBaseItem.ColorDetail.Count; i++)
                            {
                                objBaseItem.ColorDetail[i].ItemId__IM_ItemId = objBaseItem.Id__IM_ItemId;
                                objAmiData = objBaseItem.ColorDetail[i];
                                objAmiData.SaveFlag = "New";
                                ret = ObjAmiDL.Save(objAmiData);

                                if (objBaseItem.SaveAllFlag == "Y")
                                {
                                    for (int z = 0; z < objCmp.dtCmpName.Rows.Count; z++)
                                    {
                                        string dbName = objCmp.dtCmpName.Rows[z]["DBName"].ToString();
                                        ret = ObjAmiDL.Save(objAmiData, dbName);
                                    }
                                }
                            }
                        }

                        if (objBaseItem.SizeDetail != null)
                        {
                            for (int i = 0; i < objBaseItem.SizeDetail.Count; i++)
                            {
                                objBaseItem.SizeDetail[i].ItemId__IM_ItemId = objBaseItem.Id__IM_ItemId;
                                objAmiData = objBaseItem.SizeDetail[i];
                                objAmiData.SaveFlag = "New";
                                ret = ObjAmiDL.Save(objAmiData);

                                if (objBaseItem.SaveAllFlag == "Y")
                                {
                                    for (int z = 0; z < objCmp.dtCmpName.Rows.Count; z++)
                                    {
                                        string dbName = objCmp.dtCmpName.Rows[z]["DBName"].ToString();
                                        ret = ObjAmiDL.Save(objAmiData, dbName);
                                    }
                                }
                            }
                        }
                        if (objBaseItem.CatalogueItems != null)
                        {
                            for (int i = 0; i < objBaseItem.CatalogueItems.Count; i++)
                            {
                                objBaseItem.CatalogueItems[i].ItemId__IM_ItemId = objBaseItem.Id__IM_ItemId;
                                objAmiData = objBaseItem.CatalogueItems[i];
                                objAmiData.SaveFlag = "New";
                                ret = ObjAmiDL.Save(objAmiData);

                                if (objBaseItem.SaveAllFlag == "Y")
                                {
                                    for (int z = 0; z < objCmp.dtCmpName.Rows.Count; z++)
                                    {
                                        string dbName = objCmp.dtCmpName.Rows[z]["DBName"].ToString();
                                        ret = ObjAmiDL.Save(objAmiData, dbName);
                                    }
                                }
                            }
                        }
                    }
                    else if (objBaseItem.Flag__IM_Flag == "P")
                    {
                        // On edit, the product's item_transaction rows are deleted over connection
                        // index 2 and then each ProductDetail is reinserted with the object's own
                        // id. Unlike the new path, this uses the object's id rather than the
                        // ItemId field.
                        objAmiData = (baseItem)objBaseItem;
                        ret = ObjAmiDL.Save(objAmiData);
                        Product obP = (Product)objBaseItem;
                        cn = objCmp.ConnectForReader(2);
                        squery = "Delete from item_transaction where IM_ProductId=" + objBaseItem.Id__IM_ItemId;
                        MySqlCommand comm = new MySqlCommand(squery, cn);
                        comm.ExecuteNonQuery();
                        for (int i = 0; i < obP.ProductDetail.Count; i++)
                        {
                            obP.ProductDetail[i].ID__IM_ProductId = objBaseItem.Id__IM_ItemId;
                            obP.ProductDetail[i].SaveFlag = "New";
                            objAmiData = obP.ProductDetail[i];
                            ret = ObjAmiDL.Save(objAmiData);
                        }
                    }
                }


                // The stock update runs after either branch, first for the current database and
                // then for each listed one when SaveAllFlag is "Y".
                UpdateOPStock.UpdateopeningClosing_Stock(objBaseItem.Id__IM_ItemId, objCmp, oGlobal, ObjAmiDL);

                if (objBaseItem.SaveAllFlag == "Y")
                {
                    for (int z = 0; z < objCmp.dtCmpName.Rows.Count; z++)
                    {
                        string dbName = objCmp.dtCmpName.Rows[z]["DBName"].ToString();
                        UpdateOPStock.UpdateopeningClosing_Stock(objBaseItem.Id__IM_ItemId, objCmp, oGlobal, dbName, ObjAmiDL);
                    }
                }
                // Convert.ToInt32 throws OverflowException when the long id is outside the Int32
                // range, and the catch then returns 0 instead of the id.
                ret = Convert.ToInt32(objBaseItem.Id__IM_ItemId);
                return ret;
            }
            catch (Exception ex)
            {
                // The message takes the form "Err ~ <class> ~ <method>() : <message> Source :
                // <source>". It is shown in a blocking message box before it is written to the
                // exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                // Update Log Text
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers can tell failure apart by the 0 result, since a successful save returns
                // the item id.
                return 0;
            }
        }

        /// <summary>
        /// Returns the matching products ordered by name, an empty list when none match, or null
        /// when an exception occurs.
        /// </summary>
        public List<Product> ReadAllProducts(string ProductName, long ProductGroupNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Product> obLP = new List<Product>();
                string query = "";
                query = "select I.*,G.IM_ItemName GroupName from items I, items G   ";
                // Only rows with flag 'P', a delete flag other than 'T' and an id starting with
                // the characters 301 are returned.
                query += " where I.IM_GrpNo = G.IM_Itemid and  I.IM_Flag='P' AND I.IM_DeleteFlag != 'T' and I.IM_ItemId like ('301%')   ";
                // An empty name adds no name filter. A null name does add the filter, and its
                // pattern becomes "%", which matches every non-null name.
                if (ProductName != "")
                {
                    query += "  And I.IM_ItemName Like @ProductName";
                }
                if (ProductGroupNo > 0)
                {
                    // The group number is appended to the SQL as a number, and only when it is
                    // greater than 0. Zero or a negative value returns every group.
                    query += "  And I.IM_GrpNo  = " + ProductGroupNo + " ";
                }
                query += "   order by I.IM_ItemName";
                MySqlCommand comm = new MySqlCommand(query, cn);
                if (ProductName != "")
                {
                    // The pattern puts the wildcard in front only, so it matches names that end
                    // with the text. For example, "Shirt" matches "Blue Shirt" but not "Shirt XL".
                    comm.Parameters.AddWithValue("@ProductName", "%" + ProductName);
                }
                MySqlDataReader dr = comm.ExecuteReader();

                while (dr.Read())
                {
                    Product obP = new Product();
                    // Each numeric column goes through ToString and then a conversion. A database
                    // NULL becomes an empty string, the conversion throws FormatException, and the
                    // whole call returns null.
                    obP.Id__IM_ItemId = System.Convert.ToInt64(dr["IM_ItemId"].ToString());
                    obP.MacId__IM_MacId = System.Convert.ToInt32(dr["IM_MacId"].ToString());
                    obP.RecordId__IM_RecId = System.Convert.ToInt32(dr["IM_RecId"].ToString());
                    obP.UserId__IM_UserId = System.Convert.ToInt32(dr["IM_UserId"].ToString());
                    obP.Code__IM_ItemCode = dr["IM_ItemCode"].ToString();
                    obP.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                    obP.DisplayName__IM_ItemAlias = dr["IM_ItemAlias"].ToString();
                    obP.GroupNo__IM_GrpNo = int.Parse(dr["IM_GrpNo"].ToString());
                    // GroupName is set only when the joined name is non-empty; otherwise the
                    // Product keeps its default value.
                    if ((dr["GroupName"]) != null && (dr["GroupName"].ToString() != ""))
                    {
                        obP.GroupName = dr["GroupName"].ToString();
                    }
                    obP.SaleRate1__IM_SRate1 = System.Convert.ToDouble(dr["IM_SRate1"].ToString());
                    obP.ItemDesc__IM_ItemDesc = dr["IM_ItemDesc"].ToString();
                    obLP.Add(obP);
                }
                dr.Close();
                return obLP;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                // Update Log Text
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A null result means failure, which is distinct from the empty list returned when
                // the query matches nothing.
                return null;
            }
        }

    }
}

/*
 * Keeps sticker records in z_stickerprint and turns them into label-print rows. Save inserts a
 * record under a fresh L_Id from GetRecId or updates one by L_Id. ReadAll loads records joined to
 * Items by item id, and Save_StickerPrint reads one record that way, copies it into a z_labelprint
 * object and saves it several times for the current machine. Delete_FromTemp clears that machine's
 * z_labelprint rows, and every database method reuses the single cn field, opening it through
 * objCmp.ConnectForReader before its query.
 */
using System;
using System.Data;
using LorraTor;
using ABM6_Utilites.Defination;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;

namespace ABM6_Utilites.Defination
{
    public class Stickerprint : AmiData
    {
        /// <summary>
        /// Shared by all the methods below; each one overwrites it with a new connection.
        /// </summary>
        MySqlConnection cn;
        ABM6_Global oGlobal;
        Company objCmp;
        AmiDataDL ObjAmiDL;
        string LogMessage = "";
        public Stickerprint(Company ObjC,ABM6_Global OG)
        {
            oGlobal = OG;
            this.TableName = "z_stickerprint";
            objCmp = ObjC;
            ObjAmiDL = new AmiDataDL(ObjC,OG);
        }


        private Int64 _id;
        private Int64 _macid;
        private Int64 _itemid;
        private string _itemname;
        private string _size;

        private double _rate;
        private string _extra1;
        private string _extra2;
        private string _extra3;
        private Int32 _maxno;

        public Int64 Id__L_Id
        {
            set { _id = value; }
            get { return _id; }
        }
        public Int64 MacId__L_MacId
        {
            set { _macid = value; }
            get { return _macid; }
        }
        public Int64 ItemId__L_ItemId
        {
            set { _itemid = value; }
            get { return _itemid; }
        }

        public string ItemName
        {
            set { _itemname = value; }
            get { return _itemname; }
        }

        public string Size__L_Size
        {
            set { _size = value; }
            get { return _size; }
        }

        public Double Rate__L_Rate
        {
            set { _rate = value; }
            get { return _rate; }
        }
        public string Extra1__L_Extra1
        {
            set { _extra1 = value; }
            get { return _extra1; }
        }
        public string Extra2__L_Extra2 
        {
            set { _extra2 = value; }
            get { return _extra2; }
        }
        public string Extra3__L_Extra3
        {
            set { _extra3 = value; }
            get { return _extra3; }
        }
        public Int32 MaxNo__L_MaxNo
        {
            set { _maxno = value; }
            get { return _maxno; }
        }




        #region//--------------Save-------

        /// <summary>
        /// A SaveFlag of "New" inserts; any other value, including null, is saved as an edit of the
        /// row with the object's L_Id. Returns whatever AmiDataDL.Save returns, or 0 after showing
        /// an error box.
        /// </summary>
        public int Save(Stickerprint ObjLblPrnt)   //SaveFlag header
        {
            try
            {
                int retVal = 0;
                AmiData oAmiData = new AmiData();


                if (ObjLblPrnt.SaveFlag == "New")
                {
                    ObjLblPrnt.SaveFlag = "New";
                    // The new key comes from GetRecId: with a largest L_Id of 41 the record gets
                    // 42, and with an empty table it gets 1; if GetRecId fails it returns 0, and
                    // that is used as the key.
                    ObjLblPrnt.Id__L_Id = GetRecId();
                    oAmiData = (AmiData)ObjLblPrnt;
                    retVal = ObjAmiDL.Save(oAmiData);
                }
                else
                {
                    ObjLblPrnt.SaveFlag = "Edit";
                    ObjLblPrnt.WhereCondition = "L_Id =" + ObjLblPrnt.Id__L_Id;
                    oAmiData = (AmiData)ObjLblPrnt;
                    retVal = ObjAmiDL.Save(oAmiData);
                }

                return retVal;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ z_labelprint ~ Save  :" + ex.Message);
                return 0;
            }

        }

        #endregion

        #region//--------------ReadAll---------

        /// <summary>
        /// Joins with Items, so a sticker whose item is missing from Items is not returned. A
        /// filter is added only for a positive argument, so ReadAll(ref dt, 0, 5) gives just L_Id
        /// 5, and 0, 0 gives every sticker. Fill adds rows to whatever dt already holds.
        /// </summary>
        public void ReadAll(ref DataTable dt, Int64 ItemId, Int64 Id)
        {
            cn = objCmp.ConnectForReader(1);
            string StrSql = " SELECT  * from z_stickerprint Z,Items I where I.IM_ItemId = Z.L_ItemId ";

            if (ItemId > 0)
            {
                StrSql += " and L_ItemId= " + ItemId;
            }
            if (Id > 0)
            {
                StrSql += " and L_Id= " + Id;
            }
            StrSql += " order by L_Id ";

            MySqlDataAdapter da = new MySqlDataAdapter(StrSql, cn);
            da.Fill(dt);
            cn.Close();
        }

        #endregion

        public void Delete(Int64 Id)
        {
            cn = objCmp.ConnectForReader(0);
            string StrSql = "Delete from z_stickerprint where L_Id = " + Id;
            MySqlCommand cmd = new MySqlCommand(StrSql, cn);
            cmd.ExecuteNonQuery();
            cn.Close();
        }
        /// <summary>
        /// Works on z_labelprint, not z_stickerprint: it removes every label row with this
        /// machine's MacId.
        /// </summary>
        public void Delete_FromTemp()
        {
            cn = objCmp.ConnectForReader(0);
            string StrSql = "Delete from z_labelprint where L_MacId = " + oGlobal.MacId;
            MySqlCommand cmd = new MySqlCommand(StrSql, cn);
            cmd.ExecuteNonQuery();
            cn.Close();
        }

        /// <summary>
        /// Returns the largest L_Id plus one, or 1 when MAX gives NULL on an empty table. Any
        /// error, including a maximum beyond int range that int.Parse cannot hold, is shown, logged
        /// and answered with 0.
        /// </summary>
        public Int64 GetRecId()
        {
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(1);
                int retVal = 0;
                MySqlCommand cmd = new MySqlCommand("select max(L_Id) from z_stickerprint ", cn);
                dr = cmd.ExecuteReader();
                dr.Read();
                if (dr.GetValue(0) is DBNull)
                {
                    retVal = 1;
                }
                else
                {
                    retVal = int.Parse(dr.GetValue(0).ToString());
                    retVal++;
                }
                dr.Close();
                return retVal;
            }
            catch (Exception Source)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Source.Message + " Source : " + Source.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
            finally
            {
                if (dr != null) dr.Close();
            }
        }
        //----duplicate sticker print---
        public int Save_StickerPrint(Int64 Id, int counter)
        {
            try
            {
                int retVal = 0;
                DataTable dt = new DataTable();
                // Copies the sticker with L_Id Id into one label object. If several rows come
                // back, each overwrites the last; with none, the object keeps its defaults. A null
                // L_Rate becomes an empty string that double.Parse rejects, ending in the error
                // box and 0.
                ReadAll(ref dt, 0, Id);
                
                ABM6_Utilites.Defination.z_labelprint ObjLblPrnt = new z_labelprint(objCmp, oGlobal);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ObjLblPrnt.Id__L_Id = Int64.Parse(dt.Rows[i]["L_Id"].ToString());
                    ObjLblPrnt.ItemName__L_ItemName = dt.Rows[i]["IM_ItemName"].ToString();
                    ObjLblPrnt.Size__L_Size = dt.Rows[i]["L_Size"].ToString();
                    ObjLblPrnt.Rate__L_Rate = double.Parse(dt.Rows[i]["L_Rate"].ToString());
                    ObjLblPrnt.Extra1__L_Extra1 = dt.Rows[i]["L_Extra1"].ToString();
                    ObjLblPrnt.Extra2__L_Extra2 = dt.Rows[i]["L_Extra2"].ToString();
                    ObjLblPrnt.Extra3__L_Extra3 = dt.Rows[i]["L_Extra3"].ToString();
                 }

                // Saves the same object counter times for this machine with MaxNo 0, 1, and so on,
                // so counter 3 writes three rows numbered 0 to 2, and the L_Id copied from the
                // sticker is kept. The object goes straight to AmiDataDL.Save, so the image update
                // in z_labelprint.Save does not run. Counter 0 returns 0 with nothing saved.
                for (int i = 0; i < counter; i++)
                {
                    ObjLblPrnt.MaxNo__L_MaxNo = i;
                    ObjLblPrnt.MacId__L_MacId = oGlobal.MacId;

                    AmiData Ojb = new AmiData();
                    ObjLblPrnt.SaveFlag = "New";
                    Ojb = ObjLblPrnt;
                    retVal = ObjAmiDL.Save(Ojb);

                }

                return retVal;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ z_labelprint ~ Save  :" + ex.Message);
                return 0;
            }

        }


    }
}

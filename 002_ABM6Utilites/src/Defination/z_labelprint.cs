/*
 * Models one label-print row in z_labelprint, tagged with the machine id it belongs to, and writes
 * copies of such rows. Save inserts a label MaxNo times and, after each insert, stores the Image
 * bytes in L_Barecode of this machine's rows that still lack one. The two Save_StickerPrint
 * overloads insert list items without that image step: either MaxNo times each for the first
 * counter items, or once each for all. Delete removes every row for the current machine id.
 */
using System;
using System.Collections.Generic;
using LorraTor;
using MySql.Data.MySqlClient;

namespace ABM6_Utilites.Defination
{
    public class z_labelprint : AmiData
    {
        MySqlConnection cn;
        ABM6_Global oGlobal;
        Company objCmp;
        AmiDataDL ObjAmiDL;
        public z_labelprint(Company ObjC, ABM6_Global OG)
        {
            oGlobal = OG;
            this.TableName = "z_labelprint";
            objCmp = ObjC;
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }

        private Int64 _L_Id;
        private string _ItemName;
        private string _Size;
        private Double _Rate;

        private string _Extra1;
        private string _Extra2;
        private string _Extra3;
        private Int32 _MaxNo;
        private Int32 _MacId;
        /// <summary>
        /// These bytes reach L_Barecode through the separate update in Save.
        /// </summary>
        private byte[] _Img;

        public Int64 Id__L_Id
        {
            set { _L_Id = value; }
            get { return _L_Id; }
        }

        public string ItemName__L_ItemName
        {
            set { _ItemName = value; }
            get { return _ItemName; }
        }

        public string Size__L_Size
        {
            set { _Size = value; }
            get { return _Size; }
        }

        public double Rate__L_Rate
        {
            set { _Rate = value; }
            get { return _Rate; }
        }

        public string Extra1__L_Extra1
        {
            set { _Extra1 = value; }
            get { return _Extra1; }
        }
        public string Extra2__L_Extra2
        {
            set { _Extra2 = value; }
            get { return _Extra2; }
        }
        public string Extra3__L_Extra3
        {
            set { _Extra3 = value; }
            get { return _Extra3; }
        }
        public Int32 MaxNo__L_MaxNo
        {
            set { _MaxNo = value; }
            get { return _MaxNo; }
        }
        public Int32 MacId__L_MacId
        {
            set { _MacId = value; }
            get { return _MacId; }
        }
        public byte[] Image
        {
            set { _Img = value; }
            get { return _Img; }
        }

        #region//--------------Save-------

        /// <summary>
        /// Inserts the label MaxNo times, so MaxNo 3 means three inserts, each followed by the
        /// image update, while MaxNo 0 or less saves nothing and returns 0. Every copy goes in with
        /// Id__L_Id 1 and SaveFlag New, and the result is that of the last AmiDataDL.Save.
        /// </summary>
        public int Save(z_labelprint ObjLblPrnt)   //SaveFlag header
        {
            try
            {
                int retVal = 0;
               
                for (int i = 0; i < ObjLblPrnt.MaxNo__L_MaxNo; i++)
                {
                    AmiData oAmiData = new AmiData();
                    ObjLblPrnt.SaveFlag = "New";
                    ObjLblPrnt.Id__L_Id = 1;
                    oAmiData = (AmiData)ObjLblPrnt;
                    retVal = ObjAmiDL.Save(oAmiData);
                    cn = objCmp.ConnectForReader(0);
                    string Str=""; 
                    // Each pass writes this image to L_Barecode only on this machine's rows
                    // that have no image yet, such as the copy just inserted.
                    Str = "update z_labelprint set L_Barecode =@Abc where L_MacId = @Mac and L_Barecode is null";
                    MySqlCommand cmd = new MySqlCommand(Str, cn);                   
                    cmd.Parameters.Add(new MySqlParameter("@ABC", ObjLblPrnt.Image));
                    cmd.Parameters.Add(new MySqlParameter("@Mac", ObjLblPrnt.MacId__L_MacId));
                    cmd.ExecuteNonQuery();
                }

                return retVal;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Err ~ z_labelprint ~ Save  :" + ex.Message);
                return 0;
            }

        }

        #endregion




        public void Delete()
        {
            cn = objCmp.ConnectForReader(0);
            // The machine id is sent quoted as a string literal and compared with L_MacId.
            string StrSql = "Delete from z_labelprint where L_MacId = '" + oGlobal.MacId+"'";
            MySqlCommand cmd = new MySqlCommand(StrSql, cn);
            cmd.ExecuteNonQuery();
            cn.Close();
        }


        //----duplicate sticker print---
        public int Save_StickerPrint(List<z_labelprint> ObjLblPrnt, int counter)
        {
            try
            {
                int retVal = 0;

                // Only the first counter items are used, and counter must not exceed the list
                // count. A larger value throws inside the loop; rows saved so far stay, and the
                // error box returns 0. With counter 2 and MaxNo values 3 and 1, there are four
                // inserts.
                for (int i = 0; i < counter; i++)
                {
                    int No = ObjLblPrnt[i].MaxNo__L_MaxNo;
                   
                   
                    for (int j = 0; j < No; j++)
                    {
                        AmiData Ojb = new AmiData();
                        ObjLblPrnt[i].SaveFlag = "New";
                        // Each insert sets the item's Id__L_Id to 1 and SaveFlag to New, changing
                        // the caller's list objects.
                        ObjLblPrnt[i].Id__L_Id = 1;
                        Ojb = ObjLblPrnt[i];
                        retVal = ObjAmiDL.Save(Ojb);                        
                    }
                }
                return retVal;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Err ~ z_labelprint ~ Save  :" + ex.Message);
                return 0;
            }

        }

        //----duplicate sticker print---
        public int Save_StickerPrint(List<z_labelprint> ObjLblPrnt)
        {
            try
            {
                int retVal = 0;

                for (int i = 0; i < ObjLblPrnt.Count; i++)
                {
                    int No = ObjLblPrnt[i].MaxNo__L_MaxNo;
                    
                    // MaxNo is read but overridden, so each item is saved exactly once; an empty
                    // list returns 0.
                    No = 1;
                    for (int j = 0; j < No; j++)
                    {
                        AmiData Ojb = new AmiData();
                        ObjLblPrnt[i].SaveFlag = "New";
                        ObjLblPrnt[i].Id__L_Id = 1;
                        Ojb = ObjLblPrnt[i];
                        retVal = ObjAmiDL.Save(Ojb);                        
                    }
                }
                return retVal;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Err ~ z_labelprint ~ Save  :" + ex.Message);
                return 0;
            }
        }




    }
}

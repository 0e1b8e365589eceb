/*
 * Holds one row of the Comp_Type table and reads and inserts such rows over MySQL. ReadCompType
 * runs a filtered, sorted query and turns each row into a new Com_Type that carries this object's
 * Company and ABM6_Global, so each result can itself call save. save inserts only when SaveFlag is
 * "New". It stamps the machine id from ABM6_Global, takes the next record number from GetRecId,
 * derives Id from that number and hands the object to AmiDataDL.Save. Each method opens its reader
 * through Company.ConnectForReader and stores the connection in the shared cn field, replacing
 * whatever an earlier call left there.
 */
using System;
using System.Data;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ABM6_Complaint.Defination
{
   public class Com_Type : AmiData
    
    {
       private Company objCmp;
       MySqlConnection cn;
       /// <summary>
       /// Created once in the constructor. save always uses this instance's data layer, even when
       /// the object passed to it is a different Com_Type.
       /// </summary>
       AmiDataDL ObjAmiDL;
       ABM6_Global oGlobal;
       private Int64 _Id;
       private Int32 _MacId;
       private Int32 _RecId;
       private string _CompType;
       private Int64 _CategoryId;
       private char _Type;
       private string _Remarks;


       public Com_Type(Company ObjC,ABM6_Global OG)
       {
          
           TableName = "Comp_Type";
           objCmp = ObjC;
           oGlobal = OG;
          
           ObjAmiDL = new AmiDataDL(ObjC,OG);

       }
       public Int64 Id__CT_Id
       {
           get 
           { 
               return _Id; 
           }
           set
           {
               this._Id = value;
           }
       }
       public Int32 MacId__CT_MacId
       {
           get
           {
               return _MacId;
           }
           set
           {
               this._MacId = value;
           }
       }
       public Int32 RecId__CT_RecId
       {
           get
           {
               return _RecId;
           }
           set
           {
               this._RecId = value;
           }
       }
      
       public string CompType__CT_CompType
       {
           get
           {
               return _CompType;
           }
           set
           {
               this._CompType  = value;
           }

       }
       public Int64 CategoryId__CT_CategoryId
       {
           get
           {
               return _CategoryId;
           }
           set
           {
               this._CategoryId= value;
           }

       }
       public char Type__CT_Type
       {
           get
           {
               return _Type;
           }
           set
           {
               this._Type = value;
           }

       }
       public string Remarks__CT_Remarks
       {
           get
           {
               return _Remarks;
           }
           set
           {
               this._Remarks = value;
           }

       }
       /// <summary>
       /// Returns the rows whose CT_Type equals SType, ordered by CT_CompType. When Id is zero or
       /// negative the category filter is left out, so Id 0 returns rows of that type from every
       /// category. Returns an empty list when nothing matches and null after any error, so callers
       /// must check for both.
       /// </summary>
       public List<Com_Type> ReadCompType( Int64 Id,char SType)
       {
           MySqlDataReader dr = null;
           try
           {
               cn = objCmp.ConnectForReader();
               string sql;
               List<Com_Type> lstEL = new List<Com_Type>();
               sql = "select * from Comp_Type where  CT_Type = @SType ";
               if (Id > 0)
               {
                   sql = sql + " and CT_CategoryId = @CategoryId  ";
               }
               sql = sql + "  order by CT_CompType" ;
               MySqlCommand cmd = new MySqlCommand(sql, cn);
               // Values are bound as parameters instead of being joined into the SQL text. The
               // same Id > 0 test decides both whether the filter text is appended and whether
               // @CategoryId is bound, so the two tests must stay in step.
               cmd.Parameters.AddWithValue("@SType", SType.ToString());
               if (Id > 0)
               {
                   cmd.Parameters.AddWithValue("@CategoryId", Id);
               }
               dr = cmd.ExecuteReader();
            
               while (dr.Read())
               {
                   Com_Type objEL = new Com_Type(objCmp, oGlobal);
                   // Each numeric column goes through ToString and then a parse. A NULL in CT_Id,
                   // CT_MacId, CT_RecId or CT_CategoryId becomes an empty string, the parse
                   // throws, and the whole call ends in the catch block and returns null.
                   objEL.Id__CT_Id = Convert.ToInt64(dr["CT_Id"].ToString());
                   objEL.MacId__CT_MacId =  int.Parse(dr["CT_MacId"].ToString());
                   objEL.RecId__CT_RecId = int.Parse(dr["CT_RecId"].ToString());
                   objEL.CompType__CT_CompType = dr["CT_CompType"].ToString();
                   objEL.CategoryId__CT_CategoryId = Convert.ToInt64(dr["CT_CategoryId"].ToString());
                   objEL.Remarks__CT_Remarks = dr["CT_Remarks"].ToString();
                   lstEL.Add(objEL);
               }
               dr.Close();

               return lstEL;
           }
           catch (Exception Ex)
           {
               if (dr != null) dr.Close();
               MessageBox.Show("Err ~ Com_Type ~ ReadCompType" + Ex.Message);
               return null;

           }

       }
     
       /// <summary>
       /// Acts only when ObjComp.SaveFlag is exactly "New"; any other flag leaves the database
       /// untouched. Errors are shown in a message box and not rethrown, so the caller gets no
       /// signal that the save failed.
       /// </summary>
       public void save(Com_Type ObjComp)
       {
           try
           {
               int i;           
               cn = objCmp.ConnectForReader();
               if (ObjComp.SaveFlag == "New")
               {


                   // The machine id comes from this instance's ABM6_Global and overrides any value
                   // already on the object.
                   ObjComp.MacId__CT_MacId = oGlobal.MacId;
                   // If GetRecId fails it returns 0, and the record is not saved.
                   ObjComp.RecId__CT_RecId = int.Parse(GetRecId().ToString());
                   if (ObjComp.RecId__CT_RecId == 0)
                   {
                       return;
                   }
                   // Remarks are cleared on insert, so the value handed to Save is always empty
                   // whatever the caller set.
                   ObjComp.Remarks__CT_Remarks = "";
                   // Id is the record number offset by 1010000. For example, RecId 42 gives Id
                   // 1010042.
                   ObjComp.Id__CT_Id = 1010000 + ObjComp.RecId__CT_RecId;
                   AmiData obj = new AmiData();
                   obj = ObjComp;
                   i = ObjAmiDL.Save(obj);
               }

           }
          
           catch (Exception e)
           {
               MessageBox.Show(" Err ~ Com_Type ~ Save :" + e.Message);
           }

       }
       /// <summary>
       /// Returns one more than the largest CT_RecId, or 1 when the table is empty and MAX yields
       /// NULL. For example, a current maximum of 41 gives 42. Returns 0 after any error, which
       /// save treats as the signal to stop.
       /// </summary>
       public int GetRecId()
       {
           MySqlDataReader dr = null;
           try
           {
               cn = objCmp.ConnectForReader();
               int i = 0;
               string query = "select max(CT_RecId) from Comp_Type";
               MySqlCommand cmd = new MySqlCommand(query, cn);
               dr = cmd.ExecuteReader();
               dr.Read();
               if (dr.GetValue(0) is System.DBNull)
               {
                   i = 1;
               }
               else
               {
                   i = int.Parse(dr.GetValue(0).ToString());
                   i++;
               }
               dr.Close();
               return i;

           }
           catch (Exception e)
           {
               if (dr != null) dr.Close();
               MessageBox.Show("Err ~ Com_Type ~ GetRecId : " + e.Message);
               return 0;
           }

       }
    }
}

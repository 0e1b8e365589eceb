/*
 * Stores and queries serial-number allocations, kept as master ranges in z_srallocation_master and
 * their numbers in z_srallocation_details, through MySQL. A new record is saved by Save, which
 * calls GetRecId for the next per-machine record number and GetId to turn it into a master id,
 * then passes the object to AmiDataDL. The other methods query the tables themselves, each opening
 * a connection from the Company object into the shared cn field, which every call overwrites. Each
 * method catches its own exceptions, shows and logs them, and returns 0, false or null, or leaves
 * the table as it was, instead of throwing.
 */
namespace ABM6_Account.DataLayer
{
    #region NameSpace Referennces

    using System;
    using LorraTor;
    using System.Data;
    using MySql.Data.MySqlClient;

    #endregion

 public class SRAllocationDL
 {

     #region Public Declaaration

     public  long  AccId;
      public string Acctype;


     #endregion

     # region Private and Protected Declaraction

     /// <summary>
     /// Filled only inside catch blocks with the class name, method name, error message and source,
     /// then shown in a message box and written to the exception log.
     /// </summary>
     private string LogMessage = "";
     private Company objCmp;
     /// <summary>
     /// Shared by every method and replaced on each call, so it only ever holds the most recently
     /// opened connection.
     /// </summary>
     private MySqlConnection cn = null;
     private ABM6_Global oGlobal;
     private AmiDataDL ObjAmiDL;

     #endregion

     #region Constructors

     public SRAllocationDL(Company ObjC,LorraTor.ABM6_Global OG)
     {
         this.objCmp = ObjC;
         oGlobal = OG;
         // Built once here with the same company and global objects, so Save writes through the
         // same company context that the queries read from.
         this.ObjAmiDL = new AmiDataDL(ObjC, OG);
     }

     #endregion

     #region Public Methods
     /// <summary>
     /// Save
     /// </summary>
     /// <param name="objAccount"></param>
     /// <returns></returns>
     public long Save(SRallocationMaster  objAccount)
     {
         try{

           long  intId=0;
           AmiData objAmiData = new AmiData();

           // Only the "New" flag is handled; any other flag skips the save and returns 0.
           if (objAccount.SaveFlag == "New")
           {
               objAccount.MacId__M_MacId = oGlobal.MacId;
               // The record number must be fetched before the id, because GetId folds it into the
               // id.
               objAccount.RecId__M_RecId = GetRecId();
               objAccount.Id__M_Id= GetId("A", objAccount.RecId__M_RecId);
               objAmiData = objAccount;
               objAmiData.SaveFlag = objAccount.SaveFlag;
               // The id returned by AmiDataDL.Save becomes this method's result.
               intId = ObjAmiDL.Save(objAmiData);
           }
           
           return intId;
         }
         catch (Exception  err)
         {
             // Every catch in this class follows this pattern: it shows the message in a dialog
             // box, writes it to the exception log and returns a neutral value instead of
             // rethrowing.
             LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
             System.Windows.Forms.MessageBox.Show(LogMessage);
             oGlobal.objLog.WriteExceptionLog(LogMessage);
             return  0;
         }
     }

     /// <summary>
     /// Builds a record id from the machine id and a per-machine record number. MacId below 10 is
     /// prefixed with "10", others with "1": MacId 3 gives 103, MacId 9 gives 109, MacId 12 gives
     /// 112. Returns 0 on failure.
     /// </summary>
     public long  GetId(string Flag,long  RecId)
     {
         try
         {
             long  Id;
             int MasterTypId = 0;
             int MachineId = oGlobal.MacId;
             if (MachineId < 10)
                 MasterTypId = int.Parse("10" + MachineId.ToString());
             else
                 MasterTypId = int.Parse("1" + MachineId.ToString());

             Id = MasterTypId * 10000000 + RecId;

             int MasterIdDigits;
             long MIDigits;
             // The MasterIdDigits setting sets how many decimal places RecId gets below the
             // machine prefix, with "5" passed as the fallback value.
             MasterIdDigits = Convert.ToInt32(ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "MasterIdDigits", "5"));
             MIDigits = Convert.ToInt64(Math.Pow(10, MasterIdDigits));
             // This assignment replaces the value computed above. With MacId 3, MasterIdDigits 5
             // and RecId 7: 103 * 100000 + 7 = 10300007. A RecId with more digits than
             // MasterIdDigits runs into the prefix digits.
             Id = MasterTypId * MIDigits + RecId;
             return Id;
         }
         catch (Exception  err)
         {
             LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
             System.Windows.Forms.MessageBox.Show(LogMessage);
             oGlobal.objLog.WriteExceptionLog(LogMessage);
             return  0;
         }
     }

     public long GetRecId()
     {
         try
         {

             cn = objCmp.ConnectForReader(1);
            int  intRecId = 0;

            // The maximum is taken per machine, so each machine numbers its own records
            // independently.
            string sqlstr = @"select max(M_recid) from z_srallocation_master where M_MacId=" + oGlobal.MacId ;

             MySqlCommand cmd = new MySqlCommand(sqlstr, cn);
             MySqlDataReader dr = cmd.ExecuteReader();
             dr.Read();
             // MAX over no rows returns NULL, so the first record for a machine gets 1. Otherwise
             // the result is the maximum plus one, so a stored maximum of 41 gives 42.
             if (dr.GetValue(0) is System.DBNull)
             {
                 intRecId = 1;
             }
             else
             {
                 intRecId = int.Parse(dr.GetValue(0).ToString());
                 intRecId += int.Parse("1");
             } 

             dr.Close();
             return intRecId;
         }
         catch (Exception  err)
         {
             LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
             System.Windows.Forms.MessageBox.Show(LogMessage);
             oGlobal.objLog.WriteExceptionLog(LogMessage);
             return  0;
         }

     }

     /// <summary>
     /// Returns true when any detail number of the given type falls in the inclusive range FromNo
     /// to ToNo. Rows with D_Id equal to Id are excluded, so an allocation being edited does not
     /// clash with its own numbers.
     /// </summary>
     public bool IsDuplicate_No(long FromNo, long  ToNo,string strType, long Id)
     {
         try
         {
             cn = objCmp.ConnectForReader(1);
             int Ctr = 0;

             // FromNo 100 and ToNo 150 match stored numbers 100 and 150 as well as those between
             // them.
             string sql_str = @" SELECT count(*) ctr FROM " +
                                "  z_srallocation_details where D_EntNo >= " + FromNo + 
                                " and D_EntNo <= " + ToNo +
                                " and D_Type = @Type" + 
                                " and D_Id !=" + Id + "  ";


             MySqlCommand cmd = new MySqlCommand(sql_str, cn);
             // The type is sent as a parameter, and a null type is compared as an empty string.
             cmd.Parameters.AddWithValue("@Type", strType ?? "");
             MySqlDataReader dr = cmd.ExecuteReader();
             while (dr.Read())
             {
               
                 Ctr = int.Parse(dr["ctr"].ToString());
             }
             dr.Close();

             if (Ctr == 0)
             {
                 return false;
             }
             else
             {
                 return true;
             }
         }
         catch (Exception  err)
         {
             LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
             System.Windows.Forms.MessageBox.Show(LogMessage);
             oGlobal.objLog.WriteExceptionLog(LogMessage);
             return  false;
         }
     }


     /// <summary>
     /// Deletes the master row and its detail rows in one batched command. The return value is 0 on
     /// every path.
     /// </summary>
     public int  Delete(long  GrpId)
     {
         try
         {
             cn = objCmp.ConnectForReader(0);

             // Both statements go into one command text, separated by semicolons, so
             // ExecuteNonQuery runs them in order.
             string sql_str = @"Delete from z_srallocation_master Where M_Id  = '" + GrpId + "' ;";

           
              sql_str +="Delete from z_srallocation_details Where D_Id  = '" + GrpId + "' ;" ;

             MySqlCommand cmd = new MySqlCommand(sql_str, cn);
             cmd.ExecuteNonQuery();

             return 0;
         }
         catch (Exception  err)
         {
             LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
             System.Windows.Forms.MessageBox.Show(LogMessage);
             oGlobal.objLog.WriteExceptionLog(LogMessage);
             return  0;
         }
     }

     /// <summary>
     /// Read
     /// </summary>
     /// <param name="grpId"></param>
     /// <returns></returns>
     public SRallocationMaster  Read(long  grpId)
     {
         try
         {
             
             cn = objCmp.ConnectForReader(0);

             string sql_str = @"select * from z_srallocation_master where M_Id=" + grpId + "  ";

             MySqlCommand cmd = new MySqlCommand(sql_str, cn);
             MySqlDataReader dr = cmd.ExecuteReader();

             SRallocationMaster  objGrp = new SRallocationMaster ();
             // When no master row matches, the newly constructed object is still returned; only a
             // failure returns null.
             if (dr.HasRows)
             {
                 dr.Read();
             }
             dr.Close();
             cn.Close();
             return objGrp;
         }
         catch (Exception  err)
         {
             LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
             System.Windows.Forms.MessageBox.Show(LogMessage);
             oGlobal.objLog.WriteExceptionLog(LogMessage);
             return  null;
         }
     }

     public void ReadAll_DataTable(ref DataTable dt)
     {
         try
         {
            
             cn = objCmp.ConnectForReader(0);

             // The inner join keeps only masters whose M_BranchId matches a branch_master row, and
             // adds that branch's name as the column Branch.
             string sql_str = "select Z.*,B.BM_AccName Branch from z_srallocation_master Z, branch_master B ";
             sql_str += "  where Z.M_BranchId= B.BM_AccId  ";
             sql_str += "  order by  M_Type,M_FromNo ";
            
             MySqlDataAdapter da = new MySqlDataAdapter(sql_str, cn);
             // Fill adds the rows to the caller's table, so any rows already in it stay.
             da.Fill(dt);
             cn.Close();
         }
         catch (Exception  err)
         {
             LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
             System.Windows.Forms.MessageBox.Show(LogMessage);
             oGlobal.objLog.WriteExceptionLog(LogMessage);
         }
     }

     public  void  ReadAll_Fillcmb(ref DataTable dt,long  BranchId,string StrType,bool  status,long  EditId)
     {
         try
         {
             cn = objCmp.ConnectForReader(0);
             
             string sql_str = "select * from z_srallocation_details Z ";
             // The bool is concatenated as True or False, which MySQL reads as boolean literals.
             sql_str += "  where  ( D_Status  =" + status + " ";
             // When EditId is positive, numbers already tied to that id are included whatever
             // their status, inside the parentheses so the branch and type filters still apply to
             // them. For example, status true, EditId 55 and BranchId 2 give ( D_Status =True or
             // D_LRId = 55 ) and D_BranchId = 2.
             if (EditId > 0)
                 sql_str += "  or  D_LRId = " + EditId + "  ";
             sql_str += " ) ";

             // A BranchId of zero or less leaves out the branch filter, so rows from every branch
             // are returned.
             if (BranchId > 0)
                 sql_str += "  and  D_BranchId = " + BranchId + "  ";

             // An empty StrType skips the type filter. A null StrType is not equal to "", so it
             // adds the filter and compares D_Type with an empty string.
             if (StrType != "")
             {
                 sql_str += "  and  D_Type = @Type  ";
             }
             sql_str += "  order by D_EntNo ";

            

             MySqlDataAdapter da = new MySqlDataAdapter(sql_str, cn);
             if (StrType != "")
             {
                 da.SelectCommand.Parameters.AddWithValue("@Type", StrType ?? "");
             }
             da.Fill(dt);
             cn.Close();
         }
         catch (Exception  err)
         {
             LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
             System.Windows.Forms.MessageBox.Show(LogMessage);
             oGlobal.objLog.WriteExceptionLog(LogMessage);
         }
     }

     /// <summary>
     /// Returns true when any detail row of allocation Id has a positive d_LRId, and false when
     /// none does or when the query fails.
     /// </summary>
     public bool Validate_Delete(long Id)
     {
         try
         {
             cn = objCmp.ConnectForReader(1);
             int Ctr = 0;
             string sql_str;

             sql_str="select count(*) ctr  from z_srallocation_details where  d_LRId > 0  and D_Id = " + Id + " ";            
               
             MySqlCommand cmd = new MySqlCommand(sql_str, cn);
             MySqlDataReader dr = cmd.ExecuteReader();
             while (dr.Read())
             {
               
                 Ctr = int.Parse(dr["ctr"].ToString());
             }
             dr.Close();
             if (Ctr == 0)
             {
                 return false;
             }
             else
             {
                 return true;
             }
         }
         catch (Exception  err)
         {
             LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
             System.Windows.Forms.MessageBox.Show(LogMessage);
             oGlobal.objLog.WriteExceptionLog(LogMessage);
             return  false;
         }
     }


     /// <summary>
     /// This test is the inverse of IsDuplicate_No: it returns true when SrNo lies in no master
     /// range of the given type and branch, and false when a range covers it or the query fails.
     /// </summary>
     public bool Validate_SRNo(int  SrNo,string StrType, int  BranchId)
     {
         try
         {
             cn = objCmp.ConnectForReader(1);
             int Ctr = 0;
             string sql_str = "";
             // Both bounds are inclusive, so a range of 100 to 150 covers SrNo 100 and SrNo 150,
             // and either makes this method return false.
             sql_str = @"select count(*) ctr  from z_srallocation_master where  M_Type = @Type and M_BranchId = " + BranchId +
                 " and  M_FromNo <= " + SrNo + "  and  M_ToNo >= " + SrNo ;

             MySqlCommand cmd = new MySqlCommand(sql_str, cn);
             cmd.Parameters.AddWithValue("@Type", StrType ?? "");
             MySqlDataReader dr = cmd.ExecuteReader();
             while (dr.Read())
             {
                 
                 Ctr = int.Parse(dr["ctr"].ToString());
             }
             dr.Close();

             if (Ctr == 0)
             {
                 return true;
             }
             else
             {
                 return false;
             }
         }
         catch (Exception  err)
         {
             LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
             System.Windows.Forms.MessageBox.Show(LogMessage);
             oGlobal.objLog.WriteExceptionLog(LogMessage);
             return  false;
         }
     }

     #endregion
 }
}

/*
 * Turns an account record into a final-accounts settings row and saves it through the shared data
 * saver, optionally into every company database. Save_InToSetting picks report flags,
 * trial-balance order and level from the account type and its relation to the group numbers held
 * in ABM6_Global. It then reads the highest T_Id from setting_finalacc to pick the next id. Rows
 * are written only for accounts whose GroupNo is above zero. Any exception is shown in a message
 * box and logged, and is not passed to the caller.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using LorraTor;
using ABM6_Account.Defination;

namespace ABM6_Account.DataLayer
{
    public partial class AccountDL
    {
        public long AccId;
        public string Acctype;
        baseAccount objBaseAcct = new baseAccount();
        Company objCmp = null;
        MySqlConnection cn;
        ABM6_Global oGlobal;
        string LogMessage = "";
        AmiDataDL ObjAmiDL;
        /// <summary>
        /// Keeps the company and globals for later calls and builds one AmiDataDL on the same pair,
        /// which Save_InToSetting uses for every insert.
        /// </summary>
        public AccountDL(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }

        public void Save_InToSetting(baseAccount objaccont)
        {
            try
            {
               long Id = 0;
                AmiData ObjAmiD = new AmiData();
                SettingFA objSL = new SettingFA();
                objSL.GrpId__T_GrpId = objaccont.Id__AM_AccId;
                objSL.GrpName__T_GrpName = objaccont.Name__AM_AccName;
                objSL.GrpDisplayName__T_GrpDisplayName = objaccont.DisplayName__AM_AccAlias;
                objSL.Type__T_Type = objaccont.AccType__AM_AccType;
                objSL.Level__T_Level = objaccont.Level__AM_Level;
                objSL.ShowGrpName__T_ShowGrpName = 'Y';
                objSL.ShowLedgers__T_ShowLedgers = 'Y';
                objSL.ShowLedgerClsgBal__T_ShowLedgerClsgBal = 'Y';
                // Assets and liabilities go to the balance sheet and trial balance only, never to
                // profit and loss or the trading account.
                if (objaccont.AccType__AM_AccType == "A")
                {
                    objSL.BLFlag__T_BLFlag = true;
                    objSL.TBFlag__T_TBFlag = true;
                    objSL.PLFlag__T_PLFlag = false;
                    objSL.TAFlag__T_TAFlag = false;
                    objSL.TBSeq__T_TBSeq = 2;
                }
                else if (objaccont.AccType__AM_AccType == "L")
                {
                    objSL.BLFlag__T_BLFlag = true;
                    objSL.TBFlag__T_TBFlag = true;
                    objSL.PLFlag__T_PLFlag = false;
                    objSL.TAFlag__T_TAFlag = false;
                    objSL.TBSeq__T_TBSeq = 1;
                }
                else if (objaccont.AccType__AM_AccType == "I")
                {
                    objSL.BLFlag__T_BLFlag = false;
                    objSL.TBFlag__T_TBFlag = true;             
                    objSL.TBSeq__T_TBSeq = 3;
                    // Each check matches either the group itself (Id equals the group constant,
                    // Level forced to 0) or a direct child (GroupNo equals it, Level forced to 1),
                    // overriding the account's own level. For example, an account whose GroupNo
                    // equals GrpSales gets Level 1 and TAFlag true. These checks are independent
                    // ifs, so if several match, the last one's Level stands.
                    if (objaccont.GroupNo__AM_GrpNo == oGlobal.grpIndirectInc || objaccont.Id__AM_AccId == oGlobal.grpIndirectInc)
                    {
                        if (objaccont.Id__AM_AccId == oGlobal.grpIndirectInc)
                        {
                            objSL.Level__T_Level = 0;
                        }
                        else
                        {
                            objSL.Level__T_Level = 1;
                        }
                        objSL.PLFlag__T_PLFlag = true;
                    }
                    if (objaccont.GroupNo__AM_GrpNo == oGlobal.GrpSales || objaccont.Id__AM_AccId == oGlobal.GrpSales)
                    {
                        if (objaccont.Id__AM_AccId == oGlobal.GrpSales)
                        {
                            objSL.Level__T_Level = 0;
                        }
                        else
                        {
                            objSL.Level__T_Level = 1;
                        }
                        objSL.TAFlag__T_TAFlag = true;
                    }
                    if (objaccont.GroupNo__AM_GrpNo == oGlobal.grpdirectInc || objaccont.Id__AM_AccId == oGlobal.grpdirectInc)
                    {
                        if (objaccont.Id__AM_AccId == oGlobal.grpdirectInc)
                        {
                            objSL.Level__T_Level = 0;
                        }
                        else
                        {
                            objSL.Level__T_Level = 1;
                        }
                        objSL.TAFlag__T_TAFlag = true;
                    }
                }
                else if (objaccont.AccType__AM_AccType == "E")
                {
                    objSL.TBSeq__T_TBSeq = 4;
                    objSL.BLFlag__T_BLFlag = false;
                    objSL.TBFlag__T_TBFlag = true;
                    if (objaccont.GroupNo__AM_GrpNo == oGlobal.GrpInDirectExp || objaccont.Id__AM_AccId == oGlobal.GrpInDirectExp)
                    {
                        if (objaccont.Id__AM_AccId == oGlobal.GrpInDirectExp)
                        {
                            objSL.Level__T_Level = 0;
                        }
                        else
                        {
                            objSL.Level__T_Level = 1;
                        }
                        objSL.PLFlag__T_PLFlag = true;
                    }
                    if (objaccont.GroupNo__AM_GrpNo == oGlobal.GrpPurchase || objaccont.Id__AM_AccId == oGlobal.GrpPurchase)
                    {
                        if (objaccont.Id__AM_AccId == oGlobal.GrpPurchase)
                        {
                            objSL.Level__T_Level = 0;
                        }
                        else
                        {
                            objSL.Level__T_Level = 1;
                        }
                        objSL.TAFlag__T_TAFlag = true;
                    }
                    if (objaccont.GroupNo__AM_GrpNo == oGlobal.GrpDirectExp || objaccont.Id__AM_AccId == oGlobal.GrpDirectExp)
                    {
                        if (objaccont.Id__AM_AccId == oGlobal.GrpDirectExp)
                        {
                            objSL.Level__T_Level = 0;
                        }
                        else
                        {
                            objSL.Level__T_Level = 1;
                        }
                        objSL.TAFlag__T_TAFlag = true;
                    }
                }
                // The next id is the current maximum T_Id plus one. An empty table gives a DBNull
                // maximum and so id 1; a maximum of 7 gives 8. This query runs even when nothing
                // is saved below.
                cn = objCmp.ConnectForReader(1);
                MySqlCommand objCmd = new MySqlCommand("select max(T_Id) from setting_finalacc", cn);
                MySqlDataReader dr = objCmd.ExecuteReader();
                dr.Read();
                int newId = 0;
                if (dr.GetValue(0) is DBNull)
                {
                    newId = 1;
                }
                else
                {
                    newId = int.Parse(dr.GetValue(0).ToString());
                    newId++;
                }
                dr.Close();
                // Accounts with GroupNo zero or below are never written to setting_finalacc.
                if (objaccont.GroupNo__AM_GrpNo > 0)
                {
                    objSL.Id__T_Id = newId;
                    objSL.SaveFlag = "New";
                    objSL.TableName = "setting_finalacc";
                    // The settings row goes to the generic saver as AmiData, marked as a new
                    // record for setting_finalacc.
                    ObjAmiD = (AmiData)objSL;
                    Id = ObjAmiDL.Save(ObjAmiD);
                    // With SaveAllFlag "Y", the same row and the same new id are saved again into
                    // each database named in the company list's DBName column.
                    if (objaccont.SaveAllFlag == "Y")
                    {
                        for (int j = 0; j < objCmp.dtCmpName.Rows.Count; j++)
                        {
                            string dbName = objCmp.dtCmpName.Rows[j]["DBName"].ToString();
                            Id = ObjAmiDL.Save(ObjAmiD, dbName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message names the class, the method, the exception text and its source.
                // After it is shown and logged, the method returns normally.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

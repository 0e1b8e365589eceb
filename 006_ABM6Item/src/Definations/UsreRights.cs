/*
 * Loads and saves per-user menu rights held in the z_userrights table. ReadAllMenu joins every
 * menu row with one user's rights to build one UsreRights object per menu. SaveRecord stamps a
 * list of such objects with a user id and hands each one to AmiDataDL for storage. DeleteRecord
 * removes all rights rows for a user. Every public method catches its own exceptions, shows and
 * logs the message, and does not rethrow.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;
namespace ABM6_Item.Defination
{
    public class UsreRights : AmiData
    {
        /// <summary>
        /// Connection source; ConnectForReader(0) supplies the connection used by the delete and
        /// the menu query.
        /// </summary>
        Company objCmp;
        MySqlConnection cn;
        AmiDataDL ObjAmiDL;
        ABM6_Global oGlobal;
        long userId, menuId;
        string activeStatus, userName, menuNameDisplayName, menuName, insertRight, updateRight, deleteRight, printRight;
        long id;
        string visible, mainForm, formName, remarks;
        long grpNo;
        string save, edit, delete;


        /// <summary>
        /// Sets the inherited TableName to z_userrights so that AmiDataDL.Save knows which table
        /// each rights object belongs to.
        /// </summary>
        public UsreRights(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            TableName = "z_userrights";
            oGlobal = OG;
            ObjAmiDL = new AmiDataDL(ObjC, OG);

        }

        /// <summary>
        /// The part of each name after the double underscore matches a z_userrights column named in
        /// the SQL below, such as ZR_UserId or ZR_Del.
        /// </summary>
        public long UserId__ZR_UserId { get => userId; set => userId = value; }
        public long menuId__ZR_MenuId { get => menuId; set => menuId = value; }
        public string ActiveStatus__ZR_Active { get => activeStatus; set => activeStatus = value; }
        public string UserName { get => userName; set => userName = value; }
        public string MenuNameDisplayName { get => menuNameDisplayName; set => menuNameDisplayName = value; }
        public string MenuName { get => menuName; set => menuName = value; }
        public string Insert__ZR_Insert { get => insertRight; set => insertRight = value; }
        public string Update__ZR_Update { get => updateRight; set => updateRight = value; }
        public string Delete__ZR_Del { get => deleteRight; set => deleteRight = value; }
        public string Print__ZR_Print { get => printRight; set => printRight = value; }
        public long Id { get => id; set => id = value; }
        public string Visible { get => visible; set => visible = value; }
        public string MainForm { get => mainForm; set => mainForm = value; }
        public string FormName { get => formName; set => formName = value; }
        public string Remarks { get => remarks; set => remarks = value; }
        public long GrpNo { get => grpNo; set => grpNo = value; }
        public string Save { get => save; set => save = value; }
        public string Edit { get => edit; set => edit = value; }
        public string Delete { get => delete; set => delete = value; }

        /// <summary>
        /// Writes each list item with SaveFlag "New" and an empty WhereCondition. If one save
        /// throws, the loop stops, earlier items stay saved, and the caller gets no signal beyond
        /// the message box. A null list is caught the same way.
        /// </summary>
        public void SaveRecord(List<UsreRights> ObjUserRights, long Id)
        {
            try
            {
                AmiData Odata = new AmiData();
                for (int i = 0; i < ObjUserRights.Count; i++)
                {

                    // The same user id goes on every row, whatever id each item was read with.
                    ObjUserRights[i].UserId__ZR_UserId = Id;
                    ObjUserRights[i].SaveFlag = "New";
                    ObjUserRights[i].WhereCondition = "";
                    Odata = ObjUserRights[i];
                    ObjAmiDL.Save(Odata);

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ save()_Userrights : " + ex.Message);
                oGlobal.objLog.WriteExceptionLog("Err ~ save()_Userrights : " + ex.Message);
            }
        }
        /// <summary>
        /// Removes every rights row for the user; a user with no rows is not an error.
        /// </summary>
        public void DeleteRecord(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                MySqlCommand cmd = new MySqlCommand("delete from z_userrights where ZR_UserId=" + Id, cn);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err  ~UserRights~  DeleteRecord() :" + ex.Message);
                oGlobal.objLog.WriteExceptionLog("Err  ~UserRights~  DeleteRecord() :" + ex.Message);
            }
        }
        /// <summary>
        /// Returns one object per m_menumaster row, ordered by M_Id, or null if anything fails, so
        /// callers must test for null.
        /// </summary>
        public List<UsreRights> ReadAllMenu(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<UsreRights> ObjList = new List<UsreRights>();
                string srt = " select M.*,U.ZR_UserId UserId,U.ZR_Del Del,U.ZR_Update Upd,U.ZR_Insert Ins,ZR_Active Vis ,ZR_Print Print";
                // Because this is a left join, menus with no rights row for the user still appear,
                // and their U columns come back as database nulls.
                srt += "  from m_menumaster M left join z_userrights U On  M.M_Id = U.ZR_MenuId ";
                // These filters sit in the ON clause, so they only limit which rights rows are
                // joined. A menu whose M_Visible is not 'T' is still returned, but with null
                // rights columns.
                srt += " and  U.ZR_UserId = " + Id + "  and M_Visible = 'T'   order by M.M_Id   ";
                MySqlCommand cmd;
                cmd = new MySqlCommand(srt, cn);
                MySqlDataReader Dt = cmd.ExecuteReader();
                while (Dt.Read())
                {

                    UsreRights ObjRight = new UsreRights(objCmp, oGlobal);
                    // A database null reads as DBNull, whose ToString is "", so the empty-string
                    // test is what catches unmatched menus. UserId then stays at its default of 0.
                    if (Dt["UserId"] != null && Dt["UserId"].ToString() != "")
                    {
                        ObjRight.UserId__ZR_UserId = long.Parse(Dt["UserId"].ToString());
                    }
                    // M_Id is parsed without a check, so a null or non-numeric id throws and ends
                    // the whole read.
                    ObjRight.menuId__ZR_MenuId = long.Parse(Dt["M_Id"].ToString());
                    if (Dt["M_Name"] != null && Dt["M_Name"].ToString() != "")
                    {
                        ObjRight.MenuName = Dt["M_Name"].ToString();
                    }
                    // Example: a visible menu with no rights row has a null Vis, so ActiveStatus
                    // takes M_Visible, giving "T".
                    if (Dt["Vis"] != null && Dt["Vis"].ToString() != "")
                    {
                        ObjRight.ActiveStatus__ZR_Active = Dt["Vis"].ToString();
                    }
                    else
                    {
                        ObjRight.ActiveStatus__ZR_Active = Dt["M_Visible"].ToString();
                    }
                    if (Dt["Ins"] != null && Dt["Ins"].ToString() != "")
                    {
                        ObjRight.Insert__ZR_Insert = Dt["Ins"].ToString();
                    }
                    else
                    {
                        // Missing rights become "" rather than null, so callers can compare
                        // strings without null checks.
                        ObjRight.Insert__ZR_Insert = "";
                    }
                    if (Dt["Upd"] != null && Dt["Upd"].ToString() != "")
                    {
                        ObjRight.Update__ZR_Update = Dt["Upd"].ToString();
                    }
                    else
                    {
                        ObjRight.Update__ZR_Update = "";
                    }
                    if (Dt["Del"] != null && Dt["Del"].ToString() != "")
                    {
                        ObjRight.Delete__ZR_Del = Dt["Del"].ToString();
                    }
                    else
                    {
                        ObjRight.Delete__ZR_Del = "";
                    }
                    if (Dt["Print"] != null && Dt["Print"].ToString() != "")
                    {
                        ObjRight.Print__ZR_Print = Dt["Print"].ToString();
                    }
                    else
                    {
                        ObjRight.Print__ZR_Print = "";
                    }
                    ObjList.Add(ObjRight);
                }
                // The reader is closed only on this success path.
                Dt.Close();
                return ObjList;


            }
            catch (Exception ex)
            {

                MessageBox.Show("Err ~ readAllMenu_User_Rights" + ex.Message);
                oGlobal.objLog.WriteExceptionLog("Err ~ readAllMenu_User_Rights" + ex.Message);
                return null;
            }
        }


    }

}

/*
 * Reads rows of the m_menumaster table into MenuMaster objects and writes their visibility and
 * form settings back, using a MySQL connection from the Company object. Each read creates one
 * MenuMaster per row, and every one of them shares this object's Company and global references.
 * ReadAll returns only rows whose M_Visible is 'T', while ReadAllForVisibleMenu returns every row;
 * both order by M_Id. Save takes such a list back and sends all its updates as one batched
 * command. Failures are shown in a message box and logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;


namespace ABM6_Item.Defination
{
    public class MenuMaster : AmiData
    {
        /// <summary>
        /// Each method sets this from its own ConnectForReader(0) call, so no method depends on
        /// another having run first.
        /// </summary>
        MySqlConnection cn;
        Company objCmp;
        ABM6_Global oGlobal;

        /// <summary>
        /// The company and global objects given here are passed on to every row object that the
        /// read methods create.
        /// </summary>
        public MenuMaster(Company ObjC, ABM6_Global OG)
        {
            oGlobal = OG;
            objCmp = ObjC;
            this.TableName = "m_menumaster";
        }
        public long Id__M_Id { get; set; }
        public string MenuName__M_Name { get; set; }
        public string Visible__M_Visible { get; set; }
        public string MainForm__M_MainForm { get; set; }
        public string FormType__M_FormType { get; set; }
        public string Form__M_Form { get; set; }
        public string Remarks__M_Remarks { get; set; }
        public string Flag__M_Flag { get; set; }
        public long GrpNO__M_GrpNO { get; set; }

        /// <summary>
        /// Returns visible rows in M_Id order, or null after any failure, so callers must check for
        /// null. When no rows match, the result is an empty list.
        /// </summary>
        public List<MenuMaster> ReadAll()
        {
            MySqlDataReader objData = null;
            try
            {
                MenuMaster objMM;
                cn = objCmp.ConnectForReader(0);
                List<MenuMaster> LstMenuMaster = new List<MenuMaster>();
                MySqlCommand cmd = new MySqlCommand("select * from m_menumaster where M_Visible = 'T' Order by M_Id", cn);
                objData = cmd.ExecuteReader();
                while (objData.Read())
                {
                    objMM = new MenuMaster(objCmp, oGlobal);
                    // An empty or non-numeric M_Id makes long.Parse throw. That ends the whole
                    // read with null instead of skipping the row.
                    objMM.Id__M_Id = long.Parse(objData["M_Id"].ToString());
                    objMM.MenuName__M_Name = objData["M_Name"].ToString();
                    objMM.Visible__M_Visible = objData["M_Visible"].ToString();
                    // A database NULL arrives as DBNull, which is not null but gives an empty
                    // string, so NULL and empty columns both leave the property null.
                    if (objData["M_MainForm"] != null && objData["M_MainForm"].ToString() != "")
                    {
                        objMM.MainForm__M_MainForm = objData["M_MainForm"].ToString();
                    }
                    if (objData["M_FormType"] != null && objData["M_FormType"].ToString() != "")
                    {
                        objMM.FormType__M_FormType = objData["M_FormType"].ToString();
                    }
                    if (objData["M_Form"] != null && objData["M_Form"].ToString() != "")
                    {
                        objMM.Form__M_Form = objData["M_Form"].ToString();
                    }
                    if (objData["M_Remarks"] != null && objData["M_Remarks"].ToString() != "")
                    {
                        objMM.Remarks__M_Remarks = objData["M_Remarks"].ToString();
                    }
                    // GrpNO stays 0 when the column is empty, and Save then writes only the
                    // visibility for that row.
                    if (objData["M_GrpNO"] != null && objData["M_GRpNO"].ToString() != "")
                    {
                        objMM.GrpNO__M_GrpNO = Convert.ToInt64(objData["M_GrpNO"].ToString());
                    }
                    LstMenuMaster.Add(objMM);
                }
                objData.Close();
                return LstMenuMaster;

            }
            catch (Exception ex)
            {
                if (objData != null) objData.Close();
                System.Windows.Forms.MessageBox.Show("Err ~ ReadAll_menu_Master :" + ex.Message + " Sorce   : " + ex.Source);
                oGlobal.objLog.WriteExceptionLog("Err ~ ReadAll_menu_Master :" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// No M_Visible filter is applied here, so hidden rows are returned too. Rows are filled
        /// the same way as in ReadAll, and null is returned on failure.
        /// </summary>
        public List<MenuMaster> ReadAllForVisibleMenu()
        {
            MySqlDataReader objData = null;
            try
            {
                MenuMaster objMM;
                cn = objCmp.ConnectForReader(0);
                List<MenuMaster> LstMenuMaster = new List<MenuMaster>();
                MySqlCommand cmd = new MySqlCommand("select * from m_menumaster  Order by M_Id", cn);
                objData = cmd.ExecuteReader();
                while (objData.Read())
                {
                    objMM = new MenuMaster(objCmp, oGlobal);
                    objMM.Id__M_Id = long.Parse(objData["M_Id"].ToString());
                    objMM.MenuName__M_Name = objData["M_Name"].ToString();
                    objMM.Visible__M_Visible = objData["M_Visible"].ToString();
                    if (objData["M_MainForm"] != null && objData["M_MainForm"].ToString() != "")
                    {
                        objMM.MainForm__M_MainForm = objData["M_MainForm"].ToString();
                    }
                    if (objData["M_FormType"] != null && objData["M_FormType"].ToString() != "")
                    {
                        objMM.FormType__M_FormType = objData["M_FormType"].ToString();
                    }
                    if (objData["M_Form"] != null && objData["M_Form"].ToString() != "")
                    {
                        objMM.Form__M_Form = objData["M_Form"].ToString();
                    }
                    if (objData["M_Remarks"] != null && objData["M_Remarks"].ToString() != "")
                    {
                        objMM.Remarks__M_Remarks = objData["M_Remarks"].ToString();
                    }
                    if (objData["M_GrpNO"] != null && objData["M_GRpNO"].ToString() != "")
                    {
                        objMM.GrpNO__M_GrpNO = Convert.ToInt64(objData["M_GrpNO"].ToString());
                    }
                    LstMenuMaster.Add(objMM);
                }
                objData.Close();
                return LstMenuMaster;

            }
            catch (Exception ex)
            {
                if (objData != null) objData.Close();
                System.Windows.Forms.MessageBox.Show("Err ~ ReadAll_menu_Master :" + ex.Message + " Sorce   : " + ex.Source);
                oGlobal.objLog.WriteExceptionLog("Err ~ ReadAll_menu_Master :" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns 1 once the batch has run and 0 if anything throws. Nothing is sent until every
        /// statement is built, so a failure while building writes no row.
        /// </summary>
        public int Save(List<MenuMaster> LstMenuMaster)
        {
            try
            {
                string query = "";
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                long M_ID = 0;
                string Form = "";
                string FormType = "";
                string Visible = "";
                // Each parameter name carries the list index, so two entries use @Visible0 and
                // @Visible1 and cannot collide within the single batch.
                for (int i = 0; i < LstMenuMaster.Count; i++)
                {
                    Form = "";
                    MenuMaster objMM = new MenuMaster(objCmp, oGlobal);
                    // The list element itself is read; the object built on the line above is
                    // discarded.
                    objMM = LstMenuMaster[i];
                    M_ID = objMM.Id__M_Id;
                    Form = objMM.Form__M_Form;
                    FormType = objMM.FormType__M_FormType ?? "";
                    Visible = objMM.Visible__M_Visible;
                    // FormType is expected as "prefix - value": the text from two characters after
                    // the first '-' is kept, so "12 - Sales" becomes "Sales". A '-' at the end or
                    // with fewer than two characters after it makes Substring throw. A null
                    // FormType is treated as empty.
                    if (FormType.Contains('-'))
                    {
                        int indexof = FormType.IndexOf('-');
                        FormType = FormType.Substring(indexof + 2);
                    }
                    else
                    {
                        FormType = FormType.TrimStart();
                    }
                    // A null Visible is stored as an empty string, so ReadAll leaves that row out
                    // afterwards.
                    parameters.Add(new MySqlParameter("@Visible" + i, Visible ?? ""));
                    if (LstMenuMaster[i].GrpNO__M_GrpNO != 0)
                    {
                        // M_Id is a long, so it goes into the text as digits while the other
                        // values go as parameters. For example, entry 2 with Id 15 adds ' Update
                        // m_menumaster set M_Visible = @Visible2,M_Form = @Form2,M_FormType =
                        // @FormType2  where M_Id = 15;'.
                        query += " Update m_menumaster set M_Visible = @Visible" + i + ",M_Form = @Form" + i + ",M_FormType = @FormType" + i + "  where M_Id = " + M_ID + ";";
                        parameters.Add(new MySqlParameter("@Form" + i, Form ?? ""));
                        parameters.Add(new MySqlParameter("@FormType" + i, FormType ?? ""));
                    }
                    else
                    {
                        // With GrpNO 0, the stored Form and FormType are left unchanged.
                        query += " Update m_menumaster set M_Visible = @Visible" + i + "  where M_Id = " + M_ID + ";";
                    }
                }
                // The connection is fetched only after the batch text and the parameter list are
                // complete.
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand(query, cn);
                cmd.Parameters.AddRange(parameters.ToArray());
                cmd.ExecuteNonQuery();
                return 1;
            }
            catch (Exception objErr)
            {
                System.Windows.Forms.MessageBox.Show("Err ~ MemuMaster ~ Save" + objErr.Message);
                oGlobal.objLog.WriteExceptionLog("Err ~ MemuMaster ~ Save" + objErr.Message);
                return 0;
            }
        }
    }
}

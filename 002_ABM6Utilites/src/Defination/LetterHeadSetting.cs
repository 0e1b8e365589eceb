/*
 * Stores and loads report letterhead settings in the z_report_header table, each record holding
 * five lines each of a header line, company name, address, phone number and terms, plus a
 * single-character visibility key. Save first deletes every row sharing the record's visibility
 * key, then hands the record to the AmiDataDL helper built in the constructor. ReadAll runs the
 * reverse path: it selects rows for one key and copies each column into a new LetterHeadSetting.
 * Both methods show a message box on any exception and return a fallback value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using ABM6_Account;
using ABM6_Voucher; 
using MySql.Data.MySqlClient;
using System.Windows.Forms;

namespace ABM6_Utilites.Defination
{
    /// <summary>
    /// One letterhead record that can also save and read records through the company and helper
    /// objects it holds.
    /// </summary>
    public class LetterHeadSetting:AmiData
    {

        /// <summary>
        /// Supplies the MySQL connections used by Save and ReadAll.
        /// </summary>
        Company objCmp;
        /// <summary>
        /// Reassigned on every call to Save or ReadAll, so it holds only the most recent
        /// connection.
        /// </summary>
        MySqlConnection cn;
        /// <summary>
        /// Performs the actual write in Save, built from the same company and global objects as
        /// this instance.
        /// </summary>
        AmiDataDL ObjAmiDL;
        ABM6_Global oGlobal;

        /// <summary>
        /// TableName, inherited from AmiData, is set to the same table that Save and ReadAll query
        /// directly.
        /// </summary>
        public LetterHeadSetting(Company ObjC,ABM6_Global OG)
        {
            objCmp = ObjC;
            TableName = "z_report_header";

            oGlobal=OG;
            ObjAmiDL = new AmiDataDL(ObjC,OG);
        }

        /// <summary>
        /// Backing fields in five groups of five, one per numbered line of each letterhead part.
        /// </summary>
        string TxtGenesh1;
        string TxtGenesh2;
        string TxtGenesh3;
        string TxtGenesh4;
        string TxtGenesh5;
        string TxtCompanyName1;
        string TxtCompanyName2;
        string TxtCompanyName3;
        string TxtCompanyName4;
        string TxtCompanyName5;
        string TxtAddress1;
        string TxtAddress2;
        string TxtAddress3;
        string TxtAddress4;
        string TxtAddress5;
        string TxtPhoneNo1;
        string TxtPhoneNo2;
        string TxtPhoneNo3;
        string TxtPhoneNo4;
        string TxtPhoneNo5;
        string TxtTerm1;
        string TxtTerm2;
        string TxtTerm3;
        string TxtTerm4;
        string TxtTerm5;
        /// <summary>
        /// Key used to group records: Save deletes by it and ReadAll filters by it.
        /// </summary>
        char TxtVisible;

        /// <summary>
        /// In each property name the part after "__" equals the column name that ReadAll reads into
        /// it.
        /// </summary>
        public string Ganesh1__Z_Ganesh1
        {
            get { return TxtGenesh1; }
            set { TxtGenesh1=value; }
        }

        public string Ganesh2__Z_Ganesh2
        {
            get { return TxtGenesh2; }
            set { TxtGenesh2=value; }
        }

        public string Ganesh3__Z_Ganesh3
        {
            get { return TxtGenesh3; }
            set { TxtGenesh3=value; }
        }

        public string Ganesh4__Z_Ganesh4
        {
            get { return TxtGenesh4; }
            set { TxtGenesh4=value; }
        }

        public string Ganesh5__Z_Ganesh5
        {
            get { return TxtGenesh5; }
            set { TxtGenesh5=value; }
        }

        public string CompanyName1__Z_CmpName1
        {
            get { return TxtCompanyName1; }
            set { TxtCompanyName1=value; }
        }

        public string CompanyName2__Z_CmpName2
        {
            get { return TxtCompanyName2; }
            set { TxtCompanyName2=value; }
        }

        public string CompanyName3__Z_CmpName3
        {
            get { return TxtCompanyName3; }
            set { TxtCompanyName3=value; }
        }

        public string CompanyName4__Z_CmpName4
        {
            get { return TxtCompanyName4; }
            set { TxtCompanyName4=value; }
        }

        public string CompanyName5__Z_CmpName5
        {
            get { return TxtCompanyName5; }
            set { TxtCompanyName5=value; }
        }

        public string Address1__Z_Add1
        {
            get { return TxtAddress1; }
            set { TxtAddress1=value; }
        }

        public string Address2__Z_Add2
        {
            get { return TxtAddress2; }
            set { TxtAddress2=value; }
        }

        public string Address3__Z_Add3
        {
            get { return TxtAddress3; }
            set { TxtAddress3=value; }
        }

        public string Address4__Z_Add4
        {
            get { return TxtAddress4; }
            set { TxtAddress4=value; }
        }

        public string Address5__Z_Add5
        {
            get { return TxtAddress5; }
            set { TxtAddress5=value; }
        }

        public string PhoneNo1__Z_Phone1
        {
            get { return TxtPhoneNo1; }
            set { TxtPhoneNo1=value; }
        }

        public string PhoneNo2__Z_Phone2
        {
            get { return TxtPhoneNo2; }
            set { TxtPhoneNo2=value; }
        }

        public string PhoneNo3__Z_Phone3
        {
            get { return TxtPhoneNo3; }
            set { TxtPhoneNo3=value; }
        }

        public string PhoneNo4__Z_Phone4
        {
            get { return TxtPhoneNo4; }
            set { TxtPhoneNo4=value; }
        }

        public string PhoneNo5__Z_Phone5
        {
            get { return TxtPhoneNo5; }
            set { TxtPhoneNo5=value; }
        }

        public string Term1__Z_Term1
        {
            get { return TxtTerm1; }
            set { TxtTerm1=value; }
        }

        public string Term2__Z_Term2
        {
            get { return TxtTerm2; }
            set { TxtTerm2=value; }
        }

        public string Term3__Z_Term3
        {
            get { return TxtTerm3; }
            set { TxtTerm3=value; }
        }

        public string Term4__Z_Term4
        {
            get { return TxtTerm4; }
            set { TxtTerm4=value; }
        }

        public string Term5__Z_Term5
        {
            get { return TxtTerm5; }
            set { TxtTerm5=value; }
        }

        /// <summary>
        /// Read back through Convert.ToChar, so the stored column must hold exactly one character.
        /// </summary>
        public char Visible__Z_Visible
        {
            get { return TxtVisible; }
            set { TxtVisible = value; }
        }

        /// <summary>
        /// Works on the passed record, but uses this instance's connection source and helper. It
        /// returns the helper's result, or 0 after an exception.
        /// </summary>
        public int Save(LetterHeadSetting ObjLetHed)
        {
            try
            {
                // SaveFlag is inherited from AmiData and is set just before the helper receives
                // the record.
                ObjLetHed.SaveFlag = "New";

                cn = objCmp.ConnectForReader();

                // Clears the rows for this key before the helper saves, so the saved record takes
                // their place rather than sitting beside them.
                MySqlCommand cmd =
                    new MySqlCommand("Delete from z_report_header where Z_Visible= @Visible ", cn);
                // The char is sent as a string, so 'Y' matches a stored "Y".
                cmd.Parameters.AddWithValue("@Visible", ObjLetHed.Visible__Z_Visible.ToString());
                cmd.ExecuteNonQuery();

                // If this call throws, the delete above has already run.
                int k = ObjAmiDL.Save(ObjLetHed);
                
                return k;
            }
            catch (Exception Ex)
            {
                // The error is shown to the user, and the caller sees only the 0 return.
                MessageBox.Show("Err ~ Save_LetterHeadSetting" + Ex.Message);
                return 0;
            }
        }


        /// <summary>
        /// Returns one object per row whose Z_Visible equals Flag. The list is empty when nothing
        /// matches, and null after any exception.
        /// </summary>
        public List<LetterHeadSetting> ReadAll(string Flag)
        {
            try
            {

                cn = objCmp.ConnectForReader();

                List<LetterHeadSetting> LetHeadList = new List<LetterHeadSetting>();


                String Qur = "select * from z_report_header where Z_Visible = @Flag";
                MySqlCommand cmd = new MySqlCommand(Qur, cn);
                // A null Flag is sent as an empty string rather than a database NULL.
                cmd.Parameters.AddWithValue("@Flag", Flag ?? "");

                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // Each row gets its own instance with the same company and global objects, so
                    // any returned item can call Save itself.
                    LetterHeadSetting LetHead=new LetterHeadSetting(objCmp,oGlobal);

                    // ToString turns a DBNull column into an empty string, so the string
                    // properties are never null here.
                    LetHead.Ganesh1__Z_Ganesh1 = dr["Z_Ganesh1"].ToString();
                    LetHead.Ganesh2__Z_Ganesh2 = dr["Z_Ganesh2"].ToString();
                    LetHead.Ganesh3__Z_Ganesh3 = dr["Z_Ganesh3"].ToString();
                    LetHead.Ganesh4__Z_Ganesh4 = dr["Z_Ganesh4"].ToString();
                    LetHead.Ganesh5__Z_Ganesh5 = dr["Z_Ganesh5"].ToString();
                    LetHead.CompanyName1__Z_CmpName1 = dr["Z_CmpName1"].ToString();
                    LetHead.CompanyName2__Z_CmpName2 = dr["Z_CmpName2"].ToString();
                    LetHead.CompanyName3__Z_CmpName3 = dr["Z_CmpName3"].ToString();
                    LetHead.CompanyName4__Z_CmpName4 = dr["Z_CmpName4"].ToString();
                    LetHead.CompanyName5__Z_CmpName5 = dr["Z_CmpName5"].ToString();
                    LetHead.Address1__Z_Add1 = dr["Z_Add1"].ToString();
                    LetHead.Address2__Z_Add2 = dr["Z_Add2"].ToString();
                    LetHead.Address3__Z_Add3 = dr["Z_Add3"].ToString();
                    LetHead.Address4__Z_Add4 = dr["Z_Add4"].ToString();
                    LetHead.Address5__Z_Add5 = dr["Z_Add5"].ToString();
                    LetHead.PhoneNo1__Z_Phone1 = dr["Z_Phone1"].ToString();
                    LetHead.PhoneNo2__Z_Phone2 = dr["Z_Phone2"].ToString();
                    LetHead.PhoneNo3__Z_Phone3 = dr["Z_Phone3"].ToString();
                    LetHead.PhoneNo4__Z_Phone4 = dr["Z_Phone4"].ToString();
                    LetHead.PhoneNo5__Z_Phone5 = dr["Z_Phone5"].ToString();
                    LetHead.Term1__Z_Term1 = dr["Z_Term1"].ToString();
                    LetHead.Term2__Z_Term2 = dr["Z_Term2"].ToString();
                    LetHead.Term3__Z_Term3 = dr["Z_Term3"].ToString();
                    LetHead.Term4__Z_Term4 = dr["Z_Term4"].ToString();
                    LetHead.Term5__Z_Term5 = dr["Z_Term5"].ToString();
                    // Convert.ToChar throws unless the text is exactly one character. An empty or
                    // longer value ends the whole read in the catch block, and no partial list is
                    // returned.
                    LetHead.Visible__Z_Visible = Convert.ToChar (dr["Z_Visible"].ToString());


                    LetHeadList.Add(LetHead);
                }
                // The reader is closed only on this success path.
                dr.Close();

                return LetHeadList;
            }
            catch (Exception Ex)
            {
                // After this message the method returns null instead of a list, so callers must
                // check for null before using the result.
                MessageBox.Show("Err ~ LetterHeadSetting_ReadAll" + Ex.Message);
                return null;
            }
        }
    }
}

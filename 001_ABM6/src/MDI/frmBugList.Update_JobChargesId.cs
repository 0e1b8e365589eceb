/*
 * Back-fills account ids on purchase_master rows whose IM_Prefix is 'J', using the company INI
 * file both for the list of codes and for the account id of each code. Update_JobChargesId walks
 * the numbered rows of the PurchasejobworkNew section and takes each row's code. It looks that
 * code up in the JobworkChargesId section and maps it to one IM_Charges, IM_Tax or IM_RndOff
 * column. Each update changes only rows where that column is still 0, so running it again leaves
 * ids already filled untouched.
 */
using System.Windows.Forms;
using ObbeNix;
using ClassLibrary1;
using MySql.Data.MySqlClient;
namespace ABM_6.MDI
{
    public partial class frmBugList : Form
    {
        /// <summary>
        /// Sets the job-work charge, tax and round-off account ids in purchase_master where they are still 0,
        /// using the account ids stored in the company settings.
        /// </summary>
        public void Update_JobChargesId()
        {
            // NoOfRows must be a whole number, because int.Parse throws on any other text. A
            // missing key reads as 0, so the loop does not run and nothing is updated.
            int rows = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchasejobworkNew", "NoOfRows", "0"));
            int loop;
            for (loop = 1; loop <= rows; loop += 1)
            {
                // Builds the row key with a two-digit number: row 3 gives R03_Name and row 12
                // gives R12_Name, while from row 100 the number simply grows to three digits.
                string par = "R" + (loop).ToString().PadLeft(2, '0') + "_Name";

                string charges;
                charges = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchasejobworkNew", par, "0");
                string charges1 = charges;
                // The code is the text before the first comma, so a value starting "TX_02," yields
                // TX_02. A value with no comma, including the default 0 for a missing key, makes
                // IndexOf return -1 and Substring throw, which ends the whole run.
                string interstate = charges1.Substring(0, charges1.IndexOf(','));
                // cn is replaced on every pass, including rows that are later skipped, and this
                // row's command is built on it.
                cn = Program.MyCmp2.ConnectForReader();
                // The account id comes from a second section keyed by the code. A missing key and
                // a stored 0 both mean no id is set, and the row gets no update.
                string accnmlid = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkChargesId", interstate, "0");
                if (accnmlid != "0") {
                    string query = "";
                    if (interstate == "C_01") {
                        // Each branch targets one column and filters on it being 0, so only unset
                        // ids are filled. For example, code C_01 with account id 57 sets
                        // IM_Charges01AccId to 57 on every 'J' row where it is still 0.
                        query = "update purchase_master set  IM_Charges01AccId =@AccId where IM_Charges01AccId =0 and IM_Prefix = 'J'";
                    }
                    else if (interstate == "C_02") {
                        query = "update purchase_master set  IM_Charges02AccId =@AccId where IM_Charges02AccId =0 and IM_Prefix = 'J';";
                    }
                    else if (interstate == "C_03") {
                        query = "update purchase_master set  IM_Charges03AccId =@AccId where IM_Charges03AccId =0 and IM_Prefix = 'J';";
                    }
                    else if (interstate == "C_04") {
                        query = "update purchase_master set  IM_Charges04AccId =@AccId where IM_Charges04AccId =0 and IM_Prefix = 'J';";
                    }
                    else if (interstate == "C_05") {
                        query = "update purchase_master set  IM_Charges05AccId =@AccId where IM_Charges05AccId =0 and IM_Prefix = 'J';";
                    }
                    else if (interstate == "C_06") {
                        query = "update purchase_master set  IM_Charges06AccId =@AccId where IM_Charges06AccId =0 and IM_Prefix = 'J';";
                    }
                    else if (interstate == "C_07") {
                        query = "update purchase_master set  IM_Charges07AccId =@AccId where IM_Charges07AccId =0 and IM_Prefix = 'J';";
                    }
                    else if (interstate == "C_08") {
                        query = "update purchase_master set  IM_Charges08AccId =@AccId where IM_Charges08AccId =0 and IM_Prefix = 'J';";
                    }
                    else if (interstate == "C_09") {
                        query = "update purchase_master set  IM_Charges09AccId =@AccId where IM_Charges09AccId =0 and IM_Prefix = 'J';";
                    }
                    else if (interstate == "C_10") {
                        query = "update purchase_master set  IM_Charges10AccId =@AccId where IM_Charges10AccId =0 and IM_Prefix = 'J';";
                    }
                    else if (interstate == "C_11") {
                        query = "update purchase_master set  IM_Charges11AccId =@AccId where IM_Charges11AccId =0 and IM_Prefix = 'J';";
                    }
                    else if (interstate == "C_12") {
                        query = "update purchase_master set  IM_Charges12AccId =@AccId where IM_Charges12AccId =0 and IM_Prefix = 'J';";
                    }
                    else if (interstate == "C_13") {
                        query = "update purchase_master set  IM_Charges13AccId =@AccId where IM_Charges13AccId =0 and IM_Prefix = 'J';";
                    }
                    else if (interstate == "C_14") {
                        query = "update purchase_master set  IM_Charges14AccId =@AccId where IM_Charges14AccId =0 and IM_Prefix = 'J';";
                    }
                    else if (interstate == "C_15") {
                        query = "update purchase_master set  IM_Charges15AccId =@AccId where IM_Charges15AccId =0 and IM_Prefix = 'J';";
                    }
                    else if (interstate == "TX_01") {
                        query = "update purchase_master set  IM_Tax01AccId =@AccId where IM_Tax01AccId =0 and IM_Prefix = 'J';";

                    }
                    else if (interstate == "TX_02") {
                        query = "update purchase_master set  IM_Tax02AccId =@AccId where IM_Tax02AccId =0 and IM_Prefix = 'J';";
                    }
                    else if (interstate == "TX_03") {
                        query = "update purchase_master set  IM_Tax03AccId =@AccId where IM_Tax03AccId =0 and IM_Prefix = 'J';";
                    }
                    else if (interstate == "TX_04") {
                        query = "update purchase_master set  IM_Tax04AccId =@AccId where IM_Tax04AccId =0 and IM_Prefix = 'J';";
                    }
                    else if (interstate == "TX_05") {
                        query = "update purchase_master set  IM_Tax05AccId =@AccId where IM_Tax05AccId =0 and IM_Prefix = 'J';";
                    }
                    else if (interstate == "TX_06") {
                        query = "update purchase_master set  IM_Tax06AccId =@AccId where IM_Tax06AccId =0 and IM_Prefix = 'J';";
                    }
                    else if (interstate == "TX_07") {
                        query = "update purchase_master set  IM_Tax07AccId =@AccId where IM_Tax07AccId =0 and IM_Prefix = 'J';";
                    }
                    else if (interstate == "TX_08") {
                        query = "update purchase_master set  IM_Tax08AccId =@AccId where IM_Tax08AccId =0 and IM_Prefix = 'J';";
                    }
                    else if (interstate == "TX_09") {
                        query = "update purchase_master set  IM_Tax09AccId =@AccId where IM_Tax09AccId =0 and IM_Prefix = 'J';";
                    }
                    else if (interstate == "TX_10") {
                        query = "update purchase_master set  IM_Tax10AccId =@AccId where IM_Tax10AccId =0 and IM_Prefix = 'J';";
                    }
                    else if (loop == 32) {
                        query = "update purchase_master set  IM_RndOffAccId =@AccId where IM_RndOffAccId =0 and IM_Prefix = 'J';";
                    }
                    // If no branch matched, query is still empty and the row is skipped.
                    if (query == "") {
                        continue;
                    }
                    MySqlCommand cmd = new MySqlCommand(query, cn);
                    // The id is bound as a parameter, as the string read from the INI file, rather
                    // than joined into the SQL text.
                    cmd.Parameters.AddWithValue("@AccId", accnmlid);
                    // The count of changed rows is not checked, so zero matching rows is not an
                    // error.
                    cmd.ExecuteNonQuery();
                }
            }                                
        }
    }
}

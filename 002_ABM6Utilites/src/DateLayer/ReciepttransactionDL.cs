/*
 * Loads, replaces and deletes the rows of table u_reciept_transaction that share one RT_Id, and
 * maps each row to and from a Reciept_Transaction object. Every method first stores the result of
 * objCmp.ConnectForReader(0) in the shared field cn, then builds its SQL by appending the numeric
 * Id. Save clears the rows for an Id and passes each list item to AmiDataDL.Save. ReadAll and Read
 * copy reader columns into properties by column name. Save, ReadAll and Read catch any exception,
 * show it in a message box and return null, while Delete lets exceptions reach its caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Utilites;
namespace ABM6_Utilites.DateLayer
{
    public class ReciepttransactionDL
    {
        /// <summary>
        /// Every public method overwrites cn, so it holds only the connection taken by the latest
        /// call.
        /// </summary>
        MySqlConnection cn;
        ABM6_Global oGlobal;
        /// <summary>
        /// Built once in the constructor from the same Company and ABM6_Global, and used by Save to
        /// write each line.
        /// </summary>
        AmiDataDL ObjAmiDL;
        Company objCmp;
        public ReciepttransactionDL(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }
        /// <summary>
        /// Only SaveFlag "New" touches the database; any other value returns ObjRecpt as passed.
        /// For "New" with Id 5 and three lines, the rows with RT_Id 5 are deleted and the three
        /// items, each given RT_Id 5, are saved. An empty list issues no delete, so existing rows
        /// stay. Items are changed in place and the same list is returned.
        /// </summary>
        public List<Reciept_Transaction> Save(List<Reciept_Transaction> ObjRecpt, string SaveFlag, long Id)
        {
            try
            {
                string qry = "";
                AmiData obj = new AmiData();
                int J = 0;
                MySqlCommand cmd;
                if (SaveFlag == "New")
                {
                    cn = objCmp.ConnectForReader(0);
                    for (int i = 0; i < ObjRecpt.Count; i++)
                    {
                        ObjRecpt[i].Id__RT_Id = Id;
                        // The delete runs inside the loop, but only before the first line is saved,
                        // so lines saved earlier in this call are kept.
                        if (i == 0)
                        {
                        qry = "Delete from u_reciept_transaction where RT_Id=" + Id + "";
                        // cn is assigned above, before the loop, to give this command a connection.
                        cmd = new MySqlCommand(qry, cn);
                        cmd.ExecuteNonQuery();
                        }
                        // Each item is marked "New" whatever flag it carried, since its old row
                        // was removed by the delete.
                        ObjRecpt[i].SaveFlag = "New";
                        obj = ObjRecpt[i];
                        J = ObjAmiDL.Save(obj);
                    }
                }
                return ObjRecpt;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err : Save()" + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Id 0 selects every row of the table, and any other value selects only rows with that
        /// RT_Id. No match gives an empty list, while one unparsable row discards the rows read so
        /// far and gives null.
        /// </summary>
        public List<Reciept_Transaction> ReadAll(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Reciept_Transaction> ObjRecpt = new List<Reciept_Transaction>();

                string Qry;
                if (Id == 0)
                { Qry = "Select * from u_reciept_transaction "; }
                else
                { Qry = "Select * from u_reciept_transaction where RT_Id=" + Id + ""; }

                MySqlCommand mySqlCommand = new MySqlCommand(Qry, cn);
                using (MySqlDataReader Dr = mySqlCommand.ExecuteReader())
                {
                while (Dr.Read())
                {
                    Reciept_Transaction ObjAH = new Reciept_Transaction();
                    // A NULL numeric column arrives as DBNull, whose ToString is empty, so
                    // long.Parse or double.Parse throws and the whole call returns null.
                    ObjAH.Id__RT_Id = long.Parse(Dr["RT_Id"].ToString());
                    ObjAH.SrNo__RT_SrNo = long.Parse(Dr["RT_SrNo"].ToString());
                    ObjAH.DrawnOn__RT_DrawnOn = Dr["RT_DrawnOn"].ToString();
                    ObjAH.Branch__RT_BranchName = Dr["RT_BranchName"].ToString();
                    ObjAH.ChqNO__RT_ChqNo = Dr["RT_ChqNo"].ToString();
                    // The null test never matches a database NULL, which comes back as DBNull, so
                    // the empty-string test leaves ChqDate__RT_ChqDate at its default.
                    if (Dr["RT_ChqDate"] != null && Dr["RT_ChqDate"].ToString() != "") { ObjAH.ChqDate__RT_ChqDate = DateTime.Parse(Dr["RT_ChqDate"].ToString()); }
                    ObjAH.CustId__RT_CustId = long.Parse(Dr["RT_CustId"].ToString());
                    ObjAH.Customer__RT_CustName = Dr["RT_CustName"].ToString();
                    ObjAH.Amt__RT_Amt = double.Parse(Dr["RT_Amt"].ToString());
                    ObjAH.Remarks__RT_Remarks = Dr["RT_Remarks"].ToString();
                    ObjAH.Currency__RT_Currency = long.Parse(Dr["RT_Currency"].ToString());
                    ObjAH.CurrencyQty__RT_CurrencyQty = long.Parse(Dr["RT_CurrencyQty"].ToString());


                    ObjRecpt.Add(ObjAH);

                }
                // The reader is closed on success and also when a parse throws.
                Dr.Close();
                return ObjRecpt;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ ReadAll() : Source=" + ex.Source + "error msg=" + ex.Message + "");
                return null;
            }

        }
        /// <summary>
        /// Every matching row overwrites the same object, so with several rows for the Id the last
        /// one read wins. No match returns a default object rather than null.
        /// </summary>
        public Reciept_Transaction Read(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Qry;
                Reciept_Transaction ObjAH = new Reciept_Transaction();
                Qry = "Select * from u_reciept_transaction where RT_Id=" + Id + "";

                MySqlCommand mySqlCommand = new MySqlCommand(Qry, cn);
                using (MySqlDataReader Dr = mySqlCommand.ExecuteReader())
                {
                while (Dr.Read())
                {
                    ObjAH.Id__RT_Id = long.Parse(Dr["RT_Id"].ToString());
                    ObjAH.SrNo__RT_SrNo = long.Parse(Dr["RT_SrNo"].ToString());
                    ObjAH.DrawnOn__RT_DrawnOn = Dr["RT_DrawnOn"].ToString();
                    ObjAH.Branch__RT_BranchName = Dr["RT_BranchName"].ToString();
                    ObjAH.ChqNO__RT_ChqNo = Dr["RT_ChqNo"].ToString();
                    if (Dr["RT_ChqDate"] != null && Dr["RT_ChqDate"].ToString() != "") { ObjAH.ChqDate__RT_ChqDate = DateTime.Parse(Dr["RT_ChqDate"].ToString()); }
                    ObjAH.CustId__RT_CustId = long.Parse(Dr["RT_CustId"].ToString());
                    ObjAH.Customer__RT_CustName = Dr["RT_CustName"].ToString();
                    ObjAH.Amt__RT_Amt = double.Parse(Dr["RT_Amt"].ToString());
                    ObjAH.Remarks__RT_Remarks = Dr["RT_Remarks"].ToString();
                    ObjAH.Currency__RT_Currency = long.Parse(Dr["RT_Currency"].ToString());
                    ObjAH.CurrencyQty__RT_CurrencyQty =long.Parse(Dr["RT_CurrencyQty"].ToString());

                }
                Dr.Close();
                return ObjAH;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ ReadAll() : Source=" + ex.Source + "error msg=" + ex.Message + "");
                return null;
            }

        }
        /// <summary>
        /// Returns 1 whether or not any row matched.
        /// </summary>
        public int Delete(long Id)
        {

            cn = objCmp.ConnectForReader(0);

            string qry = "Delete from u_reciept_transaction where RT_Id=" + Id + "";
            MySqlCommand cmd = new MySqlCommand(qry, cn);

            cmd.ExecuteNonQuery();
            return 1;

        }


    }
}

/*
 * Totals the piece and metre quantities of the purchase-return transactions that the reference
 * table links to the given Id, and returns them through the two ref parameters. The aggregate
 * query without GROUP BY yields a single row.
 */
using System.Linq;
using System.Data.OleDb;
using MySql.Data.MySqlClient;
using LorraTor;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {

        public void get_PurchaseReturnTotalPcs(long Id, ref double TotalPcs, ref double TotalMtrs)
        {
            // Reset first so the caller gets zero when no linked return rows exist.
            TotalPcs = 0;
            TotalMtrs = 0;

            string qry = "select sum(PT.IT_Pcs)TotalPcs,sum(PT.IT_Mtrs) TotalMtrs ";
            qry += " from  purchase_master  PM, purchase_transaction PT  ";
            // Keeps only transactions whose Id is an R_Id of a 'PR' reference to @Id, and whose
            // master row has prefix 'PR'.
            qry += " where PM.IM_Id = PT.IT_Id and PM.IM_id in (select IT_ID from  purchase_transaction where IT_Id in (select R_Id from reference where R_RefId =  @Id and R_Type = 'PR' )) AND PM.IM_Prefix = 'PR'";

            cn = objCmp.ConnectForReader(1);
            MySqlCommand cmd = new MySqlCommand(qry, cn);
            cmd.Parameters.AddWithValue("@Id", Id);
            using (MySqlDataReader dr = cmd.ExecuteReader())
            while (dr.Read())
            {
                // A SUM over no rows is NULL, which reads as DBNull with an empty string, so the
                // zero stays.
                if (dr["TotalPcs"] != null && dr["TotalPcs"].ToString() != "")
                {
                    TotalPcs = double.Parse(dr["TotalPcs"].ToString());
                }
                if (dr["TotalMtrs"] != null && dr["TotalMtrs"].ToString() != "")
                {
                    TotalMtrs = double.Parse(dr["TotalMtrs"].ToString());
                }
            }
        }
    }
}

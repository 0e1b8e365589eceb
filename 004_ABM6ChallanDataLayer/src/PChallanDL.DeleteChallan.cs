using System;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ClassLibrary1;

namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {
        /// <summary>
        /// Deletes a purchase challan saved through Save, as the purchase challan lists call it: the
        /// header and its lines, then what Save wrote beside them under the same company settings
        /// (the "P" stock rows, and the stock references under the challan's prefix), and last
        /// re-marks the linked order from the challans that remain. Returns 0 whether or not it
        /// succeeds; errors are shown and logged.
        /// </summary>
        public int DeleteChallan(long Id)
        {
            try
            {
                long OrderId = 0;
                string Prefix = "";
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand("select IM_OrderId, IM_Prefix from purchasechallan_master where IM_Id = @Id", cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    if (dr["IM_OrderId"].ToString() != "")
                    {
                        OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
                    }
                    Prefix = dr["IM_Prefix"].ToString();
                }
                dr.Close();

                cmd = new MySqlCommand("delete from purchasechallan_master where IM_Id = @Id", cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.ExecuteNonQuery();
                cmd = new MySqlCommand("delete from purchasechallan_transaction where IT_Id = @Id", cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.ExecuteNonQuery();

                if (INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseChallanItemNew", "StockSaveFlag", "T") == "T")
                {
                    Delete_Fromstock_master(Id, "P");
                }
                if (INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseChallanItemNew", "SrockReferenceFlag", "F") == "T")
                {
                    Delete_Fromstock_reference(Id, Prefix);
                }

                UpdateOrderClear(OrderId, Id, "Delete");
                return 0;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}

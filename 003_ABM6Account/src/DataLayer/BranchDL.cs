namespace ABM6_Account.DataLayer
{
    #region NameSpace Referennces

    using System;
    using LorraTor;
    using System.Data;
    using MySql.Data.MySqlClient;

    #endregion

    /// <summary>
    /// Reads the branches (branch_master: the sales account of each branch and its name) that the
    /// transaction screens offer in their sales combo.
    /// </summary>
    public class BranchDL
    {
        #region Private and Protected Declaraction

        private string LogMessage = "";
        private Company objCmp;
        private MySqlConnection cn = null;
        private ABM6_Global oGlobal;

        #endregion

        #region Constructors

        public BranchDL(Company ObjC, LorraTor.ABM6_Global OG)
        {
            this.objCmp = ObjC;
            oGlobal = OG;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Adds the branch rows (BM_AccId, BM_AccName) to dt, sorted by name. BranchId 0 reads
        /// every branch; any other id reads only that branch.
        /// </summary>
        public void ReadAll_DataTable(ref DataTable dt, long BranchId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string sql_str = "select B.* from branch_master B ";
                if (BranchId != 0)
                {
                    sql_str += "  where B.BM_AccId = @BranchId ";
                }
                sql_str += "  order by B.BM_AccName ";

                MySqlDataAdapter da = new MySqlDataAdapter(sql_str, cn);
                da.SelectCommand.Parameters.AddWithValue("@BranchId", BranchId);
                da.Fill(dt);
                cn.Close();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}

/*
 * Reads invoice types from the z_invoicetype table, either by one invoice type id or through the
 * list of invoice type ids stored on a tax type. Read and Read_InvoiceType_DataTable both call
 * ReadInvType first, which fetches the Z_InvType text of the z_taxtype row with the given id. That
 * text is placed inside an IN(...) clause, so it is used as a comma-separated list of invoice type
 * ids. Every method opens a connection through the Company given to the constructor and stores it
 * in the shared cn field. On an exception, each method shows a message box instead of rethrowing,
 * and the methods that return a value return null.
 */
using System;
using System.Collections.Generic;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Data;

namespace ABM6_Account.Defination
{
    public class InvoiceType : AmiData
    {
        /// <summary>
        /// Source of every connection; it is also passed to each InvoiceType built by Read.
        /// </summary>
        private Company objCmp;
        /// <summary>
        /// Holds the connection opened most recently by any method here; each call overwrites it.
        /// </summary>
        MySqlConnection cn;

        #region TaxType Properties
        private int _Id__Z_Id;
        private string _InvType__Z_InvType;
        private string _Remarks__Z_Remarks;
        #endregion


        public InvoiceType(Company ObjC)
        {
            objCmp = ObjC;
            base.TableName = "z_invoicetype";
        }


        #region Tax
        #region Properties
        public int Id__Z_Id
        {
            get { return _Id__Z_Id; }
            set { _Id__Z_Id = value; }
        }

        public string InvType__Z_InvType
        {
            get { return _InvType__Z_InvType; }
            set { _InvType__Z_InvType = value; }
        }

        public string Remarks__Z_Remarks
        {
            get { return _Remarks__Z_Remarks; }
            set { _Remarks__Z_Remarks = value; }
        }

        #endregion

        /// <summary>
        /// Id is a z_taxtype id, not an invoice type id: if that tax type's Z_InvType is "1,3", the
        /// query becomes "... in(1,3)" and up to two objects come back. An empty id list gives an
        /// empty list. A null from ReadInvType makes Trim throw, so the catch returns null.
        /// </summary>
        public List<InvoiceType> Read(long Id)
        {
            /// <summary>
            /// Invoice Type 
            /// </summary>

            try
            {
                // ReadInvType opens its own connection and stores it in cn before the query below
                // is built, so cmd runs on that later connection.
                cn = objCmp.ConnectForReader(0);

                List<InvoiceType> oInvType = new List<InvoiceType>();

                string strIDs = ReadInvType(Id);

                if (strIDs.Trim() != "")
                {
                    string qry = "select * from z_invoicetype where Z_ID in(" + strIDs + ")";

                    MySqlCommand cmd = new MySqlCommand(qry, cn);
                    MySqlDataReader drd = cmd.ExecuteReader();

                    while (drd.Read())
                    {
                        InvoiceType oIType = new InvoiceType(objCmp);

                        // int.Parse works on the column text; a NULL Z_ID becomes an empty string,
                        // throws, and the whole call returns null.
                        oIType.Id__Z_Id = int.Parse(drd["Z_ID"].ToString());
                        oIType.InvType__Z_InvType = drd["Z_InvType"].ToString();
                        oIType.Remarks__Z_Remarks = drd["Z_Remarks"].ToString();

                        oInvType.Add(oIType);
                    }
                    drd.Close();
                }

                return oInvType;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ InvoceType_Read: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Performs the same tax-type lookup as Read but fills dt, which is replaced with a new
        /// table so the caller's previous table is dropped. When the tax type lists no ids, dt
        /// comes back with no columns and no rows.
        /// </summary>
        public void Read_InvoiceType_DataTable(long Id, ref DataTable dt)
        {
            /// <summary>
            /// Invoice Type 
            /// </summary>

            try
            {
                cn = objCmp.ConnectForReader(0);

                dt = new DataTable();
                string Ids = ReadInvType(Id);
                // The null test covers ReadInvType's error return, which would otherwise make Trim
                // throw.
                if (Ids != null && Ids.Trim() != "")
                {
                    string qry = "select * from z_invoicetype where Z_ID in(" + Ids + ")";
                    MySqlDataAdapter ad = new MySqlDataAdapter(qry, cn);
                    ad.Fill(dt);
                }

                cn.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ InvoceType_Read: " + ex.Message);
            }
        }


        /// <summary>
        /// Returns the trimmed Z_InvType of the z_taxtype row with this id. If several rows match,
        /// the last one read wins. With no row it returns "", and on error it returns null. Only
        /// the reader is closed; the connection stays in cn.
        /// </summary>
        public string ReadInvType(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string Ids = "";

                string qry = "select Z_InvType from z_taxtype where Z_Id=" + Id;

                MySqlCommand cmd = new MySqlCommand(qry, cn);
                MySqlDataReader drd = cmd.ExecuteReader();

                while (drd.Read())
                {
                    Ids = drd["Z_InvType"].ToString().Trim();
                }
                drd.Close();

                return Ids;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ InvoceType_ReadInvType: " + ex.Message);
                return null;
            }
        }


        /// <summary>
        /// Looks a name up by invoice type id and returns "" when no row matches. This is the only
        /// method here that passes 1 to ConnectForReader.
        /// </summary>
        public string GetInvoiceTypeName(long ID)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand("select Z_InvType from z_invoicetype  where Z_Id =" + ID, cn);
                MySqlDataReader drd = cmd.ExecuteReader();

                string strName = "";

                if (drd.HasRows == true)
                {
                    // HasRows being true means this Read succeeds; only the first matching row is
                    // used.
                    drd.Read();
                    strName = drd["Z_InvType"].ToString();
                }

                drd.Close();
                return strName;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ InvoiceType_GetInvoiceName: " + ex.Message);
                return null;
            }
        }



        #endregion

    }
}

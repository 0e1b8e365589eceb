/*
 * Reads tax types from the z_taxtype table. Each row has a name, a Z_InvType text that
 * InvoiceType.ReadInvType treats as a list of invoice type ids, a one-character Z_Flag and
 * remarks. ReadAll returns every row. ReadAllTaxType returns only rows flagged 'Y', and
 * ReadAllTaxType_DataTable does the same into a DataTable, optionally narrowed to one id and
 * ordered by id. GetTaxTypeName looks up a single name. All methods store their connection from
 * the Company in the shared cn field, and on an exception they show a message box and return null
 * or leave the table as it was when the error happened.
 */
using System;
using System.Collections.Generic;
using LorraTor;
using System.Data;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

namespace ABM6_Account.Defination
{
    public class TaxType : AmiData
    {
        /// <summary>
        /// Supplies every connection and is passed on to each TaxType built by the list readers.
        /// </summary>
        private Company objCmp;
        MySqlConnection cn;
        private int _Id__Z_Id;
        private string _TaxType__z_taxtype;
        private string _InvType__Z_InvType;
        /// <summary>
        /// One character taken from Z_Flag; the list readers require the column text to be exactly
        /// one character.
        /// </summary>
        private char _Flag_Z_Flag;
        private string _Remarks__Z_Remarks;


        public TaxType(Company ObjC)
        {
            objCmp = ObjC;
            base.TableName = "z_taxtype";
        }


        #region Properties

        public int Id__Z_Id
        {
            get { return _Id__Z_Id; }
            set { _Id__Z_Id = value; }
        }

        public string TaxType__z_taxtype
        {
            get { return _TaxType__z_taxtype; }
            set { _TaxType__z_taxtype = value; }
        }

        public string InvType__Z_InvType
        {
            get { return _InvType__Z_InvType; }
            set { _InvType__Z_InvType = value; }
        }

        public char Flag_Z_Flag
        {
            get { return _Flag_Z_Flag; }
            set { _Flag_Z_Flag = value; }
        }

        public string Remarks__Z_Remarks
        {
            get { return _Remarks__Z_Remarks; }
            set { _Remarks__Z_Remarks = value; }
        }


        #endregion


        /// <summary>
        /// Returns all rows whatever their flag. Any row that fails to convert aborts the whole
        /// read, and the catch returns null rather than the rows read so far.
        /// </summary>
        public List<TaxType> ReadAll()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                List<TaxType> oTaxtype = new List<TaxType>();

                string qry = "select * from z_taxtype";
                MySqlCommand cmd = new MySqlCommand(qry, cn);
                // The using has no braces, so it covers the whole while statement, and the reader
                // is disposed when the loop ends or throws.
                using (MySqlDataReader drd = cmd.ExecuteReader())
                while (drd.Read())
                {
                    TaxType oTax = new TaxType(objCmp);

                    oTax.Id__Z_Id = int.Parse(drd["Z_Id"].ToString());
                    oTax.TaxType__z_taxtype = drd["z_taxtype"].ToString();
                    oTax.InvType__Z_InvType = drd["Z_InvType"].ToString();
                    // Convert.ToChar(string) accepts only one-character strings: a NULL column
                    // gives "", so a NULL Z_Flag, an empty one or "YN" throws and the method
                    // returns null.
                    oTax.Flag_Z_Flag = Convert.ToChar(drd["Z_Flag"].ToString());
                    oTax.Remarks__Z_Remarks = drd["Z_Remarks"].ToString();

                    oTaxtype.Add(oTax);
                }
                return oTaxtype;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ TaxType_ReadAll:" + ex.Message);
                return null;
            }
        }


        /// <summary>
        /// Uses the same mapping as ReadAll, limited to rows whose Z_Flag is 'Y'. The error message
        /// reuses the ReadAll label.
        /// </summary>
        public List<TaxType> ReadAllTaxType()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                List<TaxType> oTaxtype = new List<TaxType>();

                string qry = "select * from z_taxtype where Z_Flag='Y'";
                MySqlCommand cmd = new MySqlCommand(qry, cn);
                MySqlDataReader drd = cmd.ExecuteReader();
                while (drd.Read())
                {
                    TaxType oTax = new TaxType(objCmp);

                    oTax.Id__Z_Id = int.Parse(drd["Z_Id"].ToString());
                    oTax.TaxType__z_taxtype = drd["z_taxtype"].ToString();
                    oTax.InvType__Z_InvType = drd["Z_InvType"].ToString();
                    oTax.Flag_Z_Flag = Convert.ToChar(drd["Z_Flag"].ToString());
                    oTax.Remarks__Z_Remarks = drd["Z_Remarks"].ToString();

                    oTaxtype.Add(oTax);
                }
                drd.Close();
                return oTaxtype;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ TaxType_ReadAll:" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// dt is replaced before connecting, so the caller gets an empty table if anything later
        /// fails.
        /// </summary>
        public void ReadAllTaxType_DataTable(ref DataTable dt, long Id)
        {
            try
            {
                dt = new DataTable();
                cn = objCmp.ConnectForReader(0);


                string qry = "select * from z_taxtype where Z_Flag='Y'  ";
                // Only a positive Id narrows the result: Id 5 gives "... where Z_Flag='Y'   and
                // Z_Id = 5 order by Z_Id". With 0 or a negative Id, all flagged rows are returned.
                if (Id > 0)
                {
                    qry = qry + " and Z_Id = " + Id;
                }
                qry = qry + " order by Z_Id";
                MySqlDataAdapter ad = new MySqlDataAdapter(qry, cn);
                ad.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ TaxType_ReadAll:" + ex.Message);
            }
        }

        /// <summary>
        /// Mirrors InvoiceType.GetInvoiceTypeName: it returns "" for an unknown id and null on
        /// error, and connects with argument 1.
        /// </summary>
        public string GetTaxTypeName(long ID)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand("select z_taxtype from z_taxtype  where Z_Id =" + ID, cn);
                MySqlDataReader drd = cmd.ExecuteReader();

                string strName = "";

                if (drd.HasRows == true)
                {
                    drd.Read();
                    strName = drd["z_taxtype"].ToString();
                }

                drd.Close();
                return strName;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ TaxType_GetTaxTypeName: " + ex.Message);
                return null;
            }
        }

    }

}

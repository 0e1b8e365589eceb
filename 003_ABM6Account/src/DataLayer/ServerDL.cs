/*
 * Reads and writes rows on a MySQL server reached through a LorraTor.Server: a distance lookup
 * between two places, a distance log insert, batch inserts of e-way API error and manager rows,
 * and a client flag lookup. Each method opens a connection into the shared cn field, runs
 * parameterized commands, then closes it. Exceptions are caught and turned into default results
 * (0, "Y") or silently dropped, so callers never see the error itself. Because cn is a field,
 * calls on one instance share it.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using ABM6_Account.Defination;
namespace ABM6_Account.DataLayer
{
    public class ServerDL
    {
        /// <summary>
        /// Set once in the constructor. A null argument is replaced by a Server built from an empty
        /// string, so objserver is never null.
        /// </summary>
        LorraTor.Server objserver;
        MySqlConnection cn;

        public ServerDL(LorraTor.Server ObjC)
        {
            if (ObjC != null)
            {
                objserver = ObjC;
            }
            else
            {
                objserver = new LorraTor.Server("");
            }
        }
        /// <summary>
        /// Returns the D_KM of the last matching row whose value is non-empty, e.g. rows with 120
        /// then 135 give 135. No match, an empty value or any exception gives 0, so a 0 doesn't
        /// tell a missing distance from a failure.
        /// </summary>
        public int Read_distance(string Frompin, string Topin)
        {
            try
            {
                cn = objserver.Connect();
                string strQry = "";
                int coldis = 0;
                strQry = " select * from distance_master where D_FromCity = @FromCity and D_ToCity = @ToCity" + Environment.NewLine;

                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                cmd.Parameters.AddWithValue("@FromCity", Frompin);
                cmd.Parameters.AddWithValue("@ToCity", Topin);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    if ((dr["D_KM"] != null) && (dr["D_KM"].ToString() != ""))
                    {
                        // Convert.ToInt32 throws on non-numeric text, which lands in the catch and
                        // returns 0.
                        coldis = Convert.ToInt32(dr["D_KM"].ToString());
                    }
                }
                dr.Close();
                cn.Close();
                return coldis;
            }
            catch (Exception)
            {
                if (cn != null) cn.Close();
                return 0;
            }
        }
        /// <summary>
        /// Inserts one distance_master_log row and returns 1, or 0 on any exception. It writes to
        /// the log table, not to distance_master, which Read_distance queries.
        /// </summary>
        public int save_distance(string frompin, string topin, int km, string strcmpname)
        {
            try
            {
                cn = objserver.Connect();
                string strQry = "";
                strQry = " insert into distance_master_log (d_frompin,d_topin,d_km,d_remarks) values(@frompin , @topin , @km , @remarks)";
                MySqlCommand cmd1 = new MySqlCommand(strQry, cn);
                // Prefixing "" turns a null argument into an empty string and sends every value as
                // text, km included, e.g. 250 becomes "250".
                cmd1.Parameters.AddWithValue("@frompin", "" + frompin);
                cmd1.Parameters.AddWithValue("@topin", "" + topin);
                cmd1.Parameters.AddWithValue("@km", "" + km);
                cmd1.Parameters.AddWithValue("@remarks", "" + strcmpname);
                cmd1.ExecuteNonQuery();
                cn.Close();
                return 1;
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        /// <summary>
        /// Sends one INSERT per list item over a single connection with no transaction. An
        /// exception stops the loop, rows sent before it stay written, and the error is swallowed.
        /// An empty list just opens and closes the connection.
        /// </summary>
        public void save_error_new(List<server_error> objlsterror)
        {
            try
            {
                cn = objserver.Connect();
                for (int i = 0; i < objlsterror.Count; i++)
                {
                    string strquery = "INSERT INTO ewayaapi_errorlog (e_entrydate,e_type,e_fromgstno,e_fromname," +
                                "e_togstno,e_toname,e_billno,e_billdate,e_apierror,e_error) VALUES ";
                    strquery += "(";
                    strquery += "@entrydate, @type, @fromgstno, @fromname, @togstno, @toname, @billno, @billdate, @apierror, @error );";
                    MySqlCommand cmd = new MySqlCommand(strquery, cn);
                    // The entry time is the local clock at each insert, so rows in one batch may
                    // differ by a second.
                    cmd.Parameters.AddWithValue("@entrydate", (System.DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss"));
                    cmd.Parameters.AddWithValue("@type", "" + objlsterror[i].type__e_type);
                    cmd.Parameters.AddWithValue("@fromgstno", "" + objlsterror[i].fromgstno__e_fromgstno);
                    cmd.Parameters.AddWithValue("@fromname", "" + objlsterror[i].fromname__e_fromname);
                    cmd.Parameters.AddWithValue("@togstno", "" + objlsterror[i].togstno__e_togstno);
                    cmd.Parameters.AddWithValue("@toname", "" + objlsterror[i].toname__e_toname);
                    cmd.Parameters.AddWithValue("@billno", "" + objlsterror[i].billno__e_billno);
                    // The bill date is sent date-only, dropping any time part.
                    cmd.Parameters.AddWithValue("@billdate", objlsterror[i].billdate__e_billdate.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@apierror", "" + objlsterror[i].apierror__e_apierror);
                    cmd.Parameters.AddWithValue("@error", "" + objlsterror[i].error__e_error);
                    cmd.ExecuteNonQuery();
                }
                cn.Close();
            }
            catch (Exception ex)
            {
                if (cn != null) cn.Close();
            }
        }
        /// <summary>
        /// Uses the same per-row insert loop as save_error_new, but the entry date comes from each
        /// row and the bill date keeps its time part.
        /// </summary>
        public void save_manager_new(List<server_manager> objlstmanager)
        {
            try
            {
                cn = objserver.Connect();
                for (int i = 0; i < objlstmanager.Count; i++)
                {
                    server_manager objSingleRow = objlstmanager[i];
                    string strquery = "INSERT INTO ewayaapi_manager (e_type  ,  e_entrydate  ,  e_fromgstno  ,  e_fromname  ,  e_status  ,  e_apiresponse  ,  e_clientname  ,  e_clientcode  ,  e_action  ,  e_billno  ,  e_billdate  ,  e_custgstno  ,  e_custname  ,  e_frompincode  ,  e_topincode  ,  e_distance,e_billamt  ) VALUES ";
                    strquery += "(";
                    strquery += "@type, @entrydate, @fromgstno, @fromname, @status, ";
                    // e_apiresponse is always written as an empty string literal rather than a
                    // parameter.
                    strquery += "'' ,";
                    strquery += "@clientname, @clientcode, @action, @billno, @billdate, @custgstno, @custname, @frompincode, @topincode, @distance, @billamt );";
                    MySqlCommand cmd = new MySqlCommand(strquery, cn);
                    cmd.Parameters.AddWithValue("@type", "" + objSingleRow.type__e_type);
                    cmd.Parameters.AddWithValue("@entrydate", objSingleRow.entrydate__e_entrydate.ToString("yyyy-MM-dd HH:mm:ss"));
                    cmd.Parameters.AddWithValue("@fromgstno", "" + objSingleRow.fromgstno__e_fromgstno);
                    cmd.Parameters.AddWithValue("@fromname", "" + objSingleRow.fromname__e_fromname);
                    cmd.Parameters.AddWithValue("@status", "" + objSingleRow.status__e_status);
                    cmd.Parameters.AddWithValue("@clientname", "" + objSingleRow.clientname__e_clientname);
                    cmd.Parameters.AddWithValue("@clientcode", "" + objSingleRow.clientcode__e_clientcode);
                    cmd.Parameters.AddWithValue("@action", "" + objSingleRow.action__e_action);
                    cmd.Parameters.AddWithValue("@billno", "" + objSingleRow.billno__e_billno);
                    cmd.Parameters.AddWithValue("@billdate", objSingleRow.billdate__e_billdate.ToString("yyyy-MM-dd HH:mm:ss"));
                    cmd.Parameters.AddWithValue("@custgstno", "" + objSingleRow.custgstno__e_custgstno);
                    cmd.Parameters.AddWithValue("@custname", "" + objSingleRow.custname__e_custname);
                    cmd.Parameters.AddWithValue("@frompincode", "" + objSingleRow.frompincode__e_frompincode);
                    cmd.Parameters.AddWithValue("@topincode", "" + objSingleRow.topincode__e_topincode);
                    cmd.Parameters.AddWithValue("@distance", "" + objSingleRow.distance__e_distance);
                    cmd.Parameters.AddWithValue("@billamt", "" + objSingleRow.billamt__e_billamt);
                    cmd.ExecuteNonQuery();
                }
                cn.Close();
            }
            catch (Exception ex)
            {
                if (cn != null) cn.Close();
            }
        }

        /// <summary>
        /// Returns the cm_flag of the last matching client row with a non-empty flag. It gives "N"
        /// when no row matches or the flag is empty, and "Y" when any exception occurs.
        /// </summary>
        public string validate_eway(string cmpcode)
        {
            try
            {
                cn = objserver.Connect();
                string strQry = "";
                string strflag = "N";
                strQry = " select * from client_master where cm_clientcode = @clientcode";
                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                cmd.Parameters.AddWithValue("@clientcode", cmpcode);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    if ((dr["cm_flag"] != null) && (dr["cm_flag"].ToString() != ""))
                    {
                        strflag = dr["cm_flag"].ToString();
                    }
                }
                dr.Close();
                cn.Close();
                return strflag;
            }
            catch (Exception)
            {
                cn.Close();
                return "Y";
            }
        }
    }
}

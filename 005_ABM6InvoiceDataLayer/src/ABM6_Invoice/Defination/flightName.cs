/*
 * Loads every flight_type row into a list of flightName objects, using a connection obtained from
 * the Company passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Data.SqlClient;
using ABM6_Account;
using ABM6_Item;
using ABM6_Reference;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.Defination
{
    public class flightName : AmiData
    {

        Company objCmp;
        /// <summary>
        /// Overwritten on each ReadFlightName call and shared by that call's command.
        /// </summary>
        MySqlConnection cn;

        int Id;
        string Name;
        char Flag;


        /// <summary>
        /// Each row object built later receives this same Company.
        /// </summary>
        public flightName(Company ObjC)
        {
            TableName = "flight_type";
            objCmp = ObjC;
        }


        public int Id__F_Id
        { get { return Id; } set { Id = (int)value; } }

        public string Name__F_Name
        { get { return Name; } set { Name = (string)value; } }

        public char Flag__F_Flag
        { get { return Flag; } set { Flag = (char)value; } }


        /// <summary>
        /// Each row yields a new flightName with Id and Name filled. Flag is never read, so it
        /// stays '\0'. On any exception, including a non-integer F_Id that makes int.Parse fail, a
        /// MessageBox is shown and null is returned instead of a list, so callers must check for
        /// null.
        /// </summary>
        public List<flightName> ReadFlightName()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sql;
                List<flightName> obj = new List<flightName>();
                sql = "select * from flight_type ";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                using (MySqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        flightName f = new flightName(objCmp);
                        f.Id__F_Id = int.Parse(dr["F_Id"].ToString());
                        f.Name__F_Name = dr["F_Name"].ToString();

                        obj.Add(f);
                    }
                }
                return obj;
            }
            catch (Exception y)
            {
                MessageBox.Show("Err ~ comp_category ~ ReadCategory" + y.Message);
                return null;
            }
        }

    }



}

/*
 * Reads column metadata for the connection's current MySQL schema from INFORMATION_SCHEMA.COLUMNS
 * and caches it in a DBStruct.ini file in the application's base directory. Results come back as
 * DatabaseField objects carrying column name, data type and numeric scale, or as a table of table
 * names. WriteDBStructIni stores each column as a key under its table's section with the value
 * "data_type,scale", and ReadFieldDataTypeINI parses that same format back, so the INI must be
 * written before it can be read. Each database read gets its connection from ConnectForReader on
 * the Company object and keeps it in the shared cn field.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ClassLibrary1;
using MySql.Data.MySqlClient;

#endregion

namespace LorraTor
{
	public class DatabaseField
	{
		/// <summary>
		/// Passed on to every DatabaseField the reader methods create, so each result can run these
		/// same queries.
		/// </summary>
		private readonly Company objCmp;
		private int Character_Maximum_Length;
		/// <summary>
		/// Each reader method overwrites this with the connection from ConnectForReader, and its
		/// Database name supplies the TABLE_SCHEMA filter.
		/// </summary>
		private MySqlConnection cn;
		private string Column_Name;
		private string Data_Type;
		private string Is_Nullable;
		private int Numeric_Scale;
		private int Ordinal_Position;
		private string Table_Name;

		public DatabaseField(Company objc)
		{
			objCmp = objc;
		}

		/// <summary>
		///   Database_Name : datatype
		/// </summary>
		public string DataType
		{
			get { return Data_Type; }

			set { Data_Type = value; }
		}

		/// <summary>
		///   Database_Name : table_name
		/// </summary>
		public string TableName
		{
			get { return Table_Name; }

			set { Table_Name = value; }
		}

		/// <summary>
		///   Database_Name : ordinal_position
		/// </summary>
		public int OrdinalPosition
		{
			get { return Ordinal_Position; }

			set { Ordinal_Position = value; }
		}

		/// <summary>
		///   Database_Name : column_name
		/// </summary>
		public string ColumnName
		{
			get { return Column_Name; }

			set { Column_Name = value; }
		}

		/// <summary>
		///   Database_Name : is_nullable
		/// </summary>
		public string IsNullable
		{
			get { return Is_Nullable; }

			set { Is_Nullable = value; }
		}

		/// <summary>
		///   Database_Name : character_max_length
		/// </summary>
		public int Character_Max_Length
		{
			get { return Character_Maximum_Length; }

			set { Character_Maximum_Length = value; }
		}

		/// <summary>
		///   Schema : NUMERIC_SCALE  :  Places of decimals
		/// </summary>
		public int NumericScale
		{
			get { return Numeric_Scale; }

			set { Numeric_Scale = value; }
		}

		/// <summary>
		///   Schema : Database_Name : COLUMN_NAME
		/// </summary>
		public List<DatabaseField> ReadTable_DataField(string TableName)
		{
			cn = objCmp.ConnectForReader();

			List<DatabaseField> lstDatabaseField = new List<DatabaseField>();

			string sqlcmd = "";
			// This filters by table name within the connection's current schema only.
			sqlcmd = "select * from INFORMATION_SCHEMA.COLUMNS " +
			         "where TABLE_SCHEMA = @TableSchema and table_name=@TableName " +
			         "order by ordinal_position";

			MySqlCommand Cmd1 = new MySqlCommand(sqlcmd, cn);
			Cmd1.Parameters.AddWithValue("@TableSchema", cn.Database);
			Cmd1.Parameters.AddWithValue("@TableName", TableName);
			// Only column_name, data_type and NUMERIC_SCALE are copied into each result, and the
			// other properties keep their defaults. Rows arrive in ordinal_position order, and an
			// unknown table yields an empty list.
			MySqlDataReader aRd = Cmd1.ExecuteReader();
			DatabaseField objDatabaseField;
			if (aRd.HasRows)
			{
				while (aRd.Read())
				{
					objDatabaseField = new DatabaseField(objCmp);
					objDatabaseField.ColumnName = aRd["column_name"].ToString();
					objDatabaseField.DataType = aRd["data_type"].ToString();

					// NUMERIC_SCALE is NULL for non-numeric types, and DBNull.ToString() gives an
					// empty string, which maps to 0. For example, a varchar column gets scale 0,
					// while decimal(10,2) gets 2.
					if (aRd["NUMERIC_SCALE"].ToString() == "")
					{
						objDatabaseField.NumericScale = 0;
					}
					else
					{
						objDatabaseField.NumericScale = int.Parse(aRd["NUMERIC_SCALE"].ToString());
					}

					lstDatabaseField.Add(objDatabaseField);
				}
			}

			aRd.Close();

			return lstDatabaseField;
		}

		/// <summary>
		/// Returns an empty field object when no column matches.
		/// </summary>
		public DatabaseField ReadFieldDataType(string TableName, string strFName)
		{
			cn = objCmp.ConnectForReader();

			DatabaseField objDatabaseField = new DatabaseField(objCmp);

			string sqlcmd = "";
			sqlcmd = "select * from INFORMATION_SCHEMA.COLUMNS " +
			         "where TABLE_SCHEMA = @TableSchema and table_name=@TableName and " +
			         "COLUMN_NAME=@ColumnName";

			MySqlCommand Cmd1 = new MySqlCommand(sqlcmd, cn);
			Cmd1.Parameters.AddWithValue("@TableSchema", cn.Database);
			Cmd1.Parameters.AddWithValue("@TableName", TableName);
			Cmd1.Parameters.AddWithValue("@ColumnName", strFName);
			MySqlDataReader aRd = Cmd1.ExecuteReader();
			if (aRd.HasRows)
			{
				// Schema, table and column together match at most one row, so this loop fills the
				// object at most once. With no match, ColumnName and DataType stay null and
				// NumericScale stays 0.
				while (aRd.Read())
				{
					objDatabaseField.ColumnName = aRd["column_name"].ToString();
					objDatabaseField.DataType = aRd["data_type"].ToString();

					if (aRd["NUMERIC_SCALE"].ToString() == "")
					{
						objDatabaseField.NumericScale = 0;
					}
					else
					{
						objDatabaseField.NumericScale = int.Parse(aRd["NUMERIC_SCALE"].ToString());
					}
				}
			}

			aRd.Close();

			return objDatabaseField;
		}

		/// <summary>
		/// Reads the "data_type,scale" value that WriteDBStructIni stored under section TableName
		/// and key strFName, without querying the database.
		/// </summary>
		public DatabaseField ReadFieldDataTypeINI(string TableName, string strFName)
		{
			try
			{
				DatabaseField objDatabaseField = new DatabaseField(objCmp);

				string filename = AppDomain.CurrentDomain.BaseDirectory + "DBStruct.ini";
				string strStr1 = INIAccess.INIRead(filename, TableName, strFName);

				string strStr2;

				int intInt2;

				strStr2 = strStr1;
				// For example, "decimal,2" gives strStr2 = "decimal" (length 7), then Substring(8,
				// 9 - 7 - 1) leaves "2", which becomes NumericScale 2. A value with no comma makes
				// IndexOf return -1, so Substring throws and the catch handles it.
				strStr2 = strStr2.Substring(0, strStr2.IndexOf(','));
				strStr1 = strStr1.Substring(strStr1.IndexOf(',') + 1, strStr1.Length - strStr2.Length - 1);
				intInt2 = Convert.ToInt32(strStr1);
				objDatabaseField.ColumnName = strFName;
				objDatabaseField.DataType = strStr2;
				objDatabaseField.NumericScale = intInt2;

				return objDatabaseField;
			}
			catch (Exception exp)
			{
				// Callers get null on any exception here, including a scale part that
				// Convert.ToInt32 cannot parse, so they must check the result.
				MessageBox.Show("Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " +
				                exp.Message + " Table Name  : " + TableName + " Field Name  : " + strFName);
				return null;
			}
		}

		/// <summary>
		///   Database_Name :: Give all Table-Name of the Database
		///   Table : information_schema.columns : TABLE_NAME
		/// </summary>
		public DataTable ReadTableName()
		{
			try
			{
				DataTable dtbl = new DataTable();
				cn = objCmp.ConnectForReader();
				string strsql;
				strsql = "select distinct(TABLE_NAME) from INFORMATION_SCHEMA.COLUMNS " +
				         "where TABLE_SCHEMA = @TableSchema ";

				// The filled table has one TABLE_NAME column with one row per table in the current
				// schema; on failure a message box is shown and null is returned.
				MySqlDataAdapter dadap = new MySqlDataAdapter(strsql, cn);
				dadap.SelectCommand.Parameters.AddWithValue("@TableSchema", cn.Database);
				dadap.Fill(dtbl);

				return dtbl;
			}
			catch (Exception exp)
			{
				MessageBox.Show("Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " +
				                exp.Message + " Source : " + exp.Source);
				return null;
			}
		}

		public void WriteDBStructIni() // Write data in ini
		{
			string filename = AppDomain.CurrentDomain.BaseDirectory + "DBStruct.ini";

			cn = objCmp.ConnectForReader();

			string strsql;

			strsql = "select * from INFORMATION_SCHEMA.COLUMNS " +
			         "where  Table_Schema = @TableSchema";

			MySqlDataAdapter cmd = new MySqlDataAdapter(strsql, cn);
			cmd.SelectCommand.Parameters.AddWithValue("@TableSchema", cn.Database);
			DataTable dt = new DataTable();
			cmd.Fill(dt);

			// Each row becomes one key: section = table name, key = column name, value = data type
			// and scale joined by a comma. For example, section orders, key amount, value
			// decimal,2.
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				string FieldName = "", DataType = "", Scale = "", Section = "", TableName = "";

				TableName = dt.Rows[i]["TABLE_NAME"].ToString();

				FieldName = dt.Rows[i]["column_name"].ToString();
				DataType = dt.Rows[i]["data_type"].ToString();

				// This uses the same NULL-to-"0" rule as the readers, so entries written here
				// always have an integer after the comma for ReadFieldDataTypeINI.
				if (dt.Rows[i]["NUMERIC_SCALE"].ToString() == "")
				{
					Scale = "0";
				}
				else
				{
					Scale = dt.Rows[i]["NUMERIC_SCALE"].ToString();
				}

				Section = DataType + "," + Scale;

				INIAccess.INIWrite(filename, TableName, FieldName, Section);
			}
		}
	}
}

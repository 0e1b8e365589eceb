/*
 * Turns an AmiData object into a MySQL insert or update statement by reflecting over its
 * properties, then runs it on a connection obtained from Company. Save builds the text with
 * Get_Master_Object_PropertiesName_Value_2, logs it and executes it. It reports 1 for success, 0
 * for failure or an empty New/Edit statement, and 9 when the error text mentions UNIQUE. The
 * builder treats each property named with a double underscore as a column, asks DatabaseField for
 * its type and formats the value to match. The other public methods build statements from a field
 * list and a value list aligned by position.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;
#endregion NameSpaces

namespace LorraTor
{
    /// <summary>
    /// Data-access helper for AmiData records; each method that runs a statement overwrites the cn
    /// field with the connection it obtains.
    /// </summary>
    public class AmiDataDL
    {
        /// <summary>
        /// Supplies database connections and is passed to every DatabaseField created here.
        /// </summary>
        Company objCmp;
        DatabaseField objDatabaseField;
        /// <summary>
        /// Connection last obtained by a Save overload or Execute_StrSql; replaced on every such
        /// call.
        /// </summary>
        MySql.Data.MySqlClient.MySqlConnection cn;
        /// <summary>
        /// Holds objLog, used for query logging and exception logging.
        /// </summary>
        ABM6_Global oGlobal;

        /// <summary>
        /// Stores the company and global objects used for connections and logging; one
        /// DatabaseField is created here from the same company.
        /// </summary>
        public AmiDataDL(Company ObjC,ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            objDatabaseField = new DatabaseField(ObjC);
        }

        /// <summary>
        /// Returns 1 when the statement ran, or when it was empty and SaveFlag was neither New nor
        /// Edit. Returns 0 when building or executing failed, and 9 when the database error text
        /// reports UNIQUE. The statement is logged before it runs, so the log shows the query even
        /// when execution fails.
        /// </summary>
        public int Save(AmiData objAmiData)
        {
            string strSql = "";
            int i;
            try
            {
                i = 0;
                // The builder catches its own errors and returns an empty string, so an empty
                // result covers any exception raised while reading column types or formatting a
                // value.
                strSql = Get_Master_Object_PropertiesName_Value_2(objAmiData);

                oGlobal.objLog.WriteLog(strSql);

                

                // For New or Edit an empty statement means the builder failed, so the save is
                // reported as 0 without touching the database.
                if (strSql == "" && (objAmiData.SaveFlag == "New" || objAmiData.SaveFlag == "Edit")) return 0;
                if (strSql != "")
                {
                    // ExecuteNonQuery is used because insert and update statements return no rows.
                    cn = objCmp.ConnectForReader(4);
                    MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(strSql, cn);
                    cmd.ExecuteNonQuery();
                    oGlobal.objLog.WriteLog("AmiDataDL ~ Save : Done");
                }
                // Also reached when the statement was empty and SaveFlag was neither New nor Edit,
                // so such objects report 1 without any write.
                i = 1;


                return i;
            }
            catch (Exception ex)
            {
                // Takes the last eight characters of the error message, which is exactly the
                // length of 'UNIQUE' with its surrounding quotes.
                string strErr = ex.Message.Substring(ex.Message.Length - 8);
               
                // 9 separates a UNIQUE failure from other errors and returns before any message
                // box or exception log entry.
                if (strErr == "'UNIQUE'") return 9;
                 // Also catches messages that mention UNIQUE anywhere, not only at the end.
                 if (ex.Message.Contains("UNIQUE")) return 9;

                // Other failures are shown to the user together with the query text, written to
                // the exception log, and reported as 0.
                MessageBox.Show("Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + Environment.NewLine + " Query : " + strSql);
                oGlobal.objLog.WriteExceptionLog("Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                return 0;
            }
        }

        /// <summary>
        /// Same flow as the other Save, but the connection to the named database comes from
        /// ConnectForNewConnection instead of ConnectForReader. Only a message ending in 'UNIQUE'
        /// returns 9 here. Other mentions of UNIQUE fall through to the message box and return 0,
        /// and the message box omits the query text.
        /// </summary>
        public int Save(AmiData objAmiData, string DBName)
        {
            string strSql = "";
            int i;
            
            try
            {
                strSql = "";
                i = 0;
                
                strSql = Get_Master_Object_PropertiesName_Value_2(objAmiData);

                oGlobal.objLog.WriteLog(strSql);

                if (strSql == "" && (objAmiData.SaveFlag == "New" || objAmiData.SaveFlag == "Edit")) return 0;
                if (strSql != "")
                {
                    cn = objCmp.ConnectForNewConnection(DBName);
                    MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(strSql, cn);
                    cmd.ExecuteNonQuery();
                    oGlobal.objLog.WriteLog("AmiDataDL ~ Save : Done");
                }
                i = 1;
                return i;
            }
            catch (Exception ex)
            {
                string strErr = ex.Message.Substring(ex.Message.Length - 8);


                if (strErr == "'UNIQUE'") return 9;
                MessageBox.Show("Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                oGlobal.objLog.WriteExceptionLog("Err ~ AmiDataDL ~ Save " + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Fills objIndex by position. Each property whose name contains an underscore must carry a
        /// three-digit, one-based position right after its first underscore, and its value is
        /// inserted at that position minus one. Returns the same list instance. On failure it shows
        /// a message box and returns null, for example when a name has no number there or an insert
        /// index exceeds the list's current count.
        /// </summary>
        public List<string> Get_Master_Object_PropertiesName_Value(List<string> objIndex, AmiData ObjFieldValue)
        {
            try
            {
                foreach (PropertyInfo p in ObjFieldValue.GetType().GetProperties())
                {
                    if (p.Name.Contains("_"))
                    {

                        string FieldCounter = "";

                        // Example: a property named Qty_002 gives "002", and the next line parses
                        // the same three characters to 2; fewer than three characters after the
                        // underscore make Substring throw.
                        FieldCounter = p.Name.ToString().Substring((p.Name.IndexOf("_") + 1), 3).ToString();

                        int count = Convert.ToInt32(p.Name.ToString().Substring((p.Name.IndexOf("_") + 1), 3).ToString());

                       // Position 2 becomes index 1. List.Insert shifts later entries right, so
                       // the final order depends on the order reflection returns the properties
                       // and on how many entries objIndex already holds.
                       count--;
                            // Null becomes an empty string; the "0" and "0.0" branches store the
                            // same text ToString would, so every non-null value ends up as its
                            // ToString form.
                            if (p.GetValue(ObjFieldValue, null) == null)
                            {
                                objIndex.Insert(count, "");
                            }
                            else if (p.GetValue(ObjFieldValue, null).ToString() == "0")
                            {
                                objIndex.Insert(count, "0");
                            }
                            else if (p.GetValue(ObjFieldValue, null).ToString() == "0.0")
                            {
                                objIndex.Insert(count, "0.0");
                            }
                            else
                            {
                                objIndex.Insert(count, p.GetValue(ObjFieldValue, null).ToString());
                            }
                            
                    }
                }
                return objIndex;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                return null;
            }
        }

        /// <summary>
        /// Builds the full statement text for ObjFieldValue. For SaveFlag New it collects column
        /// names in strSql and formatted values in colvalue, returning "insert into T(cols) values
        /// (vals)". For Edit it collects "col = value" pairs and returns "Update T Set pairs Where
        /// WhereCondition". Any other SaveFlag gives an empty string, as does any exception, which
        /// is first shown in a message box.
        /// </summary>
        public string Get_Master_Object_PropertiesName_Value_2(AmiData ObjFieldValue)
        {
            
            string strSql="";
            string colvalue="";
            string strQuery="";
            int i;
            try
            {
                strSql = "";
                colvalue = "";
                strQuery = "";
#region Assigning Properties
                i = 0;
                // Only properties whose names contain a double underscore become columns;
                // TableName, SaveFlag and WhereCondition are read directly instead.
                foreach (PropertyInfo p in ObjFieldValue.GetType().GetProperties())
                {
                    if (p.Name.Contains("__"))
                    {
                        string colvalue1 = "";
                        // Splits the name at the first double underscore. Example: Item__Qty gives
                        // strField "Item__" (six characters), and DbField = Substring(6, 9 - 6) =
                        // "Qty".
                        string strField = p.Name.Substring(0, (p.Name.IndexOf("__") + 2));
                        string DbField = p.Name.ToString().Substring((p.Name.IndexOf("__") + 2), (p.Name.ToString().Length - strField.Length)).ToString();

                        // Null becomes an empty string; every other value, including "0" and
                        // "0.0", is taken as its ToString text.
                        if (p.GetValue(ObjFieldValue, null) == null)
                        {
                            colvalue1 = "";
                        }
                        else if (p.GetValue(ObjFieldValue, null).ToString() == "0")
                        {
                            colvalue1 = "0";
                        }
                        else if (p.GetValue(ObjFieldValue, null).ToString() == "0.0")
                        {
                            colvalue1 = "0.0";
                        }
                        else
                        {
                            colvalue1 = p.GetValue(ObjFieldValue, null).ToString();
                        }

                        {
                            DatabaseField ObjDatabaseField = new DatabaseField(objCmp);
                            // Column type and scale come from DatabaseField's lookup for TableName
                            // and DbField; if the lookup yields null, reading DataType throws and
                            // the method returns an empty string.
                            ObjDatabaseField = ObjDatabaseField.ReadFieldDataTypeINI(ObjFieldValue.TableName, DbField);

                            // In New the column name is appended before its type is checked, so
                            // names and values stay paired only while each type branch appends
                            // exactly one value.
                            if (ObjFieldValue.SaveFlag == "New")
                            {
                                strSql += DbField;
                                strSql += ",";
                                if (ObjDatabaseField.DataType.ToString() == "numeric")
                                {
                                    if (ObjDatabaseField.NumericScale > 0)
                                    {
                                        colvalue += Convert.ToDouble(colvalue1).ToString(CultureInfo.InvariantCulture) + ",";
                                    }
                                    else
                                    {
                                        colvalue += Convert.ToDouble(colvalue1) + ",";
                                    }
                                }
                                else if (ObjDatabaseField.DataType.ToString() == "int")
                                {
                                    if (ObjDatabaseField.NumericScale > 0)
                                    {
                                        colvalue += Convert.ToDouble(colvalue1) + ",";
                                    }
                                    else
                                    {
                                        colvalue += Convert.ToDouble(colvalue1) + ",";
                                    }
                                }

                                else if (ObjDatabaseField.DataType.ToString() == "varchar")
                                {
                                    // EscapeString escapes quotes and backslashes before the value
                                    // is wrapped in single quotes; char and the three blob types
                                    // are handled the same way.
                                    colvalue1 = MySql.Data.MySqlClient.MySqlHelper.EscapeString(colvalue1);
                                    colvalue += "'" + colvalue1 + "',";
                                }
                                else if (ObjDatabaseField.DataType.ToString() == "char")
                                {
                                    colvalue1 = MySql.Data.MySqlClient.MySqlHelper.EscapeString(colvalue1);
                                    colvalue += "'" + colvalue1 + "',";
                                }
                                else if (ObjDatabaseField.DataType.ToString() == "longblob")
                                {
                                    colvalue += "'" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(colvalue1) + "'" + ",";
                                }
                                else if (ObjDatabaseField.DataType.ToString() == "mediumblob")
                                {
                                    colvalue += "'" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(colvalue1) + "'" + ",";
                                }
                                else if (ObjDatabaseField.DataType.ToString() == "blob")
                                {
                                    colvalue += "'" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(colvalue1) + "'" + ",";
                                }
                                else if (ObjDatabaseField.DataType.ToString() == "decimal")
                                {
                                    if (ObjDatabaseField.NumericScale > 0)
                                    {
                                        colvalue += Convert.ToDouble(colvalue1).ToString(CultureInfo.InvariantCulture) + ",";
                                    }
                                    else
                                    {
                                        colvalue += Convert.ToDouble(colvalue1) + ",";
                                    }
                                }
                                else if (ObjDatabaseField.DataType.ToString() == "tinyint")
                                {
                                    // FormatTinyInt maps True/False to 1/0 and passes whole
                                    // numbers through.
                                    colvalue += FormatTinyInt(colvalue1) + ",";
                                }
                                else if (ObjDatabaseField.DataType.ToString() == "datetime")
                                {
                                    // Logs the raw value before conversion, so a value that fails
                                    // Convert.ToDateTime is still visible in the log.
                                    oGlobal.objLog.WriteLog(" AmiDataDL ~ " + MethodBase.GetCurrentMethod().Name + "() ~ " + DbField + " - " + colvalue1);
                                    DateTime dt = Convert.ToDateTime(colvalue1);
                                    string yr = "";
                                    string min = "";
                                    string yearss = "";
                                    string mon = "";
                                    string ss = "";
                                    string hr = "";

                                    // yr holds the day, not the year; yearss holds the year.
                                    yr = dt.Day.ToString();
                                    min = dt.Minute.ToString();
                                    yearss = dt.Year.ToString();
                                    mon = dt.Month.ToString();
                                    ss = dt.Second.ToString();
                                    hr = dt.Hour.ToString();
                                    string colvalue2 = "";
                                    // Parts are not zero-padded and hours are 24-hour, so hour 9,
                                    // minute 5 and second 0 appear as "9:5:0" after
                                    // year/month/day.
                                    colvalue2 = yearss + "/" + mon + "/" + yr + " " + hr + ":" + min + ":" + ss ;
                                    // Day 1, month 1 and year 1 is the date of a default DateTime.
                                    // That date is written as SQL Null instead of a quoted value,
                                    // whatever its time part.
                                    if (yr == "1" && mon == "1" && yearss == "1")
                                        colvalue += "Null" + ",";
                                    else
                                        colvalue += "'" + colvalue2 + "'" + ",";

                                    oGlobal.objLog.WriteLog(" AmiDataDL ~ " + MethodBase.GetCurrentMethod().Name + "() ~ " + DbField + " - " + colvalue2);
                                }
                                else if (ObjDatabaseField.DataType.ToString() == "time")
                                {
                                    // Only hour:minute:second is written, but the date part still
                                    // drives the Null check, so only a time carrying day 1, month
                                    // 1, year 1 becomes Null.
                                    DateTime dt = Convert.ToDateTime(colvalue1);
                                    string yr = "";
                                    string min = "";
                                    string yearss = "";
                                    string mon = "";
                                    string ss = "";
                                    string hr = "";

                                    yr = dt.Day.ToString();
                                    min = dt.Minute.ToString();
                                    yearss = dt.Year.ToString();
                                    mon = dt.Month.ToString();
                                    ss = dt.Second.ToString();
                                    hr = dt.Hour.ToString();
                                    string colvalue2 = "";
                                    colvalue2 = hr + ":" + min + ":" + ss;
                                    if (yr == "1" && mon == "1" && yearss == "1")
                                        colvalue += "Null" + ",";
                                    else
                                        colvalue += "'" + colvalue2 + "'" + ",";
                                }

                            }
                            else if (ObjFieldValue.SaveFlag == "Edit")
                            {
                                // Edit builds pairs from the ColumnName returned by the lookup
                                // rather than DbField; int and the blob types have no branch here
                                // and add nothing to the Set list.
                                if (ObjDatabaseField.DataType.ToString() == "numeric")
                                {
                                    if (ObjDatabaseField.NumericScale > 0)
                                    {
                                        // Same number rules as New: InvariantCulture only when the
                                        // scale is positive.
                                        strSql += ObjDatabaseField.ColumnName.ToString() + " = " + Convert.ToDouble(colvalue1.ToString()).ToString(CultureInfo.InvariantCulture) + ",";
                                    }
                                    else
                                    {
                                        strSql += ObjDatabaseField.ColumnName.ToString() + " = " + Convert.ToDouble(colvalue1.ToString()) + ",";
                                    }
                                }
                                else if (ObjDatabaseField.DataType.ToString() == "varchar")
                                {
                                    colvalue1 = MySql.Data.MySqlClient.MySqlHelper.EscapeString(colvalue1);
                                    strSql += ObjDatabaseField.ColumnName.ToString() + " = '" + colvalue1.ToString() + "',";
                                }
                                else if (ObjDatabaseField.DataType.ToString() == "char")
                                {
                                    colvalue1 = MySql.Data.MySqlClient.MySqlHelper.EscapeString(colvalue1);
                                    strSql += ObjDatabaseField.ColumnName.ToString() + " = '" + colvalue1.ToString() + "',";
                                }
                                else if (ObjDatabaseField.DataType.ToString() == "tinyint")
                                {
                                    strSql += ObjDatabaseField.ColumnName.ToString() + " = " + FormatTinyInt(colvalue1) + ",";
                                }
                                else if (ObjDatabaseField.DataType.ToString() == "decimal")
                                {
                                    if (ObjDatabaseField.NumericScale > 0)
                                    {
                                        strSql += ObjDatabaseField.ColumnName.ToString() + " = " + Convert.ToDouble(colvalue1.ToString()).ToString(CultureInfo.InvariantCulture) + ",";
                                    }
                                    else
                                    {
                                        strSql += ObjDatabaseField.ColumnName.ToString() + " = " + Convert.ToDouble(colvalue1.ToString()) + ",";
                                    }
                                }
                                else if (ObjDatabaseField.DataType.ToString() == "datetime")
                                {
                                    oGlobal.objLog.WriteLog("AmiDataDL ~ " + MethodBase.GetCurrentMethod().Name + "() ~ " + DbField + " - " + colvalue1);
                                    // Same date text and Null rule as New; both the raw and the
                                    // formatted values are logged.
                                    DateTime dt = Convert.ToDateTime(colvalue1);
                                    string yr = "";
                                    string min = "";
                                    string yearss = "";
                                    string mon = "";
                                    string ss = "";
                                    string hr = "";

                                    yr = dt.Day.ToString();
                                    min = dt.Minute.ToString();
                                    yearss = dt.Year.ToString();
                                    mon = dt.Month.ToString();
                                    ss = dt.Second.ToString();
                                    hr = dt.Hour.ToString();
                                    string colvalue2 = "";
                                    colvalue2 = yearss + "/" + mon + "/" + yr + " " + hr + ":" + min + ":" + ss;
                                    if (yr == "1" && mon == "1" && yearss == "1")
                                        strSql += ObjDatabaseField.ColumnName.ToString() + " = Null,";
                                    else
                                        strSql += ObjDatabaseField.ColumnName.ToString() + " = '" + colvalue2.ToString() + "',";
                                    oGlobal.objLog.WriteLog("AmiDataDL ~ " + MethodBase.GetCurrentMethod().Name + "() ~  " + ObjDatabaseField.ColumnName + " - " + colvalue2);
                                }

                                else if (ObjDatabaseField.DataType.ToString() == "time")
                                {
                                    // Writes only hour:minute:second, with Null when the date part
                                    // is day 1, month 1, year 1.
                                    DateTime dt = Convert.ToDateTime(colvalue1);
                                    string yr = "";
                                    string min = "";
                                    string yearss = "";
                                    string mon = "";
                                    string ss = "";
                                    string hr = "";

                                    yr = dt.Day.ToString();
                                    min = dt.Minute.ToString();
                                    yearss = dt.Year.ToString();
                                    mon = dt.Month.ToString();
                                    ss = dt.Second.ToString();
                                    hr = dt.Hour.ToString();
                                    string colvalue2 = "";
                                    colvalue2 = hr + ":" + min + ":" + ss ;
                                    if (yr == "1" && mon == "1" && yearss == "1")
                                        strSql += ObjDatabaseField.ColumnName.ToString() + " = Null,";
                                    else
                                        strSql += ObjDatabaseField.ColumnName.ToString() + " = '" + colvalue2.ToString() + "',";


                                }


                            }

                            i++;
                        }
                    }
                }
#endregion
                // Each appended piece ends with a comma, so the last character is dropped. If no
                // property had a double underscore the string is empty, Substring throws, and the
                // method returns an empty string.
                if (ObjFieldValue.SaveFlag == "New")
                {
                    strSql = strSql.Substring(0, strSql.Length - 1);
                    colvalue = colvalue.Substring(0, colvalue.Length - 1);
                    // Example: table T with columns A and B holding 1 and x gives "insert into
                    // T(A,B) values (1,'x')".
                    strQuery = "insert into " + ObjFieldValue.TableName.ToString();
                    strQuery = strQuery + "(" + strSql + ")";
                    strQuery = strQuery + " values (" + colvalue + ")";
                }
                else if (ObjFieldValue.SaveFlag == "Edit")
                {
                    strSql = strSql.Substring(0, strSql.Length - 1);
                    strQuery = "Update " + ObjFieldValue.TableName.ToString();
                    strQuery = strQuery + " Set " + strSql;
                    // WhereCondition is appended unchanged, so it must already be a complete SQL
                    // condition.
                    strQuery = strQuery + " Where " + ObjFieldValue.WhereCondition;
                }
                return strQuery;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                return "";
            }
        }

        /// <summary>
        /// Builds only the statement head: "insert into T (c1,c2,...) values (" for New, or "Update
        /// T set " for Edit. Any other Flag returns strSql unchanged, and an exception returns null
        /// after a message box.
        /// </summary>
        public string Insert_Into_StrSQL_String(string strSql, List<DatabaseField> ObjDatabaseFieldList, string TableName, List<string> objIndex, string Flag)
        {
            try
            {
                
                if (Flag == "New")
                {
                    strSql = "insert into " + TableName.ToString() + " (";
                    for (int i = 0; i < ObjDatabaseFieldList.Count; i++)
                    {
                        strSql += ObjDatabaseFieldList[i].ColumnName.ToString();
                        strSql += ",";
                    }
                    // Drops the trailing comma, closes the column list and opens the values list
                    // that Master_Values_StrSql fills.
                    strSql = strSql.Substring(0, strSql.Length - 1) + ") values (";
                }
                else if (Flag == "Edit")
                {
                    strSql = "Update " + TableName.ToString() + " set ";
                }
                return strSql;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ " + "Insert_Into_StrSQL_String " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Appends values to a head built by Insert_Into_StrSQL_String. objIndex must line up with
        /// ObjDatabaseFieldList by position, so entry k is formatted by field k's type. Any
        /// exception, such as a short objIndex or an unparsable value, shows a message box and
        /// returns null.
        /// </summary>
        public string Master_Values_StrSql(string strSql, List<string> objIndex, List<DatabaseField> ObjDatabaseFieldList, string Flag, long EditId)
        {
            try
            {
                int counter = 0;
                if (Flag == "New")
                {
                    for (int i = 0; i < ObjDatabaseFieldList.Count; i++)
                    {
                        if (ObjDatabaseFieldList[i].DataType.ToString() == "numeric")
                        {
                            if (ObjDatabaseFieldList[i].NumericScale > 0)
                            {
                                strSql += Convert.ToDouble(objIndex[counter].ToString()) + ",";
                            }
                            else
                            {
                                strSql += int.Parse(objIndex[counter].ToString()) + ",";
                            }
                        }
                        else if (ObjDatabaseFieldList[i].DataType.ToString() == "varchar")
                        {
                            // Types other than numeric, varchar, char and datetime append nothing
                            // but still advance counter.
                            strSql += "'" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(objIndex[counter].ToString()) + "',";
                        }
                        else if (ObjDatabaseFieldList[i].DataType.ToString() == "char")
                        {
                            strSql += "'" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(objIndex[counter].ToString()) + "',";
                        }
                        else if (ObjDatabaseFieldList[i].DataType.ToString() == "datetime")
                        {
                            DateTime tempDT = Convert.ToDateTime(objIndex[counter].ToString());
                            // Dates are written as yyyy-MM-dd HH:mm:ss with InvariantCulture,
                            // independent of regional settings.
                            strSql += "'" + tempDT.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "',";
                        }
                        counter++;
                    }
                    // Replaces the trailing comma with the closing parenthesis of the values list.
                    strSql = strSql.Substring(0, strSql.Length - 1) + ")";
                }
                else if (Flag == "Edit")
                {
                    counter = 0;
                    for (int i = 0; i < ObjDatabaseFieldList.Count; i++)
                    {
                        // IM_Id and IM_RecId are never put in the Set list; the else branch still
                        // advances counter so later values stay aligned with their fields.
                        if (ObjDatabaseFieldList[i].ColumnName.ToString() != "IM_Id" && ObjDatabaseFieldList[i].ColumnName.ToString() != "IM_RecId")
                        {
                            if (ObjDatabaseFieldList[i].DataType.ToString() == "numeric")
                            {
                                if (ObjDatabaseFieldList[i].NumericScale > 0)
                                {
                                    // Number text here uses the current culture, unlike the
                                    // invariant formatting in
                                    // Get_Master_Object_PropertiesName_Value_2.
                                    strSql += ObjDatabaseFieldList[i].ColumnName.ToString() + " = " + Convert.ToDouble(objIndex[counter].ToString()) + ",";
                                }
                                else
                                {
                                    strSql += ObjDatabaseFieldList[i].ColumnName.ToString() + " = " + int.Parse(objIndex[counter].ToString()) + ",";
                                }
                            }
                            else if (ObjDatabaseFieldList[i].DataType.ToString() == "varchar")
                            {
                                strSql += ObjDatabaseFieldList[i].ColumnName.ToString() + " = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(objIndex[counter].ToString()) + "',";
                            }
                            else if (ObjDatabaseFieldList[i].DataType.ToString() == "char")
                            {
                                strSql += ObjDatabaseFieldList[i].ColumnName.ToString() + " = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(objIndex[counter].ToString()) + "',";
                            }
                            else if (ObjDatabaseFieldList[i].DataType.ToString() == "datetime")
                            {
                                DateTime tempDT = Convert.ToDateTime(objIndex[counter].ToString());
                                // The date is formatted as dd/MM/yyyy - hh:mm:ss tt and parsed
                                // back with Convert.ToDateTime in the current culture. The
                                // resulting DateTime's ToString text is then quoted into the
                                // statement.
                                strSql += ObjDatabaseFieldList[i].ColumnName.ToString() + " = '" + Convert.ToDateTime(tempDT.ToString("dd/MM/yyyy - hh:mm:ss tt").ToString()) + "',";
                            }
                            counter++;
                        }
                        else
                        {
                            counter++;
                        }
                    }
                    // The row is chosen only by IM_Id = EditId.
                    strSql = strSql.Substring(0, strSql.Length - 1) + " where IM_Id =" + EditId;
                }
                return strSql;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ " + "Store_Values_Master_StrSql " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Runs strSql as a reader on a connection from ConnectForReader(0), reads through every
        /// row without using them, closes the reader and returns 1. Any exception shows a message
        /// box and returns 0.
        /// </summary>
        public int Execute_StrSql(string strSql, AmiData ObjFieldValue, string TransactionTableName, string Flag, long EditId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strx=Get_Master_Object_PropertiesName_Value_2(ObjFieldValue);

                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(strSql, cn);
                MySql.Data.MySqlClient.MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {

                }
                dr.Close();
                return 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ " + "Execute_StrSql_Function " + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Converts a tinyint value to SQL text. Example: "True" or "true" gives "1", "False" gives
        /// "0", and "7" gives "7". An empty or non-numeric string makes Convert.ToInt64 throw,
        /// which the builder turns into an empty statement.
        /// </summary>
        private static string FormatTinyInt(string value)
        {
            bool b;
            // bool.TryParse ignores case and surrounding whitespace.
            if (bool.TryParse(value, out b))
                return b ? "1" : "0";
            return Convert.ToInt64(value).ToString();
        }


    }
}

/*
 * Decides whether a document date is still covered by the licence code stored in the MySQL table
 * cmp_master. Validate_Date_License gets that code from Read_License. It then passes one DateTime
 * variable, preset to DateTime.MinValue, by reference through validatedate_2425 and then
 * validatedate_2526. Each of these overwrites the variable only when the code equals one of its
 * hard-coded literals. An unchanged MinValue therefore means an unknown code; otherwise the mapped
 * date is the last day a document may carry. txtTb is a separate null-tolerant trim helper that
 * shares nothing with the licence methods.
 */
using System;

// ***********************************************************************************
// License in C#
// ***********************************************************************************

namespace LorraTor
{
    /// <summary>
    /// Every member is static and the class has no fields, so calls share nothing but the database
    /// and the INI file they read.
    /// </summary>
    public class MyString
    {
        // 2024 - 2025
        public static DateTime validatedate_2425(string strLicense, ref DateTime dtstrLicense)
        {
            // String == compares ordinally and is case-sensitive, so a code differing only in
            // letter case or by a stray space matches nothing. A null strLicense simply fails
            // every comparison without throwing.
            if (strLicense == "A8MZIAS4YPSR")
            {
                dtstrLicense = new DateTime(2024, 04, 08);
            }
            else if (strLicense == "D1AZD5SPS4ORL")
            {
                dtstrLicense = new DateTime(2024, 04, 15);
            }
            else if (strLicense == "DA2ZEP3VR4IN")
            {
                dtstrLicense = new DateTime(2024, 04, 23);
            }
            else if (strLicense == "JA2Z9EPND4RY")
            {
                dtstrLicense = new DateTime(2024, 04, 29);
            }
            else if (strLicense == "FGJLR0430A")
            {
                dtstrLicense = new DateTime(2024, 04, 30);
            }
            else if (strLicense == "DRA8Z5MSHATIY")
            {
                dtstrLicense = new DateTime(2024, 05, 08);
            }
            else if (strLicense == "DSM1Z5MA5Y5X")
            {
                dtstrLicense = new DateTime(2024, 05, 15);
            }
            else if (strLicense == "DEV2Z3MAY5UK")
            {
                dtstrLicense = new DateTime(2024, 05, 23);
            }
            else if (strLicense == "SON3Z1MA5YLC")
            {
                dtstrLicense = new DateTime(2024, 05, 31);
            }
            else if (strLicense == "SUN8ZILJ6UNM")
            {
                dtstrLicense = new DateTime(2024, 06, 08);
            }
            else if (strLicense == "LAX1Z5IEJ6UN")
            {
                dtstrLicense = new DateTime(2024, 06, 15);
            }
            else if (strLicense == "AM2Z3IS6JYSUN")
            {
                dtstrLicense = new DateTime(2024, 06, 23);
            }
            else if (strLicense == "D30ZJD6SUNAP")
            {
                dtstrLicense = new DateTime(2024, 06, 30);
            }
            else if (strLicense == "DR8ZAJSHU7LTI")
            {
                dtstrLicense = new DateTime(2024, 07, 08);
            }
            else if (strLicense == "DE1ZV5JUML7Y")
            {
                dtstrLicense = new DateTime(2024, 07, 15);
            }
            else if (strLicense == "SU2ZNJ3UI7LY")
            {
                dtstrLicense = new DateTime(2024, 07, 23);
            }
            else if (strLicense == "DS3ZMJ0UA7LY")
            {
                dtstrLicense = new DateTime(2024, 07, 30);
            }
            else if (strLicense == "NA8ZMAURA8GTA")
            {
                dtstrLicense = new DateTime(2024, 08, 08);
            }
            else if (strLicense == "RI1ZD5HIA8UG")
            {
                dtstrLicense = new DateTime(2024, 08, 15);
            }
            else if (strLicense == "KR2ZU3PA8ULG")
            {
                dtstrLicense = new DateTime(2024, 08, 23);
            }
            else if (strLicense == "LA3ZX1AIU8EG")
            {
                dtstrLicense = new DateTime(2024, 08, 31);
            }
            else if (strLicense == "AA8ZRSEYA9PM")
            {
                dtstrLicense = new DateTime(2024, 09, 08);
            }
            else if (strLicense == "AM1ZI5SY9SEP")
            {
                dtstrLicense = new DateTime(2024, 09, 15);
            }
            else if (strLicense == "DD2Z3SEAPB9C")
            {
                dtstrLicense = new DateTime(2024, 09, 23);
            }
            else if (strLicense == "DE3Z0V9ABSEP")
            {
                dtstrLicense = new DateTime(2024, 09, 30);
            }
            else if (strLicense == "RA8ZVIN10CTA")
            {
                dtstrLicense = new DateTime(2024, 10, 08);
            }
            else if (strLicense == "HI1ZN5AL10CT")
            {
                dtstrLicense = new DateTime(2024, 10, 15);
            }
            else if (strLicense == "NI2ZR3AV10CT")
            {
                dtstrLicense = new DateTime(2024, 10, 23);
            }
            else if (strLicense == "FO3Z1RU1M0CT")
            {
                dtstrLicense = new DateTime(2024, 10, 31);
            }
            else if (strLicense == "AM8ZIS1YS1NV")
            {
                dtstrLicense = new DateTime(2024, 11, 08);
            }
            else if (strLicense == "DD1Z5S1NO1V")
            {
                dtstrLicense = new DateTime(2024, 11, 15);
            }
            else if (strLicense == "DE2Z3VNO11V")
            {
                dtstrLicense = new DateTime(2024, 11, 23);
            }
            else if (strLicense == "KR3ZU01SH1NV")
            {
                dtstrLicense = new DateTime(2024, 11, 30);
            }
            else if (strLicense == "D8EZVD1E2CEM")
            {
                dtstrLicense = new DateTime(2024, 12, 08);
            }
            else if (strLicense == "D1DZ5S1DE2CM")
            {
                dtstrLicense = new DateTime(2024, 12, 15);
            }
            else if (strLicense == "L2AZ3XI1DE2C")
            {
                dtstrLicense = new DateTime(2024, 12, 23);
            }
            else if (strLicense == "DSM3Z1DE1C2F")
            {
                dtstrLicense = new DateTime(2024, 12, 31);
            }
            else if (strLicense == "AM8ZIS1JYASN")
            {
                dtstrLicense = new DateTime(2025, 01, 08);
            }
            else if (strLicense == "DD1Z5SJ1BCAN")
            {
                dtstrLicense = new DateTime(2025, 01, 15);
            }
            else if (strLicense == "D23ZEJA1VNUA")
            {
                dtstrLicense = new DateTime(2025, 01, 23);
            }
            else if (strLicense == "DSM3ZJ1AA1NU")
            {
                dtstrLicense = new DateTime(2025, 01, 31);
            }
            else if (strLicense == "LA8ZF2XIEEBY")
            {
                dtstrLicense = new DateTime(2025, 02, 08);
            }
            else if (strLicense == "SU1Z5FNI2ELB")
            {
                dtstrLicense = new DateTime(2025, 02, 15);
            }
            else if (strLicense == "DR23ZASHF2BTI")
            {
                dtstrLicense = new DateTime(2025, 02, 23);
            }
            else if (strLicense == "A2MZI8S2FYSEB")
            {
                dtstrLicense = new DateTime(2025, 02, 28);
            }
            else if (strLicense == "SU8ZNMIL3ARS")
            {
                dtstrLicense = new DateTime(2025, 03, 08);
            }
            else if (strLicense == "RI1ZD5MHI3AR")
            {
                dtstrLicense = new DateTime(2025, 03, 15);
            }
            else if (strLicense == "SH2ZRE3MY3ARS")
            {
                dtstrLicense = new DateTime(2025, 03, 23);
            }
            else if (strLicense == "DSM3Z1M0A3RC")
            {
                dtstrLicense = new DateTime(2025, 03, 31);
            }

            // Reached on both the matched and the unmatched path, so an unknown code returns the
            // caller's own value unchanged.
            return dtstrLicense;
        }
        // -----------------------------------------------------------------
        // 2025 - 2026
        // -----------------------------------------------------------------
        public static DateTime validatedate_2526(string strLicense, ref DateTime dtstrLicense)
        {
            if (strLicense == "A2M5I2S6Y4S08")
            {
                dtstrLicense = new DateTime(2025, 04, 08);
            }
            else if (strLicense == "A2M5I2D6D4S15")
            {
                dtstrLicense = new DateTime(2025, 04, 15);
            }
            else if (strLicense == "A2M5I2D6D4ST3")
            {
                dtstrLicense = new DateTime(2025, 04, 23);
            }
            else if (strLicense == "A2M5I2D6D4S29")
            {
                dtstrLicense = new DateTime(2025, 04, 29);
            }
            else if (strLicense == "DRTYH0430T")
            {
                dtstrLicense = new DateTime(2025, 04, 30);
            }
            else if (strLicense == "LA25XMI5S08")
            {
                dtstrLicense = new DateTime(2025, 05, 08);
            }
            else if (strLicense == "LA25XMI5B15")
            {
                dtstrLicense = new DateTime(2025, 05, 15);
            }
            else if (strLicense == "LA25XMI52C3")
            {
                dtstrLicense = new DateTime(2025, 05, 23);
            }
            else if (strLicense == "LA25XMI53D1")
            {
                dtstrLicense = new DateTime(2025, 05, 31);
            }
            else if (strLicense == "D2D5S6XJ6UN8")
            {
                dtstrLicense = new DateTime(2025, 06, 08);
            }
            else if (strLicense == "D2D5S6Y6JY15")
            {
                dtstrLicense = new DateTime(2025, 06, 15);
            }
            else if (strLicense == "D2D5S0Z6JZ23")
            {
                dtstrLicense = new DateTime(2025, 06, 23);
            }
            else if (strLicense == "D2D5Z6MQJN30")
            {
                dtstrLicense = new DateTime(2025, 06, 30);
            }
            else if (strLicense == "P0R7ARG7AMT31")
            {
                dtstrLicense = new DateTime(2025, 07, 31);
            }
            else if (strLicense == "DZSAM8IZGR31")
            {
                dtstrLicense = new DateTime(2025, 08, 31);
            }
            else if (strLicense == "N0I9MSOEPU30")
            {
                dtstrLicense = new DateTime(2025, 09, 30);
            }
            else if (strLicense == "PADR3MSARGW31")
            {
                dtstrLicense = new DateTime(2026, 03, 31);
            }

            // As in the first table, the caller's value comes back unchanged when no branch
            // matched.
            return dtstrLicense;
        }

        // -----------------------------------------------------------------
        // Licence check on a document date
        // -----------------------------------------------------------------
        /// <summary>
        /// A document date passes only when the licence code kept in cmp_master (cm_license) of the
        /// current company is found in one of the tables above and the date does not fall after the
        /// date that code maps to. A missing or unknown code, or a date past that date, is refused
        /// and strMsg gets the text to show; on success strMsg is left as passed.
        /// </summary>
        public static bool Validate_Date_License(DateTime dtDate, ref string strMsg)
        {
            // The try also covers reading the INI file, connecting and querying, so any of those
            // failing ends as a false result with a message rather than an exception reaching the
            // caller.
            try
            {
                // The code is used exactly as stored, with no trimming, and the tables compare it
                // exactly.
                string strLicense = Read_License();

                // DateTime.MinValue is used by no table entry, so an unchanged value means that
                // no table knows the code.
                DateTime dtLicense = DateTime.MinValue;
                // Order matters only for a code present in both tables: validatedate_2526 runs
                // last, so its date would win. A code found only in the first table passes through
                // the second call unchanged.
                validatedate_2425(strLicense, ref dtLicense);
                validatedate_2526(strLicense, ref dtLicense);

                if (dtLicense == DateTime.MinValue)
                {
                    strMsg = "Licence not found. Please contact Weldano to validate the licence.";
                    return false;
                }
                // Only the date parts are compared, so the time of day on dtDate is ignored. The
                // test is strictly greater-than, so the mapped date itself still passes. For a
                // code mapped to the last day of a month, a document dated that day returns true
                // and one dated the next day returns false.
                if (dtDate.Date > dtLicense.Date)
                {
                    // In a .NET custom format the slash stands for the current culture's date
                    // separator, so the exact text shown depends on the machine's culture.
                    strMsg = "Licence is valid up to " + dtLicense.ToString("dd/MM/yyyy") + ". Date " + dtDate.ToString("dd/MM/yyyy") + " is beyond the licence period. Please contact Weldano to renew the licence.";
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Only the exception's Message is kept, and strMsg is overwritten just as in the
                // other refusals.
                strMsg = "Licence could not be checked : " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Reads the licence code of the current company (Company.CurrentCompany on the data source
        /// named in Amisys.ini) from cmp_master, taking the row with the lowest cm_id as
        /// CompanyMaster.Read does. Returns "" when there is no row.
        /// </summary>
        private static string Read_License()
        {
            // BaseDirectory ends with a directory separator, so plain concatenation yields the
            // path of Amisys.ini in the application's base folder.
            string INIPath = System.AppDomain.CurrentDomain.BaseDirectory + "Amisys.ini";
            string strDataSource = ClassLibrary1.INIAccess.INIRead(INIPath, "Local", "DataSource", "127.0.0.1");
            Company objCmp = new Company("", strDataSource);
            MySql.Data.MySqlClient.MySqlConnection cn = new MySql.Data.MySqlClient.MySqlConnection(objCmp.strConnString);
            try
            {
                // The connection is opened inside the try, so the finally closes it whether the
                // open, the query or the conversion fails.
                cn.Open();
                // limit 1 means ExecuteScalar sees at most one row, and the order by fixes which
                // row that is. No company filter is applied, so with several rows in cmp_master
                // only the one with the lowest cm_id counts.
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("select cm_license from cmp_master order by cm_id limit 1", cn);
                object obj = cmd.ExecuteScalar();
                // ExecuteScalar gives null when the query finds no row, and DBNull.Value when that
                // row's cm_license is NULL. Both return "", which equals no table literal, so
                // Validate_Date_License reports the licence as not found.
                if (obj == null || obj == DBNull.Value)
                    return "";
                // Any other value is turned into text with ToString, and that text is compared as
                // it is.
                return obj.ToString();
            }
            finally
            {
                // Runs after the return value is computed and also when an exception leaves the
                // try, so the connection is always closed before control goes back.
                cn.Close();
            }
        }

        /// <summary>
        /// Trims both ends of a typed name, so the duplicate checks compare it in the form the
        /// forms save it (Text.Trim()). Null gives "".
        /// </summary>
        public static string txtTb(string strText)
        {
            // The null check comes first because calling Trim on null would throw.
            if (strText == null)
                return "";
            // Trim removes only leading and trailing white space. For example "  Steel Rod "
            // becomes "Steel Rod", while inner spaces and letter case are kept, so "steel  rod"
            // still differs from it.
            return strText.Trim();
        }

    }
}

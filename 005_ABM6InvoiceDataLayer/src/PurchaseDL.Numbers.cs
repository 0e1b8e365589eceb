using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ClassLibrary1;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Next record number for this type, this machine and the current year in purchase_master:
        /// the highest IM_RecId plus one, or 1 when there are no rows. Returns 0 on error.
        /// </summary>
        public int GetRecId(string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int RecId = 0;
                MySqlCommand cmd = new MySqlCommand("select max(IM_RecId) from purchase_master where IM_Type=@Flag and IM_MacId=@MacId and IM_Year = @Year ", cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                cmd.Parameters.AddWithValue("@MacId", oGlobal.MacId);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader rd = cmd.ExecuteReader();
                rd.Read();
                if (rd.GetValue(0) is DBNull)
                {
                    RecId = 1;
                }
                else
                {
                    RecId = int.Parse(rd.GetValue(0).ToString());
                    RecId++;
                }
                rd.Close();
                return RecId;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Builds the purchase id from the year, a type digit ("I" gives 1, any other flag, "P"
        /// included, 0), the two-digit machine id and RecId padded to MasterIdDigits (5 when not
        /// set). With Flag "P", MacId 3, RecId 42 and MyYear 24: "003" gives 3, 3 * 100000 + 42 =
        /// 300042, and the id is 24300042. Returns 0 on error.
        /// </summary>
        public Int64 GetId(string Flag, int RecId)
        {
            try
            {
                Int64 Id;
                int Mac = 0;
                if (Flag == "I")
                {
                    Mac = 1;
                }
                if (oGlobal.MacId < 10)
                    Mac = int.Parse(Mac + "0" + oGlobal.MacId.ToString());
                else
                    Mac = int.Parse(Mac + oGlobal.MacId.ToString());
                int DD = Convert.ToInt32(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "MasterIdDigits", "5"));
                Int64 Digit = Convert.ToInt64(Math.Pow(10, DD));
                Id = (Mac * Digit) + RecId;
                string YY = objCmp.MyYear.ToString() + Id.ToString();
                Id = Int64.Parse(YY);
                return Id;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Next bill number for the prefix in the current year, across all suffixes: the highest
        /// IM_InvNo plus one, or 1 when there is none. Returns 0 on error.
        /// </summary>
        public int GetInvNo(string Prefix)
        {
            return GetInvNo(Prefix, "");
        }

        /// <summary>
        /// Same as GetInvNo(Prefix), numbered separately for each suffix; an empty suffix leaves
        /// the suffix out of the filter.
        /// </summary>
        public int GetInvNo(string Prefix, string Suffix)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int InvNo = 0;
                string sqlstr = "select max(IM_InvNo) from purchase_master where IM_Prefix = @Prefix and IM_Year = @Year ";
                if (Suffix != "")
                {
                    sqlstr = sqlstr + " and IM_Suffix = @Suffix ";
                }
                MySqlCommand cmd = new MySqlCommand(sqlstr, cn);
                cmd.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                if (Suffix != "")
                {
                    cmd.Parameters.AddWithValue("@Suffix", Suffix ?? "");
                }
                MySqlDataReader rd = cmd.ExecuteReader();
                rd.Read();
                if (rd.GetValue(0) is DBNull)
                {
                    InvNo = 1;
                }
                else
                {
                    InvNo = int.Parse(rd.GetValue(0).ToString());
                    InvNo++;
                }
                rd.Close();
                return InvNo;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Formats a bill number with the InvoiceFormat key of the PurchaseInvoiceNew section in
        /// the company INI file ("00000" when absent): 42 gives "00042". Returns null on error.
        /// </summary>
        public string GetInvoiceNumber(Int64 no)
        {
            try
            {
                string InvFormat = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "InvoiceFormat", "00000");
                return no.ToString(InvFormat);
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Formats a bill number with the NumberFormate key of the given INI section ("00000" when
        /// absent). The text left of the first '0' is a date format taken from dtdate and put in
        /// front: "yyMM00000" with 42 in March 2025 gives "250300042". Returns null on error.
        /// </summary>
        public string GetInvoiceNumber(long no, string SectionName, DateTime dtdate)
        {
            try
            {
                string Numbering = INIAccess.INIRead(oGlobal.CompanyIni, SectionName, "NumberFormate", "00000");
                int First = Numbering.IndexOf('0');
                string InvNo = no.ToString(First < 0 ? "" : Numbering.Substring(First));
                if (First > 0)
                {
                    InvNo = dtdate.Date.ToString(Numbering.Substring(0, First)) + InvNo;
                }
                return InvNo;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
    }
}

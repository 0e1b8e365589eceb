/*
 * Answers yes/no questions about invoices before they are saved, edited or deleted. Each method
 * runs one count(*) query against MySQL, or two in Validate_InvoiceDelete, and reports whether the
 * count is above zero. The IsDuplicate_* methods check whether another invoice in objCmp's current
 * year already uses the same prefix and number, under rules that differ per method for suffix, tax
 * type and sales account, and each excludes the row whose IM_ID is the given Id. The Validate_*
 * methods look for reference or invoice_transaction rows pointing at an invoice, or for flags on
 * its invoice_master row. Every method stores its reader connection in the shared cn field and, on
 * an exception, shows a message box, writes the exception log and returns a fixed fallback that
 * differs between methods.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Account;
using ABM6_Voucher;
using ABM6_Item;
using ABM6_Challan;
using ABM6_Reference;
using ABM6_Invoice;
using Weldano;
using LorraTor;
using System.Data;
using ClassLibrary1;


namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Counts invoices of any tax type other than 10 in the current year with the same prefix
        /// and number, ignoring the row whose IM_ID equals Id. Passing the invoice's own Id while
        /// editing keeps it from matching itself; for example Prefix "A", InvNo 45, Id 120 returns
        /// true only if a row other than 120 holds A/45 this year.
        /// </summary>
        public bool IsDuplicate_InvoiceNo(string Prefix, string Suffix, int InvNo, Int64 Id)
        {

            try
            {

                // cn is a class field, so each call replaces the connection stored there by the
                // previous call.
                cn = objCmp.ConnectForReader();
                string Sql = "";
                // InvNo, Id and the current year are written into the SQL text directly, while
                // prefix and suffix are bound as parameters below.
                Sql = "select count(*) from invoice_master  where IM_TaxTypeId != 10 and IM_Prefix= @Prefix  and IM_InvNo = " + InvNo + " and IM_Year = '" + objCmp.CurrentYear + "'  and IM_ID != " + Id + "";

                // The suffix narrows the match only when one is given: with Suffix "" the query
                // ignores IM_Suffix, so A/45/X and A/45/Y both count against A/45. A null Suffix
                // is not equal to "", so it does add the filter, and is then bound as an empty
                // string.
                if (Suffix != "")
                {
                    Sql = Sql + " and IM_Suffix = @Suffix  ";
                }

                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                // A null prefix or suffix is bound as an empty string, so it matches only rows
                // whose column holds an empty string.
                cmd.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                cmd.Parameters.AddWithValue("@Suffix", Suffix ?? "");

                // count(*) comes back as a numeric object; converting it through its string form
                // gives the int used for the comparison.
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count == 0)
                {
                    return false;
                }
                else
                {

                    return true;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // On any error the method returns true, so a failed check blocks the number as if
                // it were already taken.
                return true;
            }
        }

        /// <summary>
        /// Same check as IsDuplicate_InvoiceNo (tax types other than 10, current year, own Id
        /// excluded, suffix only when non-empty), optionally narrowed to one sales account.
        /// </summary>
        public bool IsDuplicate_InvoiceNo_BySalesAccId(string Prefix, string Suffix, Int64 salesAccId, int InvNo, Int64 Id)
        {

            try
            {

                cn = objCmp.ConnectForReader();
                string Sql = "";
                Sql = "select count(*) from invoice_master  where IM_TaxTypeId != 10 and IM_Prefix= @Prefix  and IM_InvNo = " + InvNo + " and IM_Year = '" + objCmp.CurrentYear + "'  and IM_ID != " + Id + "";
                
                if (Suffix != "")
                {
                    Sql = Sql + " and IM_Suffix = @Suffix  ";
                }

                // A salesAccId of zero or less leaves the account out, so the result then equals
                // IsDuplicate_InvoiceNo for the same arguments; with 7 only rows where
                // IM_SalesAccId is 7 count, letting two accounts use the same number.
                if (salesAccId > 0)
                {
                    Sql += " and IM_SalesAccId = " + salesAccId;
                }

                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                cmd.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                cmd.Parameters.AddWithValue("@Suffix", Suffix ?? "");

                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count == 0)
                {
                    return false;
                }
                else
                {

                    return true;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return true;
            }
        }
        
        /// <summary>
        /// Counterpart of IsDuplicate_InvoiceNo for invoices of tax type 10 only, with the suffix
        /// rule taken from the company INI file.
        /// </summary>
        public bool IsDuplicate_InvoiceNo_GST(string Prefix, string Suffix, int InvNo, Int64 Id)
        {

            try
            {

                cn = objCmp.ConnectForReader();
                string Sql = "";
                Sql = "select count(*) from invoice_master  where IM_TaxTypeId = 10 and IM_Prefix= @Prefix  and IM_InvNo = " + InvNo + " and IM_Year = '" + objCmp.CurrentYear + "'  and IM_ID != " + Id + "";

                // AllowSuffix is read from the Common section of the company INI, defaulting to
                // "F". With "F" the suffix filters only when non-empty; any other value always
                // adds the filter, so an empty suffix then matches only rows whose IM_Suffix is
                // empty, and A/45 with no suffix no longer clashes with A/45/X.
                if (INIAccess.INIRead(oGlobal.CompanyIni, "Common", "AllowSuffix", "F") == "F")
                {
                    if (Suffix != "")
                    {
                        Sql = Sql + " and IM_Suffix = @Suffix  ";
                    }
                }
                else
                {
                    Sql = Sql + " and IM_Suffix = @Suffix  ";
                }

                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                cmd.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                cmd.Parameters.AddWithValue("@Suffix", Suffix ?? "");

                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count == 0)
                {
                    return false;
                }
                else
                {

                    return true;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Tax type 10 check keyed by sales account, in which the prefix is optional as well:
        /// number and year always filter, the account only when salesAccId is positive, the prefix
        /// only when non-empty.
        /// </summary>
        public bool IsDuplicate_InvoiceNo_BySalesId_GST(Int32 salesAccId, string Prefix, string Suffix, int InvNo, Int64 Id)
        {

            try
            {

                cn = objCmp.ConnectForReader();
                string Sql = "";
                Sql = "select count(*) from invoice_master  where IM_TaxTypeId = 10   and IM_InvNo = " + InvNo + " and IM_Year = '" + objCmp.CurrentYear + "'  and IM_ID != " + Id + "";

                if (salesAccId > 0)
                {
                    Sql = Sql + " and IM_SalesAccId = " + "'" + salesAccId + "'  ";
                }

                // With an empty Prefix every prefix matches, so A/45 and B/45 collide; the @Prefix
                // parameter is still added below but has no placeholder in the query.
                if (Prefix != "")
                {
                    Sql = Sql + " and IM_Prefix= @Prefix ";
                }

                // Same AllowSuffix rule as IsDuplicate_InvoiceNo_GST: with the default "F" an
                // empty suffix is ignored, otherwise it must match exactly.
                if (INIAccess.INIRead(oGlobal.CompanyIni, "Common", "AllowSuffix", "F") == "F")
                {
                    if (Suffix != "")
                    {
                        Sql = Sql + " and IM_Suffix = @Suffix  ";
                    }
                }
                else
                {
                    Sql = Sql + " and IM_Suffix = @Suffix  ";
                }

                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                cmd.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                cmd.Parameters.AddWithValue("@Suffix", Suffix ?? "");

                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count == 0)
                {
                    return false;
                }
                else
                {

                    return true;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return true;
            }
        }

        /// <summary>
        /// Overload of IsDuplicate_InvoiceNo_GST that takes the tax type from the caller and
        /// applies the plain suffix rule, filtering only on a non-empty suffix, without reading the
        /// INI file.
        /// </summary>
        public bool IsDuplicate_InvoiceNo_GST(string Prefix, string Suffix, int InvNo, int taxtypeId, Int64 Id)
        {

            try
            {

                cn = objCmp.ConnectForReader();
                string Sql = "";
                // taxtypeId is used as given, so 0 matches only rows stored with tax type 0 rather
                // than widening the search as TaxTypeId does in IsDuplicate_InvoiceNo_Suffix.
                Sql = "select count(*) from invoice_master  where IM_TaxTypeId = " + taxtypeId + " and IM_Prefix= @Prefix  and IM_InvNo = " + InvNo + " and IM_Year = '" + objCmp.CurrentYear + "'  and IM_ID != " + Id + "";

                if (Suffix != "")
                {
                    Sql = Sql + " and IM_Suffix = @Suffix  ";
                }

                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                cmd.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                cmd.Parameters.AddWithValue("@Suffix", Suffix ?? "");

                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count == 0)
                {
                    return false;
                }
                else
                {

                    return true;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Tax-type-neutral check: with TaxTypeId 0 or less it searches invoices of every tax type,
        /// otherwise only that one; the suffix narrows the match only when non-empty.
        /// </summary>
        public bool IsDuplicate_InvoiceNo_Suffix(string Prefix, string Suffix, int InvNo, Int64 Id, Int64 TaxTypeId)
        {

            try
            {

                cn = objCmp.ConnectForReader();
                string Sql = "";
                Sql = "select count(*) from invoice_master  where IM_Prefix= @Prefix  and IM_InvNo = " + InvNo + " and IM_Year = '" + objCmp.CurrentYear + "'  and IM_ID != " + Id + "";

                if (TaxTypeId > 0)
                {
                    Sql += " and IM_TaxTypeId = " + TaxTypeId;
                }

                if (Suffix != "")
                {
                    Sql = Sql + " and IM_Suffix = @Suffix  ";
                }

                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                cmd.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                cmd.Parameters.AddWithValue("@Suffix", Suffix ?? "");

                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count == 0)
                {
                    return false;
                }
                else
                {

                    return true;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Same as IsDuplicate_InvoiceNo_Suffix except that the suffix filter is always applied, so
        /// an empty or null Suffix matches only rows with an empty IM_Suffix, and A/45 does not
        /// clash with A/45/X.
        /// </summary>
        public bool IsDuplicate_InvoiceNo_Suffix_BELVENO(string Prefix, string Suffix, int InvNo, Int64 Id, Int64 TaxTypeId)
        {

            try
            {

                cn = objCmp.ConnectForReader();
                string Sql = "";
                Sql = "select count(*) from invoice_master  where IM_Prefix= @Prefix  and IM_InvNo = " + InvNo + " and IM_Year = '" + objCmp.CurrentYear + "'  and IM_ID != " + Id + "";

                if (TaxTypeId > 0)
                {
                    Sql += " and IM_TaxTypeId = " + TaxTypeId;
                }

                Sql = Sql + " and IM_Suffix = @Suffix  ";
                
                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                cmd.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                cmd.Parameters.AddWithValue("@Suffix", Suffix ?? "");

                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count == 0)
                {
                    return false;
                }
                else
                {

                    return true;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }


        /// <summary>
        /// Checks prefix, number and current year across every tax type, with no suffix or account
        /// filter, excluding the row whose IM_ID is Id.
        /// </summary>
        public bool IsDuplicate_InvoiceNoFOrAgency(string Prefix,  int InvNo, Int64 Id)
        {

            try
            {

                cn = objCmp.ConnectForReader();
                string Sql = "";
                Sql = "select count(*) from invoice_master  where IM_Prefix = @Prefix and IM_InvNo = " + InvNo + " and IM_Year = '" + objCmp.CurrentYear + "'  and IM_ID != " + Id + "";

                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                cmd.Parameters.AddWithValue("@Prefix", Prefix ?? "");

                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count == 0)
                {
                    return false;
                }
                else
                {

                    return true;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return true;
            }
        }

        /// <summary>
        /// Returns true when any reference row of type 'IC' has R_RefId equal to Id. A failed
        /// lookup also returns true.
        /// </summary>
        public bool Validate_AgencyInvoice(Int64 Id)
        {

            try
            {
                bool ret = false;
                cn = objCmp.ConnectForReader();
                string Sql = "select count(*) from reference where R_RefType = 'IC' and R_RefId = " + Id + "";
                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count == 0)
                {
                    ret = false;
                }
                else
                {
                    ret = true;
                }

                return ret;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return true;
            }
        }

        /// <summary>
        /// Returns true when an invoice_transaction row of type 'AC' points at Id through IT_RefId.
        /// Unlike the duplicate checks, an error here returns false, so a failed lookup reports no
        /// linked rows.
        /// </summary>
        public bool Validate_Comm_AgencyInvoice(Int64 Id)
        {

            try
            {
                bool ret = false;
                cn = objCmp.ConnectForReader();
                string Sql = "select count(*) from invoice_transaction where IT_RefType = 'AC' and IT_RefId = " + Id + "";
                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count == 0)
                {
                    ret = false;
                }
                else
                {
                    ret = true;
                }

                return ret;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return false;
            }
        }

        /// <summary>
        /// Looks only at the invoice_master row itself: true when it has im_insurance 'T' and a
        /// non-empty IM_Courier. Errors return false.
        /// </summary>
        public bool Validate_AgencyInvoice_WithoutReference(Int64 Id)
        {

            try
            {
                bool ret = false;
                cn = objCmp.ConnectForReader();
                // A NULL IM_Courier makes the != '' comparison yield NULL in SQL, so such a row is
                // not counted.
                string Sql = "select count(*) from invoice_master where im_insurance = 'T' and IM_Courier !='' and im_id = " + Id + " ";
                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count == 0)
                {
                    ret = false;
                }
                else
                {
                    ret = true;
                }

                return ret;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return false;
            }
        }

        /// <summary>
        /// True when invoice Id exists with tax type 10; false when it has another tax type or no
        /// row matches. Errors return true.
        /// </summary>
        public bool Validate_InvoiceDelete_NotGST(Int64 Id)
        {

            try
            {

                cn = objCmp.ConnectForReader();
                string Sql = "select count(*) from invoice_master where IM_TaxTypeId  = 10 and IM_Id = " + Id + "";
                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count == 0)
                {
                    return false;
                }
                else
                {

                    return true;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return true;
            }
        }

        /// <summary>
        /// True when at least one reference row with R_DeleteFlag 'F' has R_RefId GvId and the
        /// given ref type, which is bound as a parameter with null sent as an empty string.
        /// </summary>
        public bool IsValidate_DeletePayment(Int64 GvId, string strType)
        {

            try
            {
                cn = objCmp.ConnectForReader();
                string Sql = " ";
                Sql = " select count(*) from  reference  where R_DeleteFlag = 'F' and  R_RefId = " + GvId + " and R_RefType = @RefType";
                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                cmd.Parameters.AddWithValue("@RefType", strType ?? "");
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On any error this returns true, so a failed lookup is reported the same as a
                // found reference.
                return true;
            }
        }

        /// <summary>
        /// Counterpart of Validate_InvoiceDelete_NotGST: true when the row exists with any tax type
        /// other than 10. An Id with no row makes both return false, so one cannot be read as the
        /// negation of the other.
        /// </summary>
        public bool Validate_InvoiceDelete_IsGST(Int64 Id)
        {

            try
            {

                cn = objCmp.ConnectForReader();
                string Sql = "select count(*) from invoice_master where IM_TaxTypeId  != 10 and IM_Id = " + Id + "";
                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count == 0)
                {
                    return false;
                }
                else
                {

                    return true;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return true;
            }
        }

        /// <summary>
        /// True when the invoice row has an e-invoice IRN. Errors return true.
        /// </summary>
        public bool Validate_InvoiceDelete_IsgeneratedInvioce(Int64 Id)
        {

            try
            {

                cn = objCmp.ConnectForReader();
                // In MySQL a comparison with null yields NULL, so the row is counted only when
                // IM_EInvoiceIRN is a non-empty string; NULL or '' leaves it out.
                string Sql = "select count(*) from invoice_master where ( IM_EInvoiceIRN  != null  || IM_EInvoiceIRN != '')  and IM_Id = " + Id + "";
                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count == 0)
                {
                    return false;
                }
                else
                {

                    return true;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

   

        /// <summary>
        /// Takes a comma-separated list of invoice ids and returns true if any of them is
        /// referenced by a reference row of type 'I' or 'SR', or failing that of type 'TCS'. Errors
        /// return true.
        /// </summary>
        public bool Validate_InvoiceDelete(string Id)
        {

            try
            {
                cn = objCmp.ConnectForReader();
                // Each id gets its own placeholder: "12, 15" splits into "12" and " 15", giving
                // "@id0,@id1" in the IN list with the trimmed values "12" and "15". A null or
                // empty Id yields one placeholder bound to "".
                string[] ids = (Id ?? "").Split(',');
                string idList = string.Join(",", ids.Select((x, n) => "@id" + n));
                string Sql = "select count(*) from reference where R_RefType in ('I','SR') and R_RefId in (" + idList + ")";
                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                for (int n = 0; n < ids.Length; n++)
                {
                    cmd.Parameters.AddWithValue("@id" + n, ids[n].Trim());
                }
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                // Any match ends the check with true; the TCS query runs only when this count is
                // zero.
                if (count > 0)
                {
                    return true;
                }

                // The second query reuses the placeholder list but needs a new command, so the
                // same parameter names are bound again.
                Sql = "select count(*) from reference where R_RefType = 'TCS' and R_RefId in (" + idList + ")";
                cmd = new MySqlCommand(Sql, cn);
                for (int n = 0; n < ids.Length; n++)
                {
                    cmd.Parameters.AddWithValue("@id" + n, ids[n].Trim());
                }
                count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0)
                {
                    return true;
                }

                return false;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        
        /// <summary>
        /// Same id-list handling as Validate_InvoiceDelete; true when any listed invoice has
        /// IM_Cancelled 'Y'. Errors return false, so a failed lookup reads as not cancelled.
        /// </summary>
        public bool Validate_InvoiceCancelled(string Id)
        {

            try
            {

                cn = objCmp.ConnectForReader();
                string[] ids = (Id ?? "").Split(',');
                string idList = string.Join(",", ids.Select((x, n) => "@id" + n));
                string Sql = "select count(*) from invoice_master where IM_Cancelled = 'Y' and IM_Id in (" + idList + ")";
                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                for (int n = 0; n < ids.Length; n++)
                {
                    cmd.Parameters.AddWithValue("@id" + n, ids[n].Trim());
                }
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0)
                {
                    return true;
                }
                else
                {

                    return false;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return false;
            }
        }

        /// <summary>
        /// Matches on R_OrderId rather than R_RefId: true when a reference row of type 'I' and
        /// R_Type 'RCPT', with an R_Flag other than 'SR', carries Id as its order id. Errors return
        /// false.
        /// </summary>
        public bool Validate_ReturnInvoiceDelete(Int64 Id)
        {

            try
            {

                cn = objCmp.ConnectForReader();
                string Sql = "select count(*) from reference where R_RefType = 'I' and R_Type = 'RCPT' and R_Flag not in  ('SR') and R_OrderId = " + Id + "";
                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count == 0)
                {
                    return false;
                }
                else
                {

                    return true;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return false;
            }
        }
        /// <summary>
        /// True when a reference row of type 'I' points at Id through R_RefId with R_OrderId 0;
        /// rows with a non-zero order id are ignored. Errors return false.
        /// </summary>
        public bool Validate_InvoiceDelete_ForPharma(Int64 Id)
        {

            try
            {

                cn = objCmp.ConnectForReader();
                string Sql = "select count(*) from reference where R_RefType = 'I' and R_RefId = " + Id + " and R_OrderId = 0";
                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count == 0)
                {
                    return false;
                }
                else
                {

                    return true;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return false;
            }
        }

        /// <summary>
        /// Broader than Validate_InvoiceDelete_ForPharma: any reference row of type 'I' with
        /// R_RefId equal to Id counts, whatever its order id. Errors return true, so a failed
        /// lookup is reported as referenced.
        /// </summary>
        public bool Validate_InvoiceEdit(Int64 Id)
        {

            try
            {

                cn = objCmp.ConnectForReader();
                string Sql = "select count(*) from reference where R_RefType = 'I' and R_RefId = " + Id + "";
                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count == 0)
                {
                    return false;
                }
                else
                {

                    return true;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return true;
            }
        }
        
    }
}

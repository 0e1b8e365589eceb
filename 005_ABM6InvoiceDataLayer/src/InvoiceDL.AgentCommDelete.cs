/*
 * Deletes agent-commission invoices together with their rows in invoice_master,
 * invoice_transaction, vouchers and reference, checks whether an invoice is still pointed at by
 * 'AC' references, and updates agent commission percent, agent id or payment days for a list of
 * invoices. Each delete variant first collects account ids from commission vouchers, then removes
 * the rows, then passes each collected id to UpdateopeningClosing_Transaction, so the ids must be
 * read before the vouchers are deleted. Every method opens its own connection through
 * objCmp.ConnectForReader(0) into the shared cn field. Errors are shown in a message box, then
 * written to the exception log, and are not rethrown.
 */
namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Returns 0 whether it succeeds or fails, so callers cannot tell the two apart from the
        /// result. If a later step throws, the rows removed by earlier steps stay removed.
        /// </summary>
        public int DeleteInvoice_ForAgentComm(long Id)
        {
            try
            {
                // Runs before any delete, while the invoice rows still exist.
                UpdateId_Invoice(Id, "Delete");
                // cn is a class field, so each step replaces the connection the previous step
                // used.
                cn = objCmp.ConnectForReader(0);
                MySql.Data.MySqlClient.MySqlCommand cmd;
                // The same Id serves as IM_Id, IT_Id, V_Id and R_Id, so one invoice id reaches all
                // four tables.
                cmd = new MySql.Data.MySqlClient.MySqlCommand("delete from invoice_master  where IM_Id=" + Id, cn);
                cmd.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                cmd = new MySql.Data.MySqlClient.MySqlCommand("delete from invoice_transaction where IT_Id=" + Id, cn);
                cmd.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                // Only 'P' entries supply account ids, while the delete below removes 'Comm'
                // vouchers of every entry type.
                string sql = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('P') and V_Type='Comm' ";
                cmd = new MySql.Data.MySqlClient.MySqlCommand(sql, cn);
                // The array starts with ten slots and grows when more 'P' commission voucher
                // rows are read.
                string[] lstAcId = new string[10];
                MySql.Data.MySqlClient.MySqlDataReader dR = cmd.ExecuteReader();
                int i = 0;
                while (dR.Read())
                {
                    // A null V_AccId becomes an empty string, which makes Convert.ToInt64 throw,
                    // so control reaches the catch before any voucher is deleted.
                    long AccId = System.Convert.ToInt64(dR.GetValue(dR.GetOrdinal("V_AccId")).ToString());
                    // Doubling example: rows 1 to 10 fill slots 0 to 9, and on row 11 i equals 10,
                    // so the array grows to 20; row 21 grows it to 40.
                    if (i == lstAcId.Length) System.Array.Resize(ref lstAcId, lstAcId.Length * 2);
                    lstAcId[i] = AccId.ToString();
                    i += 1;
                }
                dR.Close();

                cn = objCmp.ConnectForReader(0);
                cmd = new MySql.Data.MySqlClient.MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_Type='Comm'", cn);
                cmd.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                // Removes 'AC' references owned by this invoice through R_Id, unlike the validate
                // methods, which look at R_RefId.
                cmd = new MySql.Data.MySqlClient.MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='AC'", cn);
                cmd.ExecuteNonQuery();

                // Slots are filled in order from 0, so the first null slot marks the end. For
                // example, with 3 rows the loop handles slots 0 to 2 and stops at slot 3. When the
                // rows exactly fill the array, it ends at Length instead. Repeated account ids are
                // not removed, so an account appearing on two vouchers is passed twice.
                i = 0;
                while (i < lstAcId.Length)
                {
                    if (lstAcId[i] != null)
                    {
                        long AccId = long.Parse(lstAcId[i].ToString());
                        // Runs only after the commission vouchers and references have been
                        // deleted.
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(AccId, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                        break;
                    i += 1;
                }
                return 0;
            }
            catch (System.Exception ex)
            {
                // For example, this gives "Err ~ InvoiceDL ~  DeleteInvoice_ForAgentComm()  :
                // <message> Source : <source>". GetType() gives the runtime type, so a subclass
                // name would appear instead.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the exception log is written only after the user
                // closes the box.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Same steps as DeleteInvoice_ForAgentComm, with Previous_CommUpdate called as well before
        /// any rows are removed.
        /// </summary>
        public int DeleteInvoice_ForAgentComm_ZENVATEC(long Id)
        {
            try
            {
                UpdateId_Invoice(Id, "Delete");
                // Called with "Delete" and an empty third argument while the invoice and voucher
                // rows are still present.
                Previous_CommUpdate(Id, "Delete", "");
                cn = objCmp.ConnectForReader(0);
                MySql.Data.MySqlClient.MySqlCommand cmd;
                cmd = new MySql.Data.MySqlClient.MySqlCommand("delete from invoice_master  where IM_Id=" + Id, cn);
                cmd.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                cmd = new MySql.Data.MySqlClient.MySqlCommand("delete from invoice_transaction where IT_Id=" + Id, cn);
                cmd.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                string sql = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('P') and V_Type='Comm' ";
                cmd = new MySql.Data.MySqlClient.MySqlCommand(sql, cn);
                // Starts with ten slots and grows when more 'P' commission rows are read.
                string[] lstAcId = new string[10];
                MySql.Data.MySqlClient.MySqlDataReader dR = cmd.ExecuteReader();
                int i = 0;
                while (dR.Read())
                {
                    long AccId = System.Convert.ToInt64(dR.GetValue(dR.GetOrdinal("V_AccId")).ToString());
                    if (i == lstAcId.Length) System.Array.Resize(ref lstAcId, lstAcId.Length * 2);
                    lstAcId[i] = AccId.ToString();
                    i += 1;
                }
                dR.Close();

                cn = objCmp.ConnectForReader(0);
                cmd = new MySql.Data.MySqlClient.MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_Type='Comm'", cn);
                cmd.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                cmd = new MySql.Data.MySqlClient.MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='AC'", cn);
                cmd.ExecuteNonQuery();

                i = 0;
                while (i < lstAcId.Length)
                {
                    if (lstAcId[i] != null)
                    {
                        long AccId = long.Parse(lstAcId[i].ToString());
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(AccId, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                        break;
                    i += 1;
                }
                return 0;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Unlike the other two delete variants, this one calls neither UpdateId_Invoice nor
        /// Previous_CommUpdate, and it takes account ids from 'IC' entries instead of 'P'.
        /// </summary>
        public int DeleteInvoice_ForAgentComm_agency(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySql.Data.MySqlClient.MySqlCommand cmd;
                cmd = new MySql.Data.MySqlClient.MySqlCommand("delete from invoice_master  where IM_Id=" + Id, cn);
                cmd.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                cmd = new MySql.Data.MySqlClient.MySqlCommand("delete from invoice_transaction where IT_Id=" + Id, cn);
                cmd.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                string sql = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('IC') and V_Type in ('Comm')";
                cmd = new MySql.Data.MySqlClient.MySqlCommand(sql, cn);
                // Starts with ten slots and grows as needed, like the other delete
                // methods.
                string[] lstAcId = new string[10];
                MySql.Data.MySqlClient.MySqlDataReader dR = cmd.ExecuteReader();
                int i = 0;
                while (dR.Read())
                {
                    long AccId = System.Convert.ToInt64(dR.GetValue(dR.GetOrdinal("V_AccId")).ToString());
                    if (i == lstAcId.Length) System.Array.Resize(ref lstAcId, lstAcId.Length * 2);
                    lstAcId[i] = AccId.ToString();
                    i += 1;
                }
                dR.Close();

                cn = objCmp.ConnectForReader(0);
                cmd = new MySql.Data.MySqlClient.MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_Type='Comm'", cn);
                cmd.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                cmd = new MySql.Data.MySqlClient.MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='AC'", cn);
                cmd.ExecuteNonQuery();

                i = 0;
                while (i < lstAcId.Length)
                {
                    if (lstAcId[i] != null)
                    {
                        long AccId = long.Parse(lstAcId[i].ToString());
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(AccId, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                        break;
                    i += 1;
                }
                return 0;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Returns true when any 'AC' reference points at this invoice through R_RefId, meaning it
        /// is still in use. It also returns true after an error, so the caller keeps the invoice
        /// as referenced.
        /// </summary>
        public bool Validate_InvoiceDeleteEdit_ForComm(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // Counts references of any R_Id whose R_RefId is this invoice, so the result says
                // whether other records point at it.
                string sql = "select count(*) from reference where R_RefType = 'AC' and R_RefId = " + Id;
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(sql, cn);

                // count(*) comes back as a boxed number that is read through its text. For
                // example, a count of 2 gives "2", then 2, so the method returns true.
                int RefId = int.Parse(cmd.ExecuteScalar().ToString());

                if (RefId == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Runs the same query as Validate_InvoiceDeleteEdit_ForComm, so both give the same answer
        /// for the same Id. On error this one also returns true.
        /// </summary>
        public bool Validate_InvoiceDeleteEdit_ForComm_Agency(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sql = "select count(*) from reference where R_RefType = 'AC' and R_RefId = " + Id;
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(sql, cn);

                int RefId = int.Parse(cmd.ExecuteScalar().ToString());

                if (RefId == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Id holds the invoice id list as one string. Errors are logged only, so the caller gets
        /// no sign of failure.
        /// </summary>
        public void Update_AgentComm(string Id, double Per)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // The command is created without text because AddIdListParameters needs cmd before
                // the SQL can be built from its return value.
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand();
                cmd.Connection = cn;
                // The value returned by AddIdListParameters fills the IN list, and it receives
                // cmd, so any parameters it adds belong to this command.
                string sql = "update invoice_master  set IM_AgentCommPer = @Per where IM_Id in ( " + AddIdListParameters(cmd, Id) + ")";
                cmd.CommandText = sql;
                // Per is bound as the @Per parameter rather than written into the SQL text.
                cmd.Parameters.AddWithValue("@Per", Per);
                cmd.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// One command carries three statements separated by semicolons, so a single
        /// ExecuteNonQuery changes invoice_master, vouchers and Reference together.
        /// </summary>
        public void Update_AgentName(string Id, long AgentId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand();
                cmd.Connection = cn;
                // Built once and used in all three IN clauses, so the three statements reach the
                // same invoice ids.
                string idList = AddIdListParameters(cmd, Id);
                // Vouchers change only for entry type 'I', and references only for types 'IS' and
                // 'IC'. The agent id is written into the text as a number.
                string sql = "update invoice_master  set IM_AgentId = " + AgentId + " where IM_Id in ( " + idList + ") ;" +
                    "update vouchers  set V_AgentId = " + AgentId + " where  V_EntryType = 'I' and V_Id in ( " + idList + ") ;" +
                    "update Reference  set R_AgentId = " + AgentId + " where  R_Type in ('IS','IC') and R_Id in ( " + idList + ") ;";
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only IM_PymtDays changes. Vouchers and references are left as they are, and errors are
        /// logged only.
        /// </summary>
        public void Update_PaymentDays(string Id, int paymentDays)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand();
                cmd.Connection = cn;
                string sql = "update invoice_master  set IM_PymtDays = " + paymentDays + " where IM_Id in ( " + AddIdListParameters(cmd, Id) + ")";
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}

/*
 * Removes the reference, voucher and stock rows that belong to one document, identified by an Id
 * and a type flag, and counts how its reference rows are cleared. Each method gets its connection
 * through objCmp and stores it in the shared cn field, so calls made one after another on the same
 * instance overwrite it. The voucher and stock deletes follow one order: read the affected account
 * or item ids, delete the rows, then pass each id to ABM6_Account.UpdateOP or
 * ABM6_Item.UpdateOPStock to recalculate its balances. Errors are written through oGlobal.objLog;
 * only the two reference deletes rethrow, and several other methods also show a message box.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using LorraTor;

namespace ABM6_Invoice.DataLayer
{
   public partial class InvoiceDL
    {
        /// <summary>
        /// Counts reference rows of this Id and type marked R_ManualClear = 'T', whatever their
        /// R_Clear value, so it includes the rows Get_ManuallyClearBillCount counts plus any
        /// manually flagged rows not marked cleared. A failure is logged and returns 0, which the
        /// caller cannot tell apart from having no such rows.
        /// </summary>
        public int GetManualClearFlag(long Id, string Flag)
        {
            try
            {
                int bal = 0;     
                cn = objCmp.ConnectForReader();
                MySqlCommand cmd = new MySqlCommand("select count(*) from reference where R_Id=" + Id + " and R_Type=@Flag and R_ManualClear = 'T' ", cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                // count(*) comes back as a boxed number; it is turned into text and parsed so the
                // result fits the int return type.
                bal = int.Parse(cmd.ExecuteScalar().ToString());
                return bal;
            }
            catch (Exception ex)
            {
                // The log line builds the class and method name through reflection, so each entry
                // names where it came from without a hard-coded string.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }
        /// <summary>
        /// Counts rows that are both cleared and manually cleared. Together with Get_ClearBillCount
        /// it splits cleared rows by R_ManualClear 'T' versus 'F'; rows holding any other
        /// R_ManualClear value fall into neither count.
        /// </summary>
        public int Get_ManuallyClearBillCount(long Id, string Flag)
        {
            try
            {
                int bal = 0;
                cn = objCmp.ConnectForReader();
                MySqlCommand cmd = new MySqlCommand("select count(*) from reference where R_Id=" + Id + " and R_Type=@Flag and R_Clear = 'T' and R_ManualClear = 'T' ", cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                bal = int.Parse(cmd.ExecuteScalar().ToString());
                return bal;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Counts cleared rows marked R_ManualClear = 'F'. As with the other counts, an error is
        /// logged and yields 0.
        /// </summary>
        public int Get_ClearBillCount(long Id, string Flag)
        {
            try
            {
                int bal = 0;
                cn = objCmp.ConnectForReader();
                MySqlCommand cmd = new MySqlCommand("select count(*) from reference where R_Id=" + Id + " and R_Type=@Flag and R_Clear = 'T' and R_ManualClear = 'F' ", cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                bal = int.Parse(cmd.ExecuteScalar().ToString());
                return bal;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }

        /// <summary>
        /// Removes the document's reference rows of type Flag and then its rows of type 'TCS', both
        /// over the same connection.
        /// </summary>
        public void Delete_FromReference(long Id, string Flag)
        {
            try
            {
               
                cn = objCmp.ConnectForReader();
                string _strSQL;
                // Each statement is logged before it runs, so the log shows what was attempted
                // even when the execute fails and the catch rethrows.
                _strSQL = "delete from reference where R_Id=" + Id + " and R_Type=@Flag";
                LogMessage = " ***********  " + _strSQL;
                oGlobal.objLog.WriteLog(LogMessage);
                MySqlCommand cmd = new MySqlCommand(_strSQL, cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                cmd.ExecuteNonQuery();

                // TCS rows are removed whatever Flag is; when Flag itself is 'TCS', this second
                // delete finds nothing left to remove.
                _strSQL = "delete from reference where R_Id=" + Id + " and R_Type='TCS'";
                LogMessage = " ***********  " + _strSQL;
                oGlobal.objLog.WriteLog(LogMessage);
                cmd = new MySqlCommand(_strSQL, cn);
                cmd.ExecuteNonQuery();
                // This success line is written only when both deletes finished without throwing.
                LogMessage = " Deleted successfully   " + Id;
                oGlobal.objLog.WriteLog(LogMessage);
                
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // Errors are logged and then passed on to the caller, which shows them.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
           
        }

        /// <summary>
        /// Deletes the voucher lines of entry type Flag for this Id, then recalculates opening and
        /// closing balances for each account those lines used. Failures are logged but not
        /// rethrown, so the caller sees a normal return even when the delete or a recalculation did
        /// not happen.
        /// </summary>
        public void Delete_FromVoucher(long Id,string Flag)
        {
            try
            {

                cn = objCmp.ConnectForReader();
                // IN with a single parameter compares V_EntryType against the whole Flag string as
                // one value, so this selects the same rows that the equality test in the delete
                // removes.
                string _strSQL = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in (@Flag)";
                MySqlCommand cmd = new MySqlCommand(_strSQL, cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                // Account ids are read before the delete because the rows that name them no longer
                // exist afterwards. Room starts at 100 entries and grows as more voucher lines
                // are read.
                string[] Arr = new string[100];
                MySqlDataReader dr = cmd.ExecuteReader();
                int j = 0;
                while (dr.Read())
                {
                    long vAccId = Convert.ToInt64(dr["V_AccId"].ToString());
                    // When the buffer is full it doubles, for example from 100 to 200 slots as the
                    // 101st line is read, so no account id is dropped.
                    if (j == Arr.Length) Array.Resize(ref Arr, Arr.Length * 2);
                    Arr[j] = vAccId.ToString();
                    j = j + 1;
                }

                _strSQL = "delete from vouchers where V_Id=" + Id + " and V_EntryType=@Flag";
                LogMessage = " ***********  " + _strSQL;
                oGlobal.objLog.WriteLog(LogMessage);
                cn = objCmp.ConnectForReader();
                cmd = new MySqlCommand(_strSQL, cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                cmd.ExecuteNonQuery();
                LogMessage = " Deleted successfully   " + Id;
                oGlobal.objLog.WriteLog(LogMessage);


                // Ids fill the array from slot 0 with no gaps, so the first null marks the end; if
                // every slot is filled, the loop runs to the array's length. Ids are not
                // de-duplicated, so an account used by two deleted lines is recalculated twice.
                for (int i = 0; i < Arr.Length; i++)
                {
                    if (Arr[i] != null)
                    {
                        long J = long.Parse(Arr[i].ToString());
                        // Recalculation runs only after the delete, so the new balances no longer
                        // include the removed lines.
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(J, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same read, delete and recalculate order as the two-argument overload, but the read and
        /// the delete both also require V_Type to equal Type. Only lines matching both values are
        /// removed, and only their accounts are recalculated.
        /// </summary>
        public void Delete_FromVoucher(long Id, string Flag,string Type)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                string _strSQL = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in (@Flag) and V_Type = @Type";
                MySqlCommand cmd = new MySqlCommand(_strSQL, cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                cmd.Parameters.AddWithValue("@Type", Type);
                // Room starts at 100 ids and doubles as needed, as in the overload above.
                string[] Arr = new string[100];
                MySqlDataReader dr = cmd.ExecuteReader();
                int j = 0;
                while (dr.Read())
                {
                    long vAccId = Convert.ToInt64(dr["V_AccId"].ToString());
                    if (j == Arr.Length) Array.Resize(ref Arr, Arr.Length * 2);
                    Arr[j] = vAccId.ToString();
                    j = j + 1;
                }

                cn = objCmp.ConnectForReader();
                _strSQL = "delete from vouchers where V_Id=" + Id + " and V_EntryType=@Flag and V_Type = @Type";
                cmd = new MySqlCommand(_strSQL, cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                cmd.Parameters.AddWithValue("@Type", Type);
                cmd.ExecuteNonQuery();

                for (int i = 0; i < Arr.Length; i++)
                {
                    if (Arr[i] != null)
                    {
                        long J = long.Parse(Arr[i].ToString());
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(J, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes reference rows of type Flag in the database named by DBName, using a new
        /// connection to it. Unlike Delete_FromReference, it leaves TCS rows alone and does not log
        /// the SQL; errors are logged and rethrown.
        /// </summary>
        public void Delete_FromReference_DBName(long Id, string Flag, string DBName)
        {
            try
            {
                cn = objCmp.ConnectForNewConnection(DBName);
                MySqlCommand cmd = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type=@Flag", cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }

        }
        /// <summary>
        /// Works like Delete_FromVoucher but against the database named DBName: the read and the
        /// delete each open a new connection to it, and recalculation goes through
        /// UpdateopeningClosing with DBName instead of the _Transaction method. Errors are logged
        /// and not rethrown.
        /// </summary>
        public void Delete_FromVoucher_DBName(long Id, string Flag, string DBName)
        {
            try
            {
                cn = objCmp.ConnectForNewConnection(DBName);
                string _strSQL = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in (@Flag)";
                MySqlCommand cmd = new MySqlCommand(_strSQL, cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                string[] Arr = new string[100];
                MySqlDataReader dr = cmd.ExecuteReader();
                int j = 0;
                while (dr.Read())
                {
                    long vAccId = Convert.ToInt64(dr["V_AccId"].ToString());
                    if (j == Arr.Length) Array.Resize(ref Arr, Arr.Length * 2);
                    Arr[j] = vAccId.ToString();
                    j = j + 1;
                }
                cn = objCmp.ConnectForNewConnection(DBName);
                _strSQL = "delete from vouchers where V_Id=" + Id + " and V_EntryType=@Flag";
                cmd = new MySqlCommand(_strSQL, cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                cmd.ExecuteNonQuery();

                // The first null slot ends the loop, after the last account id read.
                for (int i = 0; i < Arr.Length; i++)
                {
                    if (Arr[i] != null)
                    {
                        long J = long.Parse(Arr[i].ToString());
                        ABM6_Account.UpdateOP.UpdateopeningClosing(J, objCmp, oGlobal, DBName, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the vouchers of this Id whose V_Type, not V_EntryType, equals Flag, and
        /// recalculates each account they used. Errors are logged, shown in a message box and not
        /// rethrown.
        /// </summary>
        public void Delete_FromVoucher_Comm(long Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                string _strSQL = "select *  from vouchers where V_Id=" + Id + " and V_Type in (@Flag)";
                MySqlCommand cmd = new MySqlCommand(_strSQL, cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                // Room here starts at 10 accounts and grows as more voucher lines are read.
                string[] Arr = new string[10];
                MySqlDataReader dr = cmd.ExecuteReader();
                int j = 0;
                while (dr.Read())
                {
                    long vAccId = Convert.ToInt64(dr["V_AccId"].ToString());
                    if (j == Arr.Length) Array.Resize(ref Arr, Arr.Length * 2);
                    Arr[j] = vAccId.ToString();
                    j = j + 1;
                }
                cn = objCmp.ConnectForReader();
                // The read and the delete both filter on V_Type against the same Flag, so the
                // accounts recalculated are those whose vouchers were deleted.
                _strSQL = "delete from vouchers where V_Id=" + Id + " and V_Type=@Flag";
                MySqlCommand cmd1 = new MySqlCommand(_strSQL, cn);
                cmd1.Parameters.AddWithValue("@Flag", Flag);
                cmd1.ExecuteNonQuery();

                // As in the other voucher deletes, the loop stops at the first empty slot and
                // recalculates any repeated account once per line read.
                for (int i = 0; i < Arr.Length; i++)
                {
                    if (Arr[i] != null)
                    {
                        long J = long.Parse(Arr[i].ToString());
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(J, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads account ids from the vouchers of this Id whose V_Prefix equals Prefix, deletes the
        /// vouchers of this Id whose V_Type equals Flag, then recalculates the accounts that were
        /// read. Errors are logged, shown and not rethrown.
        /// </summary>
        public void Delete_FromVoucher_Comm_Agency(long Id, string Flag, string Prefix)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                string _strSQL = "select *  from vouchers where V_Id=" + Id + " and V_Prefix in (@Prefix)";
                MySqlCommand cmd = new MySqlCommand(_strSQL, cn);
                cmd.Parameters.AddWithValue("@Prefix", Prefix);
                string[] Arr = new string[10];
                MySqlDataReader dr = cmd.ExecuteReader();
                int j = 0;
                while (dr.Read())
                {
                    long vAccId = Convert.ToInt64(dr["V_AccId"].ToString());
                    if (j == Arr.Length) Array.Resize(ref Arr, Arr.Length * 2);
                    Arr[j] = vAccId.ToString();
                    j = j + 1;
                }
                cn = objCmp.ConnectForReader();
                _strSQL = "delete from vouchers where V_Id=" + Id + " and V_Type=@Flag";
                MySqlCommand cmd1 = new MySqlCommand(_strSQL, cn);
                cmd1.Parameters.AddWithValue("@Flag", Flag);
                cmd1.ExecuteNonQuery();

                for (int i = 0; i < Arr.Length; i++)
                {
                    if (Arr[i] != null)
                    {
                        long J = long.Parse(Arr[i].ToString());
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(J, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the stock_reference rows for this Id and type; no balances are recalculated
        /// here. Errors are logged and shown, not rethrown.
        /// </summary>
        public void Delete_Fromstock_reference(long Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                MySqlCommand cmd = new MySqlCommand("delete from stock_reference where SR_Id=" + Id + " and SR_Type=@Flag", cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Deletes stock_master rows of this Id and voucher type in the database named DBName over
        /// a new connection. Unlike Delete_Fromstock_master, it neither reads the items first nor
        /// recalculates their stock.
        /// </summary>
        public void Delete_Fromstock_master_DBName(long Id, string Flag, string DBName)
        {
            try
            {
                cn = objCmp.ConnectForNewConnection(DBName);
                MySqlCommand cmd = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Flag", cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the stock lines of one voucher and recalculates opening and closing stock for
        /// every item they held. Items must be read before the delete, because afterwards no row
        /// links them to this voucher.
        /// </summary>
        public void Delete_Fromstock_master(long Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                // Grouping by S_ItemId returns one row per item, so an item on three lines of the
                // voucher is recalculated once, unlike the account loops in the voucher deletes.
                string _sTSQL = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Flag  group by S_ItemId  ";
                MySqlDataAdapter DA = new MySqlDataAdapter(_sTSQL, cn);
                DA.SelectCommand.Parameters.AddWithValue("@Flag", Flag);
                DataTable dt = new DataTable();
                DA.Fill(dt);
            
                string _strSQL = "delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Flag";
                LogMessage = " ***********  " + _strSQL;
                oGlobal.objLog.WriteLog(LogMessage);
                cn = objCmp.ConnectForReader();
                MySqlCommand cmd = new MySqlCommand(_strSQL, cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                cmd.ExecuteNonQuery();
                LogMessage = " Deleted successfullay : " + Id;
                oGlobal.objLog.WriteLog(LogMessage);
                // Stock is recalculated after the delete, so the totals leave out the removed
                // lines; an item with no rows left is still passed on for recalculation.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    long ItemId = long.Parse(dt.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(ItemId, objCmp, oGlobal, ObjAmiDL);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Like Delete_Fromstock_master, but the Id given is an item id: every stock_master row of
        /// that item with voucher type Flag is removed, across all vouchers.
        /// </summary>
        public void Delete_Fromstock_master_ItemId(long Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                // Items are read and deleted by matching S_ItemId against the same Id value.
                string _sTSQL = " select * from stock_master where S_ItemId=" + Id + " and S_VoucherType = @Flag  group by S_ItemId  ";
                MySqlDataAdapter DA = new MySqlDataAdapter(_sTSQL, cn);
                DA.SelectCommand.Parameters.AddWithValue("@Flag", Flag);
                DataTable dt = new DataTable();
                DA.Fill(dt);
                cn = objCmp.ConnectForReader();
                string _strSQL = "delete from stock_master where S_ItemId=" + Id + " and S_VoucherType=@Flag";
                MySqlCommand cmd = new MySqlCommand(_strSQL, cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                cmd.ExecuteNonQuery();
                // The select groups by the same item id it filters on, so at most one row comes
                // back and this loop recalculates just that item.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    long ItemId = long.Parse(dt.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(ItemId, objCmp, oGlobal, ObjAmiDL);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Removes one kind of inventory line for this Id and recalculates stock for the items
        /// involved. Flag is matched against S_VchFlag in either branch, while ReturnFlag chooses
        /// the branch.
        /// </summary>
        public void Delete_Fromstock_master_Inventory(long Id, string Flag,string ReturnFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                // The item list covers both 'SR' and 'I' rows and ignores Flag, so items of either
                // type are recalculated whichever branch deletes.
                string _sTSQL = " select * from stock_master where S_Id=" + Id + " and S_VoucherType in ('SR','I')  group by S_ItemId  ";
                MySqlDataAdapter DA = new MySqlDataAdapter(_sTSQL, cn);
                DataTable dt = new DataTable();
                DA.Fill(dt);

                // ReturnFlag "SR" removes the 'SR' lines signed '+'; any other value, null
                // included, removes the 'I' lines signed '-'.
                if (ReturnFlag == "SR")
                {
                    cn = objCmp.ConnectForReader();
                    string _strSQL = "delete from stock_master where S_Id=" + Id + " and S_VoucherType='SR' and S_Qtysign = '+' and S_VchFlag=  @Flag";
                    MySqlCommand cmd = new MySqlCommand(_strSQL, cn);
                    cmd.Parameters.AddWithValue("@Flag", Flag);
                    cmd.ExecuteNonQuery();
                }
                else
                {
                    cn = objCmp.ConnectForReader();
                    string _strSQL = "delete from stock_master where S_Id=" + Id + " and S_VoucherType='I'  and S_VchFlag=@Flag and S_Qtysign = '-'";
                    MySqlCommand cmd = new MySqlCommand(_strSQL, cn);
                    cmd.Parameters.AddWithValue("@Flag", Flag);
                    cmd.ExecuteNonQuery();
                }


                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    long ItemId = long.Parse(dt.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(ItemId, objCmp, oGlobal, ObjAmiDL);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes stock_master rows of this Id whose voucher type is any of the comma-separated
        /// values in Flag, then recalculates each item they held. Each value is bound as its own
        /// parameter through AddVoucherTypeListParameters.
        /// </summary>
        public void Delete_Fromstock_masterForFactory(long Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                MySqlCommand selCmd = new MySqlCommand();
                string _sTSQL = " select * from stock_master where S_Id=" + Id + " and S_VoucherType  in (" + AddVoucherTypeListParameters(selCmd, Flag) + ")  group by S_ItemId  ";
                selCmd.CommandText = _sTSQL;
                selCmd.Connection = cn;
                MySqlDataAdapter DA = new MySqlDataAdapter(selCmd);
                DataTable dt = new DataTable();
                DA.Fill(dt);
                
                cn = objCmp.ConnectForReader();
                MySqlCommand cmd = new MySqlCommand();
                // The delete needs its own parameters, because those added to selCmd belong to
                // that command only, so the list is built again with the same @VType names.
                string _strSQL = "delete from stock_master where S_Id=" + Id + " and S_VoucherType in (" + AddVoucherTypeListParameters(cmd, Flag) + ")";
                cmd.CommandText = _strSQL;
                cmd.Connection = cn;
                cmd.ExecuteNonQuery();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // If a recalculation throws, the catch ends the loop, so later items are not
                    // recalculated even though their rows are already deleted.
                    long ItemId = long.Parse(dt.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(ItemId, objCmp, oGlobal,ObjAmiDL);
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private static string AddVoucherTypeListParameters(MySqlCommand cmd, string list)
        {
            // A null list is treated as empty, so Split still yields one part and the IN clause
            // always gets at least one placeholder.
            string[] parts = (list ?? string.Empty).Split(',');
            string[] names = new string[parts.Length];
            for (int k = 0; k < parts.Length; k++)
            {
                string v = parts[k].Trim();
                // Quotes are stripped only when the value starts and ends with one and has at
                // least two characters, so a lone quote is kept and an unquoted value passes
                // through unchanged.
                if (v.Length >= 2 && v.StartsWith("'") && v.EndsWith("'"))
                {
                    v = v.Substring(1, v.Length - 2);
                }
                // Names are numbered by position in the list, so they are distinct within one
                // call.
                names[k] = "@VType" + k;
                cmd.Parameters.AddWithValue(names[k], v);
            }
            return string.Join(",", names);
        }

    }

   
}

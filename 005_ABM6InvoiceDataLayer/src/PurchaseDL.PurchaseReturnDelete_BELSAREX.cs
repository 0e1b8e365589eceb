/*
 * Reads the item lines of a purchase return together with the original purchase entries they come
 * from, and deletes a purchase return along with its vouchers, stock, stock-reference and
 * reference rows. The readers join each return row to its purchase entry and compute pending
 * metres as purchased metres minus metres already taken by other entries. The delete path removes
 * rows table by table, then recalculates stock for each affected item and balances for each
 * affected account. Every method first sets the shared field cn from objCmp.ConnectForReader(0L).
 * On an exception each public method writes a message to LogMessage, shows it in a message box,
 * writes it to the exception log and returns a fallback value.
 */
namespace ABM6_Invoice.DataLayer
{
    using ABM6_Voucher.Defination;
    using Weldano;
    using MySql.Data.MySqlClient;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class PurchaseDL
    {

        /// <summary>
        /// Returns one Stockreference per stock_reference row of purchase return Id, each joined to
        /// the purchase ('P') row it refers to. It returns an empty list when the return has no
        /// rows, and null when any step throws.
        /// </summary>
        public List<Stockreference> Read_PurchaseReturnTransaction_Item_BELSAREX(long Id)
        {
            try
            {
                // Later commands in this method use cn, so it must be set before the command is
                // built.
                this.cn = this.objCmp.ConnectForReader(0L);
                string cmdText = "";
                List<Stockreference> list = new List<Stockreference>();
                cmdText = cmdText + " select * from (  ";
                // Columns from the purchase row SR are given aliases (Invno, InvDate, SuppId,
                // Mtrs, ItRemarks) so they can be read apart from the return row's own columns,
                // which come in through IT.*.
                cmdText = cmdText + " select IT.*,IT1.IT_Rate ,IT1.IT_SubTotal ,IT1.IT_Extra1,SR.SR_InvNo Invno,SR.SR_Date InvDate,SR.SR_AccId SuppId,SR.SR_Mtrs Mtrs,I.IM_ItemName ItemName ,AM.AM_AccName AccName, SR.SR_Remarks ItRemarks   ";
                cmdText = cmdText + " from stock_reference  IT ,items I,account_master AM ,stock_reference SR ,purchase_transaction IT1";
                // A return row IT matches a purchase row SR when IT.SR_RefId equals SR.SR_Id and
                // the serial number and item are the same; purchase_transaction IT1 supplies the
                // line's rate, subtotal and extra flag.
                cmdText = cmdText + " where IT.SR_ItemId = I.IM_ItemId  and SR.SR_Id = IT.SR_REfId and SR.SR_SrNo= IT.Sr_SrNo and SR.SR_ItemId= IT.SR_ItemId ";
                cmdText = cmdText + " and IT1.IT_Id = IT.Sr_Id and IT1.IT_ItemId = IT.SR_ItemId and IT1.IT_Flag =  IT.SR_SrNo  and IT1.IT_RefId = IT.Sr_RefId and IT1.IT_RefType = IT.Sr_RefType ";
                // Id is joined into the SQL text as a number, so only rows of this return with
                // type 'PR' are read.
                cmdText = cmdText + " and SR.SR_AccId = AM.AM_AccId   And IT.SR_Id=" + Id + " and IT.SR_Type = 'PR' and SR.SR_Type = 'P'  ";
                cmdText = cmdText + " order by IT1.IT_SrNo  ";
                cmdText = cmdText + " ) A left join ";
                // B totals the metres that every other 'PR' or 'S' entry has taken from each
                // purchase line. This return's own rows are left out through SR_Id != Id, so an
                // edited return does not count against itself.
                cmdText = cmdText + " (select SR_RefId REfId,Sr_ItemId ItemId,Sr_SrNo SrNo,sum(SR_Mtrs) RcvdMtrs  from stock_reference where  SR_Type in ('PR','S') and SR_Id != " + Id + " group by SR_RefId ,Sr_ItemId,Sr_SrNo) B ";
                // Left join, so a purchase line that no other entry has drawn on still appears,
                // with RcvdMtrs null.
                cmdText = cmdText + " on A.SR_RefId = B.REfId and A.Sr_ItemId = B.ItemId and A.Sr_SrNo = B.SrNo ";
                MySqlCommand command = new MySqlCommand(cmdText, this.cn);
                MySqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Identity, quantity, rate and remarks come from the return row; the account,
                    // invoice number and date come from the purchase row. If a numeric column is
                    // empty or null, its conversion throws and the catch returns null for the
                    // whole call.
                    Stockreference item = new Stockreference {
                        Id__SR_Id = Convert.ToInt64(reader["SR_Id"].ToString()),
                        MacId__SR_MacId = int.Parse(reader["SR_MacId"].ToString()),
                        RecId__SR_RecId = int.Parse(reader["SR_RecId"].ToString()),
                        UserId__SR_UserId = int.Parse(reader["SR_UserId"].ToString()),
                        Year__SR_Year = reader["SR_Year"].ToString(),
                        Type__SR_Type = reader["SR_Type"].ToString(),
                        AccId__SR_AccId = Convert.ToInt32(reader["SuppId"].ToString()),
                        AccName = reader["AccName"].ToString(),
                        ItemId__SR_ItemId = Convert.ToInt32(reader["SR_ItemId"].ToString()),
                        ItemName = reader["ItemName"].ToString(),
                        SrNo__SR_SRNo = int.Parse(reader["SR_SRNo"].ToString()),
                        BaleNo__SR_BaleNo = reader["SR_BaleNo"].ToString(),
                        RefNo__SR_RefNo = reader["SR_RefNo"].ToString(),
                        Qty__SR_Qty = Convert.ToDouble(reader["SR_Qty"].ToString()),
                        Mtrs__SR_Mtrs = Convert.ToDouble(reader["SR_Mtrs"].ToString()),
                        Rate__SR_Rate = Convert.ToDouble(reader["SR_Rate"].ToString()),
                        InvNo__SR_InvNo = reader["Invno"].ToString(),
                        RefId__SR_RefId = Convert.ToInt64(reader["SR_RefId"].ToString()),
                        RefType__SR_RefType = reader["SR_RefType"].ToString(),
                        Remarks__SR_Remarks = reader["SR_Remarks"].ToString(),
                        Clear__SR_Clear = reader["SR_Clear"].ToString(),
                        ManualClear__SR_ManualClear = reader["SR_ManualClear"].ToString(),
                        Date__SR_Date = Convert.ToDateTime(reader["InvDate"].ToString())
                    };
                    // A null from the left join comes back as DBNull, whose text is empty.
                    // RcvdMtrs then keeps the value the Stockreference object already has.
                    if (((reader["RcvdMtrs"] != null) && (reader["RcvdMtrs"].ToString() != "")))
                    {
                        item.RcvdMtrs = Convert.ToDouble(reader["RcvdMtrs"].ToString());
                    }
                    // ItRemarks holds the remarks of the purchase row, while Remarks__SR_Remarks
                    // holds those of the return row.
                    if (((reader["ItRemarks"] != null) && (reader["ItRemarks"].ToString() != "")))
                    {
                        item.ItRemarks = reader["ItRemarks"].ToString();
                    }
                    // Pcs holds the metres on the original purchase row (alias Mtrs), not the
                    // metres being returned.
                    item.Pcs = Convert.ToDouble(reader["Mtrs"].ToString());
                    item.TRate = Convert.ToDouble(reader["IT_Rate"].ToString());
                    item.TotalAmt = Convert.ToDouble(reader["IT_SubTotal"].ToString());
                    item.TFlag = reader["IT_Extra1"].ToString();
                    // Example: a purchase line of 100 metres from which other entries took 30
                    // gives RcvdMtrs 30 and PendingMtrs 70.
                    item.PendingMtrs = item.Pcs - item.RcvdMtrs;
                    list.Add(item);
                }
                reader.Close();
                return list;
            }
            catch (Exception exception)
            {
                // Returning null lets callers tell a failure apart from a return that has no
                // lines, which yields an empty list.
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Same as the BELSAREX version, except that received metres count 'PR', 'JO' and 'JO-D' entries
        /// instead of 'PR' and 'S'.
        /// </summary>
        public List<Stockreference> Read_PurchaseReturnTransaction_Item_CALSALOR(long Id)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0L);
                string cmdText = "";
                List<Stockreference> list = new List<Stockreference>();
                cmdText = cmdText + " select * from (  ";
                cmdText = cmdText + " select IT.*,IT1.IT_Rate ,IT1.IT_SubTotal ,IT1.IT_Extra1,SR.SR_InvNo Invno,SR.SR_Date InvDate,SR.SR_AccId SuppId,SR.SR_Mtrs Mtrs,I.IM_ItemName ItemName ,AM.AM_AccName AccName, SR.SR_Remarks ItRemarks   ";
                cmdText = cmdText + " from stock_reference  IT ,items I,account_master AM ,stock_reference SR ,purchase_transaction IT1";
                cmdText = cmdText + " where IT.SR_ItemId = I.IM_ItemId  and SR.SR_Id = IT.SR_REfId and SR.SR_SrNo= IT.Sr_SrNo and SR.SR_ItemId= IT.SR_ItemId ";
                cmdText = cmdText + " and IT1.IT_Id = IT.Sr_Id and IT1.IT_ItemId = IT.SR_ItemId and IT1.IT_Flag =  IT.SR_SrNo  and IT1.IT_RefId = IT.Sr_RefId and IT1.IT_RefType = IT.Sr_RefType ";
                cmdText = cmdText + " and SR.SR_AccId = AM.AM_AccId   And IT.SR_Id=" + Id + " and IT.SR_Type = 'PR' and SR.SR_Type = 'P'  ";
                cmdText = cmdText + " order by IT1.IT_SrNo  ";
                cmdText = cmdText + " ) A left join ";
                // Sales entries ('S') do not reduce the pending metres here, and this return's own
                // rows are still left out.
                cmdText = cmdText + " (select SR_RefId REfId,Sr_ItemId ItemId,Sr_SrNo SrNo,sum(SR_Mtrs) RcvdMtrs  from stock_reference where  SR_Type in ('PR','JO','JO-D') and SR_Id != " + Id + " group by SR_RefId ,Sr_ItemId,Sr_SrNo) B ";
                cmdText = cmdText + " on A.SR_RefId = B.REfId and A.Sr_ItemId = B.ItemId and A.Sr_SrNo = B.SrNo ";
                MySqlCommand command = new MySqlCommand(cmdText, this.cn);
                MySqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    Stockreference item = new Stockreference {
                        Id__SR_Id = Convert.ToInt64(reader["SR_Id"].ToString()),
                        MacId__SR_MacId = int.Parse(reader["SR_MacId"].ToString()),
                        RecId__SR_RecId = int.Parse(reader["SR_RecId"].ToString()),
                        UserId__SR_UserId = int.Parse(reader["SR_UserId"].ToString()),
                        Year__SR_Year = reader["SR_Year"].ToString(),
                        Type__SR_Type = reader["SR_Type"].ToString(),
                        AccId__SR_AccId = Convert.ToInt32(reader["SuppId"].ToString()),
                        AccName = reader["AccName"].ToString(),
                        ItemId__SR_ItemId = Convert.ToInt32(reader["SR_ItemId"].ToString()),
                        ItemName = reader["ItemName"].ToString(),
                        SrNo__SR_SRNo = int.Parse(reader["SR_SRNo"].ToString()),
                        BaleNo__SR_BaleNo = reader["SR_BaleNo"].ToString(),
                        RefNo__SR_RefNo = reader["SR_RefNo"].ToString(),
                        Qty__SR_Qty = Convert.ToDouble(reader["SR_Qty"].ToString()),
                        Mtrs__SR_Mtrs = Convert.ToDouble(reader["SR_Mtrs"].ToString()),
                        Rate__SR_Rate = Convert.ToDouble(reader["SR_Rate"].ToString()),
                        InvNo__SR_InvNo = reader["Invno"].ToString(),
                        RefId__SR_RefId = Convert.ToInt64(reader["SR_RefId"].ToString()),
                        RefType__SR_RefType = reader["SR_RefType"].ToString(),
                        Remarks__SR_Remarks = reader["SR_Remarks"].ToString(),
                        Clear__SR_Clear = reader["SR_Clear"].ToString(),
                        ManualClear__SR_ManualClear = reader["SR_ManualClear"].ToString(),
                        Date__SR_Date = Convert.ToDateTime(reader["InvDate"].ToString())
                    };
                    if (((reader["RcvdMtrs"] != null) && (reader["RcvdMtrs"].ToString() != "")))
                    {
                        item.RcvdMtrs = Convert.ToDouble(reader["RcvdMtrs"].ToString());
                    }
                    if (((reader["ItRemarks"] != null) && (reader["ItRemarks"].ToString() != "")))
                    {
                        item.ItRemarks = reader["ItRemarks"].ToString();
                    }
                    item.Pcs = Convert.ToDouble(reader["Mtrs"].ToString());
                    item.TRate = Convert.ToDouble(reader["IT_Rate"].ToString());
                    item.TotalAmt = Convert.ToDouble(reader["IT_SubTotal"].ToString());
                    item.TFlag = reader["IT_Extra1"].ToString();
                    // Same calculation as the BELSAREX reader, using the total built from the
                    // job-order types.
                    item.PendingMtrs = item.Pcs - item.RcvdMtrs;
                    list.Add(item);
                }
                reader.Close();
                return list;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Deletes purchase return Id from purchase_master, purchase_transaction, vouchers,
        /// stock_master, reference and stock_reference, then recalculates the affected items and
        /// accounts. It returns 0 on success and after an error alike, so the return value cannot
        /// signal failure.
        /// </summary>
        public int DeleteInvoice_PurchaseReturn_BELSAREX(long Id)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0L);
                // Each statement runs alone with no transaction, so a failure part-way leaves the
                // earlier deletes in place.
                new MySqlCommand("delete from purchase_master where IM_Id=" + Id, this.cn).ExecuteNonQuery();
                this.cn = this.objCmp.ConnectForReader(0L);
                new MySqlCommand("delete from purchase_transaction where IT_Id=" + Id, this.cn).ExecuteNonQuery();
                this.cn = this.objCmp.ConnectForReader(0L);
                // Account ids are read before the vouchers are deleted, because once the rows are
                // gone these accounts can no longer be found for recalculation.
                string cmdText = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('P','PR')";
                MySqlCommand command = new MySqlCommand(cmdText, this.cn);
                // Starts with room for 10 accounts and doubles whenever it fills, so every voucher
                // row is kept.
                string[] strArray = new string[10];
                MySqlDataReader reader = command.ExecuteReader();
                for (int i = 0; reader.Read(); i++)
                {
                    // An account that appears on several voucher rows is stored once per row and
                    // so is recalculated more than once.
                    long num2 = Convert.ToInt64(reader["V_AccId"].ToString());
                    if (i == strArray.Length) Array.Resize(ref strArray, strArray.Length * 2);
                    strArray[i] = num2.ToString();
                }
                this.cn = this.objCmp.ConnectForReader(0L);
                new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_EntryType in ('PR','P')", this.cn).ExecuteNonQuery();
                this.cn = this.objCmp.ConnectForReader(0L);
                // Grouping by S_ItemId gives one row per item, so each item's stock is
                // recalculated once. The rows are read before the delete, which removes them.
                string selectCommandText = " select * from stock_master where S_Id=" + Id + " and S_VoucherType in ('PR','P')  group by S_ItemId  ";
                DataTable table = new DataTable();
                new MySqlDataAdapter(selectCommandText, this.cn).Fill(table);
                this.cn = this.objCmp.ConnectForReader(0L);
                new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType in ('PR','P')", this.cn).ExecuteNonQuery();
                // Stock is recalculated only after the stock_master rows are deleted, so the
                // totals no longer include this return.
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    long itemid = long.Parse(table.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(itemid, this.objCmp, this.oGlobal, this.ObjAmiDL);
                }
                // Both helpers catch their own errors, so a failure inside them is shown and
                // logged while this method still goes on to recalculate accounts.
                this.Delete_From_reference_Master_Transaction_BELSAREX(Id, "PR");
                this.Delete_From_reference_Stock_BELSAREX(Id.ToString(), "PR");
                // Slots are filled in order from index 0, so the first null marks the end of the
                // data. Example: 12 voucher rows grow the array to 20 at the eleventh row, and the
                // loop stops at index 12.
                for (int i = 0; i < strArray.Length; i++)
                {
                    if (strArray[i] != null)
                    {
                        long accId = long.Parse(strArray[i].ToString());
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(accId, this.objCmp, this.oGlobal, this.ObjAmiDL);
                        continue;
                    }
                    break;
                }
                return 0;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Ids is a comma-separated list of numeric ids. Before the matching stock_reference rows
        /// of type strType are deleted, the rows they refer to are marked SR_Clear='F'.
        /// </summary>
        public void Delete_From_reference_Stock_BELSAREX(string Ids, string strType)
        {
            try
            {
                // An empty or non-numeric part makes long.Parse throw, so the catch reports it and
                // nothing is read or changed.
                long[] idValues = ParseIdList(Ids);
                string idList = BuildIdPlaceholders(idValues.Length);
                // The ids are bound as @Id0, @Id1 and so on, and the type as @Type.
                string cmdText = "Select * from stock_reference where SR_Id  in (" + idList + ") and SR_Type=@Type";
                MySqlCommand command2 = new MySqlCommand(cmdText, this.cn = this.objCmp.ConnectForReader(0L));
                AddIdParameters(command2, idValues);
                command2.Parameters.AddWithValue("@Type", strType);
                MySqlDataReader reader = command2.ExecuteReader();
                List<AmisysItem> list = new List<AmisysItem>();
                // Reference values are copied into a list first, because the reader has to be
                // closed before other commands can run on the same MySQL connection.
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        long num = Convert.ToInt64(reader["SR_RefId"].ToString());
                        string text = reader["SR_RefType"].ToString();
                        long num2 = Convert.ToInt64(reader["SR_ItemId"].ToString());
                        string text2 = reader["SR_SrNo"].ToString();
                        AmisysItem item = new AmisysItem(text, num, text2, (double)num2);
                        list.Add(item);
                    }
                }
                reader.Close();
                // Each update uses the reference id, type, item and serial number taken from one
                // selected row, so the source row it points to is set to SR_Clear='F'.
                for (int i = 0; i < list.Count; i++)
                {
                    MySqlCommand command = new MySqlCommand("Update stock_reference Set SR_Clear='F' where SR_Id=" + list[i].Value + " and SR_Type=@Type and SR_ItemId =" + list[i].Value2 + " and Sr_SrNo = @SrNo", this.cn);
                    command.Parameters.AddWithValue("@Type", list[i].Text);
                    command.Parameters.AddWithValue("@SrNo", list[i].Text2);
                    command.ExecuteNonQuery();
                }
                // The delete needs its own copy of the id parameters; parameters added to command2
                // belong to that command only.
                MySqlCommand command3 = new MySqlCommand("Delete from stock_reference where SR_Id in (" + idList + ") and SR_Type=@Type", this.cn);
                AddIdParameters(command3, idValues);
                command3.Parameters.AddWithValue("@Type", strType);
                command3.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Splits on commas and trims each part. Example: "12, 15" gives [12, 15]. Split always
        /// returns at least one part, so the array is never empty, but "" or "12,,15" throws
        /// FormatException.
        /// </summary>
        private static long[] ParseIdList(string ids)
        {
            string[] parts = ids.Split(',');
            long[] values = new long[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                values[i] = long.Parse(parts[i].Trim());
            }
            return values;
        }

        private static string BuildIdPlaceholders(int count)
        {
            string[] names = new string[count];
            for (int i = 0; i < count; i++)
            {
                names[i] = "@Id" + i;
            }
            return string.Join(",", names);
        }

        private static void AddIdParameters(MySqlCommand command, long[] ids)
        {
            for (int i = 0; i < ids.Length; i++)
            {
                command.Parameters.AddWithValue("@Id" + i, ids[i]);
            }
        }

        /// <summary>
        /// For reference entries with R_Id equal to Id and type strType, sets R_Clear='F' on the
        /// entries they refer to, then deletes the entries from reference and
        /// reference_transaction.
        /// </summary>
        public void Delete_From_reference_Master_Transaction_BELSAREX(long Id, string strType)
        {
            try
            {
                // The referenced ids and types are collected before anything is deleted, because
                // the delete removes the rows that hold them.
                string cmdText = "Select * from reference where R_Id=" + Id + " and R_Type=@Type";
                MySqlCommand command2 = new MySqlCommand(cmdText, this.cn = this.objCmp.ConnectForReader(0L));
                command2.Parameters.AddWithValue("@Type", strType);
                MySqlDataReader reader = command2.ExecuteReader();
                List<AmisysItem> list = new List<AmisysItem>();
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        long num = Convert.ToInt64(reader["R_RefId"].ToString());
                        string text = reader["R_RefType"].ToString();
                        AmisysItem item = new AmisysItem(text, num);
                        list.Add(item);
                    }
                }
                reader.Close();
                // Each referenced entry is matched only by its id and type, so every reference row
                // with that pair is set to R_Clear='F'.
                for (int i = 0; i < list.Count; i++)
                {
                    MySqlCommand command = new MySqlCommand("Update reference Set R_Clear='F' where R_Id=" + list[i].Value + " and R_Type=@Type", this.cn);
                    command.Parameters.AddWithValue("@Type", list[i].Text);
                    command.ExecuteNonQuery();
                }
                MySqlCommand command3 = new MySqlCommand("Delete from reference where R_Id=" + Id + " and R_Type=@Type", this.cn);
                command3.Parameters.AddWithValue("@Type", strType);
                MySqlCommand command4 = new MySqlCommand("Delete from reference_transaction where R_Id=" + Id + " and R_Type=@Type", this.cn);
                command4.Parameters.AddWithValue("@Type", strType);
                // Both deletes use the same Id and type. If the first one throws, the second never
                // runs.
                command3.ExecuteNonQuery();
                command4.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}

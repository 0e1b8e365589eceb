/*
 * Deletes orders with their linked rows, sets and reads order clearance flags, and builds order
 * record numbers and ids, each by running MySQL statements on a connection taken from
 * objCmp.ConnectForReader and stored in the shared field cn. The voucher-deleting methods first
 * read the account ids of the vouchers they will remove, then delete those vouchers, then have
 * ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction recalculate each account, so the read
 * must come before the delete. Every method here except the two Get_OrderStatus overloads catches
 * any exception, shows it in a message box, writes it to oGlobal.objLog and returns 0 or null.
 * GetRecId supplies the next record number that GetId folds into a full id.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data;
using System.Reflection;

using LorraTor;
using ClassLibrary1;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Removes the order header and its lines for Id, its 'OA' reference rows and its PYMT and
        /// RCPT vouchers, then recalculates the accounts those vouchers touched; it returns 0 on
        /// success and on failure alike.
        /// </summary>
        public int DeleteInvoice_Agency(long Id)
        {
            try
            {
                // Each statement runs on a connection newly obtained and assigned to cn, so no
                // statement depends on a previous one's connection.
                cn = objCmp.ConnectForReader();
                MySqlCommand Cmd = new MySqlCommand("delete from order_master where IM_Id=" + Id, cn);
                Cmd.ExecuteNonQuery();

                cn = objCmp.ConnectForReader();
                MySqlCommand Cmd2 = new MySqlCommand("delete from order_transaction where IT_Id=" + Id, cn);
                Cmd2.ExecuteNonQuery();

                cn = objCmp.ConnectForReader();
                MySqlCommand Cmd3 = new MySqlCommand("delete from reference_details where RD_Id=" + Id + " and RD_Type = 'OA'", cn);
                Cmd3.ExecuteNonQuery();

                cn = objCmp.ConnectForReader();
                MySqlCommand Cmd4 = new MySqlCommand("delete from reference where R_OrderId=" + Id + " and R_Type = 'OA'", cn);
                Cmd4.ExecuteNonQuery();
                
                cn = objCmp.ConnectForReader();
                // The vouchers are selected before they are deleted further down, because once
                // deleted their V_AccId values can no longer be read.
                string strsql = "select *  from vouchers where V_OrderId=" + Id + " and V_EntryType in ('PYMT','RCPT')";

                MySqlCommand objComm = new MySqlCommand(strsql, cn);
                // This starts with room for ten account ids and grows when more rows match.
                String[] OP = new String[10];

                MySqlDataReader odr;
                odr = objComm.ExecuteReader();
                int i = 0;

                while (odr.Read())
                {
                    // The account id goes through long and back to string; a null or non-numeric
                    // V_AccId throws here, and the catch then returns before any voucher is
                    // deleted.
                    long LongAccId = Convert.ToInt64(odr["V_AccId"].ToString());
                    // Doubling keeps every id: the eleventh row grows the array from 10 to 20
                    // slots, the twenty-first from 20 to 40.
                    if (i == OP.Length) Array.Resize(ref OP, OP.Length * 2);
                    OP[i] = LongAccId.ToString();
                    i = i + 1;
                }

                cn = objCmp.ConnectForReader();
                MySqlCommand Cmd5 = new MySqlCommand("delete from vouchers where V_OrderId=" + Id + " and V_EntryType in ('PYMT','RCPT')", cn);
                Cmd5.ExecuteNonQuery();


                // Filled slots are contiguous from index 0, so the first null marks the end; an
                // account found on three vouchers is recalculated three times.
                for (i = 0; i < OP.Length; i++)
                {
                    if (OP[i] != null)
                    {
                        long LongAccId = long.Parse(OP[i].ToString());
                        // This runs after the vouchers were deleted, so the recalculation works on
                        // the account without them.
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(LongAccId, objCmp, oGlobal, ObjAmiDL);
                    }
                    else break;
                }
                return 0;
            }
            catch (Exception ex)
            {
                // Builds text such as "Err ~ OrderDL ~  DeleteInvoice_Agency()  :   <message>
                // Source : <source>", where the first name is the runtime class of this object.
                LogMessage = "Err ~ "    + this.GetType().Name + " ~  "  + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Reads the order's IM_ChallanIds, hands a non-empty value to UpdateProposalClear with
        /// "Delete", then removes the order header and lines; references and vouchers are left as
        /// they are.
        /// </summary>
        public int DeleteOrder_inquiry(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                string sql = "select IM_ChallanIds  from order_master where IM_Id =" + Id + " ";

                MySqlCommand objComm = new MySqlCommand(sql, cn);
                string challanids = "";

                MySqlDataReader odr;
                odr = objComm.ExecuteReader();


                // With several matching rows the last one read wins; with none, challanids stays
                // "" and the proposal step is skipped.
                while (odr.Read())
                {
                    challanids = odr["IM_ChallanIds"].ToString();
                }
                // Reader and connection are closed before UpdateProposalClear runs, so that call
                // starts with no reader open on cn.
                odr.Close();
                cn.Close();

                if (challanids != "")
                {
                    UpdateProposalClear(challanids, "Delete");
                }

                cn = objCmp.ConnectForReader();
                // Header and lines are deleted on one connection, header first.
                MySqlCommand Cmd = new MySqlCommand("delete from order_master where IM_Id=" + Id, cn);
                Cmd.ExecuteNonQuery();
                MySqlCommand Cmd2 = new MySqlCommand("delete from order_transaction where IT_Id=" + Id, cn);
                Cmd2.ExecuteNonQuery();

                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Deletes only the order header and its lines; vouchers, references and account balances
        /// are not touched.
        /// </summary>
        public int DeleteOrder(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                MySqlCommand Cmd = new MySqlCommand("delete from order_master where IM_Id=" + Id, cn);
                Cmd.ExecuteNonQuery();
                MySqlCommand Cmd2 = new MySqlCommand("delete from order_transaction where IT_Id=" + Id, cn);
                Cmd2.ExecuteNonQuery();

                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Deletes header, lines, every vouchers_advance row and every voucher of the order
        /// whatever its entry type, without recalculating accounts; unlike the other deletes it
        /// returns 1 on success and 0 on failure.
        /// </summary>
        public int DeleteOrder_CALRIVIO(long Id,bool VFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                MySqlCommand Cmd = new MySqlCommand("delete from order_master where IM_Id=" + Id, cn);
                Cmd.ExecuteNonQuery();
                MySqlCommand Cmd2 = new MySqlCommand("delete from order_transaction where IT_Id=" + Id, cn);
                Cmd2.ExecuteNonQuery();

                MySqlCommand Cmd3 = new MySqlCommand("delete from vouchers_advance where V_OrderId =" + Id, cn);
                Cmd3.ExecuteNonQuery();

                MySqlCommand Cmd4 = new MySqlCommand("delete from vouchers where V_OrderId =" + Id, cn);
                Cmd4.ExecuteNonQuery();
                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// With VFlag false it deletes the order header and lines first; in both cases it then
        /// deletes the order's RCPT vouchers and recalculates their accounts, so VFlag true removes
        /// only the receipts.
        /// </summary>
        public int DeleteOrder_ZENVATEC(long Id,bool VFlag)
        {
            try
            {
                if (VFlag == false)
                {
                    cn = objCmp.ConnectForReader();
                    MySqlCommand Cmd = new MySqlCommand("delete from order_master where IM_Id=" + Id, cn);
                    Cmd.ExecuteNonQuery();
                    MySqlCommand Cmd2 = new MySqlCommand("delete from order_transaction where IT_Id=" + Id, cn);
                    Cmd2.ExecuteNonQuery();
                }
                cn = objCmp.ConnectForReader();
                // Only receipt vouchers are collected here, not PYMT ones, matching the delete
                // further down.
                string strsql = "select *  from vouchers where V_orderId =" + Id + " and V_EntryType  ='RCPT'";

                MySqlCommand objComm = new MySqlCommand(strsql, cn);
                // This starts with room for ten account ids and grows when more rows match.
                String[] OP = new String[10];

                MySqlDataReader odr;
                odr = objComm.ExecuteReader();
                int i = 0;

                while (odr.Read())
                {
                    long LongAccId = Convert.ToInt64(odr["V_AccId"].ToString());
                    if (i == OP.Length) Array.Resize(ref OP, OP.Length * 2);
                    OP[i] = LongAccId.ToString();
                    i = i + 1;
                }

                cn = objCmp.ConnectForReader();
                MySqlCommand Cmd5 = new MySqlCommand("delete from vouchers where V_orderId=" + Id + " and V_EntryType  ='RCPT'", cn);
                Cmd5.ExecuteNonQuery();

                for (i = 0; i < OP.Length; i++)
                {
                    if (OP[i] != null)
                    {
                        long LongAccId = long.Parse(OP[i].ToString());
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(LongAccId, objCmp, oGlobal, ObjAmiDL);
                    }
                    else break;
                }
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Sends two statements in one command, separated by a semicolon, setting the header's
        /// IM_Note3 and the three cleared columns of every line of the order to the same flag; a
        /// null Flag is stored as "".
        /// </summary>
        public int Update_OrderStatus(long Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                string sql = " Update order_master set IM_Note3 = @Flag where IM_Id=" + Id + ";" + System.Environment.NewLine;
                sql = sql + " Update order_transaction set IT_ManualCleared = @Flag,IT_Extra1 = @Flag,IT_Cleared = @Flag where IT_Id=" + Id + ";";

                MySqlCommand Cmd = new MySqlCommand(sql, cn);
                Cmd.Parameters.AddWithValue("@Flag", Flag ?? "");
                Cmd.ExecuteNonQuery();

                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Sets the cleared columns on the order's lines, or only on lines of ItemId when it is
        /// above 0, then derives the header flag from all lines: IM_Note3 becomes 'T' only when no
        /// line has an IT_Extra1 other than 'T'.
        /// </summary>
        public int Update_OrderStatus(long Id, long ItemId, long ColorId, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader();

                string sql = " Update order_transaction set IT_ManualCleared = @Flag,IT_Extra1 = @Flag,IT_Cleared = @Flag where IT_Id=" + Id ;

                // An ItemId of 0 or below leaves the filter off, so every line of the order is
                // updated.
                if (ItemId > 0)
                    sql = sql + " and IT_ItemId = " + ItemId ;

                MySqlCommand Cmd = new MySqlCommand(sql, cn);
                Cmd.Parameters.AddWithValue("@Flag", Flag ?? "");
                Cmd.ExecuteNonQuery();

                cn = objCmp.ConnectForReader();
                 // For example, three lines with IT_Extra1 'T', 'T' and 'F' give a count of 1, so
                 // the header gets 'F'; under SQL comparison rules a line whose IT_Extra1 is NULL
                 // is not counted.
                 sql = "select count(*) from order_transaction where IT_Extra1 != 'T' and IT_Id = " + Id ;
                MySqlCommand cmd1 = new MySqlCommand(sql, cn);

                // count(*) always yields one row, so ExecuteScalar returns a number here even when
                // the order has no lines.
                int fl = int.Parse(cmd1.ExecuteScalar().ToString());
                string fl1 = "F";

                if (fl == 0)
                {
                    fl1 = "T";
                }
                cn = objCmp.ConnectForReader();
                MySqlCommand cmd2 = new MySqlCommand("UPdate order_master Set IM_Note3 ='" + fl1 + "' where IM_Id = " + Id , cn);
                cmd2.ExecuteNonQuery();

                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Returns through FlagStr the IT_Extra1 of the first matching line, or "" when no line
        /// matches; the query has no ORDER BY, so with ItemId at 0 or below any line of the order
        /// may be the first.
        /// </summary>
        public void Get_OrderStatus(long Id, long ItemId, long ColorId,ref string FlagStr)
        {
            FlagStr = "";
            cn = objCmp.ConnectForReader();
            string sql = "select IT_Extra1,IT_Id from order_transaction Where IT_Id =" + Id + " ";
          
            if (ItemId > 0)
                sql = sql + " and IT_ItemId  = " + ItemId ;

            MySqlDataAdapter Ad = new MySqlDataAdapter(sql, cn);
            DataTable Dt = new DataTable();
            Ad.Fill(Dt);
            if (Dt.Rows.Count > 0)
            {
                FlagStr = Dt.Rows[0]["IT_Extra1"].ToString();
            }
        }

        /// <summary>
        /// Returns through FlagStr the header's IM_Note3, or "" when no header row exists for Id.
        /// </summary>
        public void Get_OrderStatus(long Id ,ref string FlagStr)
        {
            FlagStr = "";

            cn = objCmp.ConnectForReader();
            string sql = "select IM_Note3,IM_Id from order_master Where IM_Id =" + Id + " ";

            MySqlDataAdapter Ad = new MySqlDataAdapter(sql, cn);
            DataTable Dt = new DataTable();
            Ad.Fill(Dt);
            if (Dt.Rows.Count > 0)
            {
                FlagStr = Dt.Rows[0]["IM_Note3"].ToString();
            }
        }

        /// <summary>
        /// Each returned row carries the same RcdAmt, the sum of R_Amt over all reference rows with
        /// this R_RefId and R_RefType, while R_date and R_Clear come from the row itself; the loop
        /// overwrites them, so the object ends with the last row's date and clear value and the
        /// total amount.
        /// </summary>
        public ABM6_reference.referenceM Read_TotalReceived_AmountBy_InvoiceId(long InvId, string Type)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                string sqlstr = "select R_date,R_Clear,(Select sum(R_Amt) from reference where R_RefId =" + InvId + " and R_RefType = @Type) RcdAmt from reference where R_refId=" + InvId + " and R_RefType= @Type";
                
                double RcdAmt = 0;
                ABM6_reference.referenceM objRefM = new ABM6_reference.referenceM(objCmp,oGlobal);
                MySqlCommand cmd = new MySqlCommand(sqlstr, cn);
                cmd.Parameters.AddWithValue("@Type", Type ?? "");
                MySqlDataReader rd = cmd.ExecuteReader();
                
                while (rd.Read())
                {
                    // RcdAmt reads as "" when SUM is NULL, which happens when every matching R_Amt
                    // is NULL.
                    if (rd["RcdAmt"] != null && rd["RcdAmt"].ToString() != "")
                    {
                        if (rd["R_date"] != null && rd["R_date"].ToString() != "")
                        {
                            objRefM.Date__R_Date = Convert.ToDateTime(rd["R_date"]);
                        }
                        objRefM.Clear__R_Clear = rd["R_Clear"].ToString();
                        RcdAmt = Convert.ToDouble(rd["RcdAmt"].ToString());
                        objRefM.Amount__R_Amt = RcdAmt;
                    }
                    else
                    {
                        // Here the amount is reset to 0, but date and clear keep whatever an
                        // earlier row set.
                        RcdAmt = 0;
                        objRefM.Amount__R_Amt = RcdAmt;
                    }
                }
                rd.Close();
                // With no matching rows the loop never runs and the object keeps the values its
                // constructor gave it.
                return objRefM;
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns AD_City from the first account_detail row of the account, "" when there is none,
        /// and null on failure.
        /// </summary>
        public string GetCity(long ID)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand("Select AD_City from  account_detail where AD_AccId=" + ID.ToString(), cn);
                MySqlDataReader odr = cmd.ExecuteReader();
                string sCity = "";
                if (odr.HasRows)
                {
                    odr.Read();
                    sCity = odr["AD_City"].ToString();
                }
                odr.Close();
                return sCity;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns one more than the highest IM_RecId for this type, this machine and the current
        /// year, or 1 when there is none yet; for example a maximum of 41 gives 42. On failure it
        /// returns 0.
        /// </summary>
        public int GetRecId(string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                int Id = 0;

                MySqlCommand en = new MySqlCommand("select max(IM_RecId) from order_master where IM_Type = @Type and IM_MacId=" + oGlobal.MacId + " and IM_Year = @Year", cn);
                en.Parameters.AddWithValue("@Type", Flag ?? "");
                en.Parameters.AddWithValue("@Year", objCmp.CurrentYear.ToString());
                MySqlDataReader pr = en.ExecuteReader();
                pr.Read();

                // MAX over no rows gives one row holding NULL, which arrives as DBNull.
                if (pr.GetValue(0) is System.DBNull)
                {
                    Id = 1;
                }
                else
                {
                    Id = int.Parse(pr.GetValue(0).ToString());
                    Id = Id + 1;
                }
                pr.Close();
                return Id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        public long GetId(string Flag,int RecId)
        {
            try
            {
                long SOID;
                int MacIdDigit = 0;

                // Only flag "O" sets the leading digit to 1; any other flag, null included, leaves
                // it at 0.
                if (Flag =="O")
                {
                    MacIdDigit=1;
                }
                else if (Flag ==null)
                {
                    MacIdDigit=0;
                }

                // A machine id below 10 is padded with a zero. For example, flag "O" with MacId 3
                // becomes "1"+"0"+"3" = 103, and another flag with MacId 3 becomes "003" = 3.
                if (oGlobal.MacId < 10)
                    MacIdDigit = int.Parse(MacIdDigit + "0" + oGlobal.MacId.ToString());
                else
                    MacIdDigit = int.Parse(MacIdDigit + oGlobal.MacId.ToString());

                int MasterDigits = 0;
                long  MacIdPower;
                // The width reserved for RecId comes from the company INI, with "5" as default; a
                // non-numeric value throws and the method returns 0.
                MasterDigits = Convert.ToInt32(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "MasterIdDigits", "5"));
                MacIdPower = Convert.ToInt64(Math.Pow(10, MasterDigits));
                // For flag "O", MacId 3, five digits and RecId 42 this is 103 * 100000 + 42 =
                // 10300042. RecId must stay below 10 to the power MasterDigits, or it runs into
                // the machine digits: RecId 100000 with MacId 3 gives 10400000, the same as MacId
                // 4 with RecId 0.
                SOID = MacIdDigit * MacIdPower + RecId;

                // The year is put in front as text, so MyYear 7 turns 10300042 into 710300042.
                string strSOID = objCmp.MyYear.ToString() + SOID.ToString();
                // A string longer than a long can hold makes long.Parse throw, and the method then
                // returns 0.
                SOID=long.Parse(strSOID);
                return SOID;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;   
            }
        }

    }
}

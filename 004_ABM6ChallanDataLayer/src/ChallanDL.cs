/*
 * Deletes challans together with their line rows and stock rows in a MySQL database, recomputes
 * whether the linked order lines and orders count as cleared, and produces the next record number,
 * the composite master id and the invoice number for new challans. Every public method gets its
 * connection from the company object and builds its own SQL text. On any exception it shows the
 * error in a message box, writes it to the global exception log and returns a failure value where
 * it has a return type. The order-linked delete paths read the challan's order id first. They then
 * remove the master and line rows, and also the stock rows when the company ini's StockSaveFlag is
 * "T". After that they rebuild each affected item's opening and closing stock and call one of the
 * two order-flag methods. GetRecId supplies the record number that GetId packs together with the
 * year, a type digit and the machine id.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using MySql.Data.Types;
using LorraTor;
using ABM6_Account;
using ABM6_Item;
using ClassLibrary1;
namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        /// <summary>
        /// Company object that supplies connections, CurrentYear for the year filters and MyYear
        /// for the id prefix.
        /// </summary>
        Company objCmp;
        string LogMessage="";
        /// <summary>
        /// Shared connection field that every ConnectForReader call reassigns, so it always holds
        /// the connection most recently asked for, not one owned by a single method.
        /// </summary>
        MySqlConnection cn;
        DatabaseField objDatabaseField;
        public long ChallanId;
        /// <summary>
        /// Passed to UpdateOPStock whenever an item's opening and closing stock is rebuilt after
        /// its stock rows are deleted.
        /// </summary>
        AmiDataDL ObjAmiDL;
        /// <summary>
        /// Gives MacId, CompanyIni and objLog; every catch block and GetId dereference it, so it
        /// must not be null.
        /// </summary>
        ABM6_Global oGlobal;
        Account ObjAccount = new Account();
        RateListDL ObjRateListDL;

        /// <summary>
        /// Builds the helper objects from the same company and global objects, so they all work
        /// against the same database and settings.
        /// </summary>
        public ChallanDL(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            objDatabaseField = new DatabaseField(ObjC);
            oGlobal = OG;
            ObjAmiDL = new AmiDataDL(ObjC, OG);
            ObjRateListDL = new RateListDL(objCmp, oGlobal);
        }
        /// <summary>
        /// Deletes challan lines for a challan id; SrNo 0 deletes every line, any other value only
        /// that line. Returns 0 on success and -1 on failure.
        /// </summary>
        public int Delete(long Id,int SrNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd;
                if (SrNo == 0)
                {
                    cmd = new MySqlCommand("delete from challan_transaction where IT_Id='" + Id + "'", cn);
                }
                else
                {
                    cmd = new MySqlCommand("delete from challan_transaction where IT_Id='" + Id + "' and IT_SrNo=" + SrNo, cn);
                }
                // Returns 0 whether or not any row matched, so an id with no lines still counts as
                // success.
                cmd.ExecuteNonQuery();
                return 0;
            }
            catch (Exception e)
            {
                // Error text has the form "Err ~ ClassName ~ MethodName() : message Source :
                // source", and the same format is used in every catch block of the class.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }

        /// <summary>
        /// Deletes a challan that was raised against an order line, then re-marks that order line
        /// by line. Returns 0 on success and -1 on failure; errors are shown and logged.
        /// </summary>
        public int DeleteChallanAgainOrder(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string fq = "Select * from challan_master where  IM_Id = " + Id;
                MySqlCommand cmd = new MySqlCommand(fq, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                long OrderId=0;
                if (dr.HasRows == true)
                {
                    dr.Read();
                    // A missing or empty IM_OrderId, or an id with no master row, leaves OrderId
                    // at 0, so the order re-marking at the end is skipped.
                    if (dr["IM_OrderId"] != null && dr["IM_OrderId"].ToString() !="")
                    {

                        OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
                    }
                }
                dr.Close();

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd1 = new MySqlCommand("delete from challan_master where IM_Id=" + Id, cn);
                cmd1.ExecuteNonQuery();
                MySqlCommand cmd2 = new MySqlCommand("delete from challan_transaction where IT_Id=" + Id, cn);
                cmd2.ExecuteNonQuery();
                // The ini default is "T", so stock rows are removed and rebuilt unless the company
                // ini sets StockSaveFlag to some other value.
                string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "ChallanItemNew", "StockSaveFlag", "T");
                if (StockSaveFlag.ToString() == "T")
                {
                    cn = objCmp.ConnectForReader(0);
                    // The item list is read before the stock rows are deleted, because afterwards
                    // nothing would record which items this challan touched; grouping by S_ItemId
                    // yields each item once, so each one is rebuilt only once.
                    string qry2 = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'C' " +
                    " group by S_ItemId  ";
                    MySqlDataAdapter da = new MySqlDataAdapter(qry2, cn);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd3 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='C'", cn);
                    cmd3.ExecuteNonQuery();
                    // The rebuild runs after the delete, so the recomputed opening and closing
                    // figures no longer include this challan's quantities.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        long ItemId = long.Parse(dt.Rows[i]["S_ItemId"].ToString());
                        UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);
                    }
                }
                // This path re-marks order lines by serial number, unlike DeleteChallan, which
                // matches items across the whole order.
                if (OrderId > 0)
                {
                    UpdateOrderFlagAgainOrder(OrderId);
                }
                
                return 0;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }

        /// <summary>
        /// For each line of the order, it sums challan pieces tied to that line by order id, item
        /// id and an IT_Flag equal to the order line's serial number. Example: ordered 10 and
        /// dispatched 10 marks the line 'T'; dispatched 6 marks it 'F', blanks IT_ManualCleared and
        /// zeroes IT_OrderId.
        /// </summary>
        public void UpdateOrderFlagAgainOrder(long OrderId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string fq = "Select * from  order_transaction where  IT_Id = " + OrderId;
                MySqlCommand cmd = new MySqlCommand(fq, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                double OrderQty = 0, DispatchQty = 0;
                int SrNo = 0;
                long ItemId=0;
                while (dr.Read())
                {
                    ItemId = Convert.ToInt64(dr["IT_ItemId"].ToString());
                    OrderQty = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    SrNo = Convert.ToInt16(dr["IT_Srno"].ToString());
                    // The outer reader on connection index 0 stays open through the loop, so the
                    // inner queries and updates use indexes 1 and 2.
                    cn = objCmp.ConnectForReader(1);
                    fq = "select sum(IT_Pcs)Qty from challan_transaction where  IT_OrderId =  " + OrderId + " and IT_ItemId = " + ItemId + " and IT_Flag = "+ SrNo +" ";
                    MySqlCommand cmd1 = new MySqlCommand(fq, cn);
                    MySqlDataReader dr1 = cmd1.ExecuteReader();
                    if (dr1.HasRows == true)
                    {
                        dr1.Read();
                        // SUM returns NULL when no challan line matches, which reads back as an
                        // empty string, so DispatchQty becomes 0 and the line is marked uncleared.
                        if (dr1["Qty"].ToString()!="" && dr1["Qty"] != null)
                        {

                            DispatchQty = Convert.ToDouble(dr1["Qty"].ToString());
                        }
                        else
                        {
                            DispatchQty = 0;
                        }
                    }
                    dr1.Close();
                    if (OrderQty <= DispatchQty)
                    {
                        cn = objCmp.ConnectForReader(1);
                        fq = "Update order_transaction set IT_Cleared ='T'where IT_Id = " + OrderId + " and IT_ItemId = " + ItemId + " And IT_SrNo = " + SrNo + " ";
                        MySqlCommand cmd3 = new MySqlCommand(fq, cn);
                        // DispatchQty is reset so that a previous line's total cannot carry into
                        // the next comparison.
                        cmd3.ExecuteNonQuery(); DispatchQty = 0;
                    }
                    else
                    {
                        cn = objCmp.ConnectForReader(1);
                        fq = "Update order_transaction set IT_Cleared ='F',IT_ManualCleared='',IT_OrderId=0 where IT_Id = " + OrderId + " and IT_ItemId = " + ItemId + " and IT_SrNo = " + SrNo + " ";
                        MySqlCommand cmd3 = new MySqlCommand(fq, cn);
                        cmd3.ExecuteNonQuery();
                    }
                    cn = objCmp.ConnectForReader(1);
                    // The master flag is recomputed after each line, so the value left after the
                    // last pass reflects every line: 'T' only when no line of the order is still
                    // 'F'.
                    fq = "select count(*)from  order_transaction where IT_Id= " + OrderId + " and IT_Cleared ='F' ";
                    MySqlCommand cmd4 = new MySqlCommand(fq, cn);
                    int OrdCount = int.Parse(cmd4.ExecuteScalar().ToString());
                    if (OrdCount == 0)
                    {
                        cn = objCmp.ConnectForReader(2);
                        fq = "Update  order_master set IM_Cleared ='T' where IM_Id = " + OrderId + " ";
                        MySqlCommand cmd5 = new MySqlCommand(fq, cn);
                        cmd5.ExecuteNonQuery();
                    }
                    else
                    {
                        cn = objCmp.ConnectForReader(2);
                        fq = "Update  order_master set IM_Cleared ='F' where IM_Id = " + OrderId + " ";
                        MySqlCommand cmd5 = new MySqlCommand(fq, cn);
                        cmd5.ExecuteNonQuery();
                    }
                }
                dr.Close();
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes a challan and its stock entries, then re-marks the linked order item by item.
        /// Returns 0 on success and -1 on failure.
        /// </summary>
        public int DeleteChallan(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string fq = "Select * from challan_master where  IM_Id = " + Id;
                MySqlCommand cmd = new MySqlCommand(fq, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                long OrderId=0;
                if (dr.HasRows == true)
                {
                    dr.Read();
                    if (dr["IM_OrderId"] != null && dr["IM_OrderId"].ToString() != "")
                    {

                        OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
                    }
                }
                dr.Close();

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd1 = new MySqlCommand("delete from challan_master where IM_Id=" + Id, cn);
                cmd1.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd2 = new MySqlCommand("delete from challan_transaction where IT_Id=" + Id, cn);
                cmd2.ExecuteNonQuery();
                string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "ChallanItemNew", "StockSaveFlag", "T");
                if (StockSaveFlag.ToString() == "T")
                {
                    cn = objCmp.ConnectForReader(0);
                    string qry2 = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'C' " +
                    " group by S_ItemId  ";
                    MySqlDataAdapter da = new MySqlDataAdapter(qry2, cn);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd3 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='C'", cn);
                    cmd3.ExecuteNonQuery();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        long ItemId = long.Parse(dt.Rows[i]["S_ItemId"].ToString());
                        UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);
                    }
                }

                if (OrderId > 0)
                {
                    // This variant matches by item across all challans of the order and takes
                    // manual clearing into account.
                    UpdateOrderFlag(OrderId);
                }
                
                return 0;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }
        /// <summary>
        /// Removes the master row and both line tables for the id on one connection. It does not
        /// touch stock rows or order flags, and returns 0 on success and -1 on failure.
        /// </summary>
        public int DeleteChallan_LR(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd1 = new MySqlCommand("delete from challan_master where IM_Id=" + Id, cn);
                cmd1.ExecuteNonQuery();
                MySqlCommand cmd2 = new MySqlCommand("delete from challan_transaction where IT_Id=" + Id, cn);
                cmd2.ExecuteNonQuery();
                MySqlCommand cmd3 = new MySqlCommand("delete from challan_transaction1 where IT_Id=" + Id, cn);
                cmd3.ExecuteNonQuery();
                return 0;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }

        }

        /// <summary>
        /// For each line of the order, it compares the ordered pieces with the pieces of that item
        /// summed over every challan whose master IM_OrderId is this order. There is no
        /// serial-number match, so two order lines for the same item are each compared with the
        /// same total.
        /// </summary>
        public void UpdateOrderFlag(long OrderId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string fq = "Select * from  order_transaction where  IT_Id = " + OrderId;
                MySqlCommand cmd = new MySqlCommand(fq, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                double OrderQty = 0, DispatchQty = 0;
                string ManualFlag = "";
                long ItemId=0;
               
                while (dr.Read())
                {
                    ItemId = Convert.ToInt64(dr["IT_ItemId"].ToString());
                    OrderQty = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    // Starts from the order line's own manual-cleared value, which is kept unless
                    // a matching challan line overrides it below.
                    ManualFlag = dr["IT_ManualCleared"].ToString();
                    cn = objCmp.ConnectForReader(1);
                    // The subquery selects every challan master raised against this order, so the
                    // sum covers all dispatches of the item, not just the challan being deleted.
                    fq = "select sum(IT_Pcs)Qty from challan_transaction where IT_Id in ( select IM_Id from challan_master where IM_OrderId =  " + OrderId + ") and IT_ItemId = " + ItemId + "  ";
                    MySqlCommand cmd1 = new MySqlCommand(fq, cn);
                    MySqlDataReader dr1 = cmd1.ExecuteReader();
                    if (dr1.HasRows == true)
                    {
                        dr1.Read();
                        if (dr1["Qty"].ToString() != "" && dr1["Qty"] != null)
                        {
                            DispatchQty = Convert.ToDouble(dr1["Qty"].ToString());
                        }
                        else
                        {
                            DispatchQty = 0;
                        }
                    }
                    dr1.Close();

                    // Example: ordered 10 with 12 dispatched satisfies the test and marks the line
                    // 'T'; with 8 dispatched, the else branch runs instead.
                    if (OrderQty <= DispatchQty)
                    {
                        cn = objCmp.ConnectForReader(1);
                        fq = "Update order_transaction set IT_Cleared ='T'where IT_Id = " + OrderId + " and IT_ItemId = " + ItemId + " ";
                        MySqlCommand cmd3 = new MySqlCommand(fq, cn);
                        cmd3.ExecuteNonQuery(); DispatchQty = 0;
                    }
                    else
                    {
                        cn = objCmp.ConnectForReader(1);
                        // Only challan lines already marked 'T' are returned, so finding any of
                        // them sets ManualFlag to 'T'; finding none leaves the order line's
                        // existing value.
                        fq = "select * from challan_transaction where IT_Id in ( select IM_Id from challan_master where IM_OrderId =  " + OrderId + ") and IT_ItemId = " + ItemId + "  and IT_ManualCleared = 'T' ";
                        MySqlCommand cmd4 = new MySqlCommand(fq, cn);
                        MySqlDataReader dr4 = cmd4.ExecuteReader();
                        while (dr4.Read())
                        {
                            if (dr4["IT_ManualCleared"].ToString() != "" && dr4["IT_ManualCleared"] != null)
                            {

                                ManualFlag = dr4["IT_ManualCleared"].ToString();
                            }
                        }
                        dr4.Close();
 
                        cn = objCmp.ConnectForReader(1);
                        // The flag goes in as a parameter, while the ids are joined into the SQL
                        // text as numbers.
                        fq = "Update order_transaction set IT_Cleared ='F',IT_ManualCleared = @ManualFlag,IT_OrderId=0 where IT_Id = " + OrderId + " and IT_ItemId = " + ItemId + " ";
                        MySqlCommand cmd3 = new MySqlCommand(fq, cn);
                        cmd3.Parameters.AddWithValue("@ManualFlag", ManualFlag);
                        cmd3.ExecuteNonQuery();
                    }
                    
                    cn = objCmp.ConnectForReader(1);
                    // Lines whose manual flag is 'T' are left out, so an order whose open lines
                    // are all manually cleared still becomes cleared. Under SQL comparison rules,
                    // a NULL manual flag also fails != 'T' and is not counted. Example: lines 'T',
                    // 'F' with manual 'T', and 'F' with manual '' give a count of 1, so the master
                    // is set to 'F'.
                    fq = "select count(*)from  order_transaction where IT_Id= " + OrderId + " and IT_Cleared ='F' and IT_ManualCleared != 'T'";
                    MySqlCommand cmd5 = new MySqlCommand(fq, cn);
                    int OrdCount = int.Parse(cmd5.ExecuteScalar().ToString());
                    if (OrdCount == 0)
                    {
                        cn = objCmp.ConnectForReader(2);
                        fq = "Update  order_master set IM_Cleared ='T' where IM_Id = " + OrderId + " ";
                        MySqlCommand cmd6 = new MySqlCommand(fq, cn);
                        cmd6.ExecuteNonQuery();
                    }
                    else
                    {
                        cn = objCmp.ConnectForReader(2);
                        fq = "Update  order_master set IM_Cleared ='F' where IM_Id = " + OrderId + " ";
                        MySqlCommand cmd6 = new MySqlCommand(fq, cn);
                        cmd6.ExecuteNonQuery();
                    }
                }
                dr.Close();
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears every rpt_invoice row stored under this machine's MacId, so each workstation
        /// clears only its own report rows. It returns 1 on success and 0 on failure, the opposite
        /// of the delete methods above.
        /// </summary>
        public int Delete_rpt_invoice(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int MacID = oGlobal.MacId;
                MySqlCommand cmd2 = new MySqlCommand("delete from rpt_invoice where IM_MacId=" + MacID, cn);
                cmd2.ExecuteNonQuery();
                return 1;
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
        /// Numbers run separately for each type flag, machine and current year. The next number is
        /// the stored maximum plus one, and it is 1 when no row matches, because MAX returns NULL.
        /// Example: a maximum of 41 gives 42. On error it returns 0, which a caller can tell apart
        /// because valid numbers start at 1.
        /// </summary>
        public int GetRecId(string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int RecId = 0;
                MySqlCommand objCmd = new MySqlCommand("select max(IM_RecId) from challan_master where IM_Type=@Flag and IM_MacId=" + oGlobal.MacId + " and IM_Year = @Year", cn);
                objCmd.Parameters.AddWithValue("@Flag", Flag);
                objCmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader dr = objCmd.ExecuteReader();
                dr.Read();
                if (dr.GetValue(0) is System.DBNull)
                {
                    RecId = 1;
                }
                else
                {
                    RecId = int.Parse(dr.GetValue(0).ToString());
                    RecId = RecId + 1;
                }
                dr.Close();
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
        /// Builds a master id from the year, a type digit, the machine id and the record id.
        /// Example: Flag "C" gives No = 1; MacId 3 is below 10, so it is padded to "103"; with
        /// MasterIdDigits 5, dyn = 100000 and RecId 42 gives 103 * 100000 + 42 = 10300042; if
        /// MyYear is 24, the result is 2410300042.
        /// </summary>
        public Int64 GetId(String Flag, Int32 RecId)
        {
            try
            {
                Int64 Id;
                Int32 No = 0;
                // Any flag other than "C", including null, leaves No at 0.
                if (Flag == "C")
                {
                    No = 1;
                }
                else if (Flag == null)
                {
                    No = 0;
                }
                // Padding keeps the machine id at two digits after the type digit, and MacId 12
                // gives "112". With No at 0 and MacId 3, the text is "003", which parses to 3, so
                // the leading zeros are lost.
                if (oGlobal.MacId < 10)
                    No = int.Parse(No + "0" + oGlobal.MacId.ToString());
                else
                    No = int.Parse(No + oGlobal.MacId.ToString());
                // The digit count comes from the ini and defaults to 5. RecId must stay below dyn:
                // with 5 digits, RecId 100000 would add 1 to the machine part.
                int oDigCnt = Convert.ToInt32(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "MasterIdDigits", "5"));
                Int64 dyn = Convert.ToInt64(System.Math.Pow(10, oDigCnt));
                Id = No * dyn + RecId;
                // The year is prefixed as text, not added arithmetically. If the joined digits
                // exceed the Int64 range, long.Parse throws, the catch block runs and the method
                // returns 0.
                string no = objCmp.MyYear.ToString() + Id.ToString();
                Id = long.Parse(no);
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
        /// Uses the ini mask as a .NET custom numeric format string, defaulting to "0000": 7
        /// becomes "0007" and 12345 stays "12345". It returns null on error.
        /// </summary>
        public string GetInvoiceNumber(Int64 no)
        {
            try
            {
                string mask = INIAccess.INIRead(oGlobal.CompanyIni, "ChallanItemNew", "InvoiceFormat", "0000");
                string NoWithMask = no.ToString(mask);
                return NoWithMask;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        public int GetInvNo()
        {

            try
            {
                cn = objCmp.ConnectForReader(0);
                int RecId = 0;
                // Unlike GetRecId, there is no machine filter, so invoice numbers run in one
                // sequence per year across every machine, for type 'C' only.
                MySqlCommand objCmd = new MySqlCommand("select max(IM_InvNo) from challan_master where IM_Type='C' and IM_Year = @Year ", cn);
                objCmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader dr = objCmd.ExecuteReader();
                dr.Read();
                // An empty result gives NULL from MAX, so the first invoice of the year is 1;
                // otherwise the stored maximum plus one, for example 99 gives 100.
                if (dr.GetValue(0) is System.DBNull)
                {
                    RecId = 1;
                }
                else
                {
                    RecId = int.Parse(dr.GetValue(0).ToString());
                    RecId = RecId + 1;
                }
                dr.Close();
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
    }
}

/*
 * Represents one row of the reference_transaction table and also acts as the data-access object
 * for that table, so one class both carries the column values and loads or saves them. Saves pass
 * a record, marked with SaveFlag "New", to the AmiDataDL layer. Reads get a MySQL connection from
 * the Company object, run a query and build a fresh referenceT for each returned row. Failures are
 * caught inside each method, shown in a message box and, except in Read, written to the exception
 * log through ABM6_Global; read methods then return null. Each read overwrites the shared cn
 * field, so calls on one instance should not overlap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;

namespace ABM6_reference
{
    /// <summary>
    /// Derives from AmiData, which is why an instance can be assigned to an AmiData variable and
    /// handed to AmiDataDL.Save in TransferreferenceT.
    /// </summary>
    public class referenceT:AmiData
    {
        /// <summary>
        /// Supplies connections through ConnectForReader and is passed on to every referenceT the
        /// read methods create.
        /// </summary>
        private Company objCmp;
        /// <summary>
        /// Reassigned by every read method, twice in ReadAll, so it only ever holds the most recent
        /// connection.
        /// </summary>
        MySqlConnection cn;
        /// <summary>
        /// Persistence layer built in the constructor from the same Company and global objects;
        /// both save methods go through it.
        /// </summary>
        AmiDataDL ObjAmiDL;
        /// <summary>
        /// Rebuilt from scratch in each catch block as class name, method name, exception message
        /// and source.
        /// </summary>
        private String LogMessage = "";
        ABM6_Global oGlobal;

        /// <summary>
        /// Backing fields mirror the R_ columns. The read methods fill only the first eight;
        /// _R_Flag, _R_RecordNo and _ManualClear keep their defaults on any record loaded here.
        /// </summary>
        private Int64 _R_Id;
        private String _R_Type;
        private Int64 _R_RefId;
        private String _R_RefType;
        private Int32 _R_SrNo;
        private Int32 _R_AccId;
        private Double _R_Amt;
        private String _R_Sign;
        private String _R_Flag;
        private Int32 _R_RecordNo;
        private char _ManualClear;

        /// <summary>
        /// Every instance, including each row object built by the readers, gets its own AmiDataDL.
        /// </summary>
        public referenceT(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            // TableName is inherited from AmiData and is set here to the table this class reads
            // and writes.
            this.TableName = "reference_transaction";
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }
        public Int64 Id__R_Id
        {
            get { return _R_Id; }
            set { _R_Id = value; }
        }
        public String Type__R_Type
        {
            get { return _R_Type; }
            set { _R_Type = value; }
        }
        public Int64 RefId__R_RefId
        {
            get { return _R_RefId; }
            set { _R_RefId = value; }
        }
        public String RefType__R_RefType
        {
            get { return _R_RefType; }
            set { _R_RefType = value; }
        }
        public Int32 SrNo__R_SrNo
        {
            get { return _R_SrNo; }
            set { _R_SrNo = value; }
        }
        public Int32 AccId__R_AccId
        {
            get { return _R_AccId; }
            set { _R_AccId = value; }
        }
        public Double Amt__R_Amt
        {
            get { return _R_Amt; }
            set { _R_Amt = value; }
        }
        public String Sign__R_Sign
        {
            get { return _R_Sign; }
            set { _R_Sign = value; }
        }
        public String Flag__R_Flag
        {
            get { return _R_Flag; }
            set { _R_Flag = value; }
        }
        public Int32 RecordNo__R_RecordNo
        {
            get { return _R_RecordNo; }
            set { _R_RecordNo = value; }
        }
        public char ManualClear
        {
            set { this._ManualClear = value; }
            get { return this._ManualClear; }
        }
        /// <summary>
        /// Saves the record passed in, not this instance. Exceptions are swallowed, so a caller
        /// cannot tell from the return whether the row was written.
        /// </summary>
        public void Save(referenceT objRefTran)
        {
            try
            {
            // The flag is set right before the save call, and TransferreferenceT sets the same
            // flag for each item.
            objRefTran.SaveFlag = "New";
            ObjAmiDL.Save(objRefTran);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Saves the list items one at a time in list order. An empty list does nothing. If one
        /// save throws, the loop stops: earlier items stay saved, later ones are skipped, and a
        /// single message is shown.
        /// </summary>
        public void TransferreferenceT(List<referenceT> lstref)
        {
            try
            {
                AmiData obi = new AmiData();
                referenceT objref = new referenceT(objCmp,oGlobal);
                for (int i = 0; i < lstref.Count; i++)
                {
                    lstref[i].SaveFlag = "New";
                    // The item is stored through its AmiData base type because that is what the
                    // save call takes.
                    obi = lstref[i];
                    Int32 res = ObjAmiDL.Save(obi);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the row whose R_Id equals Id. If no row matches, the result is a new referenceT
        /// with default fields (Id 0, null strings), not null. If several rows match, each pass
        /// overwrites the same object, so the last row read wins.
        /// </summary>
        public referenceT Read(Int64 Id)
        {
            try
            {
                // Uses connection slot 0, the same slot ReadAll uses. The other readers use slot
                // 2.
                cn = objCmp.ConnectForReader(0);
                string qu = "select * from reference_transaction where R_Id =" + Id + " ";
                MySqlCommand cmd = new MySqlCommand(qu, cn);
                MySqlDataReader reader = cmd.ExecuteReader();

                referenceT retReftrans = new referenceT(objCmp, oGlobal);
                while (reader.Read())
                {
                    retReftrans.Id__R_Id = Convert.ToInt32(reader["R_Id"].ToString());
                    retReftrans.Type__R_Type = reader["R_Type"].ToString();
                    retReftrans.RefId__R_RefId = Convert.ToInt32(reader["R_RefId"].ToString());
                    retReftrans.RefType__R_RefType = reader["R_RefType"].ToString();
                    retReftrans.SrNo__R_SrNo = Convert.ToInt32(reader["R_SrNo"].ToString());
                    retReftrans.AccId__R_AccId = Convert.ToInt32(reader["R_AccId"].ToString());
                    retReftrans.Amt__R_Amt = Convert.ToDouble(reader["R_Amt"].ToString());
                    retReftrans.Sign__R_Sign = reader["R_Sign"].ToString();
                }

                reader.Close();
                return retReftrans;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this catch only shows the message and does not write
                // to the exception log.
                MessageBox.Show("Err ~ referenceTransaction_Read" + ex.Message + "Source:" + ex.Source);
                return null;
            }
        }
        /// <summary>
        /// Returns every row matching VRId as R_Id, RefId as R_RefId and Type as R_RefType,
        /// narrowed by R_Type only when EntryType is not empty. For example, EntryType "" leaves
        /// three conditions. A null EntryType passes the != "" test, so the R_Type clause is still
        /// added and bound to "".
        /// </summary>
        public List<referenceT> ReadAllNew (Int64 VRId,Int64 RefId,Double RAmt,string Type,string EntryType)
        {
            try
            {
                List<referenceT> lstRefTrans = new List<referenceT>();
                cn = objCmp.ConnectForReader(2);

                string qu = "Select * from reference_transaction where R_Id=" + VRId.ToString() + " ";
                // This test and the one before the parameter is added must stay identical;
                // otherwise the query has an unbound @EntryType or the command carries an unused
                // parameter.
                if (EntryType != "")
                {
                    qu = qu + " and R_Type = @EntryType ";
                    }

                qu = qu +" And R_RefId=" + RefId.ToString() + " and R_RefType=@RefType";
                
                MySqlCommand cmd = new MySqlCommand(qu, cn);
                if (EntryType != "")
                {
                    cmd.Parameters.AddWithValue("@EntryType", EntryType ?? "");
                }
                // The RefType parameter is always added because its placeholder is always part of
                // the query. A null Type is bound as "".
                cmd.Parameters.AddWithValue("@RefType", Type ?? "");
                MySqlDataReader reader;
                reader = cmd.ExecuteReader();

                // When no row matches, the loop never runs and an empty list, not null, is
                // returned.
                while (reader.Read())
                {
                    referenceT retReftrans = new referenceT(objCmp, oGlobal);
                    retReftrans.Id__R_Id = Convert.ToInt64(reader["R_Id"].ToString());
                    retReftrans.Type__R_Type = reader["R_Type"].ToString();
                    retReftrans.RefId__R_RefId = Convert.ToInt64(reader["R_RefId"].ToString());
                    retReftrans.RefType__R_RefType = reader["R_RefType"].ToString();
                    retReftrans.SrNo__R_SrNo = Convert.ToInt32(reader["R_SrNo"].ToString());
                    retReftrans.AccId__R_AccId = Convert.ToInt32(reader["R_AccId"].ToString());
                    retReftrans.Amt__R_Amt = Convert.ToDouble(reader["R_Amt"].ToString());
                    retReftrans.Sign__R_Sign = reader["R_Sign"].ToString();
                    lstRefTrans.Add(retReftrans);
                }
                reader.Close();
                return lstRefTrans;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns rows with R_Id = Id and R_RefType 'I', kept only if Id also appears as R_Id in a
        /// reference row whose R_Refid is Id, whose R_OrderId is RefId and whose R_Type is 'RCPT'.
        /// Because the outer filter already fixes R_Id, the subquery acts as a yes-or-no gate on
        /// that one id.
        /// </summary>
        public List<referenceT> ReadAllNew_ForDebitNote(Int64 Id, Int64 RefId, Double RAmt,string Type)
        {
            try
            {
                List<referenceT> lstRefTrans = new List<referenceT>();
                cn = objCmp.ConnectForReader(2);
                string qu = "Select * from reference_transaction where R_Id = " + Id + "";
                qu += " and R_Id in (select R_Id from  reference where R_OrderId = " + RefId + " and R_Refid = " + Id + " and R_Type = 'RCPT') ";
              
                qu += "  and R_RefType='I'";
                
                MySqlCommand cmd = new MySqlCommand(qu, cn);
                MySqlDataReader reader;
                reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    referenceT retReftrans = new referenceT(objCmp, oGlobal);
                    retReftrans.Id__R_Id = Convert.ToInt64(reader["R_Id"].ToString());
                    retReftrans.Type__R_Type = reader["R_Type"].ToString();
                    retReftrans.RefId__R_RefId = Convert.ToInt64(reader["R_RefId"].ToString());
                    retReftrans.RefType__R_RefType = reader["R_RefType"].ToString();
                    retReftrans.SrNo__R_SrNo = Convert.ToInt32(reader["R_SrNo"].ToString());
                    retReftrans.AccId__R_AccId = Convert.ToInt32(reader["R_AccId"].ToString());
                    retReftrans.Amt__R_Amt = Convert.ToDouble(reader["R_Amt"].ToString());
                    retReftrans.Sign__R_Sign = reader["R_Sign"].ToString();
                    lstRefTrans.Add(retReftrans);
                }
                reader.Close();
                return lstRefTrans;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Mirrors the debit-note reader, but the outer filter is on R_RefId rather than R_Id, the
        /// subquery requires R_Type 'PYMT', and rows must have R_RefType 'P'. This lets several
        /// R_Id values come back, one for each qualifying reference row.
        /// </summary>
        public List<referenceT> ReadAllNew_ForCreditNote(Int64 Id, Int64 RefId, Double RAmt, string Type)
        {
            try
            {
                List<referenceT> lstRefTrans = new List<referenceT>();
                cn = objCmp.ConnectForReader(2);
                string qu = "Select * from reference_transaction where R_RefId = " + Id + "";
                qu += " and R_Id in (select R_Id from  reference where R_OrderId = " + RefId + " and R_Refid = " + Id + " and R_Type = 'PYMT') ";

                qu += "  and R_RefType='P'";
                
                MySqlCommand cmd = new MySqlCommand(qu, cn);
                MySqlDataReader reader;
                reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    referenceT retReftrans = new referenceT(objCmp, oGlobal);
                    retReftrans.Id__R_Id = Convert.ToInt64(reader["R_Id"].ToString());
                    retReftrans.Type__R_Type = reader["R_Type"].ToString();
                    retReftrans.RefId__R_RefId = Convert.ToInt64(reader["R_RefId"].ToString());
                    retReftrans.RefType__R_RefType = reader["R_RefType"].ToString();
                    retReftrans.SrNo__R_SrNo = Convert.ToInt32(reader["R_SrNo"].ToString());
                    retReftrans.AccId__R_AccId = Convert.ToInt32(reader["R_AccId"].ToString());
                    retReftrans.Amt__R_Amt = Convert.ToDouble(reader["R_Amt"].ToString());
                    retReftrans.Sign__R_Sign = reader["R_Sign"].ToString();
                    lstRefTrans.Add(retReftrans);
                }
                reader.Close();
                return lstRefTrans;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        /// <summary>
        /// Builds the transaction list for a (VRId, RefId) pair and pads it so its amounts reach
        /// the total recorded in the reference table. It counts matching reference rows, sums their
        /// R_Amt into RAmt and, only when the count is above zero, lists the transaction rows plus
        /// one balancing row for any shortfall. With no matching reference rows it returns an empty
        /// list.
        /// </summary>
        public List<referenceT> ReadAll(Int64 VRId, Int64 RefId, Double RAmt)
        {
            try
            {
                List<referenceT> lstRefTrans = new List<referenceT>();
                cn = objCmp.ConnectForReader(0);

                string qu = "Select count(*) NoOfRecs from reference where R_Id=" + VRId.ToString() + " And R_RefId=" + RefId.ToString();
                MySqlCommand cmd69 = new MySqlCommand(qu, cn);
                // The count comes back as a scalar, so it is converted through its string form to
                // an int.
                int Recs = int.Parse(cmd69.ExecuteScalar().ToString());

                // The count command ran on the earlier connection; the sum query and the
                // transaction query both use this one.
                cn = objCmp.ConnectForReader(0);

                qu = "Select Sum(R_Amt) from reference where R_RefId=" + RefId.ToString();
                qu = qu + " And R_Id=" + VRId.ToString();
                MySqlCommand cmd72 = new MySqlCommand(qu, cn);
                MySqlDataReader reader72 = cmd72.ExecuteReader();

                // A SUM with no matching rows still yields one row holding NULL. The null check
                // below then keeps the RAmt the caller passed in.
                if (reader72.HasRows != false)
                {
                    reader72.Read();
                    if (reader72[0] != null && reader72[0] != DBNull.Value)
                    {
                        RAmt = Convert.ToDouble(reader72[0].ToString());
                    }
                }
                reader72.Close();
                reader72.Dispose();

                // Transactions are loaded only after reader72 is closed, because a MySQL
                // connection allows one open reader at a time and the next command runs on the
                // same connection.
                if (Recs > 0)
                {
                    qu = "Select * from reference_transaction where R_Id=" + VRId.ToString();
                    qu = qu + " And R_RefId=" + RefId.ToString();
                    MySqlCommand cmd = new MySqlCommand(qu, cn);
                    MySqlDataReader reader;
                    reader = cmd.ExecuteReader();

                    Double Amt = 0;
                    while (reader.Read())
                    {
                        referenceT retReftrans = new referenceT(objCmp, oGlobal);
                        retReftrans.Id__R_Id = Convert.ToInt64(reader["R_Id"].ToString());
                        retReftrans.Type__R_Type = reader["R_Type"].ToString();
                        retReftrans.RefId__R_RefId = Convert.ToInt64(reader["R_RefId"].ToString());
                        retReftrans.RefType__R_RefType = reader["R_RefType"].ToString();
                        retReftrans.SrNo__R_SrNo = Convert.ToInt32(reader["R_SrNo"].ToString());
                        retReftrans.AccId__R_AccId = Convert.ToInt32(reader["R_AccId"].ToString());
                        retReftrans.Amt__R_Amt = Convert.ToDouble(reader["R_Amt"].ToString());
                        retReftrans.Sign__R_Sign = reader["R_Sign"].ToString();
                        Amt += retReftrans.Amt__R_Amt;
                        lstRefTrans.Add(retReftrans);
                    }
                    // Shortfall between the reference total and the transaction rows. For example,
                    // a sum of 1000 against rows of 300 and 450 gives 250, which becomes the
                    // amount of one extra row.
                    Double TAmt = 0;
                    TAmt = RAmt - Amt;
                    // When the rows already meet or exceed the total (TAmt of 0 or less), no extra
                    // row is added.
                    if (TAmt > 0)
                    {
                        // The extra row exists only in the returned list and is not saved. Its
                        // type, sign and number fields are fixed values set here, not read from
                        // the table.
                        referenceT retReftrans = new referenceT(objCmp, oGlobal);
                        retReftrans.Id__R_Id = Convert.ToInt32(VRId);
                        retReftrans.Type__R_Type = "RCPT";
                        retReftrans.RefId__R_RefId = Convert.ToInt32(RefId);
                        retReftrans.RefType__R_RefType = "I";
                        retReftrans.SrNo__R_SrNo = 9;
                        retReftrans.AccId__R_AccId = 9999;
                        retReftrans.Amt__R_Amt = TAmt;
                        retReftrans.Sign__R_Sign = "C";
                        lstRefTrans.Add(retReftrans);                        
                    }                                        
                    reader.Close();
                }
                
                // Also reached when Recs is zero, which returns the empty list without querying
                // reference_transaction.
                return lstRefTrans;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
    }
}

/*
 * Reads and writes stock_master rows, where one stock voucher is the set of rows sharing S_Id and
 * S_VoucherType. New vouchers take a RecId from GetRecId and an Id from GetId, and
 * SaveFor_StockVoucher stamps both on every line before handing each line to ObjAmiDL.Save. Edits
 * delete the old rows through DeleteStockVoucher and insert the lines again, and the item's stock
 * is recalculated through UpdateopeningClosing_Stock after each save or delete. The read methods
 * return vouchers as StockMaster lists or DataTables with in and out totals, and the Read_Stock
 * methods compute item balances and save them as one balancing voucher. Methods catch their errors
 * and show them in a message box instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;
using System.Reflection;

namespace ABM6_Voucher.Defination
{
    /// <summary>
    /// An instance plays two roles: its properties carry one voucher line, and its methods query
    /// and save through the Company and global objects given to the constructor. The read methods
    /// create new instances with the same two objects, so any returned line can call these methods
    /// in turn.
    /// </summary>
    public class StockMaster : AmiData
    {
        /// <summary>
        /// Gives out connections through ConnectForReader and supplies CurrentYear for the year
        /// filters, MyYear for the front of GetId, and Year2 for the fallback bill date.
        /// </summary>
        private Company objCmp;
        /// <summary>
        /// Shared by all the query methods; each one overwrites it with a fresh ConnectForReader
        /// result, so a connection opened by one method is not the one the next method uses.
        /// </summary>
        private MySqlConnection cn;
        /// <summary>
        /// Supplies the machine number MacId, the CompanyIni path read by GetId and
        /// GetInvoiceNumber, and objLog, which receives error text in two of the methods.
        /// </summary>
        private LorraTor.ABM6_Global oGlobal;
        /// <summary>
        /// Built once per instance. Every line and stock_reference row is saved through it, and it
        /// is passed on to UpdateopeningClosing_Stock.
        /// </summary>
        private AmiDataDL ObjAmiDL;
        /// <summary>
        /// Holds the error text built in Save_StockmasterToStockreference_ZENVATEC and
        /// Max_SerialNo, so the same text is both shown and written to the log.
        /// </summary>
        private string LogMessage = "";
        /// <summary>
        /// Sets the base TableName to stock_master. Every instance, including each line object
        /// later cast to AmiData and passed to ObjAmiDL.Save, carries this name.
        /// </summary>
        public StockMaster(Company ObjC, LorraTor.ABM6_Global OG)
        {
            base.TableName = "stock_master";
            objCmp = ObjC;
            ObjAmiDL = new AmiDataDL(ObjC, OG);
            oGlobal = OG;
        }
        /// <summary>
        /// Each property name ends, after the double underscore, in the stock_master column it
        /// mirrors, as Id__S_Id does for S_Id. The reader methods copy those columns into these
        /// properties.
        /// </summary>
        public long Id__S_Id { get; set; }
        public int MacId__S_MacId { get; set; }
        public int RecId__S_RecId { get; set; }
        /// <summary>
        /// Compared as text with objCmp.CurrentYear in GetRecId, GetInvNo and
        /// IsDuplicate_InvoiceNo, so year filtering only matches rows whose stored text equals
        /// CurrentYear.
        /// </summary>
        public string Year__S_Year { get; set; }
        public DateTime EntryDate__S_EntryDate { get; set; }
        public DateTime ModifiedDate__S_ModifiedDate { get; set; }
        public DateTime Date__S_Date { get; set; }
        /// <summary>
        /// Kept as text, but GetInvNo and the readers parse it as a number. GetInvNo reads it as a
        /// 16-bit value, and the list readers reformat it through GetInvoiceNumber.
        /// </summary>
        public string EntryNo__S_EntryNo { get; set; }
        public int SrNo__S_SrNo { get; set; }
        /// <summary>
        /// Set per unit in SaveFor_StockVoucher_ZENVATEC from Max_SerialNo, then copied to
        /// SR_SerialNo in stock_reference.
        /// </summary>
        public long SerialNo__S_SerialNo { get; set; }
        public string VoucherType__S_VoucherType { get; set; }
        public string BillNo__S_BillNo { get; set; }
        public string StrBillNo__S_StrBillNo { get; set; }
        public long AccId__S_AccId { get; set; }
        public long ItemId__S_ItemId { get; set; }
        public int UnitId__S_UnitId { get; set; }
        public long ItemId2__S_ItemId2 { get; set; }
        public long SalesAccId__S_SalesAccId { get; set; }
        /// <summary>
        /// The quantity is stored as a positive amount, and QtySign carries the direction: '+' rows
        /// count as stock in and '-' rows as stock out in every sum this class runs.
        /// </summary>
        public double Qty__S_Qty { get; set; }
        public char QtySign__S_QtySign { get; set; }
        public string Remarks__S_Remarks { get; set; }
        public double Rate__S_Rate { get; set; }
        public string RollNo__S_RollNo { get; set; }
        public string Category__S_Category { get; set; }
        public string Size__S_Size { get; set; }
        public string Godown__S_Godown { get; set; }
        public string RackNo__S_RackNo { get; set; }
        public string Color__S_Color { get; set; }
        public string Extra1__S_Extra1 { get; set; }
        public string Extra2__S_Extra2 { get; set; }
        public string Extra3__S_Extra3 { get; set; }
        public string VchFlag__S_VchFlag { get; set; }
        public string Cleared__S_Cleared { get; set; }
        public string Add1__S_Add1 { get; set; }
        public string Add2__S_Add2 { get; set; }
        public string Add3__S_Add3 { get; set; }
        public string Add4__S_Add4 { get; set; }
        public string Add5__S_Add5 { get; set; }
        public string Add6__S_Add6 { get; set; }
        public string Add7__S_Add7 { get; set; }
        public string Add8__S_Add8 { get; set; }
        public string Add9__S_Add9 { get; set; }
        public string LrNo__S_LrNo { get; set; }
        public double RcvdStock__S_RcvdStock { get; set; }
        /// <summary>
        /// Per-size quantity columns. In this code only S through 4XL are filled, by
        /// Read_Stock_Zenvatec, with signed balances.
        /// </summary>
        public double XS__S_XS { get; set; }
        public double S__S_S { get; set; }
        public double M__S_M { get; set; }
        public double L__S_L { get; set; }
        public double XL__S_XL { get; set; }
        public double TwoXL__S_2XL { get; set; }
        public double ThreeXL__S_3XL { get; set; }
        public double FourXL__S_4XL { get; set; }
        public double FiveXL__S_5XL { get; set; }
        public double SixXL__S_6XL { get; set; }
        public double SevenXL__S_7XL { get; set; }
        public double EightXL__S_8XL { get; set; }
        public double NineXL__S_9XL { get; set; }
        public double TenXL__S_10XL { get; set; }
        public double FREESIZE__S_FREESIZE { get; set; }
        public int Level_S_Level { get; set; }
        public string ColorIds__S_ColorIds { get; set; }
        /// <summary>
        /// These fields have no stock_master column of their own. The readers fill them from joined
        /// tables (ItemName, ItemName2, AccName), from summed quantities (InQty, OutQty, Closing),
        /// or from the formatted entry number (stockno).
        /// </summary>
        public string ItemName { get; set; }
        public string ItemName2 { get; set; }
        public string AccName { get; set; }
        public string SalesAccName { get; set; }
        /// <summary>
        /// Validate_Edit_StockInward adds to InQty and OutQty instead of setting them, and then
        /// sets Closing to InQty minus OutQty.
        /// </summary>
        public double InQty { get; set; }
        public double Closing { get; set; }
        public double OutQty { get; set; }
        public string stockno { get; set; }
        public double Opening { get; set; }


        #region ********** User Define Function *********
        //  This Function is Used for Getting Max Rec Id For Single Company
        public int GetRecId(string Flag)
        {
            // Gives the next RecId as the highest existing one plus 1. Only rows with the same
            // voucher type, this machine's MacId and the current year count, so each machine
            // numbers its own vouchers per type and year. Example: a highest RecId of 41 gives 42.
            // With no rows, MAX returns NULL and the result is 1. Any error returns 0.
            try
            {
                int RecId = 0;
                cn = objCmp.ConnectForReader(0);
                // MacId and the year are written into the SQL text, while the voucher type goes in
                // as the @VoucherType parameter.
                MySqlCommand cmd = new MySqlCommand("select max(S_RecId) from stock_master where S_VoucherType=@VoucherType and S_MacId=" + oGlobal.MacId + " and S_Year = '" + objCmp.CurrentYear + "'", cn);
                cmd.Parameters.AddWithValue("@VoucherType", Flag);
                MySqlDataReader DbRead;
                DbRead = cmd.ExecuteReader();
                DbRead.Read();
                // MAX over no matching rows yields one row holding DBNull rather than no row, so
                // Read always succeeds and this check starts the numbering at 1.
                if (DbRead.GetValue(0) is DBNull)
                {
                    RecId = 1;
                }
                else
                {
                    // The MAX value is read through its text form and parsed as int before 1 is
                    // added.
                    RecId = int.Parse(DbRead.GetValue(0).ToString());
                    RecId++;
                }
                // Both the reader and the connection are closed on success. On an exception they
                // are left to the catch, which only shows the message.
                DbRead.Close();
                cn.Close();
                return RecId;
            }
            catch (Exception e)
            {
                MessageBox.Show("Err ~ StockMaster_GetRecId : " + e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Builds a voucher Id from three parts: the year number, a prefix of 2 followed by the
        /// two-digit machine number, and the RecId padded to MasterIdDigits places. Example with
        /// MacId 3, 5 digits and RecId 7: the prefix is 203, 203 × 100000 + 7 = 20300007, and
        /// MyYear is then written in front as text, so a MyYear of 24 would give 2420300007. Any
        /// error returns 0.
        /// </summary>
        public long GetId(int RecId)
        {
            try
            {
                long Id;
                // A MacId below 10 gets a 0 pad, so the machine part has two digits: 3 becomes 203
                // and 12 becomes 212. A MacId of 100 or more gives a longer prefix, such as 2100.
                int MacId = 2;
                if (oGlobal.MacId < 10)
                    MacId = int.Parse((MacId + "0" + oGlobal.MacId.ToString()));
                else
                    MacId = int.Parse((MacId + oGlobal.MacId.ToString()));
                // The RecId width comes from the Common section's MasterIdDigits INI key, with 5
                // as the default. RecId has to stay below 10 to that power, or it adds into the
                // prefix digits: with prefix 203, RecId 100000 gives 20400000.
                int digits = Convert.ToInt32(ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "MasterIdDigits", "5"));
                long pow = Convert.ToInt64(Math.Pow(10, digits));
                // MacId is int and pow is long, so the product is computed in long and does not
                // wrap for the usual prefix sizes.
                Id = MacId * pow + RecId;

                // The year is prefixed by string concatenation rather than arithmetic, so the
                // year's digit count sets how long the final number is. A value past the long
                // range makes long.Parse throw, and the catch returns 0.
                string k = objCmp.MyYear.ToString() + Id.ToString();
                Id = long.Parse(k);
                return Id;
            }
            catch (Exception e)
            {
                MessageBox.Show("Err ~ StockMaster_GetId : " + e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Gives the next entry number for a voucher type in the current year. It scans every
        /// S_EntryNo, keeps the largest as a 16-bit number, and adds 1. Unlike GetRecId, it counts
        /// rows from all machines. Example: entries 3, 9 and 5 give 10, and no rows give 1. Any
        /// error returns 0.
        /// </summary>
        public int GetInvNo(string StrType)
        {
            MySqlDataReader DbRead = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strSqlCmd;
                strSqlCmd = "select S_EntryNo from stock_master where S_VoucherType=@VoucherType and S_Year = '" + objCmp.CurrentYear + "' ";
                MySqlCommand cmd = new MySqlCommand(strSqlCmd, cn);
                cmd.Parameters.AddWithValue("@VoucherType", StrType);
                DbRead = cmd.ExecuteReader();
                int l = 0;
                short res = 0;
                short r; r = 0;
                while (DbRead.Read())
                {
                    // An empty or null entry skips the conversion, and r keeps the previous row's
                    // value. That value cannot raise res above what it already holds, so such rows
                    // have no effect.
                    if (!(DbRead["S_EntryNo"] == null) && DbRead["S_EntryNo"].ToString() != "")
                    {
                        // Convert.ToInt16 throws on a value above 32767 or on non-numeric text,
                        // and the catch then returns 0.
                        r = Convert.ToInt16(DbRead["S_EntryNo"].ToString());
                    }
                    if (res <= r) res = r;
                    l++;
                }

                // When the largest entry is exactly 32767, adding 1 falls outside Int16 and
                // throws, which also ends in a return of 0.
                res = Convert.ToInt16(res + 1);
                DbRead.Close();
                return res;
            }
            catch (Exception e)
            {
                MessageBox.Show("Err ~ StockMaster_GetInvNo : " + e.Message);
                // The reader is closed here on failure because the success path closes it only
                // after the loop completes.
                if (DbRead != null) DbRead.Close();
                return 0;
            }
        }
        /// <summary>
        /// Formats an entry number with the InvoiceFormat key of the StockVoucherNew INI section,
        /// using "00000" as the default. That default pads with zeros, so 42 becomes "00042", while
        /// a longer number such as 123456 keeps all its digits. Returns null if formatting fails.
        /// </summary>
        public string GetInvoiceNumber(long no)
        {
            try
            {
                string fmt;
                fmt = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "StockVoucherNew", "InvoiceFormat", "00000");
                string str = no.ToString(fmt);
                return str;
            }
            catch (Exception e)
            {
                MessageBox.Show("Err ~ StockMaster_GetInvoiceNumber : " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Writes all lines as one voucher: each line gets the same Id, RecId and MacId and is
        /// saved with SaveFlag "New". For "New", RecId and Id are generated, and the GvId and RecId
        /// passed in are ignored. Otherwise the passed values are kept and the old rows are deleted
        /// first. Returns the value of the last Save call, so an empty list returns 0, as does any
        /// error.
        /// </summary>
        public long SaveFor_StockVoucher(List<StockMaster> lstStockmaster, string SaveFlag, string VType, long GvId, int RecId, int MacId)
        {
            try
            {
                AmiData obj = new AmiData();
                long Id = 0;
                long Result = 0;
                int RecIdGen = 0;
                // An empty type becomes "S". The same type string then drives both GetRecId and
                // DeleteStockVoucher, so lines are numbered and deleted within that type.
                if (VType == "") VType = "S";
                int i = 0;
                if (SaveFlag == "New")
                {
                    // GetRecId has to run before GetId because the Id embeds the RecId. If
                    // GetRecId fails and returns 0, GetId still builds an Id from RecId 0.
                    RecIdGen = GetRecId(VType);
                    GvId = GetId(RecIdGen);
                    i = 0;
                    for (i = 0; i <= lstStockmaster.Count - 1; i++)
                    {
                        lstStockmaster[i].MacId__S_MacId = oGlobal.MacId;
                        lstStockmaster[i].RecId__S_RecId = RecIdGen;
                        lstStockmaster[i].Id__S_Id = GvId;
                        // Even in the update branch every line is inserted as "New", because the
                        // delete below has already removed the voucher's earlier rows.
                        lstStockmaster[i].SaveFlag = "New";
                        obj = (AmiData)lstStockmaster[i];
                        Result = ObjAmiDL.Save(obj);
                        // The item's stock is recalculated after each line, so an item that
                        // appears on several lines is recalculated once per line.
                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(lstStockmaster[i].ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);
                    }
                }
                else  // To Update Stock Voucher in this Situation we have to delete all Item Then save updated Item again 
                {
                    // The delete removes this Id's stock_master and stock_reference rows and
                    // recalculates the items they held. An item dropped from the edited voucher is
                    // therefore still brought up to date.
                    DeleteStockVoucher(GvId, VType);
                    i = 0;
                    for (i = 0; i <= lstStockmaster.Count - 1; i++)
                    {
                        // The update keeps the voucher's original MacId and RecId, so these stay
                        // in step with the digits already built into GvId.
                        lstStockmaster[i].MacId__S_MacId = MacId;
                        lstStockmaster[i].RecId__S_RecId = RecId;
                        lstStockmaster[i].Id__S_Id = GvId;
                        lstStockmaster[i].SaveFlag = "New";
                        obj = (AmiData)lstStockmaster[i];
                        Result = ObjAmiDL.Save(obj);
                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(lstStockmaster[i].ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);
                    }
                }
                // Only the last line's Save result comes back. Earlier results are overwritten in
                // the loop.
                return Result;
            }
            catch (Exception e)
            {
                MessageBox.Show("Err ~stockmaster~ SaveFor_StockVoucher" + e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Works like SaveFor_StockVoucher, but each line is expanded into one row per unit, with
        /// Qty 1 and its own serial number, and each unit row is also copied into stock_reference.
        /// Returns the voucher Id GvId rather than a Save result, or 0 on error.
        /// </summary>
        public long SaveFor_StockVoucher_ZENVATEC(List<StockMaster> lstStockmaster, string SaveFlag, string VType, long GvId, int RecId, int MacId)
        {
            try
            {
                long res = 0;
                if (VType == "") VType = "S";
                int i = 0;
                if (SaveFlag == "New")
                {
                    // For a new voucher, the RecId and GvId parameters are overwritten with
                    // freshly generated values before the loop stamps them on the lines.
                    RecId = GetRecId(VType);
                    GvId = GetId(RecId);
                }
                else  // To Update Stock Voucher in this Situation we have to delete all Item Then save updated Item again 
                {
                    // The delete clears both the stock_master and stock_reference rows of this Id
                    // and type, so the old unit rows and their serials are gone before new serials
                    // are taken.
                    DeleteStockVoucher(GvId, VType);
                }

                for (i = 0; i <= lstStockmaster.Count - 1; i++)
                {
                    // A new voucher takes the current machine's MacId, and an update keeps the
                    // MacId parameter, like SaveFor_StockVoucher.
                    lstStockmaster[i].MacId__S_MacId = SaveFlag == "New" ? oGlobal.MacId : MacId;
                    lstStockmaster[i].RecId__S_RecId = RecId;
                    lstStockmaster[i].Id__S_Id = GvId;
                    lstStockmaster[i].SaveFlag = "New";

                    // Max_SerialNo is read once per line, and k then counts up locally, so a
                    // line's units get consecutive serials. Example: a maximum of 10 gives 11, and
                    // Qty 3 gives 11, 12 and 13. Once those reference rows are saved, the next
                    // line's read returns 14.
                    int k = Max_SerialNo(lstStockmaster[i].ItemId__S_ItemId);
                    // q is taken before the loop because Qty is set to 1 inside it. A fractional q
                    // such as 2.5 runs j = 0, 1 and 2, giving three rows. Zero or a negative value
                    // gives none, but the item update below still runs.
                    double q = lstStockmaster[i].Qty__S_Qty;
                    for (int j = 0; j < q; j++)
                    {
                        lstStockmaster[i].SerialNo__S_SerialNo = k;
                        lstStockmaster[i].SaveFlag = "New";
                        lstStockmaster[i].WhereCondition = "";
                        AmiData obj = new AmiData();
                        // obj and the list entry are the same object, so the Qty of 1 set on the
                        // next line is what Save writes.
                        obj = (AmiData)lstStockmaster[i];
                        // After the first unit, the caller's line object holds Qty 1, and its
                        // original quantity is no longer on the object.
                        lstStockmaster[i].Qty__S_Qty = 1;
                        ObjAmiDL.Save(obj);
                        StockMaster ObjInvoice = new StockMaster(objCmp, oGlobal);
                        // ObjInvoice ends up pointing at the same line, so the reference row
                        // receives this unit's serial number and its Qty of 1.
                        ObjInvoice = lstStockmaster[i];
                        Save_StockmasterToStockreference_ZENVATEC(ref ObjInvoice);
                        k++;
                    }
                    // The item is recalculated once per line, after all of its unit rows and
                    // reference rows are written.
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(lstStockmaster[i].ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);
                }
                res = GvId;
                return res;
            }
            catch (Exception e)
            {
                MessageBox.Show("Err ~stockmaster~ SaveFor_StockVoucher" + e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Copies one stock_master line into a new stock_reference row with ProcessType "+" and
        /// Clear "F". That "+" type is what Max_SerialNo searches when it hands out the next
        /// serial. A null BillNo or VoucherType makes ToString throw; the error is then shown and
        /// logged, and no reference row is saved.
        /// </summary>
        public void Save_StockmasterToStockreference_ZENVATEC(ref StockMaster ObjInvoice)
        {
            try
            {
                Stockreference ObjStk = new Stockreference();
                ObjStk.Id__SR_Id = ObjInvoice.Id__S_Id;
                ObjStk.MacId__SR_MacId = ObjInvoice.MacId__S_MacId;
                ObjStk.RecId__SR_RecId = ObjInvoice.RecId__S_RecId;
                ObjStk.Date__SR_Date = ObjInvoice.Date__S_Date;
                ObjStk.Year__SR_Year = ObjInvoice.Year__S_Year;
                ObjStk.InvNo__SR_InvNo = ObjInvoice.EntryNo__S_EntryNo;
                ObjStk.AccId__SR_AccId = ObjInvoice.AccId__S_AccId;
                ObjStk.InvNo__SR_InvNo = ObjInvoice.EntryNo__S_EntryNo.ToString();
                ObjStk.RefNo__SR_RefNo = ObjInvoice.BillNo__S_BillNo.ToString();
                ObjStk.Type__SR_Type = ObjInvoice.VoucherType__S_VoucherType.ToString();
                ObjStk.SrNo__SR_SRNo = int.Parse(ObjInvoice.SrNo__S_SrNo.ToString());
                ObjStk.ItemId__SR_ItemId = long.Parse(ObjInvoice.ItemId__S_ItemId.ToString());
                ObjStk.Remarks__SR_Remarks = ObjInvoice.Remarks__S_Remarks;
                // Optional text fields are copied only when present, so null ones stay unset on
                // the reference row instead of throwing.
                if (ObjInvoice.Size__S_Size != null)
                    ObjStk.Size__SR_Size = ObjInvoice.Size__S_Size.ToString();
                if (ObjInvoice.Godown__S_Godown != null)
                    ObjStk.Godown__SR_Godown = ObjInvoice.Godown__S_Godown.ToString();
                if (ObjInvoice.RackNo__S_RackNo != null)
                    ObjStk.RackNo__SR_RackNo = ObjInvoice.RackNo__S_RackNo.ToString();
                if (ObjInvoice.Color__S_Color != null)
                    ObjStk.Color__SR_Color = ObjInvoice.Color__S_Color.ToString();
                if (ObjInvoice.ColorIds__S_ColorIds != null)
                    ObjStk.ColorIds__SR_ColorIds = ObjInvoice.ColorIds__S_ColorIds.ToString();
                ObjStk.Rate__SR_Rate = ObjInvoice.Rate__S_Rate;
                ObjStk.Qty__SR_Qty = ObjInvoice.Qty__S_Qty;
                // Every row written here is marked "+", so each unit saved by the ZENVATEC save
                // counts toward the next Max_SerialNo.
                ObjStk.ProcessType__SR_ProcessType = "+";

                ObjStk.SerialNo__SR_SerialNo = ObjInvoice.SerialNo__S_SerialNo;
                ObjStk.Clear__SR_Clear = "F";
                ObjStk.SaveFlag = "New";
                ObjStk.WhereCondition = "";
                AmiData obj = new AmiData();
                obj = (AmiData)ObjStk;
                ObjAmiDL.Save(obj);
            }
            catch (Exception e)
            {
                // The message names the runtime class and this method through reflection, and the
                // same text goes to both the message box and the exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Returns the highest SR_SerialNo among "+" rows of stock_reference plus 1, or 1 when
        /// there are none. ItemId is not part of the query, so the numbering runs across all items.
        /// An error also returns 1, the same value as an empty table.
        /// </summary>
        public int Max_SerialNo(long ItemId)
        {
            try
            {
                string SqlCmd;
                SqlCmd = " select max(SR_serialNo) from stock_reference where SR_ProcessType = '+' ";
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand(SqlCmd, cn);
                MySqlDataReader DbRead;
                DbRead = cmd.ExecuteReader();
                int i = 0;
                DbRead.Read();
                if (DbRead.GetValue(0) is DBNull)
                {
                    i = 1;
                }
                else
                {
                    // MAX is read through its text form and parsed as int, so a stored serial
                    // above the int range throws and ends in the return of 1.
                    i = int.Parse(DbRead.GetValue(0).ToString());
                    i++;
                }
                DbRead.Close();
                return i;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 1;

            }
        }

        /// <summary>
        /// Returns one StockMaster per 'S' voucher in the date range, after the optional
        /// entry-range, bill and flag filters. Each voucher carries the summed '+' quantity as
        /// InQty and the summed '-' quantity as OutQty. Returns null on any error.
        /// </summary>
        public List<StockMaster> ReadAll_ForStockVoucher(DateTime Fdate, DateTime Tdate, string StrStartNum, string StrEndNum, string BillNo, string VchFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<StockMaster> lstStk = new List<StockMaster>();
                string SqlCmd = "";
                int Qty = 0;
                Qty = SqlCmd.Length;
                Qty = Qty - 1;
                // Both dates are written into the SQL as yyyy/MM/dd text literals, and BETWEEN
                // includes both ends.
                string dt1 = Fdate.ToString("yyyy/MM/dd");
                string dt2 = Tdate.ToString("yyyy/MM/dd");
                // Query A keeps only type 'S' rows and groups them by S_ID, giving one row per
                // voucher. Its other columns come from one of that voucher's lines.
                SqlCmd = "select * from (SELECT * FROM stock_master WHERE S_VOUCHERTYPE = 'S'  ";
                // The entry range applies only when both bounds are given. A single bound is
                // ignored.
                if (StrStartNum != "" && StrEndNum != "")
                {
                    SqlCmd = SqlCmd + " and S_EntryNo between  (@StartNum) and (@EndNum)   ";
                }
                if (BillNo != "")
                {
                    // The bill number is wrapped in % on both sides, so it matches anywhere in
                    // S_BillNo: "12" matches "A123".
                    SqlCmd = SqlCmd + " AND S_BillNo like @BillNo";
                }
                if (VchFlag != "")
                {
                    SqlCmd = SqlCmd + " AND S_VchFlag  =  @VchFlag";
                }
                // The year filter is added only when the whole range lies inside the company's
                // FromDate to ToDate. A wider range searches every year by date alone.
                if (Company.FromDate <= Fdate && Tdate <= Company.ToDate)
                {
                    SqlCmd = SqlCmd + " And S_Year = '" + objCmp.CurrentYear + "' ";
                }
                SqlCmd = SqlCmd + " And S_Date BETWEEN ('" + dt1 + "') and ('" + dt2 + "')";
                SqlCmd = SqlCmd + "   GROUP BY S_ID order By S_Date ) A LEFT JOIN ";
                // B and C sum over every 'S' row of each voucher, regardless of the filters on A.
                // The LEFT JOINs keep vouchers that have no '+' or no '-' rows, and those get NULL
                // sums.
                SqlCmd = SqlCmd + " (SELECT SUM(S_QTY) INQTY,S_ID BID FROM stock_master WHERE S_VOUCHERTYPE = 'S' AND S_QTYSIGN = '+' GROUP BY S_ID )B ON A.S_ID = B.BID  LEFT JOIN ";
                SqlCmd = SqlCmd + " (SELECT SUM(S_QTY) OUTQTY,S_ID CID FROM stock_master WHERE S_VOUCHERTYPE = 'S' AND S_QTYSIGN = '-' GROUP BY S_ID)C ON A.S_ID = C.CID ";
                MySqlCommand cmd = new MySqlCommand(SqlCmd, cn);
                cmd.Parameters.AddWithValue("@StartNum", StrStartNum);
                cmd.Parameters.AddWithValue("@EndNum", StrEndNum);
                cmd.Parameters.AddWithValue("@BillNo", "%" + BillNo + "%");
                cmd.Parameters.AddWithValue("@VchFlag", VchFlag);
                MySqlDataReader DbRead;
                DbRead = cmd.ExecuteReader();
                while (DbRead.Read())
                {
                    StockMaster lst = new StockMaster(objCmp, oGlobal);
                    // Both totals start at 0, and NULL from the LEFT JOIN leaves them at 0 because
                    // the checks below skip empty values.
                    lst.InQty = 0;
                    lst.OutQty = 0;
                    lst.Id__S_Id = Convert.ToInt64(DbRead["S_Id"].ToString());
                    lst.MacId__S_MacId = Convert.ToInt32(DbRead["S_MacId"].ToString());
                    lst.RecId__S_RecId = Convert.ToInt32(DbRead["S_RecId"].ToString());
                    lst.VoucherType__S_VoucherType = DbRead["S_VoucherType"].ToString();
                    int no = Convert.ToInt32(DbRead["S_EntryNo"].ToString());
                    // The entry number is reformatted for display through GetInvoiceNumber.
                    // Non-numeric text in S_EntryNo throws, and the whole method then returns
                    // null.
                    lst.EntryNo__S_EntryNo = GetInvoiceNumber(no);
                    if (DbRead["S_Date"] != null && DbRead["S_Date"].ToString() != "")
                    {
                        lst.Date__S_Date = Convert.ToDateTime(DbRead["S_Date"].ToString());
                    }
                    lst.BillNo__S_BillNo = DbRead["S_BillNo"].ToString();
                    lst.Remarks__S_Remarks = DbRead["S_Remarks"].ToString();
                    // Account and item ids go through Convert.ToInt32, so a stored id above the
                    // int range throws, even though the properties are long.
                    lst.AccId__S_AccId = Convert.ToInt32(DbRead["S_AccId"].ToString());
                    lst.ItemId__S_ItemId = Convert.ToInt32(DbRead["S_ItemId"].ToString());
                    // char.Parse needs exactly one character, so an empty or longer sign value
                    // throws.
                    lst.QtySign__S_QtySign = char.Parse(DbRead["S_QtySign"].ToString());
                    lst.VchFlag__S_VchFlag = DbRead["S_VchFlag"].ToString();
                    if (DbRead["INQTY"] != null && DbRead["INQTY"].ToString() != "")
                    {
                        lst.InQty = Convert.ToDouble(DbRead["INQTY"].ToString());
                    }
                    if (DbRead["OUTQTY"] != null && DbRead["OUTQTY"].ToString() != "")
                    {
                        lst.OutQty = Convert.ToDouble(DbRead["OUTQTY"].ToString());
                    }
                    lstStk.Add(lst);
                }

                DbRead.Close();
                return lstStk;
            }
            catch (Exception e)
            {
                MessageBox.Show("Err ~ StockMaster ~   ReadAll_ForStockVoucher()" + e.Message);
                // Returns null on any failure, so callers must check for it before using the list.
                return null;
            }
        }

        /// <summary>
        /// Deletes every line and stock_reference row of one voucher Id and type, then recalculates
        /// each item the voucher held. It always returns 0, both on success and on failure.
        /// </summary>
        public int DeleteStockVoucher(long Id, string Flag)  // To Delete Single Stock voucher 
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                // The distinct items are read before the delete, because afterwards the rows are
                // gone. Grouping by S_ItemId gives one row per item, so each item is recalculated
                // once.
                string Qry = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @VoucherType  group by S_ItemId  ";
                MySqlDataAdapter adpt = new MySqlDataAdapter(Qry, cn);
                adpt.SelectCommand.Parameters.AddWithValue("@VoucherType", Flag);
                DataTable dt = new DataTable();
                adpt.Fill(dt);

                //Delete vocher master
                cn = objCmp.ConnectForReader(0);
                // The Id is written into the SQL text and the type goes in as a parameter, so only
                // this one voucher of that type is removed.
                MySqlCommand cmd = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType = @VoucherType", cn);
                cmd.Parameters.AddWithValue("@VoucherType", Flag);
                cmd.ExecuteNonQuery();

                //Delete vocher reference
                MySqlCommand cmd1 = new MySqlCommand("delete from stock_reference where SR_Id=" + Id + " and SR_Type = @VoucherType", cn);
                // Reference rows are matched by SR_Id and SR_Type, the fields the ZENVATEC save
                // fills from the voucher Id and type.
                cmd1.Parameters.AddWithValue("@VoucherType", Flag);
                cmd1.ExecuteNonQuery();

                int i = 0;
                // Recalculation runs after both deletes, so it sees the item without this
                // voucher's rows.
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    long ItemId = long.Parse(dt.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);
                }
                return 0;
            }
            catch (Exception e)
            {
                MessageBox.Show("Err ~ DeleteStockvoucher ~ OrederDL " + e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Returns all lines sharing one Id, with item, second item and account names. These are
        /// inner joins, so a line whose S_ItemId2 has no items row, or whose item group or account
        /// is missing, is left out. Returns null on error.
        /// </summary>
        public List<StockMaster> ReadStockvoucher_Batch(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(3);
                List<StockMaster> lstStk = new List<StockMaster>();
                string SqlCmd = "";
                SqlCmd = "  select S.*, I.IM_ItemName ItemName,I.IM_GrpNo ,G.IM_ItemName GrpName ,B.IM_ItemName ItemName2 ,AM.AM_AccName AccName ";
                SqlCmd = SqlCmd + "  from stock_master S,items I,items G,items B ,account_master AM ";
                // There is no voucher type filter here, so lines of every type that share this Id
                // come back together.
                SqlCmd = SqlCmd + "  where S.S_Id =  " + Id + " and S.S_ItemId =I.IM_ItemId  and S.S_ItemId2 =B.IM_ItemId AND I.IM_GrpNo = G.IM_ItemId and AM.AM_AccId = S.S_AccId ";
                MySqlCommand cmd = new MySqlCommand(SqlCmd, cn);
                MySqlDataReader DbRead;
                DbRead = cmd.ExecuteReader();
                while (DbRead.Read())
                {
                    StockMaster lst = new StockMaster(objCmp, oGlobal);
                    lst.Id__S_Id = Convert.ToInt64(DbRead["S_Id"].ToString());
                    lst.MacId__S_MacId = Convert.ToInt32(DbRead["S_MacId"].ToString());
                    lst.RecId__S_RecId = Convert.ToInt32(DbRead["S_RecId"].ToString());
                    lst.VoucherType__S_VoucherType = DbRead["S_VoucherType"].ToString();
                    // EntryNo keeps the stored text, while stockno receives the formatted form
                    // from GetInvoiceNumber.
                    lst.EntryNo__S_EntryNo = DbRead["S_EntryNo"].ToString();
                    int no = Convert.ToInt32(DbRead["S_EntryNo"].ToString());
                    lst.stockno = GetInvoiceNumber(no);
                    if (DbRead["S_Date"] != null && DbRead["S_Date"].ToString() != "")
                    {
                        lst.Date__S_Date = Convert.ToDateTime(DbRead["S_Date"].ToString());
                    }
                    lst.BillNo__S_BillNo = DbRead["S_BillNo"].ToString();
                    lst.Remarks__S_Remarks = DbRead["S_Remarks"].ToString();
                    lst.AccId__S_AccId = Convert.ToInt32(DbRead["S_AccId"].ToString());
                    lst.ItemId__S_ItemId = Convert.ToInt32(DbRead["S_ItemId"].ToString());
                    lst.QtySign__S_QtySign = char.Parse(DbRead["S_QtySign"].ToString());
                    lst.SrNo__S_SrNo = int.Parse(DbRead["S_SrNo"].ToString());
                    lst.VchFlag__S_VchFlag = DbRead["S_VchFlag"].ToString();
                    lst.ItemId__S_ItemId = Convert.ToInt32(DbRead["S_Itemid"].ToString());
                    // A missing second item id leaves ItemId2 at 0 rather than throwing.
                    if (DbRead["S_ItemId2"] != null && DbRead["S_ItemId2"].ToString() != "")
                    {
                        lst.ItemId2__S_ItemId2 = Convert.ToInt32(DbRead["S_ItemId2"].ToString());
                    }
                    if (DbRead["ItemName"] != null && DbRead["ItemName"].ToString() != "")
                    {
                        lst.ItemName = DbRead["ItemName"].ToString();
                    }
                    if (DbRead["ItemName2"] != null && DbRead["ItemName2"].ToString() != "")
                    {
                        lst.ItemName2 = DbRead["ItemName2"].ToString();
                    }
                    if (DbRead["AccName"] != null && DbRead["AccName"].ToString() != "")
                    {
                        lst.AccName = DbRead["AccName"].ToString();
                    }
                    lst.Qty__S_Qty = Convert.ToDouble(DbRead["S_Qty"]);
                    lst.Rate__S_Rate = Convert.ToDouble(DbRead["S_Rate"]);
                    lst.Size__S_Size = DbRead["S_Size"].ToString();
                    lst.Extra1__S_Extra1 = DbRead["S_Extra1"].ToString();
                    lst.Extra3__S_Extra3 = DbRead["S_Extra3"].ToString();
                    lst.Extra2__S_Extra2 = DbRead["S_Extra2"].ToString();
                    lst.ColorIds__S_ColorIds = DbRead["S_ColorIds"].ToString();
                    lst.Color__S_Color = DbRead["S_Color"].ToString();
                    lst.Godown__S_Godown = DbRead["S_Godown"].ToString();
                    lstStk.Add(lst);
                }
                DbRead.Close();
                return lstStk;
            }
            catch (Exception e)
            {
                MessageBox.Show("Err ~ stockmaster ~ ReadStockvoucher : Source=" + e.Source + "error msg=" + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Same as ReadStockvoucher_Batch without the second item join, so a line is not dropped
        /// for a missing S_ItemId2 and ItemName2 stays unset.
        /// </summary>
        public List<StockMaster> ReadStockvoucher(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(3);
                List<StockMaster> lstStk = new List<StockMaster>();
                string SqlCmd = "";
                SqlCmd = "  select S.*, I.IM_ItemName ItemName,I.IM_GrpNo ,G.IM_ItemName GrpName ,AM.AM_AccName AccName ";
                SqlCmd = SqlCmd + "  from stock_master S,items I,items G ,account_master AM ";
                // Lines whose item, item group or account has no matching row are left out by
                // these inner joins.
                SqlCmd = SqlCmd + "  where S.S_Id =  " + Id + " and S.S_ItemId =I.IM_ItemId  AND I.IM_GrpNo = G.IM_ItemId and AM.AM_AccId = S.S_AccId ";
                MySqlCommand cmd = new MySqlCommand(SqlCmd, cn);
                MySqlDataReader DbRead;
                DbRead = cmd.ExecuteReader();
                while (DbRead.Read())
                {
                    StockMaster lst = new StockMaster(objCmp, oGlobal);
                    lst.Id__S_Id = Convert.ToInt64(DbRead["S_Id"].ToString());
                    lst.MacId__S_MacId = Convert.ToInt32(DbRead["S_MacId"].ToString());
                    lst.RecId__S_RecId = Convert.ToInt32(DbRead["S_RecId"].ToString());
                    lst.VoucherType__S_VoucherType = DbRead["S_VoucherType"].ToString();
                    lst.EntryNo__S_EntryNo = DbRead["S_EntryNo"].ToString();
                    int no = Convert.ToInt32(DbRead["S_EntryNo"].ToString());
                    lst.stockno = GetInvoiceNumber(no);
                    if (DbRead["S_Date"] != null && DbRead["S_Date"].ToString() != "")
                    {
                        lst.Date__S_Date = Convert.ToDateTime(DbRead["S_Date"].ToString());
                    }
                    lst.BillNo__S_BillNo = DbRead["S_BillNo"].ToString();
                    lst.Remarks__S_Remarks = DbRead["S_Remarks"].ToString();
                    lst.AccId__S_AccId = Convert.ToInt32(DbRead["S_AccId"].ToString());
                    lst.ItemId__S_ItemId = Convert.ToInt32(DbRead["S_ItemId"].ToString());
                    lst.QtySign__S_QtySign = char.Parse(DbRead["S_QtySign"].ToString());
                    lst.SrNo__S_SrNo = int.Parse(DbRead["S_SrNo"].ToString());
                    lst.VchFlag__S_VchFlag = DbRead["S_VchFlag"].ToString();
                    lst.ItemId__S_ItemId = Convert.ToInt32(DbRead["S_Itemid"].ToString());
                    if (DbRead["ItemName"] != null && DbRead["ItemName"].ToString() != "")
                    {
                        lst.ItemName = DbRead["ItemName"].ToString();
                    }
                    if (DbRead["AccName"] != null && DbRead["AccName"].ToString() != "")
                    {
                        lst.AccName = DbRead["AccName"].ToString();
                    }
                    lst.Qty__S_Qty = Convert.ToDouble(DbRead["S_Qty"]);
                    lst.Rate__S_Rate = Convert.ToDouble(DbRead["S_Rate"]);
                    lst.Size__S_Size = DbRead["S_Size"].ToString();
                    lst.Extra1__S_Extra1 = DbRead["S_Extra1"].ToString();
                    lst.Extra3__S_Extra3 = DbRead["S_Extra3"].ToString();
                    lst.Extra2__S_Extra2 = DbRead["S_Extra2"].ToString();
                    lst.ColorIds__S_ColorIds = DbRead["S_ColorIds"].ToString();
                    lst.Color__S_Color = DbRead["S_Color"].ToString();
                    lst.Godown__S_Godown = DbRead["S_Godown"].ToString();
                    lstStk.Add(lst);
                }
                DbRead.Close();
                return lstStk;
            }
            catch (Exception e)
            {
                MessageBox.Show("Err ~ stockmaster ~ ReadStockvoucher : Source=" + e.Source + "error msg=" + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns one voucher's lines like ReadStockvoucher, and also joins color_master and fills
        /// each line's stock balance through Validate_Edit_StockInward. Returns null on error.
        /// </summary>
        public List<StockMaster> ReadStockvoucher_DNX(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(3);
                List<StockMaster> lstStk = new List<StockMaster>();
                string SqlCmd = "";
                SqlCmd = "  select S.*, I.IM_ItemName ItemName,I.IM_GrpNo ,G.IM_ItemName GrpName ,AM.AM_AccName AccName,C.CM_ColorName ColorName ";
                SqlCmd = SqlCmd + "  from stock_master S,items I,items G ,account_master am,color_master C ";
                // S_ColorIds is compared with CM_Id, so lines with no matching colour row are left
                // out.
                SqlCmd = SqlCmd + "  where S.s_id =  " + Id + " and S.S_ColorIds = C.CM_Id and S.S_ItemId =I.IM_ItemId  AND I.IM_GrpNo = G.IM_ItemId and AM.AM_AccId = S.S_AccId ";
                MySqlCommand cmd = new MySqlCommand(SqlCmd, cn);
                MySqlDataReader DbRead;
                DbRead = cmd.ExecuteReader();
                while (DbRead.Read())
                {
                    StockMaster lst = new StockMaster(objCmp, oGlobal);
                    lst.Id__S_Id = Convert.ToInt64(DbRead["S_Id"].ToString());
                    lst.MacId__S_MacId = Convert.ToInt32(DbRead["S_MacId"].ToString());
                    lst.RecId__S_RecId = Convert.ToInt32(DbRead["S_RecId"].ToString());
                    lst.VoucherType__S_VoucherType = DbRead["S_VoucherType"].ToString();
                    lst.EntryNo__S_EntryNo = DbRead["S_EntryNo"].ToString();
                    int no = Convert.ToInt32(DbRead["S_EntryNo"].ToString());
                    lst.stockno = GetInvoiceNumber(no);
                    if (DbRead["S_Date"] != null && DbRead["S_Date"].ToString() != "")
                    {
                        lst.Date__S_Date = Convert.ToDateTime(DbRead["S_Date"].ToString());
                    }
                    lst.BillNo__S_BillNo = DbRead["S_BillNo"].ToString();
                    lst.Remarks__S_Remarks = DbRead["S_Remarks"].ToString();
                    lst.AccId__S_AccId = Convert.ToInt32(DbRead["S_AccId"].ToString());
                    lst.ItemId__S_ItemId = Convert.ToInt32(DbRead["S_ItemId"].ToString());
                    lst.QtySign__S_QtySign = char.Parse(DbRead["S_QtySign"].ToString());
                    lst.SrNo__S_SrNo = int.Parse(DbRead["S_SrNo"].ToString());
                    lst.VchFlag__S_VchFlag = DbRead["S_VchFlag"].ToString();
                    lst.ItemId__S_ItemId = Convert.ToInt32(DbRead["S_Itemid"].ToString());
                    if (DbRead["ItemName"] != null && DbRead["ItemName"].ToString() != "")
                    {
                        lst.ItemName = DbRead["ItemName"].ToString();
                    }
                    if (DbRead["AccName"] != null && DbRead["AccName"].ToString() != "")
                    {
                        lst.AccName = DbRead["AccName"].ToString();
                    }
                    lst.Qty__S_Qty = Convert.ToDouble(DbRead["S_Qty"]);
                    lst.Rate__S_Rate = Convert.ToDouble(DbRead["S_Rate"]);
                    lst.Size__S_Size = DbRead["S_Size"].ToString();
                    lst.Extra1__S_Extra1 = DbRead["S_Extra1"].ToString();
                    lst.Extra3__S_Extra3 = DbRead["S_Extra3"].ToString();
                    lst.Extra2__S_Extra2 = DbRead["S_Extra2"].ToString();
                    lst.ColorIds__S_ColorIds = DbRead["S_ColorIds"].ToString();
                    // Color is shown as the colour master name, then " - ", then the line's own
                    // S_Color text.
                    lst.Color__S_Color = DbRead["ColorName"].ToString() + " - " + DbRead["S_Color"].ToString();
                    lst.Godown__S_Godown = DbRead["S_Godown"].ToString();
                    // This runs once per line, on its own connection from ConnectForReader(1),
                    // while this reader is still open. It adds InQty, OutQty and Closing to the
                    // line.
                    Validate_Edit_StockInward(ref lst);
                    lstStk.Add(lst);
                }
                DbRead.Close();
                return lstStk;
            }
            catch (Exception e)
            {
                MessageBox.Show("Err ~ stockmaster ~ ReadStockvoucher : Source=" + e.Source + "error msg=" + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Sums the '+' and '-' quantities over every stock_master row, of any voucher type or
        /// year, that has the same item, colour ids, godown and size as this line. Example: 10 in
        /// and 4 out give InQty 10, OutQty 4 and Closing 6. On error, the totals stay as they were.
        /// </summary>
        public void Validate_Edit_StockInward(ref StockMaster ObjStock)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                string strsql = "";
                strsql = strsql + " select sum(S_Qty) Qty, S_ItemId,S_ColorIds,S_Godown,S_Size,S_QtySign " + Environment.NewLine;
                // The item id is written into the text, while colour, godown and size go in as
                // parameters. A null value is sent as "", so it matches rows holding an empty
                // string.
                strsql = strsql + " from stock_master where S_QtySign = '+' and S_ItemId = " + ObjStock.ItemId__S_ItemId + " and S_ColorIds = @ColorIds " + Environment.NewLine;
                strsql = strsql + " and S_Godown = @Godown and S_Size = @Size " + Environment.NewLine;
                strsql = strsql + " group by S_ItemId,S_ColorIds,S_Godown,S_Size " + Environment.NewLine;
                // Each half is grouped on values that are all fixed, so it yields at most one row.
                // The two rows differ in S_QtySign, so UNION keeps both.
                strsql = strsql + " union " + Environment.NewLine;
                strsql = strsql + " select sum(S_Qty) Qty, S_ItemId,S_ColorIds,S_Godown,S_Size,S_QtySign " + Environment.NewLine;
                strsql = strsql + " from stock_master where S_QtySign = '-' and S_ItemId = " + ObjStock.ItemId__S_ItemId + " and S_ColorIds = @ColorIds " + Environment.NewLine;
                strsql = strsql + " and S_Godown = @Godown and S_Size = @Size " + Environment.NewLine;
                strsql = strsql + " group by S_ItemId,S_ColorIds,S_Godown,S_Size " + Environment.NewLine;
                MySqlDataAdapter adpt = new MySqlDataAdapter(strsql, cn);
                adpt.SelectCommand.Parameters.AddWithValue("@ColorIds", ObjStock.ColorIds__S_ColorIds ?? "");
                adpt.SelectCommand.Parameters.AddWithValue("@Godown", ObjStock.Godown__S_Godown ?? "");
                adpt.SelectCommand.Parameters.AddWithValue("@Size", ObjStock.Size__S_Size ?? "");
                DataTable dt = new DataTable();
                adpt.Fill(dt);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string qtysign = dt.Rows[i]["S_QtySign"].ToString();
                    if (qtysign == "+")
                    {
                        if (dt.Rows[i]["Qty"] != null && dt.Rows[i]["Qty"].ToString() != "")
                        {
                            // The totals are added to the existing values instead of set. A
                            // freshly read line starts at 0, but calling this twice on one line
                            // doubles them.
                            ObjStock.InQty = ObjStock.InQty + double.Parse(dt.Rows[i]["Qty"].ToString());
                        }
                    }
                    if (qtysign == "-")
                    {
                        if (dt.Rows[i]["Qty"] != null && dt.Rows[i]["Qty"].ToString() != "")
                        {
                            ObjStock.OutQty = ObjStock.OutQty + double.Parse(dt.Rows[i]["Qty"].ToString());
                        }
                    }
                }
                // Closing is set even when no rows matched, and is then InQty minus OutQty of
                // whatever the line already held.
                ObjStock.Closing = ObjStock.InQty - ObjStock.OutQty;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// Fills dt with one row per S_SrNo of an 'S' voucher. TotalPcs is the summed quantity, and
        /// colour codes and ids are joined with commas. dt is replaced by a new table, so the
        /// caller's original table object is not filled.
        /// </summary>
        public void ReadStockInward(long Id, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(3);
                List<StockMaster> lstStk = new List<StockMaster>();
                string SqlCmd = "";
                SqlCmd = "  select S.*, I.IM_ItemName ItemName,I.IM_GrpNo ,G.IM_ItemName GrpName ,AM.AM_AccName AccName ,";
                SqlCmd = SqlCmd + "  sum(S.S_Qty) TotalPcs,group_concat(CM.CM_ColorCode) ColorCode,group_concat(S.S_ColorIds) ColorIds  ";
                SqlCmd = SqlCmd + "  from stock_master S,items I,items G ,account_master AM,color_master CM ";
                // Lines sharing a serial number merge into one row. The S.* columns of that row
                // come from one of them, and lines without a matching colour, item, group or
                // account are left out.
                SqlCmd = SqlCmd + "  where S.s_id =  " + Id + " and S.S_VoucherType = 'S' and S.S_ItemId =I.IM_ItemId  AND I.IM_GrpNo = G.IM_ItemId and AM.AM_AccId = S.S_AccId and CM.Cm_Id = S.S_ColorIds group by S_SrNo   order by S.S_SrNo";
                MySqlDataAdapter adpt = new MySqlDataAdapter(SqlCmd, cn);
                dt = new DataTable();
                adpt.Fill(dt);
            }
            catch (Exception e)
            {
                MessageBox.Show("Err ~ stockmaster ~ ReadStockvoucher : Source=" + e.Source + "error msg=" + e.Message);
            }
        }
        /// <summary>
        /// Same grouping and joins as ReadStockInward, but ColorCode and ColorIds come from a
        /// single line of each group instead of a comma-joined list.
        /// </summary>
        public void ReadStockInward_ZENVATEC(long Id, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(3);
                string SqlCmd = "";
                SqlCmd = "  select S.*, I.IM_ItemName ItemName,I.IM_GrpNo ,G.IM_ItemName GrpName ,AM.AM_AccName AccName ,";
                SqlCmd = SqlCmd + "  sum(S.S_Qty) TotalPcs,CM.CM_ColorCode ColorCode,S.S_ColorIds ColorIds  ";
                SqlCmd = SqlCmd + "  from stock_master S,items I,items G ,account_master AM,color_master CM ";
                SqlCmd = SqlCmd + "  where S.s_id =  " + Id + " and S.S_VoucherType = 'S' and S.S_ItemId =I.IM_ItemId  AND I.IM_GrpNo = G.IM_ItemId and AM.AM_AccId = S.S_AccId and CM.Cm_Id = S.S_ColorIds group by S_SrNo   order by S.S_SrNo";
                MySqlDataAdapter adpt = new MySqlDataAdapter(SqlCmd, cn);
                dt = new DataTable();
                adpt.Fill(dt);
            }
            catch (Exception e)
            {
                MessageBox.Show("Err ~ stockmaster ~ ReadStockvoucher : Source=" + e.Source + "error msg=" + e.Message);
            }
        }

        /// <summary>
        /// Reads 'CS' lines of one voucher without grouping, one row per line. TotalPcs is simply
        /// that line's S_Qty, and rows follow S_SrNo order.
        /// </summary>
        public void ReadStockInward_Catalogue(long Id, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(3);
                List<StockMaster> lstStk = new List<StockMaster>();
                string SqlCmd = "";
                SqlCmd = "  select S.*, I.IM_ItemName ItemName,I.IM_GrpNo ,G.IM_ItemName GrpName ,AM.AM_AccName AccName ,";
                SqlCmd = SqlCmd + "  S.S_Qty TotalPcs,CM.CM_ColorCode ColorCode,S.S_ColorIds ColorIds  ";
                SqlCmd = SqlCmd + "  from stock_master S,items I,items G ,account_master AM,color_master CM ";
                SqlCmd = SqlCmd + "  where S.s_id =  " + Id + " and S.S_VoucherType = 'CS' and S.S_ItemId =I.IM_ItemId ";
                SqlCmd = SqlCmd + " AND I.IM_GrpNo = G.IM_ItemId and AM.AM_AccId = S.S_AccId and CM.Cm_Id = S.S_ColorIds ";
                SqlCmd = SqlCmd + "     order by S.S_SrNo";
                MySqlDataAdapter adpt = new MySqlDataAdapter(SqlCmd, cn);
                dt = new DataTable();
                adpt.Fill(dt);
            }
            catch (Exception e)
            {
                MessageBox.Show("Err ~ stockmaster ~ ReadStockvoucher : Source=" + e.Source + "error msg=" + e.Message);
            }
        }

        /// <summary>
        /// Reads the header of one 'S' voucher with its '+' and '-' totals. Every row is written
        /// into the same object, so the last row's values remain. With no row found it returns an
        /// empty StockMaster rather than null, and it returns null only on error.
        /// </summary>
        public StockMaster ReadStockvoucherForUpdate(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(3);
                StockMaster lst = new StockMaster(objCmp, oGlobal);
                string SqlCmd = "";
                // Grouping by S_ID means at most one row comes back for this Id.
                SqlCmd = "select * from (SELECT * FROM stock_master WHERE S_VOUCHERTYPE = 'S' and S_ID = " + Id + "  ";
                SqlCmd = SqlCmd + "   GROUP BY S_ID Order By S_Date ) A LEFT JOIN ";
                SqlCmd = SqlCmd + " (SELECT SUM(S_QTY) INQTY,S_ID BID FROM stock_master WHERE S_VOUCHERTYPE = 'S' AND S_QTYSIGN = '+' GROUP BY S_ID )B ON A.S_ID = B.BID  LEFT JOIN ";
                SqlCmd = SqlCmd + " (SELECT SUM(S_QTY) OUTQTY,S_ID CID FROM stock_master WHERE S_VOUCHERTYPE = 'S' AND S_QTYSIGN = '-' GROUP BY S_ID)C ON A.S_ID = C.CID ";
                MySqlCommand cmd = new MySqlCommand(SqlCmd, cn);
                MySqlDataReader DbRead;
                DbRead = cmd.ExecuteReader();
                while (DbRead.Read())
                {
                    lst.Id__S_Id = Convert.ToInt64(DbRead["S_Id"].ToString());
                    lst.MacId__S_MacId = Convert.ToInt32(DbRead["S_MacId"].ToString());
                    lst.RecId__S_RecId = Convert.ToInt32(DbRead["S_RecId"].ToString());
                    lst.VoucherType__S_VoucherType = DbRead["S_VoucherType"].ToString();
                    int no = Convert.ToInt32(DbRead["S_EntryNo"].ToString());
                    lst.EntryNo__S_EntryNo = GetInvoiceNumber(no);
                    if (DbRead["S_Date"] != null && DbRead["S_Date"].ToString() != "")
                    {
                        lst.Date__S_Date = Convert.ToDateTime(DbRead["S_Date"].ToString());
                    }
                    lst.BillNo__S_BillNo = DbRead["S_BillNo"].ToString();
                    lst.Remarks__S_Remarks = DbRead["S_Remarks"].ToString();
                    lst.AccId__S_AccId = Convert.ToInt32(DbRead["S_AccId"].ToString());
                    lst.ItemId__S_ItemId = Convert.ToInt32(DbRead["S_ItemId"].ToString());
                    lst.QtySign__S_QtySign = char.Parse(DbRead["S_QtySign"].ToString());
                    lst.SrNo__S_SrNo = int.Parse(DbRead["S_SrNo"].ToString());
                    lst.VchFlag__S_VchFlag = DbRead["S_VchFlag"].ToString();
                    lst.QtySign__S_QtySign = Convert.ToChar(DbRead["S_QtySign"].ToString());
                    if (DbRead["INQTY"] != null && DbRead["INQTY"].ToString() != "")
                    {
                        // With no '+' rows, INQTY is NULL and InQty keeps its default of 0. The
                        // same holds for OutQty.
                        lst.InQty = Convert.ToDouble(DbRead["INQTY"].ToString());
                    }
                    if (DbRead["OUTQTY"] != null && DbRead["OUTQTY"].ToString() != "")
                    {
                        lst.OutQty = Convert.ToDouble(DbRead["OUTQTY"].ToString());
                    }
                }
                DbRead.Close();
                return lst;
            }
            catch (Exception e)
            {
                MessageBox.Show("Err ~ stockmaster ~ ReadStockvoucher : Source=" + e.Source + "error msg=" + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Reports whether another voucher of the given type already uses this entry number in the
        /// current year. Rows with the passed Id are excluded, so a voucher being edited does not
        /// match its own lines. An error returns false, which reads as no duplicate.
        /// </summary>
        public bool IsDuplicate_InvoiceNo(string Prefix, int InvNo, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strsql = "";
                // The entry number is written as a bare number, so it is compared numerically with
                // the stored S_EntryNo.
                strsql = "select count(*) from stock_master where S_VoucherType= @VoucherType  and S_EntryNo = " + InvNo + " and S_Year = '" + objCmp.CurrentYear + "'  and S_Id != " + Id;
                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                cmd.Parameters.AddWithValue("@VoucherType", Prefix);
                int Records;
                Records = int.Parse(cmd.ExecuteScalar().ToString());
                if (Records == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Err ~ StockMaster_IsDuplicate_Record : " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Fills dt with one row per 'S' voucher, with item and account names. ifnull turns missing
        /// in or out sums into 0 inside SQL, and rows are ordered by date and then entry number.
        /// Fill appends to the table passed in, so a table already holding rows keeps them.
        /// </summary>
        public void ReadAll_ForStockVoucher_DataTable(ref DataTable dt, DateTime Fdate, DateTime Tdate, string StrStartNum, string StrEndNum, string BillNo, string VchFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SqlCmd = "";
                int Qty = 0;
                Qty = SqlCmd.Length;
                Qty = Qty - 1;
                string dt1 = Fdate.ToString("yyyy/MM/dd");
                string dt2 = Tdate.ToString("yyyy/MM/dd");
                // The inner joins drop lines whose item or account is missing before grouping, so
                // a voucher whose lines all lack them is not listed.
                SqlCmd = "select A.*,ifnull(B.InQty,0) InQty,ifnull(C.OutQty,0) OutQty  from (SELECT S.*,I.IM_ItemName ItemName,AM.AM_AccName AccName FROM stock_master S,items I,account_master AM ";
                SqlCmd = SqlCmd + "  WHERE S_VOUCHERTYPE = 'S'  and S.S_ItemId = I.IM_ItemId and S.S_AccId = AM.AM_AccId  ";
                if (StrStartNum != "" && StrEndNum != "")
                {
                    SqlCmd = SqlCmd + " and S_EntryNo between  (@StartNum) and (@EndNum)   ";
                }
                if (BillNo != "")
                {
                    SqlCmd = SqlCmd + " AND S_BillNo like @BillNo";
                }
                if (VchFlag != "")
                {
                    SqlCmd = SqlCmd + " AND S_VchFlag  =  @VchFlag";
                }
                if (Company.FromDate <= Fdate && Tdate <= Company.ToDate)
                {
                    SqlCmd = SqlCmd + " And S_Year = '" + objCmp.CurrentYear + "' ";
                }
                SqlCmd = SqlCmd + " And S_Date BETWEEN ('" + dt1 + "') and ('" + dt2 + "')";
                SqlCmd = SqlCmd + "   GROUP BY S_ID order By S_Date ) A LEFT JOIN ";
                SqlCmd = SqlCmd + " (SELECT SUM(S_QTY) InQty,S_ID BID FROM stock_master WHERE S_VOUCHERTYPE = 'S' AND S_QTYSIGN = '+' GROUP BY S_ID )B ON A.S_ID = B.BID  LEFT JOIN ";
                SqlCmd = SqlCmd + " (SELECT SUM(S_QTY) OutQty,S_ID CID FROM stock_master WHERE S_VOUCHERTYPE = 'S' AND S_QTYSIGN = '-' GROUP BY S_ID)C ON A.S_ID = C.CID  order By A.S_Date,A.S_EntryNo";
                MySqlDataAdapter adpt = new MySqlDataAdapter(SqlCmd, cn);
                adpt.SelectCommand.Parameters.AddWithValue("@StartNum", StrStartNum);
                adpt.SelectCommand.Parameters.AddWithValue("@EndNum", StrEndNum);
                adpt.SelectCommand.Parameters.AddWithValue("@BillNo", "%" + BillNo + "%");
                adpt.SelectCommand.Parameters.AddWithValue("@VchFlag", VchFlag);
                adpt.Fill(dt);
                // The connection is closed here on success. The list-returning readers leave
                // theirs open.
                cn.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show("Err ~StockMaster~   ReadAll_ForStockVoucher()" + e.Message);
            }
        }

        /// <summary>
        /// Builds exactly the same query and parameters as the seven-argument
        /// ReadAll_ForStockVoucher_DataTable and fills dt the same way.
        /// </summary>
        public void ReadAll_ForStockVoucher_DataTable_ZENVATEC(ref DataTable dt, DateTime Fdate, DateTime Tdate, string StrStartNum, string StrEndNum, string BillNo, string VchFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SqlCmd = "";
                int Qty = 0;
                Qty = SqlCmd.Length;
                Qty = Qty - 1;
                string dt1 = Fdate.ToString("yyyy/MM/dd");
                string dt2 = Tdate.ToString("yyyy/MM/dd");
                SqlCmd = "select A.*,ifnull(B.InQty,0) InQty,ifnull(C.OutQty,0) OutQty  from (SELECT S.*,I.IM_ItemName ItemName,AM.AM_AccName AccName FROM stock_master S,items I,account_master AM ";
                SqlCmd = SqlCmd + "  WHERE S_VOUCHERTYPE = 'S'  and S.S_ItemId = I.IM_ItemId and S.S_AccId = AM.AM_AccId  ";
                if (StrStartNum != "" && StrEndNum != "")
                {
                    SqlCmd = SqlCmd + " and S_EntryNo between  (@StartNum) and (@EndNum)   ";
                }
                if (BillNo != "")
                {
                    SqlCmd = SqlCmd + " AND S_BillNo like @BillNo";
                }
                if (VchFlag != "")
                {
                    SqlCmd = SqlCmd + " AND S_VchFlag  =  @VchFlag";
                }
                if (Company.FromDate <= Fdate && Tdate <= Company.ToDate)
                {
                    SqlCmd = SqlCmd + " And S_Year = '" + objCmp.CurrentYear + "' ";
                }
                SqlCmd = SqlCmd + " And S_Date BETWEEN ('" + dt1 + "') and ('" + dt2 + "')";
                SqlCmd = SqlCmd + "   GROUP BY S_ID order By S_Date ) A LEFT JOIN ";
                SqlCmd = SqlCmd + " (SELECT SUM(S_QTY) InQty,S_ID BID FROM stock_master WHERE S_VOUCHERTYPE = 'S' AND S_QTYSIGN = '+' GROUP BY S_ID )B ON A.S_ID = B.BID  LEFT JOIN ";
                SqlCmd = SqlCmd + " (SELECT SUM(S_QTY) OutQty,S_ID CID FROM stock_master WHERE S_VOUCHERTYPE = 'S' AND S_QTYSIGN = '-' GROUP BY S_ID)C ON A.S_ID = C.CID  order By A.S_Date,A.S_EntryNo";
                MySqlDataAdapter adpt = new MySqlDataAdapter(SqlCmd, cn);
                adpt.SelectCommand.Parameters.AddWithValue("@StartNum", StrStartNum);
                adpt.SelectCommand.Parameters.AddWithValue("@EndNum", StrEndNum);
                adpt.SelectCommand.Parameters.AddWithValue("@BillNo", "%" + BillNo + "%");
                adpt.SelectCommand.Parameters.AddWithValue("@VchFlag", VchFlag);
                adpt.Fill(dt);
                cn.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show("Err ~StockMaster~   ReadAll_ForStockVoucher()" + e.Message);
            }
        }

        /// <summary>
        /// Lists 'CS' vouchers with the in and out totals taken from their own 'CS' rows.
        /// </summary>
        public void ReadAll_ForStockVoucher_DataTable_Catalogue(ref DataTable dt, DateTime Fdate, DateTime Tdate, string StrStartNum, string StrEndNum, string BillNo, string VchFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SqlCmd = "";
                int Qty = 0;
                Qty = SqlCmd.Length;
                Qty = Qty - 1;
                string dt1 = Fdate.ToString("yyyy/MM/dd");
                string dt2 = Tdate.ToString("yyyy/MM/dd");
                SqlCmd = "select A.*,ifnull(B.InQty,0) InQty,ifnull(C.OutQty,0) OutQty  from (SELECT S.*,I.IM_ItemName ItemName,AM.AM_AccName AccName FROM stock_master S,items I,account_master AM ";
                // Type 'CS' is used in A and in both total subqueries, so In and Out are summed
                // only from each voucher's own 'CS' rows.
                SqlCmd = SqlCmd + "  WHERE S_VOUCHERTYPE = 'CS'  and S.S_ItemId = I.IM_ItemId and S.S_AccId = AM.AM_AccId  ";
                if (StrStartNum != "" && StrEndNum != "")
                {
                    SqlCmd = SqlCmd + " and S_EntryNo between  (@StartNum) and (@EndNum)   ";
                }
                if (BillNo != "")
                {
                    SqlCmd = SqlCmd + " AND S_BillNo like @BillNo";
                }
                if (VchFlag != "")
                {
                    SqlCmd = SqlCmd + " AND S_VchFlag  =  @VchFlag";
                }
                if (Company.FromDate <= Fdate && Tdate <= Company.ToDate)
                {
                    SqlCmd = SqlCmd + " And S_Year = '" + objCmp.CurrentYear + "' ";
                }
                SqlCmd = SqlCmd + " And S_Date BETWEEN ('" + dt1 + "') and ('" + dt2 + "')";
                SqlCmd = SqlCmd + "   GROUP BY S_ID order By S_Date ) A LEFT JOIN ";
                SqlCmd = SqlCmd + " (SELECT SUM(S_QTY) InQty,S_ID BID FROM stock_master WHERE S_VOUCHERTYPE = 'CS' AND S_QTYSIGN = '+' GROUP BY S_ID )B ON A.S_ID = B.BID  LEFT JOIN ";
                SqlCmd = SqlCmd + " (SELECT SUM(S_QTY) OutQty,S_ID CID FROM stock_master WHERE S_VOUCHERTYPE = 'CS' AND S_QTYSIGN = '-' GROUP BY S_ID)C ON A.S_ID = C.CID  order By A.S_Date,A.S_EntryNo";
                MySqlDataAdapter adpt = new MySqlDataAdapter(SqlCmd, cn);
                adpt.SelectCommand.Parameters.AddWithValue("@StartNum", StrStartNum);
                adpt.SelectCommand.Parameters.AddWithValue("@EndNum", StrEndNum);
                adpt.SelectCommand.Parameters.AddWithValue("@BillNo", "%" + BillNo + "%");
                adpt.SelectCommand.Parameters.AddWithValue("@VchFlag", VchFlag);
                adpt.Fill(dt);
                cn.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show("Err ~StockMaster~   ReadAll_ForStockVoucher()" + e.Message);
            }
        }

        /// <summary>
        /// Same as the seven-argument version, plus an account filter. It selects * without ifnull,
        /// so InQty and OutQty are NULL where a side has no rows, and the join keys BID and CID
        /// also appear as columns.
        /// </summary>
        public void ReadAll_ForStockVoucher_DataTable(ref DataTable dt, DateTime Fdate, DateTime Tdate, string StrStartNum, string StrEndNum, string BillNo, string VchFlag, long ACCId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SqlCmd = "";
                int Qty = 0;
                Qty = SqlCmd.Length;
                Qty = Qty - 1;
                string dt1 = Fdate.ToString("yyyy/MM/dd");
                string dt2 = Tdate.ToString("yyyy/MM/dd");
                SqlCmd = "select * from (SELECT S.*,I.IM_ItemName ItemName,AM.AM_AccName AccName FROM stock_master S,items I,account_master AM ";
                SqlCmd = SqlCmd + "  WHERE S_VOUCHERTYPE = 'S'  and S.S_ItemId = I.IM_ItemId and S.S_AccId = AM.AM_AccId  ";
                if (StrStartNum != "" && StrEndNum != "")
                {
                    SqlCmd = SqlCmd + " and S_EntryNo between  (@StartNum) and (@EndNum)   ";
                }
                // An ACCId of 0 or below adds no account filter, so every account is listed.
                if (ACCId > 0)
                {
                    SqlCmd = SqlCmd + " AND S_AccId  =  " + ACCId;
                }
                if (BillNo != "")
                {
                    SqlCmd = SqlCmd + " AND S_BillNo like @BillNo";
                }
                if (VchFlag != "")
                {
                    SqlCmd = SqlCmd + " AND S_VchFlag  =  @VchFlag";
                }
                if (Company.FromDate <= Fdate && Tdate <= Company.ToDate)
                {
                    SqlCmd = SqlCmd + " And S_Year = '" + objCmp.CurrentYear + "' ";
                }
                SqlCmd = SqlCmd + " And S_Date BETWEEN ('" + dt1 + "') and ('" + dt2 + "')";
                SqlCmd = SqlCmd + "   GROUP BY S_ID order By S_Date,S.S_EntryNo ) A LEFT JOIN ";
                SqlCmd = SqlCmd + " (SELECT SUM(S_QTY) InQty,S_ID BID FROM stock_master WHERE S_VOUCHERTYPE = 'S' AND S_QTYSIGN = '+' GROUP BY S_ID )B ON A.S_ID = B.BID  LEFT JOIN ";
                SqlCmd = SqlCmd + " (SELECT SUM(S_QTY) OutQty,S_ID CID FROM stock_master WHERE S_VOUCHERTYPE = 'S' AND S_QTYSIGN = '-' GROUP BY S_ID)C ON A.S_ID = C.CID  order By A.S_Date,A.S_EntryNo";
                MySqlDataAdapter adpt = new MySqlDataAdapter(SqlCmd, cn);
                adpt.SelectCommand.Parameters.AddWithValue("@StartNum", StrStartNum);
                adpt.SelectCommand.Parameters.AddWithValue("@EndNum", StrEndNum);
                adpt.SelectCommand.Parameters.AddWithValue("@BillNo", "%" + BillNo + "%");
                adpt.SelectCommand.Parameters.AddWithValue("@VchFlag", VchFlag);
                adpt.Fill(dt);
                cn.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show("Err ~StockMaster~   ReadAll_ForStockVoucher()" + e.Message);
            }
        }

        /// <summary>
        /// For each item with IM_DeleteFlag 'F', computes the in-minus-out balance per item and
        /// colour up to billdate, including the S to 4XL size columns. It turns each balance into
        /// an 'S' line with the opposite sign, saves all lines as one new voucher, and returns
        /// them. Returns null on error.
        /// </summary>
        public List<StockMaster> Read_Stock_Zenvatec(DateTime billdate)
        {
            try
            {
                string strSqlCmd = " select  * from Items  where IM_DeleteFlag = 'F' order by IM_ItemName ";
                cn = objCmp.ConnectForReader(0);
                DataTable dt = new DataTable();
                MySqlDataAdapter adpt = new MySqlDataAdapter(strSqlCmd, cn);
                adpt.Fill(dt);
                List<StockMaster> list = new List<StockMaster>();
                // The entry number is taken once, before any line is built, so all lines share it.
                string invno = this.GetInvNo("S").ToString();
                string s = "";
                // When Validate_Date_License rejects billdate, the date is replaced by 31-03 of
                // objCmp.Year2, and that date then bounds every sum below.
                if (!LorraTor.MyString.Validate_Date_License(billdate, ref s))
                {
                    s = "31-03-" + objCmp.Year2;
                    billdate = Convert.ToDateTime(s);
                }
                int i = 0;
                while (i < dt.Rows.Count)
                {
                    string itemid = dt.Rows[i]["IM_ItemId"].ToString();
                    // Each balance is the '+' sum minus the '-' sum, with ifnull, so a side that
                    // has no rows counts as 0.
                    strSqlCmd = " select A.*,ifnull(INQty,0) - ifnull(OUTQty,0) Qty,ifnull(INS,0) - ifnull(OUTS,0) S,ifnull(INM,0) - ifnull(OUTM,0) M, " + Environment.NewLine;
                    strSqlCmd = strSqlCmd + " ifnull(INL,0) - ifnull(OUTL,0) L,ifnull(INXL,0) - ifnull(OUTXL,0) XL,ifnull(IN2XL,0) - ifnull(OUT2XL,0) 2XL, " + Environment.NewLine;
                    strSqlCmd = strSqlCmd + " ifnull(IN3XL,0) - ifnull(OUT3XL,0) 3XL,ifnull(IN4XL,0) - ifnull(OUT4XL,0) 4XL  " + Environment.NewLine;
                    strSqlCmd = strSqlCmd + " from  " + Environment.NewLine;
                    // A lists every item and colour pair with no date filter, so a pair whose rows
                    // all fall after billdate still yields a row, with a balance of 0.
                    strSqlCmd = strSqlCmd + " (select S_ItemId,S_ColorIds,S_Color from stock_master where S_ItemId = " + itemid + " group by S_ItemId, S_ColorIds ) A " + Environment.NewLine;
                    strSqlCmd = strSqlCmd + " left join " + Environment.NewLine;
                    strSqlCmd = strSqlCmd + " (SELECT sum(S_Qty) INQty,sum(S_S) INS,sum(S_M) INM,sum(S_L) INL,sum(S_XL) INXL,sum(S_2XL) IN2XL,  " + Environment.NewLine;
                    strSqlCmd = strSqlCmd + "  sum(S_3XL) IN3XL,sum(S_4XL) IN4XL,S_ItemId,S_ColorIds,S_Color,S_QtySign  " + Environment.NewLine;
                    strSqlCmd = strSqlCmd + "  FROM stock_master WHERE S_ItemId  = " + itemid + "  and S_QtySign = '+'  " + Environment.NewLine;
                    // date() drops the time part, so rows dated on billdate itself are included.
                    strSqlCmd = strSqlCmd + "  and date(S_Date) <= '" + billdate.ToString("yyyy-MM-dd") + "' group by S_ItemId, S_ColorIds " + Environment.NewLine;
                    strSqlCmd = strSqlCmd + "  order by S_ItemId ) B on A.S_ItemId = B.S_ItemId and A.S_ColorIds = B.S_ColorIds " + Environment.NewLine;
                    strSqlCmd = strSqlCmd + "  left join " + Environment.NewLine;
                    strSqlCmd = strSqlCmd + " (SELECT sum(S_Qty) OUTQty,sum(S_S) OUTS,sum(S_M) OUTM,sum(S_L) OUTL,sum(S_XL) OUTXL,sum(S_2XL) OUT2XL,  " + Environment.NewLine;
                    strSqlCmd = strSqlCmd + "  sum(S_3XL) OUT3XL,sum(S_4XL) OUT4XL,S_ItemId,S_ColorIds,S_Color,S_QtySign  " + Environment.NewLine;
                    strSqlCmd = strSqlCmd + "  FROM stock_master WHERE S_ItemId  = " + itemid + "  and S_QtySign = '-'  " + Environment.NewLine;
                    strSqlCmd = strSqlCmd + " and date(S_Date) <= '" + billdate.ToString("yyyy-MM-dd") + "' group by S_ItemId, S_ColorIds " + Environment.NewLine;
                    strSqlCmd = strSqlCmd + "  order by S_ItemId ) C on A.S_ItemId = C.S_ItemId and A.S_ColorIds = C.S_ColorIds " + Environment.NewLine;
                    // A new connection is taken for each item's balance query.
                    cn = objCmp.ConnectForReader(1);
                    DataTable stock = new DataTable();
                    adpt = new MySqlDataAdapter(strSqlCmd, cn);
                    adpt.Fill(stock);
                    if (stock.Rows.Count > 0)
                    {
                        int j = 0;
                        while (j < stock.Rows.Count)
                        {
                            StockMaster item = new StockMaster(this.objCmp, this.oGlobal);
                            item.Year__S_Year = this.objCmp.CurrentYear;
                            item.Date__S_Date = billdate.Date;
                            item.EntryNo__S_EntryNo = invno;
                            // SrNo continues across items from the list size. Example: the third
                            // line added anywhere gets SrNo 3.
                            item.SrNo__S_SrNo = list.Count + 1;
                            item.VoucherType__S_VoucherType = "S";
                            item.BillNo__S_BillNo = "-";
                            // The generated lines carry a fixed account 0, bill "-" and second
                            // item 1.
                            item.AccId__S_AccId = 0L;
                            item.ItemId__S_ItemId = long.Parse(stock.Rows[j]["S_ItemId"].ToString());
                            item.ItemId2__S_ItemId2 = 1L;
                            item.Qty__S_Qty = double.Parse(stock.Rows[j]["Qty"].ToString());
                            // The sign opposes the balance: a balance of 5 gives '-' 5, and -3
                            // gives '+' 3. A balance of 0 gives '+' 0 and is still added to the
                            // list.
                            if (item.Qty__S_Qty > 0.0)
                            {
                                item.QtySign__S_QtySign = '-';
                            }
                            else
                            {
                                item.Qty__S_Qty = -1.0 * item.Qty__S_Qty;
                                item.QtySign__S_QtySign = '+';
                            }
                            item.Color__S_Color = stock.Rows[j]["S_Color"].ToString();
                            item.ColorIds__S_ColorIds = stock.Rows[j]["S_ColorIds"].ToString();
                            // Size columns hold the in-minus-out balance, flipped on a '+' line
                            // like Qty, so each size also comes out at zero.
                            double sizeSign = item.QtySign__S_QtySign == '+' ? -1.0 : 1.0;
                            item.S__S_S = sizeSign * double.Parse(stock.Rows[j]["S"].ToString());
                            item.M__S_M = sizeSign * double.Parse(stock.Rows[j]["M"].ToString());
                            item.L__S_L = sizeSign * double.Parse(stock.Rows[j]["L"].ToString());
                            item.XL__S_XL = sizeSign * double.Parse(stock.Rows[j]["XL"].ToString());
                            item.TwoXL__S_2XL = sizeSign * double.Parse(stock.Rows[j]["2XL"].ToString());
                            item.ThreeXL__S_3XL = sizeSign * double.Parse(stock.Rows[j]["3XL"].ToString());
                            item.FourXL__S_4XL = sizeSign * double.Parse(stock.Rows[j]["4XL"].ToString());
                            list.Add(item);
                            j++;
                        }
                    }
                    i++;
                }
                // The lines are saved as a new voucher, so SaveFor_StockVoucher generates its own
                // RecId and Id. The returned list holds the same objects, now carrying that Id.
                this.SaveFor_StockVoucher(list, "New", "S", 0L, 0, this.oGlobal.MacId);
                return list;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
                return null;
            }
        }

        /// <summary>
        /// Adds to item_color every item and colour pair used in stock_master but not yet listed
        /// there. A S_ColorIds value holding several ids is split, and each id is checked and
        /// added on its own.
        /// </summary>
        public void insert_ItemId()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // Only distinct item and colour pairs with a non-empty S_ColorIds are read.
                string strSqlCmd = "select  S_ItemId,S_ColorIds from stock_master where S_ColorIds != '' group by S_ItemId,S_ColorIds ; ";
                MySqlDataAdapter adpt = new MySqlDataAdapter(strSqlCmd, cn);
                DataTable dt = new DataTable();
                adpt.Fill(dt);
                int count = 0;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string itemid = dt.Rows[i]["S_ItemId"].ToString();
                    string colorids = dt.Rows[i]["S_ColorIds"].ToString();
                    // Empty pieces are dropped by the split, so "4,,7" checks ids 4 and 7.
                    foreach (string colorid in colorids.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        // Each colour id is written into the SQL text as it was stored, between
                        // the brackets of IN.
                        strSqlCmd = "select count(*) from item_color  where IM_ItemId = " + itemid + " and IM_ColorId in (" + colorid + ") ;";
                        MySqlCommand cmd = new MySqlCommand(strSqlCmd, cn);
                        int r = int.Parse(cmd.ExecuteScalar().ToString());
                        if (r == 0)
                        {
                            // The insert gets a new connection and stores it in cn, so later count
                            // queries in the loop run on this new connection.
                            cn = objCmp.ConnectForReader(1);
                            // Values are given in the table's column order: item id, colour id,
                            // then 'F'.
                            strSqlCmd = " insert into item_color values (" + itemid + "," + colorid + ",'F')";
                            cmd = new MySqlCommand(strSqlCmd, cn);
                            cmd.ExecuteNonQuery();
                            count = count + 1 ;
                        }
                    }
                }                
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Same as Read_Stock_Zenvatec, but the balance is split by item, colour and size, and there are
        /// no separate size columns.
        /// </summary>
        public List<StockMaster> Read_Stock_Zenvatec1(DateTime billdate)
        {
            try
            {
                string strSqlCmd = " select  * from Items  where IM_DeleteFlag = 'F' order by IM_ItemName ";
                cn = objCmp.ConnectForReader(0);
                DataTable dt = new DataTable();
                MySqlDataAdapter adpt = new MySqlDataAdapter(strSqlCmd, cn);
                adpt.Fill(dt);
                List<StockMaster> list = new List<StockMaster>();
                string invno = this.GetInvNo("S").ToString();
                string s = "";
                if (!LorraTor.MyString.Validate_Date_License(billdate, ref s))
                {
                    s = "31-03-" + objCmp.Year2;
                    billdate = Convert.ToDateTime(s);
                }
                int i = 0;
                while (i < dt.Rows.Count)
                {
                    string itemid = dt.Rows[i]["IM_ItemId"].ToString();
                    if (itemid == "70200595")
                    {
                        MessageBox.Show(itemid);
                    }
                    strSqlCmd = " select A.*,ifnull(INQty,0) - ifnull(OUTQty,0) Qty " + Environment.NewLine;
                    strSqlCmd = strSqlCmd + " from  " + Environment.NewLine;
                    // S_Size is added to every grouping and join, so each item, colour and size
                    // combination gets its own line.
                    strSqlCmd = strSqlCmd + " (select S_ItemId,S_ColorIds,S_Color,S_Size from stock_master where S_ItemId = " + itemid + " group by S_ItemId, S_ColorIds,S_Size ) A " + Environment.NewLine;
                    strSqlCmd = strSqlCmd + " left join " + Environment.NewLine;
                    strSqlCmd = strSqlCmd + " (SELECT sum(S_Qty) INQty ,S_ItemId,S_ColorIds,S_Color,S_Size,S_QtySign  " + Environment.NewLine;
                    strSqlCmd = strSqlCmd + "  FROM stock_master WHERE S_ItemId  = " + itemid + "  and S_QtySign = '+'  " + Environment.NewLine;
                    strSqlCmd = strSqlCmd + "  and date(S_Date) <= '" + billdate.ToString("yyyy-MM-dd") + "' group by S_ItemId, S_ColorIds,S_Size " + Environment.NewLine;
                    strSqlCmd = strSqlCmd + "  order by S_ItemId ) B on A.S_ItemId = B.S_ItemId and A.S_ColorIds = B.S_ColorIds  and A.S_Size = B.S_Size" + Environment.NewLine;
                    strSqlCmd = strSqlCmd + "  left join " + Environment.NewLine;
                    strSqlCmd = strSqlCmd + " (SELECT sum(S_Qty) OUTQty ,S_ItemId,S_ColorIds,S_Color,S_Size,S_QtySign  " + Environment.NewLine;
                    strSqlCmd = strSqlCmd + "  FROM stock_master WHERE S_ItemId  = " + itemid + "  and S_QtySign = '-'  " + Environment.NewLine;
                    strSqlCmd = strSqlCmd + " and date(S_Date) <= '" + billdate.ToString("yyyy-MM-dd") + "' group by S_ItemId, S_ColorIds,S_Size " + Environment.NewLine;
                    strSqlCmd = strSqlCmd + "  order by S_ItemId ) C on A.S_ItemId = C.S_ItemId and A.S_ColorIds = C.S_ColorIds and A.S_Size = C.S_Size" + Environment.NewLine;

                    cn = objCmp.ConnectForReader(1);
                    DataTable stock = new DataTable();
                    adpt = new MySqlDataAdapter(strSqlCmd, cn);
                    adpt.Fill(stock);
                    if (stock.Rows.Count > 0)
                    {
                        int j = 0;
                        while (j < stock.Rows.Count)
                        {
                            StockMaster item = new StockMaster(this.objCmp, this.oGlobal);
                            item.Year__S_Year = this.objCmp.CurrentYear;
                            // Passing the date through dd/MM/yyyy text and back drops the time
                            // part. DateTime.Parse reads that text with the current culture.
                            item.Date__S_Date = DateTime.Parse(billdate.ToString("dd/MM/yyyy"));
                            item.EntryNo__S_EntryNo = invno;
                            item.SrNo__S_SrNo = list.Count + 1;
                            item.VoucherType__S_VoucherType = "S";
                            item.BillNo__S_BillNo = "-";
                            item.AccId__S_AccId = 0L;
                            item.ItemId__S_ItemId = long.Parse(stock.Rows[j]["S_ItemId"].ToString());
                            item.ItemId2__S_ItemId2 = 1L;
                            // Same sign rule as Read_Stock_Zenvatec: a positive balance becomes a
                            // '-' line, and zero or below becomes a '+' line of the absolute
                            // amount. Zero lines are kept.
                            item.Qty__S_Qty = double.Parse(stock.Rows[j]["Qty"].ToString());
                            if (item.Qty__S_Qty > 0.0)
                            {
                                item.QtySign__S_QtySign = '-';
                            }
                            else
                            {
                                item.Qty__S_Qty = -1.0 * item.Qty__S_Qty;
                                item.QtySign__S_QtySign = '+';
                            }
                            item.Color__S_Color = stock.Rows[j]["S_Color"].ToString();
                            item.ColorIds__S_ColorIds = stock.Rows[j]["S_ColorIds"].ToString();
                            // Size is copied as text, and the per-size quantity columns stay at 0
                            // on these lines.
                            item.Size__S_Size = stock.Rows[j]["S_Size"].ToString();
                            list.Add(item);
                            j++;
                        }
                    }
                    i++;
                }
                // All lines are saved as one new 'S' voucher under this machine's MacId.
                this.SaveFor_StockVoucher(list, "New", "S", 0L, 0, this.oGlobal.MacId);
                return list;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
                return null;
            }
        }

        /// <summary>
        /// For each live item with a positive id, the balance is IM_Opening plus every '+' row
        /// minus every '-' row, on any date. A non-zero balance becomes one opposite-signed line,
        /// and all lines are saved as one new voucher. Example: opening 10, in 25 and out 8 give
        /// 27, so the line is '-' 27.
        /// </summary>
        public List<StockMaster> Read_Stock(DateTime billdate)
        {
            try
            {
                // IM_ItemId > 0 leaves out items whose id is 0 or negative.
                string strSqlCmd = " select  * from Items  where IM_DeleteFlag = 'F' and IM_ItemId > 0 order by IM_ItemName ";
                cn = objCmp.ConnectForReader(0);
                DataTable dt = new DataTable();
                MySqlDataAdapter adpt = new MySqlDataAdapter(strSqlCmd, cn);
                adpt.Fill(dt);
                List<StockMaster> list = new List<StockMaster>();
                string invno = this.GetInvNo("S").ToString();
                string s = "";
                if (!LorraTor.MyString.Validate_Date_License(billdate, ref s))
                {
                    s = "31-03-" + objCmp.Year2;
                    billdate = Convert.ToDateTime(s);
                }
                int i = 0;
                while (i < dt.Rows.Count)
                {
                    long itemid = Convert.ToInt64(dt.Rows[i]["IM_ItemId"].ToString());
                    // Readitem Opening  Stock  (date stock opening)
                    double d = 0;
                    // A blank or null IM_Opening counts as 0.
                    if (dt.Rows[i]["IM_Opening"] != null && dt.Rows[i]["IM_Opening"].ToString() != "")
                    {
                        d = Convert.ToDouble(dt.Rows[i]["IM_Opening"].ToString());
                    }
                    else
                        d = 0;
                    // Unlike the ZENVATEC versions, these sums have no date or year filter, so
                    // billdate only sets the line date.
                    strSqlCmd = " select sum(S_Qty) OpngQty,S_QtySign from stock_master where S_ItemId = " + itemid + " group by S_ItemId,S_QtySign " + Environment.NewLine;
                    DataTable stock = new DataTable();
                    adpt = new MySqlDataAdapter(strSqlCmd, cn);
                    adpt.Fill(stock);
                    double qty = d;
                    for (int j = 0; j < stock.Rows.Count; j++)
                    {
                        double inqty = 0;
                        double outqty = 0;
                        string qtysign = "";
                        qtysign = stock.Rows[j]["S_QtySign"].ToString();
                        // Rows signed '-' are subtracted, and rows with any other sign are added.
                        if (qtysign == "-")
                        {
                            inqty = Convert.ToDouble(stock.Rows[j]["OpngQty"].ToString());
                            qty = qty - inqty;
                        }
                        else
                        {
                            outqty = Convert.ToDouble(stock.Rows[j]["OpngQty"].ToString());
                            qty = qty + outqty;
                        }
                    }
                    StockMaster item = new StockMaster(this.objCmp, this.oGlobal);
                    item.Year__S_Year = this.objCmp.CurrentYear;
                    item.Date__S_Date = DateTime.Parse(billdate.ToString("dd/MM/yyyy"));
                    item.EntryNo__S_EntryNo = invno;
                    item.SrNo__S_SrNo = list.Count + 1;
                    item.VoucherType__S_VoucherType = "S";
                    item.BillNo__S_BillNo = "-";
                    item.AccId__S_AccId = 0L;
                    item.ItemId__S_ItemId = itemid;
                    item.ItemId2__S_ItemId2 = 1L;
                    item.Qty__S_Qty = qty;
                    if (item.Qty__S_Qty > 0.0)
                    {
                        item.QtySign__S_QtySign = '-';
                    }
                    else
                    {
                        item.Qty__S_Qty = -1.0 * item.Qty__S_Qty;
                        item.QtySign__S_QtySign = '+';
                    }
                    // Lines whose balance is 0 are skipped here, unlike in Read_Stock_Zenvatec.
                    if (item.Qty__S_Qty != 0)
                    {
                        list.Add(item);
                    }
                    i++;
                }
                // Saved as one new 'S' voucher, so the returned lines carry the Id generated by
                // SaveFor_StockVoucher.
                SaveFor_StockVoucher(list, "New", "S", 0L, 0, oGlobal.MacId);
                return list;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds one line for each item, size and sign group of stock_master rows, each line
        /// carrying the opposite sign of that group's sum. It saves them as one new voucher and
        /// returns them, or null on error.
        /// </summary>
        public List<StockMaster> Read_Stock_size(DateTime billdate)
        {
            try
            {
                string strSqlCmd = " select  * from Items  where IM_DeleteFlag = 'F' and IM_ItemId > 0  order by IM_ItemName ";
                cn = objCmp.ConnectForReader(0);
                DataTable dt = new DataTable();
                MySqlDataAdapter adpt = new MySqlDataAdapter(strSqlCmd, cn);
                adpt.Fill(dt);
                List<StockMaster> list = new List<StockMaster>();
                string invno = this.GetInvNo("S").ToString();
                string s = "";
                if (!LorraTor.MyString.Validate_Date_License(billdate, ref s))
                {
                    s = "31-03-" + objCmp.Year2;
                    billdate = Convert.ToDateTime(s);
                }
                int i = 0;
                while (i < dt.Rows.Count)
                {
                    long itemid = Convert.ToInt64(dt.Rows[i]["IM_ItemId"].ToString());
                    // Readitem Opening  Stock  (date stock opening)
                    double d = 0;
                    if (dt.Rows[i]["IM_Opening"] != null && dt.Rows[i]["IM_Opening"].ToString() != "")
                    {
                        d = Convert.ToDouble(dt.Rows[i]["IM_Opening"].ToString());
                    }
                    else
                        d = 0;
                    // Grouping by item, size and sign gives up to two rows per size, one per sign,
                    // with no date filter.
                    strSqlCmd = " select sum(S_Qty) OpngQty,S_QtySign,s_size from stock_master where S_ItemId = " + itemid + " group by S_ItemId,S_size,S_QtySign " + Environment.NewLine;
                    DataTable stock = new DataTable();
                    adpt = new MySqlDataAdapter(strSqlCmd, cn);
                    adpt.Fill(stock);
                    double qty = d;
                    string size = "";
                    for (int j = 0; j < stock.Rows.Count; j++)
                    {
                        // qty is reset to 0 for each row, so IM_Opening never reaches a line, and
                        // each line carries only that one row's sum. Example: size M with '+' 12
                        // and '-' 5 gives two lines, '-' 12 and '+' 5.
                        qty = 0; 
                        double inqty = 0;
                        double outqty = 0;
                        string qtysign = "";
                        qtysign = stock.Rows[j]["S_QtySign"].ToString();
                        size = stock.Rows[j]["S_Size"].ToString();
                        if (qtysign == "-")
                        {
                            inqty = Convert.ToDouble(stock.Rows[j]["OpngQty"].ToString());
                            qty = qty - inqty;
                        }
                        else
                        {
                            outqty = Convert.ToDouble(stock.Rows[j]["OpngQty"].ToString());
                            qty = qty + outqty;
                        }
                        StockMaster item = new StockMaster(this.objCmp, this.oGlobal);
                        item.Year__S_Year = this.objCmp.CurrentYear;
                        item.Date__S_Date = DateTime.Parse(billdate.ToString("dd/MM/yyyy"));
                        item.EntryNo__S_EntryNo = invno;
                        item.SrNo__S_SrNo = list.Count + 1;
                        item.VoucherType__S_VoucherType = "S";
                        item.BillNo__S_BillNo = "-";
                        item.AccId__S_AccId = 0L;
                        item.ItemId__S_ItemId = itemid;
                        item.ItemId2__S_ItemId2 = 1L;
                        item.Qty__S_Qty = qty;
                        item.Size__S_Size = size;
                        if (item.Qty__S_Qty > 0.0)
                        {
                            item.QtySign__S_QtySign = '-';
                        }
                        else
                        {
                            item.Qty__S_Qty = -1.0 * item.Qty__S_Qty;
                            item.QtySign__S_QtySign = '+';
                        }
                        // A group whose sum is 0 adds no line.
                        if (item.Qty__S_Qty != 0)
                        {
                            list.Add(item);
                        }
                    }
                    i++;
                }
                // All lines are saved together as one new voucher, and each line then carries the
                // new Id.
                SaveFor_StockVoucher(list, "New", "S", 0L, 0, oGlobal.MacId);
                return list;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
                return null;
            }
        }
        #endregion
    }
}

/*
 * Rebuilds the purchase vouchers for purchase invoices with prefix P or G and tax type 10. It
 * first deletes their existing voucher rows and writes the current purchase account ids from the
 * shared global object into every tax type 10 purchase row. It then reads the matching purchase
 * rows back, copies each row's columns into a BaseInvoice, and passes that invoice to one of two
 * save methods depending on its registration and reverse-charge flags. The delete and update must
 * run before the read, so that each invoice carries the freshly written account ids when its
 * voucher is saved. Any exception stops the whole run and is shown and logged; rows handled before
 * the failure keep their new vouchers.
 */
namespace ABM6_Invoice.DataLayer
{
    using ABM6_Account.Defination;
    using ABM6_Item;
    using LorraTor;
    using ABM6_Voucher.DataLayer;
    using MySql.Data.MySqlClient;
    using System;
    using System.Data;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class PurchaseDL
    {
        /// <summary>
        /// Company context: passed to every helper built in the constructor and used to open each
        /// connection in the transfer.
        /// </summary>
        private Company objCmp;
        private TaxType ObjTaxtype;
        private InvoiceType ObjInvType;
        /// <summary>
        /// Reassigned to a new connection for each step of the transfer rather than kept open for
        /// the object's lifetime.
        /// </summary>
        private MySqlConnection cn;
        private MySqlConnection localcn;
        /// <summary>
        /// Source of the purchase round-off, CESS, CGST, SGST and IGST account ids written by the
        /// update, and of the exception logger used in the catch block.
        /// </summary>
        private LorraTor.ABM6_Global oGlobal;
        public long InvoiceId;
        private LorraTor.AmiDataDL ObjAmiDL;
        private VoucherDL oVDL;
        private RateListDL ObjRateListDL;
        /// <summary>
        /// Holds the text of the most recent error so it can be both shown to the user and written
        /// to the exception log.
        /// </summary>
        private string LogMessage = "";
        /// <summary>
        /// Builds the tax type, invoice type, voucher, rate list and data helpers, all sharing the
        /// same company and global objects so that they work against the same company's data.
        /// </summary>
        public PurchaseDL(Company ObjC, LorraTor.ABM6_Global OG)
        {
            this.objCmp = ObjC;
            oGlobal = OG;
            this.ObjTaxtype = new TaxType(ObjC);
            ObjInvType = new InvoiceType(ObjC);
            oVDL = new VoucherDL(objCmp, oGlobal);
            ObjRateListDL = new RateListDL(objCmp, oGlobal);
            ObjAmiDL = new LorraTor.AmiDataDL(ObjC, OG);
        }

        /// <summary>
        /// Deletes and regenerates the purchase vouchers for every P or G purchase with tax type
        /// 10, then reports how many invoices were handed to the save methods. Runs without
        /// parameters and reports through message boxes, so it expects an interactive session.
        /// </summary>
        public void TransferGST_Purchase_Voucher()
        {
            try
            {
                cn = objCmp.ConnectForReader(2);

                // Two statements in one command. The delete's subquery selects the same rows as
                // the later read (prefix P or G, tax type 10), so only their vouchers are removed.
                // The update is filtered on tax type alone, so it rewrites the round-off and Tax07
                // to Tax10 account columns on tax type 10 rows of any prefix.
                string sqlstr = " Delete  from vouchers where   V_EntryType = 'P' and V_Type = 'Purchase' and  V_Id in (select IM_Id from purchase_master where IM_Prefix  in ('P','G') and  IM_TaxTypeId = 10) ;" + Environment.NewLine +
                                    " update purchase_master set IM_RndOffAccId  = @RndOffAccId ,IM_Tax07AccId  = @Tax07AccId ,IM_Tax08AccId  = @Tax08AccId ,IM_Tax09AccId  = @Tax09AccId ,IM_Tax10AccId  = @Tax10AccId where IM_TaxTypeId = 10;";
                MySqlCommand objCmd = new MySqlCommand(sqlstr, cn);
                // Parameter mapping: round-off goes to IM_RndOffAccId, CESS to Tax07, CGST to
                // Tax08, SGST to Tax09 and IGST to Tax10.
                objCmd.Parameters.AddWithValue("@RndOffAccId", oGlobal.RoundOffPurchase);
                objCmd.Parameters.AddWithValue("@Tax07AccId", oGlobal.CESSAcc_P);
                objCmd.Parameters.AddWithValue("@Tax08AccId", oGlobal.CGSTAcc_P);
                objCmd.Parameters.AddWithValue("@Tax09AccId", oGlobal.SGSTAcc_P);
                objCmd.Parameters.AddWithValue("@Tax10AccId", oGlobal.IGSTAcc_P);

                // Runs the delete and the update together. If this throws, control jumps to the
                // catch before anything is read, so no voucher is recreated in that run.
                objCmd.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(3);
                // Ordering by date and then invoice number makes the vouchers get saved in
                // chronological order and, within one day, in invoice number order.
                sqlstr = " select * from purchase_master where IM_Prefix  in ('P','G') and  IM_TaxTypeId = 10 order by IM_Date,IM_InvNo";
                MySqlDataAdapter objAd = new MySqlDataAdapter(sqlstr, cn);
                DataTable objDT = new DataTable();
                // Loads every matching row into memory before the loop starts. With no matching
                // rows the loop is skipped and the message reports a count of 0.
                objAd.Fill(objDT);
                // Counts invoices handed to either save method, whichever branch is taken.
                var SalesCount = 0;
                for (var i = 0; i < objDT.Rows.Count; i++)
                {
                    BaseInvoice objBInv = new BaseInvoice();
                    // A NULL column comes back as DBNull, whose ToString is an empty string, and
                    // Convert.ToInt64 and int.Parse throw on an empty string. One such row
                    // therefore ends the whole transfer through the catch block.
                    objBInv.Id__IM_Id = Convert.ToInt64(objDT.Rows[i]["IM_Id"].ToString());
                    objBInv.MacId__IM_MacId = int.Parse(objDT.Rows[i]["IM_MacId"].ToString());
                    objBInv.RecordId__IM_RecId = int.Parse(objDT.Rows[i]["IM_RecId"].ToString());
                    objBInv.UserId__IM_UserId = int.Parse(objDT.Rows[i]["IM_UserId"].ToString());
                    objBInv.Year__IM_Year = objDT.Rows[i]["IM_Year"].ToString();
                    objBInv.Type__IM_Type = objDT.Rows[i]["IM_Type"].ToString();
                    // The date is the only early column with an empty-value guard. When it is
                    // empty, Date__IM_Date keeps whatever value a new BaseInvoice starts with.
                    // Convert.ToDateTime parses the text with the current culture.
                    if (objDT.Rows[i]["IM_Date"] != null && objDT.Rows[i]["IM_Date"].ToString() != "")
                    {
                        objBInv.Date__IM_Date = Convert.ToDateTime(objDT.Rows[i]["IM_Date"].ToString());
                    }
                    // Tax type is read back from the row even though the query has already fixed
                    // it to 10.
                    objBInv.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(objDT.Rows[i]["IM_TaxTypeId"].ToString());
                    objBInv.CashCredit__IM_CashCredit = objDT.Rows[i]["IM_CashCredit"].ToString();
                    objBInv.CustomerId__IM_CustId = int.Parse(objDT.Rows[i]["IM_CustId"].ToString());
                    objBInv.BillAmt__IM_BillAmt = Convert.ToDouble(objDT.Rows[i]["IM_BillAmt"].ToString());
                    objBInv.InvoiceNumber__IM_InvoiceNo = objDT.Rows[i]["IM_InvoiceNo"].ToString();
                    objBInv.CustRefNo__IM_CustRefNo = objDT.Rows[i]["IM_CustRefNo"].ToString();

                    objBInv.Type__IM_Type = objDT.Rows[i]["IM_Type"].ToString();
                    objBInv.Suffix__IM_Suffix = objDT.Rows[i]["IM_Suffix"].ToString();
                    objBInv.Prefix__IM_Prefix = objDT.Rows[i]["IM_Prefix"].ToString();
                    objBInv.InvNo__IM_InvNo = int.Parse(objDT.Rows[i]["IM_InvNo"].ToString());

                    objBInv.Remarks1__IM_Remarks1 = objDT.Rows[i]["IM_Remarks1"].ToString();
                    objBInv.SalesAccId__IM_SalesAccId = Convert.ToInt32(objDT.Rows[i]["IM_SalesAccId"].ToString());
                    objBInv.Remarks1__IM_Remarks1 = objDT.Rows[i]["IM_Remarks1"].ToString();
                    objBInv.Remarks2__IM_Remarks2 = objDT.Rows[i]["IM_Remarks2"].ToString();
                    objBInv.Remarks3__IM_Remarks3 = objDT.Rows[i]["IM_Remarks3"].ToString();
                    objBInv.Note1__IM_Note1 = objDT.Rows[i]["IM_Note1"].ToString();
                    objBInv.Note2__IM_Note2 = objDT.Rows[i]["IM_Note2"].ToString();
                    objBInv.Note3__IM_Note3 = objDT.Rows[i]["IM_Note3"].ToString();



                    // Each of charge slots 01 to 05 is copied as a description, a percentage kept
                    // as text, and an amount parsed to double. TotalAmt01 and TotalAmt02 bracket
                    // this group.
                    objBInv.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(objDT.Rows[i]["IM_TotalAmt01"].ToString());
                    objBInv.Charges01Desc__IM_Charges01Desc = objDT.Rows[i]["IM_Charges01Desc"].ToString();
                    objBInv.Charges01Perc__IM_Charges01Perc = objDT.Rows[i]["IM_Charges01Perc"].ToString();
                    objBInv.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(objDT.Rows[i]["IM_Charges01Amt"].ToString());
                    objBInv.Charges02Desc__IM_Charges02Desc = objDT.Rows[i]["IM_Charges02Desc"].ToString();
                    objBInv.Charges02Perc__IM_Charges02Perc = objDT.Rows[i]["IM_Charges02Perc"].ToString();
                    objBInv.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(objDT.Rows[i]["IM_Charges02Amt"].ToString());
                    objBInv.Charges03Desc__IM_Charges03Desc = objDT.Rows[i]["IM_Charges03Desc"].ToString();
                    objBInv.Charges03Perc__IM_Charges03Perc = objDT.Rows[i]["IM_Charges03Perc"].ToString();
                    objBInv.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(objDT.Rows[i]["IM_Charges03Amt"].ToString());
                    objBInv.Charges04Desc__IM_Charges04Desc = objDT.Rows[i]["IM_Charges04Desc"].ToString();
                    objBInv.Charges04Perc__IM_Charges04Perc = objDT.Rows[i]["IM_Charges04Perc"].ToString();
                    objBInv.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(objDT.Rows[i]["IM_Charges04Amt"].ToString());
                    objBInv.Charges05Desc__IM_Charges05Desc = objDT.Rows[i]["IM_Charges05Desc"].ToString();
                    objBInv.Charges05Perc__IM_Charges05Perc = objDT.Rows[i]["IM_Charges05Perc"].ToString();
                    objBInv.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(objDT.Rows[i]["IM_Charges05Amt"].ToString());
                    objBInv.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(objDT.Rows[i]["IM_TotalAmt02"].ToString());


                    // First tax group, slots 01 to 05. The percentage is kept as text and the
                    // amount as double, followed by subtotal TotalAmt03.
                    objBInv.Tax01Desc__IM_Tax01Desc = objDT.Rows[i]["IM_Tax01Desc"].ToString();
                    objBInv.Tax01Perc__IM_Tax01Perc = objDT.Rows[i]["IM_Tax01Perc"].ToString();
                    objBInv.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(objDT.Rows[i]["IM_Tax01Amt"].ToString());
                    objBInv.Tax02Desc__IM_Tax02Desc = objDT.Rows[i]["IM_Tax02Desc"].ToString();
                    objBInv.Tax02Perc__IM_Tax02Perc = objDT.Rows[i]["IM_Tax02Perc"].ToString();
                    objBInv.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(objDT.Rows[i]["IM_Tax02Amt"].ToString());
                    objBInv.Tax03Des__IM_Tax03Desc = objDT.Rows[i]["IM_Tax03Desc"].ToString();
                    objBInv.Tax03Perc = objDT.Rows[i]["IM_Tax03Perc"].ToString();
                    objBInv.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(objDT.Rows[i]["IM_Tax03Amt"].ToString());
                    objBInv.Tax04Desc__IM_Tax04Desc = objDT.Rows[i]["IM_Tax04Desc"].ToString();
                    objBInv.Tax04Perc__IM_Tax04Perc = objDT.Rows[i]["IM_Tax04Perc"].ToString();
                    objBInv.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(objDT.Rows[i]["IM_Tax04Amt"].ToString());
                    objBInv.Tax05Desc__IM_Tax05Desc = objDT.Rows[i]["IM_Tax05Desc"].ToString();
                    objBInv.Tax05Perc__IM_Tax05Perc = objDT.Rows[i]["IM_Tax05Perc"].ToString();
                    objBInv.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(objDT.Rows[i]["IM_Tax05Amt"].ToString());
                    objBInv.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(objDT.Rows[i]["IM_TotalAmt03"].ToString());

                    // Charge slots 06 to 10 follow the same text and double pattern, closed by
                    // TotalAmt04.
                    objBInv.Charges06Desc__IM_Charges06Desc = objDT.Rows[i]["IM_Charges06Desc"].ToString();
                    objBInv.Charges06Perc__IM_Charges06Perc = objDT.Rows[i]["IM_Charges06Perc"].ToString();
                    objBInv.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(objDT.Rows[i]["IM_Charges06Amt"].ToString());
                    objBInv.Charges07Desc__IM_Charges07Desc = objDT.Rows[i]["IM_Charges07Desc"].ToString();
                    objBInv.Charges07Perc__IM_Charges07Perc = objDT.Rows[i]["IM_Charges07Perc"].ToString();
                    objBInv.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(objDT.Rows[i]["IM_Charges07Amt"].ToString());
                    objBInv.Charges08Desc__IM_Charges08Desc = objDT.Rows[i]["IM_Charges08Desc"].ToString();
                    objBInv.Charges08Perc__IM_Charges08Perc = objDT.Rows[i]["IM_Charges08Perc"].ToString();
                    objBInv.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(objDT.Rows[i]["IM_Charges08Amt"].ToString());
                    objBInv.Charges09Desc__IM_Charges09Desc = objDT.Rows[i]["IM_Charges09Desc"].ToString();
                    objBInv.Charges09Perc__IM_Charges09Perc = objDT.Rows[i]["IM_Charges09Perc"].ToString();
                    objBInv.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(objDT.Rows[i]["IM_Charges09Amt"].ToString());
                    objBInv.Charges10Desc__IM_Charges10Desc = objDT.Rows[i]["IM_Charges10Desc"].ToString();
                    objBInv.Charges10Perc__IM_Charges10Perc = objDT.Rows[i]["IM_Charges10Perc"].ToString();
                    objBInv.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(objDT.Rows[i]["IM_Charges10Amt"].ToString());
                    objBInv.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(objDT.Rows[i]["IM_TotalAmt04"].ToString());


                    // Tax slots 06 to 10 with subtotal TotalAmt05. Slots 07 to 10 are the ones
                    // whose account columns the update has just rewritten.
                    objBInv.tax06Desc__IM_Tax06Desc = objDT.Rows[i]["IM_Tax06Desc"].ToString();
                    objBInv.Tax06Perc__IM_Tax06Perc = objDT.Rows[i]["IM_Tax06Perc"].ToString();
                    objBInv.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(objDT.Rows[i]["IM_Tax06Amt"].ToString());
                    objBInv.tax07Desc__IM_Tax07Desc = objDT.Rows[i]["IM_Tax07Desc"].ToString();
                    objBInv.Tax07Perc__IM_Tax07Perc = objDT.Rows[i]["IM_Tax07Perc"].ToString();
                    objBInv.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(objDT.Rows[i]["IM_Tax07Amt"].ToString());
                    objBInv.tax08Desc__IM_Tax08Desc = objDT.Rows[i]["IM_Tax08Desc"].ToString();
                    objBInv.Tax08Perc__IM_Tax08Perc = objDT.Rows[i]["IM_Tax08Perc"].ToString();
                    objBInv.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(objDT.Rows[i]["IM_Tax08Amt"].ToString());
                    objBInv.tax09Desc__IM_Tax09Desc = objDT.Rows[i]["IM_Tax09Desc"].ToString();
                    objBInv.Tax09Perc__IM_Tax09Perc = objDT.Rows[i]["IM_Tax09Perc"].ToString();
                    objBInv.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(objDT.Rows[i]["IM_Tax09Amt"].ToString());
                    objBInv.tax10Desc__IM_Tax10Desc = objDT.Rows[i]["IM_Tax10Desc"].ToString();
                    objBInv.Tax10Perc__IM_Tax10Perc = objDT.Rows[i]["IM_Tax10Perc"].ToString();
                    objBInv.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(objDT.Rows[i]["IM_Tax10Amt"].ToString());
                    objBInv.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(objDT.Rows[i]["IM_TotalAmt05"].ToString());

                    // Charge slots 11 to 15 with subtotal TotalAmt06, the last subtotal before
                    // round-off and bill amount.
                    objBInv.Charges11Desc__IM_Charges11Desc = objDT.Rows[i]["IM_Charges11Desc"].ToString();
                    objBInv.Charges11Perc__IM_Charges11Perc = objDT.Rows[i]["IM_Charges11Perc"].ToString();
                    objBInv.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(objDT.Rows[i]["IM_Charges11Amt"].ToString());
                    objBInv.Charges12Desc__IM_Charges12Desc = objDT.Rows[i]["IM_Charges12Desc"].ToString();
                    objBInv.Charges12Perc__IM_Charges12Perc = objDT.Rows[i]["IM_Charges12Perc"].ToString();
                    objBInv.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(objDT.Rows[i]["IM_Charges12Amt"].ToString());
                    objBInv.Charges13Desc__IM_Charges13Desc = objDT.Rows[i]["IM_Charges13Desc"].ToString();
                    objBInv.Charges13Perc__IM_Charges13Perc = objDT.Rows[i]["IM_Charges13Perc"].ToString();
                    objBInv.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(objDT.Rows[i]["IM_Charges13Amt"].ToString());
                    objBInv.Charges14Desc__IM_Charges14Desc = objDT.Rows[i]["IM_Charges14Desc"].ToString();
                    objBInv.Charges14Perc__IM_Charges14Perc = objDT.Rows[i]["IM_Charges14Perc"].ToString();
                    objBInv.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(objDT.Rows[i]["IM_Charges14Amt"].ToString());
                    objBInv.Charges15Desc__IM_Charges15Desc = objDT.Rows[i]["IM_Charges15Desc"].ToString();
                    objBInv.Charges15Perc__IM_Charges15Perc = objDT.Rows[i]["IM_Charges15Perc"].ToString();
                    objBInv.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(objDT.Rows[i]["IM_Charges15Amt"].ToString());
                    objBInv.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(objDT.Rows[i]["IM_TotalAmt06"].ToString());

                    // The round-off amount is parsed here without an empty check, so a NULL
                    // round-off throws at this point, before the guarded read of the same column
                    // further down is reached.
                    objBInv.RoundOff__IM_RndOff = Convert.ToDouble(objDT.Rows[i]["IM_RndOff"].ToString());
                    // Because the read follows the update, this id is the purchase round-off
                    // account taken from the global object.
                    objBInv.RndOffAccId__IM_RndOffAccId = Convert.ToInt64(objDT.Rows[i]["IM_RndOffAccId"].ToString());
                    objBInv.BillAmt__IM_BillAmt = Convert.ToDouble(objDT.Rows[i]["IM_BillAmt"].ToString());


                    // Account ids for all 15 charge slots and all 10 tax slots are parsed as Int64
                    // with no empty check. Every one of these columns must be non-NULL, or the
                    // transfer stops.
                    objBInv.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(objDT.Rows[i]["IM_Charges01AccId"].ToString());
                    objBInv.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(objDT.Rows[i]["IM_Charges02AccId"].ToString());
                    objBInv.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(objDT.Rows[i]["IM_Charges03AccId"].ToString());
                    objBInv.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(objDT.Rows[i]["IM_Charges04AccId"].ToString());
                    objBInv.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(objDT.Rows[i]["IM_Charges05AccId"].ToString());
                    objBInv.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(objDT.Rows[i]["IM_Charges06AccId"].ToString());
                    objBInv.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(objDT.Rows[i]["IM_Charges07AccId"].ToString());
                    objBInv.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(objDT.Rows[i]["IM_Charges08AccId"].ToString());
                    objBInv.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(objDT.Rows[i]["IM_Charges09AccId"].ToString());
                    objBInv.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(objDT.Rows[i]["IM_Charges10AccId"].ToString());
                    objBInv.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(objDT.Rows[i]["IM_Charges11AccId"].ToString());
                    objBInv.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(objDT.Rows[i]["IM_Charges12AccId"].ToString());
                    objBInv.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(objDT.Rows[i]["IM_Charges13AccId"].ToString());
                    objBInv.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(objDT.Rows[i]["IM_Charges14AccId"].ToString());
                    objBInv.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(objDT.Rows[i]["IM_Charges15AccId"].ToString());
                    objBInv.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(objDT.Rows[i]["IM_Tax01AccId"].ToString());
                    objBInv.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(objDT.Rows[i]["IM_Tax02AccId"].ToString());
                    objBInv.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(objDT.Rows[i]["IM_Tax03AccId"].ToString());
                    objBInv.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(objDT.Rows[i]["IM_Tax04AccId"].ToString());
                    objBInv.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(objDT.Rows[i]["IM_Tax05AccId"].ToString());
                    objBInv.Tax06AccId__IM_Tax06AccId = Convert.ToInt64(objDT.Rows[i]["IM_Tax06AccId"].ToString());
                    // Tax07 to Tax10 account ids hold the CESS, CGST, SGST and IGST purchase
                    // accounts written by the update, not whatever each invoice held before this
                    // run.
                    objBInv.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(objDT.Rows[i]["IM_Tax07AccId"].ToString());
                    objBInv.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(objDT.Rows[i]["IM_Tax08AccId"].ToString());
                    objBInv.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(objDT.Rows[i]["IM_Tax09AccId"].ToString());
                    objBInv.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(objDT.Rows[i]["IM_Tax10AccId"].ToString());

                    // The GST summary columns from here on are optional: each is copied only when
                    // non-empty. When a column is empty, the matching BaseInvoice member keeps its
                    // initial value instead of raising an error.
                    if (objDT.Rows[i]["IM_GTaxable"] != null && objDT.Rows[i]["IM_GTaxable"].ToString() != "")
                    {
                        objBInv.GTaxable__IM_GTaxable = Convert.ToDouble(objDT.Rows[i]["IM_GTaxable"].ToString());
                    }
                    if (objDT.Rows[i]["IM_GIGST"] != null && objDT.Rows[i]["IM_GIGST"].ToString() != "")
                    {
                        objBInv.GIGST__IM_GIGST = Convert.ToDouble(objDT.Rows[i]["IM_GIGST"].ToString());
                    }
                    if (objDT.Rows[i]["IM_GSGST"] != null && objDT.Rows[i]["IM_GSGST"].ToString() != "")
                    {
                        objBInv.GSGST__IM_GSGST = Convert.ToDouble(objDT.Rows[i]["IM_GSGST"].ToString());
                    }
                    if (objDT.Rows[i]["IM_GCGST"] != null && objDT.Rows[i]["IM_GCGST"].ToString() != "")
                    {
                        objBInv.GCGST__IM_GCGST = Convert.ToDouble(objDT.Rows[i]["IM_GCGST"].ToString());
                    }
                    if (objDT.Rows[i]["IM_GST"] != null && objDT.Rows[i]["IM_GST"].ToString() != "")
                    {
                        objBInv.GST__IM_GST = Convert.ToDouble(objDT.Rows[i]["IM_GST"].ToString());
                    }
                    if (objDT.Rows[i]["IM_CessAmt"] != null && objDT.Rows[i]["IM_CessAmt"].ToString() != "")
                    {
                        objBInv.CessAmt__IM_CessAmt = Convert.ToDouble(objDT.Rows[i]["IM_CessAmt"].ToString());
                    }
                    if (objDT.Rows[i]["IM_GNetAmt"] != null && objDT.Rows[i]["IM_GNetAmt"].ToString() != "")
                    {
                        objBInv.GNetAmt__IM_GNetAmt = Convert.ToDouble(objDT.Rows[i]["IM_GNetAmt"].ToString());
                    }
                    if (objDT.Rows[i]["IM_RndOff"] != null && objDT.Rows[i]["IM_RndOff"].ToString() != "")
                    {
                        objBInv.RoundOff__IM_RndOff = Convert.ToDouble(objDT.Rows[i]["IM_RndOff"].ToString());
                    }
                    // The reverse-charge flag is kept as text because the branch below compares it
                    // with the exact string "T".
                    if (objDT.Rows[i]["IM_ReverseCharge"] != null && objDT.Rows[i]["IM_ReverseCharge"].ToString() != "")
                    {
                        objBInv.ReverseCharge__IM_ReverseCharge = objDT.Rows[i]["IM_ReverseCharge"].ToString();
                    }
                    if (objDT.Rows[i]["IM_RefAmt"] != null && objDT.Rows[i]["IM_RefAmt"].ToString() != "")
                    {
                        objBInv.RefAmt__IM_RefAmt = Convert.ToDouble(objDT.Rows[i]["IM_RefAmt"].ToString());
                    }
                    // The unregistered path is taken only when Remarks3 is exactly "UnRegistered"
                    // and the reverse-charge flag is exactly "T". Both comparisons are
                    // case-sensitive ordinal matches. For example, Remarks3 "unregistered" or flag
                    // "t" falls through to the regular save. Both calls pass the invoice by ref,
                    // with "New" and "Purchase" and false.
                    if (objBInv.Remarks3__IM_Remarks3 == "UnRegistered" && objBInv.ReverseCharge__IM_ReverseCharge == "T")
                    {
                        Save_PurchaseToVoucher_UnRegistered(ref objBInv, "New", "Purchase", false);
                    }
                    else
                    {
                        Save_PurchaseToVoucher(ref objBInv, "New", "Purchase", false);
                    }


                    // Incremented only after the save call returns, so an exception inside a save
                    // leaves that invoice uncounted.
                    SalesCount++;
                }

                // The count is appended with no separator. For example, 25 invoices display as
                // "Record is Transfered Succesfully.25".
                MessageBox.Show("Record is Transfered Succesfully." + SalesCount.ToString());
            }
            catch (Exception ex)
            {
                // The log line combines the runtime class name, this method's name, the exception
                // message and its source, so one format identifies where the failure came from.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                // The same text is written to the exception log after the message box closes.
                // Logging waits until the user dismisses the dialog.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}

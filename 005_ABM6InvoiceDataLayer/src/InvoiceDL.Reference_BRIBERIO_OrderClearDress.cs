/*
 * Keeps reference records and order clearing flags in step with invoices in a MySQL database, as
 * members of the partial InvoiceDL class that share its cn connection field, objCmp, ObjAmiDL,
 * oGlobal and LogMessage. Save_Reference_Master_TransactionBRIBERIO rewrites the SR and PR
 * reference rows for one Id, saving each list entry twice: once as given and once as a mirrored
 * PR/IC entry with its sign reversed and its accounts swapped.
 * Update_NetAmountIn_invoice_masterForBRIBERIO reads reference_transaction rows by entry and
 * writes their totals, grouped into charge buckets by account, into invoice_master. The two
 * UpdateOrderClear methods compare ordered pieces with invoiced pieces per item and set the
 * order_transaction and order_master cleared flags. Each method catches every exception, shows it
 * in a message box, logs it and returns normally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using MySql.Data.MySqlClient;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Replaces the SR and PR reference rows for Id with the entries in ObjreferenceLst. It
        /// returns the result of the last Save or Update_InvoiceCleared_FlagBRIBERIO call, or 0
        /// after an exception. The list is passed by ref and its entries are changed in place.
        /// After the call each entry holds the mirrored values (type PR, ref type IC, reversed
        /// sign, swapped accounts), so a caller that reuses the list sees those values, not the
        /// ones it passed in.
        /// </summary>
        public long Save_Reference_Master_TransactionBRIBERIO(ref List<ABM6_reference.referenceM> ObjreferenceLst, long Id)
        {
            try
            {
                // ret is overwritten by every save and flag update, so only the last call's value
                // is returned; an empty list returns 0.
                long ret = 0;
                int I;
                int i = ObjreferenceLst.Count;
                LorraTor.AmiData objJalbevio = new LorraTor.AmiData();
                // Step 1: collect the R_RefId of every existing SR/PR row for Id before those rows
                // are deleted, so that the rows they point at can have their R_Clear reset.
                cn = this.objCmp.ConnectForReader(0);
                // group_Concat turns all matches into one comma-separated string; for example,
                // RefIds 12, 15 and 20 give '12,15,20'. With no match, the single row holds NULL,
                // which ToString turns into an empty string.
                MySqlCommand cmd1 = new MySqlCommand("Select group_Concat(R_RefId) StrRefId from reference where R_Id=" + Id.ToString() + " and R_Type in ('SR','PR')", cn);
                MySqlDataReader rdr1 = cmd1.ExecuteReader();
                string Ids = "";
                if (rdr1.HasRows)
                {
                    rdr1.Read();
                    if ((rdr1["StrRefId"].ToString() != "") && (rdr1["StrRefId"] != null))
                    {
                        Ids = rdr1["StrRefId"].ToString();
                    }
                }
                rdr1.Close();
                // The id list is used only when it is not empty, because 'in ()' would be invalid
                // SQL.
                if (Ids != "")
                {
                    // Sets R_Clear back to 'F' on the IC/IS reference rows whose R_Id was
                    // referenced by the old entries, before the new entries are saved below.
                    string Query1 = " Update reference Set R_Clear='F' where R_Id in  ( " + Ids + ") and R_Type in ('IC','IS')";
                    cn = this.objCmp.ConnectForReader(0);
                    MySqlCommand cmd11=new MySqlCommand(Query1,cn);
                    cmd11.ExecuteNonQuery();
                }
                // Step 2: delete the old SR/PR header rows and then their reference_transaction
                // detail rows for Id; both deletes use the same R_Id and type filter.
                string Query = "Delete from reference where R_Id=" + Id.ToString() + " and R_Type in ('SR','PR')";
                cn = this.objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand(Query, cn);
                cmd.ExecuteNonQuery();
                Query = "Delete from reference_transaction where R_Id=" + Id.ToString() + " and R_Type in ('SR','PR')";
                cn = this.objCmp.ConnectForReader(0);
                MySqlCommand cmd2 = new MySqlCommand(Query, cn);
                cmd2.ExecuteNonQuery();
                // Step 3: each entry is handled twice, first with its own values and then as a
                // mirrored entry.
                for (I = 0; I < i; I++)
                {
                    // SaveFlag 'New' and the Id link are set before each save because the old rows
                    // were deleted above, so each entry is written as a new row under this Id.
                    ObjreferenceLst[I].SaveFlag = "New";
                    ObjreferenceLst[I].Id__R_Id =Id;
                    // The flag update is called for every entry, including one with a zero or
                    // negative amount that is not saved.
                    ret = Update_InvoiceCleared_FlagBRIBERIO(ObjreferenceLst[I]);

                    // Only positive amounts are saved. An entry of 0 still goes through the
                    // mirroring below, but it writes no rows.
                    if (ObjreferenceLst[I].Amount__R_Amt > 0)
                    {
                        // The amount in words is rebuilt from the current R_Amt before each save.
                        ObjreferenceLst[I].AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceLst[I].Amount__R_Amt, "");
                        objJalbevio = ObjreferenceLst[I];
                        ret = Convert.ToInt64( this.ObjAmiDL.Save(objJalbevio));

                        // Detail rows are numbered 1, 2, 3 and so on in list order, and every
                        // detail row is typed 'SR', whatever type the header carries.
                        for (int j = 0; j < ObjreferenceLst[I].ItemDetail.Count; j++)
                        {
                            ObjreferenceLst[I].ItemDetail[j].SaveFlag = "New";
                            ObjreferenceLst[I].ItemDetail[j].Id__R_Id = Convert.ToInt64(Id);
                            ObjreferenceLst[I].ItemDetail[j].SrNo__R_SrNo = j + 1;
                            ObjreferenceLst[I].ItemDetail[j].Type__R_Type = "SR";
                            objJalbevio = ObjreferenceLst[I].ItemDetail[j];
                            ret =Convert.ToInt64( this.ObjAmiDL.Save(objJalbevio));
                        }
                    }
                    // Mirror pass: the same entry becomes a PR row with ref type IC. Its sign is
                    // reversed ('D' becomes 'C', and anything else becomes 'D'), and its two
                    // accounts are swapped; for example, AccId 7 with Acc2Id 3 becomes AccId 3
                    // with Acc2Id 7.
                    ObjreferenceLst[I].Type__R_Type = "PR";
                    ObjreferenceLst[I].RefType__R_RefType = "IC";
                    if (ObjreferenceLst[I].Sign__R_Sign == 'D')
                    {
                        ObjreferenceLst[I].Sign__R_Sign = 'C';
                    }
                    else
                    {
                        ObjreferenceLst[I].Sign__R_Sign = 'D';
                    }
                    long temp = ObjreferenceLst[I].AccId__R_AccId;
                    ObjreferenceLst[I].AccId__R_AccId = ObjreferenceLst[I].Acc2Id__R_Acc2Id;
                    ObjreferenceLst[I].Acc2Id__R_Acc2Id = temp;
                    // The flag update runs again, this time with the mirrored type, sign and
                    // accounts.
                    ret = Update_InvoiceCleared_FlagBRIBERIO(ObjreferenceLst[I]);

                    if (ObjreferenceLst[I].Amount__R_Amt > 0)
                    {
                        ObjreferenceLst[I].AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceLst[I].Amount__R_Amt, "");
                        objJalbevio = ObjreferenceLst[I];
                        ret = Convert.ToInt64( this.ObjAmiDL.Save(objJalbevio));

                        for (int j = 0; j < ObjreferenceLst[I].ItemDetail.Count; j++)
                        {
                            // Details get the same type, ref type and sign mirroring. Here the
                            // sign is a string, unlike the header's char, and any value other than
                            // "D" becomes "D". Detail accounts are left as they are.
                            ObjreferenceLst[I].ItemDetail[j].Type__R_Type = "PR";
                            ObjreferenceLst[I].ItemDetail[j].RefType__R_RefType = "IC";
                            if (ObjreferenceLst[I].ItemDetail[j].Sign__R_Sign == "D")
                            {
                                ObjreferenceLst[I].ItemDetail[j].Sign__R_Sign = "C";
                            }
                            else
                            {
                                ObjreferenceLst[I].ItemDetail[j].Sign__R_Sign = "D";
                            }
                            // SrNo is assigned again from 1, matching the numbering of the first
                            // pass.
                            ObjreferenceLst[I].ItemDetail[j].SaveFlag = "New";
                            ObjreferenceLst[I].ItemDetail[j].Id__R_Id = Convert.ToInt64(Id);
                            ObjreferenceLst[I].ItemDetail[j].SrNo__R_SrNo = j + 1;
                            objJalbevio = ObjreferenceLst[I].ItemDetail[j];
                            ret =Convert.ToInt64( this.ObjAmiDL.Save(objJalbevio));
                        }
                    }
                }
                return ret;
            }
            catch (Exception ex)
            {
                // On any failure the message is shown to the user, written to the exception log,
                // and 0 is returned.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// For each entry with a positive amount, totals that entry's reference_transaction rows
        /// into charge buckets by account. It writes the totals, the receipt date and the net
        /// amount into the invoice_master row whose IM_Id equals the entry's RefId. Entries with an
        /// amount of 0 or less leave invoice_master untouched. Nothing is returned; errors are
        /// shown and logged.
        /// </summary>
        public void Update_NetAmountIn_invoice_masterForBRIBERIO(ref List<ABM6_reference.referenceM> ObjreferenceLst, long Id)
        {
            try
            {
                string Query = "";
                // RcvDate is declared outside the loop. An entry whose rows carry no R_Date
                // therefore keeps the date found for an earlier entry, or the time at which this
                // method started.
                DateTime RcvDate = DateTime.Now;
                for (int i = 0; i < ObjreferenceLst.Count; i++)
                {
                    // All totals restart at 0 for each entry.
                    double Chrg1amtAmt = 0, Chrg2amtAmt = 0, Chrg3amtAmt = 0, Chrg4amtAmt = 0, Chrg5amtAmt = 0, Chrg6amtAmt = 0, Chrg7amtAmt = 0, Chrg8amtAmt = 0, Chrg9amtAmt = 0, NetAmt = 0;
                    if (ObjreferenceLst[i].Amount__R_Amt > 0)
                    {
                        long Id1 = ObjreferenceLst[i].RefId__R_RefId;
                        cn = this.objCmp.ConnectForReader(1);
                        // Rows are matched on the entry's RefId and R_Id, and the same type is
                        // required on both tables; the type is bound as a parameter.
                        Query = "SELECT RT.*,R_date from reference_transaction RT  " +
                                " join reference R on RT.R_REfId = R.R_REfid " +
                                " and RT.R_RefId = " + ObjreferenceLst[i].RefId__R_RefId + " " +
                                " and RT.R_Type = @RType " +
                                " and R.R_Id = " + ObjreferenceLst[i].Id__R_Id + " " +
                                " and R.R_Type = @RType ";
                        MySqlCommand cmd1 = new MySqlCommand(Query, cn);
                        cmd1.Parameters.AddWithValue("@RType", ObjreferenceLst[i].Type__R_Type);
                        MySqlDataReader rdr1 = cmd1.ExecuteReader();
                        double NetAmount = 0;
                        // Each row's amount goes into exactly one bucket. The bucket is chosen by
                        // comparing the row's account with the oGlobal accounts in this order:
                        // goods return to Chrg2, rate difference to Chrg3, chrg4 to chrg7 to Chrg4
                        // to Chrg7, cash to Chrg8, and any other account to Chrg1. Only cash
                        // amounts and other-account amounts add to the net amount. For example,
                        // rows of 100 on goods return, 500 on cash and 200 on another account give
                        // Chrg2 100, Chrg8 500, Chrg1 200 and NetAmt 700.
                        while (rdr1.Read())
                        {
                            double tempAmount = 0;
                            long tempAccId = 0;
                            tempAmount = Convert.ToDouble(rdr1["R_Amt"].ToString());
                            tempAccId = Convert.ToInt64(rdr1["R_AccId"].ToString());
                            // A row with an empty date keeps the earlier RcvDate, and each dated
                            // row replaces it, so the last dated row read wins.
                            if ((rdr1["R_Date"] != null) && (rdr1["R_Date"].ToString() != ""))
                            {
                                RcvDate = Convert.ToDateTime(rdr1["R_Date"].ToString());
                            }
                            // If two oGlobal accounts hold the same id, the earlier test in this
                            // chain takes the amount.
                            if (tempAccId == oGlobal.GoodsReturnAcc)
                            {
                                Chrg2amtAmt = Chrg2amtAmt + tempAmount;
                            }
                            else
                                if (tempAccId == oGlobal.RateDiffAcc)
                                {
                                    Chrg3amtAmt = Chrg3amtAmt + tempAmount;
                                }
                                else
                                    if (tempAccId == oGlobal.chrg4)
                                    {
                                        Chrg4amtAmt = Chrg4amtAmt + tempAmount;
                                    }
                                    else
                                        if (tempAccId == oGlobal.chrg5)
                                        {
                                            Chrg5amtAmt = Chrg5amtAmt + tempAmount;
                                        }
                                        else
                                            if (tempAccId == oGlobal.chrg6)
                                            {
                                                Chrg6amtAmt = Chrg6amtAmt + tempAmount;
                                            }
                                            else
                                                if (tempAccId == oGlobal.chrg7)
                                                {
                                                    Chrg7amtAmt = Chrg7amtAmt + tempAmount;
                                                }
                                                else
                                                    if (tempAccId == oGlobal.cashAcc)
                                                    {
                                                        Chrg8amtAmt = Chrg8amtAmt + tempAmount;
                                                        NetAmount = NetAmount + tempAmount;
                                                    }
                                                    else
                                                    {
                                                        Chrg1amtAmt = Chrg1amtAmt + tempAmount;
                                                        NetAmount = NetAmount + tempAmount;
                                                    }
                            // NetAmt is copied from NetAmount after each row, so it stays 0 when
                            // no row is read.
                            NetAmt = NetAmount;
                        }
                        String dy = "";
                        String Mn = "";
                        String Yr = "";
                        String Mth = "";
                        String Sc = "";
                        String Hr = "";
                        // The date is rebuilt as year/month/day hour:minute:second from its parts,
                        // without zero padding, so a month of 3 is written as '3', not '03'. Mn
                        // holds the minute and Mth holds the month.
                        dy = RcvDate.Day.ToString();
                        Mn = RcvDate.Minute.ToString();
                        Yr = RcvDate.Year.ToString();
                        Mth = RcvDate.Month.ToString();
                        Sc = RcvDate.Second.ToString();
                        Hr = RcvDate.Hour.ToString();
                        String DateTime1 = "";
                        DateTime1 = Yr + "/" + Mth + "/" + dy + " " + Hr + ":" + Mn + ":" + Sc;
                        cn = this.objCmp.ConnectForReader(2);
                        // The amounts are joined into the SQL with invariant double formatting,
                        // so the text does not depend on the machine's locale.
                        Query = "update invoice_master " +
                                " set IM_Chrg1Amt = " + Chrg1amtAmt.ToString(CultureInfo.InvariantCulture) + ", IM_Chrg2Amt = " + Chrg2amtAmt.ToString(CultureInfo.InvariantCulture) + "," +
                                "IM_Chrg3Amt = " + Chrg3amtAmt.ToString(CultureInfo.InvariantCulture) + "," +
                                "IM_Chrg4Amt = " + Chrg4amtAmt.ToString(CultureInfo.InvariantCulture) + ",IM_Chrg5Amt = " + Chrg5amtAmt.ToString(CultureInfo.InvariantCulture) + "," +
                                "IM_Chrg6Amt = " + Chrg6amtAmt.ToString(CultureInfo.InvariantCulture) + "," +
                                "IM_Chrg7Amt = " + Chrg7amtAmt.ToString(CultureInfo.InvariantCulture) + ",IM_Chrg8Amt = " + Chrg8amtAmt.ToString(CultureInfo.InvariantCulture) + "," +
                                "IM_Chrg9Amt = " + Chrg9amtAmt.ToString(CultureInfo.InvariantCulture) + ",IM_RcvdDate = '" + DateTime1 + "'," +
                                "IM_NetAmt = " + NetAmt.ToString(CultureInfo.InvariantCulture) +
                                " where IM_Id = " + Id1;
                        // IM_Id is matched against Id1, which is the entry's RefId.
                        MySqlCommand cmd002 = new MySqlCommand(Query, cn);
                        cmd002.ExecuteNonQuery();
                        rdr1.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Because the catch is outside the loop, an error stops the method and the
                // remaining entries are not processed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Recomputes the cleared flags of one order from invoiced quantities. When OrderID is 0,
        /// the order id is looked up in invoice_master for InvoiceID, and nothing happens if it is
        /// still not positive. With Flag 'New', every invoice line of the order is counted; with
        /// any other value, InvoiceID's own lines are left out.
        /// </summary>
        public void UpdateOrderClear_Dress(Int64 OrderID, Int64 InvoiceID, String Flag)
        {
            try
            {

                String Query = "";
                if (OrderID == 0)
                {
                    cn = this.objCmp.ConnectForReader(1);
                    Query = "Select IM_OrderId from  invoice_master where IM_Id = " + InvoiceID + " ";
                    MySqlCommand cmd11 = new MySqlCommand(Query, cn);
                    MySqlDataReader rdr11 = cmd11.ExecuteReader();
                    // If the query returns more than one row, the last one read wins. With no row,
                    // OrderID stays 0 and the method does nothing more.
                    while (rdr11.Read())
                    {
                        OrderID = Convert.ToInt64(rdr11["IM_OrderId"].ToString());
                    }
                    rdr11.Close();
                }
                // Negative ids are treated like 0 and skipped.
                if (OrderID > 0)
                {
                    cn = this.objCmp.ConnectForReader(1);
                    // With group by IT_ItemId, one row per item is read, and its IT_Pcs is the
                    // sum over all lines of the same item.
                    Query = "Select IT_ItemId, sum(IT_Pcs) IT_Pcs from  order_transaction where IT_Id = " + OrderID + " group by IT_ItemId ";
                    MySqlCommand cmd = new MySqlCommand(Query, cn);
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    // Qty holds the ordered pieces of the current item and InQty holds the
                    // invoiced pieces; InQty is reset for each item.
                    double Qty = 0;
                    double InQty = 0;
                    string ClearFlag = "";
                    Int64 ItemId = 0;
                    while (rdr.Read())
                    {
                        ItemId = Convert.ToInt64(rdr["IT_ItemId"].ToString());
                        Qty = Convert.ToDouble(rdr["IT_Pcs"].ToString());
                        InQty = 0;
                        cn = this.objCmp.ConnectForReader(0);
                        // Sums the pieces already invoiced against this order for the item. With
                        // no matching lines, SUM gives NULL, whose text is empty, so InQty stays
                        // 0.
                        Query = "select sum(IT_Pcs)Qty from invoice_transaction where IT_OrderId =  " + OrderID + "  and IT_ItemId = " + ItemId + " ";
                        if (Flag != "New")
                        {
                            Query = Query + " and IT_ID != " + InvoiceID;
                        }
                        MySqlCommand cmdQ = new MySqlCommand(Query, cn);
                        MySqlDataReader rdrQ = cmdQ.ExecuteReader();
                        if (rdrQ.HasRows)
                        {
                            ClearFlag = "";
                            rdrQ.Read();
                            if ((rdrQ["Qty"].ToString() != "") && (rdrQ["Qty"] != null))
                            {
                                InQty = Convert.ToDouble(rdrQ["Qty"].ToString());
                            }
                        }
                        rdrQ.Close();
                        cn = this.objCmp.ConnectForReader(0);
                        // An item counts as fully invoiced when the invoiced pieces reach or pass
                        // the ordered pieces. For example, 10 ordered and 6 + 4 invoiced gives 10
                        // <= 10, so the line is cleared, while 10 ordered and 6 invoiced does not
                        // clear it. An order line of zero pieces counts as cleared even with
                        // nothing invoiced. IT_OrderId on the order line is set to InvoiceID in
                        // every branch.
                        if (Qty <= InQty)
                        {
                            Query = "Update order_transaction set IT_Cleared ='T',IT_OrderId = " + InvoiceID + " where IT_Id = " + OrderID + " and IT_ItemId = " + ItemId + "  ";
                            MySqlCommand cmd1 = new MySqlCommand(Query, cn);
                            cmd1.ExecuteNonQuery();
                            InQty = 0;
                        }
                        else
                        {
                            cn = this.objCmp.ConnectForReader(0);
                            // A line not covered by invoices can still be kept cleared by its
                            // manual clear mark; a missing or empty mark reads as 'F'.
                            Query = "select IT_ManualCleared from order_transaction where IT_Id =  " + OrderID + "  and IT_ItemId = " + ItemId + " ";
                            MySqlCommand cmdQ1 = new MySqlCommand(Query, cn);
                            MySqlDataReader rdrQ1 = cmdQ1.ExecuteReader();
                            string ManualFlag = "F";
                            if (rdrQ1.HasRows)
                            {
                                rdrQ1.Read();
                                if ((rdrQ1["IT_ManualCleared"].ToString() != "") && (rdrQ1["IT_ManualCleared"] != null))
                                {
                                    ManualFlag = rdrQ1["IT_ManualCleared"].ToString();
                                }
                            }
                            rdrQ1.Close();
                            // Only the exact text 'T' keeps the line cleared. Any other value
                            // writes IT_Cleared 'F' and stores that value back into
                            // IT_ManualCleared.
                            if (ManualFlag == "T")
                            {
                                cn = this.objCmp.ConnectForReader(0);
                                Query = "Update order_transaction set IT_Cleared ='T',IT_ManualCleared = @ManualFlag,IT_OrderId = " + InvoiceID + " where IT_Id = " + OrderID + " and IT_ItemId = " + ItemId;
                                MySqlCommand cmd1 = new MySqlCommand(Query, cn);
                                cmd1.Parameters.AddWithValue("@ManualFlag", ManualFlag);
                                cmd1.ExecuteNonQuery();
                            }
                            else
                            {
                                cn = this.objCmp.ConnectForReader(0);
                                Query = "Update order_transaction set IT_Cleared ='F',IT_ManualCleared = @ManualFlag,IT_OrderId = " + InvoiceID + " where IT_Id = " + OrderID + " and IT_ItemId = " + ItemId;
                                MySqlCommand cmd1 = new MySqlCommand(Query, cn);
                                cmd1.Parameters.AddWithValue("@ManualFlag", ManualFlag);
                                cmd1.ExecuteNonQuery();
                            }
                        }
                    }
                    rdr.Close();
                    cn = this.objCmp.ConnectForReader(0);
                    // Counts the lines that are still open, meaning neither cleared nor manually
                    // cleared. Under SQL rules, a row whose IT_ManualCleared is NULL fails the !=
                    // test and is not counted.
                    Query = "select count(*)from  order_transaction where IT_Id= " + OrderID + " and IT_Cleared ='F' and IT_ManualCleared != 'T'";
                    MySqlCommand cmd6 = new MySqlCommand(Query, cn);
                    int Count = int.Parse(cmd6.ExecuteScalar().ToString());
                    // The order header is set to cleared only when no line is open; otherwise it
                    // is set back to 'F'.
                    if (Count == 0)
                    {
                        cn = this.objCmp.ConnectForReader(0);
                        Query = "Update  order_master set IM_Cleared ='T' where IM_Id = " + OrderID + " ";
                        MySqlCommand cmd2 = new MySqlCommand(Query, cn);
                        cmd2.ExecuteNonQuery();
                    }
                    else
                    {
                        cn = this.objCmp.ConnectForReader(0);
                        Query = "Update  order_master set IM_Cleared ='F' where IM_Id = " + OrderID + " ";
                        MySqlCommand cmd3 = new MySqlCommand(Query, cn);
                        cmd3.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box and logged, and the method then returns
                // normally.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Applies the same per-item clearing as UpdateOrderClear_Dress to every order that an
        /// invoice's lines point at. The OrderID argument is overwritten by each order id read, so
        /// its incoming value has no effect.
        /// </summary>
        public void UpdateOrderClear_Dress_Transaction(Int64 OrderID, Int64 InvoiceID, String Flag)
        {
            try
            {

                String Query = "";

                cn = this.objCmp.ConnectForReader(1);
                // group by IT_OrderId yields each distinct order id once; for example, lines of
                // orders 5, 5 and 9 give two passes, one for 5 and one for 9. The table is filled
                // before the loop, so the per-order queries run only after this result has been
                // read.
                Query = "Select IT_OrderId from  invoice_transaction where IT_Id = " + InvoiceID + " group by IT_OrderId";
                DataTable dt = new DataTable();
                MySqlDataAdapter da = new MySqlDataAdapter(Query, cn);
                da.Fill(dt);

                for (int D = 0; D < dt.Rows.Count; D++)
                {
                    OrderID = Convert.ToInt64(dt.Rows[D]["IT_OrderId"].ToString());
                    // Invoice lines with no order (0) are skipped.
                    if (OrderID > 0)
                    {
                        cn = this.objCmp.ConnectForReader(1);
                        Query = "Select IT_ItemId, sum(IT_Pcs) IT_Pcs from  order_transaction where IT_Id = " + OrderID + " group by IT_ItemId ";
                        MySqlCommand cmd = new MySqlCommand(Query, cn);
                        MySqlDataReader rdr = cmd.ExecuteReader();
                        double Qty = 0;
                        double InQty = 0;
                        string ClearFlag = "";
                        Int64 ItemId = 0;
                        while (rdr.Read())
                        {
                            ItemId = Convert.ToInt64(rdr["IT_ItemId"].ToString());
                            Qty = Convert.ToDouble(rdr["IT_Pcs"].ToString());
                            InQty = 0;
                            cn = this.objCmp.ConnectForReader(0);
                            // InvoiceID's own lines are left out of the invoiced sum unless Flag
                            // is 'New'. The sum covers every invoice of the order, so pieces from
                            // other invoices count too.
                            Query = "select sum(IT_Pcs)Qty from invoice_transaction where IT_OrderId =  " + OrderID + "  and IT_ItemId = " + ItemId + " ";
                            if (Flag != "New")
                            {
                                Query = Query + " and IT_ID != " + InvoiceID;
                            }
                            MySqlCommand cmdQ = new MySqlCommand(Query, cn);
                            MySqlDataReader rdrQ = cmdQ.ExecuteReader();
                            if (rdrQ.HasRows)
                            {
                                ClearFlag = "";
                                rdrQ.Read();
                                if ((rdrQ["Qty"].ToString() != "") && (rdrQ["Qty"] != null))
                                {
                                    InQty = Convert.ToDouble(rdrQ["Qty"].ToString());
                                }
                            }
                            rdrQ.Close();
                            cn = this.objCmp.ConnectForReader(0);
                            // This is the same rule as in UpdateOrderClear_Dress: when the ordered
                            // pieces are at or below the invoiced pieces, the line is cleared and
                            // linked to InvoiceID.
                            if (Qty <= InQty)
                            {
                                Query = "Update order_transaction set IT_Cleared ='T',IT_OrderId = " + InvoiceID + " where IT_Id = " + OrderID + " and IT_ItemId = " + ItemId + "  ";
                                MySqlCommand cmd1 = new MySqlCommand(Query, cn);
                                cmd1.ExecuteNonQuery();
                                InQty = 0;
                            }
                            else
                            {
                                cn = this.objCmp.ConnectForReader(0);
                                // Lines that invoices do not cover fall back on the manual clear
                                // mark, which defaults to 'F' when it is empty.
                                Query = "select IT_ManualCleared from order_transaction where IT_Id =  " + OrderID + "  and IT_ItemId = " + ItemId + " ";
                                MySqlCommand cmdQ1 = new MySqlCommand(Query, cn);
                                MySqlDataReader rdrQ1 = cmdQ1.ExecuteReader();
                                string ManualFlag = "F";
                                if (rdrQ1.HasRows)
                                {
                                    rdrQ1.Read();
                                    if ((rdrQ1["IT_ManualCleared"].ToString() != "") && (rdrQ1["IT_ManualCleared"] != null))
                                    {
                                        ManualFlag = rdrQ1["IT_ManualCleared"].ToString();
                                    }
                                }
                                rdrQ1.Close();
                                if (ManualFlag == "T")
                                {
                                    cn = this.objCmp.ConnectForReader(0);
                                    Query = "Update order_transaction set IT_Cleared ='T',IT_ManualCleared = @ManualFlag,IT_OrderId = " + InvoiceID + " where IT_Id = " + OrderID + " and IT_ItemId = " + ItemId;
                                    MySqlCommand cmd1 = new MySqlCommand(Query, cn);
                                    cmd1.Parameters.AddWithValue("@ManualFlag", ManualFlag);
                                    cmd1.ExecuteNonQuery();

                                }
                                else
                                {
                                    cn = this.objCmp.ConnectForReader(0);
                                    Query = "Update order_transaction set IT_Cleared ='F',IT_ManualCleared = @ManualFlag,IT_OrderId = " + InvoiceID + " where IT_Id = " + OrderID + " and IT_ItemId = " + ItemId;
                                    MySqlCommand cmd1 = new MySqlCommand(Query, cn);
                                    cmd1.Parameters.AddWithValue("@ManualFlag", ManualFlag);
                                    cmd1.ExecuteNonQuery();
                                }
                            }
                        }
                        rdr.Close();
                        cn = this.objCmp.ConnectForReader(0);
                        // The header flag of each order is recomputed right after its lines are
                        // updated, using all of that order's lines.
                        Query = "select count(*)from  order_transaction where IT_Id= " + OrderID + " and IT_Cleared ='F' and IT_ManualCleared != 'T'";
                        MySqlCommand cmd6 = new MySqlCommand(Query, cn);
                        int Count = int.Parse(cmd6.ExecuteScalar().ToString());
                        if (Count == 0)
                        {
                            cn = this.objCmp.ConnectForReader(0);
                            Query = "Update  order_master set IM_Cleared ='T' where IM_Id = " + OrderID + " ";
                            MySqlCommand cmd2 = new MySqlCommand(Query, cn);
                            cmd2.ExecuteNonQuery();
                        }
                        else
                        {
                            cn = this.objCmp.ConnectForReader(0);
                            Query = "Update  order_master set IM_Cleared ='F' where IM_Id = " + OrderID + " ";
                            MySqlCommand cmd3 = new MySqlCommand(Query, cn);
                            cmd3.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Because the catch is outside the loop, an error stops it, and later orders of
                // the invoice are not processed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

/*
 * Saves income invoices and recalculates an invoice's received and goods-return totals from its
 * reference rows. Update_NetAmountIn_invoice_master runs two grouped queries against
 * reference_transaction and reference, one for SR/CN types and one for all others. It sorts the
 * amounts into charge totals and writes them into invoice_master as two UPDATE statements sent in
 * one command. Save_Income saves a new or edited invoice header, then its item lines, then
 * reference rows for non-cash invoices, then a GIncome voucher; on edit, the old item, reference
 * and voucher rows are deleted first. Both methods report exceptions in a message box instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using Weldano;
using System.Data;
using LorraTor;
using MySql.Data.MySqlClient;
using ABM6_Account;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM6_Voucher;
using ABM6_Account.DataLayer;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Writes its results to invoice_master and returns nothing, so callers cannot see a
        /// failure. Both reads and the final update use the shared cn field, which is reopened
        /// through objCmp.ConnectForReader().
        /// </summary>
        public void Update_NetAmountIn_invoice_master(long InvId)
        {

            try
            {
                cn = objCmp.ConnectForReader();
                string myQuery = "";
                double CHRGS1 = 0;
                double CHRGS2 = 0;
                double CHRGS3 = 0;
                double CHRGS4 = 0;
                double CHRGS5 = 0;
                double CHRGS6 = 0;
                double CHRGS7 = 0;
                double CHRGS8 = 0;
                double CHRGS9 = 0;
                double CHRGS12 = 0;
                double NetAmount = 0;
                double CommisionAmt = 0;
                string VchSR = "";
                double Chrg11Amt = 0;
                double GrAmt = 0;
                string GrNo = "";
                // The date starts at the current time, with a flag, so that the first row's date
                // is always taken. If the rows carry no date at all, the current date is what gets
                // written.
                DateTime Rdate = DateTime.Now;
                bool RdateSet = false;
                DateTime GrDAte = DateTime.Now;
                bool GrDAteSet = false;
                DataTable dtch = new DataTable();
                DataTable dtgr = new DataTable();
                // This one command collects the parameters for both UPDATE statements. @InvId is
                // added once here and serves both statements.
                MySqlCommand cmd = new MySqlCommand();
                cmd.Parameters.AddWithValue("@InvId", InvId);
                // Gives one row per account and type for this invoice's 'I' references, excluding
                // SR and CN. Each row holds the summed amount, the latest date and that group's
                // comma-joined voucher numbers.
                string qry = "  select sum(RT.R_Amt) Amount,max(R.R_Date) R_Date,RT.R_AccId,RT.R_Type,Group_concat(R_No) VchNo from reference_transaction RT ,reference R ";
                qry += " where  RT.R_Id = R.R_Id and RT.R_RefId = R.R_RefId and RT.R_Type = R.R_Type"
                    + " and RT.R_RefId = @InvId  and RT.R_Type not in ('SR','CN') and RT.R_RefType = 'I' ";
                qry += " Group By RT.R_AccId,RT.R_Type ";
                MySqlDataAdapter da = new MySqlDataAdapter(qry, cn);
                da.SelectCommand.Parameters.AddWithValue("@InvId", InvId);
                da.Fill(dtch);

                for (int i = 0; i < dtch.Rows.Count; i++)
                {
                    // Groups with no account id are skipped and count toward no total.
                    if (dtch.Rows[i]["R_AccId"] != null && dtch.Rows[i]["R_AccId"].ToString() != "")
                    {
                        double AmountOf = 0;
                        long AccId = 0;
                        string Type = dtch.Rows[i]["R_type"].ToString();
                        AmountOf = Convert.ToDouble(dtch.Rows[i]["Amount"].ToString());
                        AccId = Convert.ToInt64(dtch.Rows[i]["R_AccId"].ToString());

                        // The commission check stands apart from the chain below, so a
                        // commission-account row still falls into one charge bucket as well.
                        // Example: a non-JN row of 50 on the commission account (matching no other
                        // listed account) adds 50 to CommisionAmt and 50 to CHRGS1.
                        if (AccId == oGlobal.CommissionAcc)
                        {
                            CommisionAmt += AmountOf;
                        }

                        // Type is checked before account: a JN row of 100 on GoodsReturnAcc goes
                        // to CHRGS12, not CHRGS2. Other rows are matched against the accounts in a
                        // fixed order, and any row that matches none falls into CHRGS1.
                        if (Type == "JN")
                        {
                            CHRGS12 += AmountOf;
                        }
                        else
                        {
                            if (AccId == oGlobal.GoodsReturnAcc)
                            {
                                CHRGS2 += AmountOf;
                            }
                            else
                            {
                                if (AccId == oGlobal.RateDiffAcc)
                                {
                                    CHRGS3 += AmountOf;
                                }
                                else
                                {
                                    if (AccId == oGlobal.ReceiptDiscAcc)
                                    {
                                        CHRGS4 += AmountOf;
                                    }
                                    else if (AccId == oGlobal.RcptAcc5Id)
                                    {
                                        CHRGS5 += AmountOf;
                                    }
                                    else if (AccId == oGlobal.RcptAcc6Id)
                                    {
                                        CHRGS6 += AmountOf;
                                    }
                                    else
                                    {
                                        CHRGS1 += AmountOf;

                                    }
                                }
                            }
                        }

                        // Rows are grouped by account and type, so Rdate keeps the latest date
                        // across all groups.
                        if (dtch.Rows[i]["R_Date"] != null && dtch.Rows[i]["R_Date"].ToString() != "")
                        {
                            DateTime RowDate = Convert.ToDateTime(dtch.Rows[i]["R_Date"].ToString());
                            if (!RdateSet || RowDate > Rdate)
                            {
                                Rdate = RowDate;
                                RdateSet = true;
                            }
                        }


                        // Group_concat already comma-joins the numbers within a group. The
                        // trailing comma separates one group from the next.
                        if (dtch.Rows[i]["VchNo"] != null && dtch.Rows[i]["VchNo"].ToString() != "")
                        {
                            VchSR = VchSR + dtch.Rows[i]["VchNo"].ToString() + ",";
                        }
                        // Each counted row lands in exactly one of CHRGS1–6 or CHRGS12, so
                        // NetAmount equals their sum. Example: a JN row of 100 and an
                        // other-account row of 40 give CHRGS12 = 100, CHRGS1 = 40 and NetAmount =
                        // 140.
                        NetAmount += AmountOf;

                    }
                }

                if (VchSR != "")
                {
                    VchSR = DistcintString(VchSR);
                }

                // Amounts are written only when the total is positive. Example: rows of +100 and
                // −100 sum to 0, so the else branch clears every charge column, the received date
                // and the voucher number instead.
                if (NetAmount > 0)
                {
                    // The date is sent as a yyyy/MM/dd string, not as a DateTime parameter.
                    string StDate = Rdate.ToString("yyyy/MM/dd");
                    myQuery = "update invoice_master  set IM_Chrg1Amt = @Chrg1Amt, IM_Chrg2Amt = @Chrg2Amt,IM_Chrg3Amt = @Chrg3Amt,";
                    myQuery += "IM_Chrg4Amt = @Chrg4Amt,IM_Chrg5Amt = @Chrg5Amt,IM_Chrg6Amt = @Chrg6Amt,";
                    myQuery += "IM_Chrg7Amt = @Chrg7Amt,IM_Chrg8Amt = @Chrg8Amt,IM_Chrg12Amt = @Chrg12Amt,IM_Chrg9Amt = @Chrg9Amt,IM_RcvdDate = @RcvdDate," +
                        " IM_VchNo = @VchNo, IM_CommAmt = @CommAmt," +
                        "IM_NetAmt = @NetAmt where IM_Id = @InvId;";
                    // The newline separates this statement from the goods-return UPDATE, which is
                    // appended to the same command text.
                    myQuery += Environment.NewLine;
                    cmd.Parameters.AddWithValue("@Chrg1Amt", CHRGS1);
                    cmd.Parameters.AddWithValue("@Chrg2Amt", CHRGS2);
                    cmd.Parameters.AddWithValue("@Chrg3Amt", CHRGS3);
                    cmd.Parameters.AddWithValue("@Chrg4Amt", CHRGS4);
                    cmd.Parameters.AddWithValue("@Chrg5Amt", CHRGS5);
                    cmd.Parameters.AddWithValue("@Chrg6Amt", CHRGS6);
                    cmd.Parameters.AddWithValue("@Chrg7Amt", CHRGS7);
                    cmd.Parameters.AddWithValue("@Chrg8Amt", CHRGS8);
                    cmd.Parameters.AddWithValue("@Chrg12Amt", CHRGS12);
                    cmd.Parameters.AddWithValue("@Chrg9Amt", CHRGS9);
                    cmd.Parameters.AddWithValue("@RcvdDate", StDate);
                    cmd.Parameters.AddWithValue("@VchNo", VchSR);
                    cmd.Parameters.AddWithValue("@CommAmt", CommisionAmt);
                    cmd.Parameters.AddWithValue("@NetAmt", NetAmount);

                }
                else
                {
                    // This branch adds no parameters; the @InvId added earlier is the only one the
                    // statement uses.
                    myQuery = "update invoice_master  set IM_Chrg1Amt = 0, IM_Chrg2Amt = 0,IM_Chrg3Amt = 0,";
                    myQuery += "IM_Chrg4Amt = 0,IM_Chrg5Amt = 0,IM_Chrg6Amt = 0,";
                    myQuery += "IM_Chrg7Amt = 0,IM_Chrg8Amt =0,IM_Chrg9Amt =0,IM_Chrg12Amt=0,IM_RcvdDate =null,";
                    myQuery += " IM_VchNo = 0, IM_CommAmt = 0,";
                    myQuery += "IM_NetAmt = 0 where IM_Id = @InvId;";
                    myQuery += Environment.NewLine;
                }

                // Grouped by account and type, so SR and CN rows for the same account stay in
                // separate groups. The R_Type read from each group decides whether the amount
                // also counts as a credit note.
                qry = "  select sum(RT.R_Amt) Amount,max(R.R_Date) R_Date,R.R_Type,RT.R_AccId,Group_concat(R_No) VchNo from reference_transaction RT ,reference R ";
                qry += " where  RT.R_Id = R.R_Id and RT.R_RefId = R.R_RefId and RT.R_Type = R.R_Type";
                qry += " and RT.R_RefId = @InvId  and RT.R_Type  in ('SR','CN') and RT.R_RefType = 'I' ";
                qry += " Group By RT.R_AccId,RT.R_Type ";
                // This second adapter reuses cn but fills its own table, dtgr, so the two result
                // sets do not mix.
                MySqlDataAdapter dagr = new MySqlDataAdapter(qry, cn);
                dagr.SelectCommand.Parameters.AddWithValue("@InvId", InvId);
                dagr.Fill(dtgr);


                for (int i = 0; i < dtgr.Rows.Count; i++)
                {
                    if (dtgr.Rows[i]["R_AccId"] != null && dtgr.Rows[i]["R_AccId"].ToString() != "")
                    {
                        double AmountOf = 0;
                        long AccId = 0;

                        AmountOf = Convert.ToDouble(dtgr.Rows[i]["Amount"].ToString());
                        AccId = Convert.ToInt64(dtgr.Rows[i]["R_AccId"].ToString());
                        string Type = dtgr.Rows[i]["R_Type"].ToString();

                        // GrDAte keeps the latest date across all groups.
                        if (dtgr.Rows[i]["R_Date"] != null && dtgr.Rows[i]["R_Date"].ToString() != "")
                        {
                            DateTime RowDate = Convert.ToDateTime(dtgr.Rows[i]["R_Date"].ToString());
                            if (!GrDAteSet || RowDate > GrDAte)
                            {
                                GrDAte = RowDate;
                                GrDAteSet = true;
                            }
                        }

                        if (dtgr.Rows[i]["VchNo"] != null && dtgr.Rows[i]["VchNo"].ToString() != "")
                        {
                            // Each group's voucher numbers are appended with a trailing comma.
                            GrNo = GrNo + dtgr.Rows[i]["VchNo"].ToString() + ",";
                        }

                        // A CN group counts toward both Chrg11Amt and GrAmt, while an SR group
                        // counts only toward GrAmt. Example: SR 200 and CN 50 give GrAmt = 250 and
                        // Chrg11Amt = 50.
                        if (Type == "CN")
                        {
                            Chrg11Amt += AmountOf;

                        }
                        GrAmt += AmountOf;


                    }
                }

                if (GrNo != "")
                {
                    GrNo = DistcintString(GrNo);
                }

                // Same rule as above: a total of zero or less clears the goods-return amount,
                // number and date instead of writing them.
                if (GrAmt > 0)
                {
                    string StDate = GrDAte.ToString("yyyy/MM/dd");
                    myQuery = myQuery + "update invoice_master  set IM_GRAmt = @GrAmt,IM_Chrg11Amt = @Chrg11Amt, IM_GRNo = @GrNo , IM_GRDate = @GrDate";
                    myQuery = myQuery + " where IM_Id = @InvId ; ";
                    cmd.Parameters.AddWithValue("@GrAmt", GrAmt);
                    cmd.Parameters.AddWithValue("@Chrg11Amt", Chrg11Amt);
                    cmd.Parameters.AddWithValue("@GrNo", GrNo);
                    cmd.Parameters.AddWithValue("@GrDate", StDate);

                }
                else
                {
                    myQuery = myQuery + "update invoice_master  set IM_GRAmt = 0,IM_Chrg11Amt = 0, IM_GRNo = '' , IM_GRDate = null";
                    myQuery = myQuery + " where IM_Id = @InvId ; ";
                }


                if (myQuery.Trim() != "")
                {
                    // The connection is opened again, and both UPDATE statements run in a single
                    // ExecuteNonQuery call. A failure there lands in the catch below.
                    cn = objCmp.ConnectForReader();
                    cmd.CommandText = myQuery;
                    cmd.Connection = cn;
                    cmd.ExecuteNonQuery();
                }
            }

            catch (Exception exc)
            {
                // The error is only shown in a message box; it is not logged or rethrown.
                string Query = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(Query);
            }
        }
        /// <summary>
        /// Returns the result of the last save performed, or 0 on an exception. If SaveFlag is
        /// neither "New" nor "Edit", nothing is saved and 0 is returned.
        /// </summary>
        public long Save_Income(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData ObjInt = new AmiData();
                List<Item> oItem = new List<Item>();
                long RefId = 0;
                if (ObjInvoice.SaveFlag == "New")
                {
                    // The record id comes from the invoice type and year, and the invoice id from
                    // the type and record id. Both are set before the header is saved so that the
                    // item lines can point at the same id.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    // The amount in words is recomputed from BillAmt on every save.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjInt = (AmiData)ObjInvoice;
                    RefId = ObjAmiDL.Save(ObjInt);
                    // Items, reference rows and the voucher are saved only when the header save
                    // returned a positive value.
                    if (RefId > 0)
                    {
                        Invoice ObjBase = (Invoice)ObjInvoice;
                        for (int i = 0; i < ObjBase.InvoiceItemDetail.Count; i++)
                        {
                            // Each item is tied to the new invoice id and forced to "New", so it
                            // is inserted rather than updated.
                            ObjBase.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            ObjBase.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjInt = ObjBase.InvoiceItemDetail[i];
                            RefId = ObjAmiDL.Save(ObjInt);
                            // An item save that returns 1 is turned into the invoice id. So the
                            // method returns the invoice id when the last item save returned 1;
                            // with no items, it returns the header save result.
                            if (RefId == 1)
                            {
                                RefId = Convert.ToInt64(InvoiceId);
                            }
                        }

                        // Cash invoices get no reference rows, only the voucher.
                        if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                        {
                            Save_InvoiceToreference(ref ObjInvoice, "New");
                        }
                        // In either branch, the voucher is saved as a new GIncome voucher with the
                        // same arguments.
                        if (ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                        {
                            Save_InvoiceToVoucher_2019(ref ObjInvoice, "New", true, "GIncome");
                        }
                        else
                        {
                            Save_InvoiceToVoucher_2019(ref ObjInvoice, "New", true, "GIncome");
                        }
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    // The header is saved under the existing IM_Id; no new record id or invoice id
                    // is assigned on edit.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjInt = (AmiData)ObjInvoice;
                    RefId = ObjAmiDL.Save(ObjInt);
                    cn = objCmp.ConnectForReader();
                    if (RefId > 0)
                    {
                        // Item lines are replaced, not updated: every stored line for this invoice
                        // is deleted and each current line is inserted as "New". Lines removed
                        // from the invoice therefore disappear from invoice_transaction.
                        string query = "Delete from invoice_transaction where IT_Id=@Id";
                        MySqlCommand cmd = new MySqlCommand(query, cn);
                        cmd.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                        cmd.ExecuteNonQuery();
                        Invoice ObjBase = (Invoice)ObjInvoice;
                        for (int i = 0; i < ObjBase.InvoiceItemDetail.Count; i++)
                        {
                            ObjBase.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjBase.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            ObjInt = ObjBase.InvoiceItemDetail[i];
                            RefId = ObjAmiDL.Save(ObjInt);
                            if (RefId == 1)
                            {
                                RefId = Convert.ToInt64((ObjInvoice.Id__IM_Id));
                            }
                        }

                        
                    }

                    // These deletions and the re-saves after them sit outside the RefId check, so
                    // they run even when the header save returned 0 or less.
                    Delete_FromReference(ObjInvoice.Id__IM_Id, "I");
                    Delete_FromVoucher(ObjInvoice.Id__IM_Id, "I", "GIncome");

                    if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                    {
                        Save_InvoiceToreference(ref ObjInvoice, "New");
                    }
                    if (ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                    {
                        Save_InvoiceToVoucher_2019(ref ObjInvoice, "New", true, "GIncome");
                    }
                    else
                    {
                        Save_InvoiceToVoucher_2019(ref ObjInvoice, "New", true, "GIncome");
                    }

                }
                // On edit, RefId ends as the header result or the last item's adjusted result, as
                // in the "New" branch.
                return RefId;
            }
            catch (Exception exc)
            {
                // Unlike Update_NetAmountIn_invoice_master, this method writes the message to the
                // exception log as well as showing it, then returns 0.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}

/*
 * Recomputes and writes payment-related totals on invoice_master rows and maintains the reference
 * rows that record payments against invoices and orders. The net-amount methods do one of two
 * things: they sum amounts from the database per account, sorting each into an IM_ChrgNAmt column
 * by matching the account id against oGlobal account fields, or they copy commission and amount
 * figures from in-memory referenceM lists. The BRIBERIO save path first calls
 * Delete_From_reference_Master_TransactionBRIBERIO, then saves each entry and a mirrored RCPT
 * copy, and updates the referenced row's cleared flag through Update_InvoiceCleared_FlagBRIBERIO.
 * Most methods reassign the class field cn, and each catch block shows the error in a message box,
 * logs it and returns, so callers never receive the exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using MySql.Data.MySqlClient;
using ABM6_Item;
using ABM6_reference;
using ABM6_Account;
using LorraTor;
using ClassLibrary1;

namespace ABM6_Voucher.DataLayer
{
    public partial class PYMTAgencyDL
    {
        /// <summary>
        /// For each reference in the list, sums its PYMT transaction amounts per account and
        /// rewrites the charge columns, net amount, voucher numbers, remarks and received date of
        /// the invoice_master row whose IM_Id equals the entry's RefId.
        /// </summary>
        public void Update_NetAmountIn_invoice_masterForBRIBERIO(ref List<referenceM> ObjreferenceLst, Int64 Id)
        {
            try
            {

                // Operator setting read from the PaymentAgencyNew section of the company INI, with
                // "+" passed as the default value; only the value "-" changes behaviour, by
                // negating chrg9 amounts in the total.
                String OpType = INIAccess.INIRead(oGlobal.CompanyIni, "PaymentAgencyNew", "OthersOperator", "+");
                String  IntrOpType = INIAccess.INIRead(oGlobal.CompanyIni, "PaymentAgencyNew", "InterestOperator", "+");
                // cDate lives outside the loop, so a reference with no transaction rows keeps the
                // previous reference's date; its Total is then 0, so the received date is written
                // as null anyway.
                String strsql = ""; Int64 RefIdv; DateTime cDate = DateTime.Now;
                strsql="";

                for (int i= 0;i < ObjreferenceLst.Count; i++)
                {

                    // The buckets are reset for each reference so that each invoice gets only its
                    // own sums.
                    double Goods = 0;double RateDiff = 0;double Frieght =0;double Loading=0;
                    double DP = 0;double Insurance = 0;double Interests = 0;
                    double CASH = 0;
                    double Discount1 = 0; double Adv = 0;
                    double Total = 0;

                    // v and r end up holding the last grouped row's voucher numbers and remarks,
                    // because each row overwrites them.
                    String v = ""; String r = "";
                    Int64 RcdAccId;


                    RefIdv = ObjreferenceLst[i].RefId__R_RefId;

                    cn = objCmp.ConnectForReader(1);
                    // Returns one row per account: amounts are summed per R_AccId, and the
                    // distinct voucher numbers of that account are joined by GROUP_CONCAT.
                    strsql = "select sum(RT.R_Amt) RcvdAmt,R.R_Remarks ,RT.R_AccId ,Group_concat(distinct(R_No)) VchNo,R.R_Date " + Environment.NewLine;
                    strsql += "  from reference_transaction RT ,reference R " + Environment.NewLine;
                    strsql += " where RT.R_Type = 'PYMT' and RT.R_Id = R.R_Id and RT.R_Type = R.R_Type and RT.R_RefId = R.R_RefId " + Environment.NewLine;
                    strsql += "  and RT.R_RefId = " + RefIdv + "  group by RT.R_AccId order by R_No " + Environment.NewLine;
                    MySqlCommand cmd = new MySqlCommand(strsql, cn);
                    MySqlDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        double RcvdAmt = 0; RcvdAmt = 0;
                        RcvdAmt = Convert.ToDouble(dr["RcvdAmt"].ToString());
                        RcdAccId = Convert.ToInt64(dr["R_AccId"].ToString());
                        v = dr["VchNo"].ToString();
                        r = dr["R_Remarks"].ToString();


                        // A null date arrives as DBNull, whose ToString is empty, so cDate keeps
                        // its earlier value.
                        if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                        {
                            cDate = Convert.ToDateTime(dr["R_Date"].ToString());
                        }


                        // Each account id is tested against the oGlobal fields in this order, and
                        // only the first match counts; any account that matches none of them is
                        // added to Interests, which is written to IM_Chrg1Amt.
                        if (RcdAccId == oGlobal.GoodsReturnAcc || RcdAccId == oGlobal.chrg2)
                        {
                            Goods += RcvdAmt;
                        }
                        else if (RcdAccId == oGlobal.RateDiffAcc || RcdAccId == oGlobal.chrg3)
                        {
                            RateDiff += RcvdAmt;
                        }
                        else if (RcdAccId == oGlobal.chrg4)
                        {
                            Frieght += RcvdAmt;
                        }
                        else if (RcdAccId == oGlobal.chrg5)
                        {
                            Loading += RcvdAmt;
                        }
                        else if (RcdAccId == oGlobal.chrg6)
                        {
                            DP += RcvdAmt;
                        }
                        else if (RcdAccId == oGlobal.chrg7)
                        {
                            Insurance += RcvdAmt;
                        }
                        else if (RcdAccId == oGlobal.chrg9)
                        {
                            Discount1 += RcvdAmt;
                            // Discount1 keeps the positive amount, but under the "-" operator the
                            // amount added to Total is negated: goods 100 plus a discount of 20
                            // gives IM_Chrg9Amt 20 and Total 80, against 120 under "+".
                            if (OpType == "-")
                            {
                                RcvdAmt = RcvdAmt * -1;
                            }
                        }
                        else if (RcdAccId == oGlobal.cashAcc)
                        {
                            CASH += RcvdAmt;
                        }
                        else if (RcdAccId == oGlobal.chrg10)
                        {
                            Adv += RcvdAmt;
                        }
                        else
                        {
                            Interests += RcvdAmt;
                        }
                        // Total includes every bucket, CASH and Adv too.
                        Total += RcvdAmt;
                    }

                    double NetAmt = 0;
                    NetAmt = Total;

                    String RcvdDate = "";
                    RcvdDate = cDate.ToString("yyyy-MM-dd");

                    // The update runs through ConnectForReader(2) while the reader from
                    // ConnectForReader(1) is still open, because dr is closed only after the
                    // update; MySQL Connector/NET allows only one open reader per connection.
                    cn = objCmp.ConnectForReader(2);
                    // Numeric values are concatenated into the SQL text, while the voucher numbers
                    // and remarks go in as parameters.
                    strsql = "update invoice_master  set IM_Chrg1Amt = " + Interests + ", IM_Chrg2Amt = " + Goods + ",IM_Chrg3Amt = " + RateDiff + "," +
                              "IM_Chrg4Amt = " + Frieght + ",IM_Chrg5Amt = " + Loading + ",IM_Chrg6Amt = " + DP + "," +
                              "IM_Chrg7Amt = " + Insurance + ",IM_Chrg8Amt = " + CASH + ",IM_Chrg9Amt = " + Discount1 + "," +
                              " IM_Chrg10Amt = " + Adv + "," +
                              "IM_NetAmt = " + NetAmt + " ,IM_VchNo = @VchNo,IM_PaymentRemarks = @PaymentRemarks  ";

                    // Only a positive total sets IM_RcvdDate, formatted as yyyy-MM-dd; a total of
                    // zero or below clears it to null, for example goods 20 less a discount of 50
                    // under "-" gives -30.
                    if (Total > 0)
                    {
                        strsql = strsql + " ,IM_RcvdDate = '" + RcvdDate + "'";
                    }
                    else
                    {
                        strsql = strsql + " ,IM_RcvdDate = null";
                    }

                    strsql = strsql + " where IM_Id = " + RefIdv;
                    MySqlCommand cmd1 = new MySqlCommand(strsql, cn);
                    cmd1.Parameters.AddWithValue("@VchNo", v);
                    cmd1.Parameters.AddWithValue("@PaymentRemarks", r);
                    cmd1.ExecuteNonQuery();
                    dr.Close();


                }
            }
            catch (Exception Ex)
            {
                // An exception stops the loop, so invoices already updated stay updated and the
                // caller gets no exception.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Reads transaction rows carrying R_Amt, R_AccId and R_Date, sorts each amount into a
        /// bucket by account, and writes the buckets and their running total to the invoice_master
        /// row whose IM_Id equals RefIds.
        /// </summary>
        public void Update_NetAmountIn_invoice_master_Edit(string RefIds)
        {
            
            try
            {
                String strsql = "";
                DateTime cDate = DateTime.Now; 
                double Goods = 0; double RateDiff = 0; double Frieght = 0; double Loading = 0;
                double DP = 0; double Insurance = 0; double Others = 0;
                double CASH = 0;
                double Discount = 0;

                MySqlCommand cmd1 = new MySqlCommand(strsql, cn);

                MySqlDataReader dr = cmd1.ExecuteReader(); Double RcvdAmt = 0;
                while (dr.Read())
                {
                    double r;
                    r = 0;
                    r = Convert.ToDouble(dr["R_Amt"].ToString());
                    Int64 AccId;
                    AccId = Convert.ToInt64(dr["R_AccId"].ToString());
                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                    {
                        cDate = Convert.ToDateTime(dr["R_Date"].ToString());
                    }
                    // Unlike the BRIBERIO variant, chrg2, chrg3, chrg9 and chrg10 are not matched here,
                    // so those amounts fall into Others.
                    if (AccId == oGlobal.GoodsReturnAcc)  // Goods Return
                    {
                        Goods += r;
                    }
                    else if (AccId == oGlobal.RateDiffAcc)  // Rate Diff
                    {
                        RateDiff += r;
                    }
                    else if (AccId == oGlobal.chrg4) //Freight
                    {
                        Frieght += r;
                    }
                    else if (AccId == oGlobal.chrg5) //Loading
                    {
                        Loading += r;
                    }
                    else if (AccId == oGlobal.chrg6) //DeliveryPoint
                    {
                        DP += r;
                    }
                    else if (AccId == oGlobal.chrg7)  //Insurance
                    {
                        Insurance += r;
                    }
                    else if (AccId == oGlobal.cashAcc) //CASH 
                    {
                        CASH += r;
                    }
                    
                    else
                    {
                        Others += r;
                    }
                    // RcvdAmt is a running total across all rows and the update below is issued
                    // once per row, so the update written last holds the totals of every row read.
                    RcvdAmt += r;
                    double NetAmt = 0;
                    NetAmt = RcvdAmt;

                    String m = "", d = "", y = "", mnu = "", scd = "", hr = "",Date = "";
                    // The date text is built as year/month/day hour:minute:second from the cDate
                    // parts, without zero padding: month 3, day 5 and time 9:07:03 give year/3/5
                    // 9:7:3.
                    m = cDate.Day.ToString();
                    d = cDate.Minute.ToString();
                    y = cDate.Year.ToString();
                    mnu = cDate.Month.ToString();
                    scd = cDate.Second.ToString();
                    hr = cDate.Hour.ToString();
                    Date = "";
                    Date = y + "/" + mnu + "/" + m + " " + hr + ":" + d + ":" + scd;

                    cn = objCmp.ConnectForReader(2);
                    strsql = "update invoice_master  set IM_Chrg1Amt = " + Others + ", IM_Chrg2Amt = " + Goods + ",IM_Chrg3Amt = " + RateDiff + "," +
                              "IM_Chrg4Amt = " + Frieght + ",IM_Chrg5Amt = " + Loading + ",IM_Chrg6Amt = " + DP + "," +
                              "IM_Chrg7Amt = " + Insurance + ",IM_Chrg8Amt = " + CASH + ",IM_Chrg9Amt = " + Discount + ", ";
                    // A total of exactly zero clears the received date; any nonzero total,
                    // negative included, stores the built date text.
                    if (RcvdAmt == 0)
                    {
                        strsql = strsql + "IM_RcvdDate = null ";
                    }
                    else
                    {
                        strsql = strsql + "IM_RcvdDate = '" + Date + "' ";
                    }
                    strsql = strsql + ",IM_NetAmt = " + NetAmt + " where IM_Id = @RefIds";
                    MySqlCommand cmd = new MySqlCommand(strsql, cn);
                    cmd.Parameters.AddWithValue("@RefIds", RefIds);
                    cmd.ExecuteNonQuery();
                }
                dr.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Copies commission figures from two in-memory lists onto invoice_master: ObjreferenceLst
        /// entries also get IM_VId set to Id, and ObjInvLst entries get IM_RefId set to Id. Entries
        /// whose CommAmt is zero or negative are skipped, and nothing is read from the database.
        /// </summary>
        public void Update_NetAmountIn_invoice_master(ref List<referenceM> ObjreferenceLst, ref List<referenceM> ObjInvLst, Int64 Id)
        {
            try
            {
                String strsql = "";
                double NetAmt = 0;
                for (int i = 0; i < ObjreferenceLst.Count; i++)
                {
                    if (ObjreferenceLst[i].CommAmt > 0)
                    {
                        Int64 RefId = ObjreferenceLst[i].RefId__R_RefId;
                        // NetAmt takes this reference's own amount.
                        NetAmt = ObjreferenceLst[i].Amount__R_Amt;
                        cn = objCmp.ConnectForReader(2);
                        // When some commission has been received, IM_RefId is also set to Id;
                        // otherwise only IM_VId is set and IM_RefId keeps its stored value.
                        if (ObjreferenceLst[i].CommRcvdAmt > 0)
                        {
                            strsql = "update invoice_master  set IM_CommDue = " + ObjreferenceLst[i].CommAmt + "," +
                            " IM_CommRcvd = " + ObjreferenceLst[i].CommRcvdAmt + ",IM_CommFlag = @CommFlag," +
                            " IM_NetAmt = " + NetAmt + ",IM_VId = " + Id + ",IM_RefId = " + Id + "  ";

                            strsql = strsql + " where IM_Id = " + RefId;
                        }
                        else
                        {
                            strsql = "update invoice_master  set IM_CommDue = " + ObjreferenceLst[i].CommAmt + "," +
                            " IM_CommRcvd = " + ObjreferenceLst[i].CommRcvdAmt + ",IM_CommFlag = @CommFlag," +
                            " IM_NetAmt = " + NetAmt + ",IM_VId = " + Id + " ";



                            strsql = strsql + " where IM_Id = " + RefId;
                        }

                        MySqlCommand cmd = new MySqlCommand(strsql, cn);
                        // CommClearFlag goes in as a parameter, while the amounts are concatenated
                        // into the text.
                        cmd.Parameters.AddWithValue("@CommFlag", ObjreferenceLst[i].CommClearFlag);
                        cmd.ExecuteNonQuery();
                    }

                }

                // Unlike the first loop, this one never touches IM_VId and always sets IM_RefId,
                // whatever CommRcvdAmt is.
                for (int i = 0; i < ObjInvLst.Count; i++)
                {
                    if (ObjInvLst[i].CommAmt > 0)
                    {
                        Int64 RefId = ObjInvLst[i].RefId__R_RefId;
                        cn = objCmp.ConnectForReader(2);
                        strsql = "update invoice_master  set IM_CommDue = " + ObjInvLst[i].CommAmt + "," +
                        " IM_CommRcvd = " + ObjInvLst[i].CommRcvdAmt + ",IM_CommFlag = @CommFlag," +
                        " IM_NetAmt = " + ObjInvLst[i].Amount__R_Amt + ",IM_RefId = " + Id + "";

                        strsql = strsql + " where IM_Id = " + RefId;

                        MySqlCommand cmd = new MySqlCommand(strsql, cn);
                        cmd.Parameters.AddWithValue("@CommFlag", ObjInvLst[i].CommClearFlag);
                        cmd.ExecuteNonQuery();
                    }

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Compares the total paid on an order (its PYMT rows) with the order's total OA amount,
        /// and marks every OA row of that order as cleared or not.
        /// </summary>
        public void Update_AdvancePament(Int64 OrderId)
        {
            String comString;
            try
            {
                cn = objCmp.ConnectForReader(0);
                comString = "Select sum(R_Amt)Amt from reference where R_Type = 'PYMT' and R_OrderId = " + OrderId + "  ";
                MySqlCommand dCmd = new MySqlCommand(comString, cn);
                MySqlDataReader dr = dCmd.ExecuteReader();
                Double Amt = 0;
                if (dr.HasRows)
                {
                    dr.Read();
                    // SUM over no matching rows yields NULL, which reads as DBNull with empty
                    // text, so Amt stays 0.
                    if (dr["Amt"].ToString() != "" && dr["Amt"] != null)
                    {
                        Amt = Convert.ToDouble(dr["Amt"].ToString());
                    }
                }

                cn = objCmp.ConnectForReader(2);
                comString = "Select sum(R_Amt)Amt from reference where R_Type = 'OA' and R_OrderId = " + OrderId + "  ";
                MySqlCommand dCmd1 = new MySqlCommand(comString, cn);
                MySqlDataReader dr1 = dCmd1.ExecuteReader();

                Double Amt1 = 0;
                if (dr1.HasRows)
                {
                    dr1.Read();
                    if (dr1["Amt"].ToString() != "" && dr1["Amt"] != null)
                    {
                        Amt1 = Convert.ToDouble(dr1["Amt"].ToString());
                    }
                }

                string Clear="";
                // The OA rows count as cleared when payments cover the OA amount: PYMT 500 against
                // OA 400 or 500 gives "T", and against OA 600 gives "F"; with neither kind of row
                // both sums are 0 and the result is "T".
                if (Amt1 <= Amt)
                {
                    Clear = "T";
                }
                else
                {
                    Clear = "F";
                }
                
                    cn = objCmp.ConnectForReader(2);
                    // Every OA row of the order gets the same flag, overwriting any earlier value.
                    comString = "update reference  set R_clear = '" + Clear + "' where  R_Type = 'OA' and R_OrderId = " + OrderId + "  ";
                    MySqlCommand dCmd2 = new MySqlCommand(comString, cn);
                    dCmd2.ExecuteNonQuery();
                
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }


        }

        /******************      MultiBRIBERIO Order Reference Save & Delete      ****************/


        public Int64 Save_Reference_Master_TransactionBRIBERIO(ref List<referenceM> ObjreferenceLst, Int64 Id)
        {
            try
            {
                Int64 InsRowNo = 0;
                Int64 rows = ObjreferenceLst.Count;
                AmiData obj = new AmiData();
                // Existing RCPT and PYMT entries for Id are removed first, so a repeated save
                // replaces rows rather than adding them; with an empty list the method ends after
                // this call and returns 0.
                Delete_From_reference_Master_TransactionBRIBERIO(Id, "'RCPT','PYMT'");

                for (int i = 0; i < rows; i++)
                {
                    // Each entry is changed in place, first marked New and attached to Id and
                    // later rewritten into its mirrored receipt form, so after the call the
                    // caller's list holds the RCPT version of every entry with a nonzero amount.
                    ObjreferenceLst[i].SaveFlag = "New";
                    ObjreferenceLst[i].Id__R_Id = Id;
                    // The referenced row's remarks and cleared flag are written even when the
                    // amount is zero, using the RefType the entry holds at this point.
                    InsRowNo = Update_InvoiceCleared_FlagBRIBERIO(ObjreferenceLst[i]);

                    // A zero-amount entry saves nothing of its own; only its referenced row is
                    // updated.
                    if (ObjreferenceLst[i].Amount__R_Amt != 0)
                    {
                        // The amount in words is filled before the first save, and the mirrored
                        // copy reuses it.
                        ObjreferenceLst[i].AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceLst[i].Amount__R_Amt, "");

                        // referenceM is assignable to AmiData, so the same Save call handles both
                        // entries and their item details.
                        obj = ObjreferenceLst[i];
                        InsRowNo = Convert.ToInt64(ObjAmiDL.Save(obj));

                        for (int j = 0; j < ObjreferenceLst[i].ItemDetail.Count; j++)
                        {
                            ObjreferenceLst[i].ItemDetail[j].SaveFlag = "New";
                            ObjreferenceLst[i].ItemDetail[j].Id__R_Id = Convert.ToInt64(Id);
                            // Detail serial numbers are renumbered from 1 in list order, and the
                            // details take the header Id, whatever they held before.
                            ObjreferenceLst[i].ItemDetail[j].SrNo__R_SrNo = j + 1;

                            obj = ObjreferenceLst[i].ItemDetail[j];
                            InsRowNo = Convert.ToInt64(ObjAmiDL.Save(obj));
                        }

                        // From here the same object becomes the mirrored receipt, with type RCPT,
                        // RefType IC, a receipt number, a flipped sign and swapped accounts, and
                        // is saved again as a new row.
                        ObjreferenceLst[i].Type__R_Type = "RCPT";
                        ObjreferenceLst[i].RefType__R_RefType = "IC";

                        // The first three characters are dropped and "RC-" is put in front, so
                        // "AB-0012" becomes "RC-0012"; a number shorter than three characters
                        // throws, is caught, and makes the method return 0 after earlier rows are
                        // already saved.
                        String bVNo = ObjreferenceLst[i].No__R_No;
                        bVNo = bVNo.Substring(3, bVNo.Length - 3);
                        ObjreferenceLst[i].No__R_No = "RC-" + bVNo;

                        // Any sign other than 'D', not only 'C', becomes 'D'.
                        if (ObjreferenceLst[i].Sign__R_Sign == 'D')
                        {
                            ObjreferenceLst[i].Sign__R_Sign = 'C';
                        }
                        else
                        {
                            ObjreferenceLst[i].Sign__R_Sign = 'D';
                        }
                        // InsRowNo1 only holds AccId during the swap of AccId and Acc2Id.
                        Int64 InsRowNo1= ObjreferenceLst[i].AccId__R_AccId;
                        ObjreferenceLst[i].AccId__R_AccId = ObjreferenceLst[i].Acc2Id__R_Acc2Id;
                        ObjreferenceLst[i].Acc2Id__R_Acc2Id = InsRowNo1;




                        obj = ObjreferenceLst[i];
                        InsRowNo = Convert.ToInt64(ObjAmiDL.Save(obj));

                        // Called again now that RefType is IC, so this update matches a referenced
                        // row of type IC.
                        InsRowNo = Update_InvoiceCleared_FlagBRIBERIO(ObjreferenceLst[i]);



                        // The details get the same mirroring, but their Sign is a string compared
                        // with "D", unlike the header's char.
                        for (int j = 0; j < ObjreferenceLst[i].ItemDetail.Count; j++)
                        {
                            ObjreferenceLst[i].ItemDetail[j].Type__R_Type = "RCPT";
                            ObjreferenceLst[i].ItemDetail[j].RefType__R_RefType = "IC";

                            if (ObjreferenceLst[i].ItemDetail[j].Sign__R_Sign == "D")
                            {
                                ObjreferenceLst[i].ItemDetail[j].Sign__R_Sign = "C";
                            }
                            else
                            {
                                ObjreferenceLst[i].ItemDetail[j].Sign__R_Sign = "D";
                            }

                            ObjreferenceLst[i].ItemDetail[j].SaveFlag = "New";
                            ObjreferenceLst[i].ItemDetail[j].Id__R_Id = Convert.ToInt64(Id);
                            ObjreferenceLst[i].ItemDetail[j].SrNo__R_SrNo = j + 1;



                            obj = ObjreferenceLst[i].ItemDetail[j];
                            InsRowNo = Convert.ToInt64(ObjAmiDL.Save(obj));
                        }
                    }

                }
                // Returns whatever the last step assigned: the converted return of the last Save,
                // or the 1 or 0 from Update_InvoiceCleared_FlagBRIBERIO when the last entry had a
                // zero amount.
                return InsRowNo;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }



        /// <summary>
        /// Sets R_Remarks and R_Clear on the reference row whose R_Id equals the entry's RefId and
        /// whose R_Type equals its RefType. Returns 1 once the statement runs, even if no row
        /// matched, and 0 after logging an exception.
        /// </summary>
        public Int64 Update_InvoiceCleared_FlagBRIBERIO(referenceM ObjreferenceM)
        {
            try
            {
                // A null remark is replaced on the object itself by an empty string, so R_Remarks
                // is written as empty text.
                if (ObjreferenceM.Remarks__R_Remarks == null)
                {
                    ObjreferenceM.Remarks__R_Remarks = "";
                }
                string strsql = "update reference Set R_Remarks = @Remarks, R_Clear=@Clear where R_Id=" + ObjreferenceM.RefId__R_RefId + " and R_Type = @RefType ";

                cn = objCmp.ConnectForReader(1);
                MySqlCommand Cmd1 = new MySqlCommand(strsql, cn);
                Cmd1.Parameters.AddWithValue("@Remarks", ObjreferenceM.Remarks__R_Remarks);
                Cmd1.Parameters.AddWithValue("@Clear", ObjreferenceM.Clear__R_Clear);
                Cmd1.Parameters.AddWithValue("@RefType", ObjreferenceM.RefType__R_RefType);
                Cmd1.ExecuteNonQuery();
                return 1;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}

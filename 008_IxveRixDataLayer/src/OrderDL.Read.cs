/*
 * Reads open order lines and account contacts, computes the next order number for a prefix and
 * year, and fills report staging tables for printing. ReadTransaction reduces each open order line
 * by what the invoices tied to that order already carry, running its invoice queries through a
 * second reader connection while the order reader stays open. Reference details flow from
 * InsertData_FromRefernce_Details_Torpt_vouchers into SaveTo_rpt_vouchers, which stamps each row
 * with the machine id before saving. The two SaveTo_rpt_invoice methods number the lines, tag each
 * with its block of MaxCounter rows, pad with blank rows, and write the last serial number back.
 * Every method catches its own exceptions, shows and logs them, and returns null, 0 or nothing.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using ABM6_Voucher.Defination;
using ABM6_Quote.Defination;
using IxveRix.Defination;
using ABM6_Account;
using ABM6_Item.Defination;


namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        #region -- Read with Transaction List By Id --
        /// <summary>
        /// Returns the open lines of order SelectedId, with Pcs and Desc1 reduced by the invoice
        /// amounts already booked against that order. It returns an empty list when no uncleared
        /// line exists, and null when any query or conversion fails.
        /// </summary>
        public List<OrderTransaction> ReadTransaction(Int64 SelectedId)
        {
            try
            {
                List<OrderTransaction> lstChallan = new List<OrderTransaction>();
                this.cn = this.objCmp.ConnectForReader(0);
                String SqlExec = "";
                // Lines marked 'T' in either IT_Cleared or IT_Manualcleared are left out. Because
                // the items table is joined in the where clause, a line whose item has no row in
                // items is dropped as well.
                SqlExec = "select OT.*,I.IM_ItemName ItemName from  order_transaction OT " +
                             " ,items I " +
                             " where OT.IT_ItemId = I.IM_ItemId " +
                             " and OT.IT_Id = " + SelectedId +
                             " and OT.IT_Cleared != 'T' and OT.IT_Manualcleared != 'T'";
                MySqlCommand cmd = new MySqlCommand(SqlExec, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                // These values are reused across rows. Qty and desc1 are overwritten for each
                // order line, and InvPcs is reset before its query runs.
                double Qty = 0;										// Order Pcs
                double InvPcs = 0;									// Invoice Pcs
                double desc1 = 0;

                while (dr.Read())
                {
                    OrderTransaction header = new OrderTransaction();
                    header.Id__IT_Id = Convert.ToInt64(dr["It_Id"].ToString());
                    header.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    header.ItemName = dr["Itemname"].ToString();
                    Qty = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    header.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    header.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    header.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());

                    // The order's IT_Cut is kept as the base for Desc1, from which the invoiced
                    // IT_Desc1 total is later subtracted.
                    desc1 = Convert.ToDouble(dr["IT_Cut"].ToString());

                    header.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    header.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();

                    // When IT_Flag is empty, the flag keeps whatever value the new
                    // OrderTransaction holds, and that value is still used to match invoice rows
                    // in both queries below.
                    if (dr["IT_Flag"].ToString() != "" && dr["IT_Flag"] != null)
                    {
                        header.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());
                    }

                    header.UnitId__IT_UnitId = Convert.ToInt32(dr["IT_UnitId"].ToString());

                    MySqlCommand cmd2;
                    MySqlDataReader dr2;

                    //For getting Invoice Pcs
                    InvPcs = 0;
                    // The invoice lookups open a reader through ConnectForReader(1) while dr is
                    // still open on the connection from ConnectForReader(0). The outer reader
                    // keeps its own command, so reassigning this.cn here does not end the loop
                    // over order lines.
                    this.cn = this.objCmp.ConnectForReader(1);

                    // Sums the pieces of the same item and flag across every invoice whose master
                    // row points at this order. SUM over no rows still returns one row holding
                    // NULL, which the check below leaves as zero.
                    SqlExec = "select sum(IT_Pcs) InvQty from invoice_transaction " +
                        " where IT_ItemId = " + header.ItemId__IT_ItemId + " and It_Flag = " + header.Flag__IT_Flag +
                        "   and    IT_Id in (select IM_Id from invoice_master " +
                        " where IM_OrderId = " + SelectedId + " )";

                    cmd2 = new MySqlCommand(SqlExec, cn);
                    dr2 = cmd2.ExecuteReader();

                    if (dr2.HasRows)
                    {
                        dr2.Read();
                        if (dr2["InvQty"] != null && dr2["InvQty"].ToString() != "")
                        {
                            InvPcs = Convert.ToDouble(dr2["InvQty"].ToString());
                        }
                    }
                    dr2.Close();

                    this.cn = this.objCmp.ConnectForReader(1);

                    // The same invoice rows are read again one by one to total IT_Desc1, skipping
                    // null or empty values.
                    SqlExec = "select *  from invoice_transaction " +
                        " where IT_ItemId = " + header.ItemId__IT_ItemId + " and It_Flag = " + header.Flag__IT_Flag +
                        "   and    IT_Id in (select IM_Id from invoice_master " +
                        " where IM_OrderId = " + SelectedId + " )";

                    cmd2 = new MySqlCommand(SqlExec, cn);
                    dr2 = cmd2.ExecuteReader();
                    double InvDescPcs = 0;

                    while (dr2.Read())
                    {
                        if (dr2["IT_Desc1"] != null && dr2["IT_Desc1"].ToString() != "")
                        {
                            InvDescPcs = InvDescPcs + Convert.ToDouble(dr2["IT_Desc1"].ToString());
                        }
                    }

                    dr2.Close();

                    // For example, an order line of 100 pieces with 30 already invoiced gives Pcs
                    // 70. Desc1 is the order cut minus the invoiced Desc1 total, stored as text.
                    header.Pcs__IT_Pcs = Qty - InvPcs;
                    header.Desc1__IT_Desc1 = ((desc1) - InvDescPcs).ToString(); // Cut1 to Desc1

                    lstChallan.Add(header);
                }
                dr.Close();
                return lstChallan;
            }


            catch (Exception MsgEx)
            {
                // On failure the message is shown in a dialog and written to the exception log.
                // The caller then gets null instead of the rows read so far.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + MsgEx.Message + " Source : " + MsgEx.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return null;
            }
        }
        #endregion -- Read with Transaction List By Id --

        #region -- Insert Data From Reference Details To Rpt Voucher

        /// <summary>
        /// Copies the 'OA' reference detail rows of Id into report voucher objects and hands the
        /// whole list to SaveTo_rpt_vouchers. If reading fails, nothing is saved.
        /// </summary>
        public void InsertData_FromRefernce_Details_Torpt_vouchers(Int64 Id)
        {
            try
            {
                List<RPTvouchers> lstRptInv = new List<RPTvouchers>();
                this.cn = this.objCmp.ConnectForReader(0);
                String SqlExec = "";
                SqlExec = " select * from reference_details where RD_Id = " + Id + " and RD_Type = 'OA'";

                MySqlCommand cmd = new MySqlCommand(SqlExec, cn);		// Query
                MySqlDataReader dr = cmd.ExecuteReader();				// Reader
                while (dr.Read())
                {
                    RPTvouchers header = new RPTvouchers(objCmp, oGlobal);
                    header.Id__RD_Id = Convert.ToInt64(dr["RD_Id"].ToString());
                    header.SrNo__RD_SrNo = int.Parse(dr["RD_SrNo"].ToString());
                    header.Type__RD_Type = dr["RD_Type"].ToString();

                    // Any RD_RefType other than 'B', including an empty one, is shown as Cash.
                    if (dr["RD_RefType"].ToString() == "B")
                    {
                        header.RefType__RD_RefType = "Bank";
                    }
                    else
                    {
                        header.RefType__RD_RefType = "Cash";
                    }

                    // Date and cheque number are set only when the column has text. Otherwise they
                    // keep the values the new RPTvouchers starts with.
                    if (dr["RD_Date"] != null && dr["RD_Date"].ToString() != "")
                    {
                        header.Date__RD_Date = DateTime.Parse(dr["RD_Date"].ToString());
                    }

                    header.DrawnOn__RD_DrawnOn = dr["RD_DrawnOn"].ToString();
                    header.Branch__RD_Branch = dr["RD_Branch"].ToString();

                    if (dr["RD_ChqNo"] != null && dr["RD_ChqNo"].ToString() != "")
                    {
                        header.ChqNo__RD_ChqNo = dr["RD_ChqNo"].ToString();
                    }
                    // RD_Amt must parse as a number. A null or empty amount throws a
                    // FormatException, so the whole batch is abandoned before any row is saved.
                    header.Amt__RD_Amt = double.Parse(dr["RD_Amt"].ToString());
                    header.Remarks__RD_Remarks = dr["RD_Remarks"].ToString();
                    lstRptInv.Add(header);

                }
                dr.Close();

                SaveTo_rpt_vouchers(lstRptInv);
            }

            catch (Exception MsgEx)
            {
                // Save failures are caught inside SaveTo_rpt_vouchers, so only errors from reading
                // and mapping reach this handler.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + MsgEx.Message + " Source : " + MsgEx.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        #endregion -- Insert Data From Reference Details To Rpt Voucher --

        #region -- Save to RPT VOUCHER --

        /// <summary>
        /// Saves each voucher as a new row stamped with this machine's MacId. The Save result is
        /// not checked, and an exception ends the loop, so the vouchers after the failing one are
        /// not saved.
        /// </summary>
        public void SaveTo_rpt_vouchers(List<RPTvouchers> lstRptInv)
        {
            try
            {
                AmiData ObjAmi = new AmiData();
                RPTvouchers objGrp = new RPTvouchers(objCmp, oGlobal);
                for (int i = 0; i < lstRptInv.Count; i++)
                {
                    lstRptInv[i].MacId__R_MacId = oGlobal.MacId;
                    lstRptInv[i].SaveFlag = "New";
                    objGrp = lstRptInv[i];
                    ObjAmi = lstRptInv[i];
                    int Res = ObjAmiDL.Save(ObjAmi);
                }
            }
            catch (Exception MsgEx)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + MsgEx.Message + " Source : " + MsgEx.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #endregion -- Save to RPT VOUCHER -

        #region -- Read By Id --

        /// <summary>
        /// Returns an AccountDetail that holds only the first contact person of account Id. With no
        /// matching row, the object comes back empty rather than null. With several rows, the last
        /// non-empty contact wins. Null is returned only on error.
        /// </summary>
        public AccountDetail Read(Int64 Id)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0);
                AccountDetail objcommision = new AccountDetail();
                string sqlExec = "select * from  account_detail where AD_AccId=" + Id;
                MySqlCommand cmd = new MySqlCommand(sqlExec, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    if (dr["AD_CtPerson1"] != null && dr["AD_CtPerson1"].ToString() != "")
                    {
                        objcommision.ContactPerson1__AD_CtPerson1 = dr["AD_CtPerson1"].ToString();
                    }
                }
                dr.Close();
                return objcommision;
            }
            catch (Exception MsgEx)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + MsgEx.Message + " Source : " + MsgEx.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion -- Read By Id --

        #region -- Read Invoice No Type Wise --

        /// <summary>
        /// Gives the next number for prefix Type in the company's current year, computed as the
        /// highest IM_InvNo plus one. For example, the result is 42 when the highest stored number
        /// is 41.
        /// </summary>
        public int GetInvNoTypeWise(string Type)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0);
                int No = 0;
                String SqlExec = "select max(IM_InvNo) from order_master where IM_Prefix=@Prefix and Im_Year = @Year ";
                MySqlCommand cmd = new MySqlCommand(SqlExec, cn);
                cmd.Parameters.AddWithValue("@Prefix", Type);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader dr = cmd.ExecuteReader();
                dr.Read();

                // MAX over no matching rows still yields one row holding NULL, so the first number
                // for a new prefix and year is 1.
                if (dr.GetValue(0) is DBNull)
                {
                    No = 1;
                }
                else
                {
                    No = Int32.Parse(dr.GetValue(0).ToString());
                    No = No + 1;
                }

                dr.Close();

                return No;
            }
            catch (Exception MsgEx)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + MsgEx.Message + " Source : " + MsgEx.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // 0 is returned on failure, whereas a prefix and year with no orders yet gives 1.
                return 0;
            }
        }
        #endregion -- Read Invoice No Type Wise --

        #region -- Save To Rpt Invoice --

        /// <summary>
        /// Writes the invoice lines to rpt_invoice for printing, then adds blank rows so the last
        /// block of MaxCounter rows is filled. Finally it records the last serial number on the
        /// rows that share the final item's IM_Id.
        /// </summary>
        public void SaveTo_rpt_invoice(List<rpt_invoice> lstRptInv, string SectionType)
        {      // - Print Invoice 
            try
            {
                AmiData ObjAmi = new AmiData();

                int Res = 0;
                int MaxCounter = 0;
                int j = 0;
                int RemainderRow = 0;
                int DBFactor = 1;

                rpt_invoice objGrp = new rpt_invoice();

                // Rows per block come from Read_MaxCounter_ForReport for the known sections, with
                // Transport and Packing Slip sharing the ChallanList setting. Any other section
                // reads MaxCounter from its own INI section, defaulting to 20.
                if (SectionType.ToString() == "Invoice")
                {
                    MaxCounter = this.Read_MaxCounter_ForReport("SalesInvoiceList");

                }
                else if (SectionType.ToString() == "Order")
                {
                    MaxCounter = this.Read_MaxCounter_ForReport("OrderItemList");
                }
                else if (SectionType.ToString() == "SalesOrderList")
                {
                    MaxCounter = this.Read_MaxCounter_ForReport("SalesOrderList");
                }
                else if (SectionType.ToString() == "Transport")
                {
                    MaxCounter = this.Read_MaxCounter_ForReport("ChallanList");
                }
                else if (SectionType.ToString() == "Packing Slip")
                {
                    MaxCounter = this.Read_MaxCounter_ForReport("ChallanList");
                }
                else
                {
                    String MaxCount = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, SectionType, "MaxCounter", "20");
                    MaxCounter = Convert.ToInt32(MaxCount.ToString());
                }

                // j keeps the block size for the DBFactor, remainder and padding tests. If
                // MaxCounter is 0 and the list has at least one item, i % j below throws after the
                // items are saved, and the catch reports it.
                j = MaxCounter;
                DBFactor = 1;

                int i = 0;
                for (i = 0; i < lstRptInv.Count; i++)
                {

                    // Challan and Packing Slip get fixed captions. Every other section name, such
                    // as Invoice or Order, is stored unchanged as the invoice type.
                    if (SectionType == "Challan")
                    {
                        lstRptInv[i].InvoiceType__IM_InvoiceType = "DELIVERY CHALLAN";
                    }
                    else if (SectionType == "Packing Slip")
                    {
                        lstRptInv[i].InvoiceType__IM_InvoiceType = "PACKING SLIP";
                    }
                    else
                    {
                        lstRptInv[i].InvoiceType__IM_InvoiceType = SectionType.ToString();
                    }
                    // Serial numbers restart at 1 on each call and follow list order.
                    lstRptInv[i].SrNo__IT_SrNo = i + 1;
                    lstRptInv[i].DBFactor__IM_DFactor = DBFactor;
                    lstRptInv[i].SaveFlag = "New";
                    objGrp = lstRptInv[i];
                    ObjAmi = lstRptInv[i];
                    Res = ObjAmiDL.Save(ObjAmi);


                    // DBFactor is the item's block number. With j = 20 it becomes 2 after item 20
                    // and 3 after item 40, because (i + 1) / DBFactor first reaches j when i + 1
                    // equals DBFactor times j.
                    if ((i + 1) / DBFactor == j)
                    {
                        DBFactor = DBFactor + 1;
                    }
                }

                //-- For Remainder

                if (i == MaxCounter || (i > 0 && i % j == 0))
                {
                    // When the items fill whole blocks, for example 20 or 40 items with j = 20,
                    // MaxCounter goes negative and RemainderRow stays 0. The second padding test
                    // then fails as well, since i + 1 is not below j, so no blank row is added.
                    MaxCounter = MaxCounter - (i + 1);        // MaxCounter Remainaing Rows
                }
                else
                {
                    // The remainder is the count on the last page. With j = 20 and 7 items,
                    // RemainderRow = 7 and MaxCounter = 13, so 13 blank rows numbered 8 to 20
                    // follow the items.
                    RemainderRow = i % j;
                    if (RemainderRow > 0)
                    {
                        MaxCounter = MaxCounter - RemainderRow;
                    }
                }


                //----  For Front in Last
                if (RemainderRow > 0)
                {
                    // Each padding row is objGrp, the last item saved, put through
                    // Clear_Print_Transaction and then given the next serial number with
                    // IM_Visible set to 'Y'.
                    for (int m = 1; m <= MaxCounter; m++)
                    {
                        ++i;
                        Clear_Print_Transaction(ref objGrp);
                        objGrp.SrNo__IT_SrNo = i;
                        objGrp.Visible__IM_Visible = 'Y';
                        objGrp.SaveFlag = "New";
                        ObjAmi = objGrp;
                        Res = ObjAmiDL.Save(ObjAmi);
                    }
                }
                else if (RemainderRow == 0 && i + 1 < j)
                {
                    // This branch is reached only with an empty list. In that case i is 0,
                    // RemainderRow is 0 and MaxCounter is unchanged, so a full block of blank rows
                    // numbered 1 to MaxCounter is written.
                    for (int m = 1; m <= MaxCounter; m++)
                    {
                        ++i;
                        Clear_Print_Transaction(ref objGrp);
                        objGrp.SrNo__IT_SrNo = i;
                        objGrp.Visible__IM_Visible = 'Y';
                        objGrp.SaveFlag = "New";
                        ObjAmi = objGrp;
                        Res = ObjAmiDL.Save(ObjAmi);

                    }
                }

                int j1 = 0;
                j1 = i;
                // IM_MaxSrNo is set to the last serial number written, which is 20 in the 7-item
                // example. The update applies to every rpt_invoice row that shares objGrp's IM_Id.
                cn = this.objCmp.ConnectForReader(0);
                MySqlCommand cmd;
                cmd = new MySqlCommand("Update rpt_invoice Set IM_MaxSrNo=" + j1 + " where IM_Id=" + objGrp.Id__IM_Id + " ", cn);
                cmd.ExecuteNonQuery();

            }
            catch (Exception MsgEx)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + MsgEx.Message + " Source : " + MsgEx.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        #endregion -- Save To Rpt Invoice --

        #region -- Save To Rpt Invoice Remarks- -

        /// <summary>
        /// Follows the same flow as SaveTo_rpt_invoice, with three differences. The INI default is
        /// 13. Any item with a non-empty Remark1 switches the block size to MaxCounterR, default 5.
        /// The number of such items is written to IT_Flag at the end.
        /// </summary>
        public void SaveTo_rpt_invoice_Remarks(List<rpt_invoice> lstRptInv, string SectionType)
        {      // - Print Invoice 
            try
            {
                AmiData ObjAmi = new AmiData();

                int Res = 0;
                int MaxCounter = 0;
                int j = 0;
                int RemainderRow = 0;
                int DBFactor = 1;
                int RemarksCounter = 0;


                rpt_invoice objGrp = new rpt_invoice();

                if (SectionType.ToString() == "Invoice")
                {
                    MaxCounter = this.Read_MaxCounter_ForReport("SalesInvoiceList");

                }
                else if (SectionType.ToString() == "Order")
                {
                    MaxCounter = this.Read_MaxCounter_ForReport("OrderItemList");
                }
                else if (SectionType.ToString() == "SalesOrderList")
                {
                    MaxCounter = this.Read_MaxCounter_ForReport("SalesOrderList");
                }
                else if (SectionType.ToString() == "Transport")
                {
                    MaxCounter = this.Read_MaxCounter_ForReport("ChallanList");
                }
                else if (SectionType.ToString() == "Packing Slip")
                {
                    MaxCounter = this.Read_MaxCounter_ForReport("ChallanList");
                }
                else
                {
                    String MaxCount = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, SectionType, "MaxCounter", "13");
                    MaxCounter = Convert.ToInt32(MaxCount.ToString());
                }

                // Check if any item has Item Remarks
                int i1 = 0;
                for (i1 = 0; i1 < lstRptInv.Count; i1++)
                {
                    // Counts the items whose Remark1 has text. The count decides the block size
                    // and is stored with the final update.
                    if (lstRptInv[i1].Remark1__IT_Remark1.ToString().Length > 0)
                    {
                        RemarksCounter = RemarksCounter + 1;
                    }
                }

                // If Remarks Found, Change Max Counter
                if (RemarksCounter > 0)
                {
                    // This replaces the value just read for every section, including those that
                    // use Read_MaxCounter_ForReport.
                    String MaxCount = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, SectionType, "MaxCounterR", "5");
                    MaxCounter = Convert.ToInt32(MaxCount.ToString());
                }


                j = MaxCounter;
                DBFactor = 1;

                int i = 0;
                for (i = 0; i < lstRptInv.Count; i++)
                {

                    if (SectionType == "Challan")
                    {
                        lstRptInv[i].InvoiceType__IM_InvoiceType = "DELIVERY CHALLAN";
                    }
                    else if (SectionType == "Packing Slip")
                    {
                        lstRptInv[i].InvoiceType__IM_InvoiceType = "PACKING SLIP";
                    }
                    else
                    {
                        lstRptInv[i].InvoiceType__IM_InvoiceType = SectionType.ToString();
                    }
                    lstRptInv[i].SrNo__IT_SrNo = i + 1;
                    lstRptInv[i].DBFactor__IM_DFactor = DBFactor;
                    lstRptInv[i].SaveFlag = "New";
                    objGrp = lstRptInv[i];
                    ObjAmi = lstRptInv[i];
                    Res = ObjAmiDL.Save(ObjAmi);


                    if ((i + 1) / DBFactor == j)
                    {
                        DBFactor = DBFactor + 1;
                    }
                }

                //-- For Remainder

                if (i == MaxCounter || (i > 0 && i % j == 0))
                {
                    MaxCounter = MaxCounter - (i + 1);        // MaxCounter Remainaing Rows
                }
                else
                {
                    // Here the remainder is taken from i + 1. With j = 5 and 7 items, RemainderRow
                    // is 3 and MaxCounter is 2, so rows 8 and 9 are added and IM_MaxSrNo becomes
                    // 9. With 4 or 9 items the remainder is 0 and no row is added. An empty list
                    // gives RemainderRow 1 and pads MaxCounter minus 1 rows.
                    RemainderRow = (i + 1) % j;
                    if (RemainderRow > 0)
                    {
                        MaxCounter = MaxCounter - RemainderRow;
                    }
                }


                //----  For Front in Last
                if (RemainderRow > 0)
                {
                    // As in the invoice method, each blank row reuses objGrp after
                    // Clear_Print_Transaction and takes the next serial number.
                    for (int m = 1; m <= MaxCounter; m++)
                    {
                        ++i;
                        Clear_Print_Transaction(ref objGrp);
                        objGrp.SrNo__IT_SrNo = i;
                        objGrp.Visible__IM_Visible = 'Y';
                        objGrp.SaveFlag = "New";
                        ObjAmi = objGrp;
                        Res = ObjAmiDL.Save(ObjAmi);
                    }
                }
                else if (RemainderRow == 0 && i + 1 < j)
                {
                    for (int m = 1; m <= MaxCounter; m++)
                    {
                        ++i;
                        Clear_Print_Transaction(ref objGrp);
                        objGrp.SrNo__IT_SrNo = i;
                        objGrp.Visible__IM_Visible = 'Y';
                        objGrp.SaveFlag = "New";
                        ObjAmi = objGrp;
                        Res = ObjAmiDL.Save(ObjAmi);

                    }
                }

                int j1 = 0;
                j1 = i;
                cn = this.objCmp.ConnectForReader(0);
                MySqlCommand cmd;
                // Besides the last serial number, IT_Flag receives the number of items that have
                // remarks, on every row sharing the final IM_Id.
                cmd = new MySqlCommand("Update rpt_invoice Set IM_MaxSrNo=" + j1 + ", IT_Flag = " + RemarksCounter + " where IM_Id=" + objGrp.Id__IM_Id + " ", cn);
                cmd.ExecuteNonQuery();

            }
            catch (Exception MsgEx)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + MsgEx.Message + " Source : " + MsgEx.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        #endregion -- Save To Rpt Invoice Remarks --

    }
}

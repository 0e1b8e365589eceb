/*
 * Builds rows of the rpt_invoice print table and checks challan numbers for duplicates. The two
 * SaveTo methods number each line passed in and tag it with a page number. They save each line
 * through ObjAmiDL.Save, append blank filler lines made by Clear_Print_Transaction, and then write
 * the final line count into IM_MaxSrNo for the header id. Insert_Data_In_RptInvoice reads
 * challan_master headers, with customer, agent and city, for a comma-separated id list and saves
 * one report row per result row. Database work uses the class's cn field opened from objCmp. Each
 * method catches its own errors, shows and logs a message, and does not rethrow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using MySql.Data.MySqlClient;
using LorraTor;
using ClassLibrary1;
using ABM6_Account.Defination;
using ABM6_Account.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;
using ABM6_Item.Defination;
using ABM6_Item.DataLayer;
using ABM6_Quote.Defination;


namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {

        #region function's

        #region Invoice
        /// <summary>
        /// Saves the given lines in list order with serial numbers 1..n and a page number in
        /// DBFactor. It then pads with blank lines according to the page size of the section and
        /// stores the final serial number for the header.
        /// </summary>
        public void SaveTo_rpt_invoice(List<ABM6_Quote.Defination.rpt_invoice> lstRptInv, string SectionType)
        {

            try
            {
                AmiData amiData = new AmiData();

                // x starts as the page size and is later reused as the count of filler lines. dt
                // keeps the page size and pn holds the current page number.
                int i = 0, x = 0, dt, pn = 1, j = 0;
                rpt_invoice objRptInv = new rpt_invoice();
                // Invoice reads the SalesInvoiceList counter. Challan, Transport and Packing Slip
                // all read the ChallanList counter. Any other section reads MaxCounter from its
                // own section of the company INI file, with "20" passed as the default.
                if (SectionType.ToString() == "Invoice")
                {
                    x = Read_MaxCounter_ForReport("SalesInvoiceList");

                }
                else if (SectionType.ToString() == "Challan")
                {
                    x = Read_MaxCounter_ForReport("ChallanList");
                

                }

                else if (SectionType.ToString() == "Transport")
                {
                    x = Read_MaxCounter_ForReport("ChallanList");


                }
                else if (SectionType.ToString() == "Packing Slip")
                {
                    x = Read_MaxCounter_ForReport("ChallanList");
                }
                else
                {
                  
                    string _MaxCounter = INIAccess.INIRead(oGlobal.CompanyIni, SectionType, "MaxCounter", "20");
                    // Text in the INI value that is not a number makes Convert.ToInt32 throw,
                    // which ends the method in the catch block before any line is saved.
                    x = Convert.ToInt32(_MaxCounter.ToString());
                }
              
                

                dt = x;
                pn = 1;
   
                for (i = 0; i < lstRptInv.Count; i++)
                {
                    // Challan and Packing Slip get fixed printed labels, and every other section
                    // prints its own section name as the invoice type.
                    if (SectionType == "Challan")
                        lstRptInv[i].InvoiceType__IM_InvoiceType = "DELIVERY CHALLAN";
                    else if (SectionType == "Packing Slip")
                        lstRptInv[i].InvoiceType__IM_InvoiceType = "PACKING SLIP";
                    else
                        lstRptInv[i].InvoiceType__IM_InvoiceType = SectionType.ToString();

                    lstRptInv[i].SrNo__IT_SrNo = i + 1;
                    // DBFactor takes pn before the page check below, so the line that completes a
                    // page still carries that page's number.
                    lstRptInv[i].DBFactor__IM_DFactor = pn;
                    lstRptInv[i].SaveFlag = "New";
                    objRptInv = lstRptInv[i];
                    amiData = lstRptInv[i];
                    j = ObjAmiDL.Save(amiData);

                    // With dt = 20, row 20 (i = 19) gives 20 / 1 = 20 and pn becomes 2. Row 40
                    // gives 40 / 2 = 20 and pn becomes 3. So rows 1 to 20 are page 1 and rows 21
                    // to 40 are page 2.
                    if ((i + 1) / pn == dt)
                    {

                        pn += 1;
                    }


                }

                // k holds the size of the partial last page, and a value above 0 selects the
                // padding loop below.
                int k = 0;

                // After the loop, i equals the row count. When the count is an exact multiple of
                // the page size, x goes negative (20 rows gives 20 - 21 = -1) and k stays 0, so no
                // padding is added.
                if (i == x || (i > 0 && i % dt == 0))
                {
                    x = x - (i + 1);
                }
                else
                {
                    // The filler count makes up the rest of the last page. With 5 rows and dt =
                    // 20, k = 5 and x = 15, so rows 6 to 20 are blank and MaxSr is 20. With 25
                    // rows, k = 5, x = 15, and i ends at 40.
                    k = (i % dt);
                    if (k > 0)
                    {
                        x = x - k;
                    }
                }

                // An empty list gives k = 0 and is padded by the branch below.
                if (k > 0)
                {
               
                    // Filler lines continue the serial numbering from the last data line, and x of
                    // them are saved.
                    for (k = 1; k <= x; k++)
                    {

                        i = i + 1;
                        // Clear_Print_Transaction resets only the item fields. Each filler
                        // therefore keeps the header fields and DBFactor of the last data line
                        // held in objRptInv, or of the new object from the start of the method
                        // when the list is empty.
                        Clear_Print_Transaction(ref objRptInv);
                        objRptInv.SrNo__IT_SrNo = i;
                        // Fillers are saved with Visible set to 'Y' whatever value the data lines
                        // had.
                        objRptInv.Visible__IM_Visible = 'Y';
                        objRptInv.SaveFlag = "New";
                        amiData = objRptInv;
                        j = ObjAmiDL.Save(amiData);
                    }

                }
                else
                {
                    // This branch only runs when k is 0 and i + 1 is below dt. k is 0 only for a
                    // list that fills whole pages, where i + 1 is already larger than dt, or for
                    // an empty list, which gets a full page of dt blank rows.
                    if (k == 0 && i + 1 < dt)
                    {
                       
                        for (k = 1; k <= x; k++)
                        {

                            i = i + 1;
                            Clear_Print_Transaction(ref objRptInv);
                            objRptInv.SrNo__IT_SrNo = i;
                            objRptInv.Visible__IM_Visible = 'Y';
                            objRptInv.SaveFlag = "New";
                            amiData = objRptInv;
                            j = ObjAmiDL.Save(amiData);

                        }
                    }
                }
                int MaxSr = 0;
                // MaxSr is the last serial number written, fillers included. For example, 5 rows
                // with dt = 20 give 20.
                MaxSr = i;

                cn = objCmp.ConnectForReader();
                // The update matches on the header id of objRptInv, so every rpt_invoice row with
                // that IM_Id gets the same IM_MaxSrNo.
                MySqlCommand cmdMaxSr = new MySqlCommand("Update rpt_invoice Set IM_MaxSrNo=" + MaxSr + " where IM_Id=" + objRptInv.Id__IM_Id + "", cn);

                cmdMaxSr.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                // Lines saved before the error are not removed here. The method shows and logs the
                // message and then returns normally.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source ;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }
        /// <summary>
        /// Works like SaveTo_rpt_invoice, with two differences. The page size switches to
        /// MaxCounterR when any line has a first remark, and the count of such lines is written to
        /// IT_Flag with the final serial number.
        /// </summary>
        public void SaveTo_rpt_invoice_Remarks(List<ABM6_Quote.Defination.rpt_invoice> lstRptInv, string SectionType)
        {

            try
            {
                AmiData amiData = new AmiData();

                int i = 0, x = 0, dt, pn = 1, j = 0;
                int RemarkFlag = 0;
                rpt_invoice objRptInv = new rpt_invoice();
                if (SectionType.ToString() == "Invoice")
                {
                    x = Read_MaxCounter_ForReport("SalesInvoiceList");

                }
                else if (SectionType.ToString() == "Challan")
                {
                    x = Read_MaxCounter_ForReport("ChallanList");


                }

                else if (SectionType.ToString() == "Transport")
                {
                    x = Read_MaxCounter_ForReport("ChallanList");


                }
                else if (SectionType.ToString() == "Packing Slip")
                {
                    x = Read_MaxCounter_ForReport("ChallanList");
                }
                else
                {
             
                    // The INI fallback here passes "19" as the default, not "20".
                    string _MaxCounter = INIAccess.INIRead(oGlobal.CompanyIni, SectionType, "MaxCounter", "19");
                    x = Convert.ToInt32(_MaxCounter.ToString());
                }



                int n = 0;
                // Counts lines whose Remark1 is not empty. After this loop n equals the list
                // count, and that value is still in n when the first branch below is taken.
                for (n = 0; n < lstRptInv.Count; n++)
                {
                    if (lstRptInv[n].Remark1__IT_Remark1.ToString().Length > 0)
                    {
                        RemarkFlag += 1;
                    }
                }
                if (RemarkFlag > 0)
                {
                 
                    // Any line with a remark overrides the page size from every source above, with
                    // "7" passed as the default.
                    string _MaxCounterR = INIAccess.INIRead(oGlobal.CompanyIni, SectionType, "MaxCounterR", "7");
                    x = Convert.ToInt32(_MaxCounterR.ToString());
                }
                dt = x;
                pn = 1;
    
                for (i = 0; i < lstRptInv.Count; i++)
                {

                    if (SectionType == "Challan")
                        lstRptInv[i].InvoiceType__IM_InvoiceType = "DELIVERY CHALLAN";
                    else if (SectionType == "Packing Slip")
                        lstRptInv[i].InvoiceType__IM_InvoiceType = "PACKING SLIP";

                    else
                        lstRptInv[i].InvoiceType__IM_InvoiceType = SectionType.ToString();

                    lstRptInv[i].SrNo__IT_SrNo = i + 1;
                    lstRptInv[i].DBFactor__IM_DFactor = pn;
                    lstRptInv[i].SaveFlag = "New";
                    objRptInv = lstRptInv[i];
                    amiData = lstRptInv[i];
                    j = ObjAmiDL.Save(amiData);

                    if ((i + 1) / pn == dt)
                    {

                        pn += 1;
                    }


                }


                // When the count equals the page size or is a multiple of it, x goes negative and
                // n keeps the list count. The filler loop below then runs zero times. For example,
                // 7 rows with dt = 7 give x = 7 - 8 = -1.
                if (i == x || (i > 0 && i % dt == 0))
                {
                    x = x - (i + 1);
                }
                else
                {
                    // The remainder here is taken on i + 1. With dt = 7, 5 rows give n = 6 and x =
                    // 1, which adds one filler and makes MaxSr 6. Eight rows give n = 2 and x = 5,
                    // which makes MaxSr 13. An empty list gives n = 1 and x = 6, which adds six
                    // fillers.
                    n = ((i + 1) % dt);
                    if (n > 0)
                    {
                        x = x - n;
                    }
                }

                if (n > 0)
                {
                    for (n = 1; n <= x; n++)
                    {

                        i = i + 1;
                        Clear_Print_Transaction(ref objRptInv);
                        objRptInv.SrNo__IT_SrNo = i;
                        objRptInv.Visible__IM_Visible = 'Y';
                        objRptInv.SaveFlag = "New";
                        amiData = objRptInv;
                        j = ObjAmiDL.Save(amiData);


                    }

                }
                else
                {
                    // Reached only when (i + 1) % dt is 0. For example, 6 rows with dt = 7 give 7
                    // < 7, which is false, so no fillers are added and MaxSr stays 6.
                    if (n == 0 && i + 1 < dt)
                    {
                        for (n = 1; n <= x; n++)
                        {

                            i = i + 1;
                            Clear_Print_Transaction(ref objRptInv);
                            objRptInv.SrNo__IT_SrNo = i;
                            objRptInv.Visible__IM_Visible = 'Y';
                            objRptInv.SaveFlag = "New";
                            amiData = objRptInv;
                            j = ObjAmiDL.Save(amiData);

                        }
                    }
                }
                int MaxSr = 0;
                MaxSr = i;

                cn = objCmp.ConnectForReader();
                // IT_Flag receives the number of lines that had a first remark, or 0 when none
                // did.
                MySqlCommand cmdMaxSr = new MySqlCommand("Update rpt_invoice Set IM_MaxSrNo=" + MaxSr + ", IT_Flag = " + RemarkFlag + " where IM_Id=" + objRptInv.Id__IM_Id + "", cn);

                cmdMaxSr.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source ;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }
        /// <summary>
        /// Blanks every item-level (IT_) field of the passed line, setting numbers to 0 and text to
        /// empty, and leaves all header (IM_) fields, DBFactor and Visible as they are. Callers
        /// then set SrNo and save it as a filler line.
        /// </summary>
        public void Clear_Print_Transaction(ref rpt_invoice objIP)
        {
            try
            {

                // The item id is set to the header id rather than 0, so a filler line carries the
                // same id value as its header.
                objIP.Id__IT_Id = objIP.Id__IM_Id;
                objIP.ItemId__IT_ItemId = 0;
                objIP.SrNo__IT_SrNo = 0;
                objIP.ItemName__IT_ItemName = "";
                objIP.Packing__IT_Packing = 0.00;
                objIP.Pcs__IT_Pcs = 0.00;
                objIP.Cut__IT_Cut = 0.00;
                objIP.Mtrs__IT_Mtrs = 0.00;
                objIP.RateType__IT_RateType = "";
                objIP.StockQty__IT_StockQty = 0.00;
                objIP.InvQty__IT_InvQty = 0.00;
                objIP.Rate__IT_Rate = 0.00;
                objIP.SubTotal__IT_SubTotal = 0.00;
                objIP.Desc1__IT_Desc1 = "";
                objIP.Desc2__IT_Desc2 = "";
                objIP.Desc3__IT_Desc3 = "";
                objIP.Desc4__IT_Desc4 = "";
                objIP.Remark1__IT_Remark1 = "";
                objIP.Remark2__IT_Remark2 = "";
                objIP.Remark3__IT_Remark3 = "";
                objIP.Remark4__IT_Remark4 = "";
                objIP.Extra1__IT_Extra1 = "";
                objIP.Extra2__IT_Extra2 = "";
                objIP.Extra3__IT_Extra3 = "";
                objIP.StockRemarks__IT_StockRemarks = "";
                objIP.RefId__IT_refId = 0;
                objIP.RefType__IT_RefType = "";
                objIP.Cleared__IT_Cleared = "";
                objIP.ManualClear__IT_ManualCLeared = "";
                objIP.DisPer__IT_DisPer = 0.00;
                objIP.VatPer__IT_VatPer = 0.00;
                objIP.AddTaxPer__IT_AddTaxPer = 0.00;
                objIP.DisAmt__IT_DisAmt = 0.00;
                objIP.VatAmt__IT_VatAmt = 0.00;
                objIP.AddtaxAmt__IT_AddtaxAmt = 0.00;
                objIP.ToatalRare1__IT_ToatalRare1 = 0.00;
                objIP.ToatalRare2__IT_ToatalRare2 = 0.00;
                objIP.ToatalRare3__IT_ToatalRare3 = 0.00;
                objIP.MRP__IT_MRP = 0.00;
                objIP.PTR__IT_PTR = 0.00;
                objIP.PTS__IT_PTS = 0.00;
                objIP.FreeQty__IT_FreeQty = 0.00;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source ;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        /// <summary>
        /// Returns true when another challan_master row in the current year has the same prefix,
        /// number and suffix. The row whose IM_Id equals Id is left out of the count, so a saved
        /// record does not match itself.
        /// </summary>
        public bool IsDuplicate_InvoiceNo(string Prefix, string Suffix, int InvNo, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                string str = "";
                str = "select count(*) from challan_master where IM_Prefix= @Prefix and IM_InvNo = " + InvNo + " and IM_Suffix = @Suffix and IM_Year = @Year  and IM_Id != " + Id + "" ;
                MySqlCommand cmd = new MySqlCommand(str, cn);
                // A null prefix or suffix is compared as an empty string.
                cmd.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                cmd.Parameters.AddWithValue("@Suffix", Suffix ?? "");
                // The year filter compares IM_Year with objCmp.CurrentYear converted to text.
                cmd.Parameters.AddWithValue("@Year", Convert.ToString(objCmp.CurrentYear));
                int Entries = int.Parse(cmd.ExecuteScalar().ToString());
                if (Entries == 0)
                {
                    return false;

                }
                else
                {
                    return true;

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source ;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A failed query returns false, the same result as "not a duplicate".
                return false;
            }

        }
        /// <summary>
        /// Copies the challan headers for the listed ids into rpt_invoice, one saved row per query
        /// result. WithAddress is stored in Visible. Returns 0 after the reader is read to the end
        /// and -1 on any error.
        /// </summary>
        public int Insert_Data_In_RptInvoice(string strInvList, char WithAddress)
        {
            try
            {

                rpt_invoice objRptInv = new rpt_invoice();
                cn = objCmp.ConnectForReader();

                // Blank entries are skipped and the rest are trimmed, and placeholders are
                // numbered by kept entry. For example, "5, ,7" gives @InvId0 = "5" and @InvId1 =
                // "7".
                string[] arrInvIds = (strInvList ?? "").Split(',');
                List<string> lstInvIds = new List<string>();
                string strIdParams = "";
                foreach (string strInvId in arrInvIds)
                {
                    if (strInvId.Trim().Length == 0)
                        continue;
                    strIdParams += (lstInvIds.Count > 0 ? "," : "") + "@InvId" + lstInvIds.Count;
                    lstInvIds.Add(strInvId.Trim());
                }

                // The query uses inner joins. A challan with no matching agent, customer or
                // account_detail row is left out, and a customer with several account_detail rows
                // produces one saved row for each of them.
                string strQry = " select   OM.*,A.AM_AccName AgentName,C.AM_AccName CustName, P.AD_City City   ";
                strQry = strQry + " from challan_master OM, account_master C, account_master A,account_detail P  ";
                strQry = strQry + " where    OM.IM_AgentId = A.AM_AccId and P.AD_AccId =   OM.IM_CustId  ";
                strQry = strQry + " and   OM.IM_CustId = C.AM_AccId      ";
                // With no usable id, the IN list is empty, which MySQL rejects as a syntax error.
                // The call then ends in the catch block and returns -1.
                strQry = strQry + " and   OM.IM_Id in (" + strIdParams + ")";


                MySqlCommand objCmmd = new MySqlCommand(strQry, cn);
                for (int p = 0; p < lstInvIds.Count; p++)
                {
                    objCmmd.Parameters.AddWithValue("@InvId" + p, lstInvIds[p]);
                }
                MySqlDataReader objRS = objCmmd.ExecuteReader();
                while (objRS.Read())
                {
                    // A fresh rpt_invoice object is made for every row read, and each save writes
                    // its current field values.
                    objRptInv = new rpt_invoice();
                    // Each Convert call throws on empty or non-numeric column text. That ends the
                    // method with -1, and rows already saved for earlier challans stay saved.
                    objRptInv.Id__IM_Id = Convert.ToInt64(objRS["IM_Id"].ToString());
                    objRptInv.MacId__IM_MacId = oGlobal.MacId;
                    objRptInv.RecordId__IM_RecId = Convert.ToInt32(objRS["IM_RecId"].ToString());
                    objRptInv.UserId__IM_UserId = Convert.ToInt32(objRS["IM_UserId"].ToString());
                    objRptInv.Type__IM_Type = objRS["IM_Type"].ToString();
                    objRptInv.InvNo__IM_InvNo = Convert.ToInt32(objRS["IM_InvNo"].ToString());
                    // Date fields are only assigned when the column has text, so an empty date
                    // leaves the default value of the new object.
                    if (objRS["IM_Date"] != null && objRS["IM_Date"].ToString() != "")
                    { objRptInv.Date__IM_Date = Convert.ToDateTime(objRS["IM_Date"].ToString()); }
                    objRptInv.InvoiceNumber__IM_InvoiceNo = objRS["IM_InvoiceNo"].ToString();
                    if (objRS["IM_EntryDate"] != null && objRS["IM_EntryDate"].ToString() != "")
                    { objRptInv.EntryDate__IM_EntryDate = Convert.ToDateTime(objRS["IM_EntryDate"].ToString()); }

                    objRptInv.OrderNo__IM_OrderNo = objRS["IM_OrderNo"].ToString();

                    if (objRS["IM_OrderDate"] != null && objRS["IM_OrderDate"].ToString() != "")
                    { objRptInv.OrderDate__IM_OrderDate = Convert.ToDateTime(objRS["IM_OrderDate"].ToString()); }

                    objRptInv.ChallanNo__IM_ChallanNo = objRS["IM_ChallanNo"].ToString();
                    if (objRS["IM_ChallanDate"] != null && objRS["IM_ChallanDate"].ToString() != "")
                    { objRptInv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(objRS["IM_ChallanDate"].ToString()); }

                    objRptInv.LRNo__IM_LRNo = objRS["IM_LRNo"].ToString();
                    if (objRS["IM_LRDate"] != null && objRS["IM_LRDate"].ToString() != "")
                    { objRptInv.LRDate__IM_LRDate = Convert.ToDateTime(objRS["IM_LRDate"].ToString()); }
                    objRptInv.CustRefNo__IM_CustRefNo = objRS["IM_CustRefNo"].ToString();
                    objRptInv.OtherRef__IM_OtherRef = objRS["IM_OtherRef"].ToString();
                    objRptInv.BaleNo__IM_BaleNo = objRS["IM_BaleNo"].ToString();
                    objRptInv.CashCredit__IM_CashCredit = objRS["IM_CashCredit"].ToString();


                    objRptInv.PartyId__IM_CPartyId = Convert.ToInt32(objRS["IM_CPartyId"].ToString());
                    objRptInv.CustomerId__IM_CustId = Convert.ToInt32(objRS["IM_CustId"].ToString());
                    objRptInv.CustomerName__IM_CustName = objRS["CustName"].ToString();
                    objRptInv.City__IM_City = objRS["City"].ToString();

                    objRptInv.SuppPartyId__IM_SPartyId = Convert.ToInt32(objRS["IM_SPartyId"].ToString());
                    objRptInv.SuppId__IM_SuppId = Convert.ToInt32(objRS["IM_SuppId"].ToString());

                    objRptInv.SalesAccId__IM_SalesAccId = Convert.ToInt32(objRS["IM_SalesAccId"].ToString());
                    objRptInv.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(objRS["IM_SalesDrAccId"].ToString());


                    objRptInv.AgentId__IM_AgentId = Convert.ToInt32(objRS["IM_AgentId"].ToString());
                    objRptInv.AgentName__IM_AgentName = objRS["AgentName"].ToString();
                    objRptInv.SubAgentId__IM_SubAgentId = Convert.ToInt32(objRS["IM_SubAgentId"].ToString());
                    objRptInv.HasteId__IM_HasteId = Convert.ToInt32(objRS["IM_HasteId"].ToString());

                    objRptInv.TransportName__IM_Transport = objRS["IM_Transport"].ToString();
                    objRptInv.From__IM_From = objRS["IM_From"].ToString();
                    objRptInv.To__IM_To = objRS["IM_To"].ToString();

                    objRptInv.DeliveryAt__IM_DeliveryAt = objRS["IM_DeliveryAt"].ToString();
                    objRptInv.Freight__IM_Freight = objRS["IM_Freight"].ToString();
                    objRptInv.Weight__IM_Weight = objRS["IM_Weight"].ToString();
                    objRptInv.Courier__IM_Courier = objRS["IM_Courier"].ToString();
                    objRptInv.Insurance__IM_Insurance = objRS["IM_Insurance"].ToString();
                    objRptInv.Rno__IM_RNo = objRS["IM_Rno"].ToString();

                    objRptInv.Remarks1__IM_Remarks1 = objRS["IM_Remarks1"].ToString();
                    objRptInv.Remarks2__IM_Remarks2 = objRS["IM_Remarks2"].ToString();
                    objRptInv.Remarks3__IM_Remarks3 = objRS["IM_Remarks3"].ToString();

                    objRptInv.Note1__IM_Note1 = objRS["IM_Note1"].ToString();
                    objRptInv.Note2__IM_Note2 = objRS["IM_Note2"].ToString();
                    objRptInv.Note3__IM_Note3 = objRS["IM_Note3"].ToString();

                    objRptInv.BillAmt__IM_BillAmt = Convert.ToDouble(objRS["IM_BillAmt"].ToString());

                    // SubTotal takes PendingAmount from the new object, and nothing in this method
                    // assigns that property.
                    objRptInv.SubTotal__IT_SubTotal = objRptInv.PendingAmount;
                    // Every copied row is marked as the original copy.
                    objRptInv.OriinalDuplicate__IM_OriginalDup = "Original";
                    objRptInv.Visible__IM_Visible = WithAddress;



                    objRptInv.SaveFlag = "New";

                    long LatestRecID = 0;
                    AmiData objAmiData = new AmiData();
                    objAmiData = objRptInv;
                    LatestRecID = Convert.ToInt64(ObjAmiDL.Save(objAmiData));


                }
                objRS.Close();
                // Returns 0 even when no row matched the ids.
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source ;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A return value of -1 tells the caller the copy failed after the message was
                // shown and logged.
                return -1;
            }
        }//End Function

        #endregion 


        #endregion
    }
}

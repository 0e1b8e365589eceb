/*
 * Builds invoice report rows and rebuilds the voucher and reference ledgers from the invoice
 * tables. Insert_Data_In_RptInvoice_AgentDetail_Agency joins the chosen invoices with their
 * transaction lines, account names, addresses and the invoice each line refers to, then saves one
 * rpt_invoice per joined row through ObjAmiDL.Save. TransferAgencyInvoiceVoucher empties vouchers
 * and, for each invoice with a nonzero bill amount, saves a customer debit and then, through
 * Insert_SuppData, a supplier credit, updating each account's balances after its save.
 * TransferAgencyInvoicereference empties the reference tables and writes a debit and credit pair
 * per invoice. All methods share the class's cn connection and report errors by message box and
 * exception log.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Challan.Defination;
using LorraTor;
using ClassLibrary1;
using Weldano;
using System.Data;
using ABM6_Account;
using ABM6_Voucher;
using ABM6_reference;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {

        /// <summary>
        /// Takes a comma-separated list of invoice ids and returns 0 once every joined row is
        /// saved. Any error shows a message, is logged and returns -1; rows saved before the error
        /// stay saved.
        /// </summary>
        public int Insert_Data_In_RptInvoice_AgentDetail_Agency(string strInvList)
        {
            try
            {
                // A fresh report object is made for every row, so fields set only inside a
                // null/empty check keep their defaults when the current row has none.
                ABM6_Quote.Defination.rpt_invoice objM_InvAgencyRpt = new rpt_invoice();
                // The connection is stored in the shared field cn, which the other methods here
                // also overwrite.
                cn = objCmp.ConnectForReader(0);

                // Holds the invoice id of the previous row so the bill amount goes only on the
                // first row of each invoice; it starts at 0.
                long lgInvId = 0;
                string strSQL = "";

                // Keeps only tokens that parse as long, trimmed, so the text pasted into the IN
                // clause holds digits, signs and commas. Example: "12, 7,abc, 30" becomes
                // "12,7,30". A null list throws and ends the method with -1.
                string strIds = string.Join(",", strInvList.Split(',').Select(s => s.Trim()).Where(s => { long n; return long.TryParse(s, out n); }));

                // The referenced invoice's number, date, customer reference, entry date and amount
                // come back under the aliases BillNo, BillDate, CustRefNo, EntryDate and BillAmt,
                // kept apart from the OM.* columns of the same table. SuppName is the supplier
                // account's name and ItemName the item account's name.
                strSQL += " select   OM.*,OT.*,C.AM_AccName SuppName, I.AM_AccName  ItemName, P.AD_PrintingAddress Address,  AD.AD_City City, IM.IM_InvoiceNo BillNo, IM.IM_Date BillDate, IM.IM_CustRefNo CustRefNo, IM.IM_EntryDate EntryDate, IM.IM_BillAmt BillAmt ";
                strSQL += " from invoice_master  OM , invoice_transaction OT, account_master I, account_master C, invoice_master IM ,  account_detail P ,  account_detail AD  ";
                // These are inner joins, so a line whose item account, customer address row, item
                // detail row or referenced invoice is missing yields no report row. OT.It_Id
                // equals OM.IM_Id, so each line's IT_Id is its invoice id.
                strSQL += " where OT.It_Id =   OM.IM_Id   and OT.IT_ItemId = I.AM_AccId  and P.AD_AccId =   OM.IM_CustId  and OT.IT_ItemId = AD.AD_AccId and   OM.IM_SuppId = C.AM_AccId     and OT.IT_RefId =  IM.IM_Id";
                strSQL += "   and   OM.IM_Id in (" + strIds + ") ";
                // OrderFlag under SalesInvoiceNew in the company INI, default "F". With "T" the
                // lines of each invoice sort by item name, otherwise by serial number. Sorting
                // first by IT_Id keeps each invoice's lines together, which the bill amount check
                // below needs.
                if (ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "OrderFlag", "F") == "T")
                {
                    strSQL += "    order by  OT.IT_Id, I.AM_AccName";
                }
                else
                {
                    strSQL += "    order by  OT.IT_Id, OT.IT_SrNo";
                }

                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                using (MySqlDataReader rd = cmd.ExecuteReader())
                {
                while (rd.Read())
                {
                    // Replaces the object made before the loop, so each saved row is a separate
                    // object.
                    objM_InvAgencyRpt = new rpt_invoice();
                    // Numeric columns are parsed from their text with no empty check, so a null
                    // value there gives an empty string, throws and ends the method with -1.
                    objM_InvAgencyRpt.Id__IM_Id = System.Convert.ToInt64(rd["IM_Id"].ToString());
                    // The machine id comes from the running session, not from the invoice row.
                    objM_InvAgencyRpt.MacId__IM_MacId = oGlobal.MacId;
                    objM_InvAgencyRpt.RecordId__IM_RecId = System.Convert.ToInt32(rd["IM_RecId"].ToString());
                    objM_InvAgencyRpt.UserId__IM_UserId = System.Convert.ToInt32(rd["IM_UserId"].ToString());
                    objM_InvAgencyRpt.Type__IM_Type = rd["IM_Type"].ToString();
                    objM_InvAgencyRpt.InvNo__IM_InvNo = System.Convert.ToInt32(rd["IM_InvNo"].ToString());
                    // A database null turns into an empty string through ToString, so the
                    // empty-string test is what skips missing dates and leaves the default.
                    if (rd["IM_Date"] != null && rd["IM_Date"].ToString() != "")
                    {
                        objM_InvAgencyRpt.Date__IM_Date = System.Convert.ToDateTime(rd["IM_Date"].ToString());
                    }
                    objM_InvAgencyRpt.InvoiceNumber__IM_InvoiceNo = rd["IM_InvoiceNo"].ToString();
                    if (rd["IM_EntryDate"] != null && rd["IM_EntryDate"].ToString() != "")
                    {
                        objM_InvAgencyRpt.EntryDate__IM_EntryDate = System.Convert.ToDateTime(rd["IM_EntryDate"].ToString());
                    }
                    objM_InvAgencyRpt.OrderNo__IM_OrderNo = rd["IM_OrderNo"].ToString();
                    if (rd["IM_OrderDate"] != null && rd["IM_OrderDate"].ToString() != "")
                    {
                        objM_InvAgencyRpt.OrderDate__IM_OrderDate = System.Convert.ToDateTime(rd["IM_OrderDate"].ToString());
                    }
                    objM_InvAgencyRpt.ChallanNo__IM_ChallanNo = rd["IM_ChallanNo"].ToString();
                    if (rd["IM_ChallanDate"] != null && rd["IM_ChallanDate"].ToString() != "")
                    {
                        objM_InvAgencyRpt.ChallanDate__IM_ChallanDate = System.Convert.ToDateTime(rd["IM_ChallanDate"].ToString());
                    }
                    objM_InvAgencyRpt.LRNo__IM_LRNo = rd["IM_LRNo"].ToString();
                    if (rd["IM_LRDate"] != null && rd["IM_LRDate"].ToString() != "")
                    {
                        objM_InvAgencyRpt.LRDate__IM_LRDate = System.Convert.ToDateTime(rd["IM_LRDate"].ToString());
                    }
                    objM_InvAgencyRpt.CustRefNo__IM_CustRefNo = rd["IM_CustRefNo"].ToString();
                    objM_InvAgencyRpt.OtherRef__IM_OtherRef = rd["IM_OtherRef"].ToString();
                    objM_InvAgencyRpt.BaleNo__IM_BaleNo = rd["IM_BaleNo"].ToString();
                    objM_InvAgencyRpt.NoOfBale__IM_NoOfBale = rd["IM_NoOfBale"].ToString();
                    objM_InvAgencyRpt.CashCredit__IM_CashCredit = rd["IM_CashCredit"].ToString();
                    objM_InvAgencyRpt.PartyId__IM_CPartyId = System.Convert.ToInt32(rd["IM_CPartyId"].ToString());
                    objM_InvAgencyRpt.CustomerId__IM_CustId = System.Convert.ToInt32(rd["IM_CustId"].ToString());
                    if (rd["IM_DeliverDate"] != null && rd["IM_DeliverDate"].ToString() != "")
                    {
                        objM_InvAgencyRpt.DeliverDate__IM_DeliverDate = System.Convert.ToDateTime(rd["IM_DeliverDate"].ToString());
                    }
                    // The customer name field is filled with the supplier account's name from the
                    // join.
                    objM_InvAgencyRpt.CustomerName__IM_CustName = rd["SuppName"].ToString();
                    objM_InvAgencyRpt.CustomerAddress1__IM_CustAdd1 = rd["IM_CustAdd"].ToString();
                    objM_InvAgencyRpt.PartyId__IM_CPartyId = System.Convert.ToInt32(rd["IM_CPartyId"].ToString());
                    objM_InvAgencyRpt.SuppPartyId__IM_SPartyId = System.Convert.ToInt32(rd["IM_SPartyId"].ToString());
                    objM_InvAgencyRpt.SuppId__IM_SuppId = System.Convert.ToInt32(rd["IM_SuppId"].ToString());
                    objM_InvAgencyRpt.SalesDrAccId__IM_SalesDrAccId = System.Convert.ToInt32(rd["IM_SalesDrAccId"].ToString());
                    objM_InvAgencyRpt.AgentId__IM_AgentId = System.Convert.ToInt32(rd["IM_AgentId"].ToString());
                    objM_InvAgencyRpt.SubAgentId__IM_SubAgentId = System.Convert.ToInt32(rd["IM_SubAgentId"].ToString());
                    objM_InvAgencyRpt.TransportName__IM_Transport = rd["IM_Transport"].ToString();
                    objM_InvAgencyRpt.From__IM_From = rd["IM_From"].ToString();
                    objM_InvAgencyRpt.To__IM_To = rd["IM_To"].ToString();
                    objM_InvAgencyRpt.DeliveryAt__IM_DeliveryAt = rd["IM_DeliveryAt"].ToString();
                    objM_InvAgencyRpt.Freight__IM_Freight = rd["IM_Freight"].ToString();
                    objM_InvAgencyRpt.Weight__IM_Weight = rd["IM_Weight"].ToString();
                    objM_InvAgencyRpt.Courier__IM_Courier = rd["IM_Courier"].ToString();
                    objM_InvAgencyRpt.Insurance__IM_Insurance = rd["IM_Insurance"].ToString();
                    objM_InvAgencyRpt.Rno__IM_RNo = rd["IM_Rno"].ToString();
                    objM_InvAgencyRpt.Remarks1__IM_Remarks1 = rd["IM_Remarks1"].ToString();
                    objM_InvAgencyRpt.Remarks2__IM_Remarks2 = rd["IM_Remarks2"].ToString();
                    objM_InvAgencyRpt.Remarks3__IM_Remarks3 = rd["IM_Remarks3"].ToString();
                    objM_InvAgencyRpt.Note1__IM_Note1 = rd["IM_Note1"].ToString();
                    objM_InvAgencyRpt.Note2__IM_Note2 = rd["IM_Note2"].ToString();
                    objM_InvAgencyRpt.Note3__IM_Note3 = rd["IM_Note3"].ToString();
                    // The round-off is parsed with no empty check, like the other numeric columns.
                    objM_InvAgencyRpt.RoundOff__IM_RndOff = System.Convert.ToDouble(rd["IM_RndOff"].ToString());

                    // Example: rows for invoice 5, invoice 5 and invoice 8 get invoice 5's amount,
                    // 0 and invoice 8's amount. A total of BillAmt over the report therefore
                    // counts each invoice once.
                    if (lgInvId != objM_InvAgencyRpt.Id__IM_Id)
                    {
                        objM_InvAgencyRpt.BillAmt__IM_BillAmt = Convert.ToDouble(rd["IM_BillAmt"].ToString());
                        lgInvId = objM_InvAgencyRpt.Id__IM_Id;
                    }
                    else
                    {
                        objM_InvAgencyRpt.BillAmt__IM_BillAmt = 0;
                    }

                    objM_InvAgencyRpt.AddInStock__IM_AddInStock = rd["IM_AddInStock"].ToString();
                    objM_InvAgencyRpt.VoucherId__IM_VoucherId = System.Convert.ToInt64(rd["IM_VoucherId"].ToString());
                    objM_InvAgencyRpt.PymtDays__IM_PymtDays = System.Convert.ToInt32(rd["IM_PymtDays"].ToString());
                    objM_InvAgencyRpt.PaymentRemarks__IM_PaymentRemarks = rd["IM_PaymentRemarks"].ToString();
                    // The challan ids field keeps its default when the row has none.
                    if (rd["IM_ChallanIds"] != null && rd["IM_ChallanIds"].ToString() != "")
                    {
                        objM_InvAgencyRpt.ChallanId__IM_ChallanIds = rd["IM_ChallanIds"].ToString();
                    }
                    objM_InvAgencyRpt.Paid__IM_Paid = rd["IM_Paid"].ToString();
                    objM_InvAgencyRpt.Cleared__IM_Cleared = rd["IM_Cleared"].ToString();

                    // From here on the fields come from the transaction line rather than the
                    // invoice header.
                    objM_InvAgencyRpt.Id__IT_Id = System.Convert.ToInt64(rd["IT_Id"].ToString());
                    objM_InvAgencyRpt.SrNo__IT_SrNo = System.Convert.ToInt32(rd["IT_SrNo"].ToString());
                    objM_InvAgencyRpt.ItemId__IT_ItemId = System.Convert.ToInt32(rd["IT_ItemId"].ToString());
                    objM_InvAgencyRpt.ItemName__IT_ItemName = rd["ItemName"].ToString();
                    objM_InvAgencyRpt.Pcs__IT_Pcs = System.Convert.ToDouble(rd["IT_Pcs"].ToString());
                    objM_InvAgencyRpt.Cut__IT_Cut = System.Convert.ToDouble(rd["IT_Cut"].ToString());
                    objM_InvAgencyRpt.Mtrs__IT_Mtrs = System.Convert.ToDouble(rd["IT_Mtrs"].ToString());
                    objM_InvAgencyRpt.RateType__IT_RateType = rd["IT_RateType"].ToString();
                    objM_InvAgencyRpt.StockQty__IT_StockQty = System.Convert.ToDouble(rd["IT_StockQty"].ToString());
                    objM_InvAgencyRpt.InvQty__IT_InvQty = System.Convert.ToDouble(rd["IT_InvQty"].ToString());
                    objM_InvAgencyRpt.Rate__IT_Rate = System.Convert.ToDouble(rd["IT_Rate"].ToString());
                    objM_InvAgencyRpt.SubTotal__IT_SubTotal = System.Convert.ToDouble(rd["IT_SubTotal"].ToString());
                    objM_InvAgencyRpt.Desc1__IT_Desc1 = rd["IT_Desc1"].ToString();
                    objM_InvAgencyRpt.Desc2__IT_Desc2 = rd["IT_Desc2"].ToString();
                    objM_InvAgencyRpt.Desc3__IT_Desc3 = rd["IT_Desc3"].ToString();
                    objM_InvAgencyRpt.Desc4__IT_Desc4 = rd["IT_Desc4"].ToString();
                    objM_InvAgencyRpt.Remark1__IT_Remark1 = rd["IT_Remark1"].ToString();
                    objM_InvAgencyRpt.Remark2__IT_Remark2 = rd["IT_Remark2"].ToString();
                    objM_InvAgencyRpt.Remark3__IT_Remark3 = rd["IT_Remark3"].ToString();
                    objM_InvAgencyRpt.Remark4__IT_Remark4 = rd["IT_Remark4"].ToString();
                    objM_InvAgencyRpt.Extra1__IT_Extra1 = rd["IT_Extra1"].ToString();
                    objM_InvAgencyRpt.Extra2__IT_Extra2 = rd["IT_Extra2"].ToString();
                    objM_InvAgencyRpt.Extra3__IT_Extra3 = rd["IT_Extra3"].ToString();
                    objM_InvAgencyRpt.StockRemarks__IT_StockRemarks = rd["IT_StockRemarks"].ToString();
                    // The line's reference id is stored as a double, though it joins to an invoice
                    // id.
                    objM_InvAgencyRpt.RefId__IT_refId = System.Convert.ToDouble(rd["IT_RefId"].ToString());
                    objM_InvAgencyRpt.RefType__IT_RefType = rd["IT_RefType"].ToString();
                    objM_InvAgencyRpt.Cleared__IT_Cleared = rd["IT_CLeared"].ToString();
                    objM_InvAgencyRpt.ManualClear__IT_ManualCLeared = rd["IT_ManualCLeared"].ToString();

                    // Discount percent and net payment days are optional columns and stay at their
                    // defaults when empty.
                    if (rd["IM_DiscPer"] != null && rd["IM_DiscPer"].ToString() != "")
                    {
                        objM_InvAgencyRpt.DiscPer__IM_DiscPer = System.Convert.ToDouble(rd["IM_DiscPer"].ToString());
                    }
                    objM_InvAgencyRpt.PymtDays__IM_PymtDays = System.Convert.ToInt32(rd["IM_PymtDays"].ToString());
                    if (rd["IM_NetPymtDays"] != null && rd["IM_NetPymtDays"].ToString() != "")
                    {
                        objM_InvAgencyRpt.NetPymtDays__IM_NetPymtDays = System.Convert.ToInt32(rd["IM_NetPymtDays"].ToString());
                    }
                    AmiGridView objGrid = new AmiGridView();
                    // The words are built from the amount after the check above, so every row
                    // after an invoice's first gets the words for 0.
                    String BillAmountInWords = AmiGridView.CurrencyToWord(objM_InvAgencyRpt.BillAmt__IM_BillAmt, "");
                    objM_InvAgencyRpt.BillAmountInWords__IM_BillAountInWords = BillAmountInWords + " only /-";

                    // The address comes from the customer's account detail, but the city from the
                    // item account's detail.
                    objM_InvAgencyRpt.PrintingAddress__IM_PrintingAddress = rd["Address"].ToString();
                    objM_InvAgencyRpt.City__IM_City = rd["City"].ToString();
                    objM_InvAgencyRpt.Extra1__IT_Extra1 = rd["BillNo"].ToString(); // InvNo In Invoice
                    // The referenced invoice's date goes into the manufacture date field and is
                    // parsed with DateTime.Parse under the current culture.
                    if (rd["BillDate"] != null && rd["BillDate"].ToString() != "")
                    {
                        objM_InvAgencyRpt.MfgDate__IT_MfgDate = System.DateTime.Parse(rd["BillDate"].ToString());
                    }
                    // The referenced invoice's customer reference and bill amount replace the
                    // Extra2 and Cut values read from the line above.
                    objM_InvAgencyRpt.Extra2__IT_Extra2 = rd["CustRefNo"].ToString();
                    objM_InvAgencyRpt.Cut__IT_Cut = System.Double.Parse(rd["BillAmt"].ToString());
                    // Every row is marked as the original copy and visible before it is saved.
                    objM_InvAgencyRpt.OriinalDuplicate__IM_OriginalDup = "Original";
                    objM_InvAgencyRpt.Visible__IM_Visible = 'Y';
                    objM_InvAgencyRpt.SaveFlag = "New";
                    long lgId = 0;
                    AmiData d = new AmiData();
                    d = objM_InvAgencyRpt;
                    // Each row is saved as soon as it is built, inside the open reader loop, so a
                    // failure later on leaves the earlier rows in place.
                    lgId = System.Convert.ToInt64(ObjAmiDL.Save(d));
                }
                rd.Close();
                }

                return 0;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }

        /// <summary>
        /// Returns an AccountDetail for the account id with only the first contact person filled.
        /// With several rows the last non-empty value wins; with none, an empty object comes back.
        /// Any error shows a message, is logged and returns null.
        /// </summary>
        public AccountDetail Read(long Id)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);
                ABM6_Account.AccountDetail objSrc = new ABM6_Account.AccountDetail();
                // The id is a long, so the query text holds only its digits.
                string strSql = "select * from  account_detail where AD_AccId=" + Id;
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    // An empty or null contact leaves the field at its default instead of setting
                    // an empty string.
                    if (rd["AD_CtPerson1"] != null && rd["AD_CtPerson1"].ToString() != "")
                    {
                        objSrc.ContactPerson1__AD_CtPerson1 = rd["AD_CtPerson1"].ToString();
                    }
                }
                rd.Close();
                return objSrc;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds vouchers from scratch. It deletes every voucher first, so an error partway
        /// through leaves only the vouchers written so far; the error is shown and logged and
        /// nothing is returned.
        /// </summary>
        public void TransferAgencyInvoiceVoucher()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // There is no where clause, so every row in vouchers goes, including any not made
                // from invoices.
                MySqlCommand cmd2 = new MySqlCommand("delete from vouchers ", cn);
                cmd2.ExecuteNonQuery();

                // Invoices with a zero bill amount get no voucher.
                MySqlCommand cmd = new MySqlCommand("select * from invoice_master  where IM_BillAmt != 0 ", cn);
                using (MySqlDataReader rd = cmd.ExecuteReader())
                {
                int i = 0;
                while (rd.Read())
                {
                    Voucher objV = new Voucher();
                    // The voucher id is the invoice id, and the supplier entry saved later reuses
                    // the same object and so the same id.
                    objV.ID__V_Id = System.Convert.ToInt64(rd["IM_Id"].ToString());
                    objV.MacId__V_MacId = System.Int32.Parse(rd["IM_MacId"].ToString());
                    objV.RecordId__V_RecId = System.Int32.Parse(rd["IM_RecId"].ToString());
                    objV.UserId__V_UserId = System.Int32.Parse(rd["IM_UserId"].ToString());
                    objV.EntryType__V_EntryType = rd["IM_Type"].ToString();
                    // Both the voucher date and the entry date come from the invoice date; the
                    // invoice's entry date is not used.
                    if (rd["IM_Date"] != null && rd["IM_Date"].ToString() != "")
                    {
                        objV.VoucherDate__V_Date = System.Convert.ToDateTime(rd["IM_Date"].ToString());
                    }
                    if (rd["IM_Date"] != null && rd["IM_Date"].ToString() != "")
                    {
                        objV.EntryDate__V_EntryDate = System.Convert.ToDateTime(rd["IM_Date"].ToString());
                    }
                    objV.AccountId__V_AccId = System.Int32.Parse(rd["IM_CustId"].ToString());
                    // The amount in words is built from the same bill amount, and both entries
                    // carry it.
                    objV.Amount__V_Amt = System.Convert.ToDouble(rd["IM_BillAmt"].ToString());
                    objV.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objV.Amount__V_Amt, "");
                    // The customer side is the debit with serial 1; Insert_SuppData turns it into
                    // the credit with serial 9.
                    objV.AmountSign__V_Sign = "D";
                    objV.SerialNumber__V_SrNo = 1;
                    objV.RefNo__V_RefNo = rd["IM_InvoiceNo"].ToString();
                    objV.RefType__V_RefType = rd["IM_Type"].ToString();
                    objV.VoucherType__V_Type = "Sales";
                    objV.AgentId__V_AgentId = System.Convert.ToInt64(rd["IM_AgentId"].ToString());

                    // The next number for the Sales type comes from oVDL, and the voucher number
                    // text is then derived from that number; both are shared by the two entries.
                    objV.VchNo__V_VchNo = oVDL.GetVchNo(objV.VoucherType__V_Type);

                    long lgVchNo = objV.VchNo__V_VchNo;
                    objV.VoucherNo__V_VoucherNo = oVDL.GetVoucherNo(lgVchNo).ToString();


                    // The supplier id is parsed as a 32-bit integer and then widened to long.
                    long lnSuppId = System.Int32.Parse(rd["IM_SuppId"].ToString());
                    AmiData d = new AmiData();
                    objV.SaveFlag = "New";
                    d = objV;
                    // The customer entry must be saved and its balances updated before
                    // Insert_SuppData, because that call changes the account, sign and serial on
                    // this same object.
                    ObjAmiDL.Save(d);
                    ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(objV.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
                    Insert_SuppData(objV, lnSuppId);

                    // Counts invoices, not saved vouchers; each invoice adds two vouchers.
                    i = i + 1;

                }
                // The count is added straight after the text, so 42 invoices show
                // "Succesfully.42".
                MessageBox.Show("Record is Transfered Succesfully." + i.ToString());
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changes the caller's voucher in place into the supplier credit: sign "C", serial 9 and
        /// the supplier account, with every other field kept. It saves it and updates that
        /// account's opening and closing balances.
        /// </summary>
        public void Insert_SuppData(Voucher objV, long SuppId)
        {
            try
            {
                AmiData d = new AmiData();
                objV.SaveFlag = "New";
                objV.AmountSign__V_Sign = "C";
                objV.SerialNumber__V_SrNo = 9;
                objV.AccountId__V_AccId = SuppId;
                d = objV;
                ObjAmiDL.Save(d);
                ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(objV.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
            }
            catch (Exception Ex)
            {
                // The error is logged and passed on; the transfer that called this shows it.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }

        /// <summary>
        /// Rebuilds the reference tables from invoices with a nonzero bill amount. All three tables
        /// are emptied first, so an error midway leaves only the pairs written so far; the error is
        /// shown and logged.
        /// </summary>
        public void TransferAgencyInvoicereference()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // The three deletes run as one command of several statements, details and
                // transactions before the reference rows.
                string strSql1 = "delete from reference_details;";
                strSql1 += "  delete from reference_transaction;";
                strSql1 += "   delete from reference;";
                MySqlCommand cmd2 = new MySqlCommand(strSql1, cn);
                cmd2.ExecuteNonQuery();
                // A new connection replaces cn before the invoices are read.
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand("select * from invoice_master   where IM_BillAmt != 0 ", cn);
                using (MySqlDataReader rd = cmd.ExecuteReader())
                {
                int i = 0;
                // A fresh reference object is made per invoice and reused for both entries, so
                // every field needed for the supplier entry has to be reassigned before its save.
                referenceM objR = new referenceM(objCmp, oGlobal);

                while (rd.Read())
                {
                    objR = new referenceM(objCmp, oGlobal);
                    objR.Id__R_Id = System.Convert.ToInt64(rd["IM_Id"].ToString());
                    objR.MacId__R_MacId = System.Int32.Parse(rd["IM_MacId"].ToString());
                    objR.RecId__R_RecId = System.Int32.Parse(rd["IM_RecId"].ToString());
                    objR.UserId__R_UserId = System.Int32.Parse(rd["IM_UserId"].ToString());
                    // The customer entry is type "IC", a debit to the customer with the supplier
                    // as second account.
                    objR.Type__R_Type = "IC";
                    // Both entries get reference id 0 and type "Z", and start with both clear
                    // flags set to "F".
                    objR.RefId__R_RefId = 0;
                    objR.RefType__R_RefType = "Z";
                    objR.No__R_No = rd["IM_InvoiceNo"].ToString();
                    if (rd["IM_Date"] != null && rd["IM_Date"].ToString() != "")
                    {
                        objR.Date__R_Date = System.Convert.ToDateTime(rd["IM_Date"].ToString());
                    }
                    objR.AccId__R_AccId = System.Int32.Parse(rd["IM_CustId"].ToString());
                    objR.Acc2Id__R_Acc2Id = System.Int32.Parse(rd["IM_SuppId"].ToString());
                    // The amount is parsed with Double.Parse and no empty check; a null bill
                    // amount throws and stops the transfer.
                    objR.Amount__R_Amt = System.Double.Parse(rd["IM_BillAmt"].ToString());
                    objR.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(objR.Amount__R_Amt, "");
                    objR.Sign__R_Sign = 'D';
                    objR.Clear__R_Clear = "F";
                    objR.ManualClear__R_ManualClear = "F";
                    objR.AgentId__R_AgentId = System.Int32.Parse(rd["IM_AgentId"].ToString());

                    AmiData d = new AmiData();
                    objR.SaveFlag = "New";
                    d = objR;
                    ObjAmiDL.Save(d);

                    // The accounts are swapped for the supplier entry, type "IS" and a credit. Id,
                    // number, date, amount and agent stay the same as the customer entry.
                    objR.Acc2Id__R_Acc2Id = System.Int32.Parse(rd["IM_CustId"].ToString());
                    objR.AccId__R_AccId = System.Int32.Parse(rd["IM_SuppId"].ToString());
                    objR.Type__R_Type = "IS";
                    objR.Sign__R_Sign = 'C';

                    // SaveFlag is still "New" from the first save, so the second save goes through
                    // with the same flag.
                    d = objR;
                    ObjAmiDL.Save(d);

                    // Counts invoices; each adds two reference rows.
                    i = i + 1;
                }
                MessageBox.Show("Record is Transfered Succesfully." + i.ToString());
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

/*
 * Copies purchase bills from an Access file, read through the Jet OLE DB provider, into MySQL
 * tables, using two button handlers: one for bill headers (purchase_master) and one for their
 * lines (purchase_transaction). Each handler asks for confirmation and takes a table suffix from
 * the file name typed in txtAccessDbNameNew. It then reads every matching Access row into a list
 * of ABM6_Invoice.Defination objects, translating record, account and item numbers through
 * Program's data-layer helpers. Only after the whole read succeeds does it delete earlier imported
 * rows and pass the list to a save method. Both handlers reuse the same form-level connection and
 * name fields, and the order in which they are run matters for their deletes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObbeNix;
using System.Data.OleDb;
using MySql.Data.MySqlClient;
using ABM6_Utilites;

namespace ABM_6.Setting
{
    public partial class frmZTesting2 : Form
    {
        /// <summary>
        /// Transfers purchase bill headers. It builds one Purchase object per Access row whose
        /// IM_InvoiceType is 'P', then clears the 'P'-prefixed purchase_master rows and saves the
        /// list through ObjInvoiceDL.
        /// </summary>
        private void btnPurchaseM_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the Yes answer does any work; No, or closing the box, falls through the
                // switch and nothing is opened or changed.
                switch (MessageBox.Show("Are You sure Want transfer purchase_master ", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // AccessDBName, cn, strName, ConnectionString1 and cn1 are fields of the
                        // form rather than locals, so each handler overwrites whatever the other
                        // left in them.
                        AccessDBName = txtAccessDbNameNew.Text;
                        // cn is the MySQL side, used below only for the delete; the save call is
                        // given the list, not this connection.
                        cn = objCmp.ConnectForReader(0);
                        strName = AccessDBName.ToString();
                        int start = strName.IndexOf(".");
                        // The suffix is the text between the third character and the first dot.
                        // For example, "ABCfirm01.mdb" has its dot at index 9, so Substring(3, 6)
                        // gives "firm01". A name with no dot gives IndexOf -1, and a dot before
                        // index 3 gives a negative length. Either way Substring throws, and the
                        // catch below reports it.
                        strName = strName.Substring(3, start - 3);
                        // The suffix is pasted straight into table names in the SQL, so only
                        // letters, digits and underscores are accepted. An empty suffix, as from
                        // "ABC.mdb", passes because All is true for no characters, and the plain
                        // table invoice_master is then read.
                        if (!strName.All(c => char.IsLetterOrDigit(c) || c == '_'))
                        {
                            MessageBox.Show("Invalid database name");
                            // break leaves the switch before any connection to the Access file is
                            // opened.
                            break;
                        }


                        // The file must sit in the ABM5_DataTransfer folder under the
                        // application's base directory. The full typed name, including its
                        // extension, is used as the file name.
                        ConnectionString1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + System.AppDomain.CurrentDomain.BaseDirectory + "ABM5_DataTransfer\\" + AccessDBName;
                        cn1 = new OleDbConnection(ConnectionString1);
                        cn1.Open();


                        string invoice_master2 = "invoice_master" + strName;
                        // Only purchase rows are taken, and they are ordered by IM_Id so the list,
                        // and therefore the save, follows the source record order.
                        string strSql2 = "select * from " + invoice_master2 + "  where IM_InvoiceType = 'P'  order by IM_Id";
                        OleDbCommand oCmd = new OleDbCommand(strSql2, cn1);
                        // The reader is forward-only, so each row is mapped completely inside the
                        // loop before Read moves on.
                        OleDbDataReader oReader2 = oCmd.ExecuteReader();

                        // Every row is collected in memory first. A bad value in any row throws
                        // before the delete below, which leaves MySQL untouched.
                        List<ABM6_Invoice.Defination.Purchase> lst1 = new List<ABM6_Invoice.Defination.Purchase>();
                        while (oReader2.Read())
                        {
                            // custId is reused for each account-type column in turn (customer,
                            // sales account, agent, haste), each holding the source account number
                            // before translation.
                            int custId;
                            // A fresh object per row. Properties this loop does not assign keep
                            // whatever the Purchase class starts them with.
                            ABM6_Invoice.Defination.Purchase objInvoice = new ABM6_Invoice.Defination.Purchase();
                            //----31-03-2020--IM_Id,--N--10
                            objInvoice.RecordId__IM_RecId = Convert.ToInt32(oReader2["IM_Id"].ToString());
                            // The new record Id comes from ObjInvoiceDL.GetId with kind "I" and
                            // the source IM_Id. The line-item handler makes the same call with the
                            // same source number, which is how lines follow their header.
                            objInvoice.Id__IM_Id = Program.ObjInvoiceDL.GetId("I", objInvoice.RecordId__IM_RecId);
                            //IM_UserID,--N--12
                            objInvoice.UserId__IM_UserId = 1;

                            //IM_Type,--S--1
                            objInvoice.Type__IM_Type = "P";

                            //TaxTypeId
                            objInvoice.TaxTypeId__IM_TaxTypeId = 0;
                            //InvoiceTypeId
                            objInvoice.InvoiceTypeId__IM_InvoiceTypeId = 0;


                            //IM_Prefix,--S
                            if (oReader2["IM_Prefix"] != null && oReader2["IM_Prefix"].ToString() != "")
                            {

                                // A database null comes back from the reader as DBNull, not null.
                                // Its ToString is empty, so the empty-string test is what actually
                                // sends missing values to the else branch.
                                objInvoice.Prefix__IM_Prefix = oReader2["IM_Prefix"].ToString();
                            }
                            else
                            {
                                // Type was set to "P" a few lines above, so in this handler an
                                // empty source prefix always becomes "P".
                                if (objInvoice.Type__IM_Type == "S")
                                    objInvoice.Prefix__IM_Prefix = "T";
                                else
                                    objInvoice.Prefix__IM_Prefix = "P";
                            }



                            //IM_Suffix,--D
                            objInvoice.Suffix__IM_Suffix = "";


                            //IM_InvNo,--N--10
                            objInvoice.InvNo__IM_InvNo = int.Parse(oReader2["IM_InvNo"].ToString());

                            // IM_InvoiceNo,--S--10
                            objInvoice.InvoiceNumber__IM_InvoiceNo = Program.ObjInvoiceDL.GetInvoiceNumber(objInvoice.InvNo__IM_InvNo);


                            //IM_EntryDate,--S--10
                            objInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;

                            //IM_date,--S--10
                            objInvoice.Date__IM_Date = Convert.ToDateTime(oReader2["IM_date"].ToString());
                            //IM_OrderNo,--S--10
                            objInvoice.OrderNo__IM_OrderNo = oReader2["IM_OrderNo"].ToString();

                            //IM_OrderDate,--S--10

                            if (oReader2["IM_OrderDate"] != null && oReader2["IM_OrderDate"].ToString() != "")
                            {
                                // Dates are converted from their text with Convert.ToDateTime,
                                // which uses the current culture. An empty or null order date
                                // leaves the property unassigned rather than throwing.
                                objInvoice.OrderDate__IM_OrderDate = Convert.ToDateTime(oReader2["IM_OrderDate"].ToString());

                            }
                            //IM_ChallanNo,--S--10

                            objInvoice.ChallanNo__IM_ChallanNo = oReader2["IM_ChallanNo"].ToString();

                            //IM_ChallanDate,--S--10
                            if (oReader2["IM_ChallanDate"] != null && oReader2["IM_ChallanDate"].ToString() != "")
                            {
                                // Same guard as the order date: a missing challan date is skipped
                                // instead of failing the whole transfer.
                                objInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(oReader2["IM_ChallanDate"].ToString());
                            }
                            //IM_LRNo,--S--10
                            objInvoice.LRNo__IM_LRNo = oReader2["IM_LRNo"].ToString();


                            //IM_LRDate,--S--10
                            if (oReader2["IM_LRDate"] != null && oReader2["IM_LRDate"].ToString() != "")
                            {
                                // Same guard again for the LR date. Unlike these, IM_date above is
                                // converted without a guard, so an empty bill date throws.
                                objInvoice.LRDate__IM_LRDate = Convert.ToDateTime(oReader2["IM_LRDate"].ToString());
                            }

                            //IM_PurInvNo as CustRefNo,--S--10
                            objInvoice.CustRefNo__IM_CustRefNo = oReader2["IM_PurInvNo"].ToString();


                            //OtherRef,--S--10
                            objInvoice.OtherRef__IM_OtherRef = "";

                            //IM_BaleNo as BaleNo,--S--10
                            objInvoice.BaleNo__IM_BaleNo = oReader2["IM_BaleNo"].ToString();


                            //IM_NoOfBales as No_OfBales,--N--10
                            if (oReader2["IM_NoOfBales"] != null && oReader2["IM_NoOfBales"].ToString() != "")
                            {
                                // int.Parse needs a whole number here. For example "12" gives 12,
                                // while "12.5" throws and stops the transfer before anything is
                                // deleted.
                                objInvoice.NoOFBale__IM_NoOfBale = int.Parse(oReader2["IM_NoOfBales"].ToString());
                            }

                            //IM_CashCredit as CashCradit,--S--10
                            if (oReader2["IM_CashCredit"].ToString() == "Cash Sale")
                            {
                                // Only the exact text "Cash Sale" maps to "Cash". Anything else,
                                // including an empty or null value or a different spelling, is
                                // stored as "Credit".
                                objInvoice.CashCredit__IM_CashCredit = "Cash";
                            }
                            else
                                objInvoice.CashCredit__IM_CashCredit = "Credit";

                            //Partyid,--N--12
                            objInvoice.PartyId__IM_CPartyId = 0;

                              //IM_CustId as CustomerId,--N--12

                            custId = int.Parse(oReader2["IM_CustId"].ToString());
                            // -1 marks "no account" in the source. Other numbers are translated
                            // through ObjAccountDL.GetId with kind "A", an empty string and the
                            // machine id, and the result is parsed back to an int.
                            if (custId != (-1))
                            {
                                 // The result of GetId is turned to text and reparsed, so if it is
                                 // not a whole number int.Parse throws here.
                                 objInvoice.CustomerId__IM_CustId = int.Parse(Program.ObjAccountDL.GetId("A", custId, "",Program.oGlobal.MacId).ToString());
                            }

                            else
                            {
                                // With no source customer the bill is stored with customer id 0.
                                objInvoice.CustomerId__IM_CustId = 0;
                            }



                            //IM_CustAdd as CustomerAdd,--S--20
                            objInvoice.CustomerAdd__IM_CustAdd = oReader2["IM_CustAdd"].ToString();

                                       //SPartyId,--N--12
                            objInvoice.SuppPartyId__IM_SPartyId = 0;


                            //SuppId,--N--12
                                objInvoice.SuppId__IM_SuppId = 0;
                            //SuppAdd,--S--20
                            objInvoice.SuppAdd__IM_SuppAdd = "";

                            //IM_SalesAccId as SalesAccId,--N--12

                            custId = System.Convert.ToInt32(oReader2["IM_SalesAccId"].ToString());
                            // Unlike the other account columns, there is no else branch. A -1
                            // sales account leaves SalesAccId at the object's initial value
                            // instead of setting 0.
                            if (custId != (-1))
                            {
                                // Same translation as the customer id, applied to the sales
                                // account number.
                                objInvoice.SalesAccId__IM_SalesAccId = int.Parse(Program.ObjAccountDL.GetId("A", custId, "", Program.oGlobal.MacId).ToString());
                            }


                            //Tax1AccId,--N--12
                            objInvoice.Tax1AccId__IM_Tax1AccId = 0;
                            //Tax2AccId,--N--12
                            objInvoice.Tax2AccId__IM_Tax2AccId = 0;


                            //SalesDrAccId,--N--12

                            objInvoice.SalesDrAccId__IM_SalesDrAccId = 0;


                            //IM_AgentId as AgentId,--N--12
                            custId = System.Convert.ToInt32(oReader2["IM_AgentId"].ToString());
                            // Agent follows the customer pattern: -1 becomes 0, and anything else
                            // is translated through GetId.
                            if (custId != (-1))
                            {
                                // Convert.ToInt32 on the line above throws for an empty or null
                                // IM_AgentId, since DBNull's text is empty.
                                objInvoice.AgentId__IM_AgentId = int.Parse(Program.ObjAccountDL.GetId("A", custId, "", Program.oGlobal.MacId).ToString());

                            }
                            else
                            {
                                // Explicit 0 for a bill with no agent.
                                objInvoice.AgentId__IM_AgentId = 0;
                            }

                            //SubAgentId,--N--12

                            objInvoice.SubAgentId__IM_SubAgentId =0;

                            //IM_HasteId as HasteId,--N--12
                            custId = System.Convert.ToInt32(oReader2["IM_HasteId"].ToString());
                            // The haste account uses the same -1 rule and the same GetId
                            // translation as the agent.
                            if (custId != (-1))
                            {
                                // Each GetId call is a separate lookup per row and per column, so
                                // one bill can make up to four account lookups.
                                objInvoice.HasteId__IM_HasteId = int.Parse(Program.ObjAccountDL.GetId("A", custId, "", Program.oGlobal.MacId).ToString());

                            }
                            else
                            {
                                // Explicit 0 when the source has no haste account.
                                objInvoice.HasteId__IM_HasteId = 0;
                            }
                            //IM_Transport as Transport,--S--20
                            objInvoice.TransportName__IM_Transport = oReader2["IM_Transport"].ToString();


                            //IM_From as _From,--S--20
                            objInvoice.From__IM_From = oReader2["IM_From"].ToString();

                            //IM_To as _To,--S--20
                            objInvoice.To__IM_To = oReader2["IM_To"].ToString();

                            //IM_DeliveryAt as DeliveryAt,--S--20
                            objInvoice.DeliveryAt__IM_DeliveryAt = oReader2["IM_DeliveryAt"].ToString();

                            //IM_Freight as Freight,--S--20
                            objInvoice.Freight__IM_Freight = oReader2["IM_Freight"].ToString();

                            //IM_Weight as Weight,--S--20
                            objInvoice.Weight__IM_Weight = oReader2["IM_Weight"].ToString();


                            //IM_Courier as Courier,--S--20
                            objInvoice.Courier__IM_Courier = oReader2["IM_Courier"].ToString();

                            //IM_Insurance as Insurance,--S--20
                            objInvoice.Insurance__IM_Insurance =oReader2["IM_Insurance"].ToString();

                            //IM_RNo,--S--20
                            objInvoice.Rno__IM_RNo = oReader2["IM_Rno"].ToString();

                            //IM_Remarks_1 as Remarks1,--S--20
                            objInvoice.Remarks1__IM_Remarks1 = oReader2["IM_Remarks_1"].ToString();

                            //IM_Remarks_2 as Remarks2,--S--20
                            objInvoice.Remarks2__IM_Remarks2 = oReader2["IM_Remarks_2"].ToString();

                            //IM_Remarks_3 as DiscPer,--N--20
                            if (oReader2["IM_Remarks_3"] != null && oReader2["IM_Remarks_3"].ToString() != "")
                            {
                                objInvoice.DiscPer__IM_DiscPer = Convert.ToDouble(oReader2["IM_Remarks_3"].ToString());

                            }
                            else
                                objInvoice.DiscPer__IM_DiscPer =0;

                            //IM_Extra_1 as Note1,--S--20
                            objInvoice.Note1__IM_Note1 = oReader2["IM_Extra_1"].ToString();

                            //IM_Extra_2 as Note2,--S--20
                            objInvoice.Note2__IM_Note2 = oReader2["IM_Extra_2"].ToString();

                            //IM_Extra_3 as Note3,--S--20
                            objInvoice.Note3__IM_Note3 = oReader2["IM_Extra_3"].ToString();


                            //IM_TotalAmt1 as TotalAmt01,--N--20
                            objInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(oReader2["IM_TotalAmt1"].ToString());

                            //IM_Charges1Desc as Charges01Desc,--S--20
                            objInvoice.Charges01Desc__IM_Charges01Desc = oReader2["IM_Charges1Desc"].ToString();

                            //IM_Charges1Perc as Charges01Perc,--S--20

                            objInvoice.Charges01Perc__IM_Charges01Perc = oReader2["IM_Charges1Perc"].ToString();

                            //IM_Charges1Amt as Charges01Amt,--N--20
                            objInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(oReader2["IM_Charges1Amt"].ToString());

                            //IM_Charges2Desc as Charges02Desc,--S--20
                            objInvoice.Charges02Desc__IM_Charges02Desc = oReader2["IM_Charges2Desc"].ToString();

                            //IM_Charges2Perc as Charges02Perc,--S--20
                            objInvoice.Charges02Perc__IM_Charges02Perc = oReader2["IM_Charges2Perc"].ToString();


                            //IM_Charges2Amt as Charges02Amt,--N--20
                            objInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(oReader2["IM_Charges2Amt"].ToString());

                            //IM_Charges3Desc as Charges03Desc,--S--20
                            objInvoice.Charges03Desc__IM_Charges03Desc = oReader2["IM_Charges3Desc"].ToString();

                            //IM_Charges3Perc as Charges03Perc,--S--20
                            objInvoice.Charges03Perc__IM_Charges03Perc = oReader2["IM_Charges3Perc"].ToString();

                            //IM_Charges3Amt as Charges03Amt,--N--20
                            objInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(oReader2["IM_Charges3Amt"].ToString());

                            //IM_Charges4Desc as Charges04Desc,--S--20
                            objInvoice.Charges04Desc__IM_Charges04Desc = oReader2["IM_Charges4Desc"].ToString();

                            //IM_Charges4Perc as Charges04Perc,--S--20
                            objInvoice.Charges04Perc__IM_Charges04Perc = oReader2["IM_Charges4Perc"].ToString();

                            //IM_Charges4Amt as Charges04Amt,--N--20
                            objInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(oReader2["IM_Charges4Amt"].ToString());

                            //IM_Charges5Desc as Charges05Desc,--S--20
                            objInvoice.Charges05Desc__IM_Charges05Desc = oReader2["IM_Charges5Desc"].ToString();

                            //IM_Charges5Perc as Charges05Perc,--S--20
                            objInvoice.Charges05Perc__IM_Charges05Perc = oReader2["IM_Charges5Perc"].ToString();

                            //IM_Charges5Amt as Charges05Amt,--N--20
                            objInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(oReader2["IM_Charges5Amt"].ToString());

                            //IM_TotalAmt2 as TotalAmt02,--N--20
                            objInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(oReader2["IM_TotalAmt2"].ToString());

                            //IM_Tax1Desc as Tax01Desc,--S--20
                            objInvoice.Tax01Desc__IM_Tax01Desc = oReader2["IM_Tax1Desc"].ToString();

                            //IM_Tax1Perc as Tax01Perc,--S--20
                            objInvoice.Tax01Perc__IM_Tax01Perc = oReader2["IM_Tax1Perc"].ToString();

                            //IM_Tax1Amt as Tax01Amt,--N--20
                            objInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(oReader2["IM_Tax1Amt"].ToString());

                            //IM_Tax2Desc as Tax02Desc,--S--20
                            objInvoice.Tax02Desc__IM_Tax02Desc = oReader2["IM_Tax2Desc"].ToString();

                            //IM_Tax2Perc as Tax02Perc,--S--20
                            objInvoice.Tax02Perc__IM_Tax02Perc = oReader2["IM_Tax2Perc"].ToString();

                            //IM_Tax2Amt as Tax02Amt,--N--20
                            objInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(oReader2["IM_Tax2Amt"].ToString());

                            //IM_Tax3Desc as Tax03Des,--S--20
                            objInvoice.Tax03Des__IM_Tax03Desc = oReader2["IM_Tax3Desc"].ToString();

                            //IM_Tax3Perc as Tax03Perc,--S--20

                            objInvoice.Tax03Perc__IM_Tax03Perc = oReader2["IM_Tax3Perc"].ToString();

                            //IM_Tax3Amt as Tax03Amt,--N--20
                            objInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(oReader2["IM_Tax3Amt"].ToString());

                            //IM_Tax4Desc as Tax04Desc,--S--20
                            objInvoice.Tax04Desc__IM_Tax04Desc = oReader2["IM_Tax4Desc"].ToString();

                            //IM_Tax4Perc as Tax04Perc,--S--20
                            objInvoice.Tax04Perc__IM_Tax04Perc = oReader2["IM_Tax4Perc"].ToString();

                            //IM_Tax4Amt as Tax04Amt,--N--20
                            objInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(oReader2["IM_Tax4Amt"].ToString());

                            //IM_Tax5Desc as Tax05Desc,--S--20
                            objInvoice.Tax05Desc__IM_Tax05Desc = oReader2["IM_Tax5Desc"].ToString();

                            //IM_Tax5Perc as Tax05Perc,--S--20
                            objInvoice.Tax05Perc__IM_Tax05Perc = oReader2["IM_Tax5Perc"].ToString();

                            //IM_Tax5Amt as Tax05Amt,--N--20
                            objInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(oReader2["IM_Tax5Amt"].ToString());

                            //IM_TotalAmt3 as TotalAmt03,--N--20
                            objInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(oReader2["IM_TotalAmt3"].ToString());


                            //IM_Charges6Desc as Charges06Desc,--S--20
                            objInvoice.Charges06Desc__IM_Charges06Desc = oReader2["IM_Charges6Desc"].ToString();

                            //IM_Charges6Perc as Charges06Perc,--S--20
                            objInvoice.Charges06Perc__IM_Charges06Perc = oReader2["IM_Charges6Perc"].ToString();

                            //IM_Charges6Amt as Charges06Amt,--N--20
                            objInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(oReader2["IM_Charges6Amt"].ToString());

                            //IM_Charges7Desc as Charges07Desc,--S--20
                            objInvoice.Charges07Desc__IM_Charges07Desc = oReader2["IM_Charges7Desc"].ToString();

                            //IM_Charges7Perc as Charges07Perc,--S--20
                            objInvoice.Charges07Perc__IM_Charges07Perc = oReader2["IM_Charges7Perc"].ToString();

                            //IM_Charges7Amt as Charges07Amt,--N--20
                            objInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(oReader2["IM_Charges7Amt"].ToString());

                            //IM_Charges8Desc as Charges08Desc,--S--20
                            objInvoice.Charges08Desc__IM_Charges08Desc = oReader2["IM_Charges8Desc"].ToString();

                            //IM_Charges8Perc as Charges08Perc,--S--20
                            objInvoice.Charges08Perc__IM_Charges08Perc = oReader2["IM_Charges8Perc"].ToString();

                            //IM_Charges8Amt as Charges08Amt,--N--20
                            objInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(oReader2["IM_Charges8Amt"].ToString());

                            //IM_Charges9Desc as Charges09Desc,--S--20
                            objInvoice.Charges09Desc__IM_Charges09Desc = oReader2["IM_Charges9Desc"].ToString();

                            //IM_Charges9Perc as Charges09Perc,--S--20
                            objInvoice.Charges09Perc__IM_Charges09Perc = oReader2["IM_Charges9Perc"].ToString();

                            //IM_Charges9Amt as Charges09Amt,--N--20
                            objInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(oReader2["IM_Charges9Amt"].ToString());

                            //IM_Charges10Desc as Charges10Desc,--S--20
                            objInvoice.Charges10Desc__IM_Charges10Desc = oReader2["IM_Charges10Desc"].ToString();

                            //IM_Charges10Perc as Charges10Perc,--S--20
                            objInvoice.Charges10Perc__IM_Charges10Perc = oReader2["IM_Charges10Perc"].ToString();

                            //IM_Charges10Amt as Charges10Amt,--N--20
                            objInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(oReader2["IM_Charges10Amt"].ToString());

                            //IM_TotalAmt4 as TotalAmt04,--N--20
                            objInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(oReader2["IM_TotalAmt4"].ToString());

                            //Tax06Desc,--S--20
                            objInvoice.tax06Desc__IM_Tax06Desc= "Tax-06";

                            //IM_Tax5Perc as Tax06Perc,--S--20
                            objInvoice.Tax06Perc__IM_Tax06Perc = oReader2["IM_Tax5Perc"].ToString();

                            //Tax06Amt,--N--20
                            objInvoice.Tax06Amt__IM_Tax06Amt = 0;

                            //Tax07Desc,--S--20
                            objInvoice.tax07Desc__IM_Tax07Desc = "Tax-07";

                            //IM_Tax5Perc as Tax07Perc,--S--20
                            objInvoice.Tax07Perc__IM_Tax07Perc = oReader2["IM_Tax5Perc"].ToString();

                            //Tax07Amt,--N--20
                            objInvoice.Tax07Amt__IM_Tax07Amt = 0;

                            //Tax08Desc,--S--20
                            objInvoice.tax08Desc__IM_Tax08Desc = "Tax-08";

                            //IM_Tax5Perc as Tax08Perc,--S--20
                            objInvoice.Tax08Perc__IM_Tax08Perc = oReader2["IM_Tax5Perc"].ToString();

                            //Tax08Amt,--N--20
                            objInvoice.Tax08Amt__IM_Tax08Amt = 0;

                            //Tax09Desc,--S--20
                            objInvoice.tax09Desc__IM_Tax09Desc = "Tax-09";

                            //IM_Tax5Perc as Tax09Perc,--S--20
                            objInvoice.Tax09Perc__IM_Tax09Perc = oReader2["IM_Tax5Perc"].ToString();

                            //Tax09Amt,--N--20
                            objInvoice.Tax09Amt__IM_Tax09Amt =0;

                            //Tax10Desc,--S--20
                            objInvoice.tax10Desc__IM_Tax10Desc = "Tax-10";

                            //IM_Tax5Perc as Tax10Perc,--S--20
                            objInvoice.Tax10Perc__IM_Tax10Perc = oReader2["IM_Tax5Perc"].ToString();

                            //Tax10Amt,--N--20
                            objInvoice.Tax10Amt__IM_Tax10Amt = 0;

                            //TotalAmt05,--N--20
                            objInvoice.TotalAmt05__IM_TotalAmt05 = 0;

                            //Charges11Desc,--S--20
                            objInvoice.Charges11Desc__IM_Charges11Desc = "Charges_11";

                            //IM_Charges10Perc as Charges11Perc,--S--20
                            objInvoice.Charges11Perc__IM_Charges11Perc = oReader2["IM_Charges10Perc"].ToString();

                            //Charges11Amt,--N--20
                            objInvoice.Charges11Amt__IM_Charges11Amt = 0;

                            //Charges12Desc,--S--20
                            objInvoice.Charges12Desc__IM_Charges12Desc = "Charges_12";

                            //IM_Charges10Perc as Charges12Perc,--S--20
                            objInvoice.Charges12Perc__IM_Charges12Perc = oReader2["IM_Charges10Perc"].ToString();

                            //Charges12Amt,--N--20
                            objInvoice.Charges12Amt__IM_Charges12Amt = 0;

                            //Charges13Desc,--S--20
                            objInvoice.Charges13Desc__IM_Charges13Desc = "Charges_13";

                            //IM_Charges10Perc as Charges13Perc,--S--20
                            objInvoice.Charges13Perc__IM_Charges13Perc = oReader2["IM_Charges10Perc"].ToString();

                            //Charges13Amt,--N--20
                            objInvoice.Charges13Amt__IM_Charges13Amt = 0;

                            //Charges14Desc,--S--20
                            objInvoice.Charges14Desc__IM_Charges14Desc = "Charges_14";

                            //IM_Charges10Perc as Charges14Perc,--S--20
                            objInvoice.Charges14Perc__IM_Charges14Perc = oReader2["IM_Charges10Perc"].ToString();

                            //Charges14Amt,--N--20
                            objInvoice.Charges14Amt__IM_Charges14Amt = 0;

                            //Charges15Desc,--S--20
                            objInvoice.Charges15Desc__IM_Charges15Desc = "Charges_15";

                            //IM_Charges10Perc as Charges15Perc,--S--20
                            objInvoice.Charges15Perc__IM_Charges15Perc = oReader2["IM_Charges10Perc"].ToString();

                            //Charges15Amt,--N--20
                            objInvoice.Charges15Amt__IM_Charges15Amt = 0;

                            //TotalAmt06 = sum of TotalAmt01..TotalAmt05,--N--20
                            objInvoice.TotalAmt06__IM_TotalAmt06 =
                                 objInvoice.TotalAmt01__IM_TotalAmt01 +
                                 objInvoice.TotalAmt02__IM_TotalAmt02 +
                                 objInvoice.TotalAmt03__IM_TotalAmt03 +
                                 objInvoice.TotalAmt04__IM_TotalAmt04 +
                                 objInvoice.TotalAmt05__IM_TotalAmt05;

                            //IM_RndOff as RoundOff,--N--20
                            if (oReader2["IM_RndOff"] != null && oReader2["IM_RndOff"].ToString() != "")
                            {
                                // Just above, Tax06 to Tax10 percent all copy IM_Tax5Perc, and
                                // Charges11 to Charges15 percent all copy IM_Charges10Perc, with
                                // their amounts set to 0. TotalAmt06 adds TotalAmt01 to
                                // TotalAmt05, and TotalAmt05 is 0, so for example 1000 + 50 + 90 +
                                // 20 gives 1160. Round-off is set only when the source has text.
                                objInvoice.RoundOff__IM_RndOff = Convert.ToDouble(oReader2["IM_RndOff"].ToString());
                            }
                            //IM_BillAmt as BillAmt,--N--20
                            objInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(oReader2["IM_BillAmt"].ToString()) ;

                            //IM_AddInStock as AddInStock,--S--1
                            objInvoice.AddInStock__IM_AddInStock =oReader2["IM_AddInStock"].ToString();

                            //IM_VoucherId,--N--12
                            objInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(oReader2["IM_VoucherId"].ToString());


                            //IM_PymtDays,--S--1
                            int pymtDays;
                            // Unused after assignment; the value of pymtDays alone decides what is
                            // stored.
                            bool parsed;
                            // An empty or null payment-days value skips the assignment and leaves
                            // the property at its initial value.
                            if (oReader2["IM_PymtDays"] != null && oReader2["IM_PymtDays"].ToString() != "")
                            {
                                // TryParse sets pymtDays to 0 when the text is not a whole number.
                                // For example "30" stores 30, while "30 days" stores 0 rather than
                                // throwing.
                                parsed = int.TryParse(oReader2["IM_PymtDays"].ToString(), out pymtDays);
                                objInvoice.PymtDays__IM_PymtDays = pymtDays;
                            }

                            //IM_PaymentRemarks,--S--1
                            objInvoice.PaymentRemarks__IM_PaymentRemarks = "";

                            //IM_ChallanIds,--S--1
                            if (oReader2["IM_ChallanIds"] != null && oReader2["IM_ChallanIds"].ToString() != "")
                            {
                                // Challan ids are copied as text only when present, otherwise left
                                // at the initial value.
                                objInvoice.ChallanId__IM_ChallanIds = oReader2["IM_ChallanIds"].ToString();
                            }

                            //IM_OrderId,--N--1
                            objInvoice.OrderId__IM_OrderId = 0;

                            //IM_Previous,--S--1
                            objInvoice.Previous__IM_Previous = "";

                            //IM_Next,--S--1
                            objInvoice.Next__IM_Next = "";

                            //IM_Paid,--S--1
                            objInvoice.Paid__IM_Paid = oReader2["IM_Paid"].ToString();

                            //IM_Cleared,--S--1
                            objInvoice.Cleared__IM_Cleared = oReader2["IM_Cleared"].ToString();

                            //IM_ManualCleared,--S--1
                            objInvoice.ManualCLeared__IM_ManualCLeared = "";

                            //IM_PackedBy,--S--1
                            objInvoice.PackedBy__IM_PackedBy = "";

                            //IM_PackingCharges,--N--6
                            objInvoice.PackinCharges__IM_PackingCharges = 0;

                            //IM_PackingPaidFlag,--S--1
                            objInvoice.PackingPaidFlag__IM_PackingPaidFlag = "";

                            //IM_DeliverdBy,--S--1
                            objInvoice.DeliverdBy__IM_DeliverdBy = "";

                            //IM_DeliveryCharges,--N--6
                            objInvoice.DeliveryCharges__IM_DeliveryCharges = 0;

                            //IM_DeliveryPaidFlag,--S--1
                            objInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag = "";

                            //IM_NetPymtDays,--N--3
                            objInvoice.NetPymtDays__IM_NetPymtDays = 0;

                            //IM_DeliverDate,--S--10
                            objInvoice.DeliverDate__IM_DeliverDate = System.DateTime.Now;

                            //IM_RateListId,--N--10
                            objInvoice.RateListId__IM_RateListId = 0;


                            // The row is only kept once every field mapped without an exception.
                            lst1.Add(objInvoice);
                        }



                        // This clears earlier imports so that running the transfer again does not
                        // duplicate bills. It runs only after every row has been read. Run the
                        // purchase_transaction transfer before this one, because its delete finds
                        // old lines through these same master rows.
                        string strQry = "Delete from purchase_master where IM_Prefix= 'P'";

                        // The delete runs on the MySQL connection opened at the start of this
                        // branch.
                        MySqlCommand cmdDel = new MySqlCommand(strQry, cn);
                        // Every 'P'-prefixed purchase_master row goes, whichever Access file it
                        // came from, so only the current file's bills remain after the save.
                        cmdDel.ExecuteNonQuery();

                        // The save receives the whole list at once. What it writes and how it
                        // handles an empty list is decided inside ObjInvoiceDL.
                        Program.ObjInvoiceDL.SaveFromAccessToSql_PurchaseMaster(lst1);
                        // The count is the number of rows read from Access, for example "saved
                        // 42", not a count reported back by the save.
                        MessageBox.Show("saved " + lst1.Count);
                        // Ends the Yes branch; the reader and connections stay in the form fields.
                        break;
                    // No needs no action.
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a bad file name, a missing table or a bad value, ends
                // up here as a message; a failure while reading comes before the delete.
                MessageBox.Show("Err ~ frmZTesting ~ btnPurchasetransfer_Click: " + ex.Message + "Source: " + ex.Source + "");
            }
        }

        /// <summary>
        /// Transfers purchase bill lines. It reads invoice_transaction rows that belong to 'P'
        /// headers in the Access file, maps each to a PurchaseTransaction, clears old lines and
        /// saves the list.
        /// </summary>
        private void btnPTrans_Click(object sender, EventArgs e)
        {
            try
            {
                // As in the header handler, only Yes proceeds.
                switch (MessageBox.Show("Are You sure Want transfer purchase_transaction", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // These assignments overwrite the same form fields the header handler
                        // uses, so either handler can be run first.
                        AccessDBName = txtAccessDbNameNew.Text;
                        // The MySQL connection is used only for the delete of old lines below.
                        cn = objCmp.ConnectForReader(0);
                        // strName is rebuilt from the typed name, so a suffix left over from an
                        // earlier run is never reused.
                        strName = AccessDBName.ToString();
                        int start = strName.IndexOf(".");
                        // Same rule as the header handler: the text from index 3 up to the first
                        // dot, so "ABCfirm01.mdb" gives "firm01", and a name without a dot throws.
                        strName = strName.Substring(3, start - 3);
                        // Both table names below are built from this suffix, so the same character
                        // check guards them.
                        if (!strName.All(c => char.IsLetterOrDigit(c) || c == '_'))
                        {
                            // Reported without opening either database.
                            MessageBox.Show("Invalid database name");
                            // Leaves the switch with no read, delete or save.
                            break;
                        }


                        // Same folder and provider as the header transfer. Both transfers must
                        // therefore be pointed at the same file for the lines to match their
                        // headers.
                        ConnectionString1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + System.AppDomain.CurrentDomain.BaseDirectory + "ABM5_DataTransfer\\" + AccessDBName;
                        cn1 = new OleDbConnection(ConnectionString1);
                        // cn1 is replaced with a new connection; any connection left from an
                        // earlier run stays as it was.
                        cn1.Open();

                    


                        // Used only inside the subquery, to decide which transaction rows count as
                        // purchase lines.
                        string invoice_master2 = "invoice_master" + strName;
                        // The line table shares the suffix with the master table, e.g.
                        // invoice_transactionfirm01.
                        string invoice_transaction2 = "invoice_transaction" + strName;
                        // The IN subquery keeps only lines whose IT_Id matches an IM_ID of a 'P'
                        // header. There is no ORDER BY, so lines arrive in whatever order the
                        // provider returns them.
                        string strSql2 = "select * from " + invoice_transaction2 + "  where IT_Id in (select IM_ID  from " + invoice_master2 + " where   IM_InvoiceType = 'P')";
                        OleDbCommand oCmd = new OleDbCommand(strSql2, cn1);
                        // Forward-only reader, consumed completely by the loop below.
                        OleDbDataReader oReader2 = oCmd.ExecuteReader();

                        // As with headers, every line is held in memory until the read ends, so a
                        // bad value stops the transfer before the delete.
                        List<ABM6_Invoice.Defination.PurchaseTransaction> lst1 = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                        // Each pass maps one source line.
                        while (oReader2.Read())
                        {
                            // itemId first holds the source IT_Id (the header number) and is then
                            // reused for the source item number.
                            int itemId;

                    //       IT_Id,--N--12
                    //IT_SrNo,--N--12
                    //IT_ItemId,--N--12
                    //IT_ItemDesc,--S--50--
                    //IT_Pcs,--N--10
                    //IT_Cut,--N--10
                    //IT_Mtrs,--N--10
                    //IT_RateType,--S--1
                    //-IT_StockQty,--N--10
                    //--TINYINT(4) DEFAULT NULL COMMENT 'No. of Set',
                    //IT_InvQty,--N--10
                    //IT_Rate,--N--10
                    //IT_SubTotal,--N--10
                    //-IT_Desc1,--S--20
                    //-IT_Desc2,--S--20
                    //IT_Desc3,--S--20
                    //-IT_Desc4,--S--30
                            ABM6_Invoice.Defination.PurchaseTransaction objPurchase = new ABM6_Invoice.Defination.PurchaseTransaction();
                            //IT_Id,--N--12
                            itemId = System.Convert.ToInt32(oReader2["IT_Id"].ToString());
                            // A -1 header number leaves the line's Id unassigned; there is no else
                            // branch here.
                            if (itemId != (-1))
                            {
                                // Same GetId("I", ...) call the header transfer makes with IM_Id.
                                // The subquery guarantees IT_Id is such a header number, so the
                                // line is given the Id its header received.
                                objPurchase.Id__IT_Id = Program.ObjInvoiceDL.GetId("I", itemId);
                            }
                            //IT_SrNo,--N--12
                            objPurchase.SrNo__IT_SrNo = System.Convert.ToInt32(oReader2["IT_SrNo"].ToString());


                            //IT_ItemId,--N--12                                                                                                         
                            itemId = System.Convert.ToInt32(oReader2["IT_ItemId"].ToString());
                            // -1 means no item in the source and becomes 0. Other numbers are
                            // translated through ObjItemDL.GetId_ZTesting, which is a different
                            // helper from the account lookup.
                            if (itemId != (-1))
                            {
                                // The lookup result is turned to text and reparsed, so a result
                                // that is not a whole number throws here.
                                objPurchase.ItemId__IT_ItemId = int.Parse(Program.ObjItemDL.GetId_ZTesting("I",itemId).ToString());
                            }
                            else
                            {
                                // Lines without an item are still kept, with item id 0.
                                objPurchase.ItemId__IT_ItemId =0;
                            }


                            //IT_Pcs,--N--10
                            objPurchase.Pcs__IT_Pcs = System.Convert.ToDouble( oReader2["IT_Pcs"].ToString() );


                            //IT_Cut,--N--10
                            objPurchase.Cut__IT_Cut = Convert.ToDouble( oReader2["IT_Cut"].ToString() );


                            //IT_Mtrs,--N--10
                            objPurchase.Mtrs__IT_Mtrs = Convert.ToDouble(oReader2["IT_Mtrs"].ToString());


                            //IT_RateType,--S--1
                            objPurchase.RateType__IT_RateType = oReader2["IT_RateType"].ToString();


                            //IT_StockQty,--N--10
                            objPurchase.StockQty__IT_StockQty =Convert.ToDouble(oReader2["IT_StockQty"].ToString());


                            //IT_InvQty,--N--10
                            objPurchase.InvQty__IT_InvQty = Convert.ToDouble(oReader2["IT_InvQty"].ToString());


                            //IT_Rate,--N--10
                            objPurchase.Rate__IT_Rate = Convert.ToDouble(oReader2["IT_Rate"].ToString());


                            //IT_SubTotal,--N--10
                            objPurchase.SubTotal__IT_SubTotal =Convert.ToDouble(oReader2["IT_SubTotal"].ToString());


                            //IT_Desc2,--S--20
                            objPurchase.Desc2__IT_Desc2 = "";


                            //IT_Desc1,--S--20
                            objPurchase.Desc1__IT_Desc1 = oReader2["IT_Desc_1"].ToString();


                            //IT_Desc3,--S--20
                            objPurchase.Desc3__IT_Desc3 = oReader2["IT_Desc_1"].ToString();

                            //IT_Desc4,--S--30
                            objPurchase.Desc4__IT_Desc4 = "";


                            // Only lines where every conversion succeeded reach the list. The
                            // quantity and amount conversions above throw on an empty or null
                            // value.
                            lst1.Add(objPurchase);
                        }

                        // Old lines are found through purchase_master rows with prefix 'P'. If the
                        // master transfer has already cleared those rows, this matches nothing and
                        // earlier lines remain. It runs only after every row has been read.
                        string strQry1 = "Delete from purchase_transaction where IT_Id in (select IM_Id from purchase_master where IM_Prefix = 'P')";
                        // Runs on the MySQL connection from the start of this branch, after the
                        // whole Access read has finished.
                        MySqlCommand cmdDel1 = new MySqlCommand(strQry1, cn);
                        // Executed before the save, so the saved lines are not themselves deleted.
                        cmdDel1.ExecuteNonQuery();

                        // The save receives every mapped line at once. Desc1 and Desc3 both carry
                        // the source IT_Desc_1, and Desc2 and Desc4 are empty.
                        Program.ObjInvoiceDL.SaveFromAccessToSql_PurchaseTansaction(lst1);
                        // Shows the number of lines read from Access, not a count confirmed by the
                        // save.
                        MessageBox.Show("saved " + lst1.Count);


                        // Ends the Yes branch.
                        break;
                    // No does nothing.
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the name parsing, either database, a conversion or the save
                // lands here. A failure during the read happens before the delete, so existing
                // lines are kept.
                MessageBox.Show("Err ~ frmZTesting ~ btninvoicetransfer_Click: " + ex.Message + "Source: " + ex.Source + "");
            }
        }
    }
}

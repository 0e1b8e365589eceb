  /*
   * Copies invoice rows from an Access file into the MySQL invoice_master data once the user
   * confirms. The button handler opens the .mdb file named in txtAccessDbNameNew, found in the
   * ABM5_DataTransfer folder beside the program. It reads the rows of challan_master plus a suffix
   * taken from the file name whose IM_InvType is 'Invoice', and turns each row into an
   * ABM6_Invoice.Defination.Invoice. Account ids are mapped through Program.ObjAccountDL, and
   * fields the source lacks get fixed values. After every row converts, the handler deletes this
   * machine's earlier 'I' invoices through cn and passes the whole list to
   * Program.ObjInvoiceDL.SaveFromAccessToSql_InvoiceMaster; any exception ends the run with a
   * message box.
   */
  using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;

namespace ABM_6.Setting
  {
  public partial class frmZTesting2 : Form
    {

    private void button2_Click(object sender, EventArgs e)
      {


      // Every failure below, whether a missing file, an unparsable field or a database error, is
      // caught by the single handler at the end. The Access connection and reader are still
      // disposed on the way out, because they sit in using blocks.
      try
        {
        // Only Yes runs the transfer. No, or closing the box, leaves both databases untouched.
        switch (System.Windows.Forms.MessageBox.Show("Are You sure Want transfer challan_master  ", "challan_master ", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
          {
          case DialogResult.Yes:


            // The text box holds just the file name, such as ABC2015.mdb. The folder is added when
            // the connection string is built.
            AccessDBName = txtAccessDbNameNew.Text;
            // cn is fetched before any Access work. It is used only at the end, for the delete
            // command.
            cn = objCmp.ConnectForReader(0);
            strName = AccessDBName.ToString();

            int i = strName.IndexOf(".");
            // The table suffix is the file name from its fourth character up to the first dot; for
            // "ABC2015.mdb" it is "2015". A name with no dot, or a dot before index 3, makes
            // Substring throw and the import stops before anything is deleted.
            strName = strName.Substring(3, i - 3);

            // The path is the program's base directory, then ABM5_DataTransfer, then the typed
            // file name. A missing file makes Open throw before any row is read.
            ConnectionString1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "ABM5_DataTransfer\\" + AccessDBName + "";
            cn1 = new System.Data.OleDb.OleDbConnection(ConnectionString1);
            cn1.Open();
            string TableName = "challan_master" + strName;
            // Removing ] stops the name from closing the bracketed identifier early. Ordering by
            // IM_Id makes the list, and so the save, follow the source ids.
            string sqlstr = "select * from [" + TableName.Replace("]", "") + "]  where IM_InvType = 'Invoice'  order by IM_Id";


            // Disposing cn1 at the end of this block closes the Access file even if a row fails to
            // convert.
            using (cn1)
            using (OleDbCommand cmd2 = new OleDbCommand(sqlstr, cn1))
              {


              OleDbDataReader reader = cmd2.ExecuteReader();
              List<ABM6_Invoice.Defination.Invoice> List = new List<ABM6_Invoice.Defination.Invoice>();
              using (reader)
              while (reader.Read())
                {
                // Id is scratch space that is reused in turn for the customer, sales account,
                // agent, haste and payment-day values.
                int Id;
                ABM6_Invoice.Defination.Invoice objInv = new ABM6_Invoice.Defination.Invoice();

                // A blank IM_Id reads as "" and makes Convert.ToInt32 throw, which aborts the
                // whole import.
                objInv.RecordId__IM_RecId = Convert.ToInt32(reader["IM_Id"].ToString());

                objInv.Id__IM_Id = Program.ObjInvoiceDL.GetId("I", objInv.RecordId__IM_RecId);
                objInv.UserId__IM_UserId = 1;

                objInv.Type__IM_Type = "I";

                // The year comes from the running program, not from the invoice date in the row.
                objInv.Year__IM_Year = Program.CurrentYear;

                objInv.TaxTypeId__IM_TaxTypeId = 0;
                objInv.InvoiceTypeId__IM_InvoiceTypeId = 0;
                // A database null is not C# null, so the empty-string test does the real work,
                // because DBNull.Value.ToString() returns "". A blank prefix becomes "I".
                if (reader["IM_Prefix"] != null && reader["IM_Prefix"].ToString() != "")
                  {
                  objInv.Prefix__IM_Prefix = reader["IM_Prefix"].ToString();
                  }
                else
                  {
                  objInv.Prefix__IM_Prefix = "I";
                  }

                objInv.Suffix__IM_Suffix = "";
                // A blank or non-numeric IM_InvNo makes int.Parse throw and stops the transfer.
                objInv.InvNo__IM_InvNo = int.Parse(reader["IM_InvNo"].ToString());
                objInv.InvoiceNumber__IM_InvoiceNo = Program.ObjInvoiceDL.GetInvoiceNumber((long)objInv.InvNo__IM_InvNo);

                // The entry date records the moment of import. It is not copied from the source.
                objInv.EntryDate__IM_EntryDate = System.DateTime.Now;

                // IM_date is required, because Convert.ToDateTime("") throws. The value goes out
                // and back in through the current culture's date format.
                objInv.Date__IM_Date = Convert.ToDateTime(reader["IM_date"].ToString());

                objInv.OrderNo__IM_OrderNo = reader["IM_OrderNo"].ToString();
                // The optional order, challan and LR dates are set only when present. Otherwise
                // they keep the Invoice object's default.
                if (reader["IM_OrderDate"] != null && reader["IM_OrderDate"].ToString() != "")
                  {
                  objInv.OrderDate__IM_OrderDate = Convert.ToDateTime(reader["IM_OrderDate"].ToString());
                  }

                objInv.ChallanNo__IM_ChallanNo = reader["IM_ChallanNo"].ToString();
                if (reader["IM_ChallanDate"] != null && reader["IM_ChallanDate"].ToString() != "")
                  {
                  objInv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(reader["IM_ChallanDate"].ToString());
                  }
                objInv.LRNo__IM_LRNo = reader["IM_LRNo"].ToString();
                if (reader["IM_LRDate"] != null && reader["IM_LRDate"].ToString() != "")
                  {
                  objInv.LRDate__IM_LRDate = Convert.ToDateTime(reader["IM_LRDate"].ToString());
                  }

                objInv.CustRefNo__IM_CustRefNo = "";
                objInv.OtherRef__IM_OtherRef = "";

                objInv.BaleNo__IM_BaleNo = reader["IM_BaleNo"].ToString();
                // Blank or whitespace-only bale counts are skipped, and so is a lone backtick. Any
                // other non-numeric text, such as "2 bales", throws in int.Parse.
                if (reader["IM_NoOfBales"] != null && reader["IM_NoOfBales"].ToString().Trim() != "")
                  {
                  if (reader["IM_NoOfBales"].ToString() != "`")
                    {
                    objInv.NoOFBale__IM_NoOfBale = (long)int.Parse(reader["IM_NoOfBales"].ToString());
                    }
                  }

                // Only the exact text "Cash Sale" maps to Cash. Anything else, including blank or
                // "cash sale", becomes Credit.
                if (reader["IM_CashCredit"].ToString() == "Cash Sale")
                  {
                  objInv.CashCredit__IM_CashCredit = "Cash";
                  }
                else
                  {
                  objInv.CashCredit__IM_CashCredit = "Credit";
                  }
                objInv.PartyId__IM_CPartyId = 0;


                // IM_CustId must parse as an integer. Zero or a negative value means no customer
                // and stores 0.
                Id = int.Parse(reader["IM_CustId"].ToString());
                if (Id > 0)
                  {
                   
                    // The source account id is mapped through ObjAccountDL.GetId with type "A" and
                    // this machine's MacId.
                    objInv.CustomerId__IM_CustId = int.Parse(Program.ObjAccountDL.GetId("A", (long)Id, "", Program.oGlobal.MacId).ToString());

                    // If Check_Id returns 0 for the mapped id, the invoice is pointed at the
                    // placeholder customer Program.oGlobal.TempCust, so it is never saved without
                    // a customer.
                    Id = Program.ObjAccountDL.Check_Id(objInv.CustomerId__IM_CustId);
                  if (Id == 0)
                      {
                      objInv.CustomerId__IM_CustId = int.Parse(Program.oGlobal.TempCust.ToString());
                      }
                  }
                else
                  {
                  objInv.CustomerId__IM_CustId = 0;
                  }
                objInv.CustomerAdd__IM_CustAdd = reader["IM_CustAdd"].ToString();

                objInv.SuppPartyId__IM_SPartyId = 0;
                objInv.SuppId__IM_SuppId = 0;
                objInv.SuppAdd__IM_SuppAdd = "";



                Id = Convert.ToInt32(reader["IM_SalesAccId"].ToString());
                if (Id > 0)
                  {
                  }

                // Every imported invoice gets the sales account in Program.oGlobal.SalesAcc,
                // whatever the row holds.
                objInv.SalesAccId__IM_SalesAccId = int.Parse(Program.oGlobal.SalesAcc.ToString());

                objInv.Tax1AccId__IM_Tax1AccId = 0;
                objInv.Tax2AccId__IM_Tax2AccId = 0;
                objInv.SalesDrAccId__IM_SalesDrAccId = 0;

                // Agents are mapped the same way as customers. An unknown mapped id falls back to
                // Program.oGlobal.TempAgent.
                Id = Convert.ToInt32(reader["IM_AgentId"].ToString());
                if (Id > 0)
                  {
                   
                    objInv.AgentId__IM_AgentId = int.Parse(Program.ObjAccountDL.GetId("A", (long)Id, "", Program.oGlobal.MacId).ToString());

                    Id = Program.ObjAccountDL.Check_Id(objInv.AgentId__IM_AgentId);
                  if (Id == 0)
                      {
                      objInv.AgentId__IM_AgentId = int.Parse(Program.oGlobal.TempAgent.ToString());
                      }
                  }
                else
                  {
                  objInv.AgentId__IM_AgentId = 0;
                  }
                objInv.SubAgentId__IM_SubAgentId = 0;


                // Haste ids are mapped like agents. When Check_Id returns 0, the value is reset to
                // 0 rather than to a placeholder account.
                Id = Convert.ToInt32(reader["IM_HasteId"].ToString());
                if (Id > 0)
                  {
                   
                    objInv.HasteId__IM_HasteId = int.Parse(Program.ObjAccountDL.GetId("A", (long)Id, "", Program.oGlobal.MacId).ToString());

                    Id = Program.ObjAccountDL.Check_Id(objInv.HasteId__IM_HasteId);
                  if (Id == 0)
                      {
                      objInv.HasteId__IM_HasteId = 0;
                      }
                  }
                else
                  {
                  objInv.HasteId__IM_HasteId = 0;
                  }

                objInv.TransportName__IM_Transport = reader["IM_Transport"].ToString();

                objInv.From__IM_From = reader["IM_From"].ToString();
                objInv.To__IM_To = reader["IM_To"].ToString();
                objInv.DeliveryAt__IM_DeliveryAt = reader["IM_DeliveryAt"].ToString();

                objInv.Freight__IM_Freight = reader["IM_Freight"].ToString();
                objInv.Weight__IM_Weight = reader["IM_Weight"].ToString();
                objInv.Courier__IM_Courier = reader["IM_Courier"].ToString();
                objInv.Insurance__IM_Insurance = reader["IM_Insurance"].ToString();
                objInv.Rno__IM_RNo = reader["IM_Rno"].ToString();
                objInv.Remarks2__IM_Remarks2 = reader["IM_Remarks_2"].ToString();
                // The discount percentage is read from the IM_Remarks_3 column. A blank value
                // gives 0.
                if (reader["IM_Remarks_3"] != null && reader["IM_Remarks_3"].ToString() != "")
                  {
                  objInv.DiscPer__IM_DiscPer = Convert.ToDouble(reader["IM_Remarks_3"].ToString());
                  }
                else
                  {
                  objInv.DiscPer__IM_DiscPer = 0.00;
                  }
                objInv.Note1__IM_Note1 = reader["IM_Extra_1"].ToString();
                objInv.Note2__IM_Note2 = reader["IM_Extra_2"].ToString();
                objInv.Note3__IM_Note3 = reader["IM_Extra_3"].ToString();

                objInv.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(reader["IM_TotalAmt1"].ToString());
                objInv.Charges01Desc__IM_Charges01Desc = reader["IM_Charges1Desc"].ToString();
                objInv.Charges01Perc__IM_Charges01Perc = reader["IM_Charges1Perc"].ToString();
                objInv.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(reader["IM_Charges1Amt"].ToString());
                objInv.Charges02Desc__IM_Charges02Desc = reader["IM_Charges2Desc"].ToString();
                objInv.Charges02Perc__IM_Charges02Perc = reader["IM_Charges2Perc"].ToString();
                objInv.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(reader["IM_Charges2Amt"].ToString());
                objInv.Charges03Desc__IM_Charges03Desc = reader["IM_Charges3Desc"].ToString();
                objInv.Charges03Perc__IM_Charges03Perc = reader["IM_Charges3Perc"].ToString();
                objInv.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(reader["IM_Charges3Amt"].ToString());
                objInv.Charges04Desc__IM_Charges04Desc = reader["IM_Charges4Desc"].ToString();
                objInv.Charges04Perc__IM_Charges04Perc = reader["IM_Charges4Perc"].ToString();
                objInv.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(reader["IM_Charges4Amt"].ToString());
                objInv.Charges05Desc__IM_Charges05Desc = reader["IM_Charges5Desc"].ToString();
                objInv.Charges05Perc__IM_Charges05Perc = reader["IM_Charges5Perc"].ToString();
                objInv.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(reader["IM_Charges5Amt"].ToString());

                objInv.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(reader["IM_TotalAmt2"].ToString());
                objInv.Tax01Desc__IM_Tax01Desc = reader["IM_Tax1Desc"].ToString();
                objInv.Tax01Perc__IM_Tax01Perc = reader["IM_Tax1Perc"].ToString();
                objInv.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(reader["IM_Tax1Amt"].ToString());
                objInv.Tax02Desc__IM_Tax02Desc = reader["IM_Tax2Desc"].ToString();
                objInv.Tax02Perc__IM_Tax02Perc = reader["IM_Tax2Perc"].ToString();
                objInv.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(reader["IM_Tax2Amt"].ToString());
                objInv.Tax03Des__IM_Tax03Desc = reader["IM_Tax3Desc"].ToString();
                objInv.Tax03Perc__IM_Tax03Perc = reader["IM_Tax3Perc"].ToString();
                objInv.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(reader["IM_Tax3Amt"].ToString());
                objInv.Tax04Desc__IM_Tax04Desc = reader["IM_Tax4Desc"].ToString();
                objInv.Tax04Perc__IM_Tax04Perc = reader["IM_Tax4Perc"].ToString();
                objInv.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(reader["IM_Tax4Amt"].ToString());
                objInv.Tax05Desc__IM_Tax05Desc = reader["IM_Tax5Desc"].ToString();
                objInv.Tax05Perc__IM_Tax05Perc = reader["IM_Tax5Perc"].ToString();
                objInv.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(reader["IM_Tax5Amt"].ToString());

                objInv.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(reader["IM_TotalAmt3"].ToString());
                objInv.Charges06Desc__IM_Charges06Desc = reader["IM_Charges6Desc"].ToString();
                objInv.Charges06Perc__IM_Charges06Perc = reader["IM_Charges6Perc"].ToString();
                objInv.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(reader["IM_Charges6Amt"].ToString());
                objInv.Charges07Desc__IM_Charges07Desc = reader["IM_Charges7Desc"].ToString();
                objInv.Charges07Perc__IM_Charges07Perc = reader["IM_Charges7Perc"].ToString();
                objInv.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(reader["IM_Charges7Amt"].ToString());
                objInv.Charges08Desc__IM_Charges08Desc = reader["IM_Charges8Desc"].ToString();
                objInv.Charges08Perc__IM_Charges08Perc = reader["IM_Charges8Perc"].ToString();
                objInv.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(reader["IM_Charges8Amt"].ToString());
                objInv.Charges09Desc__IM_Charges09Desc = reader["IM_Charges9Desc"].ToString();
                objInv.Charges09Perc__IM_Charges09Perc = reader["IM_Charges9Perc"].ToString();
                objInv.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(reader["IM_Charges9Amt"].ToString());
                objInv.Charges10Desc__IM_Charges10Desc = reader["IM_Charges10Desc"].ToString();
                objInv.Charges10Perc__IM_Charges10Perc = reader["IM_Charges10Perc"].ToString();
                objInv.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(reader["IM_Charges10Amt"].ToString());

                objInv.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(reader["IM_TotalAmt4"].ToString());

                // The source has no columns for taxes 6 to 10. They get fixed labels and zero
                // amounts, and each percentage is copied from IM_Tax5Perc.
                objInv.tax06Desc__IM_Tax06Desc = "Tax-06";
                objInv.Tax06Perc__IM_Tax06Perc = reader["IM_Tax5Perc"].ToString();
                objInv.Tax06Amt__IM_Tax06Amt = 0.00;
                objInv.tax07Desc__IM_Tax07Desc = "Tax-07";
                objInv.Tax07Perc__IM_Tax07Perc = reader["IM_Tax5Perc"].ToString();
                objInv.Tax07Amt__IM_Tax07Amt = 0.00;
                objInv.tax08Desc__IM_Tax08Desc = "Tax-08";
                objInv.Tax08Perc__IM_Tax08Perc = reader["IM_Tax5Perc"].ToString();
                objInv.Tax08Amt__IM_Tax08Amt = 0.00;
                objInv.tax09Desc__IM_Tax09Desc = "Tax-09";
                objInv.Tax09Perc__IM_Tax09Perc = reader["IM_Tax5Perc"].ToString();
                objInv.Tax09Amt__IM_Tax09Amt = 0.00;
                objInv.tax10Desc__IM_Tax10Desc = "Tax-10";
                objInv.Tax10Perc__IM_Tax10Perc = reader["IM_Tax5Perc"].ToString();
                objInv.Tax10Amt__IM_Tax10Amt = 0.00;
                // TotalAmt05 is always 0 here, so it adds nothing to TotalAmt06.
                objInv.TotalAmt05__IM_TotalAmt05 = 0.00;
                // Charges 11 to 15 are filled the same way, with fixed labels, zero amounts and
                // the IM_Charges10Perc percentage.
                objInv.Charges11Desc__IM_Charges11Desc = "Charges_11";
                objInv.Charges11Perc__IM_Charges11Perc = reader["IM_Charges10Perc"].ToString();
                objInv.Charges11Amt__IM_Charges11Amt = 0.00;
                objInv.Charges12Desc__IM_Charges12Desc = "Charges_12";
                objInv.Charges12Perc__IM_Charges12Perc = reader["IM_Charges10Perc"].ToString();
                objInv.Charges12Amt__IM_Charges12Amt = 0.00;
                objInv.Charges13Desc__IM_Charges13Desc = "Charges_13";
                objInv.Charges13Perc__IM_Charges13Perc = reader["IM_Charges10Perc"].ToString();
                objInv.Charges13Amt__IM_Charges13Amt = 0.00;
                objInv.Charges14Desc__IM_Charges14Desc = "Charges_14";
                objInv.Charges14Perc__IM_Charges14Perc = reader["IM_Charges10Perc"].ToString();
                objInv.Charges14Amt__IM_Charges14Amt = 0.00;
                objInv.Charges15Desc__IM_Charges15Desc = "Charges_15";
                objInv.Charges15Perc__IM_Charges15Perc = reader["IM_Charges10Perc"].ToString();
                objInv.Charges15Amt__IM_Charges15Amt = 0.00;

                // TotalAmt06 is the plain sum of the five totals. For example, with totals 1000,
                // 120, 0, 0 and 0 it is 1120.
                objInv.TotalAmt06__IM_TotalAmt06 = objInv.TotalAmt01__IM_TotalAmt01 + objInv.TotalAmt02__IM_TotalAmt02
                  + objInv.TotalAmt03__IM_TotalAmt03 + objInv.TotalAmt04__IM_TotalAmt04 + objInv.TotalAmt05__IM_TotalAmt05;

                // The round-off is set only when the cell is non-blank. Otherwise it keeps the
                // object's default.
                if (reader["IM_RndOff"] != null && reader["IM_RndOff"].ToString() != "")
                  {
                  objInv.RoundOff__IM_RndOff = Convert.ToDouble(reader["IM_RndOff"].ToString());
                  }
                objInv.BillAmt__IM_BillAmt = Convert.ToDouble(reader["IM_BillAmt"].ToString());

                objInv.AddInStock__IM_AddInStock = reader["IM_AddInStock"].ToString();

                // A blank voucher id makes Convert.ToInt64 throw.
                objInv.VoucherId__IM_VoucherId = Convert.ToInt64(reader["IM_VoucherId"].ToString());

                if (reader["IM_PymtDays"] != null && reader["IM_PymtDays"].ToString() != "")
                  {
                  // TryParse writes 0 to Id when it fails, so text such as "30 days" stores 0
                  // payment days instead of throwing.
                  bool Ok = Int32.TryParse(reader["IM_PymtDays"].ToString(), out Id);
                  objInv.PymtDays__IM_PymtDays = Id;
                  }
                objInv.PaymentRemarks__IM_PaymentRemarks = "";

                // The challan id list is copied as text only when non-blank.
                if (reader["IM_ChallanIds"] != null && reader["IM_ChallanIds"].ToString() != "")
                  {
                  objInv.ChallanId__IM_ChallanIds = reader["IM_ChallanIds"].ToString();
                  }
                objInv.OrderId__IM_OrderId = 0;
                objInv.Previous__IM_Previous = "";
                objInv.Next__IM_Next = "";

                objInv.Paid__IM_Paid = reader["IM_Paid"].ToString();
                objInv.Cleared__IM_Cleared = reader["IM_Cleared"].ToString();
                objInv.ManualCLeared__IM_ManualCLeared = "";
                objInv.PackedBy__IM_PackedBy = "";
                objInv.PackinCharges__IM_PackingCharges = 0;
                objInv.PackingPaidFlag__IM_PackingPaidFlag = "";
                objInv.DeliverdBy__IM_DeliverdBy = "";
                objInv.DeliveryCharges__IM_DeliveryCharges = 0;
                objInv.DeliveryPaidFlag__IM_DeliveryPaidFlag = "";
                objInv.NetPymtDays__IM_NetPymtDays = 0;
                // The delivery date is set to the import time for every invoice.
                objInv.DeliverDate__IM_DeliverDate = System.DateTime.Now;
                objInv.RateListId__IM_RateListId = 0;
                objInv.CommFlag__IM_CommFlag = 'F';

                List.Add(objInv);
                }
              // All rows are gathered in memory and handed over in one call; nothing is saved if
              // any row fails to convert, because the exception leaves the loop before this line.
              // This machine's earlier imports are removed only after all rows are read, so running
              // the transfer twice does not double the records. The delete is not undone if saving
              // fails, so a failed save leaves this machine with no imported invoices.
              MySqlCommand cmd = new MySqlCommand("Delete from invoice_master where IM_Type = 'I' and IM_MacId = @MacId", cn);
              // Only rows with this machine's MacId are deleted, so other machines' imported
              // invoices stay.
              cmd.Parameters.AddWithValue("@MacId", Program.oGlobal.MacId);
              cmd.ExecuteNonQuery();
              // The whole list goes to the data layer in one call, after the delete has already
              // run.
              Program.ObjInvoiceDL.SaveFromAccessToSql_InvoiceMaster(List);
              // The count shown is the number of rows read from the Access table and passed to the
              // save.
              System.Windows.Forms.MessageBox.Show("saved " + List.Count + "");
              }
            break;
          case DialogResult.No:
            break;
          }
        }
      catch (Exception ex)
        {
        // This message is the only report of a failure. Because nothing is rolled back, a failure
        // after the delete leaves this machine's invoices removed.
        System.Windows.Forms.MessageBox.Show("Err ~ frmZTesting ~ btninvoicetransfer_Click: " + ex.Message + "Source: " + ex.Source);
        }
    
    }
  }

  }

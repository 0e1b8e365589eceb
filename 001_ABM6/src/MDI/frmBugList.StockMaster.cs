/*
 * Maintenance routines for a form. One resets the clearance flag on reference bills that are not
 * fully settled. One fills the year combo from INI settings. One links adjustment invoices to the
 * invoices they refer to and recomputes every invoice's net amount. One removes duplicate ids from
 * a comma list. The rest rebuild stock_master rows from invoices, purchases or gate-pass challans.
 * Each rebuild deletes every stock_master row of its voucher type and then reads all matching
 * transaction lines joined to items. Each line is passed to a data-layer save as its own one-line
 * document. Every method reassigns the shared cn field before it queries, so no method relies on a
 * connection left open by another.
 */
using System;
using System.Windows.Forms;
using Weldano;
using System.Data;
using System.Data.SqlClient;
using Excel=Microsoft.Office.Interop.Excel;
using System.Data.OleDb;
using ABM6_Reports;
using ABM6_Account;
using ABM6_Reference.Defination;
using ClassLibrary1;
using MySql.Data.MySqlClient;
using ABM6_Invoice;
using System.Xml.Serialization;
using System.Windows.Forms.DataVisualization.Charting;
using ABM6_Invoice.Defination;
using System.Linq;

namespace ABM_6.MDI
{
	public partial class frmBugList : System.Windows.Forms.Form
	{
        /// <summary>
        /// Finds every bill of type Prefix in Year that is flagged R_Clear = 'T' but has not been
        /// fully received, and sets its flag back to 'F'. The receipts come from reference rows
        /// whose R_RefType equals the same prefix and whose R_RefId points at the bill. Example: a
        /// bill with R_Amt 1000 and receipts of 400 and 200 sums to 600, so it is reset. With
        /// receipts totalling 1000 it keeps 'T'.
        /// </summary>
        public void UnClear_Bill(string Prefix, string Year, int Month)
        {
            cn = Program.MyCmp2.ConnectForReader(1L);
            string S = "";
            DataTable dt = new DataTable();
            S += "  select * from( ";
            S += "  select R_Id,R_Type,R_Amt from reference where R_Clear = 'T' ";

            // A Month of zero or below adds no month filter, so bills from every month of the year
            // are checked. Month is an int, so concatenating it cannot inject text.
            if (Month > 0)
            {
                S += "  and month(R_Date) = " + Month + Environment.NewLine;
            }
            S += "  and R_Type = @Prefix and R_Year = @Year) A ";
            // Subquery B totals the received amount per referenced bill. The left join keeps bills
            // that have no receipts at all, and for those RcvdAMt is NULL.
            S += "  left join ";
            S += "  (select sum(R_Amt) RcvdAMt,R_RefType RefType,R_RefId RefId ";
            S += "  from reference where R_RefType = @Prefix group by R_RefId,R_RefType ) B ";
            S += "  on A.R_Id = B.RefId  and A.R_Type = B.RefType  ";
            // MySQL's one-argument isnull() is true for a NULL total, so a bill with no receipts
            // qualifies as well as one whose amount exceeds its receipts. Overpaid or exactly paid
            // bills stay cleared.
            S += " where  isnull(B.RcvdAMt ) or A.R_Amt > B.RcvdAMt  ";
            MySqlDataAdapter sda = new MySqlDataAdapter(S, cn);
            sda.SelectCommand.Parameters.AddWithValue("@Prefix", Prefix ?? "");
            sda.SelectCommand.Parameters.AddWithValue("@Year", Year ?? "");
            sda.Fill(dt);
            // The adapter has already buffered the result into dt, so the same connection can run
            // these updates one bill at a time. Each update is limited to the bill's id and the
            // prefix, because ids repeat across reference types.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string w = "";
                w = "  UPDATE reference SET R_Clear = 'F' where R_Id in(@RId)   and R_Type = @Prefix ; ";
                MySqlCommand cmdS = new MySqlCommand(w, cn);
                cmdS.Parameters.AddWithValue("@RId", dt.Rows[i]["R_Id"].ToString());
                cmdS.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                cmdS.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Builds the year list from two INI files. The program's Amisys.InI gives a DBPath, under
        /// which the company folder holds CmpCode.ini. The shared company INI gives the number of
        /// years and one label per year.
        /// </summary>
        public void Fill_ComboYear()
        {
            string TempFile = Application.StartupPath + "\\Amisys.InI";
            TempFile = INIAccess.INIRead(TempFile, "Local", "DBPath", "");
            // For example, a DBPath ending in a separator, followed by the company code, gives a
            // path of the form DBPath + code + "\" + code + ".ini". No separator is inserted after
            // DBPath, so the stored value must already end with one.
            TempFile = TempFile + Program.CmpCode + "\\" + Program.CmpCode + ".ini";
            // The count key defaults to "1". A non-numeric value makes int.Parse throw before the
            // combo is touched. Each missing YearN key falls back to the fixed default label.
            int NoOfYear = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "1"));
            string[] CompYearArr = new string[NoOfYear];
            for (int i = 0; i < NoOfYear; i++)
            {
                CompYearArr[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year" + (i + 1), "2013-2014");
            }
            string BaseYear = INIAccess.INIRead(TempFile, "Common", "CurrentYear", "2013-2014");
            cmbYear.Items.Clear();

            int SelectedIndex = 0;

            for (int i = 0; i < CompYearArr.Length; i++)
            {
                // Slots whose label reads "null" in any letter case are skipped. If the count is 3
                // and Year2 is "NULL", only Year1 and Year3 are added.
                if (CompYearArr[i].ToLower() != "null")
                {
                    cmbYear.Items.Add(new AmisysItem(CompYearArr[i].ToString(), 0));
                }
            }
            // The first added year becomes the displayed text. Items[0] needs at least one
            // non-"null" label to exist.
            cmbYear.Text = cmbYear.Items[SelectedIndex].ToString();
        }
        /// <summary>
        /// Runs two passes. First, for each line of an invoice with prefix 'AC', it stores that
        /// invoice's id as IM_CommId on the invoice named by the line's IT_RefId. Then it
        /// recomputes the net amount of every invoice through the invoice data layer and shows the
        /// count.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            cn = Program.MyCmp2.ConnectForReader(0L);
            cn1 = Program.MyCmp2.ConnectForReader(1L);
            // The join pairs each AC invoice with its lines. IT_Id is the master id and IT_RefId
            // the referenced invoice, so an AC invoice with three lines yields three rows and
            // three updates.
            string S = " select IT_RefId,IT_Id from invoice_master IM,invoice_transaction IT where  IM_Prefix = 'AC' and IM.IM_Id = IT.IT_Id ;  ";
            DataTable Dts = new DataTable();

            MySqlDataAdapter sda = new MySqlDataAdapter(S, cn);
            sda.Fill(Dts);
            // Reads come from the ConnectForReader(0L) connection and writes go through the
            // separate ConnectForReader(1L) connection held in cn1. The rows are already buffered,
            // so the loop can update while it iterates.
            for (int i = 0; i < Dts.Rows.Count; i++)
            {
                string IM_Id = Dts.Rows[i]["IT_RefId"].ToString();
                string CommId = Dts.Rows[i]["IT_Id"].ToString();
                string S1 = " update invoice_master set IM_CommId = @CommId where IM_Id = @IM_Id";
                MySqlCommand cmd = new MySqlCommand(S1, cn1);
                cmd.Parameters.AddWithValue("@CommId", CommId);
                cmd.Parameters.AddWithValue("@IM_Id", IM_Id);
                cmd.ExecuteNonQuery();
            }
            // The second pass re-reads invoice_master after the first pass has finished writing
            // IM_CommId, so any recomputation that reads that column sees the new links.
            cn = Program.MyCmp2.ConnectForReader(0L);
            string Sa = " select * from invoice_master  ";
            DataTable Dta = new DataTable();
            MySqlDataAdapter sda1 = new MySqlDataAdapter(Sa, cn);
            sda1.Fill(Dta);

            progressBar1.Maximum = Dta.Rows.Count;
            progressBar1.Minimum = 0;

            // Update_NetAmountIn_invoice_master is called once per invoice by id, in table order.
            // The bar's Maximum equals the row count, so values 0 to Count-1 stay in range.
            for (int i = 0; i < Dta.Rows.Count; i++)
            {
                long IM_Id1 = Convert.ToInt64(Dta.Rows[i]["IM_Id"].ToString());
                Program.ObjInvoiceDL.Update_NetAmountIn_invoice_master(IM_Id1);
                progressBar1.Value = i;
            }

            MessageBox.Show("Record Update Successfully..." + Dta.Rows.Count.ToString());
            progressBar1.Value = 0;
        }
        /// <summary>
        /// Drops repeated ids from a comma-separated list and keeps the first occurrence. Example:
        /// "3,5,3,7" gives "3,5,7", and so does "3,5,3,7,". Input with no comma comes back unchanged.
        /// </summary>
        public string DistcintString(string Str)
        {

            string IDs = Str.ToString();
            string tmpItemIds = "";
            while (IDs.Contains(','))
            {
                string tmpID = IDs.Substring(0, IDs.IndexOf(','));
                // The duplicate check matches whole comma-delimited ids, so "1" is not treated as
                // present when only "12," is in the list.
                if (!("," + tmpItemIds).Contains("," + tmpID + ","))
                    tmpItemIds = tmpItemIds + tmpID + ",";

                IDs = IDs.Remove(0, IDs.IndexOf(',') + 1);
            }
            // The id after the last comma is not followed by one, so the loop leaves it here.
            if (tmpItemIds.Length > 0 && IDs != "" && !("," + tmpItemIds).Contains("," + IDs + ","))
                tmpItemIds = tmpItemIds + IDs + ",";
            // Strips the comma that always follows the last kept id. When nothing was kept, the
            // leftover text is returned as it is, so an empty input comes back empty.
            if (tmpItemIds.Length > 0)
                tmpItemIds = tmpItemIds.Substring(0, tmpItemIds.Length - 1);
            else
                tmpItemIds = IDs;
            return tmpItemIds.ToString();
        }

        /// <summary>
        /// Chooses a rebuild by the exact combo text. Text matching none of the six names runs
        /// nothing but still shows "Done". Each rebuild replaces only its own voucher type in
        /// stock_master.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (cmbInvType.Text == "Invoice")
            {
                Invoice_ToStockMaster();
            }
            else if (cmbInvType.Text == "Purchase")
            {
                Purchase_ToStockMaster();
            }
            else if (cmbInvType.Text == "PurchaseChallan")
            {
                PurchaseChallan_ToStockMaster();
            }
            else if (cmbInvType.Text == "GatePass")
            {
                GatePass_ToStockMaster();
            }
            else if (cmbInvType.Text == "SR")
            {
                SalesReturn_ToStockMaster();
            }
            else if (cmbInvType.Text == "PR")
            {
                PurchaseReturn_ToStockMaster();
            }
            MessageBox.Show("Done");
        }
        /// <summary>
        /// Rebuilds the 'I' voucher rows of stock_master from every invoice line whose master
        /// suffix is neither SR nor AC. Existing 'I' rows are deleted first, so the rebuild starts
        /// from none of that type. A NULL in any column parsed below makes the parse throw and
        /// stops the loop, leaving only the rows saved so far.
        /// </summary>
        public void Invoice_ToStockMaster()
        {
            string S = "";
            S = "Delete from stock_master where S_VoucherType in ('I')";
            cn = Program.MyCmp2.ConnectForReader(0L);
            MySqlCommand cmd = new MySqlCommand(S, cn);
            cmd.ExecuteNonQuery();
            cn = Program.MyCmp2.ConnectForReader(0L);
            DataTable Dt = new DataTable();

            S = "  select IM.*,IT.*,I.IM_UnitId from invoice_master IM,invoice_transaction IT ,items I";
            // The inner join with items drops lines whose item id has no items row, so those lines
            // get no stock entry.
            S += "  where IM.IM_Id = IT.IT_Id and IM_Suffix not in  ('SR','AC')  and IT.IT_ItemId = I.IM_ItemId ";

            MySqlDataAdapter sda = new MySqlDataAdapter(S, cn);
            sda.Fill(Dt);
            // Each row is one transaction line with its master columns repeated. A fresh Invoice
            // holding just that line is built and saved, so an invoice with three lines is saved
            // three times with one line each.
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                ObjInvoice.Id__IM_Id = long.Parse(Dt.Rows[i]["IM_Id"].ToString());
                ObjInvoice.MacId__IM_MacId = int.Parse(Dt.Rows[i]["IM_MacId"].ToString());
                ObjInvoice.UserId__IM_UserId = int.Parse(Dt.Rows[i]["IM_UserId"].ToString());
                ObjInvoice.RecordId__IM_RecId = int.Parse(Dt.Rows[i]["IM_RecId"].ToString());
                ObjInvoice.Date__IM_Date = Convert.ToDateTime(Dt.Rows[i]["IM_Date"].ToString());
                ObjInvoice.Year__IM_Year = Dt.Rows[i]["IM_Year"].ToString();
                ObjInvoice.Remarks1__IM_Remarks1 = Dt.Rows[i]["IM_Remarks1"].ToString();
                ObjInvoice.CustomerId__IM_CustId = int.Parse(Dt.Rows[i]["IM_CustId"].ToString());
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = Dt.Rows[i]["IM_InvoiceNo"].ToString();
                ObjInvoice.Note1__IM_Note1 = Dt.Rows[i]["IM_Note1"].ToString();

                ABM6_Invoice.Defination.InvoiceTransaction Itran = new ABM6_Invoice.Defination.InvoiceTransaction();
                Itran.SrNo__IT_SrNo = int.Parse(Dt.Rows[i]["IT_SrNo"].ToString());
                Itran.ItemId__IT_ItemId = int.Parse(Dt.Rows[i]["IT_ItemId"].ToString());
                Itran.ItemId1__IT_ItemId1 = int.Parse(Dt.Rows[i]["IT_ItemId1"].ToString());
                Itran.StockQty__IT_StockQty = double.Parse(Dt.Rows[i]["IT_StockQty"].ToString());
                Itran.Desc2__IT_Desc2 = Dt.Rows[i]["IT_Desc2"].ToString();
                Itran.Rate__IT_Rate = double.Parse(Dt.Rows[i]["IT_Rate"].ToString());
                Itran.Desc4__IT_Desc4 = Dt.Rows[i]["IT_Desc4"].ToString();
                Itran.Pcs__IT_Pcs = double.Parse(Dt.Rows[i]["IT_Pcs"].ToString());
                Itran.Mtrs__IT_Mtrs = double.Parse(Dt.Rows[i]["IT_Mtrs"].ToString());
                // The final stock quantity always comes from Pcs or Mtrs, and the IT_StockQty read
                // above is overwritten here. Rate type "M" uses metres, and "P" uses pieces unless
                // pieces are zero. Example: "M" with 10 pcs and 0 mtrs goes 10, then 0, then back
                // to 10 in the zero check below. "P" with 0 pcs and 25 mtrs gives 25. Any other
                // rate type keeps Pcs.
                Itran.StockQty__IT_StockQty = Itran.Pcs__IT_Pcs;
                Itran.RateType__IT_RateType = Dt.Rows[i]["IT_RateType"].ToString();
                if (Itran.RateType__IT_RateType == "M")
                    Itran.StockQty__IT_StockQty = Itran.Mtrs__IT_Mtrs;
                if (Itran.RateType__IT_RateType == "P" && Itran.Pcs__IT_Pcs == 0)
                    Itran.StockQty__IT_StockQty = Itran.Mtrs__IT_Mtrs;
                // Covers a quantity that is still zero. A metre-rated line with no metres falls
                // back to its pieces. The piece-rated branch repeats the fallback already applied
                // above.
                if (Itran.StockQty__IT_StockQty == 0)
                {
                    if (Itran.RateType__IT_RateType == "P" && Itran.Pcs__IT_Pcs == 0)
                    {
                        Itran.StockQty__IT_StockQty = Itran.Mtrs__IT_Mtrs;
                    }
                    if (Itran.RateType__IT_RateType == "M" && Itran.Mtrs__IT_Mtrs == 0)
                    {
                        Itran.StockQty__IT_StockQty = Itran.Pcs__IT_Pcs;
                    }
                }
              
                Itran.S__IT_S = double.Parse(Dt.Rows[i]["IT_S"].ToString());
                Itran.M__IT_M = double.Parse(Dt.Rows[i]["IT_M"].ToString());
                Itran.L__IT_L = double.Parse(Dt.Rows[i]["IT_L"].ToString());
                Itran.XL__IT_XL = double.Parse(Dt.Rows[i]["IT_XL"].ToString());
                Itran.TwoXL__IT_2XL = double.Parse(Dt.Rows[i]["IT_2XL"].ToString());
                Itran.ThreeXL__IT_3XL = double.Parse(Dt.Rows[i]["IT_3XL"].ToString());
                Itran.FourXL__IT_4XL = double.Parse(Dt.Rows[i]["IT_4XL"].ToString());
                Itran.FREESIZE__IT_FREESIZE = double.Parse(Dt.Rows[i]["IT_FREESIZE"].ToString());

                Itran.Color__IT_Color = Dt.Rows[i]["IT_Color"].ToString();
                Itran.ColorIds__IT_ColorIds = Dt.Rows[i]["IT_ColorIds"].ToString();

                ObjInvoice.InvoiceItemDetail.Add(Itran);
                // The data layer receives the single-line invoice by ref together with the "Save"
                // mode and false. Whatever it does with stock_master for this line is decided
                // there.
                Program.ObjInvoiceDL.Save_InvoiceToStockMaster(ref  ObjInvoice, "Save",false);

            }
        }
        /// <summary>
        /// Rebuilds the 'C' voucher rows of stock_master from challan_master and
        /// challan_transaction lines whose suffix is not PR. It follows the same delete, read and
        /// save-one-line-per-row pattern as the invoice rebuild, including the Pcs/Mtrs choice of
        /// stock quantity.
        /// </summary>
        public void GatePass_ToStockMaster()
        {
            string S = "";
            S = "Delete from stock_master where S_VoucherType in ('C')";
            cn = Program.MyCmp2.ConnectForReader(0L);
            MySqlCommand cmd = new MySqlCommand(S, cn);
            cmd.ExecuteNonQuery();
            cn = Program.MyCmp2.ConnectForReader(0L);
            DataTable Dt = new DataTable();

            S = "  select IM.*,IT.*,I.IM_UnitId from challan_master IM,challan_transaction IT ,items I";
            // Only suffix 'PR' is excluded here, unlike the invoice rebuild, which excludes SR and
            // AC. An IM_Suffix that is NULL also fails the != comparison in SQL, so such challans
            // are left out.
            S += "  where IM.IM_Id = IT.IT_Id and IM_Suffix != 'PR' and IT.IT_ItemId = I.IM_ItemId ";

            MySqlDataAdapter sda = new MySqlDataAdapter(S, cn);
            sda.Fill(Dt);
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                ABM6_Challan.baseChallan ObjChallan = new ABM6_Challan.baseChallan();
                ObjChallan.Id__IM_Id = long.Parse(Dt.Rows[i]["IM_Id"].ToString());
                ObjChallan.MacId__IM_MacId = int.Parse(Dt.Rows[i]["IM_MacId"].ToString());
                ObjChallan.UserId__IM_UserId = int.Parse(Dt.Rows[i]["IM_UserId"].ToString());
                ObjChallan.RecordId__IM_RecId = int.Parse(Dt.Rows[i]["IM_RecId"].ToString());
                ObjChallan.Date__IM_Date = Convert.ToDateTime(Dt.Rows[i]["IM_Date"].ToString());
                ObjChallan.Year__IM_Year = Dt.Rows[i]["IM_Year"].ToString();
                ObjChallan.Remarks1__IM_Remarks1 = Dt.Rows[i]["IM_Remarks1"].ToString();
                ObjChallan.CustomerId__IM_CustId = int.Parse(Dt.Rows[i]["IM_CustId"].ToString());
                ObjChallan.InvoiceNumber__IM_InvoiceNo = Dt.Rows[i]["IM_InvoiceNo"].ToString();
                ObjChallan.CustRefNo__IM_CustRefNo = Dt.Rows[i]["IM_CustRefNo"].ToString();
                ObjChallan.Note1__IM_Note1 = Dt.Rows[i]["IM_Note1"].ToString();

                ABM6_Challan.ChallanTransaction ObjIT = new ABM6_Challan.ChallanTransaction();
                ObjIT.SrNo__IT_SrNo = int.Parse(Dt.Rows[i]["IT_SrNo"].ToString());
                ObjIT.ItemId__IT_ItemId = int.Parse(Dt.Rows[i]["IT_ItemId"].ToString());
                ObjIT.ItemId1__IT_ItemId1 = int.Parse(Dt.Rows[i]["IT_ItemId1"].ToString());
                ObjIT.StockQty__IT_StockQty = double.Parse(Dt.Rows[i]["IT_StockQty"].ToString());
                ObjIT.Desc2__IT_Desc2 = Dt.Rows[i]["IT_Desc2"].ToString();
                ObjIT.Rate__IT_Rate = double.Parse(Dt.Rows[i]["IT_Rate"].ToString());
                ObjIT.Desc1__IT_Desc1 = Dt.Rows[i]["IT_Desc1"].ToString();
                ObjIT.Desc2__IT_Desc2 = Dt.Rows[i]["IT_Desc2"].ToString();
                ObjIT.Desc3__IT_Desc3 = Dt.Rows[i]["IT_Desc3"].ToString();
                ObjIT.Desc4__IT_Desc4 = Dt.Rows[i]["IT_Desc4"].ToString();
                ObjIT.Remark1__IT_Remark1 = Dt.Rows[i]["IT_Remark1"].ToString();
                ObjIT.Pcs__IT_Pcs = double.Parse(Dt.Rows[i]["IT_Pcs"].ToString());
                ObjIT.Mtrs__IT_Mtrs = double.Parse(Dt.Rows[i]["IT_Mtrs"].ToString());
                ObjIT.StockQty__IT_StockQty = ObjIT.Pcs__IT_Pcs;
                ObjIT.RateType__IT_RateType = Dt.Rows[i]["IT_RateType"].ToString();
                if (ObjIT.RateType__IT_RateType == "M")
                    ObjIT.StockQty__IT_StockQty = ObjIT.Mtrs__IT_Mtrs;
                if (ObjIT.RateType__IT_RateType == "P" && ObjIT.Pcs__IT_Pcs == 0)
                    ObjIT.StockQty__IT_StockQty = ObjIT.Mtrs__IT_Mtrs;
                if (ObjIT.StockQty__IT_StockQty == 0)
                {
                    if (ObjIT.RateType__IT_RateType == "P" && ObjIT.Pcs__IT_Pcs == 0)
                    {
                        ObjIT.StockQty__IT_StockQty = ObjIT.Mtrs__IT_Mtrs;
                    }
                    if (ObjIT.RateType__IT_RateType == "M" && ObjIT.Mtrs__IT_Mtrs == 0)
                    {
                        ObjIT.StockQty__IT_StockQty = ObjIT.Pcs__IT_Pcs;
                    }
                }
                ObjIT.S__IT_S = double.Parse(Dt.Rows[i]["IT_S"].ToString());
                ObjIT.M__IT_M = double.Parse(Dt.Rows[i]["IT_M"].ToString());
                ObjIT.L__IT_L = double.Parse(Dt.Rows[i]["IT_L"].ToString());
                ObjIT.XL__IT_XL = double.Parse(Dt.Rows[i]["IT_XL"].ToString());
                ObjIT.TwoXL__IT_2XL = double.Parse(Dt.Rows[i]["IT_2XL"].ToString());
                ObjIT.ThreeXL__IT_3XL = double.Parse(Dt.Rows[i]["IT_3XL"].ToString());
                ObjIT.FourXL__IT_4XL = double.Parse(Dt.Rows[i]["IT_4XL"].ToString());
                ObjIT.FREESIZE__IT_FREESIZE = double.Parse(Dt.Rows[i]["IT_FREESIZE"].ToString());

                ObjIT.Color__IT_Color = Dt.Rows[i]["IT_Color"].ToString();
                ObjIT.ColorIds__IT_ColorIds = Dt.Rows[i]["IT_ColorIds"].ToString();

                ObjChallan.ItemDetail.Add(ObjIT);
                // Each line goes through the form's ObjChallanDL instance, not a Program-level
                // data layer, so that field must be set before this runs.
                ObjChallanDL.Save_ChallanToStockMaster_Lornelio(ref ObjChallan, "Save");
            }
        }
        /// <summary>
        /// Rebuilds the 'P' voucher rows of stock_master from purchase lines whose suffix is not
        /// PR. Existing 'P' rows are removed first, and each line is saved as its own one-line
        /// purchase through ObjPurchaseDL.
        /// </summary>
        public void Purchase_ToStockMaster()
        {
            string S = "";
            S = "Delete from stock_master where S_VoucherType in ('P')";
            cn = Program.MyCmp2.ConnectForReader(0L);
            MySqlCommand cmd = new MySqlCommand(S, cn);
            cmd.ExecuteNonQuery();
            cn = Program.MyCmp2.ConnectForReader(0L);
            DataTable Dt = new DataTable();

            S = "  select IM.*,IT.*,I.IM_UnitId from purchase_master IM,purchase_transaction IT ,items I";
            // As in the challan rebuild, a NULL IM_Suffix fails the != test, and lines without a
            // matching items row are dropped by the join.
            S += "  where IM.IM_Id = IT.IT_Id and IM_Suffix != 'PR' and IT.IT_ItemId = I.IM_ItemId ";

            MySqlDataAdapter sda = new MySqlDataAdapter(S, cn);
            sda.Fill(Dt);
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                ABM6_Invoice.Defination.Purchase ObjPurchase
                    = new ABM6_Invoice.Defination.Purchase();
                ObjPurchase.Id__IM_Id = long.Parse(Dt.Rows[i]["IM_Id"].ToString());
                ObjPurchase.MacId__IM_MacId = int.Parse(Dt.Rows[i]["IM_MacId"].ToString());
                ObjPurchase.UserId__IM_UserId = int.Parse(Dt.Rows[i]["IM_UserId"].ToString());
                ObjPurchase.RecordId__IM_RecId = int.Parse(Dt.Rows[i]["IM_RecId"].ToString());
                ObjPurchase.Date__IM_Date = Convert.ToDateTime(Dt.Rows[i]["IM_Date"].ToString());
                ObjPurchase.Year__IM_Year = Dt.Rows[i]["IM_Year"].ToString();
                ObjPurchase.Remarks1__IM_Remarks1 = Dt.Rows[i]["IM_Remarks1"].ToString();
                ObjPurchase.CustomerId__IM_CustId = int.Parse(Dt.Rows[i]["IM_CustId"].ToString());
                ObjPurchase.InvoiceNumber__IM_InvoiceNo = Dt.Rows[i]["IM_InvoiceNo"].ToString();
                ObjPurchase.CustRefNo__IM_CustRefNo = Dt.Rows[i]["IM_CustRefNo"].ToString();
                ObjPurchase.Note1__IM_Note1 = Dt.Rows[i]["IM_Note1"].ToString();

                ABM6_Invoice.Defination.PurchaseTransaction ObjIT = new ABM6_Invoice.Defination.PurchaseTransaction();
                ObjIT.SrNo__IT_SrNo = int.Parse(Dt.Rows[i]["IT_SrNo"].ToString());
                ObjIT.ItemId__IT_ItemId = int.Parse(Dt.Rows[i]["IT_ItemId"].ToString());
                ObjIT.ItemId1__IT_ItemId1 = int.Parse(Dt.Rows[i]["IT_ItemId1"].ToString());
                ObjIT.StockQty__IT_StockQty = double.Parse(Dt.Rows[i]["IT_StockQty"].ToString());
                ObjIT.Desc2__IT_Desc2 = Dt.Rows[i]["IT_Desc2"].ToString();
                ObjIT.Rate__IT_Rate = double.Parse(Dt.Rows[i]["IT_Rate"].ToString());
                ObjIT.Desc4__IT_Desc4 = Dt.Rows[i]["IT_Desc4"].ToString();
                ObjIT.Pcs__IT_Pcs = double.Parse(Dt.Rows[i]["IT_Pcs"].ToString());
                ObjIT.Mtrs__IT_Mtrs = double.Parse(Dt.Rows[i]["IT_Mtrs"].ToString());
                ObjIT.StockQty__IT_StockQty = ObjIT.Pcs__IT_Pcs;
                ObjIT.RateType__IT_RateType = Dt.Rows[i]["IT_RateType"].ToString();
                if (ObjIT.RateType__IT_RateType == "M")
                    ObjIT.StockQty__IT_StockQty = ObjIT.Mtrs__IT_Mtrs;
                if (ObjIT.RateType__IT_RateType == "P" && ObjIT.Pcs__IT_Pcs == 0)
                    ObjIT.StockQty__IT_StockQty = ObjIT.Mtrs__IT_Mtrs;
                if (ObjIT.StockQty__IT_StockQty == 0)
                {
                    if (ObjIT.RateType__IT_RateType == "P" && ObjIT.Pcs__IT_Pcs == 0)
                    {
                        ObjIT.StockQty__IT_StockQty = ObjIT.Mtrs__IT_Mtrs;
                    }
                    if (ObjIT.RateType__IT_RateType == "M" && ObjIT.Mtrs__IT_Mtrs == 0)
                    {
                        ObjIT.StockQty__IT_StockQty = ObjIT.Pcs__IT_Pcs;
                    }
                }
                if (Dt.Rows[i]["IT_Size"] != null)
                    ObjIT.Size__IT_Size = Dt.Rows[i]["IT_Size"].ToString();
                if (Dt.Rows[i]["IT_Color"] != null)
                    ObjIT.Color__IT_Color = Dt.Rows[i]["IT_Color"].ToString();
                if (Dt.Rows[i]["IT_ColorIds"] != null)
                    ObjIT.ColorIds__IT_ColorIds = Dt.Rows[i]["IT_ColorIds"].ToString();

                // Purchase lines carry a wider size range than invoices and challans, XS and 5XL
                // through 10XL, so the purchase query must return all of these columns or the
                // indexer throws.
                ObjIT.XS__IT_XS = double.Parse(Dt.Rows[i]["IT_XS"].ToString());
                ObjIT.S__IT_S = double.Parse(Dt.Rows[i]["IT_S"].ToString());
                ObjIT.M__IT_M = double.Parse(Dt.Rows[i]["IT_M"].ToString());
                ObjIT.L__IT_L = double.Parse(Dt.Rows[i]["IT_L"].ToString());
                ObjIT.XL__IT_XL = double.Parse(Dt.Rows[i]["IT_XL"].ToString());
                ObjIT.TwoXL__IT_2XL = double.Parse(Dt.Rows[i]["IT_2XL"].ToString());
                ObjIT.ThreeXL__IT_3XL = double.Parse(Dt.Rows[i]["IT_3XL"].ToString());
                ObjIT.FourXL__IT_4XL = double.Parse(Dt.Rows[i]["IT_4XL"].ToString());
                ObjIT.FiveXL__IT_5XL = double.Parse(Dt.Rows[i]["IT_5XL"].ToString());
                ObjIT.SixXL__IT_6XL = double.Parse(Dt.Rows[i]["IT_6XL"].ToString());
                ObjIT.SevenXL__IT_7XL = double.Parse(Dt.Rows[i]["IT_7XL"].ToString());
                ObjIT.EightXL__IT_8XL = double.Parse(Dt.Rows[i]["IT_8XL"].ToString());
                ObjIT.NineXL__IT_9XL = double.Parse(Dt.Rows[i]["IT_9XL"].ToString());
                ObjIT.TenXL__IT_10XL = double.Parse(Dt.Rows[i]["IT_10XL"].ToString());
                ObjIT.FREESIZE__IT_FREESIZE = double.Parse(Dt.Rows[i]["IT_FREESIZE"].ToString());

                ObjPurchase.InvoiceItemDetail.Add(ObjIT);
                // The master type is set to "P" before saving, so every rebuilt purchase is passed
                // to the data layer with that type whatever the stored master row holds.
                ObjPurchase.Type__IM_Type = "P";

                ObjPurchaseDL.Save_PurchaseToStockMaster(ref ObjPurchase, "Save",false);

            }
        }
	}

}

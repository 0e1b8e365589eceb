/*
 * Copies data between an Access file in the ABM5_DataTransfer folder under the application
 * directory and the MySQL tables behind the form's objCmp connections. The payment handler reads
 * Payment voucher rows from the Access file, builds Voucher objects, then replaces every MySQL
 * Payment voucher with them. Two reference routines rebalance receipt references whose summed
 * amount exceeds the receipt voucher's first line, write split rows into reference_transaction,
 * and then mark invoice-type references as cleared. The keyword handlers fill two combo boxes from
 * the Access settings table and the MySQL keyword groups. The transfer then turns the matching
 * Access settings into keywords under the chosen group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data.OleDb;
using LorraTor;
using Weldano;
using Microsoft.Office.Interop.Excel;
using ABM6_Account;
using ABM6_Quote;
using IxveRix;
using ABM6_Item;
using ABM6_Challan;
using ABM6_Voucher;
using ABM6_Invoice;
using ABM6_Complaint;
using ABM6_Reference;

namespace ABM_6.Setting
{
    public partial class frmZTesting2 : Form
    {
        /// <summary>
        /// Runs only after the user confirms with Yes; No ends the switch and nothing is read or
        /// changed.
        /// </summary>
        private void BtnPaymentTr_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult dr = MessageBox.Show("Are You sure Want transfer vouchers ", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dr)
                {
                    case DialogResult.Yes:
                        // The file name typed in the text box is used both to open the Access file
                        // and to pick which voucher table inside it is read.
                        AccessDBName = txtAccessDbNameNew.Text;
                        //to delete
                        cn = objCmp.ConnectForReader(0);
                        strName = AccessDBName.ToString();
                        // The table suffix is the text between the fourth character and the first
                        // dot. For example, "db_17.mdb" has its dot at index 5, so Substring(3, 2)
                        // gives "17" and the table is "vouchers17". A name with no dot, or with a
                        // dot before index 3, gives a negative length, and the catch reports the
                        // error.
                        int indx = strName.IndexOf(".");
                        strName = strName.Substring(3, indx - 3);

                        // Jet 4.0 OLE DB provider, so the file is read as an Access database from
                        // ABM5_DataTransfer under the executable's base directory.
                        ConnectionString1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "ABM5_DataTransfer\\" + AccessDBName;
                        cn1 = new OleDbConnection(ConnectionString1);
                        cn1.Open();
                        string TableName = "vouchers" + strName;
                        // Only Payment rows with a positive amount are taken, in V_Id order, so
                        // the list and the saved vouchers keep the Access ordering.
                        string stradd1 = "select * from " + TableName + "  where V_VoucherType = 'Payment'  and V_Amt > 0 order by V_Id";
                        OleDbCommand cmdadd1 = new OleDbCommand(stradd1, cn1);

                        OleDbDataReader dtradd1 = cmdadd1.ExecuteReader();
                        List<Voucher> oInvoiceList = new List<Voucher>();
                        while (dtradd1.Read())
                        {
                            int AccId = 0;
                            var oVoucher = new Voucher();
                            // The Access V_Id is kept as the record id, and ObjVoucherDL.GetId
                            // derives the MySQL id from it with the "G" code.
                            oVoucher.RecordId__V_RecId = int.Parse(dtradd1["V_Id"].ToString());
                            oVoucher.ID__V_Id = Program.ObjVoucherDL.GetId("G", int.Parse(oVoucher.RecordId__V_RecId.ToString()));
                            oVoucher.UserId__V_UserId = 1;
                            oVoucher.EntryType__V_EntryType = "PYMT";
                            // Each int.Parse and Convert below throws on an empty or non-numeric
                            // Access value, which stops the whole transfer before the delete runs.
                            oVoucher.SerialNumber__V_SrNo = int.Parse(dtradd1["V_EntryNo"].ToString());
                            oVoucher.VoucherDate__V_Date = Convert.ToDateTime(dtradd1["V_Date"].ToString());
                            AccId = int.Parse(dtradd1["V_AccId"].ToString());
                            // An Access account id of -1 is stored as account 0. Any other id is
                            // passed through ObjAccountDL.GetId with the current machine id to get
                            // the account number stored on the voucher.
                            if (AccId != -1)
                            {
                               oVoucher.AccountId__V_AccId = int.Parse(Program.ObjAccountDL.GetId("A", AccId, "", Program.oGlobal.MacId).ToString()); ;
                                
                            }
                            else
                            {
                                oVoucher.AccountId__V_AccId = 0;
                            }
                            oVoucher.Amount__V_Amt = Convert.ToDouble(dtradd1["V_Amt"].ToString());
                            AmiGridView obj = new AmiGridView();
                            // The amount in words is produced by the static CurrencyToWord from
                            // the parsed amount, not read from the Access row.
                            oVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVoucher.Amount__V_Amt, "");
                            // The sign, remarks, entry number and payment voucher number are the
                            // only other values taken from the Access row. Reference, bank and
                            // suffix fields are set to empty strings, and the type and prefix are
                            // fixed to Payment and PC.
                            oVoucher.AmountSign__V_Sign = dtradd1["V_AmtSign"].ToString();
                            oVoucher.RefNo__V_RefNo = "";
                            oVoucher.RefType__V_RefType = "";
                            oVoucher.BankName__V_BankName = "";
                            oVoucher.Remarks__V_Remarks = dtradd1["V_Remarks"].ToString();
                            oVoucher.VoucherType__V_Type = "Payment";
                            oVoucher.Prefix__V_Prefix = "PC";
                            oVoucher.Suffix__V_Suffix = "";
                            oVoucher.VchNo__V_VchNo = int.Parse(dtradd1["V_PVoucherNo"].ToString());
                            // The display number is "PC-" followed by whatever
                            // ObjVoucherDL.GetVoucherNo returns for the numeric voucher number
                            // from V_PVoucherNo.
                            oVoucher.VoucherNo__V_VoucherNo = "PC-"+Program.ObjVoucherDL.GetVoucherNo(oVoucher.VchNo__V_VchNo);


                            oInvoiceList.Add(oVoucher);
                     }


                       // All existing Payment vouchers are deleted only after the Access file has
                       // been read, so if opening or reading it fails the table keeps its payment
                       // vouchers.
                       MySqlCommand cmddel = new MySqlCommand("Delete from vouchers where V_Type = 'Payment'", cn);
                       // The delete matches on V_Type, which every voucher built above sets to
                       // "Payment", so the saved vouchers fall inside the set that this statement
                       // clears on a rerun.
                       cmddel.ExecuteNonQuery();

                       // Every voucher is built in memory first and saved in one call at the end,
                       // so a parse error on any row means nothing is deleted or saved.
                       Program.ObjVoucherDL.Transfervouchers(oInvoiceList);
                       
                       // The count shown is the number of vouchers built from the Access rows, not
                       // a count returned by the save.
                       MessageBox.Show("saved " + oInvoiceList.Count);
                       break;
                    case DialogResult.No:
                       break;
                }
            }
            catch (Exception ex)
            {
                // Any failure from opening, parsing, deleting or saving ends here. It is only
                // shown to the user, and nothing already executed against MySQL is undone.
                MessageBox.Show("Err ~ frmZTesting ~ btninvoicetransfer_Click: " + ex.Message + "Source: " + ex.Source);
            }

        }

        /// <summary>
        /// Works on receipt vouchers whose first line (V_SrNo = 1) is outweighed by the total of
        /// their RCPT reference rows. For each one it rewrites the first reference_transaction row
        /// and adds one row per other voucher line. Afterwards, every 'I' reference whose receipts
        /// add up exactly to its own amount is marked cleared.
        /// </summary>
        public void TrasferData_ForreferenceAccForRCPT()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                // Joins each receipt's first voucher line with the sum of its RCPT references,
                // matched on V_Id = R_Id, so each row carries the voucher amount next to the
                // reference total for the same id.
                string strqry = " select V.*,R1.* from (select V_Amt,V_Id,V_vchNo,V_AccId from vouchers where V_EntryType = 'RCPT' and V_SrNo = 1) V, ";
                strqry += " (select sum(R_Amt) R_Amt,R_Id from reference where R_Type = 'RCPT' group by R_Id) R1 where  V.V_Id = R1.R_Id order by R1.R_Id ";
                MySqlCommand cmds = new MySqlCommand(strqry, cn);
                MySqlDataReader dtrs = cmds.ExecuteReader();

                while (dtrs.Read())
                {
                    double voucherAmt = Convert.ToDouble(dtrs["V_Amt"].ToString());
                    double referenceAmt = Convert.ToDouble(dtrs["R_Amt"].ToString());
                    int vchNo = Convert.ToInt32(dtrs["V_vchNo"].ToString());
                    long rId = Convert.ToInt64(dtrs["R_Id"].ToString());
                    long vId = Convert.ToInt64(dtrs["V_Id"].ToString());
                    long VAccId = Convert.ToInt64(dtrs["V_AccId"].ToString());
                    // Only over-referenced receipts are touched. For example, a voucher of 1000
                    // with references of 600 and 700 (total 1300) is processed, while one with
                    // references totalling 1000 or less is skipped.
                    if (referenceAmt > voucherAmt)
                    {
                        // The inner queries use the connection from ConnectForReader(1), while the
                        // outer reader stays open on the one obtained with index 0.
                        cn = objCmp.ConnectForReader(1);
                        string strRS = "select * from reference where R_Id = " + rId + " and R_Type = 'RCPT' ;";
                        MySqlCommand cmdRS = new MySqlCommand(strRS, cn);
                        MySqlDataReader dtrRS = cmdRS.ExecuteReader();
                        // The loop keeps the R_RefId of the last row read and counts the rows.
                        // Later steps work only with that last reference.
                        long oldrRefId = 0;
                        double oldrAmt = 0;
                        int tempcnt = 0;
                        while (dtrRS.Read())
                        {
                            oldrRefId = Convert.ToInt64(dtrRS["R_RefId"].ToString());
                            oldrAmt = Convert.ToDouble(dtrRS["R_Amt"].ToString());
                            tempcnt++;
                        }
                        dtrRS.Close();

                        double tempAmt = 0;
                        // Sums the RCPT amounts of this receipt that point at the last reference.
                        // An empty or null sum leaves tempAmt at 0.
                        strRS = "select sum(R_Amt) R_Amt from reference where R_Id = " + rId + " and R_Type = 'RCPT' and R_RefId = '" + oldrRefId + "' ;";
                        cmdRS = new MySqlCommand(strRS, cn);
                        dtrRS = cmdRS.ExecuteReader();
                        if (dtrRS.HasRows)
                        {
                            dtrRS.Read();
                            if (dtrRS["R_Amt"] != null && dtrRS["R_Amt"].ToString() != "")
                            {
                                tempAmt = Convert.ToDouble(dtrRS["R_Amt"].ToString());
                            }
                        }
                        dtrRS.Close();
                      

                        double diffValue = 0;
                        // With several references, the first row gets the voucher amount minus
                        // what the last reference already holds. For example, with 1000 against
                        // references of 600 and 700, it gets 1000 - 700 = 300. With a single
                        // reference it gets the whole voucher amount, such as 1000.
                        if (tempcnt > 1)
                        {
                            diffValue = voucherAmt - tempAmt;
                        }
                        else
                        {
                            diffValue = voucherAmt;
                        }
                        // Collects the receipt's other voucher lines, leaving out serial numbers 1
                        // and 9, as account and amount pairs.
                        strRS = "select * from vouchers where V_Id = " + vId + " and V_EntryType = 'RCPT' and V_SrNO not in (1,9)";
                        cmdRS = new MySqlCommand(strRS, cn);
                        dtrRS = cmdRS.ExecuteReader();
                        // The arrays hold three lines. A fourth matching voucher line throws
                        // IndexOutOfRangeException, which the catch at the end reports.
                        string[] vAccnt = new string[3];
                        string[] vVamt = new string[3];
                        int cnt = 0;
                        double finalvoucherAmt = 0;

                        while (dtrRS.Read())
                        {
                            vAccnt[cnt] = dtrRS["V_AccID"].ToString();
                            vVamt[cnt] = dtrRS["V_Amt"].ToString();
                            finalvoucherAmt = finalvoucherAmt + Convert.ToDouble(dtrRS["V_Amt"].ToString());
                            cnt++;
                        }
                        dtrRS.Close();
                        // Rewrites the reference_transaction row with serial 1 for this receipt
                        // and its last reference, so that it carries the receipt's own account and
                        // the amount worked out above.
                        strRS = "update reference_transaction set R_AccId = '" + VAccId + "',R_Amt = '" + diffValue + "'" + " where R_Id = " + rId + "" +
                        " and R_SrNo = 1 and R_RefId = " + oldrRefId + " and R_Type = 'RCPT'";

                        cmdRS = new MySqlCommand(strRS, cn);
                        cmdRS.ExecuteNonQuery();

                        // Each collected voucher line becomes a new reference_transaction row
                        // against the same receipt and reference. Its serial number starts at 2,
                        // so the lines become 2, 3 and 4.
                        for (int cnn = 0; cnn < cnt; cnn++)
                        {
                            if ((object)vVamt[cnn] != null)
                            {
                                // The account and amount are bound as parameters. The receipt id
                                // and reference id are written into the SQL text as numbers.
                                strRS = "insert into  reference_transaction values(" + rId + ",'RCPT'," + oldrRefId + ",'I'," + (cnn + 2) + ",@accId,@amt,'C') ";
                                cmdRS = new MySqlCommand(strRS, cn);
                                cmdRS.Parameters.AddWithValue("@accId", vAccnt[cnn]);
                                cmdRS.Parameters.AddWithValue("@amt", vVamt[cnn]);
                                cmdRS.ExecuteNonQuery();
                            }
                        }
                    }
           }
                dtrs.Close();
                // Second pass. For each reference id targeted by RCPT rows, it compares the summed
                // receipt amount with the 'I' reference row of that id and keeps only exact
                // matches. For example, an 'I' row of 500 paid by receipts of 200 and 300
                // qualifies, while one paid 450 does not.
                strqry = " select R.*,R1.* from reference R,  (select sum(R_Amt) amt,  R_Id,R_RefId from  reference where  R_Type = 'RCPT' group by R_RefId order by R_Id) R1 where R.R_Type= 'I' and R.R_Id = R1.R_RefId and R1.Amt = R.R_Amt  order by R1.R_Id ";
                cn = objCmp.ConnectForReader(0);
                cmds = new MySqlCommand(strqry, cn);
                dtrs = cmds.ExecuteReader();

                //reader read code
                while (dtrs.Read())
                {

                    // The id and account of the matched 'I' row select which reference rows
                    // receive R_Clear = 'T'.
                    string rId = dtrs["R_Id"].ToString();
                    string rAccId = dtrs["R_AccId"].ToString();

                    string strRS = "update reference set R_Clear = 'T' where R_Id = @rId and R_Type= 'I' and R_AccId = @rAccId";

                    // Each update runs on the ConnectForReader(1) connection while the second-pass
                    // reader stays open on the index 0 one.
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand cmdRS = new MySqlCommand(strRS, cn);
                    cmdRS.Parameters.AddWithValue("@rId", rId);
                    cmdRS.Parameters.AddWithValue("@rAccId", rAccId);
                    cmdRS.ExecuteNonQuery();




                }
            }
            catch (Exception ex)
            {
                // Errors at any point only show the message. Updates and inserts already run for
                // earlier receipts stay in the database.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runs the same steps as TrasferData_ForreferenceAccForRCPT, with the same RCPT filters on
        /// vouchers and references, the same rebalancing of reference_transaction and the same
        /// clearing of matched 'I' references.
        /// </summary>
        public void TrasferData_ForreferenceAccForPYMT()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string strqry = " select V.*,R1.* from (select V_Amt,V_Id,V_vchNo,V_AccId from vouchers where V_EntryType = 'RCPT' and V_SrNo = 1) V, ";
                strqry += " (select sum(R_Amt) R_Amt,R_Id from reference where R_Type = 'RCPT' group by R_Id) R1 where  V.V_Id = R1.R_Id order by R1.R_Id ";
                MySqlCommand cmds = new MySqlCommand(strqry, cn);
                MySqlDataReader dtrs = cmds.ExecuteReader();

                while (dtrs.Read())
                {
                    double voucherAmt = Convert.ToDouble(dtrs["V_Amt"].ToString());
                    double referenceAmt = Convert.ToDouble(dtrs["R_Amt"].ToString());
                    int vchNo = Convert.ToInt32(dtrs["V_vchNo"].ToString());
                    long rId = Convert.ToInt64(dtrs["R_Id"].ToString());
                    long vId = Convert.ToInt64(dtrs["V_Id"].ToString());
                    long VAccId = Convert.ToInt64(dtrs["V_AccId"].ToString());
                    // The threshold check is the same: only receipts whose reference total exceeds
                    // the first voucher line are rebalanced.
                    if (referenceAmt > voucherAmt)
                    {
                        cn = objCmp.ConnectForReader(1);
                        string strRS = "select * from reference where R_Id = " + rId + " and R_Type = 'RCPT' ;";
                        MySqlCommand cmdRS = new MySqlCommand(strRS, cn);
                        MySqlDataReader dtrRS = cmdRS.ExecuteReader();
                        long oldrRefId = 0;
                        double oldrAmt = 0;
                        int tempcnt = 0;
                        while (dtrRS.Read())
                        {
                            oldrRefId = Convert.ToInt64(dtrRS["R_RefId"].ToString());
                            oldrAmt = Convert.ToDouble(dtrRS["R_Amt"].ToString());
                            tempcnt++;
                        }
                        dtrRS.Close();

                        double tempAmt = 0;
                        strRS = "select sum(R_Amt) R_Amt from reference where R_Id = " + rId + " and R_Type = 'RCPT' and R_RefId = '" + oldrRefId + "' ;";
                        cmdRS = new MySqlCommand(strRS, cn);
                        dtrRS = cmdRS.ExecuteReader();
                        if (dtrRS.HasRows)
                        {
                            dtrRS.Read();
                            if (dtrRS["R_Amt"] != null && dtrRS["R_Amt"].ToString() != "")
                            {
                                tempAmt = Convert.ToDouble(dtrRS["R_Amt"].ToString());
                            }
                        }
                        dtrRS.Close();


                        double diffValue = 0;
                        // The same rule applies: several references give the voucher amount minus
                        // the last reference's sum, and a single reference gives the full voucher
                        // amount.
                        if (tempcnt > 1)
                        {
                            diffValue = voucherAmt - tempAmt;
                        }
                        else
                        {
                            diffValue = voucherAmt;
                        }
                        // Other voucher lines, excluding serials 1 and 9, fill three-slot arrays.
                        // More than three matching lines throws, and the catch reports it.
                        strRS = "select * from vouchers where V_Id = " + vId + " and V_EntryType = 'RCPT' and V_SrNO not in (1,9)";
                        cmdRS = new MySqlCommand(strRS, cn);
                        dtrRS = cmdRS.ExecuteReader();
                        string[] vAccnt = new string[3];
                        string[] vVamt = new string[3];
                        int cnt = 0;
                        double finalvoucherAmt = 0;

                        while (dtrRS.Read())
                        {
                            vAccnt[cnt] = dtrRS["V_AccID"].ToString();
                            vVamt[cnt] = dtrRS["V_Amt"].ToString();
                            finalvoucherAmt = finalvoucherAmt + Convert.ToDouble(dtrRS["V_Amt"].ToString());
                            cnt++;
                        }
                        dtrRS.Close();
                        // Serial 1 of reference_transaction for this receipt and its last
                        // reference is overwritten with the receipt account and the computed
                        // amount.
                        strRS = "update reference_transaction set R_AccId = '" + VAccId + "',R_Amt = '" + diffValue + "'" + " where R_Id = " + rId + "" +
                        " and R_SrNo = 1 and R_RefId = " + oldrRefId + " and R_Type = 'RCPT'";

                        cmdRS = new MySqlCommand(strRS, cn);
                        cmdRS.ExecuteNonQuery();

                        for (int cnn = 0; cnn < cnt; cnn++)
                        {
                            if ((object)vVamt[cnn] != null)
                            {
                                // New rows take serials from 2 upward, one for each collected
                                // voucher line.
                                strRS = "insert into  reference_transaction values(" + rId + ",'RCPT'," + oldrRefId + ",'I'," + (cnn + 2) + ",@accId,@amt,'C') ";
                                cmdRS = new MySqlCommand(strRS, cn);
                                cmdRS.Parameters.AddWithValue("@accId", vAccnt[cnn]);
                                cmdRS.Parameters.AddWithValue("@amt", vVamt[cnn]);
                                cmdRS.ExecuteNonQuery();
                            }
                        }
                    }
                }
                dtrs.Close();
                // Marks an 'I' reference cleared when the RCPT amounts pointing at it add up to
                // exactly its amount.
                strqry = " select R.*,R1.* from reference R,  (select sum(R_Amt) amt,  R_Id,R_RefId from  reference where  R_Type = 'RCPT' group by R_RefId order by R_Id) R1 where R.R_Type= 'I' and R.R_Id = R1.R_RefId and R1.Amt = R.R_Amt  order by R1.R_Id ";
                cn = objCmp.ConnectForReader(0);
                cmds = new MySqlCommand(strqry, cn);
                dtrs = cmds.ExecuteReader();

                //reader read code
                while (dtrs.Read())
                {

                    string rId = dtrs["R_Id"].ToString();
                    string rAccId = dtrs["R_AccId"].ToString();

                    string strRS = "update reference set R_Clear = 'T' where R_Id = @rId and R_Type= 'I' and R_AccId = @rAccId";

                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand cmdRS = new MySqlCommand(strRS, cn);
                    cmdRS.Parameters.AddWithValue("@rId", rId);
                    cmdRS.Parameters.AddWithValue("@rAccId", rAccId);
                    cmdRS.ExecuteNonQuery();




                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }




        /// <summary>
        /// After a Yes answer, replaces the 'I'-flagged keywords of the chosen ABM6 group with one
        /// keyword for each matching Access setting row. It reports how many were saved.
        /// </summary>
        private void btnKeyWordTran_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult dr = MessageBox.Show("Are You sure Want transfer KeyWord ", "KeyWord", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dr)
                {
                    case DialogResult.Yes:
              
                        int cnt = 0;
                        // The ABM5 group is taken from the combo's text, not its selected value,
                        // so typed text also works as the filter.
                        string strAbm5groupName = cmbAbm5grpNameKeyWord.Text.ToString();
                        // SelectedItem must be a AmisysItem; with nothing selected this throws
                        // before anything is deleted.
                        int abm6groupName = int.Parse(((AmisysItem)cmbAbm6grpNameKeyWord.SelectedItem).Value.ToString());
                        // The delete runs before the Access file is opened, so a failure opening
                        // or reading the file leaves this group without its 'I' keywords.
                        cn = objCmp.ConnectForReader(0);
                        MySqlCommand cmdUpdDel = new MySqlCommand("Delete from z_keywords where Z_GrpNo = " + abm6groupName + " and Z_Flag = 'I'", cn);
                        cmdUpdDel.ExecuteNonQuery();

                        string access = txtAccessDbNameNew.Text;
                        // Opens the same Access file named in the text box, from the
                        // ABM5_DataTransfer folder.
                        ConnectionString1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "ABM5_DataTransfer\\" + access;
                        cn1 = new OleDbConnection(ConnectionString1);
                        cn1.Open();
                        // OLE DB binds '?' placeholders by position, so the single added parameter
                        // fills Z_Setting whatever name it is given.
                        string stradd2 = "select * from Z_Settings where Z_Form='Common' AND Z_Setting=? order by Z_Value";
                        OleDbCommand cmdadd2 = new OleDbCommand(stradd2, cn1);
                        cmdadd2.Parameters.AddWithValue("@Z_Setting", strAbm5groupName);

                        OleDbDataReader dtradd2 = cmdadd2.ExecuteReader();
                        // Every saved keyword gets the ABM6 group's display text as its keyword,
                        // while the value comes from each Access row.
                        var strGrp = cmbAbm6grpNameKeyWord.Text;
                        
                        while (dtradd2.Read())
                        {

                            var oKey = new Keyword();

                            
                            int ind = int.Parse(dtradd2["Z_Id"].ToString());
                            // The id is 101 × 100000 plus the Access Z_Id. For example, Z_Id 42
                            // gives 10100042, so the same Access row always maps to the same id.
                            long zero = Convert.ToInt64(Math.Pow(10d, 5d));
                            oKey.Id__Z_Id = 101 *zero + ind;
                            oKey.RecId__Z_RecId = ind;
                            oKey.MacId__Z_MacId = Program.oGlobal.MacId;
                            oKey.UserId__Z_UserId = 1;
                            oKey.Flag__Z_Flag = "I";
                            // The group number is the combo value, which FillcmbAbm6grpNameKeyWord
                            // sets to the group keyword's Z_Id.
                            oKey.GrpNo__Z_GrpNo = abm6groupName;
                            oKey.KeyWord__Z_KeyWord = strGrp;
                            oKey.KeyValue__Z_KeyValue = dtradd2["Z_Value"].ToString();
                            oKey.SaveFlag = "New";
                            oKey.Remarks__Z_Remarks = "";
                            // The Keyword is passed through an AmiData variable because
                            // ObjAmiDL.Save takes that type. The new AmiData instance is replaced
                            // straight away.
                            AmiData oKeyWrdFD = new AmiData();
                            oKeyWrdFD = oKey;
                            ObjAmiDL.Save(oKeyWrdFD);
                         
                            // Counts rows that reached Save without an exception. A failure stops
                            // the loop, and keywords already saved stay in the table.
                            cnt++;

                        }
                        dtradd2.Close();
                        MessageBox.Show(cnt.ToString());
                        break;
                    case DialogResult.No:
                        break;
                }

            }
            catch (Exception ex)
            {
                // Any parse, database or selection error is shown with its source. The delete done
                // earlier is not undone.
                MessageBox.Show("Err ~ frmZTesting_btnItemTransfer_Click: " + ex.Message + "Source: " + ex.Source);
            }

        }

        /// <summary>
        /// Fills both group combos, the ABM5 one from the Access file and the ABM6 one from MySQL.
        /// Both do nothing while the Access file name box is empty.
        /// </summary>
        private void btnDatabaseKeyWord_Click(object sender, EventArgs e)
        {
            FillcmbAbm5grpNameKeyWord();
            FillcmbAbm6grpNameKeyWord();

        }
        /// <summary>
        /// Fills the ABM5 combo with the distinct Z_Setting names of the 'Common' form in the
        /// Access file and selects the first one. An empty file name leaves the combo unchanged.
        /// </summary>
        public void FillcmbAbm5grpNameKeyWord()
        {
            try
            {
                if (txtAccessDbNameNew.Text != "")
                {
                    string sno = txtAccessDbNameNew.Text;
                    string ConnectionString1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "ABM5_DataTransfer\\" + sno;
                    OleDbConnection cn1 = new OleDbConnection(ConnectionString1);
                    cn1.Open();

                    // Each distinct setting name is wrapped in an Item only to carry its text into
                    // the combo.
                    string stradd3 = "select  distinct(Z_Setting)  from Z_Settings where Z_Form = 'Common'";
                    List<Item> ItemList = new List<Item>();
                    OleDbCommand cmdadd3 = new OleDbCommand(stradd3, cn1);

                    OleDbDataReader dtradd3 = cmdadd3.ExecuteReader();
                    while (dtradd3.Read())
                    {
                        Item oItem = new Item();
                        oItem.Name__IM_ItemName = dtradd3["Z_Setting"].ToString();
                        ItemList.Add(oItem);
                    }
                    // The combo is cleared only after the Access query succeeds, so an open or
                    // query failure keeps its previous entries.
                    this.cmbAbm5grpNameKeyWord.Items.Clear();

                    List<AmisysItem> listItem = new List<AmisysItem>();
                    for (int i = 0; i < ItemList.Count; i++)
                    {
                        // Each entry shows the setting name. Its value is the Item's id, which
                        // this method never sets. The transfer uses only the combo's text.
                        this.cmbAbm5grpNameKeyWord.Items.Add(new AmisysItem(ItemList[i].Name__IM_ItemName.ToString(), ItemList[i].Id__IM_ItemId));
                    }

                    if (cmbAbm5grpNameKeyWord.Items.Count > 0)
                    {
                        // The first entry's text is put in the box so that a transfer can run
                        // without picking a group.
                        cmbAbm5grpNameKeyWord.Text = cmbAbm5grpNameKeyWord.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the Access file are shown and the combo keeps whatever state it
                // reached.
                MessageBox.Show("Err ~ frmZTesting2 ~ FillcmbAbm5grpNameKeyWord: " + ex.Message + "Source: " + ex.Source);
            }
        }
        /// <summary>
        /// Fills the ABM6 combo with the keyword groups from ObjKeywordDL.comboKeyWrdGrp, still
        /// gated on the Access file name box being non-empty.
        /// </summary>
        public void FillcmbAbm6grpNameKeyWord()
        {
            try
            {
                if (txtAccessDbNameNew.Text != "")
                {
            
                    this.cmbAbm6grpNameKeyWord.Items.Clear();

                    List<Keyword> ItemList = new List<Keyword>();

                    // The list is replaced by whatever comboKeyWrdGrp returns. A null result
                    // throws at Count and is reported by the catch.
                    ItemList = Program.ObjKeywordDL.comboKeyWrdGrp();
                    List<AmisysItem> listItem = new List<AmisysItem>();
                    for (int i = 0; i < ItemList.Count; i++)
                    {
                        // The text is the group's keyword, and the value is its Z_Id, which
                        // btnKeyWordTran_Click parses as the group number for delete and save.
                        this.cmbAbm6grpNameKeyWord.Items.Add(new AmisysItem(ItemList[i].KeyWord__Z_KeyWord.ToString(), ItemList[i].Id__Z_Id));
                    }

                    if (cmbAbm6grpNameKeyWord.Items.Count > 0)
                    {
                        // Sets the text to the first group, but SelectedItem is not set here. The
                        // transfer needs an item actually selected.
                        cmbAbm6grpNameKeyWord.Text = cmbAbm6grpNameKeyWord.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ frmZTesting2 ~ FillcmbAbm5grpName: " + ex.Message + "Source: " + ex.Source);
            }
        }

    }
}

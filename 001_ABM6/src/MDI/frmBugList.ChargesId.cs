/*
 * Three maintenance routines that rewrite stored data in place with SQL. Update_ChargesId reads
 * charge and tax settings from the company INI file and fills zero account ids on invoice_master.
 * Set_Value recomputes the on-account remainder of vouchers of one entry type from the reference
 * table. button7_Click empties item_size and regenerates one row for every item and size pair.
 * Set_Value and button7_Click act first on the connection from ConnectForReader(0) and then on
 * each database named in the DBName column of Program.MyCmp2.dtCmpName. All three share the cn
 * field and assign it before each use, so none relies on a connection left by another.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

using ClassLibrary1;
namespace ABM_6.MDI
{
    public partial class frmBugList : Form
    {
        /// <summary>
        /// Shared by every method here and reassigned before each group of commands, so its value
        /// between calls has no meaning.
        /// </summary>
        MySqlConnection cn;
        /// <summary>
        /// Only columns still holding 0 are set, so values already assigned are never overwritten
        /// and a second run changes only rows that were still 0. There is no try/catch, so any
        /// exception goes to the caller.
        /// </summary>
        public void Update_ChargesId()
        {
            // A missing NoOfRows entry defaults to "0", so the loop does not run. A value that is
            // not an integer makes int.Parse throw before any update.
            int RowCount = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "NoOfRows", "0"));
            for (int i = 1; i <= RowCount; i++)
            {
                // Builds keys such as R01_Name for i = 1 and R32_Name for i = 32, because PadLeft
                // gives two digits from 1 to 99.
                string key = "R" + i.ToString().PadLeft(2, '0') + "_Name";
                string columnData = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", key, "0");
                string strVal = columnData;
                // Keeps the text before the first comma, so "C_03,..." gives "C_03". If the value
                // has no comma, IndexOf returns -1 and Substring throws. This includes the default
                // "0" returned for a missing key, and it stops the remaining rows.
                string strType = strVal.Substring(0, strVal.IndexOf(','));
                cn = Program.MyCmp2.ConnectForReader(0);
                // The account id comes from a second section, keyed by the type code just
                // extracted. The default "0" means no account is configured, and the row is then
                // skipped.
                string ChargesId = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceChargesId", strType, "0");
                if (ChargesId != "0")
                {
                    string strSql = "";
                    #region Set Charges AccId
                    // C_01 to C_15 map to IM_Charges01AccId to IM_Charges15AccId, and TX_01 to
                    // TX_10 map to IM_Tax01AccId to IM_Tax10AccId. For example, C_03 with an
                    // InvoiceChargesId entry of 145 sets IM_Charges03AccId = 145 on every
                    // invoice_master row where it is 0.
                    if (strType == "C_01")
                    {
                        strSql = "update invoice_master set  IM_Charges01AccId =@ChargesId where IM_Charges01AccId =0";
                    }
                    else if (strType == "C_02")
                    {
                        strSql = "update invoice_master set  IM_Charges02AccId =@ChargesId where IM_Charges02AccId =0";
                    }
                    else if (strType == "C_03")
                    {
                        strSql = "update invoice_master set  IM_Charges03AccId =@ChargesId where IM_Charges03AccId =0";
                    }
                    else if (strType == "C_04")
                    {
                        strSql = "update invoice_master set  IM_Charges04AccId =@ChargesId where IM_Charges04AccId =0";
                    }
                    else if (strType == "C_05")
                    {
                        strSql = "update invoice_master set  IM_Charges05AccId =@ChargesId where IM_Charges05AccId =0";
                    }
                    else if (strType == "C_06")
                    {
                        strSql = "update invoice_master set  IM_Charges06AccId =@ChargesId where IM_Charges06AccId =0";
                    }
                    else if (strType == "C_07")
                    {
                        strSql = "update invoice_master set  IM_Charges07AccId =@ChargesId where IM_Charges07AccId =0";
                    }
                    else if (strType == "C_08")
                    {
                        strSql = "update invoice_master set  IM_Charges08AccId =@ChargesId where IM_Charges08AccId =0";
                    }
                    else if (strType == "C_09")
                    {
                        strSql = "update invoice_master set  IM_Charges09AccId =@ChargesId where IM_Charges09AccId =0";
                    }
                    else if (strType == "C_10")
                    {
                        strSql = "update invoice_master set  IM_Charges10AccId =@ChargesId where IM_Charges10AccId =0";
                    }
                    else if (strType == "C_11")
                    {
                        strSql = "update invoice_master set  IM_Charges11AccId =@ChargesId where IM_Charges11AccId =0";
                    }
                    else if (strType == "C_12")
                    {
                        strSql = "update invoice_master set  IM_Charges12AccId =@ChargesId where IM_Charges12AccId =0";
                    }
                    else if (strType == "C_13")
                    {
                        strSql = "update invoice_master set  IM_Charges13AccId =@ChargesId where IM_Charges13AccId =0";
                    }
                    else if (strType == "C_14")
                    {
                        strSql = "update invoice_master set  IM_Charges14AccId =@ChargesId where IM_Charges14AccId =0";
                    }
                    else if (strType == "C_15")
                    {
                        strSql = "update invoice_master set  IM_Charges15AccId =@ChargesId where IM_Charges15AccId =0";
                    }
                    else if (strType == "TX_01")
                    {
                        strSql = "update invoice_master set  IM_Tax01AccId =@ChargesId where IM_Tax01AccId =0";
                    }
                    else if (strType == "TX_02")
                    {
                        strSql = "update invoice_master set  IM_Tax02AccId =@ChargesId where IM_Tax02AccId =0";
                    }
                    else if (strType == "TX_03")
                    {
                        strSql = "update invoice_master set  IM_Tax03AccId =@ChargesId where IM_Tax03AccId =0";
                    }
                    else if (strType == "TX_04")
                    {
                        strSql = "update invoice_master set  IM_Tax04AccId =@ChargesId where IM_Tax04AccId =0";
                    }
                    else if (strType == "TX_05")
                    {
                        strSql = "update invoice_master set  IM_Tax05AccId =@ChargesId where IM_Tax05AccId =0";
                    }
                    else if (strType == "TX_06")
                    {
                        strSql = "update invoice_master set  IM_Tax06AccId =@ChargesId where IM_Tax06AccId =0";
                    }
                    else if (strType == "TX_07")
                    {
                        strSql = "update invoice_master set  IM_Tax07AccId =@ChargesId where IM_Tax07AccId =0";
                    }
                    else if (strType == "TX_08")
                    {
                        strSql = "update invoice_master set  IM_Tax08AccId =@ChargesId where IM_Tax08AccId =0";
                    }
                    else if (strType == "TX_09")
                    {
                        strSql = "update invoice_master set  IM_Tax09AccId =@ChargesId where IM_Tax09AccId =0";
                    }
                    else if (strType == "TX_10")
                    {
                        strSql = "update invoice_master set  IM_Tax10AccId =@ChargesId where IM_Tax10AccId =0";
                    }
                    else if (i == 32)
                    {
                        // Reached only when the type code matches none of the charge or tax codes
                        // above. The round-off column is then chosen by row position 32 instead of
                        // by the code.
                        strSql = "update invoice_master set  IM_RndOffAccId =@ChargesId where IM_RndOffAccId =0";
                    }
                    #endregion
                    // The command is built even when no branch matched, but it runs only when
                    // strSql is non-empty. An unrecognised code on any row other than 32 is
                    // therefore ignored.
                    MySqlCommand cmds = new MySqlCommand(strSql, cn);
                    cmds.Parameters.AddWithValue("@ChargesId", ChargesId);
                    if (strSql != "")
                    {
                        cmds.ExecuteNonQuery();
                    }
                }
            }
        }
        /// <summary>
        /// The on-account amount is the voucher amount minus the total of its references. For
        /// example, V_Amt 1000 with references of 300 and 200 stores 500. The value is recomputed
        /// for one entry type on the ConnectForReader(0) connection and then on each database in
        /// dtCmpName. Any exception is shown in a message box and stops the databases not yet
        /// processed.
        /// </summary>
        public void Set_Value(string strType)
        {
            try
            {
                cn = Program.MyCmp2.ConnectForReader(0);
                // Resetting every voucher of the type to 0 first matters because the query below
                // returns only positive remainders. Vouchers whose references cover the full
                // amount get no update later and would otherwise keep an old value.
                string strSql = " update vouchers set V_onAccAmt = 0 where V_EntryType = @Type ";
                MySqlCommand cmds = new MySqlCommand(strSql, cn);
                cmds.Parameters.AddWithValue("@Type", strType);
                cmds.ExecuteNonQuery();
                strSql = "";
                // Subquery A takes one row per V_Id of the type. Subquery B totals R_Amt per R_Id
                // for the same R_Type. The LEFT JOIN with ifnull makes a voucher with no
                // references count its full V_Amt as on-account.
                strSql += " select  (A.V_Amt - (ifnull(B.RefAmt,0))  ) OnAccAmt ,V_Id,V_EntryType,V_onAccAmt  from ( " + Environment.NewLine;
                strSql += " select V_onAccAmt,V_Amt,V_Id,V_EntryType  from vouchers V where V_EntryType = @Type group by V_Id)  A " + Environment.NewLine;
                strSql += " left join " + Environment.NewLine;
                strSql += " (select sum(R_Amt) RefAmt,R_Id from reference where R_Type = @Type group by R_Id) B on A.V_Id = B.R_Id " + Environment.NewLine;
                // MySQL lets HAVING filter on the computed alias even without GROUP BY in the
                // outer query. Rows with a remainder of zero or less are dropped, so they stay at
                // the 0 set above.
                strSql += " having (OnAccAmt > 0)  ";
                DataTable dt = new DataTable();
                MySqlDataAdapter sda = new MySqlDataAdapter(strSql, cn);
                sda.SelectCommand.Parameters.AddWithValue("@Type", strType);
                sda.Fill(dt);
                cn = Program.MyCmp2.ConnectForReader(0);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string strAmt = "";
                    string strID = "";
                    strAmt = dt.Rows[i]["OnAccAmt"].ToString();
                    strID = dt.Rows[i]["V_Id"].ToString();
                    // Each row is written back by entry type and V_Id, one statement per voucher.
                    // The amount is passed as the text of the computed value.
                    strSql = " update vouchers set V_onAccAmt = @Amt where V_EntryType = @Type ";
                    strSql = strSql + " and V_Id= @Id ";
                    cmds = new MySqlCommand(strSql, cn);
                    cmds.Parameters.AddWithValue("@Amt", strAmt);
                    cmds.Parameters.AddWithValue("@Type", strType);
                    cmds.Parameters.AddWithValue("@Id", strID);
                    cmds.ExecuteNonQuery();
                }
                // Repeats the same reset, compute and write-back sequence on each listed database,
                // in table order, through a connection opened by name.
                for (int j = 0; j < Program.MyCmp2.dtCmpName.Rows.Count; j++)
                {
                    string strDBName = Program.MyCmp2.dtCmpName.Rows[j]["DBName"].ToString();
                    cn = Program.MyCmp2.ConnectForNewConnection(strDBName);
                    strSql = " update vouchers set V_onAccAmt = 0 where V_EntryType = @Type ";
                    cmds = new MySqlCommand(strSql, cn);
                    cmds.Parameters.AddWithValue("@Type", strType);
                    cmds.ExecuteNonQuery();
                    strSql = "";
                    strSql += " select  (A.V_Amt - (ifnull(B.RefAmt,0))  ) OnAccAmt ,V_Id,V_EntryType,V_onAccAmt  from ( " + Environment.NewLine;
                    strSql += " select V_onAccAmt,V_Amt,V_Id,V_EntryType  from vouchers V where  V_EntryType = @Type group by V_Id)  A " + Environment.NewLine;
                    strSql += " left join " + Environment.NewLine;
                    strSql += " (select sum(R_Amt) RefAmt,R_Id from reference where R_Type = @Type group by R_Id) B on A.V_Id = B.R_Id " + Environment.NewLine;
                    strSql += " having (OnAccAmt > 0)  ";
                    dt = new DataTable();
                    sda = new MySqlDataAdapter(strSql, cn);
                    sda.SelectCommand.Parameters.AddWithValue("@Type", strType);
                    sda.Fill(dt);
                    cn = Program.MyCmp2.ConnectForNewConnection(strDBName);
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string strAmt = "";
                        string strID = "";
                        strAmt = dt.Rows[i]["OnAccAmt"].ToString();
                        strID = dt.Rows[i]["V_Id"].ToString();
                        strSql = " update vouchers set V_onAccAmt = @Amt where V_EntryType = @Type ";
                        strSql = strSql + " and V_Id= @Id ";
                        cmds = new MySqlCommand(strSql, cn);
                        cmds.Parameters.AddWithValue("@Amt", strAmt);
                        cmds.Parameters.AddWithValue("@Type", strType);
                        cmds.Parameters.AddWithValue("@Id", strID);
                        cmds.ExecuteNonQuery();
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds item_size from scratch. Every item whose first sale or purchase rate is above 0
        /// is paired with every size in size_master. For example, 3 items and 4 sizes give 12 rows,
        /// and each row copies the item's IM_SRate1 and IM_PRate1 whatever the size.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            try
            {
                #region Create New Size row data

                string strSql = "";
                cn = Program.MyCmp2.ConnectForReader(0);
                // The delete runs first, so if a later step throws, item_size keeps only the rows
                // saved before the failure. The catch below then shows only the exception message.
                strSql = " delete from item_size ";
                MySqlCommand cmds = new MySqlCommand(strSql, cn);
                cmds.ExecuteNonQuery();
                // Reuses the same delete text on each listed database, so all of them are emptied
                // before any row is regenerated.
                for (int i = 0; i < Program.MyCmp2.dtCmpName.Rows.Count; i++)
                {
                    string strDBName = Program.MyCmp2.dtCmpName.Rows[i]["DBName"].ToString();
                    cn = Program.MyCmp2.ConnectForNewConnection(strDBName);
                    cmds = new MySqlCommand(strSql, cn);
                    cmds.ExecuteNonQuery();
                }


                // A single data-layer instance serves both the first save pass and the later
                // per-database saves. The second pass passes the database name on each call.
                LorraTor.AmiDataDL ItemSizeDL = new LorraTor.AmiDataDL(Program.MyCmp2, Program.oGlobal);
                cn = Program.MyCmp2.ConnectForReader(0);
                // Items pass if either rate is above 0. If the other rate column is NULL, its
                // ToString is empty and double.Parse below throws.
                strSql = " select * from Items where IM_SRate1 > 0 or IM_PRate1 > 0";
                DataTable dtItems = new DataTable();
                MySqlDataAdapter sda = new MySqlDataAdapter(strSql, cn);
                sda.Fill(dtItems);

                strSql = " SELECT * FROM  size_master ";
                DataTable dtSize = new DataTable();
                sda = new MySqlDataAdapter(strSql, cn);
                sda.Fill(dtSize);

                ABM6_Item.Item Itemobj = new ABM6_Item.Item();
                Itemobj.SizeDetail = new List<ABM6_Item.ItemSize>();
                // The nested loops form the cross product, adding one list entry per item and size
                // pair, so the row count is items times sizes.
                for (int i = 0; i < dtItems.Rows.Count; i++)
                {
                    for (int j = 0; j < dtSize.Rows.Count; j++)
                    {
                        ABM6_Item.ItemSize ItemSizeobj = new ABM6_Item.ItemSize();
                        ItemSizeobj.ItemId__IM_ItemId = long.Parse(dtItems.Rows[i]["IM_ItemId"].ToString());
                        ItemSizeobj.SizeId__IM_SizeId = long.Parse(dtSize.Rows[j]["S_Id"].ToString());
                        ItemSizeobj.Size__IM_Size = dtSize.Rows[j]["S_Name"].ToString();
                        ItemSizeobj.SRate__IM_SRate = double.Parse(dtItems.Rows[i]["IM_SRate1"].ToString());
                        ItemSizeobj.PRate__IM_PRate = double.Parse(dtItems.Rows[i]["IM_PRate1"].ToString());
                        Itemobj.SizeDetail.Add(ItemSizeobj);
                    }
                }
                if (Itemobj.SizeDetail != null)
                {
                    for (int i = 0; i < Itemobj.SizeDetail.Count; i++)
                    {
                        Itemobj.SizeDetail[i].SaveFlag = "New";
                        ABM6_Item.ItemSize Item = Itemobj.SizeDetail[i];
                        {
                            Item.SaveFlag = "New";
                            // Each entry is saved with its flag set to "New". The returned count
                            // is not checked.
                            int n = ItemSizeDL.Save(Item);
                        }
                    }

                }

                // Regenerates item_size separately in each listed database, using that database's
                // own Items and size_master tables. Ids and rates therefore come from the same
                // database the rows are saved to.
                for (int i = 0; i < Program.MyCmp2.dtCmpName.Rows.Count; i++)
                {
                    string strDBName = Program.MyCmp2.dtCmpName.Rows[i]["DBName"].ToString();
                    cn = Program.MyCmp2.ConnectForNewConnection(strDBName);
                    strSql = " select * from Items where IM_SRate1 > 0 or IM_PRate1 > 0";
                    dtItems = new DataTable();
                    sda = new MySqlDataAdapter(strSql, cn);
                    sda.Fill(dtItems);

                    strSql = " SELECT * FROM  size_master ";
                    dtSize = new DataTable();
                    sda = new MySqlDataAdapter(strSql, cn);
                    sda.Fill(dtSize);

                    Itemobj = new ABM6_Item.Item();
                    Itemobj.SizeDetail = new List<ABM6_Item.ItemSize>();
                    for (int j = 0; j < dtItems.Rows.Count; j++)
                    {
                        for (int k = 0; k < dtSize.Rows.Count; k++)
                        {
                            ABM6_Item.ItemSize ItemSizeobj = new ABM6_Item.ItemSize();
                            ItemSizeobj.ItemId__IM_ItemId = long.Parse(dtItems.Rows[j]["IM_ItemId"].ToString());
                            ItemSizeobj.SizeId__IM_SizeId = long.Parse(dtSize.Rows[k]["S_Id"].ToString());
                            ItemSizeobj.Size__IM_Size = dtSize.Rows[k]["S_Name"].ToString();
                            ItemSizeobj.SRate__IM_SRate = double.Parse(dtItems.Rows[j]["IM_SRate1"].ToString());
                            ItemSizeobj.PRate__IM_PRate = double.Parse(dtItems.Rows[j]["IM_PRate1"].ToString());
                            Itemobj.SizeDetail.Add(ItemSizeobj);
                        }
                    }
                    if (Itemobj.SizeDetail != null)
                    {
                        for (int j = 0; j < Itemobj.SizeDetail.Count; j++)
                        {
                            Itemobj.SizeDetail[j].SaveFlag = "New";
                            ABM6_Item.ItemSize Item = Itemobj.SizeDetail[j];
                            {
                                Item.SaveFlag = "New";
                                // The name is read again from the same row i, so it matches the
                                // connection opened for this loop pass.
                                strDBName = Program.MyCmp2.dtCmpName.Rows[i]["DBName"].ToString();
                                int n = ItemSizeDL.Save(Item, strDBName);
                            }
                        }

                    }
                }

                // Shown only after every database has been processed without an exception.
                MessageBox.Show("Done");
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}

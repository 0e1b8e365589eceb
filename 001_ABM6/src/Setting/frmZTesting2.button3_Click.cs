/*
 * Copies invoice line items from an Access (Jet) file in the ABM5_DataTransfer folder into the
 * MySQL invoice_transaction table once the user confirms. It reads every challan_transaction row
 * whose master row is an Invoice and maps old invoice and item codes to new ids through
 * Program.ObjInvoiceDL and Program.ObjItemDL. It then deletes this machine's existing invoice
 * lines and saves the converted list. Connections and the table suffix live in form fields, and
 * any exception is shown in a message box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Invoice.Defination;
using System.Data.OleDb;
using System.Linq;
namespace ABM_6.Setting
{
    public partial class frmZTesting2 : Form
    {
        private void button3_Click(object sender, EventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure Want transfer challan_transaction", "challan_transaction", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        AccessDBName = txtAccessDbNameNew.Text;
                        cn = objCmp.ConnectForReader();

                        strName = AccessDBName.ToString();
                        int index = strName.IndexOf(".");
                        // The table suffix is the text between the fourth character and the first
                        // dot, so "xyzAB.mdb" gives index 5 and Substring(3, 2) = "AB". A name
                        // with no dot gives a negative length and throws, which the catch block
                        // reports.
                        strName = strName.Substring(3, (index - 3));

                        ConnectionString1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppDomain.CurrentDomain.BaseDirectory
                                + "ABM5_DataTransfer\\" + AccessDBName;
                        cn1 = new OleDbConnection(ConnectionString1);
                        cn1.Open();


                        string cm1 = "challan_master" + strName;
                        string ct1 = "challan_transaction" + strName;

                        // Only lines whose master row has IM_InvType 'Invoice' are copied; other
                        // challan types in the same file are skipped.
                        string Sql = "select * from " + ct1 + "  where IT_Id in (select IM_ID  from " + cm1 + " where IM_InvType = 'Invoice')";

                        OleDbCommand cmd = new OleDbCommand(Sql, cn1);
                        OleDbDataReader dr = cmd.ExecuteReader();
                        List<InvoiceTransaction> objlist = new List<InvoiceTransaction>();
                        while (dr.Read())
                        {
                            int Code = 0;
                            InvoiceTransaction objmst = new InvoiceTransaction();

                            // A null or blank IT_Id converts to an empty string and makes
                            // Convert.ToInt32 throw, which ends the whole transfer before anything
                            // is deleted.
                            Code = Convert.ToInt32(dr["IT_Id"].ToString());
                            if (Code > 0)
                            {
                                // The old Access id is turned into the new invoice id; a code of 0
                                // or less leaves Id__IT_Id at its default.
                                objmst.Id__IT_Id = Program.ObjInvoiceDL.GetId("I", Code);
                            }

                            objmst.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());

                            Code = Convert.ToInt32(dr["IT_ItemId"].ToString());
                            if (Code > 0)
                            {
                                // The old item code is mapped to the new item id, and a
                                // non-positive code is stored as 0 rather than looked up.
                                objmst.ItemId__IT_ItemId = int.Parse(Program.ObjItemDL.GetId_ZTesting("I", Code).ToString());
                            }
                            else
                            {
                                objmst.ItemId__IT_ItemId = 0;
                            }

                            objmst.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                            objmst.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                            objmst.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                            objmst.RateType__IT_RateType = dr["IT_RateType"].ToString();
                            objmst.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                            objmst.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                            objmst.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                            objmst.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                            // The source columns shift by one: IT_Desc_1 goes to Desc1, IT_Desc_2
                            // to Desc3 and IT_Desc_3 to Desc4, while Desc2 is always left blank.
                            objmst.Desc2__IT_Desc2 = "";
                            objmst.Desc1__IT_Desc1 = dr["IT_Desc_1"].ToString();
                            objmst.Desc3__IT_Desc3 = dr["IT_Desc_2"].ToString();
                            objmst.Desc4__IT_Desc4 = dr["IT_Desc_3"].ToString();
                            objmst.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();

                            objlist.Add(objmst);
                        }
                        dr.Close();
                        cn1.Close();

                        // Runs only after every row from the old file has been read and converted,
                        // so this machine's invoice lines are kept if reading fails.
                        MySqlCommand command_del = new MySqlCommand("Delete from invoice_transaction where IT_Id in (select IM_Id from invoice_master where IM_Type = 'I' and IM_MacId = @MacId)", cn);
                        // The MacId filter limits the delete to 'I' type invoices of this machine,
                        // so other machines' lines stay in place.
                        command_del.Parameters.AddWithValue("@MacId", Program.oGlobal.MacId);
                        command_del.ExecuteNonQuery();

                        // The whole list is written in one call, and the count shown afterwards is
                        // the number of rows read.
                        Program.ObjInvoiceDL.SaveFromAccessToSql_InvoiceTansaction(objlist);
                        MessageBox.Show("saved " + objlist.Count);
                        break;

                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ frmZTesting ~ btninvoicetransfer_Click: " + ex.Message + "Source: " + ex.Source);
            }
            finally
            {
                // Closes the Access connection when an exception skipped the normal close after
                // reading.
                if (cn1 != null)
                {
                    cn1.Close();
                }
            }
        }
    }
}

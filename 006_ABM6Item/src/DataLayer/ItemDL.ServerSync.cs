/*
 * Reads item rows and their size rows from MySQL and posts them to a web endpoint as JSON.
 * insertItemDataToServer takes a table of item rows, such as one from ReadItemsByDate, and splits
 * it into batches sized from the company INI file. It turns each row into a SyncModels.ItemList,
 * fetching that item's sizes through ReadItemSizeByItemId, and posts each batch through
 * webPostMethod. The first batch's URL carries deleteflag=T and every later batch carries
 * deleteflag=F. The read methods report errors in a message box and the exception log and then
 * return null. webPostMethod can also save a PDF reply to disk instead of returning text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Net;
using System.IO;
using System.Windows.Forms;
using ClassLibrary1;
using SyncModels;
using System.Web.Script.Serialization;
namespace ABM6_Item.DataLayer
{
    public partial class ItemDL : baseItem
    {
        /// <summary>
        /// Rows are chosen by IM_ItemId only, and IM_ModifiedDate only sets the order, which is
        /// ascending. On any failure, including a null ItemIds, the method shows a message box,
        /// writes the exception log and returns null, so callers must test for null.
        /// </summary>
        public DataTable ReadItemsByDate(string ItemIds)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                string strQry = "";
                DataTable dt = new DataTable();

                MySqlCommand cmd = new MySqlCommand();
                // Each id becomes its own parameter, so the id text is never placed in the SQL.
                // For example, "'5', 7" splits into "'5'" and " 7", which bind as @id0="5" and
                // @id1="7". Whitespace is trimmed before quotes, so "' 5 '" keeps its inner spaces
                // as " 5 ". An empty ItemIds still gives one parameter, with an empty value.
                string[] ids = ItemIds.Split(',');
                List<string> paramNames = new List<string>();
                for (int i = 0; i < ids.Length; i++)
                {
                    paramNames.Add("@id" + i);
                    cmd.Parameters.AddWithValue("@id" + i, ids[i].Trim().Trim('\'', '"'));
                }

                // The placeholders join into a list such as IN ( @id0,@id1), so the parameter
                // count always equals the number of comma-separated pieces.
                strQry = " SELECT * FROM `items`  where IM_ItemId in ( " + string.Join(",", paramNames) + ") ";
                strQry += "  order by IM_ModifiedDate ";

                cmd.CommandText = strQry;
                cmd.Connection = cn;
                MySqlDataAdapter adp = new MySqlDataAdapter(cmd);
                adp.Fill(dt);
                cn.Close();
                return dt;
            }
            catch (Exception ex)
            {
                // GetType().Name gives the runtime class name, so the text reads like "Err ~
                // ItemDL ~  ReadItemsByDate()  :   <message> Source : <source>".
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Returns every item_size row for one item. insertItemDataToServer calls it once per item
        /// row to fill SizeDetail. On error it returns null after the same message box and log
        /// entry as ReadItemsByDate.
        /// </summary>
        public DataTable ReadItemSizeByItemId(long ItemId)
        {
            try
            {

                cn = objCmp.ConnectForReader(1);
                string strQry = "";
                DataTable dt = new DataTable();

                // ItemId is a long, so the concatenated value is only digits with an optional
                // minus sign.
                strQry = " SELECT * FROM `item_size` where IM_ItemId = " + ItemId + " ";

                MySqlDataAdapter adp = new MySqlDataAdapter(strQry, cn);
                adp.Fill(dt);
                cn.Close();
                return dt;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        //it is used for send server
        public int insertItemDataToServer(DataTable dt, string URL)
        {
            try
            {
                // The batch size is read from oGlobal.CompanyIni through
                // INIAccess.INIRead("Common", "breacknumber", "100") and parsed as an int. A
                // non-numeric value makes int.Parse throw. A value of 0 makes the modulo below
                // throw DivideByZeroException. Both cases land in the catch, which returns 0
                // before anything is posted.
                int breack = int.Parse(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "breacknumber", "100"));

                int count = 1;
                // count is the number of batches, rounded up. With a batch size of 100, 250 rows
                // give 250 % 100 = 50 > 0, so count = 2 + 1 = 3, and 200 rows give count = 2. An
                // empty table gives count = 0, so nothing is posted and the method still returns
                // 1.
                if (dt.Rows.Count % breack > 0)
                {
                    count = (dt.Rows.Count / breack) + 1;
                }
                else
                {
                    count = dt.Rows.Count / breack;
                }

                for (int i = 0; i < count; i++)
                {
                    // tot is the exclusive end row of batch i, capped at the row count. For 250
                    // rows in batches of 100, batch 2 covers rows 200 to 249 because tot = 300 is
                    // cut to 250.
                    int tot = breack * (i + 1);
                    if (tot > dt.Rows.Count)
                        tot = dt.Rows.Count;


                    List<SyncModels.ItemList> its = new List<SyncModels.ItemList>();
                    for (int p = i * breack; p < tot; p++)
                    {
                        SyncModels.ItemList it = new SyncModels.ItemList();
                        // IM_ItemId, IM_MacId, IM_RecId, IM_UserId, IM_GrpNo and IM_SubGrpNo are
                        // parsed without an empty check. A NULL or blank value in any of them
                        // throws, the catch returns 0, and any batches already posted stay posted.
                        it.itemmaster.IM_ItemId = long.Parse(dt.Rows[p]["IM_ItemId"].ToString());
                        it.itemmaster.IM_MacId = Convert.ToInt32(dt.Rows[p]["IM_MacId"].ToString());
                        it.itemmaster.IM_RecId = Convert.ToInt32(dt.Rows[p]["IM_RecId"].ToString());
                        it.itemmaster.IM_UserId = Convert.ToInt32(dt.Rows[p]["IM_UserId"].ToString());
                        it.itemmaster.IM_ItemCode = dt.Rows[p]["IM_ItemCode"].ToString();
                        it.itemmaster.IM_ItemName = dt.Rows[p]["IM_ItemName"].ToString();
                        it.itemmaster.IM_Year = dt.Rows[p]["IM_Year"].ToString();
                        it.itemmaster.IM_ItemAlias = dt.Rows[p]["IM_ItemAlias"].ToString();
                        it.itemmaster.IM_ItemDesc = dt.Rows[p]["IM_ItemDesc"].ToString();
                        it.itemmaster.IM_Prefix = dt.Rows[p]["IM_Prefix"].ToString();
                        it.itemmaster.IM_GrpNo = Convert.ToInt32(dt.Rows[p]["IM_GrpNo"].ToString());
                        it.itemmaster.IM_SubGrpNo = Convert.ToInt32(dt.Rows[p]["IM_SubGrpNo"].ToString());
                        it.itemmaster.IM_Flag = dt.Rows[p]["IM_Flag"].ToString();

                        // DBNull.ToString() is "", so a NULL column fails these guards and skips
                        // conversion. IM_Opening and IM_PcsPerCarton then fall back to 0. Guarded
                        // columns that have no else branch are left unassigned here.
                        if (dt.Rows[p]["IM_Opening"].ToString() != "" && dt.Rows[p]["IM_Opening"] != null)
                        {
                            it.itemmaster.IM_Opening = Convert.ToDouble(dt.Rows[p]["IM_Opening"]);
                        }
                        else
                            it.itemmaster.IM_Opening = 0.0;

                        if (dt.Rows[p]["IM_PcsPerCarton"].ToString() != "" && dt.Rows[p]["IM_PcsPerCarton"] != null)
                        {
                            it.itemmaster.IM_PcsPerCarton = Convert.ToInt32(dt.Rows[p]["IM_PcsPerCarton"]);
                        }
                        else
                            it.itemmaster.IM_PcsPerCarton = 0;

                        if (dt.Rows[p]["IM_Closing"].ToString() != "" && dt.Rows[p]["IM_Closing"] != null)
                        {
                            it.itemmaster.IM_Closing = Convert.ToDouble(dt.Rows[p]["IM_Closing"].ToString());
                        }

                        if (dt.Rows[p]["IM_ReOrderLevel"].ToString() != "" && dt.Rows[p]["IM_ReOrderLevel"] != null)
                        {
                            it.itemmaster.IM_ReOrderLevel = Convert.ToDouble(dt.Rows[p]["IM_ReOrderLevel"].ToString());
                        }

                        if (dt.Rows[p]["IM_UnitId"].ToString() != "" && dt.Rows[p]["IM_UnitId"] != null)
                        {
                            it.itemmaster.IM_UnitId = Convert.ToInt32(dt.Rows[p]["IM_UnitId"].ToString());
                        }

                        if (dt.Rows[p]["IM_PRate1"] != null && dt.Rows[p]["IM_PRate1"].ToString() != "")
                        {
                            it.itemmaster.IM_PRate1 = Convert.ToDouble(dt.Rows[p]["IM_PRate1"].ToString());
                        }

                        if (dt.Rows[p]["IM_PRate2"] != null && dt.Rows[p]["IM_PRate2"].ToString() != "")
                        {
                            it.itemmaster.IM_PRate2 = Convert.ToDouble(dt.Rows[p]["IM_PRate2"].ToString());
                        }

                        if (dt.Rows[p]["IM_PRate3"] != null && dt.Rows[p]["IM_PRate3"].ToString() != "")
                        {
                            it.itemmaster.IM_PRate3 = Convert.ToDouble(dt.Rows[p]["IM_PRate3"].ToString());
                        }

                        if (dt.Rows[p]["IM_PRate4"] != null && dt.Rows[p]["IM_PRate4"].ToString() != "")
                        {
                            it.itemmaster.IM_PRate4 = Convert.ToDouble(dt.Rows[p]["IM_PRate4"].ToString());

                        }
                        if (dt.Rows[p]["IM_SRate1"] != null && dt.Rows[p]["IM_SRate1"].ToString() != "")
                        {
                            it.itemmaster.IM_SRate1 = Convert.ToDouble(dt.Rows[p]["IM_SRate1"].ToString());

                        }
                        if (dt.Rows[p]["IM_SRate2"] != null && dt.Rows[p]["IM_SRate2"].ToString() != "")
                        {
                            it.itemmaster.IM_SRate2 = Convert.ToDouble(dt.Rows[p]["IM_SRate2"].ToString());
                        }
                        it.itemmaster.IM_Packing = dt.Rows[p]["IM_Packing"].ToString();

                        // Dates are turned into text by ToString() and parsed back by
                        // Convert.ToDateTime, both using the current culture.
                        if (dt.Rows[p]["IM_ExpDate"].ToString() != "" && dt.Rows[p]["IM_ExpDate"] != null)
                        {
                            it.itemmaster.IM_ExpDate = Convert.ToDateTime(dt.Rows[p]["IM_ExpDate"].ToString());
                        }
                        if (dt.Rows[p]["IM_EntryDate"].ToString() != "" && dt.Rows[p]["IM_EntryDate"] != null)
                        {
                            it.itemmaster.IM_EntryDate = Convert.ToDateTime(dt.Rows[p]["IM_EntryDate"].ToString());
                        }
                        if (dt.Rows[p]["IM_ModifiedDate"].ToString() != "" && dt.Rows[p]["IM_ModifiedDate"] != null)
                        {
                            it.itemmaster.IM_ModifiedDate = Convert.ToDateTime(dt.Rows[p]["IM_ModifiedDate"].ToString());
                        }
                        if (dt.Rows[p]["IM_MfgDate"].ToString() != "" && dt.Rows[p]["IM_MfgDate"] != null)
                        {
                            it.itemmaster.IM_MfgDate = Convert.ToDateTime(dt.Rows[p]["IM_MfgDate"].ToString());
                        }
                        if (dt.Rows[p]["IM_BrandId"].ToString() != "" && dt.Rows[p]["IM_BrandId"] != null)
                        {
                            it.itemmaster.IM_BrandId = Convert.ToInt64(dt.Rows[p]["IM_BrandId"].ToString());
                        }
                        // An empty IM_DeliveryDate is sent as the current local time rather than
                        // left unset.
                        if (dt.Rows[p]["IM_DeliveryDate"].ToString() != "" && dt.Rows[p]["IM_DeliveryDate"] != null)
                        {
                            it.itemmaster.IM_DeliveryDate = Convert.ToDateTime(dt.Rows[p]["IM_DeliveryDate"].ToString());
                        }
                        else
                            it.itemmaster.IM_DeliveryDate = DateTime.Now;
                        if (dt.Rows[p]["IM_Status"].ToString() != "" && dt.Rows[p]["IM_Status"] != null)
                        {
                            it.itemmaster.IM_Status = dt.Rows[p]["IM_Status"].ToString();
                        }

                        if (dt.Rows[p]["IM_TFDisplay"].ToString() != "" && dt.Rows[p]["IM_TFDisplay"] != null)
                        {
                            it.itemmaster.IM_TFDisplay = dt.Rows[p]["IM_TFDisplay"].ToString();
                        }

                        it.itemmaster.IM_Composition = dt.Rows[p]["IM_Composition"].ToString();
                        it.itemmaster.IM_ItemNumber = dt.Rows[p]["IM_ItemNumber"].ToString() ;
                        if (dt.Rows[p]["IM_ItemNo"].ToString() != "" && dt.Rows[p]["IM_ItemNo"] != null)
                        {
                            it.itemmaster.IM_ItemNo = Convert.ToInt32(dt.Rows[p]["IM_ItemNo"].ToString());
                        }
                        if (dt.Rows[p]["IM_Vat"].ToString() != "" && dt.Rows[p]["IM_Vat"] != null)
                        {
                            it.itemmaster.IM_Vat = Convert.ToDouble(dt.Rows[p]["IM_Vat"].ToString());
                        }
                        if (dt.Rows[p]["IM_AddTax"].ToString() != "" && dt.Rows[p]["IM_AddTax"] != null)
                        {
                            it.itemmaster.IM_AddTax = Convert.ToDouble(dt.Rows[p]["IM_AddTax"].ToString());
                        }
                        // From here on, empty or NULL text columns are sent as "".
                        if (dt.Rows[p]["IM_Extra1"].ToString() != "" && dt.Rows[p]["IM_Extra1"] != null)
                        {
                            it.itemmaster.IM_Extra1 = dt.Rows[p]["IM_Extra1"].ToString();
                        }
                        else
                            it.itemmaster.IM_Extra1 = "";
                        if (dt.Rows[p]["IM_Extra2"].ToString() != "" && dt.Rows[p]["IM_Extra2"] != null)
                        {
                            it.itemmaster.IM_Extra2 = dt.Rows[p]["IM_Extra2"].ToString();
                        }
                        else
                            it.itemmaster.IM_Extra2 = "";
                        if (dt.Rows[p]["IM_Extra3"].ToString() != "" && dt.Rows[p]["IM_Extra3"] != null)
                        {
                            it.itemmaster.IM_Extra3 = dt.Rows[p]["IM_Extra3"].ToString();
                        }
                        else
                            it.itemmaster.IM_Extra3 = "";
                        if (dt.Rows[p]["IM_Extra4"].ToString() != "" && dt.Rows[p]["IM_Extra4"] != null)
                        {
                            it.itemmaster.IM_Extra4 = dt.Rows[p]["IM_Extra4"].ToString();
                        }
                        else
                            it.itemmaster.IM_Extra4 = "";
                        if (dt.Rows[p]["IM_Extra5"].ToString() != "" && dt.Rows[p]["IM_Extra5"] != null)
                        {
                            it.itemmaster.IM_Extra5 = dt.Rows[p]["IM_Extra5"].ToString();
                        }
                        else
                            it.itemmaster.IM_Extra5 = "";
                        if (dt.Rows[p]["IM_Remark3"].ToString() != "" && dt.Rows[p]["IM_Remark3"] != null)
                        {
                            it.itemmaster.IM_Remark3 = dt.Rows[p]["IM_Remark3"].ToString();
                        }
                        else
                            it.itemmaster.IM_Remark3 = "";
                        if (dt.Rows[p]["IM_ItemNumber"].ToString() != "" && dt.Rows[p]["IM_ItemNumber"] != null)
                        {
                            it.itemmaster.IM_ItemNumber = dt.Rows[p]["IM_ItemNumber"].ToString();
                        }
                        else
                            it.itemmaster.IM_ItemNumber = "";
                        if (dt.Rows[p]["IM_HSNCode"].ToString() != "" && dt.Rows[p]["IM_HSNCode"] != null)
                        {
                            it.itemmaster.IM_HSNCode = dt.Rows[p]["IM_HSNCode"].ToString();
                        }
                        else
                            it.itemmaster.IM_HSNCode = "";
                        // Like the guarded fields, IM_HSNId is only converted when its text is
                        // non-empty.
                        if (dt.Rows[p]["IM_HSNId"] != null && dt.Rows[p]["IM_HSNId"].ToString() != "")
                        {
                            it.itemmaster.IM_HSNId = Convert.ToInt64(dt.Rows[p]["IM_HSNId"].ToString());
                        }
                        it.itemmaster.IM_Remark1 = dt.Rows[p]["IM_Remark1"].ToString();
                        it.itemmaster.IM_Remark2 = dt.Rows[p]["IM_Remark2"].ToString();
                        it.itemmaster.IM_ItemDesc1 = dt.Rows[p]["IM_ItemDesc1"].ToString();
                        it.itemmaster.IM_ItemDesc2 = dt.Rows[p]["IM_ItemDesc2"].ToString();
                        it.itemmaster.IM_ItemDesc3 = dt.Rows[p]["IM_ItemDesc3"].ToString();

                        if (dt.Rows[p]["IM_MRP"].ToString() != "" && dt.Rows[p]["IM_MRP"] != null)
                        {
                            it.itemmaster.IM_MRP = Convert.ToDouble(dt.Rows[p]["IM_MRP"].ToString());
                        }
                        if (dt.Rows[p]["IM_ItemDiscPer"].ToString() != "" && dt.Rows[p]["IM_ItemDiscPer"] != null)
                        {
                            it.itemmaster.IM_ItemDiscPer = Convert.ToDouble(dt.Rows[p]["IM_ItemDiscPer"].ToString());
                        }
                        if (dt.Rows[p]["IM_ImagesName"].ToString() != "" && dt.Rows[p]["IM_ImagesName"] != null)
                        {
                            it.itemmaster.IM_ImagesName = dt.Rows[p]["IM_ImagesName"].ToString();
                        }
                        else
                            it.itemmaster.IM_ImagesName = "";

                        // Sizes are fetched with one item_size query per item row. If that read
                        // fails it returns null, so dts.Rows throws and the catch ends the whole
                        // send with 0.
                        DataTable dts = ReadItemSizeByItemId(it.itemmaster.IM_ItemId);

                        for (int k = 0; k < dts.Rows.Count; k++)
                        {
                            SyncModels.ItemList.ItemSize sg = new SyncModels.ItemList.ItemSize();
                            // IM_ItemId and IM_SizeId in each size row must parse as long. The
                            // three rates are converted only when their text is non-empty.
                            sg.IM_ItemId = long.Parse(dts.Rows[k]["IM_ItemId"].ToString());
                            sg.IM_SizeId = long.Parse(dts.Rows[k]["IM_SizeId"].ToString());
                            sg.IM_Size = dts.Rows[k]["IM_Size"].ToString();

                            if (dts.Rows[k]["IM_SRate"] != null && dts.Rows[k]["IM_SRate"].ToString() != "")
                            {
                                sg.IM_SRate = Convert.ToDouble(dts.Rows[k]["IM_SRate"].ToString());
                                
                            }
                                
                            if (dts.Rows[k]["IM_SRate2"] != null && dts.Rows[k]["IM_SRate2"].ToString() != "")
                            {
                                sg.IM_SRate2 = Convert.ToDouble(dts.Rows[k]["IM_SRate2"].ToString());
                            }
                                
                            if (dts.Rows[k]["IM_PRate"] != null && dts.Rows[k]["IM_PRate"].ToString() != "")
                            {
                                sg.IM_PRate = Convert.ToDouble(dts.Rows[k]["IM_PRate"].ToString());
                            }
                            it.SizeDetail.Add(sg);
                        }

                        its.Add(it);
                    }

                    // Each batch is serialized separately, so one POST body holds at most breack
                    // items together with their sizes.
                    var json_serializer = new JavaScriptSerializer();
                    string jsondata = json_serializer.Serialize(its);

                    string postURL = URL;
                    // Only the first batch (i == 0) gets deleteflag=T. The flag is appended with
                    // '&', so URL must already hold a query string. For example, a URL ending in
                    // "?x=1" makes the first post go to "...?x=1&deleteflag=T" and later ones to
                    // "...?x=1&deleteflag=F".
                    if (i == 0)
                        postURL += "&deleteflag=T";
                    else
                        postURL += "&deleteflag=F";
                    // The reply is not inspected. webPostMethod returns error text instead of
                    // throwing, so a failed post shows its message box and the loop moves on to
                    // the next batch. The method still returns 1 in that case.
                    string json_ret = webPostMethod(jsondata, postURL, "","");
                }

                return 1;

            }
            catch (Exception ex)
            {
                // Unlike the read methods, this catch only shows the message and writes nothing to
                // the exception log.
                MessageBox.Show(ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Sends postData as a UTF-8 POST body to URL and returns the reply text. When strtype is
        /// exactly "PRINT" (case-sensitive), the reply is instead saved as strbillno.pdf and
        /// opened, and the method returns "". On any error it shows a message box and returns
        /// ex.Message, so callers cannot tell error text from a reply by type. Errors include a
        /// non-success HTTP status, which makes GetResponse throw a WebException.
        /// </summary>
        public string webPostMethod(string postData, string URL,string strtype, string strbillno)
        {
            // Declared outside the try so that the catch can close a response that was already
            // received.
            WebResponse response = null;
            try
            {
                string json_ret = "";

                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(URL);

                req.Method = "POST";
                // The body is the raw postData text. The form content type is only a header, and
                // nothing is URL-encoded here.
                req.ContentType = "application/x-www-form-urlencoded";
                req.Accept = "/";
                req.Credentials = CredentialCache.DefaultCredentials;
                req.UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 7.1; Trident/5.0)";

                var data = Encoding.UTF8.GetBytes(postData);
                // ContentLength must be the UTF-8 byte count, not the string length. For example,
                // "é" is one char but two bytes.
                req.ContentLength = data.Length;
                //connect and write data to the server.
                var stream = req.GetRequestStream();

                stream.Write(data, 0, data.Length);
                stream.Close();
                //get the response from the server. 
                response = req.GetResponse();
                stream = response.GetResponseStream();
                if (strtype == "PRINT")
                {
                    // The folder defaults to EwayBill under the startup folder. A non-null
                    // oGlobal.EwayPath replaces it as-is, so it must end with a path separator.
                    // The folder is not created, so a missing folder makes WriteAllBytes throw
                    // into the catch.
                    String path = Application.StartupPath + @"\EwayBill\";
                    if (oGlobal.EwayPath != null)
                    { path = oGlobal.EwayPath; }
                    // For example, EwayPath "D:\Bills" and strbillno "12" give "D:\Bills12.pdf",
                    // not a file inside Bills.
                    string strFilepath = path + strbillno + ".pdf";                    
                    BinaryReader br = new BinaryReader(stream);
                    // The whole response is read to its end, so a missing Content-Length header
                    // does not matter.
                    MemoryStream ms = new MemoryStream();
                    br.BaseStream.CopyTo(ms);
                    Byte[] byte1 = ms.ToArray();
                    File.WriteAllBytes(strFilepath, byte1);
                    // Process.Start on a .pdf path opens it with the program Windows associates
                    // with that file type.
                    System.Diagnostics.Process.Start(strFilepath);
                }
                else
                {
                    StreamReader reader = new StreamReader(stream);
                    //Here the httpwebrequest object content is 
                    //Json text, then read it to end.
                    json_ret = reader.ReadToEnd();
                    reader.Close();
                }

                // In PRINT mode no StreamReader was created, so this Close releases the response
                // stream there. In the other branch, reader.Close() has already closed it.
                stream.Close();
                response.Close();
                return json_ret;
            }
            catch (Exception ex)
            {
                // response is still null if GetResponse itself threw, so it is closed only when a
                // reply had actually arrived.
                if (response != null) response.Close();
                MessageBox.Show(ex.Message);
                return ex.Message;
            }


        }

    }
}

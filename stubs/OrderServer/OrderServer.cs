// Stand-in for the online order server that the online order screens call (the screens name it by
// the company's [setting] Server / WebUrl, then ABM6/PHP/v0/<page>.php). No such server can be had
// here, so this small HTTP server keeps the orders in a JSON file and answers the pages the screens
// call: orders.php (the order list with its quantities), order_by_id.php?om_id= (one order with its
// lines), order_upd_reference.php (the quantities a saved bill took from an order) and
// order_del_reference.php (a deleted bill gives them back).
// The file holds {"orders": [order with "orderdetails": [lines]], "references": [...]}; orders
// come into it from outside (the server's own order entry is not part of this program).
// It stands in too for the other pages of the company's server that the program calls, keeping
// in the same file what they are sent: customers.php, agents.php and accountuser_insert.php (the
// accounts and users the sync posts, given back on a GET); at the company's WebURLWay, the e-way
// bill pages (ewayautapi1.php a token, ewaybillapi1.php a bill's number and validity,
// ewaygetapi1.php the bill kept, ewayprintapi1.php its print as a PDF, ewaybillapicancel1.php its
// cancel) and the e-invoice pages (einvautapi1.php a token, einvbillapi1.php an IRN,
// einvcancel.php its cancel); and the SMS gateway of [Common] SMSGateway (api/sendsms.jsp,
// WebServiceSMS.aspx), which keeps the messages and answers "OK". Replies are shaped as the
// callers read them.
// Run: mono OrderServer.exe <port> <orders.json>
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;

namespace OrderServer
{
    public partial class OrderServer : IDisposable
    {
        readonly string file;
        readonly HttpListener listener = new HttpListener();
        readonly JavaScriptSerializer json = new JavaScriptSerializer();
        readonly object sync = new object();

        public OrderServer(string dataFile) { file = dataFile; }

        /// <summary>Listens on the prefix (e.g. http://127.0.0.1:18770/) on a background thread.</summary>
        public void Start(string prefix)
        {
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose() { try { listener.Close(); } catch (ObjectDisposedException) { } }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch (HttpListenerException) { return; } catch (ObjectDisposedException) { return; }
                string reply;
                int status = 200;
                try
                {
                    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    // A GET carries its fields in its query (E-way Testing's e-invoice token).
                    if (ctx.Request.HttpMethod == "GET" && body == "") body = ctx.Request.Url.Query.TrimStart('?');
                    lock (sync) reply = Answer(ctx.Request.Url.AbsolutePath, ctx.Request.QueryString, body, ctx.Request.HttpMethod);
                    if (reply == null) { status = 404; reply = "not found"; }
                }
                catch (Exception ex) { status = 500; reply = ex.Message; }
                byte[] data = Encoding.UTF8.GetBytes(reply);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "application/json; charset=utf-8";
                if (reply.StartsWith("%PDF"))
                {
                    // The print's caller reads as many bytes as the length the reply gives.
                    ctx.Response.ContentType = "application/pdf";
                    ctx.Response.ContentLength64 = data.Length;
                }
                ctx.Response.OutputStream.Write(data, 0, data.Length);
                ctx.Response.Close();
            }
        }

        string Answer(string path, NameValueCollection query, string body, string method)
        {
            var store = Load();
            var orders = List(store, "orders");
            var refs = List(store, "references");
            string orderId = query["om_id"];
            string page = path.Substring(path.LastIndexOf('/') + 1);
            string other = Other(store, page, body, method);
            if (other != null)
            {
                File.WriteAllText(file, json.Serialize(store));
                return other;
            }
            switch (page)
            {
                case "orders.php":
                    return json.Serialize(orders.Select(o => Summary(o, refs)).ToList());
                case "order_by_id.php":
                    return json.Serialize(orders.FirstOrDefault(o => Text(o, "om_id") == orderId));
                case "order_upd_reference.php":
                    var posted = List((Dictionary<string, object>)json.DeserializeObject(body), "orders_data");
                    // A bill saved again reports all its lines again: its earlier references go.
                    refs.RemoveAll(r => posted.Any(p => Text(p, "refid") == Text(r, "refid") && Text(p, "reftype") == Text(r, "reftype")));
                    refs.AddRange(posted);
                    store["references"] = refs;
                    File.WriteAllText(file, json.Serialize(store));
                    return json.Serialize(new { status = "success", count = posted.Count });
                case "order_del_reference.php":
                    // A deleted bill: the references it made go, and the order is pending again.
                    var gone = List((Dictionary<string, object>)json.DeserializeObject(body), "orders_data");
                    int removed = refs.RemoveAll(r => gone.Any(g => Text(g, "refid") == Text(r, "refid") && Text(g, "reftype") == Text(r, "reftype") && Text(g, "orderid") == Text(r, "orderid")));
                    store["references"] = refs;
                    File.WriteAllText(file, json.Serialize(store));
                    return json.Serialize(new { status = "success", count = removed });
            }
            return null;
        }

        /// <summary>The list row of an order: its header and the quantities its lines and references add up to.</summary>
        static Dictionary<string, object> Summary(Dictionary<string, object> order, List<Dictionary<string, object>> refs)
        {
            var lines = List(order, "orderdetails");
            var taken = refs.Where(r => Text(r, "orderid") == Text(order, "om_id")).ToList();
            double total = lines.Sum(l => Num(l, "ot_qty"));
            double refQty = taken.Sum(r => Num(r, "refqty"));
            double pending = lines.Sum(l => Math.Max(0, Num(l, "ot_qty") - taken.Where(r => Text(r, "itemid") == Text(l, "ot_itemid")).Sum(r => Num(r, "refqty"))));
            var row = new Dictionary<string, object>();
            foreach (string k in new[] { "om_id", "om_no", "om_date", "om_custid", "om_custname", "om_agentid", "om_agentname", "om_transportid", "om_transport", "om_deliverytype", "om_approved" })
                row[k] = Text(order, k);
            row["om_noofitems"] = lines.Count;
            row["om_totalqty"] = total;
            row["om_refqty"] = refQty;
            row["om_pendingqty"] = pending;
            row["om_orderamt"] = lines.Sum(l => Num(l, "ot_amt"));
            row["om_cleared"] = pending > 0 ? "F" : "T";
            return row;
        }

        Dictionary<string, object> Load()
        {
            if (!File.Exists(file)) return new Dictionary<string, object>();
            return (Dictionary<string, object>)json.DeserializeObject(File.ReadAllText(file)) ?? new Dictionary<string, object>();
        }

        static List<Dictionary<string, object>> List(Dictionary<string, object> d, string key)
        {
            object v;
            if (d == null || !d.TryGetValue(key, out v) || !(v is IEnumerable)) return new List<Dictionary<string, object>>();
            return ((IEnumerable)v).OfType<Dictionary<string, object>>().ToList();
        }

        static string Text(Dictionary<string, object> d, string key)
        {
            object v;
            return d.TryGetValue(key, out v) && v != null ? Convert.ToString(v, CultureInfo.InvariantCulture) : "";
        }

        static double Num(Dictionary<string, object> d, string key)
        {
            double n;
            return double.TryParse(Text(d, key), NumberStyles.Any, CultureInfo.InvariantCulture, out n) ? n : 0;
        }

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 18770;
            string data = args.Length > 1 ? args[1] : "orders.json";
            using (var server = new OrderServer(data))
            {
                server.Start("http://127.0.0.1:" + port + "/");
                Console.WriteLine("Order server on http://127.0.0.1:" + port + "/ with " + Path.GetFullPath(data));
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}

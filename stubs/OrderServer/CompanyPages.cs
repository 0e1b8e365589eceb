// Stand-in for the other pages of the company's server that the program calls (the sync pages
// under ABM6/PHP/v0, the e-way bill and e-invoice pages at the company's WebURLWay) and for the
// SMS gateway of [Common] SMSGateway. No such server can be had here: each page keeps what it is
// sent in the order server's file and answers in the shape its caller reads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace OrderServer
{
    public partial class OrderServer
    {
        const string Stamp = "yyyy-MM-dd HH:mm:ss";

        /// <summary>The answer of a page other than the order pages, or null for none of them.</summary>
        string Other(Dictionary<string, object> store, string page, string body, string method)
        {
            switch (page)
            {
                case "customers.php":
                case "agents.php":
                    // The sync posts a JSON list of accounts (accountmaster, accountdetails, ...):
                    // each is kept under its account id; a GET gives them back.
                    if (method == "GET") return json.Serialize(List(store, page));
                    var accounts = json.DeserializeObject(body) as IEnumerable;
                    var kept = List(store, page);
                    int n = 0;
                    foreach (var a in (accounts ?? new object[0]).OfType<Dictionary<string, object>>())
                    {
                        kept.RemoveAll(k => Text(Master(k), "AM_AccId") == Text(Master(a), "AM_AccId"));
                        kept.Add(a);
                        n++;
                    }
                    store[page] = kept;
                    return json.Serialize(new { status = "success", count = n });
                case "accountuser_insert.php":
                    if (method == "GET") return json.Serialize(List(store, "users"));
                    var user = (Dictionary<string, object>)json.DeserializeObject(body);
                    var users = List(store, "users");
                    users.RemoveAll(u => Text(u, "au_accid") == Text(user, "au_accid"));
                    users.Add(user);
                    store["users"] = users;
                    return json.Serialize(new { status = "success", count = 1 });
                case "sendsms.jsp":
                case "WebServiceSMS.aspx":
                    var f = Form(body, true);
                    var sms = List(store, "sms");
                    sms.Add(new Dictionary<string, object> { { "mobile", f["mobiles"] ?? f["mobilenumber"] }, { "message", f["sms"] ?? f["message"] }, { "user", f["user"] ?? f["User"] }, { "sent", DateTime.Now.ToString(Stamp) } });
                    store["sms"] = sms;
                    return "OK";
                case "ewayautapi1.php":
                case "einvautapi1.php":
                    return Token(store, Form(body, false), page == "einvautapi1.php");
                case "ewaybillapi1.php":
                case "ewaygetapi1.php":
                case "ewayprintapi1.php":
                case "ewaybillapicancel1.php":
                    return EwayBill(store, page, Form(body, false));
                case "einvbillapi1.php":
                case "einvcancel.php":
                    return EInvoice(store, page, Form(body, false));
            }
            return null;
        }

        /// <summary>
        /// The fields of a posted form. The e-way and e-invoice callers join raw text (json1 holds
        /// JSON as it is), so those fields are split on '&' and '=' without decoding.
        /// </summary>
        static NameValueCollection Form(string body, bool decode)
        {
            var f = new NameValueCollection();
            foreach (string part in body.Split('&'))
            {
                int eq = part.IndexOf('=');
                if (eq <= 0) continue;
                string v = part.Substring(eq + 1);
                f[part.Substring(0, eq)] = decode ? WebUtility.UrlDecode(v) : v;
            }
            return f;
        }

        /// <summary>A new token for a GSTIN, valid six hours, kept for the pages that check it.</summary>
        string Token(Dictionary<string, object> store, NameValueCollection f, bool einvoice)
        {
            // The GET of E-way Testing names the GSTIN Gstin.
            if (string.IsNullOrEmpty(f["gstno"] = f["gstno"] ?? f["Gstin"]))
                return einvoice ? json.Serialize(new { Status = "0", ErrorDetails = "gstno missing" }) : json.Serialize(new { status_cd = "0", error = "gstno missing" });
            string token = Guid.NewGuid().ToString("N");
            string expiry = DateTime.Now.AddHours(6).ToString(Stamp);
            var tokens = List(store, "tokens");
            tokens.Add(new Dictionary<string, object> { { "token", token }, { "gstno", f["gstno"] }, { "expiry", expiry } });
            store["tokens"] = tokens;
            // The e-way caller takes the token from the 28th character to the next quote.
            return einvoice ? json.Serialize(new { Status = "1", Data = new { AuthToken = token, TokenExpiry = expiry } })
                : "{\"status_cd\":\"1\",\"access\":\"" + token + "\",\"expiry\":\"" + expiry + "\"}";
        }

        bool TokenValid(Dictionary<string, object> store, NameValueCollection f)
        {
            return List(store, "tokens").Any(t => Text(t, "token") == f["token"] && Text(t, "gstno") == f["gstno"]
                && string.CompareOrdinal(Text(t, "expiry"), DateTime.Now.ToString(Stamp)) > 0);
        }

        object Json1(NameValueCollection f)
        {
            try { return json.DeserializeObject(f["json1"] ?? ""); }
            catch (ArgumentException) { return null; }
        }

        string EwayError(string error) { return json.Serialize(new { status_cd = "0", error = error }); }

        string EwayBill(Dictionary<string, object> store, string page, NameValueCollection f)
        {
            if (!TokenValid(store, f)) return EwayError("invalid token");
            var bills = List(store, "ewaybills");
            store["ewaybills"] = bills;
            var posted = Json1(f) as Dictionary<string, object>;
            if (page == "ewaybillapi1.php")
            {
                if (posted == null) return EwayError("invalid json1");
                // Valid a day for each 200 km begun, to the end of that day.
                double km;
                double.TryParse(Text(posted, "transDistance"), NumberStyles.Any, CultureInfo.InvariantCulture, out km);
                DateTime now = DateTime.Now;
                long no = 391000000001 + bills.Count;
                var bill = new Dictionary<string, object> { { "ewayBillNo", no }, { "ewayBillDate", now.ToString(Stamp) },
                    { "validUpto", now.Date.AddDays(Math.Max(1, Math.Ceiling(km / 200))).AddSeconds(-1).ToString(Stamp) },
                    { "invoiceno", f["invoiceno"] }, { "gstno", f["gstno"] }, { "status", "ACT" }, { "bill", posted } };
                bills.Add(bill);
                return json.Serialize(new { status_cd = "1", data = new { ewayBillNo = no, ewayBillDate = bill["ewayBillDate"], validUpto = bill["validUpto"] } });
            }
            string wanted = page == "ewaygetapi1.php" ? f["ewayno"]
                : page == "ewaybillapicancel1.php" ? Text(posted ?? new Dictionary<string, object>(), "ewbNo")
                : Text(Data(posted), "ewayBillNo");
            var found = bills.FirstOrDefault(b => Text(b, "ewayBillNo") == wanted && Text(b, "gstno") == f["gstno"]);
            if (found == null) return EwayError("e-way bill " + wanted + " not found");
            if (page == "ewaygetapi1.php") return json.Serialize(new { status_cd = "1", data = found });
            if (page == "ewayprintapi1.php") return Pdf("E-Way Bill " + wanted, found);
            if (Text(found, "status") == "CNL") return EwayError("e-way bill " + wanted + " already cancelled");
            found["status"] = "CNL";
            found["cancelDate"] = DateTime.Now.ToString(Stamp);
            found["cancelRsnCode"] = Text(posted, "cancelRsnCode");
            found["cancelRmrk"] = Text(posted, "cancelRmrk");
            return json.Serialize(new { status_cd = "1", data = new { ewayBillNo = wanted, cancelDate = found["cancelDate"] } });
        }

        static Dictionary<string, object> Master(Dictionary<string, object> account)
        {
            object m;
            return account.TryGetValue("accountmaster", out m) && m is Dictionary<string, object> ? (Dictionary<string, object>)m : account;
        }

        static Dictionary<string, object> Data(Dictionary<string, object> reply)
        {
            object d;
            return reply != null && reply.TryGetValue("data", out d) && d is Dictionary<string, object> ? (Dictionary<string, object>)d : new Dictionary<string, object>();
        }

        string EInvoice(Dictionary<string, object> store, string page, NameValueCollection f)
        {
            if (!TokenValid(store, f)) return json.Serialize(new { Status = "0", ErrorDetails = "invalid token" });
            var invoices = List(store, "einvoices");
            store["einvoices"] = invoices;
            var posted = Json1(f) as Dictionary<string, object>;
            if (posted == null) return json.Serialize(new { Status = "0", ErrorDetails = "invalid json1" });
            if (page == "einvcancel.php")
            {
                var inv = invoices.FirstOrDefault(i => Text(i, "Irn") == Text(posted, "Irn") && Text(i, "gstno") == f["gstno"] && Text(i, "Status") == "ACT");
                if (inv == null) return json.Serialize(new { Status = "0", ErrorDetails = "IRN " + Text(posted, "Irn") + " not found" });
                inv["Status"] = "CNL";
                inv["CancelDate"] = DateTime.Now.ToString(Stamp);
                inv["CnlRsn"] = Text(posted, "CnlRsn");
                inv["CnlRem"] = Text(posted, "CnlRem");
                return json.Serialize(new { Status = "1", Data = json.Serialize(new { Irn = inv["Irn"], CancelDate = inv["CancelDate"] }) });
            }
            // The IRN: a hash of the seller's GSTIN and the bill posted.
            string irn;
            using (var sha = SHA256.Create())
                irn = string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(f["gstno"] + "|" + f["json1"])).Select(b => b.ToString("x2")));
            var kept = new Dictionary<string, object> { { "Irn", irn }, { "AckNo", (112000000000001 + invoices.Count).ToString() },
                { "AckDt", DateTime.Now.ToString(Stamp) }, { "Status", "ACT" }, { "gstno", f["gstno"] }, { "bill", posted } };
            invoices.Add(kept);
            // The caller cuts each value out of Data between its key and the next comma.
            return json.Serialize(new { Status = "1", Data = json.Serialize(new { Irn = irn, AckNo = kept["AckNo"], AckDt = kept["AckDt"], Status = "ACT" }) });
        }

        /// <summary>A one-page PDF listing the kept bill, field by field.</summary>
        static string Pdf(string title, Dictionary<string, object> bill)
        {
            var lines = new List<string> { title };
            Flatten("", bill, lines);
            var text = new StringBuilder("BT /F1 9 Tf 40 810 Td 12 TL\n");
            foreach (string line in lines.Take(66))
                text.Append("(" + new string(line.Select(c => c < 32 || c > 126 ? '?' : c).ToArray()).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") '\n");
            text.Append("ET");
            var objects = new[] { "<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
                "<< /Length " + text.Length + " >>\nstream\n" + text + "\nendstream" };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 " + (objects.Length + 1) + "\n0000000000 65535 f \n");
            foreach (int o in offsets) pdf.Append(o.ToString("0000000000") + " 00000 n \n");
            pdf.Append("trailer\n<< /Size " + (objects.Length + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return pdf.ToString();
        }

        static void Flatten(string prefix, object value, List<string> lines)
        {
            var d = value as Dictionary<string, object>;
            if (d != null) { foreach (var kv in d) Flatten(prefix == "" ? kv.Key : prefix + "." + kv.Key, kv.Value, lines); return; }
            var list = value as IEnumerable;
            if (list != null && !(value is string)) { int i = 1; foreach (var v in list) Flatten(prefix + "[" + i++ + "]", v, lines); return; }
            lines.Add(prefix + ": " + Convert.ToString(value, CultureInfo.InvariantCulture));
        }
    }
}

/*
 * Parses the reply with JavaScriptSerializer and has CollectErrors walk it recursively, adding one
 * line per error to a shared list. ErrorNumberText then joins those lines, each ending in a
 * newline. Nested objects, arrays and string values that hold a JSON object are all searched. A
 * null reply gives an empty string. A reply that is not JSON, or holds no error fields, is
 * returned as it came plus a newline.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Tells the errors a rejected e-invoice / e-way bill reply carries, one per line: the
        /// e-invoice "ErrorDetails" (code and message), the e-way bill "errorCodes" list (also when
        /// the "error" value is itself JSON text) and any "message". A reply that carries none of
        /// them is returned as it came.
        /// </summary>
        public string error_number(string response)
        {
            return ErrorNumberText(response);
        }

        internal static string ErrorNumberText(string response)
        {
            string text = "";
            if (response == null)
            {
                return text;
            }
            try
            {
                // The serializer returns dictionaries for JSON objects and object arrays for JSON
                // lists, which are the two shapes CollectErrors walks.
                object reply = new JavaScriptSerializer().DeserializeObject(response);
                List<string> lines = new List<string>();
                CollectErrors(reply, lines);
                foreach (string line in lines)
                {
                    text += line + Environment.NewLine;
                }
            }
            catch (Exception)
            {
                // Not JSON: the reply itself is the error text.
            }
            // An empty reply ends up here too and returns just a newline.
            if (text == "")
            {
                text = response + Environment.NewLine;
            }
            return text;
        }

        private static void CollectErrors(object node, List<string> lines)
        {
            IDictionary<string, object> obj = node as IDictionary<string, object>;
            if (obj != null)
            {
                string code = "";
                string message = "";
                // Within one object a later matching key overwrites an earlier one, so each object
                // yields at most one code/message line.
                foreach (KeyValuePair<string, object> pair in obj)
                {
                    string key = pair.Key.ToLower();
                    if (pair.Value is string && (key == "errorcode" || key == "error_cd"))
                    {
                        code = (string)pair.Value;
                    }
                    else if (pair.Value is string && (key == "errormessage" || key == "message"))
                    {
                        message = (string)pair.Value;
                    }
                    else if (pair.Value is string && key == "errorcodes")
                    {
                        // Blank items are skipped, so "101,,102" gives two lines.
                        foreach (string one in ((string)pair.Value).Split(','))
                        {
                            if (one.Trim() != "")
                            {
                                lines.Add("Error code : " + one.Trim());
                            }
                        }
                    }
                    else if (pair.Value is string && ((string)pair.Value).TrimStart().StartsWith("{"))
                    {
                        try
                        {
                            CollectErrors(new JavaScriptSerializer().DeserializeObject((string)pair.Value), lines);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else if (!(pair.Value is string))
                    {
                        // Numbers, booleans and nulls reach this call but match neither branch, so
                        // they add nothing.
                        CollectErrors(pair.Value, lines);
                    }
                }
                if (code != "" || message != "")
                {
                    // For example, code "101" with message "X" gives "Error 101 : X", and a
                    // message alone gives just "X".
                    lines.Add((code != "" ? "Error " + code + " : " : "") + message);
                }
                return;
            }
            IEnumerable list = node as IEnumerable;
            // Strings are IEnumerable too, so they are excluded here to keep them from being
            // walked character by character.
            if (list != null && !(node is string))
            {
                foreach (object item in list)
                {
                    CollectErrors(item, lines);
                }
            }
        }
    }
}

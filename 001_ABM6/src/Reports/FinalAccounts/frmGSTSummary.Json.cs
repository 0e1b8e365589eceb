/*
 * Builds pieces of a GST return JSON document from DataTables by joining strings, and mails a
 * report file as an attachment. get_cdnr_json and get_cdnur_json turn each credit-note row into an
 * entry of a "cdnr" or "cdnur" array and return the fragment ending in a comma, so another key can
 * follow it. get_HSN_json returns a closed "hsn" object with no trailing comma. The JSON methods
 * read the form's checkboxes when they are called, so their output depends on the UI state at that
 * moment. Send_Email takes the month from the period control and the sender from global settings,
 * and reports failure by message box and a false result instead of an exception.
 */
#region
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
#endregion

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmGSTSummary : Form
    {
        #region get_cdnr_json
        /// <summary>
        /// Each kept row becomes its own {"ctin":..., "nt":[{...}]} object, so a party with two
        /// notes gets two ctin entries. A non-CN row with an empty IM_Id adds nothing. An empty
        /// table returns "\"cdnr\":[],". Nothing here catches exceptions, so one bad date or amount
        /// aborts the whole fragment.
        /// </summary>
        public string get_cdnr_json(DataTable dt)
        {
            String ctin = "\"cdnr\":[";

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string gstin = "";
                // Reverse charge is never read from the row; every note is written with "N".
                string reverse = "N";
                string invtype = "Regular";
                string pos = "";
                string customer = "";
                string inum = "";
                DateTime idt;
                // The referenced-invoice date starts as the current time and keeps it unless
                // AgainInvDate or IM_GRDate replaces it below.
                DateTime cpinv_dt = System.DateTime.Now;
                Double cdiff_percent = 0.00;
                Double taxval = 0.00;
                Double rate = 0.00;
                Double cess = 0.00;
                Double samt = 0.00;
                Double iamt = 0.00;
                Double camt = 0.00;
                String entry_type = dt.Rows[i]["V_EntryType"].ToString();
                // CN rows are numbered by voucher number. Other rows use the invoice number,
                // prefixed with the entry type when chkPrefix is checked: entry type "SR" and
                // invoice "12" give "SR-12".
                if (entry_type == "CN")
                {
                    inum = dt.Rows[i]["V_VoucherNo"].ToString();
                }
                else
                {
                    // A non-CN row without an invoice id is skipped before any output, so it
                    // leaves no partial entry.
                    if (dt.Rows[i]["IM_Id"] == null || dt.Rows[i]["IM_Id"].ToString() == "") continue;
                    if (chkPrefix.Checked == true)
                    {
                        inum = dt.Rows[i]["V_EntryType"].ToString() + "-" + dt.Rows[i]["IM_InvoiceNo"].ToString();
                    }
                    else
                    {
                        inum = dt.Rows[i]["IM_InvoiceNo"].ToString();
                    }
                }
                // V_Date must hold a date that Convert.ToDateTime can parse. An empty value
                // throws, because nothing checks it first.
                idt = Convert.ToDateTime(dt.Rows[i]["V_Date"].ToString());

                string cpinv_no = "";
                string prefixcpinv = "";

                // Several referenced invoice numbers separated by commas are joined with two
                // spaces instead, so "12,15" becomes "12  15".
                if (dt.Rows[i]["AgainInvNo"] != null && dt.Rows[i]["AgainInvNo"].ToString() != "")
                {
                    cpinv_no = dt.Rows[i]["AgainInvNo"].ToString();
                    cpinv_dt = Convert.ToDateTime(dt.Rows[i]["AgainInvDate"].ToString());
                    if (cpinv_no.Contains(","))
                    {
                        cpinv_no = cpinv_no.Replace(",", "  ");
                    }
                }

                if (dt.Rows[i]["PrefixAgainInvNo"] != null && dt.Rows[i]["PrefixAgainInvNo"].ToString() != "")
                {
                    prefixcpinv = dt.Rows[i]["PrefixAgainInvNo"].ToString();
                    if (prefixcpinv.Contains(","))
                    {
                        prefixcpinv = prefixcpinv.Replace(",", "  ");
                    }
                }
                // When chkSrPrefix is checked, the prefixed reference replaces the plain one, even
                // if the prefixed column was empty.
                if (chkSrPrefix.Checked == true)
                {
                    cpinv_no = prefixcpinv;
                }
                if (entry_type != "CN")
                {
                    // The company INI key ShowRefNo counts as "F" when it is missing. Only "T"
                    // makes non-CN rows take IM_OtherRef, and IM_GRDate when present, as the
                    // reference.
                    if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "ShowRefNo", "F") == "T")
                    {
                        if (dt.Rows[i]["IM_OtherRef"] != null && dt.Rows[i]["IM_OtherRef"].ToString() != "")
                        {
                            cpinv_no = dt.Rows[i]["IM_OtherRef"].ToString();
                            if (dt.Rows[i]["IM_GRDate"] != null && dt.Rows[i]["IM_GRDate"].ToString() != "")
                            {
                                cpinv_dt = Convert.ToDateTime(dt.Rows[i]["IM_GRDate"].ToString());
                            }
                        }
                    }
                }

                // CN rows take their amounts from the voucher (V_) columns and other rows from the
                // invoice columns. The value read into cess (V_Amt or SubTotal) is the one written
                // as the note's "val".
                if (entry_type == "CN")
                {
                    taxval = Convert.ToDouble(dt.Rows[i]["V_TaxableAmt"].ToString());
                    cess = Convert.ToDouble(dt.Rows[i]["V_Amt"].ToString());
                    iamt = Convert.ToDouble(dt.Rows[i]["V_IGSTAmt"].ToString());
                    camt = Convert.ToDouble(dt.Rows[i]["V_CGSTAmt"].ToString());
                    samt = Convert.ToDouble(dt.Rows[i]["V_SGSTAmt"].ToString());
                }
                else
                {
                    // Only TaxablAmt is checked for empty. The other four amount columns are
                    // converted without a check, so an empty value in any of them throws.
                    if (dt.Rows[i]["TaxablAmt"] != null && dt.Rows[i]["TaxablAmt"].ToString() != "")
                    {
                        taxval = Convert.ToDouble(dt.Rows[i]["TaxablAmt"].ToString());
                    }
                    cess = Convert.ToDouble(dt.Rows[i]["SubTotal"].ToString());
                    iamt = Convert.ToDouble(dt.Rows[i]["IGSTAmt"].ToString());
                    samt = Convert.ToDouble(dt.Rows[i]["SGSTAmt"].ToString());
                    camt = Convert.ToDouble(dt.Rows[i]["CGSTAmt"].ToString());
                }
                // The rate stays 0 when the row's GST rate column is empty.
                if (entry_type != "CN")
                {
                    if (dt.Rows[i]["GSTPer"] != null && dt.Rows[i]["GSTPer"].ToString() != "")
                    {
                        rate = Convert.ToDouble(dt.Rows[i]["GSTPer"].ToString());
                    }
                }
                else
                {
                    if (dt.Rows[i]["V_GSTRate"] != null && dt.Rows[i]["V_GSTRate"].ToString() != "")
                    {
                        rate = Convert.ToDouble(dt.Rows[i]["V_GSTRate"].ToString());
                    }
                }
                if (dt.Rows[i]["AD_CGSTNo"] != null && dt.Rows[i]["AD_CGSTNo"].ToString() != "")
                {
                    gstin = dt.Rows[i]["AD_CGSTNo"].ToString();
                }
                if (dt.Rows[i]["AD_GStateCode"] != null && dt.Rows[i]["AD_GStateCode"].ToString() != "")
                {
                    pos = dt.Rows[i]["AD_GStateCode"].ToString();
                }
                // Mapping for non-CN rows: IM_Remarks3 "Registered" becomes "R", any other
                // non-empty text becomes "", and an empty value keeps "Regular". CN rows are
                // always "Regular".
                if (entry_type != "CN")
                {
                    if (dt.Rows[i]["IM_Remarks3"] != null && dt.Rows[i]["IM_Remarks3"].ToString() != "")
                    {
                        invtype = dt.Rows[i]["IM_Remarks3"].ToString();
                        if (invtype == "Registered")
                        {
                            invtype = "R";
                        }
                        else
                        {
                            invtype = "";
                        }
                    }

                }
                else
                {
                    invtype = "Regular";
                }
                if (entry_type != "CN")
                {
                    // CessAmt is read only for non-CN rows. CN notes therefore always write csamt
                    // as 0.
                    if (dt.Rows[i]["CessAmt"] != null && dt.Rows[i]["CessAmt"].ToString() != "")
                    {
                        cdiff_percent = Convert.ToDouble(dt.Rows[i]["CessAmt"].ToString());
                    }
                }

                // Commas in the customer name are replaced with spaces: "Shah, Sons" becomes "Shah
                // Sons".
                customer = dt.Rows[i]["CustName"].ToString();
                if (customer.Contains(','))
                {
                    customer = customer.Replace(',', ' ');
                }




                // Each note sits in a one-element "nt" array inside its own ctin object. The note
                // type is fixed to "C", and its single item is always numbered 501.
                ctin = ctin + "{\"ctin\":\"" + gstin + "\"," +
                                "\"nt\":[{";
                // Doubles are joined in with their default string form, so 1200.5 becomes 1200.5
                // and 1200.00 becomes 1200.
                ctin = ctin + "\"nt_num\":\"" + inum + "\"," +
                        "\"nt_dt\":\"" + idt.ToString("dd-MM-yyyy") + "\"," +
                       "\"ntty\":\"C\"," +
                       "\"val\":" + cess + "," +
                       "\"pos\":\"" + pos + "\"," +
                       "\"rchrg\":\"" + reverse + "\"," +
                       "\"inv_typ\":\"" + invtype + "\"," +
                       "\"itms\":[{" +
                       "\"num\":501," +
                       "\"itm_det\":{" +
                       "\"txval\":" + taxval + "," +
                       "\"rt\":" + rate + ",";

                // Each tax amount is written only when it is above zero, so a zero or negative
                // IGST, CGST or SGST key is left out. Each one ends with a comma because csamt is
                // always written after it.
                if (iamt > 0)
                {
                    ctin = ctin + "\"iamt\":" + iamt + ",";
                }
                if (camt > 0)
                {
                    ctin = ctin + "\"camt\":" + camt + ",";
                }
                if (samt > 0)
                {
                    ctin = ctin + "\"samt\":" + samt + ",";
                }
                ctin = ctin + "\"csamt\":" + cdiff_percent;

                // Closes, in order, itm_det, the item, the itms array, the note, the nt array and
                // the ctin object, then adds a separator for the next row.
                ctin = ctin + "}}]}]},";
            }

            // Drops the separator after the last entry. With no rows the text still ends in "[",
            // so nothing is removed and the result is an empty array followed by a comma.
            if (ctin.EndsWith(",")) ctin = ctin.Substring(0, ctin.Length - 1);
            ctin = ctin + "],";

            return ctin;

        }
        #endregion

        #region get_cdnur_json
        /// <summary>
        /// Every row is written; unlike get_cdnr_json there is no skip condition and no ctin
        /// wrapper. Each note goes straight into the "cdnur" array with type fixed to "B2CL". The
        /// result ends with "]," just as the cdnr fragment does.
        /// </summary>
        public string get_cdnur_json(DataTable dt)
        {
            String ctin = "\"cdnur\":[";

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string gstin = "";
                string invtype = "Regular";
                string pos = "";
                string inum = "";
                DateTime idt;
                Double cdiff_percent = 0.00;

                Double taxval = 0.00;
                Double rate = 0.00;
                Double cess = 0.00;
                Double samt = 0.00;
                Double iamt = 0.00;
                Double camt = 0.00;

                inum = dt.Rows[i]["IM_InvoiceNo"].ToString();
                // The note date comes from IM_Date, which must parse as a date or the method
                // throws.
                idt = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                // With chkPrefix checked, the number is IM_Prefix plus "-" plus the invoice
                // number, so prefix "CR" and invoice "7" give "CR-7". This replaces the value set
                // just above in both branches.
                if (chkPrefix.Checked == true)
                {
                    inum = dt.Rows[i]["IM_Prefix"].ToString() + "-" + dt.Rows[i]["IM_InvoiceNo"].ToString();
                }
                else
                {
                    inum = dt.Rows[i]["IM_InvoiceNo"].ToString();
                }

                string cpinv_no = "";
                string cpinv_dt = "";
                // When the reference number has commas, the date text gets the same
                // comma-to-double-space replacement, keeping the two lists aligned.
                if (dt.Rows[i]["AgainInvNo"] != null && dt.Rows[i]["AgainInvNo"].ToString() != "")
                {
                    cpinv_no = dt.Rows[i]["AgainInvNo"].ToString();
                    cpinv_dt = dt.Rows[i]["AgainInvDate"].ToString();
                    if (cpinv_no.Contains(","))
                    {
                        cpinv_no = cpinv_no.Replace(",", "  ");
                        cpinv_dt = cpinv_dt.Replace(",", "  ");
                    }
                }

                // All five amounts are converted without an empty check, so an empty amount column
                // in any row throws.
                cess = Convert.ToDouble(dt.Rows[i]["SubTotal"].ToString());
                taxval = Convert.ToDouble(dt.Rows[i]["TaxablAmt"].ToString());
                iamt = Convert.ToDouble(dt.Rows[i]["IGSTAmt"].ToString());
                camt = Convert.ToDouble(dt.Rows[i]["CGSTAmt"].ToString());
                samt = Convert.ToDouble(dt.Rows[i]["SGSTAmt"].ToString());

                if (dt.Rows[i]["GSTPer"] != null && dt.Rows[i]["GSTPer"].ToString() != "")
                {
                    rate = Convert.ToDouble(dt.Rows[i]["GSTPer"].ToString());
                }
                if (dt.Rows[i]["AD_CGSTNo"] != null && dt.Rows[i]["AD_CGSTNo"].ToString() != "")
                {
                    gstin = dt.Rows[i]["AD_CGSTNo"].ToString();
                }
                if (dt.Rows[i]["AD_GStateCode"] != null && dt.Rows[i]["AD_GStateCode"].ToString() != "")
                {
                    pos = dt.Rows[i]["AD_GStateCode"].ToString();
                }
                // "Registered" becomes "Regular" here, any other non-empty remark becomes "", and
                // an empty remark keeps "Regular".
                if (dt.Rows[i]["IM_Remarks3"] != null && dt.Rows[i]["IM_Remarks3"].ToString() != "")
                {
                    invtype = dt.Rows[i]["IM_Remarks3"].ToString();
                    if (invtype == "Registered")
                    {
                        invtype = "Regular";
                    }
                    else
                    {
                        invtype = "";
                    }
                }

                if (dt.Rows[i]["CessAmt"] != null && dt.Rows[i]["CessAmt"].ToString() != "")
                {
                    cdiff_percent = Convert.ToDouble(dt.Rows[i]["CessAmt"].ToString());
                }

                ctin = ctin + "{\"nt_num\":\"" + inum + "\"," +
                        "\"nt_dt\":\"" + idt.ToString("dd-MM-yyyy") + "\"," +
                       "\"ntty\":\"C\"," +
                       "\"val\":" + cess + "," +
                       "\"typ\":\"B2CL\"," +
                       "\"pos\":\"" + pos + "\"," +
                       "\"itms\":[{" +
                       "\"num\":501," +
                       "\"itm_det\":{" +
                       "\"txval\":" + taxval + "," +
                       "\"rt\":" + rate + ",";

                // As in the cdnr fragment, a tax key appears only when its amount is above zero,
                // and csamt always closes the list.
                if (iamt > 0)
                {
                    ctin = ctin + "\"iamt\":" + iamt + ",";
                }
                if (camt > 0)
                {
                    ctin = ctin + "\"camt\":" + camt + ",";
                }
                if (samt > 0)
                {
                    ctin = ctin + "\"samt\":" + samt + ",";
                }
                ctin = ctin + "\"csamt\":" + cdiff_percent;

                // Closes itm_det, the item, the itms array and the note, one level fewer than cdnr
                // because there is no ctin wrapper.
                ctin = ctin + "}}]},";
            }

            if (ctin.EndsWith(",")) ctin = ctin.Substring(0, ctin.Length - 1);
            ctin = ctin + "],";

            return ctin;
        }
        #endregion

        #region get_HSN_json
        /// <summary>
        /// Writes one data entry per row, numbered from 1 in row order. Column text is placed as-is
        /// after the keys for quantity, rate and the amounts, so each value must already read as a
        /// JSON number. Rows whose suffix is "SR" have every amount and quantity negated by putting
        /// "-" in front of the text.
        /// </summary>
        public string get_HSN_json(DataTable dt)
        {
            String HSN = "\"hsn\":{\"data\":[";

            for (int j = 0; j < dt.Rows.Count; j++)
            {


                string hsn_sc = "";
                string cess = "";
                string mesunit = "";
                string mtrs = "";
                string rate = "";
                string taxval = "";
                string val = "";
                string iamt = "";
                string samt = "";
                string camt = "";

                if (dt.Rows[j]["HSNCode"] != null && dt.Rows[j]["HSNCode"].ToString() != "")
                {
                    hsn_sc = dt.Rows[j]["HSNCode"].ToString();
                }
                String sufix = dt.Rows[j]["IM_Suffix"].ToString();
                // Unit and quantity depend on the row. Rate type "M" with unit id "3" gives KGS
                // from Mtrs. "M" with unit id "2" gives PCS from Qty. "M" with any other unit id
                // gives MTR from Mtrs. Any other rate type gives PCS from Qty.
                if (dt.Rows[j]["IT_RateType"].ToString() == "M")
                {
                    if (dt.Rows[j]["IT_UnitId"].ToString() == "3")
                    {
                        mesunit = "KGS";
                        // Negation works on the text, so Mtrs "12.5" on an SR row becomes "-12.5".
                        if (sufix == "SR")
                        {
                            mtrs = "-" + dt.Rows[j]["Mtrs"].ToString();
                        }
                        else
                        {
                            mtrs = dt.Rows[j]["Mtrs"].ToString();
                        }
                    }
                    else if (dt.Rows[j]["IT_UnitId"].ToString() == "2")
                    {
                        mesunit = "PCS";
                        if (sufix == "SR")
                        {
                            mtrs = "-" + dt.Rows[j]["Qty"].ToString();
                        }
                        else
                        {
                            mtrs = dt.Rows[j]["Qty"].ToString();
                        }
                    }
                    else
                    {
                        mesunit = "MTR";
                        if (sufix == "SR")
                        {
                            mtrs = "-" + dt.Rows[j]["Mtrs"].ToString();
                        }
                        else
                        {
                            mtrs = dt.Rows[j]["Mtrs"].ToString();
                        }
                    }
                }
                else
                {
                    mesunit = "PCS";
                    if (sufix == "SR")
                    {
                        mtrs = "-" + dt.Rows[j]["Qty"].ToString();
                    }
                    else
                    {
                        mtrs = dt.Rows[j]["Qty"].ToString();
                    }
                }


                // An empty CessAmt stays "" here and is written as 0 when the entry is built.
                if (dt.Rows[j]["CessAmt"] != null && dt.Rows[j]["CessAmt"].ToString() != "")
                {
                    cess = dt.Rows[j]["CessAmt"].ToString();
                }

                rate = dt.Rows[j]["GSTPer"].ToString();

                // Taxable value, total, IGST, CGST and SGST all follow the same rule: negated text
                // for SR rows, raw column text otherwise.
                if (sufix == "SR")
                {
                    taxval = "-" + dt.Rows[j]["TaxablAmt"].ToString();
                }
                else
                {
                    taxval = dt.Rows[j]["TaxablAmt"].ToString();
                }


                if (sufix == "SR")
                {
                    val = "-" + dt.Rows[j]["Total1"].ToString();
                }
                else
                {
                    val = dt.Rows[j]["Total1"].ToString();
                }

                if (sufix == "SR")
                {
                    iamt = "-" + dt.Rows[j]["IGSTAmt"].ToString();
                }
                else
                {
                    iamt = dt.Rows[j]["IGSTAmt"].ToString();
                }

                if (sufix == "SR")
                {
                    camt = "-" + dt.Rows[j]["CGSTAmt"].ToString();
                }
                else
                {
                    camt = dt.Rows[j]["CGSTAmt"].ToString();
                }

                if (sufix == "SR")
                {
                    samt = "-" + dt.Rows[j]["SGSTAmt"].ToString();
                }
                else
                {
                    samt = dt.Rows[j]["SGSTAmt"].ToString();
                }


                // The HSN code is written both as hsn_sc and as desc. num is the row position plus
                // one.
                HSN = HSN + "{\"num\":" + (j + 1) + "," +
                       "\"hsn_sc\":\"" + hsn_sc + "\"," +
                       "\"desc\":\"" + hsn_sc + "\"," +
                       "\"uqc\":\"" + mesunit + "\"," +
                       "\"qty\":" + mtrs + "," +
                       "\"rt\":" + rate + "," +
                       "\"val\":" + val + "," +
                       "\"txval\":" + taxval + "," +
                       "\"iamt\":" + iamt + "," +
                       "\"samt\":" + samt + "," +
                       "\"camt\":" + camt + "," +
                       "\"csamt\":" + (cess == "" ? "0" : cess);

                HSN = HSN + "},";


            }
            // Removes the comma after the last entry. The array and the hsn object are then
            // closed, so the caller must add any separator after this fragment.
            if (HSN.EndsWith(",")) HSN = HSN.Substring(0, HSN.Length - 1);
            HSN = HSN + "]}";

            return HSN;
        }
        #endregion

        #region SendEmail
        /// <summary>
        /// Returns true only after SmtpClient.Send finishes. An empty recipient shows a warning,
        /// moves focus to the recipient box and returns false without trying to send.
        /// </summary>
        public bool Send_Email(string FileName, string ToEmail, string ReportType)
        {
            try
            {
                if (ToEmail == "")
                {
                    MessageBox.Show("Enter at least one recipient email", " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtToMail.Focus();
                    return false;
                }

                // The period text is the full month name and two-digit year of the period's start,
                // for example "March-25", wrapped as " (March-25) " for use in both body and
                // subject.
                string monthname = this.amPeriod.FromDate.ToString("MMMM") + "-" + this.amPeriod.FromDate.ToString("yy");
                monthname = " (" + monthname + ") ";

                string bodytext = "";
                bodytext = "Dear Sir/Madam," + System.Environment.NewLine + System.Environment.NewLine;
                // The body names the report type and period, then ends with the company name from
                // Program.CmpName.
                bodytext = bodytext + "Please find the " + ReportType + monthname + " with the attachment. " + System.Environment.NewLine + System.Environment.NewLine;
                bodytext = bodytext + "Thanks & regards" + System.Environment.NewLine + System.Environment.NewLine;
                bodytext = bodytext + Program.CmpName;


                // Both using blocks dispose the message and the client when the block is left,
                // including when Send throws. Msg.To.Add accepts several addresses separated by
                // commas, so one text box can hold many recipients.
                using (System.Net.Mail.MailMessage Msg = new System.Net.Mail.MailMessage())
                using (System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient("smtp.gmail.com"))
                {
                // Sender e-mail address.
                Msg.From = new System.Net.Mail.MailAddress(Program.oGlobal.FromEmailId);
                // Recipient e-mail address. (also add multiple recipient)
                Msg.To.Add(ToEmail);

                // Subject of e-mail
                Msg.Subject = ReportType + monthname + " ~ " + Program.CmpName;
                Msg.Body = bodytext;
                // The attachment opens FileName from disk. A missing or locked file throws here
                // and is handled by the catch below.
                Msg.Attachments.Add(new System.Net.Mail.Attachment(FileName));
                // Port 587 with EnableSsl set makes SmtpClient start TLS on the plain connection
                // before logging in.
                smtp.Port = 587;
                // The login uses the same global address as the sender, with its stored password.
                smtp.Credentials = new System.Net.NetworkCredential(Program.oGlobal.FromEmailId, Program.oGlobal.FromEmailPassword);
                smtp.EnableSsl = true;
                smtp.Send(Msg);
                // Clean up.
                Msg.Attachments.Clear();
                Msg.Dispose();
                return true;
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user as the exception message only, and the caller
                // sees false.
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        #endregion

        private void chkgroupbyHSNRate_CheckedChanged(object sender, EventArgs e)
        {

        }

    }
}

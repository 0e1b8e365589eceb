// What the report viewers share: the database logon of the company a report reads, the PDF a
// report is exported to, and the sending of that PDF. Mail, WhatsApp and the upload server are
// outside servers: here a message is kept as a file in the outbox folder (Amisys.ini [Common]
// OutboxPath, beside the program by default), mail as an .eml file written by SmtpClient (host
// from [Common] SmtpHost, this machine by default), and an uploaded file gets its address from
// [Common] UploadURL, which points at this machine by default.
using System;
using System.IO;
using System.Net.Mail;
using System.Text;
using ClassLibrary1;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using MySql.Data.MySqlClient;

namespace ABM_6.Reports.Master
{
    internal static class ReportOutput
    {
        private static string Setting(string Key, string Default)
        {
            return INIAccess.INIRead(Program.oGlobal.AmisysIni, "Common", Key, Default);
        }

        private static string Folder(string Path1, string Name)
        {
            string folder = Path.Combine(Path1, Name);
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static string OutboxFolder(string Name)
        {
            return Folder(Setting("OutboxPath", AppDomain.CurrentDomain.BaseDirectory + "Outbox"), Name);
        }

        /// <summary>
        /// The report reads the company database the program is connected to.
        /// </summary>
        public static void Logon(ReportDocument Report)
        {
            MySqlConnectionStringBuilder cs = new MySqlConnectionStringBuilder(Program.MyCmp2.strConnString);
            Report.SetDatabaseLogon(cs.UserID, cs.Password, cs.Server, cs.Database);
        }

        public static string Title(string ReportName)
        {
            return Path.GetFileNameWithoutExtension((ReportName ?? "").Replace('\\', '/'));
        }

        /// <summary>
        /// Writes the report as PDF to FileName, or, when no name is given, to a new file in the
        /// temporary folder. Returns the file written.
        /// </summary>
        public static string ExportPdf(ReportDocument Report, string ReportName, string FileName)
        {
            if (string.IsNullOrEmpty(FileName))
            {
                FileName = NewFileName(Path.GetTempPath(), ReportName);
            }
            Report.ExportToDisk(ExportFormatType.PortableDocFormat, FileName);
            return FileName;
        }

        /// <summary>
        /// Exports the report as PDF into the export folder (Amisys.ini [Common] ExportPath,
        /// beside the program by default) under a new name made from the report name.
        /// </summary>
        public static string Export(ReportDocument Report, string ReportName)
        {
            string folder = Setting("ExportPath", AppDomain.CurrentDomain.BaseDirectory + "Export");
            Directory.CreateDirectory(folder);
            return ExportPdf(Report, ReportName, NewFileName(folder, ReportName));
        }

        private static string NewFileName(string Folder1, string ReportName)
        {
            string name = Title(ReportName) + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
            string file = Path.Combine(Folder1, name + ".pdf");
            for (int i = 1; File.Exists(file); i++)
            {
                file = Path.Combine(Folder1, name + "_" + i + ".pdf");
            }
            return file;
        }

        /// <summary>
        /// With blnmail the report is mailed to ToEmail; with blnwhatapp it is written to FileName
        /// and sent to ToNumber. Returns false when neither is asked for.
        /// </summary>
        public static bool Send(ReportDocument Report, string ReportName, bool blnmail, string ToEmail, bool blnwhatapp, string ToNumber, string FileName)
        {
            if (blnmail)
            {
                Mail(ToEmail, ReportName, ExportPdf(Report, ReportName, FileName));
                return true;
            }
            if (blnwhatapp)
            {
                WhatsApp(ToNumber, ExportPdf(Report, ReportName, FileName));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Mails the file to ToEmail from the company's mail id.
        /// </summary>
        private static void Mail(string ToEmail, string ReportName, string FileName)
        {
            string body = "Dear Sir/Madam," + Environment.NewLine + Environment.NewLine;
            body = body + "Please find the " + Title(ReportName) + " with the attachment. " + Environment.NewLine + Environment.NewLine;
            body = body + "Thanks & regards" + Environment.NewLine + Environment.NewLine;
            body = body + Program.CmpName;

            using (MailMessage mail = new MailMessage())
            {
                mail.From = new MailAddress(Program.oGlobal.FromEmailId);
                mail.To.Add(ToEmail);
                mail.Subject = Title(ReportName) + " ~ " + Program.CmpName;
                mail.Body = body;
                mail.Attachments.Add(new Attachment(FileName));
                SmtpClient smtp = new SmtpClient(Setting("SmtpHost", "127.0.0.1"));
                smtp.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
                smtp.PickupDirectoryLocation = OutboxFolder("Mail");
                smtp.Send(mail);
            }
        }

        /// <summary>
        /// Keeps a WhatsApp message to ToNumber with the file: the file is copied into the outbox
        /// and a text file beside it names the number and the file.
        /// </summary>
        private static void WhatsApp(string ToNumber, string FileName)
        {
            string folder = OutboxFolder("WhatsApp");
            string name = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + ToNumber;
            for (int i = 1; File.Exists(Path.Combine(folder, name + ".txt")); i++)
            {
                name = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + ToNumber + "_" + i;
            }
            string copy = Path.Combine(folder, name + Path.GetExtension(FileName));
            File.Copy(FileName, copy);
            File.WriteAllText(Path.Combine(folder, name + ".txt"),
                "To: " + ToNumber + Environment.NewLine + "File: " + Path.GetFileName(FileName) + Environment.NewLine, Encoding.UTF8);
        }

        /// <summary>
        /// Puts the file where the upload address serves it and returns that address.
        /// </summary>
        public static string Upload(string FileName)
        {
            string name = Path.GetFileName(FileName);
            File.Copy(FileName, Path.Combine(OutboxFolder("Upload"), name), true);
            return Setting("UploadURL", "http://127.0.0.1/upload/") + name;
        }
    }
}

/*
 * Renumbers one voucher type's records for the current year in date order on the first tab, and
 * lists gaps in invoice numbering on the second tab. On the first tab, btnPrint_Click picks a Set_
 * method from the combo's display text. Each Set_ method counts the matching rows to size the
 * progress bar, reads the rows ordered by date and then id, and writes 1, 2, 3 and so on back as
 * the numeric number along with a formatted number string. On the second tab, btnFilter_Click runs
 * Missing_Invoice to fill the grid, and btnPrint1_Click copies the grid rows into report rows and
 * opens a viewer. The combo lists are filled once, on first activation; the field cn holds
 * whichever connection the most recent query method opened.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Weldano;
using LorraTor;
using ClassLibrary1;
using ABM6_Invoice.DataLayer;

namespace ABM_6.Forms.Utilites
{
    public partial class frmvouchersReNumering : Form
    {
        /// <summary>
        /// Holds the text of the most recent error built in a catch block, so the same string can
        /// be shown in a message box and then written to the exception log.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// Set on the first Activated call, so that later activations return early and keep the
        /// combo lists, their selections and the grid columns as the user left them.
        /// </summary>
        private bool listsFilled;
        public long AccId;
        /// <summary>
        /// Shared by every query method here; each method assigns it again before use, so its value
        /// between calls is whatever connection was opened last.
        /// </summary>
        private MySqlConnection cn;

        /// <summary>
        /// Both data layer objects are built from Program.MyCmp2 and Program.oGlobal when the form
        /// instance is created. This one formats GST purchase invoice numbers and clears the report
        /// table before printing.
        /// </summary>
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Saves each missing-number report row in btnPrint1_Click.
        /// </summary>
        AmiDataDL ObjAmiDL = new AmiDataDL(Program.MyCmp2, Program.oGlobal);
        public frmvouchersReNumering()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Applies the theme and user rights when the form loads; the Activated handler makes the
        /// same two calls again on first activation.
        /// </summary>
        private void frmvouchersReNumering_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every catch block in this form uses this pattern: it builds one line from the
                // form name, the method name, the exception message and its source, shows it, and
                // then logs it.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Closing the form raises FormClosed, which resets the global selections and swaps in a
        /// new instance of this form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// KeyPreview is on, so these keys reach the form before the focused control does.
        /// </summary>
        private void frmvouchersReNumering_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Escape)
                {
                    // Only assigns btnCancel as the form's CancelButton; it does not close the
                    // form here.
                    CancelButton = btnCancel;
                }
                if (e.KeyChar == (char)Keys.Enter)
                {
                    // Turns Enter into Tab, so that pressing Enter moves focus to the next control
                    // in tab order.
                    SendKeys.Send("{TAB}");
                }
             }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// This runs each time the form is activated, but the set-up is done only the first time,
        /// so the user's choices stay.
        /// </summary>
        private void frmvouchersReNumering_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (listsFilled)
                {
                    return;
                }
                // The flag is set before the set-up runs, so if any step below throws, the set-up
                // is not tried again on the next activation.
                listsFilled = true;
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                CancelButton = btnCancel;
                
                // The grid columns are built before any data is bound; Missing_Invoice relies on
                // AutoGenerateColumns being turned off here.
                AddColumns();
                cmbSubUnderGroup.Items.Clear();
                // Only an Invoice entry is added, so the Invoice branches of the selection handler
                // and of Fillgv are the ones this list drives.
                cmbSubUnderGroup.Items.Add(new AmisysItem("Invoice", 0,"I",0,"I",0));
                // Setting the text to the first item's text selects that item, which raises
                // SelectedIndexChanged and binds cmbSales to the sales accounts.
                cmbSubUnderGroup.Text = cmbSubUnderGroup.Items[0].ToString();
                cmbvtype.Items.Clear();
                // btnPrint_Click compares these display texts exactly: PurchaseChallan and Jobwork
                // each have their own method, and every other entry goes to the general voucher
                // renumbering. The Text, Text2 and Text3 values of the selected item later supply
                // the type, reference type and prefix.
                cmbvtype.Items.Add(new AmisysItem("PurchaseChallan", 0, "PC", 0, "PC", 0));
                cmbvtype.Items.Add(new AmisysItem("Receipt", 0, "RCPT", 0, "RC", 0));
                cmbvtype.Items.Add(new AmisysItem("Payment", 0, "PYMT", 0, "PC", 0));
                cmbvtype.Items.Add(new AmisysItem("Contra", 0, "C", 0, "C", 0));
                cmbvtype.Items.Add(new AmisysItem("Credit", 0, "CN",0,"CN",0));
                cmbvtype.Items.Add(new AmisysItem("Debit", 0, "DN",0,"DN",0));
                cmbvtype.Items.Add(new AmisysItem("Expense", 0, "EXP",0,"E",0));
                cmbvtype.Items.Add(new AmisysItem("Income", 0, "INC",0,"I",0));
                cmbvtype.Items.Add(new AmisysItem("Journal", 0, "JN", 0, "JN", 0));
                cmbvtype.Items.Add(new AmisysItem("Jobwork", 0, "J", 0, "J", 0));
                // Selecting the first entry raises cmbvtype_SelectedIndexChanged, which fills
                // comboBox1 with purchase accounts.
                cmbvtype.Text = cmbvtype.Items[0].ToString();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clears the shared selected ids and stores a fresh instance, so the next time the form is
        /// opened listsFilled is false and the first-activation set-up runs again.
        /// </summary>
        private void frmvouchersReNumering_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZVoucherRenumbering = new frmvouchersReNumering();
        }   
        /// <summary>
        /// Chooses a routine from the exact, case-sensitive display text of cmbvtype. Any text that
        /// matches no special case is renumbered as a row of the vouchers table.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (cmbvtype.Text == "Jobwork")
            {
                Set_Jobwork();
            }
            else if (cmbvtype.Text == "PurchaseChallan")
            {
                Set_PurchaseChallan();
            }
            else if (cmbvtype.Text == "GSTPurchase")
            {
                Set_GSTPurchase();
            }
            else
            {
                // For an Agency company the rows are first loaded into a DataTable and then
                // updated; otherwise they are updated while a reader is still open on them.
                if (Program.CmpType == "Agency")
                {
                    Set_Voucher_Agency();
                }else
                { 
                    Set_Voucher();
                }
            } 
        }
        /// <summary>
        /// Renumbers purchase_master rows whose IM_Prefix equals Text3 of the selected item. It
        /// walks them by IM_Date and then IM_Id and writes k and its formatted string to each row.
        /// </summary>
        public void Set_Jobwork()
        {
            string fldVType = ((AmisysItem)cmbvtype.SelectedItem).Text.ToString();
            string fldREtype = ((AmisysItem)cmbvtype.SelectedItem).Text2.ToString();
            string fldImprefix = ((AmisysItem)cmbvtype.SelectedItem).Text3.ToString();

            cn = Program.MyCmp2.ConnectForReader(0);
            string sQuery = " select count(*) from purchase_master where IM_Prefix = @Prefix ";
            MySqlCommand cm = new MySqlCommand(sQuery, cn);
            cm.Parameters.AddWithValue("@Prefix", fldImprefix);
            // The count covers every year for the prefix, but the rows read below are limited to
            // Program.CurrentYear. The bar's maximum is therefore at least the number of rows
            // updated, so assigning k to its Value stays in range.
            int count = int.Parse(cm.ExecuteScalar().ToString());
            cn.Close();
            progressBar1.Maximum = count;
            progressBar1.Minimum = 0;

            cn = Program.MyCmp2.ConnectForReader(0);
            // k starts at 1 and rises by one for each row read, so the earliest row by date, with
            // ties broken by id, becomes number 1.
            int k = 1;
            string Mysql = "select * from purchase_master where IM_Prefix = @Prefix and IM_Year = @Year  Order BY IM_Date,IM_Id ";
            MySqlCommand cmd = new MySqlCommand(Mysql, cn);
            cmd.Parameters.AddWithValue("@Prefix", fldImprefix);
            cmd.Parameters.AddWithValue("@Year", Program.CurrentYear);
            MySqlDataReader dr;
            dr = cmd.ExecuteReader();
            // A second connection is needed because a MySQL connection cannot run another command
            // while a data reader is open on it, and the reader keeps connection 0 busy until
            // dr.Close.
            cn = Program.MyCmp2.ConnectForReader(1);
            while (dr.Read())
            {
                long tblId = long.Parse(dr["IM_Id"].ToString());
                // With the default format "00000", k of 7 gives "00007".
                string invno = GetVoucherNumber(k);
                progressBar1.Value = k;

                // k and tblId are numbers concatenated into the SQL text, while the invoice string
                // and the prefix are passed as parameters; the prefix in the WHERE clause keeps
                // the update on the rows selected above.
                string alter = "Update purchase_master set IM_InvNo = " + k + " , Im_InvoiceNo = @InvoiceNo where IM_Id = " + tblId + " and IM_Prefix =  @Prefix;";
                MySqlCommand cm2 = new MySqlCommand(alter, cn);
                cm2.Parameters.AddWithValue("@InvoiceNo", invno);
                cm2.Parameters.AddWithValue("@Prefix", fldImprefix);
                cm2.ExecuteNonQuery();

                k++;
            }
            dr.Close();

            MessageBox.Show("Record Re-Numering Proceess Successfully Completed");
            progressBar1.Value = 0;
        }
        /// <summary>
        /// Renumbers vouchers rows of the selected V_Type with V_SrNo 9 for the current year. Each
        /// row gets Text3, a hyphen and the padded number, and the matching reference row gets the
        /// same string.
        /// </summary>
        public void Set_Voucher()
        {
            string fldVType = ((AmisysItem)cmbvtype.SelectedItem).Text.ToString();
            string fldREtype = ((AmisysItem)cmbvtype.SelectedItem).Text2.ToString();
            string fldSRno = ((AmisysItem)cmbvtype.SelectedItem).Text3.ToString();

            cn = Program.MyCmp2.ConnectForReader(0);
            string sQuery = "select Count(*) from vouchers where V_Type = @VType and V_SrNo = 9 and V_Year = @Year";
            MySqlCommand cm = new MySqlCommand(sQuery, cn);
            cm.Parameters.AddWithValue("@VType", fldVType);
            cm.Parameters.AddWithValue("@Year", Program.CurrentYear);
            // The count uses the same filter as the row query, so the progress maximum equals the
            // number of rows walked.
            int count = int.Parse(cm.ExecuteScalar().ToString());
            cn.Close();
            progressBar1.Maximum = count;
            progressBar1.Minimum = 0;

            cn = Program.MyCmp2.ConnectForReader(0);
            int k = 1;
            string Mysql = "select * from vouchers where V_Type = @VType and V_SrNo = 9 and V_Year = @Year  Order BY V_Date,V_Id ";
            MySqlCommand cmd = new MySqlCommand(Mysql, cn);
            cmd.Parameters.AddWithValue("@VType", fldVType);
            cmd.Parameters.AddWithValue("@Year", Program.CurrentYear);
            MySqlDataReader dr;
            dr = cmd.ExecuteReader();
            // A separate connection runs the updates while the reader on connection 0 is still
            // open.
            cn = Program.MyCmp2.ConnectForReader(1);
            while (dr.Read())
            {
                long tblId = long.Parse(dr["V_Id"].ToString());
                // With a Text3 of P and k of 3, and the default format, this gives P-00003.
                string invno = fldSRno + "-" + GetVoucherNumber(k);
                progressBar1.Value = k;

                string alter = "Update vouchers set V_Vchno = " + k + " , V_VoucherNo = @VoucherNo where V_Id = " + tblId + " and V_Type = @VType;";
                // The two statements run in one command: the reference row whose R_Id is the
                // voucher id and whose R_Type is Text2 receives the same number string as the
                // voucher.
                alter += " Update reference set R_No = @VoucherNo where R_Id = " + tblId + " and R_Type = @RType";
                MySqlCommand cm2 = new MySqlCommand(alter, cn);
                cm2.Parameters.AddWithValue("@VoucherNo", invno);
                cm2.Parameters.AddWithValue("@VType", fldVType);
                cm2.Parameters.AddWithValue("@RType", fldREtype);
                cm2.ExecuteNonQuery();
                k++;
            }
            dr.Close();

            MessageBox.Show("Record Re-Numering Proceess Successfully Completed");
            progressBar1.Value = 0;
        }
        /// <summary>
        /// Does the same renumbering as Set_Voucher, except that the adapter reads every row into
        /// memory first. Because of that, the updates can reuse the connection the read used.
        /// </summary>
        public void Set_Voucher_Agency()
        {
            string fldVType = ((AmisysItem)cmbvtype.SelectedItem).Text.ToString();
            string fldREtype = ((AmisysItem)cmbvtype.SelectedItem).Text2.ToString();
            string fldSRno = ((AmisysItem)cmbvtype.SelectedItem).Text3.ToString();

            cn = Program.MyCmp2.ConnectForReader(0);
            string sQuery = "select Count(*) from vouchers where V_Type = @VType and V_SrNo = 9 and V_Year = @Year";
            MySqlCommand cm = new MySqlCommand(sQuery, cn);
            cm.Parameters.AddWithValue("@VType", fldVType);
            cm.Parameters.AddWithValue("@Year", Program.CurrentYear);
            int count = int.Parse(cm.ExecuteScalar().ToString());
            cn.Close();
            progressBar1.Maximum = count;
            progressBar1.Minimum = 0;

            cn = Program.MyCmp2.ConnectForReader(0);
            int k = 1;
            string Mysql = "select * from vouchers where V_Type = @VType and V_SrNo = 9 and V_Year = @Year  Order BY V_Date,V_Id ";
            MySqlDataAdapter adap = new MySqlDataAdapter (Mysql, cn);
            adap.SelectCommand.Parameters.AddWithValue("@VType", fldVType);
            adap.SelectCommand.Parameters.AddWithValue("@Year", Program.CurrentYear);
            DataTable dt = new DataTable();
            // Fill has finished reading before the loop starts, so the loop's updates do not
            // change which rows are visited or the order they are visited in.
            adap.Fill(dt);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                long tblId = long.Parse(dt.Rows[i]["V_Id"].ToString());
                string invno = fldSRno + "-" + GetVoucherNumber(k);
                progressBar1.Value = k;

                string alter = "Update vouchers set V_Vchno = " + k + " , V_VoucherNo = @VoucherNo where V_Id = " + tblId + " and V_Type = @VType;";
                alter += " Update reference set R_No = @VoucherNo where R_Id = " + tblId + " and R_Type = @RType";
                MySqlCommand cm2 = new MySqlCommand(alter, cn);
                cm2.Parameters.AddWithValue("@VoucherNo", invno);
                cm2.Parameters.AddWithValue("@VType", fldVType);
                cm2.Parameters.AddWithValue("@RType", fldREtype);
                cm2.ExecuteNonQuery();
                k++;
            }
            MessageBox.Show("Record Re-Numering Proceess Successfully Completed");
            progressBar1.Value = 0;
        }
        /// <summary>
        /// Renumbers every purchasechallan_master row of the current year in one sequence, across
        /// all prefixes, because neither query filters on a prefix.
        /// </summary>
        public void Set_PurchaseChallan()
        {
            string fldVType = ((AmisysItem)cmbvtype.SelectedItem).Text.ToString();
            string fldREtype = ((AmisysItem)cmbvtype.SelectedItem).Text2.ToString();
            string fldImprefix = ((AmisysItem)cmbvtype.SelectedItem).Text3.ToString();

            cn = Program.MyCmp2.ConnectForReader(0);
            string sQuery = " select count(*) from purchasechallan_master where IM_Year = @Year";
            MySqlCommand cm = new MySqlCommand(sQuery, cn);
            cm.Parameters.AddWithValue("@Year", Program.CurrentYear);
            int count = int.Parse(cm.ExecuteScalar().ToString());
            cn.Close();
            progressBar1.Maximum = count;
            progressBar1.Minimum = 0;

            cn = Program.MyCmp2.ConnectForReader(0);
            int k = 1;
            string Mysql = "select * from purchasechallan_master where  IM_Year = @Year  Order BY IM_Date,IM_Id ";
            MySqlCommand cmd = new MySqlCommand(Mysql, cn);
            cmd.Parameters.AddWithValue("@Year", Program.CurrentYear);
            MySqlDataReader dr;
            dr = cmd.ExecuteReader();
            cn = Program.MyCmp2.ConnectForReader(1);
            while (dr.Read())
            {
                long tblId = long.Parse(dr["IM_Id"].ToString());
                string invno = GetVoucherNumber(k);
                progressBar1.Value = k;

                // Only the id limits this update, and the id is the primary row identity read just
                // above.
                string alter = "Update purchasechallan_master set IM_InvNo = " + k + " , IM_InvoiceNo = @InvoiceNo where IM_Id = " + tblId + " ;";
                MySqlCommand cm2 = new MySqlCommand(alter, cn);
                cm2.Parameters.AddWithValue("@InvoiceNo", invno);
                cm2.ExecuteNonQuery();

                k++;
            }
            dr.Close();

            MessageBox.Show("Record Re-Numering Proceess Successfully Completed");
            progressBar1.Value = 0;
        }
        /// <summary>
        /// Renumbers GST purchases, meaning purchase_master rows with IM_TaxTypeId 10, for the
        /// prefix of the account chosen in comboBox1. The number strings come from the purchase
        /// data layer, and any error is only shown in a message box.
        /// </summary>
        public void Set_GSTPurchase()
        {
            try
            {
                string fldVType = ((AmisysItem)cmbvtype.SelectedItem).Text.ToString();
                string fldREtype = ((AmisysItem)cmbvtype.SelectedItem).Text2.ToString();
                string fldImprefix = ((AmisysItem)cmbvtype.SelectedItem).Text3.ToString();

                if (comboBox1.Items != null)
                {
                    // Replaces the Text3 prefix with the AM_Prefix of the selected account row.
                    // comboBox1 must be bound to a DataTable and have a selection for this cast
                    // and lookup to work; otherwise the catch below reports the error.
                    DataRowView dr = (DataRowView)comboBox1.SelectedItem;
                    DataRow row = dr.Row;
                    fldImprefix = row["AM_Prefix"].ToString();
                }

                cn = Program.MyCmp2.ConnectForReader(0);
                string sQuery = " select count(*) from purchase_master where  IM_Prefix = @Prefix and IM_TaxTypeId = 10 and IM_Year = @Year";
                MySqlCommand cm = new MySqlCommand(sQuery, cn);
                cm.Parameters.AddWithValue("@Prefix", fldImprefix);
                cm.Parameters.AddWithValue("@Year", Program.CurrentYear);
                int count = int.Parse(cm.ExecuteScalar().ToString());
                cn.Close();
                progressBar1.Maximum = count;
                progressBar1.Minimum = 0;

                cn = Program.MyCmp2.ConnectForReader(0);
                string Mysql = "";
                // The rows are sorted by calendar date, then by the old number, then by id, so
                // rows on the same day keep their earlier relative order.
                Mysql = "select * from purchase_master where IM_Prefix = @Prefix  and IM_TaxTypeId = 10 and IM_Year = @Year order by date(IM_Date),IM_InvNo ,IM_Id";
                cn = Program.MyCmp2.ConnectForReader(1);
                MySqlDataAdapter adap = new MySqlDataAdapter(Mysql, cn);
                adap.SelectCommand.Parameters.AddWithValue("@Prefix", fldImprefix);
                adap.SelectCommand.Parameters.AddWithValue("@Year", Program.CurrentYear);
                DataTable dt = new DataTable();
                adap.Fill(dt);
                int k = 1;
                DateTime lastDate = DateTime.Now;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    long tblId = long.Parse(dt.Rows[i]["IM_Id"].ToString());
                    DateTime tblDate = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                    if (lastDate.Month != tblDate.Month || lastDate.Day != tblDate.Day)
                    {
                        lastDate = tblDate;
                    }
                    // The data layer builds the invoice string from k, the key
                    // "PurchaseGInvoiceNew" and the row's own date.
                    string invno = ObjPurchaseDL.GetInvoiceNumber(k, "PurchaseGInvoiceNew", tblDate);
                    progressBar1.Value = k;

                    string alter = "Update purchase_master set IM_InvNo = " + k + " , IM_InvoiceNo = @InvoiceNo where IM_Id = " + tblId + " ;";
                    MySqlCommand cm2 = new MySqlCommand(alter, cn);
                    cm2.Parameters.AddWithValue("@InvoiceNo", invno);
                    cm2.ExecuteNonQuery();
                    k++;

                    
                }
                MessageBox.Show("Record Re-Numering Proceess Successfully Completed");
                progressBar1.Value = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Pads the number using the .NET custom numeric format stored under Common/VoucherNo in
        /// the company INI file, with "00000" as the default. For example, 42 becomes "00042", and
        /// 123456 stays "123456" because the format pads but never cuts digits. On an error it logs
        /// and returns an empty string, which callers then write into the record as is.
        /// </summary>
        public string GetVoucherNumber(long no)
        {
            try
            {
                string numrformat = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "VoucherNo", "00000");
                string vchno = no.ToString(numrformat);
                return vchno;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }
        /// <summary>
        /// Loads the MissingNumberList column layout into the grid.
        /// </summary>
        public void AddColumns()
        {

            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("MissingNumberList", ref dataGridView1, "N");
                dataGridView1.AllowUserToDeleteRows = false;
                // Turning off automatic columns means binding DT1 fills only the layout's columns,
                // so the layout needs columns named VchNo and IType for btnPrint1_Click to read.
                dataGridView1.AutoGenerateColumns = false;
                // Adding rows is allowed, so the grid always shows one trailing new row; that is
                // why btnPrint1_Click stops one row before Rows.Count.
                dataGridView1.AllowUserToAddRows = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Runs the gap search only when the Invoice entry is selected; for any other text it does
        /// nothing and the grid keeps its current contents.
        /// </summary>
        public void Fillgv()
        {
            if(cmbSubUnderGroup.Text == "Invoice")
            {
                Missing_Invoice();
            }
        }
        /// <summary>
        /// Lists the invoice numbers that are missing for the selected sales account in the current
        /// year. It skips SR and AC prefixes and the SR suffix. The first query finds the highest
        /// IM_InvNo used; then each number from the From value up to that highest number is
        /// counted, and any number with no invoice is added to the grid.
        /// </summary>
        public void Missing_Invoice()
        {
            cn = Program.MyCmp2.ConnectForReader(0);
            string sQuery = "";
            sQuery += " select  max(IM_InvNo) MaxNo ,IM_SalesAccId  ,AM_AccName SalesAccName  " + Environment.NewLine;
            sQuery += " from  invoice_master  IM  ,account_master AM   " + Environment.NewLine;
            sQuery += " where IM.IM_SalesAccId = AM.AM_AccId  and IM_Prefix not in ('SR','AC') and IM_Suffix != 'SR' " + Environment.NewLine;
            // cmbSales must have a selected value; it is parsed as an int and placed directly in
            // the SQL text.
            sQuery += "  and IM.IM_SalesAccId  = " + int.Parse(cmbSales.SelectedValue.ToString()) + " " + Environment.NewLine;
            sQuery += "  and IM.IM_Year = @Year " + Environment.NewLine;
            sQuery += " group by IM_SalesAccId,IM_Year  " + Environment.NewLine;
            DataTable dt = new DataTable();
            MySqlDataAdapter adap = new MySqlDataAdapter(sQuery, cn);
            adap.SelectCommand.Parameters.AddWithValue("@Year", Program.CurrentYear);
            adap.Fill(dt);
            DataTable DT1 = new DataTable();
            DT1.Columns.Add("VchNo");
            DT1.Columns.Add("IType");

            int r = 0;
            // The query groups by account and year, and both are fixed by the filter, so dt holds
            // at most one row. If there are no invoices, dt is empty and the grid is bound to an
            // empty table.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                int cnt = Convert.ToInt32(dt.Rows[i]["MaxNo"].ToString());

                int fn = 1;
                if (txtFromNumber.Text.Trim() != "")
                {
                    // The From box takes only digits, so an empty box means starting at 1. For
                    // example, if numbers 1, 2, 4 and 5 exist and the box is empty, the loop
                    // checks 1 to 5 and only 3 has a count of zero.
                    fn = Convert.ToInt32(txtFromNumber.Text.ToString());
                }
                for (int j = fn; j <= cnt; j++)
                {

                    // One count query runs per candidate number, so a highest number of N takes up
                    // to N round trips on the same connection.
                    sQuery = " select count(*) from invoice_master IM where IM_SalesAccId = @SalesAccId and IM_InvNo = " + j.ToString() + " ";
                    sQuery += "  and IM.IM_Year = @Year " + Environment.NewLine;
                    sQuery += "  and IM_Prefix not in ('SR','AC') and IM_Suffix != 'SR' " + Environment.NewLine;
                    MySqlCommand cmd = new MySqlCommand(sQuery, cn);
                    cmd.Parameters.AddWithValue("@SalesAccId", dt.Rows[i]["IM_SalesAccId"]);
                    cmd.Parameters.AddWithValue("@Year", Program.CurrentYear);
                    int count = int.Parse(cmd.ExecuteScalar().ToString());
                    if (count == 0)
                    {
                        // r is always equal to DT1.Rows.Count, so it points at the row that was
                        // just added.
                        DT1.Rows.Add();
                        DT1.Rows[r]["VchNo"] = j;
                        DT1.Rows[r]["IType"] = dt.Rows[i]["SalesAccName"].ToString();
                            r++;
                    }
                }
            }
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = DT1;
        }
        /// <summary>
        /// Uses a left join to find, for each sales-return invoice number of an account, the next
        /// number when no invoice of that account has it. This gives at most one gap per used
        /// number, not every missing number in a run of gaps.
        /// </summary>
        public void Missing_SR()
        {
            cn = Program.MyCmp2.ConnectForReader(0);
            string sQuery = "";
            sQuery += " select A.IM_InvNo + 1 VchNo,A.SalesAccName IType from  " + Environment.NewLine;
            sQuery += " (select IM.*,AM_AccName SalesAccName from  invoice_master  IM  ,account_master AM   " + Environment.NewLine;
            sQuery += "  where IM.IM_SalesAccId = AM.AM_AccId and IM.IM_Suffix = 'SR' " + Environment.NewLine;
            sQuery += " group by IM_Prefix,IM_InvNo,IM_SalesAccId) A " + Environment.NewLine;
            sQuery += "   left  join ( select IM_Id Id,IM_InvNo ,IM_Prefix Prefix ,IM_SalesAccId SalesAccId from  invoice_master  group by IM_Prefix ,IM_InvNo)  " + Environment.NewLine;
            sQuery += "   B on A.IM_InvNo + 1 = B.IM_InvNo  and A.IM_SalesAccId = B.SalesAccId " + Environment.NewLine;
            sQuery += " where B.Id is null " + Environment.NewLine;
            sQuery += " order by A.SalesAccName,A.A.IM_InvNo + 1  " + Environment.NewLine;

            DataTable dt = new DataTable();
            MySqlDataAdapter adap = new MySqlDataAdapter(sQuery, cn);
            adap.Fill(dt);
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
        }
        private void btnFilter_Click(object sender, EventArgs e)
        {
            Fillgv();
        }
        /// <summary>
        /// Binds cmbSales to sales accounts, passing "SR" for Invoice and an empty string for Sales
        /// Return to the account data layer. When the lookup returns no rows, the earlier binding
        /// is kept.
        /// </summary>
        private void cmbSubUnderGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataTable cmbsales = new DataTable();
            if(cmbSubUnderGroup.Text == "Invoice")
            {
                cmbsales = new DataTable();
                Program.ObjAccountDL.ReadAccountSales_DataTable(Program.oGlobal.GrpSales.ToString(), 0, 0, 0, "SR", ref cmbsales);
                if (cmbsales.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = cmbsales;
                }
            }
            else if(cmbSubUnderGroup.Text == "Sales Return")
            {
                cmbsales = new DataTable();
                Program.ObjAccountDL.ReadAccountSales_DataTable(Program.oGlobal.GrpSales.ToString(), 0, 0, 0, "", ref cmbsales);
                if (cmbsales.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = cmbsales;
                }
            }
        }
        public void fill_comboSales1()
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts only the digits 0 to 9 and backspace (char 8); every other key is marked handled
        /// so the text box ignores it.
        /// </summary>
        private void txtFromNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != 8))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Clears the report table, saves one report row per missing number shown in the grid, and
        /// opens the missing-invoice report. MacId is both stored in each row and passed as a
        /// report parameter.
        /// </summary>
        private void btnPrint1_Click(object sender, EventArgs e)
        {
            try
            {
                List<ABM6_Quote.Defination.rpt_invoice> invlist = new List<ABM6_Quote.Defination.rpt_invoice>();

                // The report rows are deleted before the empty check below, so pressing Print with
                // an empty grid still clears the earlier rows but opens no report.
                int iresult = ObjPurchaseDL.Delete_rpt_invoice(0);
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {

                    var rpt_invoice = new ABM6_Quote.Defination.rpt_invoice();
                    rpt_invoice.MacId__IM_MacId = Program.oGlobal.MacId;
                    // Reads the VchNo and IType cells, which come from the DT1 columns that
                    // Missing_Invoice binds.
                    rpt_invoice.InvoiceNumber__IM_InvoiceNo = dataGridView1["VchNo", i].Value.ToString();
                    rpt_invoice.SalesAccName__IM_SalesAccName = dataGridView1["IType", i].Value.ToString();
                    rpt_invoice.SaveFlag = "New";
                        invlist.Add(rpt_invoice);
                }
                if (invlist.Count == 0)
                {
                    return;
                }

                for (int i = 0; i < invlist.Count; i++)
                {
                    // rpt_invoice can be assigned to AmiData, so each report row is saved through
                    // the general Save method with SaveFlag set to New.
                    AmiData objResults = new AmiData();
                    invlist[i].SaveFlag = "New";
                    objResults = invlist[i];
                    objResults.SaveFlag = "New";
                    iresult = ObjAmiDL.Save(objResults);
                }

                
                ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();
                frm.ReportName = "rptMissingInvoiceNew.Rpt";
                frm.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> par = new List<Weldano.AmisysItem>();
                par.Add(new Weldano.AmisysItem("MacId", 0, Program.oGlobal.MacId.ToString(),0));
                par.Add(new Weldano.AmisysItem("HeaderVisible", 0, "Y",0));
                frm.ParameterList = par;
                frm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }




        }

        /// <summary>
        /// Each change of voucher type fills comboBox1 again and reselects the default GST purchase
        /// account.
        /// </summary>
        private void cmbvtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_combopurchase();
        }

        /// <summary>
        /// Loads the purchase group's accounts with tax type 10 and account type 2, and passes the
        /// three GST return and job accounts as an id list. Any error here is ignored without a
        /// message.
        /// </summary>
        public void fill_combopurchase()
        {
            try
            {
                int TaxTypID = 10;
                int AccType = 2;
                DataTable cmbpurchase = new DataTable();
                string accId = "";
                accId = Program.oGlobal.GSTPurchaseReturnAcc.ToString() + "," + Program.oGlobal.GSTJobworkReturnAcc.ToString() + "," + Program.oGlobal.GSTJobPurchaseAcc.ToString();
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpPurchase.ToString(), TaxTypID, AccType, "", "G", accId, ref cmbpurchase);
                if (cmbpurchase.Rows.Count > 0)
                {
                    comboBox1.DisplayMember = "AM_AccName";
                    comboBox1.ValueMember = "AM_AccId";
                    comboBox1.DataSource = cmbpurchase;
                }
                // The default account is selected even when no rows were bound, in which case
                // comboBox1 keeps its earlier data source.
                comboBox1.SelectedValue = Program.oGlobal.GSTPurchaseAcc;

            }
            catch (Exception)
            {
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }

}

/*
 * Sets up a sales return entry form and turns a settlement grid into reference records. The
 * Activated handler runs one-time setup: it clears the form, asks for the next invoice number of
 * type "SR", fills the combos, builds the item grid and reads the print-preview setting from the
 * company INI file. Set_TransactionData walks the rows of DataGridView2 and builds one referenceM
 * for each row marked "I" with a positive balance in column 11. For each of these it calls
 * Set_reference_transactionData, which adds one referenceT for every non-zero amount column. Each
 * method catches its own exceptions, shows the message and writes it to the exception log instead
 * of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice;
using Weldano;
using System.Drawing;
using System.Reflection;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesRetunAgencyNew : Form
    {
        #region Declarations

        public string MasterString = "";
        public string TransactionString = "";

        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();

        /// <summary>
        /// "View" makes the Activated setup disable btnSave; any other value leaves saving enabled.
        /// </summary>
        public string SaveFlag = "New";
        public string Flag = "N";
        /// <summary>
        /// False while AddColumns clears and rebuilds the grid and true once the layout is in
        /// place, so code that reads it can tell a rebuild from user edits.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Guards the Activated handler so its setup runs once per form instance.
        /// </summary>
        bool blnFormInitialised = false;
        public bool CustIndexChange = true;
        ABM6_Invoice.Defination.InvoiceTransaction ObjInvTran = new ABM6_Invoice.Defination.InvoiceTransaction();
        /// <summary>
        /// Filled by Set_TransactionData with one master record per settled grid row; it is cleared
        /// at the start of every call, so repeated calls do not pile up duplicates.
        /// </summary>
        List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();
        #endregion

        #region Constructor & Events
        public frmSalesRetunAgencyNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and the current user's rights on load, with start and end entries in
        /// the form log.
        /// </summary>
        private void frmSalesRetunAgencyNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception objE)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + objE.Message + " Source : " + objE.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        private void frmSalesRetunAgencyNew_Activated(object sender, EventArgs e)
        {
            try
            {
                // Activated fires every time the form regains focus, so the flag makes the setup
                // below run only once; it is set before the work starts, so a failure part way
                // through is not retried on the next activation.
                if (blnFormInitialised)
                {
                    return;
                }
                blnFormInitialised = true;
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                if (SaveFlag == "View")
                {
                    btnSave.Enabled = false;
                }

                // The form is cleared and numbered with the next "SR" number on the first
                // activation only.
                Clear();
                int InvNo = 0;

                InvNo = Program.ObjInvoiceDL.GetInvNoTypeWise("SR");
                txtInvNo.Text = InvNo.ToString();
                this.CancelButton = btnCancel;
                Fill_ComboUnit();
                Fill_ComboItemGrp();
                AddColumns();
                Fill_ComboTransport();
                cmbTransport.Height = 21;
                cmbStation.Items.Clear();
                cmbStation.Items.Add("Out Station");
                cmbStation.Items.Add("Local");
                // Index 0, "Out Station", is the default station.
                cmbStation.Text = cmbStation.Items[0].ToString();
                alstCustParty.Focus();
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;
                txtTotal.Font = new Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                string strSaveInvoice;
                // A missing key returns the default "T", so preview starts checked; only the exact
                // text "T" checks it, and any other value, even "t", leaves it unchecked.
                strSaveInvoice = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyNew", "PrintPreview", "T");
                if (strSaveInvoice == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                // The prefix matches the "SR" type used to fetch the invoice number above.
                txtprifix.Text = "SR";

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception objE)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + objE.Message + " Source : " + objE.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }
        #endregion

        #region User Defined Functions

        /// <summary>
        /// Rebuilds the item grid from the "SalesReturnAgencyNew" layout in AmiGridView, with
        /// full-row selection and no user-added placeholder row.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                Weldano.AmiGridView.SetGridViewInvoice("SalesReturnAgencyNew", ref dataGridView1);
                blnGridChanged = true;
                // Row 0 is hidden, so the layout must supply at least one row; if it supplies
                // none, this line throws and the error is shown and logged.
                dataGridView1.Rows[0].Visible = false;

            }
            catch (Exception objE)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + objE.Message + " Source : " + objE.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds ObjreferenceMLst from DataGridView2, where row 0 holds the account ids of the
        /// amount columns and data starts at row 3.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                ObjreferenceMLst.Clear();

                // Rows 0 to 2 and the last row are skipped; for example, with 10 rows the loop
                // visits rows 3 to 8.
                int c = DataGridView2.Rows.Count - 1;
                for (int i = 3; i < c; i++)
                {
                    // A null in column 0 throws here; the catch below then ends the whole build,
                    // leaving only the rows already added in the list.
                    if (DataGridView2[0, i].Value.ToString() == "I")
                    {
                        double dblActualBal = 0;
                        if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                            dblActualBal = Convert.ToDouble(DataGridView2[11, i].Value.ToString());

                        // Rows with a blank, zero or negative balance produce no record.
                        if (dblActualBal > 0)
                        {
                            ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                            ABM6_reference.referenceT ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);

                            ObjreferenceM.Type__R_Type = "SR";
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // Record ids start at 1 for the first data row: row 3 gives 3 - 2 = 1.
                            ObjreferenceM.RecId__R_RecId = i - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                            // Only the date part is kept, so the time of day is dropped.
                            ObjreferenceM.Date__R_Date = dtpInvoiceDate.Value.Date;
                            ObjreferenceM.AccId__R_AccId = alstCustomer1.SelId;
                            ObjreferenceM.Acc2Id__R_Acc2Id = alstSupplier1.SelId;
                            if (DataGridView2[19, i].Value != null && DataGridView2[19, i].Value.ToString() != "")
                            {
                                ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                            }
                            // If column 19 is blank, the amount keeps its initial value and the
                            // words are made from that value.
                            ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");

                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "SR";

                            // Received total is the earlier amount in column 9 plus the amount
                            // settled now in column 19; a blank column counts as 0.
                            double dblReceived = 0;
                            if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "")
                            {
                                dblReceived += Convert.ToDouble(DataGridView2[9, i].Value.ToString());
                            }
                            if (DataGridView2[19, i].Value != null && DataGridView2[19, i].Value.ToString() != "")
                            {
                                dblReceived += Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                            }

                            // The record is marked cleared only when column 8 exactly equals the
                            // received total, compared as doubles. For example, 1000 in column 8
                            // with 600 in column 9 and 400 in column 19 gives 1000, so "T"; 350 in
                            // column 19 gives 950, so "F". A null in column 8 also gives "F".
                            if(DataGridView2[8, i].Value != null  && DataGridView2[11, i].Value != null)
                            {
                                if (Convert.ToDouble(DataGridView2[8, i].Value.ToString()) == dblReceived)
                                {
                                    ObjreferenceM.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    ObjreferenceM.Clear__R_Clear = "F";
                                }
                            }
                            else
                            {
                                ObjreferenceM.Clear__R_Clear = "F";
                            }

                             
                         
                            // Details are attached before the master is added, so each listed
                            // master already carries its referenceT entries. An exception inside
                            // that call is caught there, so the master is still added with
                            // whatever details were built.
                            Set_reference_transactionData(ref ObjreferenceM, i);

                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
                    }
                }

            }
            catch (Exception objE)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + objE.Message + " Source : " + objE.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds one referenceT to ObjreferenceM.ItemDetail for each non-empty amount in columns 11
        /// to 18 of row i, each tied to the account id in row 0 of the same column.
        /// </summary>
        public void Set_reference_transactionData(ref ABM6_reference.referenceM ObjreferenceM, int i)
        {
            try
            {
                ABM6_reference.referenceT ObjreferenceT;
                for (int j = 11; j <= 18; j++)
                {
                    // Only null, an empty string and the exact text "0" are skipped, so text such
                    // as "0.00" still produces a detail entry.
                    if (DataGridView2[j, i].Value != null && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "")
                    {
                        ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);
                        ObjreferenceT.Type__R_Type = "SR";
                        ObjreferenceT.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                        ObjreferenceT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        // Columns 11 to 18 map to serial numbers 1 to 8.
                        ObjreferenceT.SrNo__R_SrNo = j - 10;

                        // The account id must parse as an integer; if it does not, the exception
                        // stops this row's remaining columns, and the details added so far stay on
                        // the master.
                        ObjreferenceT.AccId__R_AccId = int.Parse(DataGridView2[j, 0].Value.ToString());
                        ObjreferenceT.Flag__R_Flag = "SR";

                        if (DataGridView2[j, i].Value != null)
                        {
                            ObjreferenceT.Amt__R_Amt = Convert.ToDouble(DataGridView2[j, i].Value.ToString());
                        }
                        else
                        {
                            ObjreferenceT.Amt__R_Amt = 0;
                        }

                        ObjreferenceT.Sign__R_Sign = "D";

                        ObjreferenceM.ItemDetail.Add(ObjreferenceT);
                    }
                }

            }
            catch (Exception objE)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + objE.Message + " Source : " + objE.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

    }
}

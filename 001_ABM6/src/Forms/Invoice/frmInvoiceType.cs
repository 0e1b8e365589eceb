/*
 * Lets the user pick an invoice type, or an order type when the company type is "Agency", from a
 * list kept in the company INI file, and passes the choice back through Program.oGlobal. Load
 * fills the one combo box from the matching INI section; each entry there is split at its first
 * comma into two parts that go into a Weldano.AmisysItem. OK copies the selected item's Text into
 * InvoiceType and its Text2 plus ".rpt" into ReportName; Cancel clears both. Callers read those
 * globals after the form closes.
 */
using System;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceType : Form
    {
        public frmInvoiceType()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Holds the last error text built by any catch block in this form; each block overwrites
        /// it before showing and logging it.
        /// </summary>
        string LogMessage;
        private void frmInvoiceType_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // The same combo box and label serve both modes; only the INI section and the
                // label text change.
                if(Program.CmpType == "Agency")
                {
                    Fill_OrderType();
                    this.lblInvoiceType.Text = "OrderType";
                }
                else
                {
                    Fill_InvoiceType();
                }
               
                // Esc now triggers Cancel and Enter triggers OK, so both exits set the globals the
                // same way.
                this.CancelButton = this.btnCancel;
                this.AcceptButton = this.btnSave;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_InvoiceType()
        {
            try
            {
                string InvoiceStr;
                // Only ten slots, so a count above 10 throws at i = 10; that exception is caught
                // below and the entries added so far stay in the list.
                string[] InvoiceStrArr = new string[10];

                // An empty or non-numeric count makes int.Parse throw a FormatException, which the
                // catch block reports, leaving the list empty.
                string InvoiceCount = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvoiceTypeCount", "");

                for (int i = 0; i < int.Parse(InvoiceCount.ToString()); i++)
                {
                    InvoiceStr = "InvoiceType" + i.ToString();
                    InvoiceStrArr[i] = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", InvoiceStr, "");
                    // Splits at the first comma: for "Tax Invoice,TaxInv", Text1 is "Tax Invoice"
                    // and the next line keeps Substring(12, 18 - 11 - 1), that is "TaxInv". An
                    // entry with no comma gives IndexOf -1, so Substring throws and the loop stops
                    // there.
                    string Text1 = InvoiceStrArr[i].Substring(0, InvoiceStrArr[i].IndexOf(','));
                    InvoiceStrArr[i] = InvoiceStrArr[i].Substring(InvoiceStrArr[i].IndexOf(',') + 1, InvoiceStrArr[i].Length - Text1.Length - 1);
                    this.cmbInvoiceType.Items.Add(new Weldano.AmisysItem(Text1, 0, InvoiceStrArr[i], 0));

                }
                // With DropDownList style, setting Text selects the item with that display text,
                // so the first entry becomes the default. With a count of zero, Items[0] throws.
                this.cmbInvoiceType.Text = this.cmbInvoiceType.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_OrderType()
        {
            try
            {
                string OrderStr;
                string[] OrderStrArr = new string[10];

                // Same parsing as Fill_InvoiceType, but reads OrderTypeCount and the OrderType0,
                // OrderType1, ... keys from the OrderAgencyList section.
                string OrderCount = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "OrderAgencyList", "OrderTypeCount", "");

                for (int i = 0; i < int.Parse(OrderCount.ToString()); i++)
                {
                    OrderStr = "OrderType" + i.ToString();
                    OrderStrArr[i] = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "OrderAgencyList", OrderStr, "");
                    string Text1 = OrderStrArr[i].Substring(0, OrderStrArr[i].IndexOf(','));
                    OrderStrArr[i] = OrderStrArr[i].Substring(OrderStrArr[i].IndexOf(',') + 1, OrderStrArr[i].Length - Text1.Length - 1);
                    this.cmbInvoiceType.Items.Add(new Weldano.AmisysItem(Text1, 0, OrderStrArr[i], 0));

                }
                this.cmbInvoiceType.Text = this.cmbInvoiceType.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // If nothing is selected, the cast yields null and the dereference throws; the
                // catch block reports it and the form stays open, leaving the globals unchanged.
                Program.oGlobal.InvoiceType = ((Weldano.AmisysItem)this.cmbInvoiceType.SelectedItem).Text.ToString();
                Program.oGlobal.ReportName = ((Weldano.AmisysItem)this.cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                this.Close();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Empty strings tell the caller that no type was chosen.
                Program.oGlobal.InvoiceType = "";
                Program.oGlobal.ReportName = "";
                this.Close();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

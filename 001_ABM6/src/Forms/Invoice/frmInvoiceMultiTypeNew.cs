/*
 * Shows a pick list of invoice print types read from INI settings and passes the rows the user
 * ticks back to the caller through public fields. On load, AddColumn builds the columns and
 * Fill_InvoiceType adds one row per configured entry, ticking those whose flag is T. Clicking a
 * row toggles its tick. OK copies the ticked rows into item, ReportNameInvoice, itemid and Ids and
 * closes, while CANCEL sets the arrays empty. SectionName and InvoiceFlag must be set before the
 * form loads, because they decide which INI keys are read.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMultiTypeNew : Form
    {
        /// <summary>
        /// Holds the text of the last caught error, which each handler's catch block shows and
        /// logs.
        /// </summary>
        private string LogMessage;

        public frmInvoiceMultiTypeNew()
        {
            InitializeComponent();
        }


        private void frmInvoiceMultiTypeNew_Load(object sender, EventArgs e)
        {
            try
            {
                AddColumn();
                Fill_InvoiceType();
                // Esc now runs btnCancel_Click and Enter runs btnSave_Click, so a keyboard
                // dismissal also sets the caller's arrays.
                this.CancelButton = btnCancel;
                this.AcceptButton = btnSave;
                btnSave.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   "
                + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_InvoiceType()
        {
            try
            {


                string strKeyName = "";
                string strNewInit = "";
                int intInvoiceTypeCount = 0;
                string lstr1, lstr2, lstr5;


                // The company INI is read first. Only a count of 0, which is also its default,
                // switches ini to the common INI for both the count and the entries, and there the
                // default count is 5. A count that is not a number makes int.Parse throw, and the
                // catch reports it.
                var ini = Program.oGlobal.CompanyIni;


                intInvoiceTypeCount = int.Parse((ClassLibrary1.INIAccess.INIRead(ini, SectionName, "InvoiceTypeCount", "0")).ToString());


                dataGridView1.Rows.Clear();

                if (intInvoiceTypeCount == 0)
                {
                    ini = Program.oGlobal.CommonIni;
                    intInvoiceTypeCount = int.Parse((ClassLibrary1.INIAccess.INIRead(ini, SectionName, "InvoiceTypeCount", "5")).ToString());
                }

                // Each key name is a prefix chosen by InvoiceFlag plus the zero-based index. For
                // example, flag "2" with i = 0 reads InvoiceTypeNew20, and any other flag,
                // including the default empty string, uses InvoiceTypeNew.
                for (int i = 0; i < intInvoiceTypeCount; i++)
                {

                    if (InvoiceFlag == "New")
                    {
                        strKeyName = "Invoice" + i.ToString();

                    }
                    else if (InvoiceFlag == "ExportInvoice")
                    {
                        strKeyName = "ExportInvoice" + i.ToString();
                    }
                    else if (InvoiceFlag == "InvoiceType")
                    {
                        strKeyName = "InvoiceType" + i.ToString();
                    }
                    else if (InvoiceFlag == "1")
                    {
                        strKeyName = "InvoiceTypeNew1" + i.ToString();

                    }
                    else if (InvoiceFlag == "2")
                    {
                        strKeyName = "InvoiceTypeNew2" + i.ToString();

                    }
                    else if (InvoiceFlag == "3")
                    {
                        strKeyName = "InvoiceTypeNew3" + i.ToString();

                    }
                    else if (InvoiceFlag == "4")
                    {
                        strKeyName = "InvoiceTypeNew4" + i.ToString();

                    }
                    else if (InvoiceFlag == "5")
                    {
                        strKeyName = "InvoiceTypeNew5" + i.ToString();

                    }
                    else
                    {
                        strKeyName = "InvoiceTypeNew" + i.ToString();
                    }

                    // Each entry is expected as type,report,flag with a one-character flag. A
                    // missing key gives an empty string with no comma, so Substring throws and the
                    // catch ends the fill, keeping the rows already added.
                    strNewInit = ClassLibrary1.INIAccess.INIRead(ini, SectionName, strKeyName, "");


                    lstr2 = strNewInit.Substring(0, strNewInit.IndexOf(","));
                    // The report name starts after the first comma and its length is the total
                    // length minus the type length minus 3, for the two commas and the flag. For
                    // "Sales,Rpt1,T": 12 − 5 − 3 = 4, which gives "Rpt1" starting at index 6.
                    lstr1 = strNewInit.Substring(strNewInit.IndexOf(",") + 1, (strNewInit.Length - lstr2.Length) - 3);

                    lstr5 = strNewInit.Substring(strNewInit.Length - 1, 1);
                    
                    
                    // Adds a row unless the row count already equals the entry count, so that row
                    // i exists before the cell writes below.
                    if (!(intInvoiceTypeCount == dataGridView1.Rows.Count))
                    {
                        dataGridView1.Rows.Add();
                    }
                    if (lstr5 == "T")
                    {
                        // The tick is stored as int 1 or 0, because dataGridView1_CellClick
                        // compares it to the text "1" and btnSave_Click reads it with
                        // Convert.ToBoolean.
                        dataGridView1[0, i].Value = 1;
                    }
                    else
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                    dataGridView1[1, i].Value = i + 1;
                    dataGridView1[2, i].Value = lstr2;
                    dataGridView1[3, i].Value = lstr1;
                    dataGridView1[4, i].Value = lstr5;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   "
                + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the columns in the order that every other method indexes by position: 0 tick, 1
        /// No, 2 Type, 3 ReportName, 4 Flag. ReportName and Flag are hidden but still carry the
        /// values read on save.
        /// </summary>
        public void AddColumn()
        {
            try
            {


                dataGridView1.Columns.Clear();

                dataGridView1.Columns.Add(Ochk);

                dataGridView1.Columns.Add("No", "No");
                dataGridView1.Columns.Add("Type", "Type");
                dataGridView1.Columns.Add("ReportName", "ReportName");
                dataGridView1.Columns.Add("Flag", "Flag");

                dataGridView1.Columns[0].Width = 20;
                dataGridView1.Columns[1].Width = 25;
                dataGridView1.Columns[2].Width = 130;
                dataGridView1.Columns[3].Width = 30;
                dataGridView1.Columns[3].Visible = false;
                dataGridView1.Columns[4].Visible = false;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                // If the grid is wider than its visible columns, the last visible column is set to
                // Fill. At width 195 the visible widths give 20 + 25 + 130 = 175, and the walk
                // back skips hidden columns 4 and 3 and stops at Type. Since 130 < 195 − 175 + 130
                // = 150, Type fills the rest; this inner test holds whenever the outer one does.
                // The walk ends at j = 1, so column 0 is never chosen.
                int lastcol = dataGridView1.Columns.Count - 1;
                int intWidth = 0;
                for (int i = 0; i < dataGridView1.Columns.Count; i++)
                {
                    if (dataGridView1.Columns[i].Visible) intWidth += dataGridView1.Columns[i].Width;
                }
                if (dataGridView1.Width > intWidth)
                {
                    for (int j = lastcol; j > 0; j--)
                    {
                        if (dataGridView1.Columns[j].Visible)
                        {
                            lastcol = j;
                            if (dataGridView1.Columns[j].Width < dataGridView1.Width - intWidth + dataGridView1.Columns[j].Width)
                            {
                                dataGridView1.Columns[j].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            }
                            break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   "
                + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A click in any column of a row toggles that row's tick. Clicks on the header row (index
        /// −1) and clicks with no current cell are ignored, and a tick cell that is still null
        /// stays null.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell currentCell = dataGridView1.CurrentCell;
            if (e.RowIndex < 0 || currentCell == null) return;
            int lastrow = dataGridView1.Rows.Count;
            int currcol = currentCell.ColumnIndex;
            int currrow = currentCell.RowIndex;

            if (dataGridView1[0, currentCell.RowIndex].Value != null)
            {
                if (dataGridView1[0, currentCell.RowIndex].Value.ToString() == "1")
                {
                    dataGridView1[0, currentCell.RowIndex].Value = 0;
                }
                else
                {
                    dataGridView1[0, currentCell.RowIndex].Value = 1;
                }
            }

            if (currcol != 0 || currrow == lastrow - 1)
            {
                dataGridView1.ReadOnly = true;
            }
        }

        /// <summary>
        /// After OK, each array holds one element per ticked row, in grid order. After CANCEL the
        /// arrays are empty. If the form closes any other way, they keep their previous value,
        /// which is null at first.
        /// </summary>
        public string[] item;
        public long[] itemid;
        public string[] ReportNameInvoice;
        public string SectionName = "SalesInvoiceList";
        public string InvoiceFlag = "";
        // Set by the MCF invoice list for its "Invoice-M" print; nothing here reads it.
        public string StrFlag = "";
        /// <summary>
        /// A comma-separated list of the 1-based numbers of the ticked rows. btnSave_Click appends
        /// to the current value, so text set earlier stays in front.
        /// </summary>
        public string Ids = "";

        private void btnCancel_Click(object sender, EventArgs e)
        {
            item = new string[0];
            itemid = new long[0];
            ReportNameInvoice = new string[0];
            Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "() ~   Start.");

                int lastRow = dataGridView1.Rows.Count;

                #region SUBMIT
                int intCount = 0;

                // Ticked rows are counted first so the arrays can be sized exactly.
                // Convert.ToBoolean turns 1 into true, and 0 or null into false.
                for (int j = 0; j < lastRow; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        intCount++;
                    }
                }

                // When nothing is ticked, the form stays open and the result fields are left
                // unchanged.
                if (intCount == 0)
                {
                    MessageBox.Show("Please Select Report ");
                    dataGridView1.Focus();
                    return;
                }

                int i = 0;
                item = new string[intCount];
                itemid = new long[intCount];
                ReportNameInvoice = new string[intCount];
                // If rows 0 and 2 are ticked, item gets their Type texts, ReportNameInvoice gets
                // their hidden report names, itemid gets {1, 3}, and Ids becomes "1,3" once the
                // trailing comma is cut.
                for (int j = 0; j < lastRow; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        item[i] = dataGridView1[2, j].Value.ToString();
                        ReportNameInvoice[i] = dataGridView1[3, j].Value.ToString();
                        this.Ids = this.Ids + ((j + 1)).ToString() + ",";
                        itemid[i] = j + 1;
                        i++;
                    }
                }

                this.Ids = Ids.Substring(0, Ids.Length - 1);
                #endregion

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "() ~   End.");
                this.Close();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   "
                + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }
    }
}

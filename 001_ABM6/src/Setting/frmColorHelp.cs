/*
 * Shows a colour legend in a grid. When the caller has set strFlag to "Agency_AC" before the form
 * loads, the Load handler fills the grid through Add_Color, one row per colour. Each row holds the
 * colour's name, its meaning and a cell painted in that colour. Any other flag leaves the grid
 * empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Setting
{
    /// <summary>
    /// The "ColorHelp" link of the agency commission reports (FrmCommissionAgency,
    /// frmCommissionReportGPA, frmCommissionReport1GPA) opens this dialog with strFlag "Agency_AC":
    /// it lists the colours those reports give their grid rows and cells, with what each means.
    /// </summary>
    public partial class frmColorHelp : Form
    {
        string LogMessage;
        /// <summary>
        /// This must be set before the form is shown, because Load reads it only once. Any value
        /// other than "Agency_AC", including the empty default, leaves the grid with no rows.
        /// </summary>
        public string strFlag = "";

        public frmColorHelp()
        {
            InitializeComponent();
        }

        private void frmColorHelp_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                // Clearing first means the grid holds only the rows added below, whatever it held
                // before.
                dataGridView1.Rows.Clear();
                if (strFlag == "Agency_AC")
                {
                    Add_Color(Color.LightGreen, Color.Black, "Paid bill (received amount equal to the bill amount)");
                    Add_Color(Color.LightBlue, Color.Black, "Half paid bill (part of the bill amount received)");
                    Add_Color(Color.LightPink, Color.Black, "Unpaid bill (nothing received)");
                    Add_Color(Color.YellowGreen, Color.Black, "Agent commission bill already generated");
                    Add_Color(Color.LightYellow, Color.Black, "Bill of another year (first columns)");
                    // White text keeps the colour name readable on the dark background.
                    Add_Color(Color.DarkBlue, Color.White, "Bill with goods return (first columns)");
                    Add_Color(Color.LightSeaGreen, Color.Black, "Sub agent commission (agent name)");
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        void Add_Color(Color BackColor, Color ForeColor, string Meaning)
        {
            // Rows.Add fills the first two columns with the colour's name (for example
            // "LightGreen") and its meaning. It returns the new row's index, which is then used to
            // style that row's colour cell.
            int r = dataGridView1.Rows.Add(BackColor.Name, Meaning);
            dataGridView1[clmColor.Index, r].Style.BackColor = BackColor;
            dataGridView1[clmColor.Index, r].Style.ForeColor = ForeColor;
            // The selection colours match the normal ones, so a selected row still shows its
            // swatch instead of the grid's highlight.
            dataGridView1[clmColor.Index, r].Style.SelectionBackColor = BackColor;
            dataGridView1[clmColor.Index, r].Style.SelectionForeColor = ForeColor;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

/*
 * Loads one item's name and sale rate into a small dialog and writes the edits back through the
 * jobwork data layer. The caller must set ItemId before the form loads, because the load handler
 * reads that item's row to fill the two boxes. The button checks the name, turns a blank rate into
 * 0, saves and closes. The key-press filter keeps the rate box to digits, backspace and one
 * decimal point.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Process
{
    /// <summary>
    /// The "Update Item" dialog of the purchase challan items list: shows the item ItemId's name
    /// and sale rate and writes them back through JobworkDL.Update_ItemName, as the Update Item
    /// panel of frmProcess1GSMInNew does (a blank rate is saved as 0, which keeps the stored one).
    /// </summary>
    public partial class frmUpdateItem : Form
    {
        public long ItemId;
        string LogMessage;
        private ABM6_Invoice.DataLayer.JobworkDL ObjJobworkDL = new ABM6_Invoice.DataLayer.JobworkDL(Program.MyCmp2, Program.oGlobal);

        public frmUpdateItem()
        {
            InitializeComponent();
        }

        private void frmUpdateItem_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                // If no row comes back, the boxes stay as the designer left them, and the user can
                // still type a name and rate and save them against ItemId.
                DataTable dt = Program.ObjItemDL.ReadItemInvoice_dt(0, ItemId);
                if (dt.Rows.Count > 0)
                {
                    txtName.Text = dt.Rows[0]["IM_ItemName"].ToString();
                    txtMRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                }
            }
            catch (Exception ex)
            {
                // A failure while theming or reading is shown and logged, and the dialog stays
                // open with whatever was filled.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Trim() == "")
            {
                System.Windows.Forms.MessageBox.Show("Enter ItemName");
                return;
            }
            // The "0" is written into the box itself, so the parse below always has a number to
            // read.
            if (txtMRate.Text.ToString().Trim() == "")
            {
                txtMRate.Text = "0";
            }
            // Example: "12.5" gives 12.5. The key filter has already kept letters and a second
            // point out of the box.
            double MRate = Convert.ToDouble(txtMRate.Text.ToString());
            ObjJobworkDL.Update_ItemName(ItemId, txtName.Text.ToString(), MRate);
            System.Windows.Forms.MessageBox.Show("Update Successfully");
            this.Close();
        }

        private void txtMRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Once the text holds a point, another point is refused. Backspace (character 8)
            // passes in both branches. Example: with text "12." a '.' key is marked handled and
            // ignored, while '5' goes through.
            if (txtMRate.Text.Contains('.'))
            {
                e.Handled = (e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8);
            }
            else
            {
                e.Handled = (e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.');
            }
        }
    }
}

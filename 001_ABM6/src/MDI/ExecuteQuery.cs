/*
 * Runs the typed text through Program.ObjAccountDL.ExecuteQueryNew, which returns the rows and
 * fills in the column names by reference. Both are then copied into a DataTable of string columns,
 * which is bound to the grid and shown with a row count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.MDI
{
    /// <summary>
    /// The admin's query tool: runs the SQL typed in on the open company's database
    /// (AccountDL.ExecuteQueryNew) and shows the rows it returns, column by column.
    /// </summary>
    public partial class ExecuteQuery : Form
    {
        private string LogMessage;

        public ExecuteQuery()
        {
            InitializeComponent();
        }

        private void ExecuteQuery_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnExecute_Click(object sender, EventArgs e)
        {
            try
            {
                // Text that is only whitespace is rejected, but the untrimmed text is what gets
                // sent.
                if (txtQuery.Text.Trim() == "")
                {
                    MessageBox.Show("Enter Query");
                    txtQuery.Focus();
                    return;
                }
                List<string> lstColumn = new List<string>();
                List<Array> lstRow = Program.ObjAccountDL.ExecuteQueryNew(txtQuery.Text, ref lstColumn);
                // A null result leaves the grid and the count showing the previous run.
                if (lstRow == null)
                    return;

                DataTable dt = new DataTable();
                foreach (string col in lstColumn)
                    dt.Columns.Add(dt.Columns.Contains(col) ? col + dt.Columns.Count : col, typeof(string));
                foreach (Array row in lstRow)
                    dt.Rows.Add((object[])row);
                dgvResult.DataSource = dt;
                lblCount.Text = "Rows : " + dt.Rows.Count;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

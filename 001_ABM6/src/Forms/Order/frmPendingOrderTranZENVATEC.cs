/*
 * Works as a pop-up pick list over the caller's DataTable. The caller fills InitialString, dt and
 * the position fields before showing the form and reads the result fields after it closes. On load
 * the form binds dt and shows only four columns. It then seeds the search box, which applies the
 * name filter. Up and Down in the search box move the grid's current row. Enter or a double click
 * copies the current row into the public fields and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.Order
{
    /// <summary>
    /// The pick list of a ZENVATEC sales order's pending item rows (dt: the rows of
    /// OrderDL.Read_SalesOrderTra_Invoice_ZENVATEC with pending pieces, one per order serial),
    /// opened under the item box at X_Axis, Y_Axis and filtered by the item name typed
    /// (InitialString). Enter or a double click returns the row: CancelFlag "F", ItemId, ItemName,
    /// OrderSrNo and the row itself in Selrow; Escape or closing leaves CancelFlag "T".
    /// </summary>
    public class frmPendingOrderTranZENVATEC : Form
    {
        public string InitialString = "";
        public DataTable dt = new DataTable();
        public int X_Axis;
        public int Y_Axis;
        public List<InvoiceTransaction> Templsttransaction = new List<InvoiceTransaction>();
        public string CancelFlag = "T";
        public string ItemName = "";
        public int ItemId;
        public int OrderSrNo;
        public DataRow Selrow;

        private TextBox txtSearch;
        private DataGridView dataGridView1;

        public frmPendingOrderTranZENVATEC()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.txtSearch = new TextBox();
            this.dataGridView1 = new DataGridView();
            this.SuspendLayout();
            this.txtSearch.Location = new Point(3, 3);
            this.txtSearch.Size = new Size(494, 20);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.TextChanged += new EventHandler(this.txtSearch_TextChanged);
            this.txtSearch.KeyDown += new KeyEventHandler(this.frmPendingOrderTranZENVATEC_KeyDown);
            this.dataGridView1.Location = new Point(3, 27);
            this.dataGridView1.Size = new Size(494, 270);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.DoubleClick += new EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.KeyDown += new KeyEventHandler(this.frmPendingOrderTranZENVATEC_KeyDown);
            this.ClientSize = new Size(500, 300);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.Manual;
            this.KeyPreview = true;
            this.Name = "frmPendingOrderTranZENVATEC";
            this.Text = "Pending Order Items";
            this.Load += new EventHandler(this.frmPendingOrderTranZENVATEC_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void frmPendingOrderTranZENVATEC_Load(object sender, EventArgs e)
        {
            // The position is applied in Load, so X_Axis and Y_Axis must be set before the form is
            // shown.
            this.Location = new Point(X_Axis, Y_Axis);
            dt.AcceptChanges();
            dataGridView1.DataSource = dt;
            foreach (DataGridViewColumn col in dataGridView1.Columns)
                col.Visible = col.Name == "ItemName" || col.Name == "IT_SrNo" || col.Name == "ColorCode" || col.Name == "PendingQty";
            // Setting the text fires TextChanged, which filters for the initial string. The caret
            // then moves to the end so that typing appends.
            txtSearch.Text = InitialString;
            txtSearch.SelectionStart = txtSearch.Text.Length;
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Quotes and LIKE wildcards are escaped so that typed text matches literally as a
            // prefix. For example, 50% becomes ItemName like '50[%]%'.
            dt.DefaultView.RowFilter = "ItemName like '" + txtSearch.Text.Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]") + "%'";
        }

        /// <summary>Takes the row under the cursor as the pick.</summary>
        public void Select_Row()
        {
            if (dataGridView1.CurrentRow == null)
                return;
            // The bound item is a DataRowView of dt's DefaultView, so a filtered row maps back to
            // its DataRow in dt.
            Selrow = ((DataRowView)dataGridView1.CurrentRow.DataBoundItem).Row;
            ItemId = Convert.ToInt32(Selrow["IT_ItemId"]);
            ItemName = Selrow["ItemName"].ToString();
            OrderSrNo = Convert.ToInt32(Selrow["IT_SrNo"]);
            CancelFlag = "F";
            this.Close();
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            Select_Row();
        }

        private void frmPendingOrderTranZENVATEC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                Select_Row();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                CancelFlag = "T";
                this.Close();
            }
            else if (sender == txtSearch && (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up) && dataGridView1.Rows.Count > 0)
            {
                // With no current row, both arrows go to row 0. Otherwise the move is one step,
                // and a target past either end is ignored.
                int row = dataGridView1.CurrentRow == null ? 0 : dataGridView1.CurrentRow.Index + (e.KeyCode == Keys.Down ? 1 : -1);
                if (row >= 0 && row < dataGridView1.Rows.Count)
                    dataGridView1.CurrentCell = dataGridView1.Rows[row].Cells[dataGridView1.CurrentCell == null ? FirstVisible() : dataGridView1.CurrentCell.ColumnIndex];
                e.Handled = true;
            }
        }

        private int FirstVisible()
        {
            foreach (DataGridViewColumn col in dataGridView1.Columns)
                if (col.Visible) return col.Index;
            // Returns 0 when no column is visible.
            return 0;
        }
    }
}

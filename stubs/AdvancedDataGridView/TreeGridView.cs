// Stand-in for the outside AdvancedDataGridView library (a DataGridView that shows its rows as a
// tree), which no registry serves. It holds only the members its callers use: the grid itself, its
// tree column and the nodes (rows) with their child collections. A node's children become rows of
// the grid, right below it, once the node is expanded; the tree column indents each row by its
// depth and draws a +/- box that expands or collapses the node when clicked.
using System.Drawing;
using System.Windows.Forms;

namespace AdvancedDataGridView
{
    public class TreeGridView : DataGridView
    {
        private readonly TreeGridNode root;

        public TreeGridView()
        {
            root = new TreeGridNode(this);
            RowTemplate = new TreeGridNode();
        }

        // The top-level nodes; each one added becomes a row at the end of the grid.
        public TreeGridNodeCollection Nodes
        {
            get { return root.Nodes; }
        }

        public new TreeGridNode CurrentRow
        {
            get { return base.CurrentRow as TreeGridNode; }
        }

        public ImageList ImageList { get; set; }

        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && Columns[e.ColumnIndex] is TreeGridColumn
                && e.Button == MouseButtons.Left)
            {
                TreeGridNode node = Rows[e.RowIndex] as TreeGridNode;
                if (node != null && node.Nodes.Count > 0 && TreeGridCell.GlyphBounds(node, Rows[e.RowIndex].Height).Contains(e.X, e.Y))
                {
                    if (node.IsExpanded)
                        node.Collapse();
                    else
                        node.Expand();
                    return;
                }
            }
            base.OnCellMouseDown(e);
        }
    }

    public class TreeGridColumn : DataGridViewTextBoxColumn
    {
        public TreeGridColumn()
        {
            CellTemplate = new TreeGridCell();
        }
    }

    // The cell of the tree column: its text is indented by the node's depth, after a +/- box on
    // nodes that have children.
    public class TreeGridCell : DataGridViewTextBoxCell
    {
        internal const int IndentWidth = 16;

        internal static Rectangle GlyphBounds(TreeGridNode node, int rowHeight)
        {
            return new Rectangle(node.Level * IndentWidth + 4, (rowHeight - 9) / 2, 9, 9);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            TreeGridNode node = OwningRow as TreeGridNode;
            if (node == null)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText,
                    cellStyle, advancedBorderStyle, paintParts);
                return;
            }

            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText,
                cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);

            int indent = node.Level * IndentWidth + IndentWidth + 4;
            if (node.Nodes.Count > 0)
            {
                Rectangle glyph = GlyphBounds(node, cellBounds.Height);
                glyph.Offset(cellBounds.X, cellBounds.Y);
                graphics.FillRectangle(Brushes.White, glyph);
                graphics.DrawRectangle(Pens.Gray, glyph);
                int midY = glyph.Y + glyph.Height / 2;
                graphics.DrawLine(Pens.Black, glyph.X + 2, midY, glyph.Right - 2, midY);
                if (!node.IsExpanded)
                {
                    int midX = glyph.X + glyph.Width / 2;
                    graphics.DrawLine(Pens.Black, midX, glyph.Y + 2, midX, glyph.Bottom - 2);
                }
            }

            if ((paintParts & DataGridViewPaintParts.ContentForeground) != 0 && formattedValue != null)
            {
                Rectangle textBounds = new Rectangle(cellBounds.X + indent, cellBounds.Y,
                    System.Math.Max(0, cellBounds.Width - indent - 2), cellBounds.Height);
                bool selected = (cellState & DataGridViewElementStates.Selected) != 0;
                Color fore = selected ? cellStyle.SelectionForeColor : cellStyle.ForeColor;
                TextRenderer.DrawText(graphics, formattedValue.ToString(), cellStyle.Font, textBounds, fore,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
        }
    }
}

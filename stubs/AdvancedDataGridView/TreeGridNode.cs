// Stand-in for AdvancedDataGridView.TreeGridNode and TreeGridNodeCollection of the outside
// AdvancedDataGridView library: a node is a row of the TreeGridView that may hold child nodes.
// Children added to a node that is shown and expanded become rows at once; those of a collapsed
// node wait (with their values) until Expand puts them into the grid below their parent.
using System.Collections.Generic;
using System.Windows.Forms;

namespace AdvancedDataGridView
{
    public class TreeGridNode : DataGridViewRow
    {
        private readonly TreeGridView owner;     // set on the hidden root node of a grid only
        private TreeGridNodeCollection nodes;
        private object[] pendingValues;
        internal TreeGridNode parent;
        private bool expanded;

        public TreeGridNode()
        {
        }

        internal TreeGridNode(TreeGridView owner)
        {
            this.owner = owner;
            expanded = true;
        }

        public TreeGridNodeCollection Nodes
        {
            get
            {
                if (nodes == null)
                    nodes = new TreeGridNodeCollection(this);
                return nodes;
            }
        }

        // The node's row in the grid (-1 while it is not shown).
        public int RowIndex
        {
            get { return Index; }
        }

        internal bool IsRoot
        {
            get { return owner != null; }
        }

        internal bool IsExpanded
        {
            get { return expanded; }
        }

        // Depth below the top-level nodes (0 for a top-level node).
        internal int Level
        {
            get { return parent == null || parent.IsRoot ? 0 : parent.Level + 1; }
        }

        internal TreeGridView Grid
        {
            get
            {
                if (owner != null)
                    return owner;
                TreeGridView grid = DataGridView as TreeGridView;
                if (grid != null)
                    return grid;
                return parent == null ? null : parent.Grid;
            }
        }

        // True when this node is a row of its grid (the root always counts as shown).
        internal bool IsShown
        {
            get { return IsRoot || (DataGridView != null && Index >= 0); }
        }

        public void Expand()
        {
            if (expanded)
                return;
            expanded = true;
            TreeGridView grid = Grid;
            if (grid != null && IsShown)
            {
                int index = Index;
                foreach (TreeGridNode child in Nodes.Items)
                    index = child.ShowAt(grid, index + 1);
                grid.InvalidateRow(Index);
            }
        }

        internal void Collapse()
        {
            if (!expanded || IsRoot)
                return;
            TreeGridView grid = Grid;
            if (grid != null && IsShown)
            {
                foreach (TreeGridNode child in Nodes.Items)
                    child.Hide(grid);
                grid.InvalidateRow(Index);
            }
            expanded = false;
        }

        // Puts this node into the grid at index, followed by its expanded children; returns the
        // index of the last row put in.
        internal int ShowAt(TreeGridView grid, int index)
        {
            if (Cells.Count == 0)
                CreateCells(grid);
            if (pendingValues != null)
            {
                for (int i = 0; i < pendingValues.Length && i < Cells.Count; i++)
                    Cells[i].Value = pendingValues[i];
                pendingValues = null;
            }
            grid.Rows.Insert(index, this);
            int last = index;
            if (expanded)
                foreach (TreeGridNode child in Nodes.Items)
                    last = child.ShowAt(grid, last + 1);
            return last;
        }

        internal void Hide(TreeGridView grid)
        {
            if (!IsShown)
                return;
            if (expanded)
                foreach (TreeGridNode child in Nodes.Items)
                    child.Hide(grid);
            grid.Rows.Remove(this);
        }

        // Index of the last row shown for this node and its descendants.
        internal int LastShownIndex()
        {
            int last = IsRoot ? -1 : Index;
            if (expanded)
                foreach (TreeGridNode child in Nodes.Items)
                    if (child.IsShown)
                        last = child.LastShownIndex();
            return last;
        }

        internal void SetPendingValues(object[] values)
        {
            pendingValues = values;
        }

        // Rows the grid makes from its RowTemplate are nodes too.
        public override object Clone()
        {
            TreeGridNode node = new TreeGridNode();
            node.Height = Height;
            node.MinimumHeight = MinimumHeight;
            node.ReadOnly = ReadOnly;
            if (HasDefaultCellStyle)
                node.DefaultCellStyle = new DataGridViewCellStyle(DefaultCellStyle);
            foreach (DataGridViewCell cell in Cells)
                node.Cells.Add((DataGridViewCell)cell.Clone());
            return node;
        }
    }

    public class TreeGridNodeCollection
    {
        private readonly TreeGridNode owner;
        private readonly List<TreeGridNode> list = new List<TreeGridNode>();

        internal List<TreeGridNode> Items
        {
            get { return list; }
        }

        internal TreeGridNodeCollection(TreeGridNode owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return list.Count; }
        }

        // Adds a child node holding the given cell values (in column order) and returns it.
        public TreeGridNode Add(params object[] values)
        {
            TreeGridView grid = owner.Grid;
            if (owner.IsRoot)
                list.RemoveAll(n => !n.IsShown);   // rows the grid has cleared away
            TreeGridNode node = new TreeGridNode();
            node.parent = owner;
            node.SetPendingValues(values);
            int index = owner.LastShownIndex() + 1;
            list.Add(node);
            if (grid != null && owner.IsShown && owner.IsExpanded)
            {
                if (owner.IsRoot)
                    index = grid.Rows.Count - (grid.AllowUserToAddRows ? 1 : 0);
                node.ShowAt(grid, index);
            }
            return node;
        }

        // Removes every node of this collection, and their rows, from the tree.
        public void Clear()
        {
            TreeGridView grid = owner.Grid;
            if (grid != null)
                foreach (TreeGridNode node in list)
                    node.Hide(grid);
            list.Clear();
        }
    }
}

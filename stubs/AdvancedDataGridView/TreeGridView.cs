// Stand-in for the outside AdvancedDataGridView library (a DataGridView that shows its rows as a
// tree), which no registry serves. It holds only the members its callers use: the grid itself and
// its tree column, both working Windows Forms grid parts.
using System.Windows.Forms;

namespace AdvancedDataGridView
{
    public class TreeGridView : DataGridView
    {
    }

    public class TreeGridColumn : DataGridViewTextBoxColumn
    {
    }
}

// Stand-in for the outside ExpandableGridView library (a grid control whose rows open to show
// detail rows), which no registry serves. Its callers only bring the namespace in and call none of
// its members, so it holds the grid control alone, a working Windows Forms grid.
using System.Windows.Forms;

namespace ExpandableGridView
{
    public class ExpandableGridView : DataGridView
    {
    }
}

using System;
using System.Reflection;
using System.Windows.Forms;
using HarmonyLib;

namespace Weldano
{
    // The row for new records (the placeholder row a grid shows while AllowUserToAddRows is true):
    // .NET keeps a value written into one of its cells in the cell and hands it back (the row starts
    // with each cell's DefaultNewRowValue), also in a bound grid, whose placeholder has no data item
    // yet. Mono's DataGridViewCell.GetValue answers every cell of that row with its DefaultNewRowValue
    // whatever was written, and its SetValue in a bound grid writes through to the row's data item,
    // which that row does not have (a NullReferenceException). The screens write their total rows into
    // that row (final accounts, lists' totals) and read them back to print: under Mono the cell keeps
    // and returns the value the same way. And as that row now keeps its values: .NET's Rows.Clear()
    // makes the row for new records afresh, Mono's keeps the one it had (with what was written into
    // it), so after Mono's Clear that row is made afresh too.
    public static class MonoDataGridView
    {
        static bool installed;
        static readonly FieldInfo CellValue = AccessTools.Field(typeof(DataGridViewCell), "valuex");
        static readonly PropertyInfo DataProperty = AccessTools.Property(typeof(DataGridViewCell), "DataProperty");
        static readonly MethodInfo RaiseCellValueChanged = AccessTools.Method(typeof(DataGridViewElement), "RaiseCellValueChanged");
        static readonly MethodInfo RemoveEditingRow = AccessTools.Method(typeof(DataGridView), "RemoveEditingRow");
        static readonly MethodInfo PrepareEditingRow = AccessTools.Method(typeof(DataGridView), "PrepareEditingRow");
        static readonly MethodInfo ListPositionChanged = AccessTools.Method(typeof(DataGridView), "OnListPositionChanged");

        public static void Install()
        {
            if (installed || Type.GetType("Mono.Runtime") == null || CellValue == null || DataProperty == null || RaiseCellValueChanged == null) return;
            installed = true;
            var harmony = new Harmony("Weldano.MonoDataGridView");
            harmony.Patch(AccessTools.Method(typeof(DataGridViewCell), "GetValue", new[] { typeof(int) }),
                prefix: new HarmonyMethod(typeof(MonoDataGridView), nameof(NewRowValueKept)));
            harmony.Patch(AccessTools.Method(typeof(DataGridViewCell), "SetValue", new[] { typeof(int), typeof(object) }),
                prefix: new HarmonyMethod(typeof(MonoDataGridView), nameof(NewRowValueKeptWhenBound)));
            if (RemoveEditingRow != null && PrepareEditingRow != null)
                harmony.Patch(AccessTools.Method(typeof(DataGridViewRowCollection), "Clear"),
                    postfix: new HarmonyMethod(typeof(MonoDataGridView), nameof(NewRowMadeAfresh)));
            harmony.Patch(AccessTools.Method(typeof(DataGridViewColumnCollection), "get_Item", new[] { typeof(string) }),
                prefix: new HarmonyMethod(typeof(MonoDataGridView), nameof(ColumnByNameAnyCase)));
            harmony.Patch(AccessTools.Method(typeof(DataGridViewColumnCollection), "Contains", new[] { typeof(string) }),
                prefix: new HarmonyMethod(typeof(MonoDataGridView), nameof(ContainsNameAnyCase)));
            harmony.Patch(AccessTools.Method(typeof(DataGridView), "get_Item", new[] { typeof(string), typeof(int) }),
                prefix: new HarmonyMethod(typeof(MonoDataGridView), nameof(CellByColumnNameAnyCase)));
            harmony.Patch(AccessTools.Method(typeof(DataGridViewCheckBoxCell), "GetFormattedValue"),
                postfix: new HarmonyMethod(typeof(MonoDataGridView), nameof(TickOfNumber)));
            harmony.Patch(AccessTools.Method(typeof(DataGridViewCheckBoxCell), "GetCurrentValue"),
                postfix: new HarmonyMethod(typeof(MonoDataGridView), nameof(DrawnTickOfNumber)));
            if (ListPositionChanged != null)
            {
                harmony.Patch(ListPositionChanged, prefix: new HarmonyMethod(typeof(MonoDataGridView), nameof(PositionSetOnceBound)));
                harmony.Patch(AccessTools.Method(typeof(DataGridView), "DoBinding"),
                    prefix: new HarmonyMethod(typeof(MonoDataGridView), nameof(Binding)),
                    finalizer: new HarmonyMethod(typeof(MonoDataGridView), nameof(BindingEnds)));
            }
            harmony.Patch(AccessTools.Method(typeof(DataGridView), "OnListChanged"),
                prefix: new HarmonyMethod(typeof(MonoDataGridView), nameof(CurrentOffDeletedLastRow)));
            harmony.Patch(AccessTools.PropertySetter(typeof(DataGridView), "CurrentCell"),
                prefix: new HarmonyMethod(typeof(MonoDataGridView), nameof(CurrentCellSetByCode)),
                finalizer: new HarmonyMethod(typeof(MonoDataGridView), nameof(CurrentCellSetByCodeEnds)));
            harmony.Patch(AccessTools.Method(typeof(DataGridView), "OnUserAddedRow"),
                prefix: new HarmonyMethod(typeof(MonoDataGridView), nameof(NoItemAddedByCode)));
            harmony.Patch(AccessTools.Method(typeof(DataGridView), "OnCellLeave"),
                prefix: new HarmonyMethod(typeof(MonoDataGridView), nameof(LeaveOfGoneCellUnraised)));
            harmony.Patch(AccessTools.Method(typeof(DataGridView), "OnHandleCreated"),
                prefix: new HarmonyMethod(typeof(MonoDataGridView), nameof(HandleMade)),
                finalizer: new HarmonyMethod(typeof(MonoDataGridView), nameof(HandleMadeEnds)));
            harmony.Patch(AccessTools.Method(typeof(DataGridView), "OnBindingContextChanged"),
                prefix: new HarmonyMethod(typeof(MonoDataGridView), nameof(ContextChanging)),
                finalizer: new HarmonyMethod(typeof(MonoDataGridView), nameof(ContextChangingEnds)));
            harmony.Patch(AccessTools.Method(typeof(DataGridView), "ReBind"),
                prefix: new HarmonyMethod(typeof(MonoDataGridView), nameof(RowsKeptAsHandleIsMade)));
        }

        // .NET makes a grid's window without binding it again; Mono binds a bound grid again as its
        // window is made, which drops what its rows held beyond their data. Mono raises an MDI
        // screen's Activated before its controls' windows are made, and the lists that fill there
        // lost what they wrote into their rows (an unbound column, the totals in the row for new
        // records): Jobwork Process2 List's Edit read such a cell as null ("Object reference not
        // set"). Under Mono a grid that holds its rows keeps them as its window is made. An unbound
        // grid, which .NET never binds, is not bound either as it gets its window's binding context:
        // Mono made its row for new records afresh, and CUTING OUT LIST opened from its menu showed
        // its Total row blank.
        [ThreadStatic] static bool makingHandle;
        [ThreadStatic] static DataGridView changingContext;

        static void ContextChanging(DataGridView __instance) { changingContext = __instance; }

        static Exception ContextChangingEnds(Exception __exception)
        {
            changingContext = null;
            return __exception;
        }

        static void HandleMade() { makingHandle = true; }

        static Exception HandleMadeEnds(Exception __exception)
        {
            makingHandle = false;
            return __exception;
        }

        static bool RowsKeptAsHandleIsMade(DataGridView __instance)
        {
            return __instance.Rows.Count == 0 || (!makingHandle && (__instance.DataSource != null || changingContext != __instance));
        }

        // .NET moves the current cell off a bound row that its table loses (a list deleting a bill
        // removes its row from the table it shows); Mono keeps an address with no cell (-1 or past
        // the rows), and leaving it (the list bound again, the next click on the grid) read that
        // cell: "Index was out of range". Under Mono an address with no cell is left without
        // CellLeave.
        static bool LeaveOfGoneCellUnraised(DataGridView __instance, DataGridViewCellEventArgs e)
        {
            return e.RowIndex >= 0 && e.ColumnIndex >= 0 && e.RowIndex < __instance.Rows.Count && e.ColumnIndex < __instance.Rows.SharedRow(e.RowIndex).Cells.Count;
        }

        // .NET finds a column by its name in any case (a screen writes grid["IM_ItemiD", row] into
        // the column IM_ItemId); Mono only by the very same spelling, and the cell asked for so was
        // out of range. Under Mono a column is found by its name in any case too.
        static bool ColumnByNameAnyCase(DataGridViewColumnCollection __instance, string columnName, ref DataGridViewColumn __result)
        {
            __result = null;
            foreach (DataGridViewColumn col in __instance)
                if (string.Compare(col.Name, columnName, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    __result = col;
                    break;
                }
            return false;
        }

        static bool ContainsNameAnyCase(DataGridViewColumnCollection __instance, string columnName, ref bool __result)
        {
            __result = __instance[columnName] != null;
            return false;
        }

        static bool CellByColumnNameAnyCase(DataGridView __instance, string columnName, int rowIndex, ref DataGridViewCell __result)
        {
            DataGridViewColumn col = __instance.Columns[columnName];
            __result = __instance[col == null ? -1 : col.Index, rowIndex];
            return false;
        }

        // .NET shows a check box cell holding a number (the lists tick a row by writing 1 into their
        // column 0, 0 to clear it) as ticked for any number but 0; Mono's draws only a bool or a
        // CheckState, and a 1 stayed unticked: the click had ticked the row, the user saw nothing and
        // clicked again, which cleared it. Under Mono a number is shown as .NET shows it.
        static object Tick(DataGridViewCheckBoxCell cell, object value)
        {
            if (value == null || value is bool || value is CheckState || value is string || !(value is IConvertible)) return null;
            bool on = Convert.ToDecimal(value) != 0;
            return cell.ThreeState ? (object)(on ? CheckState.Checked : CheckState.Unchecked) : on;
        }

        static void TickOfNumber(DataGridViewCheckBoxCell __instance, ref object __result)
        {
            __result = Tick(__instance, __result) ?? __result;
        }

        static void DrawnTickOfNumber(DataGridViewCheckBoxCell __instance, ref CheckState __result)
        {
            object tick = Tick(__instance, __instance.Value);
            if (tick != null) __result = tick is CheckState ? (CheckState)tick : ((bool)tick ? CheckState.Checked : CheckState.Unchecked);
        }

        // .NET puts the current cell on a bound grid's first row once its rows are bound; Mono puts it
        // there before it adds them, on the row for new records (then the only row), and they come in
        // above it: a CellEnter handler counted one row, so Purchase Return Edit took the one return
        // listed for its totals row and left its tick read-only (a click did not tick it). Under Mono
        // the current cell is set once the rows are bound.
        [ThreadStatic] static DataGridView binding;
        [ThreadStatic] static bool positionPending;

        static void Binding(DataGridView __instance) { binding = __instance; positionPending = false; }

        static Exception BindingEnds(DataGridView __instance, Exception __exception)
        {
            binding = null;
            if (positionPending && __exception == null) ListPositionChanged.Invoke(__instance, new object[] { __instance, EventArgs.Empty });
            positionPending = false;
            return __exception;
        }

        static bool PositionSetOnceBound(DataGridView __instance)
        {
            if (binding != __instance) return true;
            positionPending = true;
            return false;
        }

        // When the current row of a bound grid, the last before the row for new records, is deleted
        // from its list, Mono moves the current cell into the row for new records: that adds an empty
        // item to the list and leaves the cell on a row the grid then replaces, so the next DataSource
        // given read a cell out of range and an empty row stayed. .NET goes to the row before, where
        // the list's position goes; under Mono the current cell goes there first.
        static void CurrentOffDeletedLastRow(DataGridView __instance, System.ComponentModel.ListChangedEventArgs args)
        {
            DataGridViewCell cur = __instance.CurrentCell;
            if (args.ListChangedType != System.ComponentModel.ListChangedType.ItemDeleted || cur == null || cur.RowIndex != args.NewIndex || args.NewIndex + 1 != __instance.NewRowIndex) return;
            __instance.CurrentCell = args.NewIndex > 0 ? __instance[cur.ColumnIndex, args.NewIndex - 1] : null;
        }

        // A screen that puts the current cell on a bound grid's row for new records (a list's totals
        // row, as its restore after a delete does): .NET adds a pending item that it drops again when
        // the row is left unchanged, so nothing shows; Mono adds the item for good, and the next one
        // commits the last, so empty rows showed in the list. An item is added only as the user
        // enters that row, not as the code sets the current cell there, nor in a read-only grid,
        // whose row the user cannot change (a click in an empty list's tick column added rows).
        [ThreadStatic] static bool settingCurrentCell;

        static void CurrentCellSetByCode() { settingCurrentCell = true; }

        static Exception CurrentCellSetByCodeEnds(Exception __exception)
        {
            settingCurrentCell = false;
            return __exception;
        }

        static bool NoItemAddedByCode(DataGridView __instance)
        {
            return (!settingCurrentCell && !__instance.ReadOnly) || __instance.DataSource == null;
        }

        static bool IsNewRow(DataGridViewCell cell, int rowIndex)
        {
            DataGridView dg = cell.DataGridView;
            return dg != null && cell.OwningRow != null && rowIndex >= 0 && rowIndex < dg.Rows.Count && cell.OwningRow.Index == dg.NewRowIndex;
        }

        static bool NewRowValueKept(DataGridViewCell __instance, int rowIndex, ref object __result)
        {
            if (!IsNewRow(__instance, rowIndex)) return true;
            __result = CellValue.GetValue(__instance) ?? __instance.DefaultNewRowValue;
            return false;
        }

        static void NewRowMadeAfresh(DataGridViewRowCollection __instance)
        {
            DataGridView dg = __instance.Count == 1 ? __instance[0].DataGridView : null;
            if (dg == null || !__instance[0].IsNewRow || dg.CurrentCell != null) return;
            RemoveEditingRow.Invoke(dg, null);
            PrepareEditingRow.Invoke(dg, new object[] { true, false });
        }

        static bool NewRowValueKeptWhenBound(DataGridViewCell __instance, int rowIndex, object value, ref bool __result)
        {
            if (DataProperty.GetValue(__instance, null) == null) return EqualValueUnraised(__instance, value, ref __result);
            if (!IsNewRow(__instance, rowIndex) || __instance.OwningRow.DataBoundItem != null) return true;
            // The rest of SetValue, as for an unbound cell.
            object old = __instance.Value;
            CellValue.SetValue(__instance, value);
            // As .NET: only a value that differs (by Equals) raises CellValueChanged.
            __result = !Equals(old, value);
            if (__result)
            {
                RaiseCellValueChanged.Invoke(__instance, new object[] { new DataGridViewCellEventArgs(__instance.ColumnIndex, __instance.RowIndex) });
                if (__instance is IDataGridViewEditingCell)
                    ((IDataGridViewEditingCell)__instance).EditingCellValueChanged = false;
                if (__instance.DataGridView != null)
                    __instance.DataGridView.InvalidateCell(__instance);
            }
            return false;
        }

        // .NET raises CellValueChanged only for a value that differs (by Equals) from the cell's;
        // Mono for every value that is not the very same object, so a screen that writes a cell from
        // its own CellValueChanged handler (the same figure again, as the WELNEFEN challan entry's
        // pieces per metre) re-entered it until the stack overflowed. An unbound cell given a value
        // equal to its own keeps it and raises nothing, as .NET does.
        static bool EqualValueUnraised(DataGridViewCell cell, object value, ref bool result)
        {
            if (cell.DataGridView == null || cell.DataGridView.VirtualMode) return true;
            object old = CellValue.GetValue(cell);
            if (old == null || !old.Equals(value)) return true;
            CellValue.SetValue(cell, value);
            result = false;
            return false;
        }
    }
}

using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using HarmonyLib;

namespace Weldano
{
    // .NET's DataGridViewComboBoxCell keeps the ValueMember value of the item picked and shows its
    // DisplayMember text; Mono's keeps the text the combo shows as the cell's value and shows the
    // value as it is (an id written by a screen shows as a number, and its editing combo then
    // selects nothing). The screens read the id back from the cell (the bank slip's customer,
    // Convert.ToInt64 of the text ended the program): under Mono the cell turns the text into the
    // item's value, and the value into the item's text, as .NET does. And .NET's column hands its
    // DisplayMember and ValueMember to the cells its rows already have; Mono's gives them to its
    // template only, so the row for new records that a screen's grid made before its Load set them
    // (the bank slip's first cheque line) kept the text picked: under Mono they reach those cells too.
    public static class MonoDataGridViewComboBoxCell
    {
        static bool installed;

        public static void Install()
        {
            if (installed || Type.GetType("Mono.Runtime") == null) return;
            installed = true;
            var harmony = new Harmony("Weldano.MonoDataGridViewComboBoxCell");
            harmony.Patch(AccessTools.Method(typeof(DataGridViewComboBoxCell), "ParseFormattedValue"),
                postfix: new HarmonyMethod(typeof(MonoDataGridViewComboBoxCell), nameof(ValueOfShownText)));
            harmony.Patch(AccessTools.Method(typeof(DataGridViewComboBoxCell), "GetFormattedValue"),
                postfix: new HarmonyMethod(typeof(MonoDataGridViewComboBoxCell), nameof(ShownTextOfValue)));
            harmony.Patch(AccessTools.Method(typeof(DataGridViewComboBoxCell), "InitializeEditingControl"),
                postfix: new HarmonyMethod(typeof(MonoDataGridViewComboBoxCell), nameof(SelectShownItem)));
            foreach (string member in new[] { "DisplayMember", "ValueMember" })
                harmony.Patch(AccessTools.PropertySetter(typeof(DataGridViewComboBoxColumn), member),
                    postfix: new HarmonyMethod(typeof(MonoDataGridViewComboBoxCell), nameof(MembersToRowsCells)));
        }

        static void MembersToRowsCells(DataGridViewComboBoxColumn __instance)
        {
            DataGridViewComboBoxCell template = __instance.CellTemplate as DataGridViewComboBoxCell;
            if (__instance.DataGridView == null || template == null) return;
            foreach (DataGridViewRow row in __instance.DataGridView.Rows)
            {
                DataGridViewComboBoxCell cell = row.Cells[__instance.Index] as DataGridViewComboBoxCell;
                if (cell == null) continue;
                cell.DisplayMember = template.DisplayMember;
                cell.ValueMember = template.ValueMember;
            }
        }

        static object Member(object item, string member)
        {
            PropertyDescriptor prop = string.IsNullOrEmpty(member) ? null : TypeDescriptor.GetProperties(item).Find(member, true);
            return prop == null ? item : prop.GetValue(item);
        }

        static IEnumerable Choices(DataGridViewComboBoxCell cell)
        {
            return cell.DataSource != null ? ListBindingHelper.GetList(cell.DataSource) as IEnumerable : cell.Items;
        }

        static void ValueOfShownText(DataGridViewComboBoxCell __instance, object formattedValue, ref object __result)
        {
            if (string.IsNullOrEmpty(__instance.ValueMember) || formattedValue == null) return;
            foreach (object item in Choices(__instance) ?? new object[0])
                if (Convert.ToString(Member(item, __instance.DisplayMember)) == Convert.ToString(formattedValue))
                {
                    __result = Member(item, __instance.ValueMember);
                    return;
                }
        }

        static void ShownTextOfValue(DataGridViewComboBoxCell __instance, object value, ref object __result)
        {
            if (string.IsNullOrEmpty(__instance.ValueMember) || value == null || value is DBNull) return;
            foreach (object item in Choices(__instance) ?? new object[0])
            {
                object itemValue = Member(item, __instance.ValueMember);
                if (Equals(itemValue, value) || (itemValue is IConvertible && Convert.ToString(itemValue) == Convert.ToString(value)))
                {
                    __result = Convert.ToString(Member(item, __instance.DisplayMember));
                    return;
                }
            }
        }

        static void SelectShownItem(DataGridViewComboBoxCell __instance, object initialFormattedValue)
        {
            ComboBox combo = __instance.DataGridView == null ? null : __instance.DataGridView.EditingControl as ComboBox;
            if (combo == null || combo.SelectedIndex >= 0 || initialFormattedValue == null) return;
            int index = combo.FindStringExact(Convert.ToString(initialFormattedValue));
            if (index >= 0) combo.SelectedIndex = index;
        }
    }
}

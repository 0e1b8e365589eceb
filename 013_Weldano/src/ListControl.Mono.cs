using System;
using System.ComponentModel;
using System.Windows.Forms;
using HarmonyLib;

namespace Weldano
{
    // Mono's ComboBox / ListBox pick the row whose value Equals the one given to SelectedValue, so a
    // long or int id matches nothing in a list bound to a table of decimal ids (MySQL decimal
    // columns), where .NET's DataView converts the key to the column's type and finds the row. The
    // screens set their saved ids so when they load an entry: under Mono the value is converted
    // the same way first.
    public static class MonoListControl
    {
        static bool installed;

        public static void Install()
        {
            if (installed || Type.GetType("Mono.Runtime") == null) return;
            installed = true;
            new Harmony("Weldano.MonoListControl").Patch(AccessTools.PropertySetter(typeof(ListControl), "SelectedValue"),
                prefix: new HarmonyMethod(typeof(MonoListControl), nameof(ConvertToValueMemberType)));
        }

        static void ConvertToValueMemberType(ListControl __instance, ref object value)
        {
            if (!(value is IConvertible) || __instance.DataSource == null || string.IsNullOrEmpty(__instance.ValueMember) || __instance.BindingContext == null)
                return;
            PropertyDescriptor prop = __instance.BindingContext[__instance.DataSource].GetItemProperties().Find(__instance.ValueMember, true);
            Type type = prop == null ? null : Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
            if (type == null || type == value.GetType() || !typeof(IConvertible).IsAssignableFrom(type)) return;
            try { value = Convert.ChangeType(value, type); }
            catch (Exception) { }
        }
    }
}

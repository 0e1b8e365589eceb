using System;
using System.Reflection;
using System.Windows.Forms;
using HarmonyLib;

namespace Weldano
{
    // A button's caption taller than the room Mono leaves for it inside the button: .NET draws the
    // line (cut at the edges), Mono draws nothing, as it lays the caption out as a text box's, whose
    // last line is dropped when it does not fit whole. Calibri, which many buttons are given, is not
    // on this machine and its stand-in is taller: Jobwork Process2 List's Filter (23 high) showed
    // an empty button. Under Mono a button's caption is laid out without that rule.
    public static class MonoButtonBase
    {
        static bool installed;
        static readonly FieldInfo TextFlags = AccessTools.Field(typeof(ButtonBase), "text_format_flags");

        public static void Install()
        {
            if (installed || Type.GetType("Mono.Runtime") == null || TextFlags == null) return;
            installed = true;
            new Harmony("Weldano.MonoButtonBase").Patch(AccessTools.Constructor(typeof(ButtonBase)),
                postfix: new HarmonyMethod(typeof(MonoButtonBase), nameof(CaptionDrawnWhenCut)));
        }

        static void CaptionDrawnWhenCut(ButtonBase __instance)
        {
            TextFlags.SetValue(__instance, (TextFormatFlags)TextFlags.GetValue(__instance) & ~TextFormatFlags.TextBoxControl);
        }
    }
}

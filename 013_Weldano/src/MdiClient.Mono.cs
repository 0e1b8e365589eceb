using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HarmonyLib;

namespace Weldano
{
    // Two differences of Mono's MDI windows, made up for as .NET behaves.
    // A screen opened from a maximised list: Mono maximises the new child and restores the list
    // behind it; the list, put back to Normal, is maximised again by its theme (AmiTheme2016 keeps
    // every screen maximised from its LocationChanged), and Mono activates a child that is
    // maximised while another is active: the list came back to the front and the screen opened
    // from it stayed behind. On .NET the screen shown comes to the front and keeps the focus, so a
    // child put back to Normal behind the active one is not activated by a maximise asked for
    // meanwhile (it is maximised again when it is activated, as Mono does then).
    // The main window activated again (a message box closing, a return from another window):
    // Mono hands the focus back to the active child through the main window's ActiveControl,
    // walking from the child's focused control up to the child and raising Leave and Validating on
    // that control, whose focus does not change. A Leave handler that shows a message box was so
    // raised again each time the box closed, without end (Account New's under group). .NET raises
    // nothing there: under Mono the focus goes back to that control without those events.
    // A screen shown while the active child is maximised: .NET (Windows' MDI) makes it maximised,
    // so its Load, where the theme lays its work area out from the screen's size, sees the full
    // size; Mono maximised it only after its Load, and an entry opened from a list kept the work
    // area of its designer size (cut off on the left and at the bottom). Under Mono it is
    // maximised before its Load too.
    // A screen closed: .NET raises Activated on the child that comes to the front (the lists reload
    // there); Mono brings it to the front with the main window's ActiveControl already on it, and so
    // raises nothing. Under Mono it is raised then; Mono raises it on no child already activated
    // (Activated and Deactivate alternate), so never twice.
    public static class MonoMdiClient
    {
        static bool installed;
        static readonly FieldInfo SettingWindowStates = AccessTools.Field(typeof(MdiClient), "setting_windowstates");
        static readonly FieldInfo WindowStateField = AccessTools.Field(typeof(Form), "window_state");
        static readonly MethodInfo SendControlFocus = AccessTools.Method(typeof(ContainerControl), "SendControlFocus");
        static readonly FieldInfo WindowManager = AccessTools.Field(typeof(Form), "window_manager");
        static readonly MethodInfo RaiseActivated = AccessTools.Method(typeof(Form).Assembly.GetType("System.Windows.Forms.MdiWindowManager"), "RaiseActivated");

        public static void Install()
        {
            if (installed || Type.GetType("Mono.Runtime") == null || SettingWindowStates == null || WindowStateField == null || SendControlFocus == null
                || WindowManager == null || RaiseActivated == null) return;
            installed = true;
            var harmony = new Harmony("Weldano.MonoMdiClient");
            harmony.Patch(AccessTools.Method(typeof(MdiClient), "SetWindowState"),
                prefix: new HarmonyMethod(typeof(MonoMdiClient), nameof(ActiveChildStaysInFront)));
            harmony.Patch(AccessTools.Method(typeof(MdiClient), "SendFocusToActiveChild"),
                prefix: new HarmonyMethod(typeof(MonoMdiClient), nameof(FocusBackWithoutLeave)));
            harmony.Patch(AccessTools.Method(typeof(Form), "OnLoad"),
                prefix: new HarmonyMethod(typeof(MonoMdiClient), nameof(MaximisedBeforeLoad)));
            harmony.Patch(AccessTools.Method(typeof(MdiClient), "ChildFormClosed"),
                postfix: new HarmonyMethod(typeof(MonoMdiClient), nameof(NextChildActivated)));
        }

        static void NextChildActivated(MdiClient __instance)
        {
            Form child = ((Form)__instance.Parent).ActiveMdiChild;
            if (child != null)
                RaiseActivated.Invoke(WindowManager.GetValue(child), null);
        }

        static void MaximisedBeforeLoad(Form __instance)
        {
            // Mono has made the new screen the active child already: the one maximised is another.
            if (__instance.IsMdiChild && __instance.WindowState == FormWindowState.Normal
                && Array.Exists(__instance.MdiParent.MdiChildren, f => f != __instance && f.WindowState == FormWindowState.Maximized))
            {
                MdiClient client = Array.Find(__instance.MdiParent.Controls.Cast<Control>().ToArray(), c => c is MdiClient) as MdiClient;
                __instance.WindowState = FormWindowState.Maximized;
                if (client != null)
                    __instance.Size = client.ClientSize;
            }
        }

        static bool ActiveChildStaysInFront(MdiClient __instance, Form form, FormWindowState old_window_state, FormWindowState new_window_state, bool is_activating_child)
        {
            if (is_activating_child || new_window_state != FormWindowState.Maximized || !(bool)SettingWindowStates.GetValue(__instance)
                || !(__instance.Parent is Form) || form == ((Form)__instance.Parent).ActiveMdiChild)
                return true;
            WindowStateField.SetValue(form, old_window_state);
            return false;
        }

        static bool FocusBackWithoutLeave(MdiClient __instance)
        {
            Form main = __instance.Parent as Form;
            Form child = main == null ? null : main.ActiveMdiChild;
            if (child == null || main.ActiveControl != child)
                return true;
            Control focused = child;
            while (focused is ContainerControl && ((ContainerControl)focused).ActiveControl != null)
                focused = ((ContainerControl)focused).ActiveControl;
            SendControlFocus.Invoke(child, new object[] { focused });
            return false;
        }
    }
}

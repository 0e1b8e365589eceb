using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace Weldano
{
    public partial class AmiGridView
    {
        // Mono raises CellValueChanged for every cell write (.NET only when the value changes), so a
        // screen that recalculates the grid from CellValueChanged re-entered the calculation from its
        // own writes until the stack overflowed. A calculation asked for while another one runs is
        // skipped: the running one writes the final values.
        static bool Calculating;

        static void CalculateOnce(Action calculate)
        {
            if (Calculating) return;
            Calculating = true;
            try { calculate(); }
            finally { Calculating = false; }
        }

        // Mono inserts a cell given to a row's Cells[i] instead of replacing the one there (.NET
        // replaces it), which pushed the rest of the row one column right: the screens put a check
        // box into a footer row so. The cell pushed aside is dropped, as .NET does.
        static void KeepCellsInPlace(DataGridView dg)
        {
            foreach (DataGridViewRow row in dg.Rows)
                row.Cells.CollectionChanged += (s, e) =>
                {
                    var cells = (DataGridViewCellCollection)s;
                    if (e.Action == CollectionChangeAction.Add && cells.Count > dg.Columns.Count)
                        cells.RemoveAt(cells.IndexOf((DataGridViewCell)e.Element) + 1);
                };
        }

        // Mono takes the current cell landing on a grid's new-row placeholder (as it does while a
        // screen opens) for the user starting a new row (.NET: only once the user types into it), and
        // clearing the columns does not end that state: the rows bound next then come without a
        // placeholder, the last of them is taken for it and reads blank, so a list filled from its
        // Activated handler showed no rows until filled again. A grid whose columns have just been
        // laid out has no row being added: that state is ended and the placeholder put back, as
        // .NET has it (its DataGridView has no such field, so nothing is done there).
        static readonly FieldInfo MonoNewRowEditing = typeof(DataGridView).GetField("new_row_editing", BindingFlags.Instance | BindingFlags.NonPublic);

        static void EndNewRowOnLayout(DataGridView dg)
        {
            if (MonoNewRowEditing == null || dg.CurrentCell != null || !(bool)MonoNewRowEditing.GetValue(dg)) return;
            MonoNewRowEditing.SetValue(dg, false);
            if (!dg.AllowUserToAddRows) return;
            dg.AllowUserToAddRows = false;
            dg.AllowUserToAddRows = true;
        }

        public static void InvoiceGridCalculate(ref DataGridView dg, string InvoiceDirectFlag) { DataGridView g = dg; CalculateOnce(() => InvoiceGridCalculateOnce(ref g, InvoiceDirectFlag)); }
        public static void InvoiceGridCalculate_GST_Final(ref DataGridView dg, string TDSRoundOffFlag, string TCSRoundOffFlag) { DataGridView g = dg; CalculateOnce(() => InvoiceGridCalculate_GST_FinalOnce(ref g, TDSRoundOffFlag, TCSRoundOffFlag)); }
        public static void InvoiceGridCalculate_NoGST_Final(ref DataGridView dg, string TDSRoundOffFlag, string TCSRoundOffFlag) { DataGridView g = dg; CalculateOnce(() => InvoiceGridCalculate_NoGST_FinalOnce(ref g, TDSRoundOffFlag, TCSRoundOffFlag)); }
        public static void InvoiceGridCalculate_BefoteDisc_GST(ref DataGridView dg) { DataGridView g = dg; CalculateOnce(() => InvoiceGridCalculate_BefoteDisc_GSTOnce(ref g)); }
        public static void InvoiceGridCalculateRND_GST(ref DataGridView dg) { DataGridView g = dg; CalculateOnce(() => InvoiceGridCalculateRND_GSTOnce(ref g)); }
        public static void InvoiceGridCalculate_CALRIVIO(ref DataGridView dg, string InvoiceDirectFlag, string gstFlag) { DataGridView g = dg; CalculateOnce(() => InvoiceGridCalculate_CALRIVIOOnce(ref g, InvoiceDirectFlag, gstFlag)); }
        public static void InvoiceGridCalculate_EveryCharge(ref DataGridView dg, string InvoiceDirectFlag) { DataGridView g = dg; CalculateOnce(() => InvoiceGridCalculate_EveryChargeOnce(ref g, InvoiceDirectFlag)); }
        public static void InvoiceGridCalculate_AgentComm(ref DataGridView dg, string InvoiceDirectFlag, string TDSRoundOffFlag) { DataGridView g = dg; CalculateOnce(() => InvoiceGridCalculate_AgentCommOnce(ref g, InvoiceDirectFlag, TDSRoundOffFlag)); }
        public static void InvoiceGridCalculateForBRIBERIO(ref DataGridView dg) { DataGridView g = dg; CalculateOnce(() => InvoiceGridCalculateForBRIBERIOOnce(ref g)); }
        public static void InvoiceGridCalculateForVat(ref DataGridView dg) { DataGridView g = dg; CalculateOnce(() => InvoiceGridCalculateForVatOnce(ref g)); }
        public static void InvoiceGridCalculate_Transport(ref DataGridView dg) { DataGridView g = dg; CalculateOnce(() => InvoiceGridCalculate_TransportOnce(ref g)); }
        public static void InvoiceGridCalculateBELLEVIO_GST(ref DataGridView dg) { DataGridView g = dg; CalculateOnce(() => InvoiceGridCalculateBELLEVIO_GSTOnce(ref g)); }
        public static void PurchaseGridCalculate_GST_BELLEVIO(ref DataGridView dg, string strGSTType, bool ReverseFlag, string TDSRoundOffFlag) { DataGridView g = dg; CalculateOnce(() => PurchaseGridCalculate_GST_BELLEVIOOnce(ref g, strGSTType, ReverseFlag, TDSRoundOffFlag)); }
        public static void PurchaseGridCalculate_GST(ref DataGridView dg, string strGSTType, bool ReverseFlag, string TDSRoundOffFlag) { DataGridView g = dg; CalculateOnce(() => PurchaseGridCalculate_GSTOnce(ref g, strGSTType, ReverseFlag, TDSRoundOffFlag)); }
        public static void ExpenseIncomeGridCalculate_GST(ref DataGridView dg, string strGSTType, bool ReverseFlag, string TDSRoundOffFlag) { DataGridView g = dg; CalculateOnce(() => ExpenseIncomeGridCalculate_GSTOnce(ref g, strGSTType, ReverseFlag, TDSRoundOffFlag)); }
        public static void PurchaseGridCalculate_BefoteDisc_GST(ref DataGridView dg, string strGSTType, bool ReverseFlag, string TDSRoundOffFlag) { DataGridView g = dg; CalculateOnce(() => PurchaseGridCalculate_BefoteDisc_GSTOnce(ref g, strGSTType, ReverseFlag, TDSRoundOffFlag)); }
        public static void RcptPymtGridCalculate(ref DataGridView dg) { DataGridView g = dg; CalculateOnce(() => RcptPymtGridCalculateOnce(ref g)); }
        public static void RcptPymtGridCalculateCALRIVIO(ref DataGridView dg) { DataGridView g = dg; CalculateOnce(() => RcptPymtGridCalculateCALRIVIOOnce(ref g)); }
        public static void RcptPymtGridCalculateForRNA(ref DataGridView dg) { DataGridView g = dg; CalculateOnce(() => RcptPymtGridCalculateForRNAOnce(ref g)); }
        public static void RcptPymtGridCalculateBRIBERIO(ref DataGridView dg) { DataGridView g = dg; CalculateOnce(() => RcptPymtGridCalculateBRIBERIOOnce(ref g)); }
        public static void RcptPymtGridCalculateAgency(ref DataGridView dg) { DataGridView g = dg; CalculateOnce(() => RcptPymtGridCalculateAgencyOnce(ref g)); }
        public static void RcptPymtGridCalculateAgency_Torverex(ref DataGridView dg) { DataGridView g = dg; CalculateOnce(() => RcptPymtGridCalculateAgency_TorverexOnce(ref g)); }
        public static void RcptPymtGridCalculateAgency_New(ref DataGridView dg) { DataGridView g = dg; CalculateOnce(() => RcptPymtGridCalculateAgency_NewOnce(ref g)); }
        public static void RcptPymtGridCalculateAgency_WELNEFEN(ref DataGridView dg) { DataGridView g = dg; CalculateOnce(() => RcptPymtGridCalculateAgency_WELNEFENOnce(ref g)); }
    }
}

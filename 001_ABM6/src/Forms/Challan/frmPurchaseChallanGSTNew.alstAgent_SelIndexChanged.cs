/*
 * Stores alstAgent's SelId in the shared Program.oGlobal.SelectedAgentId, making the selected
 * agent readable elsewhere in the program.
 */
namespace ABM_6.Forms.Challan {
    public partial class frmPurchaseChallanGSTNew : System.Windows.Forms.Form {
        private void alstAgent_SelIndexChanged() {
            Program.oGlobal.SelectedAgentId = alstAgent.SelId;
        }
    }
}

// The labels of its layout (frmPurchaseReturnVATMtrsNew.Init.Designer.cs) that its declaring piece
// src/Forms/InvoiceP/frmPurchaseReturnVATMtrsNew.ControlsAndDispose.cs lacks.
namespace ABM_6.Forms.InvoiceP
{
    partial class frmPurchaseReturnVATMtrsNew
    {
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label36;
    }
}

namespace ABM_6.Forms.Voucher
{
    /// <summary>
    /// The goods-return detail dialog of the payment screens (frmPaymentBRIBERIONew1,
    /// frmPaymentGPANew): the same date / amount / remarks entry as the cash detail dialog,
    /// kept in lstRefD under the Type the caller sets ("GR") and totalled in TotalAmt.
    /// </summary>
    public class frmGRvouchersWELNEFEN : frmCashAmt
    {
        public frmGRvouchersWELNEFEN()
        {
            this.Name = "frmGRvouchersWELNEFEN";
            this.Text = "GR Details";
        }
    }
}

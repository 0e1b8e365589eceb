namespace ABM_6.Forms.Challan
{
    public partial class frmSalesChallanGSTNew
    {
        /// <summary>
        /// Grid column indexes of the "SalesGChallanNew" layout that Calculate and
        /// dataGridView1_CellValueChanged name; the other pieces use the same columns by number
        /// (SrNo 0, Status "I" 10, Pcs 28, Rate 34, GST per/amt 46-51, total tax 52, line total 55).
        /// IncRat (the rate less tax) has no column that any other code reads: it takes 36, the
        /// first column the layout leaves unused.
        /// </summary>
        private enum GridCols
        {
            SrNo = 0,
            Status = 10,
            Qty = 28,
            Rate = 34,
            IncRat = 36,
            CGSTPERC = 46,
            CGSTAMT = 47,
            SGSTPERC = 48,
            SGSTAMT = 49,
            IGSTPERC = 50,
            IGSTAMT = 51,
            TotalTax = 52,
            Amt = 55
        }
    }
}

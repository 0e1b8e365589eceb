namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceSSCOrderNew
    {
        /// <summary>
        /// Grid column indexes of the "SalesGInvoiceNew" layout that Fill_Controls_From_GridView,
        /// dataGridView1_CellValueChanged, UserDeletingRow and Fill_SequenceNo name. They are the
        /// columns SetAddItemNew writes each control into by number: group 2/3, item 4/5, the
        /// "I" flag 10, HSN code 11 and its id 12 (read back into alstHSNCode.SelId), party name 16,
        /// customer PO no/date 17/18, delivery schedule 19, PO date 22, part no 23, pcs 28,
        /// rate 34, amount 35 (txtTotal, read with pcs for txtP), discount as typed 40, GST % 46/48/50.
        /// </summary>
        private enum CneCols
        {
            ItemGroupId = 2,
            ItemGroup = 3,
            ItemId = 4,
            ItemName = 5,
            Flag1 = 10,
            HSNCode = 11,
            Taxable = 12,
            PartyName = 16,
            CustPonoidT = 17,
            CustPodateidT = 18,
            DeliverySchedule = 19,
            PODateT = 22,
            OuterPkgPartNo = 23,
            Package = 28,
            Rate = 34,
            Total_Amt = 35,
            DiscPer = 40,
            CGSTPer = 46,
            SGSTPer = 48,
            IGSTPer = 50
        }
    }
}

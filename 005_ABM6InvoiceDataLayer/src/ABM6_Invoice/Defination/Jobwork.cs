/*
 * Holds one job-work entry as a BaseInvoice tied to the jobwork_master table, with its line list,
 * one working line, a stock summary and a metres total. The constructor fills the lists and the
 * working line with fresh empty objects, so a new instance has no nulls until a setter assigns
 * one.
 */
namespace ABM6_Invoice.Defination
{
    public class Jobwork : BaseInvoice
    {
        private System.Collections.Generic.List<JobworkTransaction> IP;
        private JobworkTransaction Transaction;
        private System.Collections.Generic.List<ABM6_Voucher.Defination.Stockreference> SR;
        private double TotMtrs;

        public Jobwork()
        {
            // IM_Type comes from BaseInvoice and is fixed here for every new Jobwork.
            IM_Type = "I";
            InvoiceItemDetail = new System.Collections.Generic.List<JobworkTransaction>();
            // Item is kept apart from InvoiceItemDetail; nothing here adds it to that list.
            Item = new JobworkTransaction();
            StockSummory = new System.Collections.Generic.List<ABM6_Voucher.Defination.Stockreference>();
            base.TableName = "jobwork_master";
        }

        public System.Collections.Generic.List<JobworkTransaction> InvoiceItemDetail
        {
            get
            {
                return this.IP;
            }
            set
            {
                this.IP = value;
            }
        }

        public JobworkTransaction Item
        {
            get
            {
                return this.Transaction;
            }
            set
            {
                this.Transaction = value;
            }
        }

        public System.Collections.Generic.List<ABM6_Voucher.Defination.Stockreference> StockSummory
        {
            get
            {
                return this.SR;
            }
            set
            {
                this.SR = value;
            }
        }

        /// <summary>
        /// Total metres of the entry as the job-work lists sum them from the lines (totalMtrs,
        /// BillingQty, OutMtrs); not a column of jobwork_master.
        /// </summary>
        public double Mtrs
        {
            get
            {
                return this.TotMtrs;
            }
            // Plain store with no check; nothing here recomputes it when InvoiceItemDetail
            // changes.
            set
            {
                this.TotMtrs = value;
            }
        }
    }
}

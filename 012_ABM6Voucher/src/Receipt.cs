/*
 * A receipt voucher that extends Voucher with fixed account slots: a customer account, a cash or
 * bank account, numbered accounts 2 to 8, a separate cash account and a supplier account. Each
 * slot is held in plain fields behind get/set properties with no checks. Ids and amounts default
 * to 0, and names and signs default to null until set. The constructor gives the object the
 * voucher type Receipt. Clone turns its header into a plain Voucher line that carries the
 * cash/bank amount but none of the slot data.
 */
namespace ABM6_Voucher
{
    /// <summary>
    /// Only the slot data is declared here; ids, dates, numbering, remarks, flags and extras come
    /// from the base Voucher.
    /// </summary>
    public class Receipt : Voucher
	{
        /// <summary>
        /// The customer slot keeps its id, amount and name in three parallel fields, as every slot
        /// below does.
        /// </summary>
        private long V_CustomerAccId;

        /// <summary>
        /// The cash/bank slot comes first, then the seven numbered slots 2 to 8. Their amounts and
        /// names follow in the same order.
        /// </summary>
        private long V_CashBankId;        
        private long V_Account2Id;
        private long V_Account3Id;
        private long V_Account4Id;
        private long V_Account5Id;
        private long V_Account6Id;
        private long V_Account7Id;
        private long V_Account8Id;

        private double V_CustomerAmt;
        private double V_CashBankAmt;
        private double V_Account2Amt;
        private double V_Account3Amt;
        private double V_Account4Amt;
        private double V_Account5Amt;
        private double V_Account6Amt;
        private double V_Account7Amt;
        private double V_Account8Amt;

        private string _CustomerAcctName;
        private string _CashBankAcctName;
        private string _Account2Name;
        private string _Account3Name;
        private string _Account4Name;
        private string _Account5Name;
        private string _Account6Name;
        private string _Account7Name;
        private string _Account8Name;



        /// <summary>
        /// The supplier slot has only an id: no amount, name or sign of its own, and Clone does not
        /// read it.
        /// </summary>
        private long Supp_Id;

        public long SupplierAccountId
        {
            get { return Supp_Id; }
            set { Supp_Id = value; }
        }


        public long CustomerAccountId
		{
			get
			{
				return V_CustomerAccId;
			}
			set
			{
				V_CustomerAccId = value;
			}
		}


        public long CashBankAccountId
		{
			get
			{
				return V_CashBankId;
			}
			set
			{
				V_CashBankId = value;
			}
		}

        /// <summary>
        /// A cash account kept apart from the cash/bank slot; setting one never changes the other.
        /// </summary>
        private long Cash_AccId;
        private double Cash_Amt;
        private string Cash_AccName;

        public long CashAccId
        {
            get { return Cash_AccId; }
            set { Cash_AccId = value; }
        }

        public double CashAmt
        {
            get { return Cash_Amt; }
            set { Cash_Amt = value; }
        }

        public string CashAccName
        {
            get { return Cash_AccName; }
            set { Cash_AccName = value; }
        }





        /// <summary>
        /// CustomerAmount and CashBankAmount are independent fields, and nothing here makes them
        /// balance or checks them against the numbered amounts.
        /// </summary>
        public double CustomerAmount
        {
            get
            {
                return V_CustomerAmt;
            }
            set
            {
                V_CustomerAmt = value;
            }
        }

        public double CashBankAmount
        {
            get
            {
                return V_CashBankAmt;
            }
            set
            {
                V_CashBankAmt = value;
            }
        }

        public string CustomerAccountName
        {
            get
            {
                return _CustomerAcctName;
            }
            set
            {
                _CustomerAcctName = value;
            }
        }

        public string CashBankAccountName
        {
            get
            {
                return _CashBankAcctName;
            }
            set
            {
                _CashBankAcctName = value;
            }
        }
		/// <summary>
		/// Sets the inherited V_Type to Receipt, which Clone then copies into VoucherType__V_Type.
		/// </summary>
		public Receipt()
		{
            V_Type = "Receipt";

		}

        /// <summary>
        /// Accounts 2 to 8 each expose an id, an amount, a name and a sign. Nothing checks that an
        /// id and its amount are set together, so a slot with an id and amount 0 is kept as is.
        /// </summary>
        public long Account2Id
        {
            get
            {
                return V_Account2Id ;
            }
            set
            {
                V_Account2Id = value;
            }
        }
        public long Account3Id
        {
            get
            {
                return V_Account3Id;
            }
            set
            {
                V_Account3Id = value;
            }
        }
        public long Account4Id
        {
            get
            {
                return V_Account4Id;
            }
            set
            {
                V_Account4Id = value;
            }
        }
        public long Account5Id
        {
            get
            {
                return V_Account5Id;
            }
            set
            {
                V_Account5Id = value;
            }
        }
        public long Account6Id
        {
            get
            {
                return V_Account6Id;
            }
            set
            {
                V_Account6Id = value;
            }
        }
        public long Account7Id
        {
            get
            {
                return V_Account7Id;
            }
            set
            {
                V_Account7Id = value;
            }
        }
        public long Account8Id
        {
            get
            {
                return V_Account8Id;
            }
            set
            {
                V_Account8Id = value;
            }
        }
          

        public double Account2Amt
        {
            get
            {
                return V_Account2Amt;
            }
            set
            {
                V_Account2Amt = value;
            }
        }

        public double Account3Amt
        {
            get
            {
                return V_Account3Amt;
            }
            set
            {
                V_Account3Amt = value;
            }
        }

        public double Account4Amt
        {
            get
            {
                return V_Account4Amt;
            }
            set
            {
                V_Account4Amt = value;
            }
        }

        public double Account5Amt
        {
            get
            {
                return V_Account5Amt ;
            }
            set
            {
                V_Account5Amt = value;
            }
        }

        public double Account6Amt
        {
            get
            {
                return V_Account6Amt ;
            }
            set
            {
                V_Account6Amt = value;
            }
        }

        public double Account7Amt
        {
            get
            {
                return V_Account7Amt ;
            }
            set
            {
                V_Account7Amt = value;
            }
        }

        public double Account8Amt
        {
            get
            {
                return V_Account8Amt ;
            }
            set
            {
                V_Account8Amt = value;
            }
        }
        

        public string Account2Name
        {
            get
            {
                return _Account2Name;
            }
            set
            {
                _Account2Name = value;
            }
        }

        public string Account3Name
        {
            get
            {
                return _Account3Name;
            }
            set
            {
                _Account3Name = value;
            }
        }

        public string Account4Name
        {
            get
            {
                return _Account4Name;
            }
            set
            {
                _Account4Name = value;
            }
        }

        public string Account5Name
        {
            get
            {
                return _Account5Name;
            }
            set
            {
                _Account5Name = value;
            }
        }

        public string Account6Name
        {
            get
            {
                return _Account6Name;
            }
            set
            {
                _Account6Name = value;
            }
        }

        public string Account7Name
        {
            get
            {
                return _Account7Name;
            }
            set
            {
                _Account7Name = value;
            }
        }

        public string Account8Name
        {
            get
            {
                return _Account8Name;
            }
            set
            {
                _Account8Name = value;
            }
        }

        /// <summary>
        /// Builds a new base Voucher from this receipt's header, not a Receipt. The customer,
        /// numbered, cash and supplier slots are not carried over, and later changes to the copy
        /// leave this object's fields as they were.
        /// </summary>
        public Voucher Clone()
        {

            Voucher vch = new Voucher();

            vch.ID__V_Id = V_Id;
            vch.MacId__V_MacId = V_MacId;
            vch.RecordId__V_RecId = V_RecId;
            // The serial number and account id are 0 in the copy, whatever this receipt holds.
            vch.SerialNumber__V_SrNo = 0;
            vch.VoucherDate__V_Date = V_Date;
            vch.AccountId__V_AccId = 0;
            // The copy's amount is the cash/bank amount alone. For example, CashBankAmount 1200
            // gives a Voucher with amount 1200 and sign A, and the customer and numbered amounts
            // are ignored.
            vch.Amount__V_Amt = V_CashBankAmt;
            vch.AmountSign__V_Sign = "A";
            vch.RefNo__V_RefNo = V_RefNo;
            vch.RefType__V_RefType = V_RefType;
            vch.Remarks__V_Remarks = V_Remarks;


            vch.VoucherType__V_Type = V_Type;
            vch.Prefix__V_Prefix = V_Prefix;
            vch.Suffix__V_Suffix = V_Suffix;
            vch.VchNo__V_VchNo = V_VchNo;
            vch.VoucherNo__V_VoucherNo = V_VoucherNo;

            // The second set of type, prefix, suffix and numbers is copied alongside the first,
            // field by field.
            vch.VoucherType2__V_Type2 = V_Type2;
            vch.Prefix2__V_Prefix2 = V_Prefix2;
            vch.Suffix2__V_Suffix2 = V_Suffix2;
            vch.VchNo2__V_VchNo2 = V_VchNo2;
            vch.VoucherNo2__V_VoucherNo2 = V_VoucherNo2;

            vch.Flag__V_Flag = V_Flag;
            vch.Extra1__V_Extra1 = V_Extra1;
            vch.Extra2__V_Extra2 = V_Extra2;
            vch.Extra3__V_Extra3 = V_Extra3;

            return vch;



        }

        /// <summary>
        /// Signs are plain strings, and no allowed values are enforced here. Only accounts 2 to 8
        /// have one.
        /// </summary>
        private string Acc_Sign2;

        public string Account2Sign
        {
            get { return Acc_Sign2; }
            set { Acc_Sign2 = value; }
        }

        private string Acc_Sign3;

        public string Account3Sign
        {
            get { return Acc_Sign3; }
            set { Acc_Sign3 = value; }
        }

        private string Acc_Sign4;

        public string Account4Sign
        {
            get { return Acc_Sign4; }
            set { Acc_Sign4 = value; }
        }

        private string Acc_Sign5;

        public string Account5Sign
        {
            get { return Acc_Sign5; }
            set { Acc_Sign5 = value; }
        }

        private string Acc_Sign6;

        public string Account6Sign
        {
            get { return Acc_Sign6; }
            set { Acc_Sign6 = value; }
        }

        private string Acc_Sign7;

        public string Account7Sign
        {
            get { return Acc_Sign7; }
            set { Acc_Sign7 = value; }
        }

        private string Acc_Sign8;

        public string Account8Sign
        {
            get { return Acc_Sign8; }
            set { Acc_Sign8 = value; }
        }

        /// <summary>
        /// The invoice number is free text, and nothing here ties it to RefAmt or to any account
        /// slot.
        /// </summary>
        private string V_Inv;

        public string Invno
        {
            get { return V_Inv; }
            set { V_Inv = value; }
        }

        private double Ref_Amt;

        /// <summary>
        /// The part of the receipt settled against bills, as read back by ReceiptDL.
        /// </summary>
        public double RefAmt
        {
            get { return Ref_Amt; }
            set { Ref_Amt = value; }
        }


    }
}

/*
 * Holds one payment's account lines in private fields behind plain get/set properties, which store
 * whatever they are given with no checks on ids, amounts or signs. Unset ids and amounts stay 0,
 * and unset names and signs stay null. The only behaviour is Clone, which reads the cash/bank
 * amount at the moment it is called and hands it to the inherited CloneHeader. CashBankAmount must
 * therefore be set before Clone is called, or the returned header carries the wrong amount.
 */
using System;

namespace ABM6_Voucher
{
    /// <summary>
    /// A payment voucher that holds its account lines as separate fields: supplier, cash/bank, and
    /// accounts 2 to 10, each with an id, an amount, a name and, for accounts 2 to 10, a sign.
    /// PaymentDL.Save writes each line as one vouchers row through Clone.
    /// </summary>
    public class Payment : Voucher
    {
        /// <summary>
        /// _customerAccountId is held beside the supplier account, and nothing in this class
        /// relates the two or reads either.
        /// </summary>
        private long _customerAccountId;
        private long _supplierAccountId;
        private string _supplierAccountName;
        /// <summary>
        /// _supplierAmount and _cashBankAmount are separate fields. Nothing here keeps them equal,
        /// and only the cash/bank amount reaches Clone.
        /// </summary>
        private double _supplierAmount;
        private long _cashBankAccountId;
        private string _cashBankAccountName;
        private double _cashBankAmount;
        /// <summary>
        /// This is a second cash account with its own id, name and amount, kept apart from the
        /// cash/bank account above. Clone does not read _cashAmt.
        /// </summary>
        private long _cashAccId;
        private string _cashAccName;
        private double _cashAmt;
        /// <summary>
        /// Accounts 2 to 10 each use the same four fields: id, amount, name and sign. Each group is
        /// independent, so account 4 may be filled while account 3 stays empty. These fields fix
        /// the number of extra lines at nine.
        /// </summary>
        private long _account2Id;
        private double _account2Amt;
        private string _account2Name;
        /// <summary>
        /// The sign is any string, null included, and nothing here limits it to particular values.
        /// </summary>
        private string _account2Sign;
        private long _account3Id;
        private double _account3Amt;
        private string _account3Name;
        private string _account3Sign;
        private long _account4Id;
        private double _account4Amt;
        private string _account4Name;
        private string _account4Sign;
        private long _account5Id;
        private double _account5Amt;
        private string _account5Name;
        private string _account5Sign;
        private long _account6Id;
        private double _account6Amt;
        private string _account6Name;
        private string _account6Sign;
        private long _account7Id;
        private double _account7Amt;
        private string _account7Name;
        private string _account7Sign;
        private long _account8Id;
        private double _account8Amt;
        private string _account8Name;
        private string _account8Sign;
        private long _account9Id;
        private double _account9Amt;
        private string _account9Name;
        private string _account9Sign;
        private long _account10Id;
        private double _account10Amt;
        private string _account10Name;
        private string _account10Sign;
        /// <summary>
        /// _invno is a string, so an invoice number is kept as text rather than in the int form
        /// used by Filter.InvNo.
        /// </summary>
        private string _invno;
        private double _refAmt;
        /// <summary>
        /// _refIds and _refIdsSupp are plain strings. Nothing here parses them or checks them
        /// against _refAmt.
        /// </summary>
        private string _refIds;
        private string _refIdsSupp;
        private long _commId;

        public long CustomerAccountId
        {
            get { return _customerAccountId; }
            set { _customerAccountId = value; }
        }

        public long SupplierAccountId
        {
            get { return _supplierAccountId; }
            set { _supplierAccountId = value; }
        }

        public string SupplierAccountName
        {
            get { return _supplierAccountName; }
            set { _supplierAccountName = value; }
        }

        /// <summary>
        /// The setter stores the value as given, so a negative or zero amount is accepted.
        /// </summary>
        public double SupplierAmount
        {
            get { return _supplierAmount; }
            set { _supplierAmount = value; }
        }

        /// <summary>
        /// CashBankAccountId and CashBankAccountName are set separately, and nothing checks that
        /// the name matches the id.
        /// </summary>
        public long CashBankAccountId
        {
            get { return _cashBankAccountId; }
            set { _cashBankAccountId = value; }
        }

        public string CashBankAccountName
        {
            get { return _cashBankAccountName; }
            set { _cashBankAccountName = value; }
        }

        /// <summary>
        /// Clone reads this value when it runs. Setting it after Clone has returned does not change
        /// the argument that call already passed, because a double is passed by value.
        /// </summary>
        public double CashBankAmount
        {
            get { return _cashBankAmount; }
            set { _cashBankAmount = value; }
        }

        public long CashAccId
        {
            get { return _cashAccId; }
            set { _cashAccId = value; }
        }

        public string CashAccName
        {
            get { return _cashAccName; }
            set { _cashAccName = value; }
        }

        public double CashAmt
        {
            get { return _cashAmt; }
            set { _cashAmt = value; }
        }

        /// <summary>
        /// Account 2's properties follow one pattern that repeats through account 10: each getter
        /// and setter reads or writes only its own backing field.
        /// </summary>
        public long Account2Id
        {
            get { return _account2Id; }
            set { _account2Id = value; }
        }

        public double Account2Amt
        {
            get { return _account2Amt; }
            set { _account2Amt = value; }
        }

        public string Account2Name
        {
            get { return _account2Name; }
            set { _account2Name = value; }
        }

        /// <summary>
        /// Account2Sign through Account10Sign return exactly the string that was set, with no
        /// trimming or case change.
        /// </summary>
        public string Account2Sign
        {
            get { return _account2Sign; }
            set { _account2Sign = value; }
        }

        public long Account3Id
        {
            get { return _account3Id; }
            set { _account3Id = value; }
        }

        public double Account3Amt
        {
            get { return _account3Amt; }
            set { _account3Amt = value; }
        }

        public string Account3Name
        {
            get { return _account3Name; }
            set { _account3Name = value; }
        }

        public string Account3Sign
        {
            get { return _account3Sign; }
            set { _account3Sign = value; }
        }

        public long Account4Id
        {
            get { return _account4Id; }
            set { _account4Id = value; }
        }

        public double Account4Amt
        {
            get { return _account4Amt; }
            set { _account4Amt = value; }
        }

        public string Account4Name
        {
            get { return _account4Name; }
            set { _account4Name = value; }
        }

        public string Account4Sign
        {
            get { return _account4Sign; }
            set { _account4Sign = value; }
        }

        public long Account5Id
        {
            get { return _account5Id; }
            set { _account5Id = value; }
        }

        public double Account5Amt
        {
            get { return _account5Amt; }
            set { _account5Amt = value; }
        }

        public string Account5Name
        {
            get { return _account5Name; }
            set { _account5Name = value; }
        }

        public string Account5Sign
        {
            get { return _account5Sign; }
            set { _account5Sign = value; }
        }

        public long Account6Id
        {
            get { return _account6Id; }
            set { _account6Id = value; }
        }

        public double Account6Amt
        {
            get { return _account6Amt; }
            set { _account6Amt = value; }
        }

        public string Account6Name
        {
            get { return _account6Name; }
            set { _account6Name = value; }
        }

        public string Account6Sign
        {
            get { return _account6Sign; }
            set { _account6Sign = value; }
        }

        public long Account7Id
        {
            get { return _account7Id; }
            set { _account7Id = value; }
        }

        public double Account7Amt
        {
            get { return _account7Amt; }
            set { _account7Amt = value; }
        }

        public string Account7Name
        {
            get { return _account7Name; }
            set { _account7Name = value; }
        }

        public string Account7Sign
        {
            get { return _account7Sign; }
            set { _account7Sign = value; }
        }

        public long Account8Id
        {
            get { return _account8Id; }
            set { _account8Id = value; }
        }

        public double Account8Amt
        {
            get { return _account8Amt; }
            set { _account8Amt = value; }
        }

        public string Account8Name
        {
            get { return _account8Name; }
            set { _account8Name = value; }
        }

        public string Account8Sign
        {
            get { return _account8Sign; }
            set { _account8Sign = value; }
        }

        public long Account9Id
        {
            get { return _account9Id; }
            set { _account9Id = value; }
        }

        public double Account9Amt
        {
            get { return _account9Amt; }
            set { _account9Amt = value; }
        }

        public string Account9Name
        {
            get { return _account9Name; }
            set { _account9Name = value; }
        }

        public string Account9Sign
        {
            get { return _account9Sign; }
            set { _account9Sign = value; }
        }

        /// <summary>
        /// Account 10 is the last slot, and there is no property for an eleventh account line.
        /// </summary>
        public long Account10Id
        {
            get { return _account10Id; }
            set { _account10Id = value; }
        }

        public double Account10Amt
        {
            get { return _account10Amt; }
            set { _account10Amt = value; }
        }

        public string Account10Name
        {
            get { return _account10Name; }
            set { _account10Name = value; }
        }

        public string Account10Sign
        {
            get { return _account10Sign; }
            set { _account10Sign = value; }
        }

        /// <summary>
        /// Invno returns the stored text unchanged, whether it is empty or null.
        /// </summary>
        public string Invno
        {
            get { return _invno; }
            set { _invno = value; }
        }

        /// <summary>
        /// RefAmt is not compared with SupplierAmount or CashBankAmount anywhere in this class.
        /// </summary>
        public double RefAmt
        {
            get { return _refAmt; }
            set { _refAmt = value; }
        }

        public string RefIds
        {
            get { return _refIds; }
            set { _refIds = value; }
        }

        public string RefIdsSupp
        {
            get { return _refIdsSupp; }
            set { _refIdsSupp = value; }
        }

        /// <summary>
        /// CommId is only stored, and no member of this class reads it.
        /// </summary>
        public long CommId
        {
            get { return _commId; }
            set { _commId = value; }
        }

        /// <summary>
        /// The header of this voucher as a Voucher carrying the cash/bank amount; see CloneHeader.
        /// </summary>
        public Voucher Clone()
        {
            // Only _cashBankAmount is passed, so SupplierAmount, CashAmt and the AccountNAmt
            // values never reach CloneHeader through this call. For example, with CashBankAmount
            // 500 and SupplierAmount 450, the header is built with 500.
            return CloneHeader(_cashBankAmount);
        }
    }
}

/*
 * Describes how one account group is placed in the final-account reports. Four bool flags pick the
 * reports, sequence numbers and a level give the order, and char options choose what is printed
 * for the group. An Account list and the amount fields hold the report figures. The constructor
 * fixes the table name and starts an empty list.
 */
using System.Collections.Generic;
using LorraTor;

namespace ABM6_Account.Defination
{
    /// <summary>
    /// One group row of setting_finalacc: where the group shows in the trial balance, balance
    /// sheet, profit and loss and trading account. Account, Amount, CreditAmt, DebitAmt and sign
    /// are filled by the report readers and are not columns.
    /// </summary>
    public class SettingFA : AmiData
    {
        public SettingFA()
        {
            TableName = "setting_finalacc";
            // Creating the list here means Account is never null on a new object; it becomes null
            // only if null is assigned through the setter.
            OAcc = new List<Account>();
        }

        protected List<Account> OAcc;
        public List<Account> Account
        {
            get { return OAcc; }
            // The setter keeps the list reference it is given, so later changes the caller makes
            // to that list show through Account.
            set { OAcc = value; }
        }

        private int _Id;
        private long _GrpId;
        private string _GrpName;
        private string _GrpDisplayName;
        private string _Type;
        private long _Level;
        /// <summary>
        /// The three Show options are char, so an unset value is '\0', which matches no printable
        /// option letter.
        /// </summary>
        private char _ShowGrpName;
        private char _ShowLedgers;
        private char _ShowLedgerClsgBal;
        /// <summary>
        /// The four report flags start false, so a new object has every report flag off until one
        /// is set.
        /// </summary>
        private bool _TBFlag;
        private bool _BLFlag;
        private bool _PLFlag;
        private bool _TAFlag;
        private int _TBSeq;
        private double _Amount;
        private double _CreditAmt;
        private double _DebitAmt;
        private char _sign;

        public int Id__T_Id { get => _Id; set => _Id = value; }
        public long GrpId__T_GrpId { get => _GrpId; set => _GrpId = value; }
        public string GrpName__T_GrpName { get => _GrpName; set => _GrpName = value; }
        public string GrpDisplayName__T_GrpDisplayName { get => _GrpDisplayName; set => _GrpDisplayName = value; }
        public string Type__T_Type { get => _Type; set => _Type = value; }
        public long Level__T_Level { get => _Level; set => _Level = value; }
        public char ShowGrpName__T_ShowGrpName { get => _ShowGrpName; set => _ShowGrpName = value; }
        public char ShowLedgers__T_ShowLedgers { get => _ShowLedgers; set => _ShowLedgers = value; }
        public char ShowLedgerClsgBal__T_ShowLedgerClsgBal { get => _ShowLedgerClsgBal; set => _ShowLedgerClsgBal = value; }
        public bool TBFlag__T_TBFlag { get => _TBFlag; set => _TBFlag = value; }
        public bool BLFlag__T_BLFlag { get => _BLFlag; set => _BLFlag = value; }
        public bool PLFlag__T_PLFlag { get => _PLFlag; set => _PLFlag = value; }
        public bool TAFlag__T_TAFlag { get => _TAFlag; set => _TAFlag = value; }
        public int TBSeq__T_TBSeq { get => _TBSeq; set => _TBSeq = value; }
        /// <summary>
        /// BLSeq is an auto-property with no named field, unlike TBSeq, so it can be reached only
        /// through the property.
        /// </summary>
        public int BLSeq__T_BLSeq { get; set; }

        public double Amount { get => _Amount; set => _Amount = value; }
        public double CreditAmt { get => _CreditAmt; set => _CreditAmt = value; }
        public double DebitAmt { get => _DebitAmt; set => _DebitAmt = value; }
        public char sign { get => _sign; set => _sign = value; }
    }
}

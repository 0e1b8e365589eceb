/*
 * Describes a row of the settings_tb table: the constructor runs the AmiData base constructor,
 * then sets TableName and starts an empty account list that the Account property exposes. The
 * remaining properties map group settings and amounts straight to their backing fields.
 */
using System.Collections.Generic;

namespace ABM6_Reports.Defination
{
  public  class SettingsTB:LorraTor.AmiData
    {
        public SettingsTB() : base()
        {

            TableName = "settings_tb";


            OAcc = new List<ABM6_Account.Account>();
        }


        protected List<ABM6_Account.Account> OAcc;

        /// <summary>
        /// The setter replaces the whole list, so assigning null makes Account return null until
        /// another list is set.
        /// </summary>
        public List<ABM6_Account.Account> Account
        {

            get { return OAcc; }
            set { OAcc = value; }
        }
        int _Id;
        int _No;
        long _GrpId;
        string _GrpName;
        string _GrpDisplayName;
        /// <summary>
        /// The char fields start as '\0' until set, and no set of allowed letters is enforced.
        /// </summary>
        char _Type;
        int _Level;
        char _ShowGrpName;
        char _ShowLedgers;
        char _ShowLedgerClsgBal;
        double _Amount;
        double _CreditAmt;
        double _DebitAmt;
        char _sign;

        public int Id__T_Id { get => _Id; set => _Id = value; }
        public int No__T_No { get => _No; set => _No = value; }
        public long GrpId__T_GrpId { get => _GrpId; set => _GrpId = value; }
        public string GrpName__T_GrpName { get => _GrpName; set => _GrpName = value; }
        public string GrpDisplayName_T_GrpDisplayName { get => _GrpDisplayName; set => _GrpDisplayName = value; }
        public char Type_T_Type { get => _Type; set => _Type = value; }
        public int Level__T_Level { get => _Level; set => _Level = value; }
        public char ShowGrpName__T_ShowGrpName { get => _ShowGrpName; set => _ShowGrpName = value; }
        public char ShowLedgers__T_ShowLedgers { get => _ShowLedgers; set => _ShowLedgers = value; }
        public char ShowLedgerClsgBal__T_ShowLedgerClsgBal { get => _ShowLedgerClsgBal; set => _ShowLedgerClsgBal = value; }
        /// <summary>
        /// Amount, CreditAmt and DebitAmt are stored independently; nothing here derives one from
        /// the others or from sign.
        /// </summary>
        public double Amount { get => _Amount; set => _Amount = value; }
        public double CreditAmt { get => _CreditAmt; set => _CreditAmt = value; }
        public double DebitAmt { get => _DebitAmt; set => _DebitAmt = value; }
        public char sign { get => _sign; set => _sign = value; }
    }

   
}

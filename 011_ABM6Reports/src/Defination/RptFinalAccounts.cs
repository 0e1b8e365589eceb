/*
 * Holds one row of a final-accounts report and writes lists of such rows to the rpt_finalaccounts
 * table. Each instance keeps a company and a global context, and the constructor builds a
 * data-layer object from them. SaveIntoRptFinalAccounts numbers the given rows in list order,
 * marks each one as new and passes them to that data-layer object one at a time. Any failure is
 * written to the global log and rethrown.
 */
using System;
using System.Collections.Generic;
using LorraTor;

namespace ABM6_Reports.Defination
{
    /// <summary>
    /// Row type for the rpt_finalaccounts table. It inherits from AmiData so it can be passed
    /// straight to AmiDataDL.Save, with the properties below as the row's values.
    /// </summary>
    public class RptFinalAccounts : AmiData
    {
        /// <summary>
        /// Company context from the constructor. It is passed on to AmiDataDL and used again when
        /// SaveIntoRptFinalAccounts builds objects.
        /// </summary>
        private Company objCmp;
        /// <summary>
        /// Data layer built once per instance. Every row in a list passed to
        /// SaveIntoRptFinalAccounts is saved through this object, not through the rows' own
        /// instances.
        /// </summary>
        private AmiDataDL ObjAmiDL;
        /// <summary>
        /// Global context. It gives the data layer its settings and gives the save method its
        /// exception log.
        /// </summary>
        private ABM6_Global oGlobal;

        /// <summary>
        /// Every row needs a company and a global context, including rows that only carry values.
        /// Each instance therefore builds its own AmiDataDL.
        /// </summary>
        public RptFinalAccounts(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            // Sets the target table on the AmiData base. The row is written to rpt_finalaccounts,
            // whichever instance saves it.
            base.TableName = "rpt_finalaccounts";
            oGlobal = OG;
            // Built after objCmp and oGlobal are assigned, from the same two arguments. The fields
            // and the data layer therefore refer to the same context.
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }

        #region "Public Properties"

        /// <summary>
        /// Backing fields keep their type defaults until set: 0 for numbers, null for strings and
        /// '\0' for chars. A row saved without filling a field carries that default.
        /// </summary>
        private long _Id__T_Id;
        private int _MacId__T_MacId;
        private DateTime _Date__T_Date;
        private int _SrNo__T_SrNo;
        private long _AccId__T_AccId;
        private string _AccName__T_AccName;
        private long _PrtDebiitId__T_PrtDebiitId;
        private string _PrtDebitName__T_PrtDebitName;
        private double _PrtDebitTotalAmt__T_PrtDebitTotalAmt;
        /// <summary>
        /// The debit and credit amounts come in two forms: a double total and a separate string
        /// amount. Callers must fill each one on its own, because neither is derived from the other
        /// here.
        /// </summary>
        private string _PrtDebitAmt__T_PrtDebitAmt;
        private long _PrtCreditId__T_PrtCreditId;
        private string _PrtCreditName__T_PrtCreditName;
        private double _PrtCreditTotalAmt__T_PrtCreditTotalAmt;
        private string _PrtCreditAmt__T_PrtCreditAmt;
        private int _PrtDLevel__T_PrtDLevel;
        /// <summary>
        /// The debit and credit type fields are single chars. An unset one stays '\0', not a space
        /// or a letter.
        /// </summary>
        private char _PrtDType__T_PrtDType;
        private int _PrtCLevel__T_PrtCLevel;
        private char _PrtCType__T_PrtCType;
        private double _ProfitAmt__T_ProfitAmt;
        private double _LossAmt__T_LossAmt;
        private double _ToatalAmt__T_ToatalAmt;
        private double _CreditBal__T_CreditBal;
        private double _DiffDebitBal__T_DiffDebitBal;
        private double _DittCreditBal__T_DittCreditBal;
        private double _DebitBal__T_DebitBal;
        private String _Extra1__T_Extra1;
        private String _Extra2__T_Extra2;
        private String _Extra3__T_Extra3;
        /// <summary>
        /// Visible is also a single char and stays '\0' until a caller sets it.
        /// </summary>
        private char _Visible__T_Visible;
        private Double _OpeningCr__T_OpeningCr;
        private Double _OpeningDr__T_OpeningDr;
        private Double _DiffOpCr__T_DiffOpCr;
        private Double _DiffOpDr__T_DiffOpDr;
        private Double _TotalOpCr__T_TotalOpCr;
        private Double _TotalOpDr__T_TotalOpDr;
        private Double _Debit__T_Debit;
        private Double _Credit__T_Credit;
        private Double _DiffDebit__T_DiffDebit;
        private Double _DiffCredit__T_DiffCredit;
        private Double _TotalDebit__T_TotalDebit;
        private Double _TotalCredit__T_TotalCredit;




        public long Id__T_Id
        {
            get { return _Id__T_Id; }
            set { _Id__T_Id = value; }
        }

        public int MacId__T_MacId
        {
            get { return _MacId__T_MacId; }
            set { _MacId__T_MacId = value; }
        }

        public DateTime Date__T_Date
        {
            get { return _Date__T_Date; }
            set { _Date__T_Date = value; }
        }

        public int SrNo__T_SrNo
        {
            get { return _SrNo__T_SrNo; }
            set { _SrNo__T_SrNo = value; }
        }

        public long AccId__T_AccId
        {
            get { return _AccId__T_AccId; }
            set { _AccId__T_AccId = value; }
        }

        public string AccName__T_AccName
        {
            get { return _AccName__T_AccName; }
            set { _AccName__T_AccName = value; }
        }

        public long PrtDebiitId__T_PrtDebiitId
        {
            get { return _PrtDebiitId__T_PrtDebiitId; }
            set { _PrtDebiitId__T_PrtDebiitId = value; }
        }

        public string PrtDebitName__T_PrtDebitName
        {
            get { return _PrtDebitName__T_PrtDebitName; }
            set { _PrtDebitName__T_PrtDebitName = value; }
        }

        public double PrtDebitTotalAmt__T_PrtDebitTotalAmt
        {
            get { return _PrtDebitTotalAmt__T_PrtDebitTotalAmt; }
            set { _PrtDebitTotalAmt__T_PrtDebitTotalAmt = value; }
        }

        public string PrtDebitAmt__T_PrtDebitAmt
        {
            get { return _PrtDebitAmt__T_PrtDebitAmt; }
            set { _PrtDebitAmt__T_PrtDebitAmt = value; }
        }

        public long PrtCreditId__T_PrtCreditId
        {
            get { return _PrtCreditId__T_PrtCreditId; }
            set { _PrtCreditId__T_PrtCreditId = value; }
        }

        public string PrtCreditName__T_PrtCreditName
        {
            get { return _PrtCreditName__T_PrtCreditName; }
            set { _PrtCreditName__T_PrtCreditName = value; }
        }

        public double PrtCreditTotalAmt__T_PrtCreditTotalAmt
        {
            get { return _PrtCreditTotalAmt__T_PrtCreditTotalAmt; }
            set { _PrtCreditTotalAmt__T_PrtCreditTotalAmt = value; }
        }

        public string PrtCreditAmt__T_PrtCreditAmt
        {
            get { return _PrtCreditAmt__T_PrtCreditAmt; }
            set { _PrtCreditAmt__T_PrtCreditAmt = value; }
        }

        public int PrtDLevel__T_PrtDLevel
        {
            get { return _PrtDLevel__T_PrtDLevel; }
            set { _PrtDLevel__T_PrtDLevel = value; }
        }

        public char PrtDType__T_PrtDType
        {
            get { return _PrtDType__T_PrtDType; }
            set { _PrtDType__T_PrtDType = value; }
        }

        public int PrtCLevel__T_PrtCLevel
        {
            get { return _PrtCLevel__T_PrtCLevel; }
            set { _PrtCLevel__T_PrtCLevel = value; }
        }

        public char PrtCType__T_PrtCType
        {
            get { return _PrtCType__T_PrtCType; }
            set { _PrtCType__T_PrtCType = value; }
        }

        public double ProfitAmt__T_ProfitAmt
        {
            get { return _ProfitAmt__T_ProfitAmt; }
            set { _ProfitAmt__T_ProfitAmt = value; }
        }

        public double LossAmt__T_LossAmt
        {
            get { return _LossAmt__T_LossAmt; }
            set { _LossAmt__T_LossAmt = value; }
        }

        public double ToatalAmt__T_ToatalAmt
        {
            get { return _ToatalAmt__T_ToatalAmt; }
            set { _ToatalAmt__T_ToatalAmt = value; }
        }

        public double CreditBal__T_CreditBal
        {
            get { return _CreditBal__T_CreditBal; }
            set { _CreditBal__T_CreditBal = value; }
        }

        public double DiffDebitBal__T_DiffDebitBal
        {
            get { return _DiffDebitBal__T_DiffDebitBal; }
            set { _DiffDebitBal__T_DiffDebitBal = value; }
        }

        public double DittCreditBal__T_DittCreditBal
        {
            get { return _DittCreditBal__T_DittCreditBal; }
            set { _DittCreditBal__T_DittCreditBal = value; }
        }

        public double DebitBal__T_DebitBal
        {
            get { return _DebitBal__T_DebitBal; }
            set { _DebitBal__T_DebitBal = value; }
        }

        public string Extra1__T_Extra1
        {
            get { return _Extra1__T_Extra1; }
            set { _Extra1__T_Extra1 = value; }
        }

        public string Extra2__T_Extra2
        {
            get { return _Extra2__T_Extra2; }
            set { _Extra2__T_Extra2 = value; }
        }

        public string Extra3__T_Extra3
        {
            get { return _Extra3__T_Extra3; }
            set { _Extra3__T_Extra3 = value; }
        }

        public char Visible__T_Visible
        {
            get { return _Visible__T_Visible; }
            set { _Visible__T_Visible = value; }
        }

        public double OpeningCr__T_OpeningCr
        {
            get { return _OpeningCr__T_OpeningCr; }
            set { _OpeningCr__T_OpeningCr = value; }
        }

        public double OpeningDr__T_OpeningDr
        {
            get { return _OpeningDr__T_OpeningDr; }
            set { _OpeningDr__T_OpeningDr = value; }
        }

        public double DiffOpCr__T_DiffOpCr
        {
            get { return _DiffOpCr__T_DiffOpCr; }
            set { _DiffOpCr__T_DiffOpCr = value; }
        }

        public double DiffOpDr__T_DiffOpDr
        {
            get { return _DiffOpDr__T_DiffOpDr; }
            set { _DiffOpDr__T_DiffOpDr = value; }
        }

        public double TotalOpCr__T_TotalOpCr
        {
            get { return _TotalOpCr__T_TotalOpCr; }
            set { _TotalOpCr__T_TotalOpCr = value; }
        }

        public double TotalOpDr__T_TotalOpDr
        {
            get { return _TotalOpDr__T_TotalOpDr; }
            set { _TotalOpDr__T_TotalOpDr = value; }
        }

        public double Debit__T_Debit
        {
            get { return _Debit__T_Debit; }
            set { _Debit__T_Debit = value; }
        }

        public double Credit__T_Credit
        {
            get { return _Credit__T_Credit; }
            set { _Credit__T_Credit = value; }
        }

        public double DiffDebit__T_DiffDebit
        {
            get { return _DiffDebit__T_DiffDebit; }
            set { _DiffDebit__T_DiffDebit = value; }
        }

        public double DiffCredit__T_DiffCredit
        {
            get { return _DiffCredit__T_DiffCredit; }
            set { _DiffCredit__T_DiffCredit = value; }
        }

        public double TotalDebit__T_TotalDebit
        {
            get { return _TotalDebit__T_TotalDebit; }
            set { _TotalDebit__T_TotalDebit = value; }
        }

        public double TotalCredit__T_TotalCredit
        {
            get { return _TotalCredit__T_TotalCredit; }
            set { _TotalCredit__T_TotalCredit = value; }
        }

        #endregion
        /// <summary>
        /// Saves every row in the list, in order, through this instance's data layer. The rows are
        /// changed in place. Each gets SrNo set to its position plus one and SaveFlag set to "New".
        /// An empty list saves nothing. A null list throws when Count is read inside the try, so it
        /// is logged and rethrown like any other failure.
        /// </summary>
        public void SaveIntoRptFinalAccounts(List<RptFinalAccounts> LstRtpFinalAcc)
        {
            try
            {
                // The index also drives the serial number. Rows with SrNo values from earlier are
                // renumbered, so a list of three becomes 1, 2 and 3.
                for (Int32 i = 0; i < LstRtpFinalAcc.Count; i++)
                {
                    RptFinalAccounts objFinalReport = new RptFinalAccounts(objCmp, oGlobal);
                    objFinalReport.SaveFlag = "New";
                    // From here on, objFinalReport refers to the caller's list element itself. The
                    // assignments below change the caller's objects.
                    objFinalReport = LstRtpFinalAcc[i];
                    // Example: the element at index 0 gets SrNo 1 and the element at index 4 gets
                    // SrNo 5. If the same object appears twice in the list, it keeps the later
                    // number and is saved twice.
                    objFinalReport.SrNo__T_SrNo = i + 1;

                    AmiData objData = new AmiData();
                    // objData refers to the same list element as objFinalReport, now seen as
                    // AmiData. The flag set next is therefore stored on the caller's row.
                    objData = objFinalReport;
                    // Every row is saved with SaveFlag "New". This is set just before the call to
                    // Save, so the flag the row had before is ignored.
                    objData.SaveFlag = "New";

                    // The integer result of Save is stored but never checked. A row counts as
                    // saved unless Save throws.
                    Int32 intTemp = ObjAmiDL.Save(objData);
                }
            }
            catch (Exception Ex)
            {
                // The first failure ends the loop. Rows before it stay saved, and the failing row
                // and those after it are not saved. The exception is logged and rethrown, so the
                // caller can tell a partial save from a full one and shows the message itself.
                oGlobal.objLog.WriteExceptionLog("Err ~ RptFinalAccount : SaveIntoRptFinalAccounts " + Ex.Message);
                // A bare throw keeps the original exception and its stack trace. The logged
                // message only adds the method name for context.
                throw;
            }
        }
    }
}

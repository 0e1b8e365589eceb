/*
 * Holds one SOLUTION_MASTER row as plain properties and links it to a Cust_Comp object, with no
 * database code of its own. The constructor sets the inherited TableName and creates an empty
 * Cust_Comp, so CustComp is non-null until a caller assigns null through its setter. Most
 * properties follow a name__SL_name pattern. Date, EngName, Eng2Name and EngId do not, and EngId
 * has its own field, separate from the one behind EnggId__SL_EnggId.
 */
using System;
using LorraTor;

namespace ABM6_Complaint.Defination

{
  public  class Solution_Master : AmiData 
    {
        #region Protected_Data
        /// <summary>
        /// Protected so derived classes can reach the linked Cust_Comp directly as well as through
        /// CustComp.
        /// </summary>
        protected Cust_Comp ObjCustComp;
        #endregion
        #region Private_Data
        private long _SId;
        private int _SrNo;
        private string _SYear;
        private long _CompId;
        /// <summary>
        /// _EngId and _Eng2Id hold two separate engineer ids, each exposed by its own property.
        /// </summary>
        private long _EngId;
        private long _Eng2Id;
        /// <summary>
        /// The allocation and solved dates are DateTime values, while _Date further down is a
        /// string.
        /// </summary>
        private DateTime _AlloDate;
        private string _Comment;
        private string _RepoNo;
        private DateTime _SolvedDate;
        private string _Task;
        private string _Report;
        private string _Priority;
        private string _TStatus;
        /// <summary>
        /// Task status and master status are two independent strings; nothing here keeps them
        /// consistent with each other.
        /// </summary>
        private string _MStatus;
        private char _Type;
        private string _Version;
        /// <summary>
        /// Stored as text, so no date parsing or validation happens when it is set.
        /// </summary>
        private string _Date;
        /// <summary>
        /// The engineer names are held apart from the ids above. Nothing here looks up a name from
        /// an id or keeps the two in step.
        /// </summary>
        private string _EngName;
        private string _Eng2Name;
        /// <summary>
        /// A separate field from _EngId. Setting EngId does not change EnggId__SL_EnggId, and the
        /// reverse is also true.
        /// </summary>
        private Int64 _engId;
        #endregion
        #region Constructors
        public Solution_Master()
        {
            TableName = "SOLUTION_MASTER";
            // Creating the Cust_Comp here means callers can use CustComp straight after
            // construction without assigning one first.
            ObjCustComp = new Cust_Comp();
        }
         /// <summary>
         /// The setter replaces the instance created by the constructor and accepts null.
         /// </summary>
         public Cust_Comp CustComp
        {
            set { ObjCustComp = value; }
            get { return ObjCustComp; }
        }
        #endregion
        #region Publics
        public Int64 Id__SL_Id
        {
            get
            {
                return _SId;
                
            }
            set
            {
               this._SId = value;
            }
        }
        public Int32 SrNo__SL_SrNo
        {
            get
            {
                return _SrNo;  
            }
            set
            {
                this._SrNo = value;
            }
        }
        public string Year__SL_Year
        {
            get
            {
                return _SYear;
            }
            set
            {
                this._SYear = value;
            }
        }
        public Int64 CompId__SL_CompId
        {
            get
            {
                return _CompId;
            }
            set
            {
                this._CompId = value;
            }
        }
        public Int64 EnggId__SL_EnggId
        {
            get
            {
                return _EngId;
            }
            set
            {
                this._EngId = value;
            }
        }
        public Int64 Engg2Id__SL_Engg2Id
        {
            get
            {
                return _Eng2Id;
            }
            set
            {
                this._Eng2Id = value;
            }
        }
        public DateTime AllocateDate__SL_AllocateDate
        {
            get
            {
                return _AlloDate;
            }
            set
            {
                this._AlloDate = value;
            }
        }

        public string Comment__SL_Comment
        {
            get
            {
                return _Comment;
            }
            set
            {
                this._Comment = value;
            }
        }

        public string ReportNo__SL_ReportNo
        {
            get
            {
                return _RepoNo;
            }
            set
            {
                this._RepoNo = value;
            }
        }
        public DateTime SolvedDate__SL_SolvedDate
        {
            get
            {
                return _SolvedDate;
            }
            set
            {
               this._SolvedDate = value;
            }
        }
        public string TaskDone__SL_TaskDone
        {
            get
            {
                return _Task;
            }
            set
            {            
                this._Task = value;
            }
        }
        public string Enggreport__SL_Enggreport
        {
            get
            {
                return _Report;
            }
            set
            {
               this._Report = value;
            }
        }
        public string Priority__SL_Priority
        {
            get
            {
                return _Priority;
            }
            set
            {
               this._Priority = value;
            }
        }
        public string TaskStatus__SL_TaskStatus
        {
            get
            {
                return _TStatus;
            }
            set
            {
               this._TStatus = value;
            }
        }
        public string MasterStatus__SL_MasterStatus
        {
            get
            {
                return _MStatus;
            }
            set
            {
               this._MStatus = value;
            }
        }
        /// <summary>
        /// A char, so it reads '\0' until set.
        /// </summary>
        public char Type__SL_Type
        {
            get
            {
                return _Type;
            }
            set
            {
               this._Type = value;
            }
        }
        public string Version__SL_Version
        {
            get
            {
                return _Version;
            }
            set
            {
               this._Version = value;
            }
        }
        public string Date
        {
            get
            {
                return _Date;
            }
            set
            {
               this._Date = value;
            }
        }
        public string EngName
        {
            get
            {
                return _EngName;
            }
            set
            {
               this._EngName = value;
            }
        }
        public string Eng2Name
        {
            get
            {
                return _Eng2Name;
            }
            set
            {
               this._Eng2Name = value;
            }
        }
        public Int64 EngId
        {
            get
            {
                return _engId;
            }
            set
            {
               this._engId = value;
            }
        }

        #endregion
    }
}

/*
 * Agent is an Account whose constructor sets the given group, type "L", opening flag 'F' and level
 * 3, and it holds a second, separately created Account that OAccount reads and replaces.
 */
using System;
using System.Windows.Forms;

namespace ABM6_Account
{
    public class Agent : Account
    {
        protected Account ObjAcc;
        public Agent(Int64 GrpNo)
        {
            AM_GrpNo = GrpNo;
            AM_AccType = "L";
            AM_OpeningFlag = 'F';
            AM_Level = 3;
            ObjAcc = new Account();
        }

        public Account OAccount
        {
            get
            {
                return ObjAcc;
            }
            set
            {
                ObjAcc = value;
            }
        }
    }
}

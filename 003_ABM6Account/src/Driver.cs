/*
 * Creates an Account preset with the given group number, account type "L", opening flag 'F' and
 * level 3.
 */
using LorraTor;
using System;
using System.Windows.Forms;


namespace ABM6_Account
{
    public class Driver : Account
    {
        public Driver(Int64 GrpNo)
        {
            AM_GrpNo = GrpNo;
            AM_AccType = "L";
            AM_OpeningFlag = 'F';
            AM_Level = 3;
        }
    }
}

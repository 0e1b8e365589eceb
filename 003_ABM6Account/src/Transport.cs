/*
 * Account subtype whose constructor fixes type "L", opening flag 'F' and level 3 for a given
 * group.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

using LorraTor;

namespace ABM6_Account
{
    public class Transport : Account
    {
        public Transport(Int64 GrpNo)
        {
            AM_GrpNo = GrpNo;
            AM_AccType = "L";
            AM_OpeningFlag = 'F';
            AM_Level = 3;
        }
    }

}

/*
 * Holds one row of a complaint report and saves lists of such rows, combining complaint fields
 * (names ending in CM_ parts) with allocation and solution fields (names ending in SL_ parts). The
 * constructor keeps the Company and ABM6_Global and creates the AmiDataDL that does the saving.
 * SaveIntoRPTCompList numbers the rows in list order, marks each one visible and new, and hands
 * each to AmiDataDL.Save one at a time. A failure is logged through the global log and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorraTor;

namespace ABM6_Complaint.Defination
{
    public class RPTComplainList:AmiData
   {
    private Company objCmp;
    /// <summary>
    /// Created once per instance in the constructor from the same Company and ABM6_Global, and used
    /// by SaveIntoRPTCompList for every row.
    /// </summary>
    private AmiDataDL ObjAmiDL;
    private ABM6_Global oGlobal;
    public RPTComplainList(Company ObjC, ABM6_Global OG)
{
    this.objCmp = ObjC;
    base.TableName = "RPT_ComplainList";
    this.oGlobal = OG;
    this.ObjAmiDL = new AmiDataDL(ObjC, OG);
}
private long p_Id;
public long Id__CM_Id
{
    get { return p_Id; }
    set { p_Id = value; }
}
private int p_MacId;
public int MacId__CM_MacId
{
    get { return p_MacId; }
    set { p_MacId = value; }
}
private int p_RecId;
public int RecId__CM_RecId
{
    get { return p_RecId; }
    set { p_RecId = value; }
}
private int p_SrNo;
public int SrNo__CM_SrNo
{
    get { return p_SrNo; }
    set { p_SrNo = value; }
}
private int p_CompNo;
public int CompNo__CM_CompNo
{
    get { return p_CompNo; }
    set { p_CompNo = value; }
}
private string p_ComplainNo;
public string ComplainNo__CM_ComplainNo
{
    get { return p_ComplainNo; }
    set { p_ComplainNo = value; }
}
/// <summary>
/// Date fields that are never assigned keep default(DateTime), which is DateTime.MinValue.
/// </summary>
private DateTime p_Date;
public DateTime Date__CM_Date
{
    get { return p_Date; }
    set { p_Date = value; }
}
private long p_CustId;
public long CustId__CM_CustId
{
    get { return p_CustId; }
    set { p_CustId = value; }
}
private long p_CategoryId;
public long CategoryId__CM_CategoryId
{
    get { return p_CategoryId; }
    set { p_CategoryId = value; }
}
private long p_CompTypeId;
public long CompTypeId__CM_CompTypeId
{
    get { return p_CompTypeId; }
    set { p_CompTypeId = value; }
}
private string p_CompReport;
public string CompReport__CM_CompReport
{
    get { return p_CompReport; }
    set { p_CompReport = value; }
}
private string p_ReportBy;
public string ReportBy__CM_ReportBy
{
    get { return p_ReportBy; }
    set { p_ReportBy = value; }
}
private string p_MobNo;
public string MobNo__CM_MobNo
{
    get { return p_MobNo; }
    set { p_MobNo = value; }
}
private string p_PhoneNo;
public string PhoneNo__CM_PhoneNo
{
    get { return p_PhoneNo; }
    set { p_PhoneNo = value; }
}
private string p_Remarks;
public string Remarks__CM_Remarks
{
    get { return p_Remarks; }
    set { p_Remarks = value; }
}
private long p_EnggId;
public long EnggId__CM_EnggId
{
    get { return p_EnggId; }
    set { p_EnggId = value; }
}
private string p_Priority;
public string Priority__CM_Priority
{
    get { return p_Priority; }
    set { p_Priority = value; }
}
private string p_Status;
public string Status__CM_Status
{
    get { return p_Status; }
    set { p_Status = value; }
}
/// <summary>
/// The SL_ group repeats Id, SrNo, EnggId and Priority, and these use separate backing fields
/// ending in 2, so setting SL_Id does not change CM_Id and so on.
/// </summary>
private long p_Id2;
public long Id__SL_Id
{
    get { return p_Id2; }
    set { p_Id2 = value; }
}
private int p_SrNo2;
public int SrNo__SL_SrNo
{
    get { return p_SrNo2; }
    set { p_SrNo2 = value; }
}
private long p_CompId;
public long CompId__SL_CompId
{
    get { return p_CompId; }
    set { p_CompId = value; }
}
private long p_EnggId2;
public long EnggId__SL_EnggId
{
    get { return p_EnggId2; }
    set { p_EnggId2 = value; }
}
private DateTime p_AllocateDate;
public DateTime AllocateDate__SL_AllocateDate
{
    get { return p_AllocateDate; }
    set { p_AllocateDate = value; }
}
private string p_Comment;
public string Comment__SL_Comment
{
    get { return p_Comment; }
    set { p_Comment = value; }
}
private string p_ReportNo;
public string ReportNo__SL_ReportNo
{
    get { return p_ReportNo; }
    set { p_ReportNo = value; }
}
private DateTime p_SolvedDate;
public DateTime SolvedDate__SL_SolvedDate
{
    get { return p_SolvedDate; }
    set { p_SolvedDate = value; }
}
private string p_TaskDone;
public string TaskDone__SL_TaskDone
{
    get { return p_TaskDone; }
    set { p_TaskDone = value; }
}
private string p_Enggreport;
public string Enggreport__SL_Enggreport
{
    get { return p_Enggreport; }
    set { p_Enggreport = value; }
}
private string p_Priority2;
public string Priority__SL_Priority
{
    get { return p_Priority2; }
    set { p_Priority2 = value; }
}
private string p_TaskStatus;
public string TaskStatus__SL_TaskStatus
{
    get { return p_TaskStatus; }
    set { p_TaskStatus = value; }
}
private string p_MasterStatus;
public string MasterStatus__SL_MasterStatus
{
    get { return p_MasterStatus; }
    set { p_MasterStatus = value; }
}
/// <summary>
/// Time is text, kept apart from the DateTime in Date__CM_Date.
/// </summary>
private string p_Time;
public string Time__CM_Time
{
    get { return p_Time; }
    set { p_Time = value; }
}
private string p_Area;
public string Area__CM_Area
{
    get { return p_Area; }
    set { p_Area = value; }
}
/// <summary>
/// The customer name, engineer name and address are text carried next to the numeric CustId and
/// EnggId.
/// </summary>
private string p_CM_CustName;
public string CM_CustName__CM_CustName
{
    get { return p_CM_CustName; }
    set { p_CM_CustName = value; }
}
private string p_EnggName;
public string EnggName__CM_EnggName
{
    get { return p_EnggName; }
    set { p_EnggName = value; }
}
private string p_CustAdd;
public string CustAdd__CM_CustAdd
{
    get { return p_CustAdd; }
    set { p_CustAdd = value; }
}
/// <summary>
/// Both char fields hold '\0' until set, and SaveIntoRPTCompList always sets Visible to 'Y'.
/// </summary>
private char p_Flag;
public char Flag__CM_Flag
{
    get { return p_Flag; }
    set { p_Flag = value; }
}
private char p_Visible;
public char Visible__CM_Visible
{
    get { return p_Visible; }
    set { p_Visible = value; }
}
    /// <summary>
    /// Rows are saved in list order, so a list of three gets serial numbers 1, 2 and 3. An empty
    /// list saves nothing, and a null list throws, which is logged and rethrown. No rollback is
    /// done here, so rows saved before a failure stay saved.
    /// </summary>
    public void SaveIntoRPTCompList(List<RPTComplainList> LstRptCompList)
    {
        try
        {
            for (int i = 0; i <= LstRptCompList.Count - 1; i++)
            {
                RPTComplainList ObjAmi = new RPTComplainList(objCmp, oGlobal);
                ObjAmi.SaveFlag = "New";
                // From here the code works on the list element itself, so the SrNo, Visible and
                // SaveFlag values set below stay on the caller's objects after the call.
                ObjAmi = LstRptCompList[i];
                ObjAmi.SrNo__CM_SrNo = i + 1;
                ObjAmi.Visible__CM_Visible = 'Y';

                AmiData Obj = new AmiData();
                // Save takes an AmiData, so the row is passed through a base-typed reference that
                // points at the same object.
                Obj = ObjAmi;
                Obj.SaveFlag = "New";

                int SaveCnt = ObjAmiDL.Save(Obj);
            }
        }
        catch (Exception ex)
        {
            oGlobal.objLog.WriteExceptionLog("Err ~ RptFinalAccount : SaveIntoRptFinalAccounts " + ex.Message);
            // throw; rethrows the original exception with its stack trace, so the caller still
            // sees the failure after it is logged.
            throw;
        }
    }
   }
}

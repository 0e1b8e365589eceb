/*
 * Fills the inherited account list with the groups found under the company's employee group, and
 * opens the employee entry form for a chosen or new row, as overrides that frmAccountList calls.
 */
using System.Collections.Generic;
using ABM6_Account;
using Weldano;

namespace ABM_6.Forms.Account
{
    /// <summary>
    /// The Employee list (Master > Employee > Employee List): frmAccountList over the company's
    /// employee group ([Global] GrpEmployee), opening frmEmployeeNew.
    /// </summary>
    public class frmEmployeeList : frmAccountList
    {
        public frmEmployeeList()
        {
            Name = "frmEmployeeList";
            Text = "Employee List";
        }

        protected override List<AmisysItem> Read_Groups()
        {
            List<AmisysItem> lstGroups = new List<AmisysItem>();
            // Each group becomes an AmisysItem of its name and AccId, the type the base list
            // takes.
            List<AccountGroup> lstGroup = Program.ObjAccountDL.ReadAllUnderGroup("-", Program.oGlobal.GrpEmployee.ToString(), "G", "");
            for (int i = 0; i < lstGroup.Count; i++)
            {
                lstGroups.Add(new AmisysItem(lstGroup[i].Name__AM_AccName, lstGroup[i].Id__AM_AccId));
            }
            return lstGroups;
        }

        protected override void Open_Entry(long Id, string SaveFlag)
        {
            frmEmployeeNew frm = new frmEmployeeNew();
            frm.SaveFlag = SaveFlag;
            frm.AgentId = Id;
            frm.MdiParent = MdiParent;
            frm.Show();
            // An Id of zero or less opens a blank entry. Only a positive Id loads a stored
            // employee, and it does so after Show, by which time the form's Load has run.
            if (Id > 0)
            {
                frm.Fill_ControlsWithData(Id);
            }
        }
    }
}

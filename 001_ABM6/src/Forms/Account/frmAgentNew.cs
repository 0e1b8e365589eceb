/*
 * Collects an agent account's details on a form and saves them through Program.ObjAccountDL.
 * btnSave_Click first runs validation: Validate_Entry, then the contact-person names, the state
 * and the GST number. When DeleteFlag is "T", it may first offer to retrieve an existing record
 * with the same name. Otherwise it inserts or updates according to SaveFlag. The company INI
 * setting Common/SaveMessgeFlag controls both the retrieve prompt and the save-to-all-companies
 * prompt. After saving, the returned id can be pushed to a web endpoint through saveToServer, and
 * it is written to the INI Temp section under a key chosen by the agent's group.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Account;
using LorraTor;
using ClassLibrary1;
using ObbeNix;
using TeldeRia;

namespace ABM_6.Forms.Account
{
	public partial class frmAgentNew : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Built for the agent group in Program.oGlobal.GrpAgent. Its OAccount.CtPersonDetail list
		/// decides which contact-person textboxes must be filled, and it is copied to
		/// ObjAgent.CtPersonDetail before each save.
		/// </summary>
		private ABM6_Account.Agent ObjAgent=new ABM6_Account.Agent(Program.oGlobal.GrpAgent);
		public long GrpNo=0;
		private int dctr=0;
		/// <summary>
		/// Holds "New" or "Edit" and selects the save branch. Any other value skips both branches
		/// but still reaches the INI write with an id of 0.
		/// </summary>
		public string SaveFlag="New";
		/// <summary>
		/// When this is "F4", a successful new save closes the form at once and returns. That
		/// return also skips the INI Temp write at the end of btnSave_Click.
		/// </summary>
		public string Flag="";
		/// <summary>
		/// When this is "T" and the INI flag allows messages, saving first asks whether to retrieve
		/// the existing record. Answering No resets the flag to "F" and returns, so the user has to
		/// press Save again to go through normal validation.
		/// </summary>
		public string DeleteFlag="F";
		public string AllowDilogFlag = "F";
		public bool ShowDialogflag = false;
		
		public frmAgentNew()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
						
		}
		
				
		
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			try{	
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (!Validate_Entry())
				{
					return;
				}
                // A missing key defaults to "N". The value "T" is treated the same as "Y" for the
                // retrieve prompt only.
                string SaveMessgeFalg = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SaveMessgeFlag", "N");
                if (SaveMessgeFalg == "T")
                {
                    SaveMessgeFalg = "Y";
                }
				if(SaveMessgeFalg=="Y")
				{
					if (this.DeleteFlag == "T")
					{
						// The default case is reached only if the dialog returns neither Yes nor
						// No. Execution then falls through to the ordinary validation and save.
						switch (MessageBox.Show("Record Already Exits.Do You Want to Retrive This Record.", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
						{
							case DialogResult.Yes :
								string mAccName = MyString.txtTb(txtAccountName.Text.ToString());
								// The result is treated as a success only when it is greater than
								// zero. Zero or a negative value reports failure and leaves the
								// form as it is.
								int retrive = Program.ObjAccountDL.Save_AccountName_Retrive(mAccName, SaveFlag,AgentId);
								if (retrive <= 0)
								{
									LogMessage = "Record Not Retrive ";
									MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
									Program.oGlobal.objLog.WriteLog(LogMessage);
									return;
								}
								LogMessage = "Record Retrive Successfully ";
								MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
								Program.oGlobal.objLog.WriteLog(LogMessage);
								ClearControls();
								// After a successful retrieval in Edit mode the form resets
								// SaveFlag and closes. In New mode it stays open with the controls
								// cleared.
								if (SaveFlag == "Edit")
								{
									SaveFlag = "New";
									Close();
								}
								return ;
                            case DialogResult.No:
                                DeleteFlag = "F";
                                return;
							default:
								break;
						}
					}
				}
				// The contact-person flags "1", "2", "3", "9" and "10" each map to one textbox.
				// Any entry carrying one of these flags requires its textbox to be non-empty.
				// Entries with other flag values are not checked.
				for(int i=0;i<ObjAgent.OAccount.CtPersonDetail.Count;i++)
				{
					if(ObjAgent.OAccount.CtPersonDetail[i].Flag__PD_Flag=="1")
					{
						if(txtCtPerson1.Text=="")
						{
							MessageBox.Show("Please Enter Contact Person Name","Message",MessageBoxButtons.OK,MessageBoxIcon.Warning);								
							txtCtPerson1.Focus();
							return;
						}
					}
					if(ObjAgent.OAccount.CtPersonDetail[i].Flag__PD_Flag=="2")
					{
						if(txtCtPerson2.Text=="")
						{
							MessageBox.Show("Please Enter Contact Person Name","Message",MessageBoxButtons.OK,MessageBoxIcon.Warning);								
							txtCtPerson2.Focus();
							return;
						}
					}
					if(ObjAgent.OAccount.CtPersonDetail[i].Flag__PD_Flag=="3")
					{
						if(txtCtPerson3.Text=="")
						{
							MessageBox.Show("Please Enter Contact Person Name","Message",MessageBoxButtons.OK,MessageBoxIcon.Warning);								
							txtCtPerson3.Focus();
							return;
						}
					}
					if(ObjAgent.OAccount.CtPersonDetail[i].Flag__PD_Flag=="9")
					{
						if(txtCtPerson9.Text=="")
						{
							MessageBox.Show("Please Enter Contact Person Name","Message",MessageBoxButtons.OK,MessageBoxIcon.Warning);								
							txtCtPerson9.Focus();
							return;
						}
					}
					if(ObjAgent.OAccount.CtPersonDetail[i].Flag__PD_Flag=="10")
					{
						if(txtCtPerson10.Text=="")
						{
							MessageBox.Show("Please Enter Contact Person Name","Message",MessageBoxButtons.OK,MessageBoxIcon.Warning);								
							txtCtPerson10.Focus();
							return;
						}
					}
				}
                // An empty SelText means no state has been chosen, so the save is refused.
                if (alstState.SelText == "")
                {
                    MessageBox.Show("Please select State ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstState.Focus();
                    return;
                }
                long mRetId = 0;
               
                    // An empty GST number is allowed. Otherwise the text must be exactly 15
                    // characters long or equal "URP" ignoring case. For example, "urp" passes,
                    // while a 14-character number fails.
                    if (txtcgstNo.Text.Length > 0)
                    {
                        if (txtcgstNo.Text.Length != 15)
                        {
                            if (txtcgstNo.Text.ToUpper() != "URP")
                            {
                                MessageBox.Show("Enter Valid GSTNO");
                                txtcgstNo.Focus();
                                return;
                            }
                        }
                    }
                
				if(SaveFlag=="New")
				{
					// Set_DataObject fills ObjAgent from the controls. The mode, an empty
					// WhereCondition for an insert and the current year are then set before Save
					// is called.
					Set_DataObject();
					ObjAgent.CtPersonDetail= ObjAgent.OAccount.CtPersonDetail;
					ObjAgent.SaveFlag = "New";	
                    ObjAgent.WhereCondition = "";
					ObjAgent.Year__AM_Year=Program.CurrentYear;
                    // Unlike the earlier check, "T" here asks the user. Only Yes turns it into
                    // "Y"; No leaves "T", so SaveAllFlag stays unset. An INI value of "Y" saves to
                    // all companies without asking.
                    string SaveNewFalg = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SaveMessgeFlag", "N");
                    if (SaveNewFalg == "T")
                    {
                        switch (MessageBox.Show("Do You want Save this Account in All Company ? ", "Message",
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.Yes:
                                SaveNewFalg = "Y";
                                break;
                            case DialogResult.No:
                                break;
                        }
                    }
                    if (SaveNewFalg == "Y")
                    {
                        ObjAgent.SaveAllFlag = "Y";
                    }
					mRetId = Program.ObjAccountDL.Save(ObjAgent);
                    // The server upload depends only on SaveAgentOnServer, so it also runs when
                    // mRetId is zero or negative.
                    if (Program.oGlobal.SaveAgentOnServer == "Y")
                    {
                        saveToServer(mRetId.ToString());
                    }
					if( mRetId > 0)
					{
						LogMessage ="Record Saved Successfully ";
						MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
						Program.oGlobal.objLog.WriteLog(LogMessage);
                        // These globals pass the new account's id and display name back to
                        // whichever caller opened this form.
                        Program.oGlobal.DirectId = mRetId;
						Program.oGlobal.DirectText=ObjAgent.DisplayName__AM_AccAlias;
						if(Flag=="F4")
						{
							Close();
							return;
						}
					}
					else
					{
						LogMessage ="Record Not Saved ";
						MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						Program.oGlobal.objLog.WriteLog(LogMessage);
					}
                    ClearControls();
					txtAccountName.Focus();					
				}
				else if(SaveFlag=="Edit")
				{
                    Set_DataObject();
					ObjAgent.CtPersonDetail= ObjAgent.OAccount.CtPersonDetail;
                    ObjAgent.SaveFlag = "Edit";
                    // The update targets the row with Id__AM_AccId, so the account being edited
                    // must already be loaded into ObjAgent.
                    ObjAgent.WhereCondition = "AM_AccId=" + ObjAgent.Id__AM_AccId;
                    string SaveNewFalg = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SaveMessgeFlag", "N");
                    if (SaveNewFalg == "T")
                    {
                        switch (MessageBox.Show("Do You want Save this Account in All Company ? ", "Message",
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.Yes:
                                SaveNewFalg = "Y";
                                break;
                            case DialogResult.No:
                                break;
                        }
                    }
                    if (SaveNewFalg == "Y")
                    {
                        ObjAgent.SaveAllFlag = "Y";
                    }
                    mRetId = Program.ObjAccountDL.Save(ObjAgent);
                    if (Program.oGlobal.SaveAgentOnServer == "Y")
                    {
                        saveToServer(mRetId.ToString());
                    }
					// As in the New branch, the update message is shown only when Save returned an id.
					if (mRetId <= 0)
					{
						LogMessage ="Record Not Saved ";
						MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						Program.oGlobal.objLog.WriteLog(LogMessage);
						return;
					}
					LogMessage ="Record Update Successfully.";
					MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
					Program.oGlobal.objLog.WriteLog(LogMessage);
					ClearControls();
					// Although the form closes here, execution continues to the INI Temp write
					// with the returned id.
					SaveFlag="New";
					Close();
				}
                // An agent in the GrpAgent group stores its id under AgentId, and an agent in any
                // other group stores it under SAgentId. A failed new save still reaches this point
                // and writes the non-positive id.
                if (Program.oGlobal.GrpAgent == ObjAgent.GroupNo__AM_GrpNo)
                {
                    INIAccess.INIWrite(Program.oGlobal.CompanyIni, "Temp", "AgentId", mRetId.ToString());
                }
                else
                {
                    INIAccess.INIWrite(Program.oGlobal.CompanyIni, "Temp", "SAgentId", mRetId.ToString());
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
			}
			catch(Exception exc)
			{
                // Any exception from validation, saving or the upload is shown to the user and
                // written to the exception log.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
        }
        /// <summary>
        /// Builds the endpoint URL from WebURL, ClientId, CmpCode and the current SaveFlag.
        /// SaveFlag is still "New" or "Edit" at this point because btnSave_Click calls this before
        /// resetting it. It then reads the account rows for the given id string and sends that
        /// table to the URL.
        /// </summary>
        private void saveToServer(string StrRefIds )
        {
            string url = Program.oGlobal.WebURL + "ABM6/PHP/v0/agents.php?clientid=" + Program.ClientId + "&cmpcode=" + Program.oGlobal.CmpCode + "&strtype=item&strflag=" + SaveFlag ;
            DateTime dt = DateTime.Now;
            DataTable dttbl = new DataTable();
            dttbl = Program.ObjAccountDL.ReadAccountByDate(StrRefIds);
            Program.ObjAccountDL.insertaccountDataToServer(dttbl, url);
        }
	}
}

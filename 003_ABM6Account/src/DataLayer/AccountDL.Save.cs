/*
 * Writes an account held in a baseAccount object to the account_master and account_detail tables,
 * choosing its steps by Flag__AM_Flag (G, SG or A) and SaveFlag (New or Edit). Each step writes to
 * the main database through ObjAmiDL.Save first; when SaveAllFlag is "Y" it then repeats the write
 * against every database named in the DBName column of objCmp.dtCmpName. The passed object is
 * changed in place (ids, level, type, detail routing fields) before it is saved. The master row is
 * always written before its detail row, and the detail step runs only when ReturnId is above 0.
 * Save_Another runs only the A/New path against one named database, and both methods return 0 when
 * an exception is caught.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Reference;
using LorraTor;
namespace ABM6_Account.DataLayer
{
	public partial class AccountDL
	{
		/// <summary>
		/// Returns ReturnId, which several steps overwrite as they run; a caught exception returns
		/// 0, and so does any flag pair that matches no branch.
		/// </summary>
		public long Save(baseAccount objAccount)
		{
			try {
				long ReturnId = 0;
				if (objAccount.Flag__AM_Flag == "G") {
					if (objAccount.SaveFlag == "New") {
						objAccount.MacId__AM_MacId = oGlobal.MacId;
						// GetId takes the record id as input, so GetRecId must run first; AccId is
						// a class field, and later lines read it back to form the return value.
						objAccount.recordId__AM_RecId = GetRecId(objAccount.Flag__AM_Flag, objAccount.DBName, oGlobal.MacId);
						//get the Id for Particular Group 
						AccId = GetId(objAccount.Flag__AM_Flag, objAccount.recordId__AM_RecId, objAccount.SaveAllFlag, oGlobal.MacId);
						objAccount.Id__AM_AccId = AccId;
						// Account type and level are both looked up from the group number; SG and
						// A use fixed levels instead (9 and 3).
						string type = GetAccountType(objAccount.GroupNo__AM_GrpNo);
						objAccount.AccType__AM_AccType = type;
						long level = GetAccountLevel(objAccount.GroupNo__AM_GrpNo);
						objAccount.Level__AM_Level = level;

						//to save data in account master table
						AmiData obj = new AmiData();
						// obj is then the caller's objAccount itself, so the new AmiData() is
						// discarded and the save reads objAccount's current fields.
						obj = objAccount;
						ReturnId = ObjAmiDL.Save(obj);
						// With an empty dtCmpName no copies are made; otherwise ReturnId keeps
						// only the last company's result, and that value drives the checks below.
						if (objAccount.SaveAllFlag == "Y") {
							int i = 0;
							while (i <= objCmp.dtCmpName.Rows.Count - 1) {
								string Conn = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
								ReturnId = ObjAmiDL.Save(obj, Conn);
								i++;
							}
						}
						// A save result of 1 becomes the new account id, other positive results
						// pass through unchanged, and 0 skips the detail save below.
						if (ReturnId == 1) {
							ReturnId = AccId;
						}
						objAccount.AccDetails.AccID__AD_AccId = objAccount.Id__AM_AccId;
						objAccount.AccDetails.UserId__AD_UserId = objAccount.UserId__AM_UserId;
						// The detail row is routed by TableName, SaveFlag and WhereCondition; New
						// leaves the condition empty, while Edit sets it to AD_AccId = <id>.
						objAccount.AccDetails.TableName = "account_detail";
						objAccount.AccDetails.SaveFlag = objAccount.SaveFlag;
						objAccount.AccDetails.WhereCondition = "";
						//to save data in account details table
						obj = objAccount.AccDetails;
						if (ReturnId > 0) {
							ReturnId = ObjAmiDL.Save(obj);
							if (objAccount.SaveAllFlag == "Y") {
								int i = 0;
								while (i <= objCmp.dtCmpName.Rows.Count - 1) {
									string Conn = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
									ReturnId = ObjAmiDL.Save(obj, Conn);
									i++;
								}
							}
							// The detail save's result is not checked; ReturnId is reset to AccId,
							// so Save_InToSetting runs whenever the master step returned more than
							// 0.
							ReturnId = AccId;
						}
						//to save amount details into Setting_FinalAcc
						if (ReturnId > 0) {
							Save_InToSetting(objAccount);
						}
					} else if (objAccount.SaveFlag == "Edit") {
						// Edit keeps the existing Id__AM_AccId and requests no new record id or
						// account id.
						objAccount.AccDetails.AccID__AD_AccId = objAccount.Id__AM_AccId;
						objAccount.AccDetails.UserId__AD_UserId = objAccount.UserId__AM_UserId;
						objAccount.MacId__AM_MacId = oGlobal.MacId;
						string type = GetAccountType(objAccount.GroupNo__AM_GrpNo);
						objAccount.AccType__AM_AccType = type;
						long level = GetAccountLevel(objAccount.GroupNo__AM_GrpNo);
						objAccount.Level__AM_Level = level;

						//to save data in account master table
						AmiData obj = new AmiData();
						obj = objAccount;
						ReturnId = ObjAmiDL.Save(obj);
						if (objAccount.SaveAllFlag == "Y") {
							int i = 0;
							while (i <= objCmp.dtCmpName.Rows.Count - 1) {
								string Conn = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
								ReturnId = ObjAmiDL.Save(obj, Conn);
								i++;
							}
						}
						if (ReturnId == 1) {
							ReturnId = objAccount.Id__AM_AccId;
						}
						objAccount.AccDetails.TableName = "account_detail";
						objAccount.AccDetails.SaveFlag = objAccount.SaveFlag;
						objAccount.AccDetails.WhereCondition = "AD_AccId =" + objAccount.AccDetails.AccID__AD_AccId;
						//to save data in account details table
						obj = objAccount.AccDetails;
						if (ReturnId > 0) {
							ReturnId = ObjAmiDL.Save(obj);
							if (objAccount.SaveAllFlag == "Y") {
								int i = 0;
								while (i <= objCmp.dtCmpName.Rows.Count - 1) {
									string Conn = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
									ReturnId = ObjAmiDL.Save(obj, Conn);
									i++;
								}
							}
							ReturnId = objAccount.Id__AM_AccId;
						}
						// After the detail step ReturnId equals the account id, so this block runs
						// only for ids above 1, and only if the master step returned more than 0.
						if (ReturnId > 1) {
							//to save amount details into Setting_FinalAcc
							cn = objCmp.ConnectForReader(1);
							// Existing setting_finalacc rows for this account are deleted here,
							// and in each company database, before Save_InToSetting writes them
							// again.
							MySqlCommand cmd = new MySqlCommand("delete from setting_finalacc where T_GrpId = " + objAccount.Id__AM_AccId, cn);
							cmd.ExecuteNonQuery();
							if (objAccount.SaveAllFlag == "Y") {
								int i = 0;
								while (i <= objCmp.dtCmpName.Rows.Count - 1) {
									string Conn = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
									cn = objCmp.ConnectForNewConnection(Conn);
									cmd = new MySqlCommand("delete from setting_finalacc where T_GrpId = " + objAccount.Id__AM_AccId, cn);
									cmd.ExecuteNonQuery();
									i++;
								}
							}
							// Save_InToSetting is called once, after the deletes in every database
							// have finished.
							Save_InToSetting(objAccount);
						}
					}
					//Sub Group Start
				} else if (objAccount.Flag__AM_Flag == "SG") {
					// Follows the same steps as the G path, but the level is fixed at 9 and no
					// setting_finalacc rows are touched.
					if (objAccount.SaveFlag == "New") {
						objAccount.MacId__AM_MacId = oGlobal.MacId;
						objAccount.recordId__AM_RecId = GetRecId(objAccount.Flag__AM_Flag, objAccount.DBName, oGlobal.MacId);
						AccId = GetId(objAccount.Flag__AM_Flag, objAccount.recordId__AM_RecId, objAccount.SaveAllFlag, oGlobal.MacId);
						objAccount.Id__AM_AccId = AccId;
						string type = GetAccountType(objAccount.GroupNo__AM_GrpNo);
						objAccount.AccType__AM_AccType = type;
						objAccount.Level__AM_Level = 9;

						//to save data in account master table
						AmiData obj = new AmiData();
						obj = objAccount;
						ReturnId = ObjAmiDL.Save(obj);
						if (objAccount.SaveAllFlag == "Y") {
							int i = 0;
							while (i <= objCmp.dtCmpName.Rows.Count - 1) {
								string Conn = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
								ReturnId = ObjAmiDL.Save(obj, Conn);
								i++;
							}
						}
						if (ReturnId == 1) {
							ReturnId = AccId;
						}
						objAccount.AccDetails.AccID__AD_AccId = objAccount.Id__AM_AccId;
						objAccount.AccDetails.UserId__AD_UserId = objAccount.UserId__AM_UserId;
						objAccount.AccDetails.TableName = "account_detail";
						objAccount.AccDetails.SaveFlag = objAccount.SaveFlag;
						objAccount.AccDetails.WhereCondition = "";
						//to save data in account details table
						obj = objAccount.AccDetails;
						if (ReturnId > 0) {
							ReturnId = ObjAmiDL.Save(obj);
							if (objAccount.SaveAllFlag == "Y") {
								int i = 0;
								while (i <= objCmp.dtCmpName.Rows.Count - 1) {
									string Conn = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
									ReturnId = ObjAmiDL.Save(obj, Conn);
									i++;
								}
							}
							ReturnId = AccId;
						}
					} else if (objAccount.SaveFlag == "Edit") {
						objAccount.AccDetails.AccID__AD_AccId = objAccount.Id__AM_AccId;
						objAccount.AccDetails.UserId__AD_UserId = objAccount.UserId__AM_UserId;
						objAccount.MacId__AM_MacId = oGlobal.MacId;
						string type = GetAccountType(objAccount.GroupNo__AM_GrpNo);
						objAccount.AccType__AM_AccType = type;
						objAccount.Level__AM_Level = 9;

						//to save data in account master table
						AmiData obj = new AmiData();
						obj = objAccount;
						ReturnId = ObjAmiDL.Save(obj);
						if (objAccount.SaveAllFlag == "Y") {
							int i = 0;
							while (i <= objCmp.dtCmpName.Rows.Count - 1) {
								string Conn = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
								ReturnId = ObjAmiDL.Save(obj, Conn);
								i++;
							}
						}
						if (ReturnId == 1) {
							ReturnId = objAccount.Id__AM_AccId;
						}
						objAccount.AccDetails.TableName = "account_detail";
						objAccount.AccDetails.SaveFlag = objAccount.SaveFlag;
						objAccount.AccDetails.WhereCondition = "AD_AccId =" + objAccount.AccDetails.AccID__AD_AccId;
						//to save data in account details table
						obj = objAccount.AccDetails;
						if (ReturnId > 0) {
							ReturnId = ObjAmiDL.Save(obj);
							if (objAccount.SaveAllFlag == "Y") {
								int i = 0;
								while (i <= objCmp.dtCmpName.Rows.Count - 1) {
									string Conn = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
									ReturnId = ObjAmiDL.Save(obj, Conn);
									i++;
								}
							}
							ReturnId = objAccount.Id__AM_AccId;
						}
					}
					//End
				//for details
				} else if (objAccount.Flag__AM_Flag == "A") {
					//for details
					if (objAccount.SaveFlag == "New") {
						objAccount.MacId__AM_MacId = oGlobal.MacId;
						objAccount.recordId__AM_RecId = GetRecId(objAccount.Flag__AM_Flag, objAccount.DBName, oGlobal.MacId);
						// Convert.ToInt32 throws if the id does not fit in an int; that happens
						// before any save, so the catch returns 0 with nothing written.
						AccId = Convert.ToInt32(GetId(objAccount.Flag__AM_Flag, objAccount.recordId__AM_RecId, objAccount.SaveAllFlag, oGlobal.MacId));
						string type = GetAccountType(objAccount.GroupNo__AM_GrpNo);
						objAccount.AccType__AM_AccType = type;

						objAccount.Id__AM_AccId = AccId;
						// If the account is its own main party, or has no party yet, its own new
						// id becomes the party id.
						if (objAccount.AccDetails.MainParty__AD_MainParty == "Y" || objAccount.AccDetails.PartyId__AD_PartyId == 0) {
							objAccount.AccDetails.PartyId__AD_PartyId = AccId;
						}
						objAccount.Level__AM_Level = 3;

						//to save data in account master table
						AmiData obj = new AmiData();
						obj = objAccount;
						ReturnId = ObjAmiDL.Save(obj);
						if (objAccount.SaveAllFlag == "Y") {
							int i = 0;
							while (i <= objCmp.dtCmpName.Rows.Count - 1) {
								string Conn = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
								//Notes: the opening balance is kept only in the main company, so the other companies get no opening balance.
								objAccount.Opening__AM_Opening = 0;
								// Because obj is objAccount, zeroing these fields changes every
								// company copy, while the main save above has already stored the
								// real balance; objAccount keeps the zeroed values after the loop.
								objAccount.OpeningFlag__AM_OpeningFlag = 'F';
								ReturnId = ObjAmiDL.Save(obj, Conn);
								i++;
							}
						}
						if (ReturnId == 1) {
							ReturnId = AccId;
						}
						objAccount.AccDetails.AccID__AD_AccId = objAccount.Id__AM_AccId;
						objAccount.AccDetails.UserId__AD_UserId = objAccount.UserId__AM_UserId;
						objAccount.AccDetails.TableName = "account_detail";
						objAccount.AccDetails.SaveFlag = objAccount.SaveFlag;
						objAccount.AccDetails.WhereCondition = "";
						//to save data in account details table
						obj = objAccount.AccDetails;
						if (ReturnId > 0) {
							ReturnId = ObjAmiDL.Save(obj);
							// ReturnId is set to AccId before the company loop here, so with
							// SaveAllFlag "Y" it ends as the last company's detail-save result.
							ReturnId = AccId;
							if (objAccount.SaveAllFlag == "Y") {
								int i = 0;
								while (i <= objCmp.dtCmpName.Rows.Count - 1) {
									string Conn = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
									ReturnId = ObjAmiDL.Save(obj, Conn);
									i++;
								}
							}
							// Each opening reference gets the new account id, and the agent when
							// Update_AgentFlag is set, then saves through its own Save; there is
							// no per-company loop for references.
							if (objAccount.Openingreferences != null) {
								if (objAccount.Openingreferences.Count > 0) {
									for (int i = 0; i <= objAccount.Openingreferences.Count - 1; i++) {
										if (objAccount.Update_AgentFlag) {
											objAccount.Openingreferences[i].AgentId__R_AgentId = objAccount.AccDetails.AgentId1__AD_AgentId1;
										}
										objAccount.Openingreferences[i].AccId__R_AccId = objAccount.Id__AM_AccId;
										objAccount.Openingreferences[i].Save(oGlobal);
									}
								}
							}

						}
						if (ReturnId > 0) {
							// Opening/closing is updated after the references are stored, first on
							// the main database and then once per company connection.
							UpdateOP.UpdateopeningClosing(objAccount.Id__AM_AccId, objCmp, oGlobal, ObjAmiDL);
							if (objAccount.SaveAllFlag == "Y") {
								int i = 0;
								while (i <= objCmp.dtCmpName.Rows.Count - 1) {
									string Conn = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
									UpdateOP.UpdateopeningClosing(objAccount.Id__AM_AccId, objCmp, oGlobal, Conn, ObjAmiDL);
									i++;
								}
							}
						}
						int result = 0;
						//person detail save
						int ei = 0;
						// Each person row is stamped with the account id and saved as New; a null
						// CtPersonDetail throws into the catch, after the account rows are already
						// written.
						while (ei <= objAccount.CtPersonDetail.Count - 1) {
							objAccount.CtPersonDetail[ei].Id__PD_Id = objAccount.Id__AM_AccId;
							objAccount.CtPersonDetail[ei].SaveFlag = "New";
							AmiData objDet = new AmiData();
							objDet = objAccount.CtPersonDetail[ei];
							result = ObjAmiDL.Save(objDet);
							if (objAccount.SaveAllFlag == "Y") {
								int i = 0;
								while (i <= objCmp.dtCmpName.Rows.Count - 1) {
									string Conn = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
									// The company copies assign ReturnId, so with SaveAllFlag "Y"
									// and at least one person the method returns the last of these
									// results instead of the account id.
									ReturnId = ObjAmiDL.Save(objDet, Conn);
									i++;
								}
							}

							ei = ei + 1;
						}
					} else if (objAccount.SaveFlag == "Edit") {
						//for details
						if (objAccount.AccDetails.MainParty__AD_MainParty == "Y" || objAccount.AccDetails.PartyId__AD_PartyId == 0) {
							objAccount.AccDetails.PartyId__AD_PartyId = objAccount.Id__AM_AccId;
						}
						string type = GetAccountType(objAccount.GroupNo__AM_GrpNo);
						objAccount.AccType__AM_AccType = type;

						objAccount.Level__AM_Level = 3;
						//to save data in account master table
						AmiData obj = new AmiData();
						obj = objAccount;
						ReturnId = ObjAmiDL.Save(obj);
						if (objAccount.SaveAllFlag == "Y") {
							int i = 0;
							while (i <= objCmp.dtCmpName.Rows.Count - 1) {
								double Opening = 0;
								char FlagOP = 'F';
								string Sign = "";
								string Year = "";
								string Conn = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
								// Before each company copy, the opening balance already stored in
								// that company's account_master row is read back, so the copy
								// keeps it.
								cn = objCmp.ConnectForNewConnection(Conn);
								string s = " ";
								s = s + "  select AM_Opening,AM_OpeningFlag,AM_OpeningSign,AM_Year from account_master where am_accid = " + objAccount.Id__AM_AccId + " ";
								MySqlCommand cmd = new MySqlCommand(s, cn);
								MySqlDataReader dr = cmd.ExecuteReader();
								// If no row is found, the defaults 0, 'F', empty sign and empty
								// year are written; if several rows match, the last one read wins.
								while (dr.Read()) {
									// A NULL or empty column throws here (double.Parse cannot
									// parse an empty string, and char.Parse needs exactly one
									// character), which ends in the catch.
									Opening = double.Parse(dr["AM_Opening"].ToString());
									FlagOP = char.Parse(dr["AM_OpeningFlag"].ToString());
									Sign = dr["AM_OpeningSign"].ToString();
									Year = dr["AM_Year"].ToString();
								}
								cn.Close();
								//Notes: keep the opening balance already stored in each company database.
								objAccount.Opening__AM_Opening = Opening;
								objAccount.OpeningFlag__AM_OpeningFlag = FlagOP;
								objAccount.OpeningSign__AM_OpeningSign = Sign;
								objAccount.Year__AM_Year = Year;
								// The main database was already saved with the caller's opening
								// values; after this loop objAccount holds the last company's
								// values instead.
								ReturnId = ObjAmiDL.Save(obj, Conn);
								i++;
							}
						}
						if (ReturnId == 1) {
							ReturnId = objAccount.Id__AM_AccId;
						}
						objAccount.AccDetails.AccID__AD_AccId = objAccount.Id__AM_AccId;
						objAccount.AccDetails.UserId__AD_UserId = objAccount.UserId__AM_UserId;
						objAccount.AccDetails.TableName = "account_detail";
						objAccount.AccDetails.SaveFlag = objAccount.SaveFlag;
						objAccount.AccDetails.WhereCondition = "AD_AccId=" + objAccount.AccDetails.AccID__AD_AccId;
						//to save data in account details table
						obj = objAccount.AccDetails;
						if (ReturnId > 0) {
							ReturnId = ObjAmiDL.Save(obj);

							//to delete and re insert the references.
							cn = objCmp.ConnectForReader(0);
							// Existing person rows are deleted so the loop further down can insert
							// the current set again as New.
							string Sql = "Delete from person_detail where pd_Id=" + objAccount.Id__AM_AccId + ";";

							if (objAccount.OpeningType != null) {
								if (objAccount.OpeningType.ToString() != "") {
									// This part is added only for a non-empty OpeningType; it
									// deletes this account's references of that type that no other
									// reference row points back to through R_RefId and R_RefType.
									Sql = Sql + " delete from reference where R_Type = @OpeningType";
									Sql = Sql + " and R_AccId = " + objAccount.Id__AM_AccId + " and R_Id in ( ";
									// The extra derived table lets MySQL read from reference
									// inside a delete on that same table.
									Sql = Sql + "  select R_Id from ( ";
									Sql = Sql + "  select * from reference where R_AccId = " + objAccount.Id__AM_AccId + " and R_Type =  @OpeningType)  A left join ";
									Sql = Sql + "  (select ifnull(sum(R_Amt),0) RcvdAmt,R_RefId,R_RefType ";
									Sql = Sql + "  from reference where R_RefType=  @OpeningType  group by R_RefId ,R_RefType ) B ";
									Sql = Sql + "  on A.R_Id = B.R_RefId and A.R_Type = B.R_RefType where isnull(B.R_RefId) );";
								}
							}
							MySqlCommand cmd = new MySqlCommand(Sql, cn);
							// The parameter is added only when the SQL text contains the
							// placeholder, under the same condition used to build it.
							if (objAccount.OpeningType != null && objAccount.OpeningType.ToString() != "") {
								cmd.Parameters.AddWithValue("@OpeningType", objAccount.OpeningType.ToString());
							}
							cmd.ExecuteNonQuery();
							if (objAccount.SaveAllFlag == "Y") {
								int i = 0;
								while (i <= objCmp.dtCmpName.Rows.Count - 1) {
									string Conn = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
									cn = objCmp.ConnectForNewConnection(Conn);
									// In company databases only person_detail rows are deleted;
									// their references are left as they are.
									Sql = "Delete from person_detail where pd_Id=" + objAccount.Id__AM_AccId;
									cmd = new MySqlCommand(Sql, cn);
									cmd.ExecuteNonQuery();
									i++;
								}
							}
							if (objAccount.SaveAllFlag == "Y") {
								int i = 0;
								while (i <= objCmp.dtCmpName.Rows.Count - 1) {
									string Conn = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
									ReturnId = ObjAmiDL.Save(obj, Conn);
									i++;
								}
							}
							ReturnId = objAccount.Id__AM_AccId;

							if (objAccount.Openingreferences != null) {
								if (objAccount.Openingreferences.Count > 0) {
									for (int i = 0; i <= objAccount.Openingreferences.Count - 1; i++) {
										if (objAccount.Update_AgentFlag) {
											objAccount.Openingreferences[i].AgentId__R_AgentId = objAccount.AccDetails.AgentId1__AD_AgentId1;
										}
										// References cleared as "T" or "P" are skipped; the others
										// get Id 0 and the account id before they are saved.
										if (objAccount.Openingreferences[i].Clear__R_Clear != "T" && objAccount.Openingreferences[i].Clear__R_Clear != "P") {
											objAccount.Openingreferences[i].Id__R_Id = 0;
											objAccount.Openingreferences[i].AccId__R_AccId = objAccount.Id__AM_AccId;
											objAccount.Openingreferences[i].Save(oGlobal);
										}
									}
								}
							}

						}

						int result = 0;
						//person detail save
						int ei = 0;
						// This loop runs whatever ReturnId is, but the person_detail delete above
						// ran only when ReturnId was above 0.
						while (ei <= objAccount.CtPersonDetail.Count - 1) {
							objAccount.CtPersonDetail[ei].Id__PD_Id = objAccount.Id__AM_AccId;
							objAccount.CtPersonDetail[ei].SaveFlag = "New";
							AmiData objDet = new AmiData();
							objDet = objAccount.CtPersonDetail[ei];
							result = ObjAmiDL.Save(objDet);

							if (objAccount.SaveAllFlag == "Y") {
								int i = 0;
								while (i <= objCmp.dtCmpName.Rows.Count - 1) {
									string Conn = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
									ReturnId = ObjAmiDL.Save(objDet, Conn);
									i++;
								}
							}

							ei = ei + 1;
						}
						// Opening/closing here runs after the person saves and depends on
						// ReturnId, which the person company copies may have replaced.
						if (ReturnId > 0) {
							UpdateOP.UpdateopeningClosing(objAccount.Id__AM_AccId, objCmp, oGlobal, ObjAmiDL);
							if (objAccount.SaveAllFlag == "Y") {
								int i = 0;
								while (i <= objCmp.dtCmpName.Rows.Count - 1) {
									string Conn = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
									UpdateOP.UpdateopeningClosing(objAccount.Id__AM_AccId, objCmp, oGlobal, Conn, ObjAmiDL);
									i++;
								}
							}
						}
					}
				}
				return ReturnId;
			} catch (Exception exc) {
				// The message joins the class name, method name, exception message and source; it
				// is shown in a dialog and logged, and saves made before the exception are not
				// undone here.
				LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
				MessageBox.Show(LogMessage);
				oGlobal.objLog.WriteExceptionLog(LogMessage);
				return 0;
			}
		}

		/// <summary>
		/// Runs only the A/New path and sends every write to the given DBName; any other flag pair
		/// returns 0.
		/// </summary>
		public long Save_Another(baseAccount objAccount, string DBName)
		{
			try {
				long ReturnId = 0;
				//for details
				if (objAccount.Flag__AM_Flag == "A") {
					//for details
					if (objAccount.SaveFlag == "New") {
						objAccount.MacId__AM_MacId = oGlobal.MacId;
						// The record id is still looked up with objAccount.DBName, not with the
						// DBName argument.
						objAccount.recordId__AM_RecId = GetRecId(objAccount.Flag__AM_Flag, objAccount.DBName, oGlobal.MacId);
						AccId = Convert.ToInt32(GetId(objAccount.Flag__AM_Flag, objAccount.recordId__AM_RecId, objAccount.SaveAllFlag, oGlobal.MacId));
						string type = GetAccountType(objAccount.GroupNo__AM_GrpNo);
						objAccount.AccType__AM_AccType = type;
						objAccount.Id__AM_AccId = AccId;
						if (objAccount.AccDetails.MainParty__AD_MainParty == "Y" || objAccount.AccDetails.PartyId__AD_PartyId == 0) {
							objAccount.AccDetails.PartyId__AD_PartyId = AccId;
						}
						objAccount.Level__AM_Level = 3;


						//to save data in account master table
						AmiData obj = new AmiData();
						obj = objAccount;
						// Unlike Save, the opening balance is not zeroed here, and no opening
						// references are saved.
						ReturnId = ObjAmiDL.Save(obj, DBName);
						if (ReturnId == 1) {
							ReturnId = AccId;
						}
						objAccount.AccDetails.AccID__AD_AccId = objAccount.Id__AM_AccId;
						objAccount.AccDetails.UserId__AD_UserId = objAccount.UserId__AM_UserId;
						objAccount.AccDetails.TableName = "account_detail";
						objAccount.AccDetails.SaveFlag = objAccount.SaveFlag;
						objAccount.AccDetails.WhereCondition = "";
						//to save data in account details table
						obj = objAccount.AccDetails;
						if (ReturnId > 0) {
							ReturnId = ObjAmiDL.Save(obj, DBName);
							// ReturnId becomes AccId whatever the detail save returned, as long as
							// the master save returned more than 0.
							ReturnId = AccId;
						}
						if (ReturnId > 0) {
							UpdateOP.UpdateopeningClosing(objAccount.Id__AM_AccId, objCmp, oGlobal, DBName, ObjAmiDL);
						}
						int result = 0;
						//person detail save
						int ei = 0;
						while (ei <= objAccount.CtPersonDetail.Count - 1) {
							objAccount.CtPersonDetail[ei].Id__PD_Id = objAccount.Id__AM_AccId;
							objAccount.CtPersonDetail[ei].SaveFlag = "New";
							AmiData objDet = new AmiData();
							objDet = objAccount.CtPersonDetail[ei];
							// Person results go to result, not ReturnId, so the return value is
							// still AccId once the master step has passed.
							result = ObjAmiDL.Save(objDet, DBName);
							ei = ei + 1;
						}

					}
				}
				return ReturnId;
			} catch (Exception exc) {
				LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
				MessageBox.Show(LogMessage);
				oGlobal.objLog.WriteExceptionLog(LogMessage);
				return 0;
			}
		}
	}
}

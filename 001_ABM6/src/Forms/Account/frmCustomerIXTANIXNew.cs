/*
 * Loads one customer account into this form's controls and builds a printable address from the
 * address boxes. Fill_ControlsWithData1 reads the record by id through Program.ObjAccountDL and
 * keeps it in the ObjCustomer field. It copies the master fields, then the AccDetails fields, into
 * text boxes, combos, check boxes, date pickers and the SelText/SelId pairs of the alst controls.
 * It then locks controls by account year and by SaveFlag, and loads an account picture from disk.
 * printingAddress joins the current address, city, pin, district and state boxes into
 * txtprintingadd. Both methods show and log any exception instead of rethrowing it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Voucher;
using System.IO;
using LorraTor;
using Weldano;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ABM6_Reports;




namespace ABM_6.Forms.Account
{
    public partial class frmCustomerIXTANIXNew : Form
    {


        /// <summary>
        /// Fills the whole form from the account with the given id, in the order the statements
        /// appear. Each ToString() call on a null field, and each Convert.ToInt32 or int.Parse on
        /// text that is not a whole number in Int32 range, throws. The catch then ends the method,
        /// so controls already set keep the new values and all later controls keep their old ones.
        /// </summary>
        public void Fill_ControlsWithData1(long Id)
        {
            try
            {
                string strlog = "";
               
                // The record is kept in the ObjCustomer field rather than a local, so the rest of
                // the form works on the account loaded here.
                ObjCustomer = Program.ObjAccountDL.ReadCustomer(Id);
                strlog = strlog + "AM_AccId: " + Convert.ToInt32(ObjCustomer.Id__AM_AccId).ToString() + " , ";
                txtId.Text = Convert.ToInt64(ObjCustomer.Id__AM_AccId).ToString();
                strlog = strlog + "AM_AccName: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtAccountName.Text = ObjCustomer.Name__AM_AccName.ToString();
                strlog = strlog + "AM_AccCode:" + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtAccountCode.Text = ObjCustomer.Code__AM_AccCode.ToString();
                strlog = strlog + "AM_AccAlias: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtDisplayName.Text = ObjCustomer.DisplayName__AM_AccAlias.ToString();

                AmisysItem item = new AmisysItem();

                // Selects the sub-group by matching each combo item's Value against the record's
                // sub-group number. The combo must already hold its items when this runs, or
                // nothing is selected. If no item matches, the combo text is left as it was. If
                // several match, the last one wins because the loop does not stop.
                for (int i = 0; i < cmbSubUnderGroup.Items.Count; i++)
                {
                    item = ((AmisysItem)cmbSubUnderGroup.Items[i]);

                    if (item.Value == ObjCustomer.SubGroupNo__AM_SubGrpNo)
                    {
                        cmbSubUnderGroup.Text = item.Text;
                    }
                }

                // Only the flag value 'F' clears the opening-balance box. Any other character,
                // such as 'T' or a blank, checks it.
                if (ObjCustomer.OpeningFlag__AM_OpeningFlag == 'F')
                    chkOppBalance.Checked = false;
                else
                    chkOppBalance.Checked = true;

                strlog = strlog + "AM_Opening: " + ObjCustomer.Opening__AM_Opening.ToString() + " , ";
                txtopeningBal.Text = ObjCustomer.Opening__AM_Opening.ToString();
                txtWhatsappNo.Text = ObjCustomer.WhatsappNo__AM_WhatsappNo.ToString();
                strlog = strlog + "AM_OpeningSign: " + ObjCustomer.OpeningSign__AM_OpeningSign.ToString() + " , ";
                cmbSign.Text = ObjCustomer.OpeningSign__AM_OpeningSign.ToString();
                strlog = strlog + "AM_Remarks: " + ObjCustomer.Remarks__AM_Remarks.ToString() + " , ";
                txtRemarks.Text = ObjCustomer.Remarks__AM_Remarks.ToString();
                txtAccSubType.Text = ObjCustomer.SubType__AM_SubType;
                txtPrefix.Text = ObjCustomer.Prefix__AM_Prefix;
                cmbCustType.Text = ObjCustomer.CustType__AM_CustType;

                strlog = strlog + "AD_CtPerson1: " + ObjCustomer.AccDetails.ContactPerson1__AD_CtPerson1.ToString() + " , ";
                txtCtPerson1.Text = ObjCustomer.AccDetails.ContactPerson1__AD_CtPerson1.ToString();

                strlog = strlog + "AD_CtPerson2: " + ObjCustomer.AccDetails.ContactPerson2__AD_CtPerson2.ToString() + " , ";
                txtCtPerson2.Text = ObjCustomer.AccDetails.ContactPerson2__AD_CtPerson2.ToString();

                txtCtPerson3.Text = ObjCustomer.AccDetails.ContactPerson3__AD_CtPerson3.ToString();
                txtCtMob1.Text = ObjCustomer.AccDetails.CtMob1__AD_CtMob1.ToString();
                txtCtMob2.Text = ObjCustomer.AccDetails.CtMob2__AD_CtMob2.ToString();
                txtCtMob3.Text = ObjCustomer.AccDetails.CtMob3__AD_CtMob3.ToString();
                // The fourth and fifth contact persons and mobiles go into the boxes numbered 9
                // and 10. Their tick flags follow the same pattern further down, with CtChk4 going
                // to chk9 and CtChk5 to chk10.
                txtCtPerson9.Text = ObjCustomer.AccDetails.ContactPerson4__AD_CtPerson4.ToString();
                txtCtPerson10.Text = ObjCustomer.AccDetails.ContactPerson5__AD_CtPerson5.ToString();
                txtCtMob9.Text = ObjCustomer.AccDetails.CtMob4__AD_CtMob4.ToString();
                txtCtMob10.Text = ObjCustomer.AccDetails.CtMob5__AD_CtMob5.ToString();
                // A null e-mail is skipped, so txtEmail keeps whatever text it already had and is
                // not cleared.
                if (ObjCustomer.AccDetails.Email__AD_Email != null)
                {
                    txtEmail.Text = ObjCustomer.AccDetails.Email__AD_Email.ToString();
                }
                // Each contact tick box is checked only for the exact character 'T'. Any other
                // value, including 'F' or a blank, leaves it unchecked.
                if (ObjCustomer.AccDetails.CtChk1__AD_CtChk1 == 'T')
                {
                    chk1.Checked = true;
                }
                else
                {
                    chk1.Checked = false;
                }
                if (ObjCustomer.AccDetails.CtChk2__AD_CtChk2 == 'T')
                {
                    chK2.Checked = true;
                }
                else
                {
                    chK2.Checked = false;
                }
                if (ObjCustomer.AccDetails.CtChk3__AD_CtChk3 == 'T')
                {
                    chk3.Checked = true;
                }
                else
                {
                    chk3.Checked = false;
                }
                if (ObjCustomer.AccDetails.CtChk4__AD_CtChk4 == 'T')
                {
                    chk9.Checked = true;
                }
                else
                {
                    chk9.Checked = false;
                }
                if (ObjCustomer.AccDetails.CtChk5__AD_CtChk5 == 'T')
                {
                    chk10.Checked = true;
                }
                else
                {
                    chk10.Checked = false;
                }
                txtDistrict.Text = ObjCustomer.AccDetails.District__AD_District.ToString();
                txtTinPassword.Text = ObjCustomer.AccDetails.TinPassword__AD_TinPassword.ToString();
                txtBankAccNum.Text = ObjCustomer.AccDetails.BankAcNum__AD_BankACnum.ToString();
                txtprintingadd.Text = ObjCustomer.AccDetails.PrintingAddress__AD_PrintingAddress.ToString();

                strlog = strlog + "AD_Address1: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtAddress1.Text = ObjCustomer.AccDetails.Address1__AD_Address1.ToString();
                strlog = strlog + "AD_Address2: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtAddress2.Text = ObjCustomer.AccDetails.Address2__AD_Address2.ToString();
                strlog = strlog + "AD_Address3: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtAddress3.Text = ObjCustomer.AccDetails.Address3__AD_Address3.ToString();
                txtBankName.Text = ObjCustomer.AccDetails.BankName__AD_BankName.ToString();
                txtBranchName.Text = ObjCustomer.AccDetails.BranchName__AD_BranchName.ToString();
                txtIFCSCode.Text = ObjCustomer.AccDetails.IFCSCode__AD_IFCSCode.ToString();

                strlog = strlog + "AD_Area: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtArea.Text = ObjCustomer.AccDetails.Area__AD_Area.ToString();
                strlog = strlog + "AD_City: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtCity.Text = ObjCustomer.AccDetails.City__AD_City.ToString();
                strlog = strlog + "AD_Pin: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtPinCode.Text = ObjCustomer.AccDetails.PinCode__AD_Pin.ToString();
                strlog = strlog + "AD_State: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtState.Text = ObjCustomer.AccDetails.State__AD_State.ToString();
                strlog = strlog + "AD_Mobile1: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtMobileNo.Text = ObjCustomer.AccDetails.Mobile1__AD_Mobile1.ToString();
                strlog = strlog + "AD_Phone_O1: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtOfficeNo.Text = ObjCustomer.AccDetails.Phone01__AD_Phone_O1.ToString();
                strlog = strlog + "AD_Phone_R: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtResidenceNo.Text = ObjCustomer.AccDetails.PhoneR__AD_Phone_R.ToString();
                strlog = strlog + "AD_Fax: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtFax.Text = ObjCustomer.AccDetails.Fax__AD_Fax.ToString();
                strlog = strlog + "AD_Discount: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtDiscount.Text = ObjCustomer.AccDetails.Discount__AD_Discount.ToString();
                txtDiscount2.Text = ObjCustomer.AccDetails.Discount2__AD_Discount2.ToString();
                txtDistance.Text = ObjCustomer.AccDetails.Distance__AD_Distance.ToString();
                txtRDRate.Text = ObjCustomer.AccDetails.RDRate__AD_RDRate.ToString();
                txtRange.Text = ObjCustomer.AccDetails.Range__AD_Range.ToString();
                txtEccNo.Text = ObjCustomer.AccDetails.EccNo__AD_ECCNo.ToString();

                strlog = strlog + "AD_CreditDays: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtPymtTerms.Text = ObjCustomer.AccDetails.creditDays__AD_CreditDays.ToString();

                strlog = strlog + "AD_Transport: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                // The transport id is turned to text and parsed back with Convert.ToInt32. An id
                // outside the Int32 range therefore throws here and ends the fill at this point.
                alstTransport.SelText = ObjCustomer.AccDetails.TransportName;
                alstTransport.SelId = Convert.ToInt32(ObjCustomer.AccDetails.TransportId__AD_TransportId.ToString());

                txtTransport.Text = ObjCustomer.AccDetails.Transport__AD_Transport.ToString();
                strlog = strlog + "AD_CSTNo: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtCSTNo.Text = ObjCustomer.AccDetails.CstNo__AD_CSTNo.ToString();

                txtLoginId.Text = ObjCustomer.AccDetails.LoginId__AD_LoginId.ToString();
                txtLoginPassword.Text = ObjCustomer.AccDetails.LoginPassword__AD_LoginPassword.ToString();

                txtcgstNo.Text = ObjCustomer.AccDetails.CGSTNo__AD_CGSTNo.ToString();

                cmbRegisterd.Text = ObjCustomer.AccDetails.GSTType__AD_GSTType.ToString();

                chkIsIGST.Checked = ObjCustomer.AccDetails.IsExportIGST__AD_IsExportIGST;
                strlog = strlog + "AD_TinNo: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtTINNo.Text = ObjCustomer.AccDetails.TinNo__AD_TinNo.ToString();

                strlog = strlog + "AD_DLNo1: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtDLNo1.Text = ObjCustomer.AccDetails.DlNo1__AD_DLNo1.ToString();
                strlog = strlog + "AD_DLNo2: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtDLNo2.Text = ObjCustomer.AccDetails.DlNo2__AD_DLNo2.ToString();

                strlog = strlog + "AD_Division: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtDiv.Text = ObjCustomer.AccDetails.Division__AD_Division.ToString();

                // Commission text is copied only when the value is not null. Otherwise txtComm
                // keeps its previous content.
                if (ObjCustomer.AccDetails.Comm__AD_Comm != null)
                {
                    strlog = strlog + "AD_Comm: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                    if (ObjCustomer.AccDetails.Comm__AD_Comm != null)
                    {
                        txtComm.Text = ObjCustomer.AccDetails.Comm__AD_Comm.ToString();
                    }
                
                } 

                strlog = strlog + "AD_PANNo: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtIncomeTax.Text = ObjCustomer.AccDetails.PanNo__AD_PANNo.ToString();
                txtAadharNo.Text = ObjCustomer.AccDetails.AadharNo__AD_AadharNo.ToString();

                strlog = strlog + "AgentName1: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                alstAgent.SelText = ObjCustomer.AccDetails.AgentName1;
                // The agent id is parsed twice, once for the log text and once for SelId. A value
                // that cannot be parsed throws on the first of the two, before alstAgent.SelId is
                // set.
                strlog = strlog + "AD_AgentId1" + Convert.ToInt32(ObjCustomer.AccDetails.AgentId1__AD_AgentId1.ToString()) + " , ";
                alstAgent.SelId = Convert.ToInt32(ObjCustomer.AccDetails.AgentId1__AD_AgentId1.ToString());

                alsthaste.SelId = Convert.ToInt32(ObjCustomer.AccDetails.HasteId__AD_HasteId.ToString());
                alsthaste.SelText = ObjCustomer.AccDetails.HasteName;

                txtCINNo.Text = ObjCustomer.AccDetails.CINNo__AD_CINNo.ToString();

                alstRateList.SelText = ObjCustomer.AccDetails.RateListName;
                alstRateList.SelId = Convert.ToInt32(ObjCustomer.AccDetails.RateListId__AD_RateListId.ToString());



                // A credit limit of exactly 0 is not written, so txtPaymentLimit keeps its
                // previous text instead of showing "0".
                if (ObjCustomer.AccDetails.Limit__AD_CreditLimit != 0)
                {

                    strlog = strlog + "AD_CreditLimit: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                    txtPaymentLimit.Text = ObjCustomer.AccDetails.Limit__AD_CreditLimit.ToString();

                }

                strlog = strlog + "AD_ShowInAll: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                cmbAllvouchers.Text = ObjCustomer.AccDetails.ShowAll__AD_ShowInAll.ToString();

                // The main-party combo is set only for a non-null value, so a null leaves its
                // earlier selection in place.
                if (ObjCustomer.AccDetails.MainParty__AD_MainParty != null)
                {
                    strlog = strlog + "AD_MainParty: " + ObjCustomer.AccDetails.MainParty__AD_MainParty.ToString() + " , ";
                    cmboIsparty.Text = ObjCustomer.AccDetails.MainParty__AD_MainParty.ToString();

                } 

                // int.Parse throws on anything that is not an integer in Int32 range, which stops
                // the fill before alstParty is set.
                strlog = strlog + "AD_PartyId: " + int.Parse(ObjCustomer.AccDetails.PartyId__AD_PartyId.ToString()) + " , ";
                alstParty.SelText = ObjCustomer.AccDetails.PartName;
                alstParty.SelId = int.Parse(ObjCustomer.AccDetails.PartyId__AD_PartyId.ToString());

                // Maps the stored black-list flag to the combo text: "T" gives "Yes", "A" gives
                // "Allow", and any other value gives "No". For example, "F" or an empty flag both
                // show "No".
                if (ObjCustomer.AccDetails.BlackCustFlag__AD_BlackCustFlag.ToString() == "T")
                {
                    cmbBlackList.Text = "Yes";
                }
                else if (ObjCustomer.AccDetails.BlackCustFlag__AD_BlackCustFlag.ToString() == "A")
                {
                    cmbBlackList.Text = "Allow";
                }
                else
                {
                    cmbBlackList.Text = "No";
                }
                // The transport detail box and the cash/credit combo below are filled only for
                // values that are neither null nor empty. Otherwise they keep what they held.
                if (ObjCustomer.AccDetails.Extra1__AD_ExtraNo1 != null && ObjCustomer.AccDetails.Extra1__AD_ExtraNo1.ToString() != "")
                {

                    txtTransportDetail.Text = ObjCustomer.AccDetails.Extra1__AD_ExtraNo1.ToString();
                }
                txtRemarks1.Text = ObjCustomer.AccDetails.Remarks__AD_Remarks.ToString();
                txtDeliveryAt.Text = ObjCustomer.AccDetails.DeliveryAt__AD_DeliveryAt.ToString();
                txtCommRate.Text = ObjCustomer.AccDetails.CommRate__AD_CommRate.ToString();
                cmbCommtype.Text = ObjCustomer.AccDetails.CommType__AD_CommType.ToString();

                if (ObjCustomer.AccDetails.CashCredit__AD_CashCredit != null && ObjCustomer.AccDetails.CashCredit__AD_CashCredit.ToString() != "")
                {

                    cmbCashCredit.Text = ObjCustomer.AccDetails.CashCredit__AD_CashCredit.ToString();

                }
              
                alstState.SelText = ObjCustomer.AccDetails.GState__AD_GState;
                txtGStateCode.Text = ObjCustomer.AccDetails.GStateCode__AD_GStateCode;
                txtChithiday.Text = ObjCustomer.AccDetails.Chithiday__AD_Chithiday;
                txtPaymentDay.Text = ObjCustomer.AccDetails.PaymentDay__AD_PaymentDay;
                // A date on 01/01/0001, the default DateTime value, is not copied into
                // its picker. DateTimePicker throws if Value is set below its MinDate, and the
                // picker keeps its current value instead.
                if (ObjCustomer.AccDetails.BirthDate__AD_BirthDate.Date != DateTime.MinValue.Date)
                    dtpBirthDate.Value = ObjCustomer.AccDetails.BirthDate__AD_BirthDate;
                if (ObjCustomer.AccDetails.FromTime__AD_FromTime.Date != DateTime.MinValue.Date)
                    dtpChithidayFrom.Value = ObjCustomer.AccDetails.FromTime__AD_FromTime;
                if (ObjCustomer.AccDetails.ToTime__AD_ToTime.Date != DateTime.MinValue.Date)
                    dtpChithidayTo.Value = ObjCustomer.AccDetails.ToTime__AD_ToTime;
                if (ObjCustomer.AccDetails.PaymentFrom__AD_PaymentFrom.Date != DateTime.MinValue.Date)
                    dtpPaymentdayFrom.Value = ObjCustomer.AccDetails.PaymentFrom__AD_PaymentFrom;
                if (ObjCustomer.AccDetails.PaymentTo__AD_PaymentTo.Date != DateTime.MinValue.Date)
                    dtpPaymentdayTo.Value = ObjCustomer.AccDetails.PaymentTo__AD_PaymentTo;
                cmbItemRateType.Text = ObjCustomer.AccDetails.ItemRateType__AD_ItemRateType;
                txtRateforInvoice.Text = ObjCustomer.AccDetails.CIR__AD_CIR.ToString();

                // Only 'N' and 'Y' change the TCS combo. Any other flag value leaves cmbtcs
                // showing its previous text.
                if (ObjCustomer.AccDetails.TCSFlag__AD_TCSFlag == 'N')
                {
                    cmbtcs.Text = "No";
                }
                if (ObjCustomer.AccDetails.TCSFlag__AD_TCSFlag == 'Y')
                {
                    cmbtcs.Text = "Yes";
                }
                txttcs.Text = ObjCustomer.AccDetails.TCSPer__AD_TCSPer.ToString();
                txtPODCharges.Text = ObjCustomer.AccDetails.PODCharges__AD_PODCharges.ToString();

                // Compares the account's year with the program's current year as text. When they
                // differ, the opening balance, its sign, its check box and the opening button are
                // all disabled, so the opening balance can be edited only for the current year.
                // When they match, nothing here re-enables them, so they keep the state they had
                // before.
                if (ObjCustomer.Year__AM_Year.ToString() != Program.CurrentYear.ToString())
                {
                    txtopeningBal.Enabled = false;
                    cmbSign.Enabled = false;
                    chkOppBalance.Enabled = false;
                    btnOpening.Enabled = false;
                }

                // The "View" mode disables the whole work group and the save button. Any other
                // SaveFlag value enables both, so the mode must be set before this method is
                // called.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                    btnSave.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                    btnSave.Enabled = true;
                }
                // The picture folder is ItemImagesPath followed by the company code, unless
                // SaveMessgeFlag is "Y", in which case the company code is left out. For example,
                // "D:\Img\" with code "C01" and account 15 gives "D:\Img\C01\Account\15.jpeg", or
                // "D:\Img\Account\15.jpeg" when the flag is "Y".
                string spath = Program.oGlobal.ItemImagesPath + Program.oGlobal.CmpCode;
                if (Program.oGlobal.SaveMessgeFlag == "Y")
                {
                    spath = Program.oGlobal.ItemImagesPath;
                }

                spath = spath + "\\Account\\" + ObjCustomer.Id__AM_AccId + ".jpeg";
                // If the file is missing, pictureBox1 keeps its current image.
                if (File.Exists(spath))
                {
                    // Image.FromFile keeps the file locked for as long as the image lives. The
                    // picture is therefore drawn into a new 32-bit ARGB bitmap of the same size,
                    // and only that copy is given to the picture box. The loaded image can then be
                    // disposed in the outer finally, which releases the file.
                    Image img = Image.FromFile(spath);
                    try
                    {
                        Bitmap bm = new Bitmap(img.Width, img.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                        Graphics gr = Graphics.FromImage(bm);
                        try
                        {
                            gr.DrawImage(img, 0, 0);
                        }
                        finally
                        {
                            // The Graphics object is disposed in a finally block, so it is
                            // released even if DrawImage throws. The bitmap is kept because the
                            // picture box now uses it.
                            if (gr != null)
                                ((IDisposable)gr).Dispose();
                        }
                        pictureBox1.Image = bm;
                    }
                    finally
                    {
                        if (img != null)
                            ((IDisposable)img).Dispose();
                    }
                }
              


            }
            catch (Exception ex)
            {
                // The message names the form, this method, the exception text and its source. It
                // is shown to the user and also written through the shared exception log, and the
                // LogMessage field holds it afterwards.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds txtprintingadd from the current address boxes. Running it overwrites any
        /// printing address typed in by hand or loaded by Fill_ControlsWithData1.
        /// </summary>
        public void printingAddress()
        {
            try
            {
                string[] str1 = new string[8];
                if (txtAddress1.Text != "")
                {
                    // Each non-empty address line ends with a newline, so the last address line is
                    // followed by a line break even when city, pin, district and state are all
                    // blank.
                    str1[0] = txtAddress1.Text.ToString() + Environment.NewLine;
                }
                if (txtAddress2.Text != "")
                {
                    str1[1] = txtAddress2.Text.ToString() + Environment.NewLine;
                }
                if (txtAddress3.Text != "")
                {
                    str1[2] = txtAddress3.Text.ToString() + Environment.NewLine;
                }
                if (txtCity.Text != "")
                {
                    str1[4] = txtCity.Text.ToString();
                }
                if (txtPinCode.Text != "")
                {
                    // A " , " separator goes before pin, district or state only if some earlier
                    // box in the city–pin–district–state group has text. For example, city "Pune",
                    // pin blank and state "MH" give "Pune , MH", while state "MH" alone gives
                    // "MH".
                    if(txtCity.Text.ToString().Length > 0)
                        str1[5] = " , " + txtPinCode.Text.ToString() ;
                    else
                        str1[5] = txtPinCode.Text.ToString();
                }
                if (txtDistrict.Text != "")
                {
                    if (txtPinCode.Text.ToString().Length > 0 || txtCity.Text.ToString().Length > 0)
                        str1[6] = " , " + txtDistrict.Text.ToString();
                    else
                        str1[6] = txtDistrict.Text.ToString();
                }
                if (txtState.Text != "")
                {
                    if (txtPinCode.Text.ToString().Length > 0 || txtCity.Text.ToString().Length > 0 || txtDistrict.Text.ToString().Length > 0)
                        str1[7] = " , " + txtState.Text.ToString();
                    else
                        str1[7] = txtState.Text.ToString();
                }

                string[] str2 = new string[] { str1[0], str1[1], str1[2], str1[3], str1[4], str1[5], str1[6], str1[7] };
                string strAddress= string.Concat(str2);
                txtprintingadd.Text = strAddress.ToString();
            }
            catch (Exception ex)
            {
                // Errors are reported in the same way as in the fill method: shown in a message
                // box and written to the exception log, and the printing address box is left as it
                // was.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


    }
}

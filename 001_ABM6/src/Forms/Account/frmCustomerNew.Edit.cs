/*
 * Loads one customer account by id into this form's controls, locks some of them, and shows an
 * optional picture of the account; it also rebuilds the printing address from the address boxes.
 * Fill_ControlsWithData1 reads the record through Program.ObjAccountDL.ReadCustomer and keeps it
 * in the shared ObjCustomer field. It copies master and detail values into text boxes, combos,
 * check boxes, date pickers and lookup controls. It then sets what can be edited from the record's
 * year and the form's SaveFlag, and loads a JPEG named after the account id. printingAddress reads
 * only the on-screen text boxes, so calling it after a fill replaces the loaded printing address
 * with one built from the shown address fields. Both methods catch every exception, show it in a
 * message box and write it to the exception log through Program.oGlobal.objLog.
 */
#region All using Namespace
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ABM_6.Forms.Account;
using ABM_6;
using Weldano;
using ObbeNix;
#endregion

namespace ABM_6.Forms.Account
{
    public partial class frmCustomerNew : Form
    {
        /// <summary>
        /// Copies the account with the given id into the form and replaces ObjCustomer with the
        /// fetched object. Controls are set in sequence with no rollback, so an exception partway
        /// through leaves the earlier controls holding new values and the later ones holding their
        /// old values. cmbSubUnderGroup must already hold its AmisysItem entries before this runs,
        /// because the sub-group is found by scanning those items.
        /// </summary>
        public void Fill_ControlsWithData1(long Id)
        {
            try
            {
                string s = "";
                ObjCustomer = Program.ObjAccountDL.ReadCustomer(Id);

                // Convert.ToInt32 throws OverflowException for an id above Int32.MaxValue, which
                // sends control to the catch before any control is filled. The text box below uses
                // Convert.ToInt64 instead.
                s += "AM_AccId: " + Convert.ToInt32(ObjCustomer.Id__AM_AccId) + " , ";
                txtId.Text = Convert.ToInt64(ObjCustomer.Id__AM_AccId).ToString();

                s += "AM_AccName: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtAccountName.Text = ObjCustomer.Name__AM_AccName.ToString();

                s += "AM_AccCode:" + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtAccountCode.Text = ObjCustomer.Code__AM_AccCode.ToString();

                s += "AM_AccAlias: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtDisplayName.Text = ObjCustomer.DisplayName__AM_AccAlias.ToString();

                // The sub-group is matched by comparing each item's Value with the record's
                // sub-group number. The combo then shows that item's Text. The loop does not stop
                // at a match, so with duplicate values the last match wins. With no match, the
                // combo keeps whatever text it already had.
                AmisysItem oItem = new AmisysItem();
                for (int i = 0; i < cmbSubUnderGroup.Items.Count; i++)
                {
                    oItem = (AmisysItem)cmbSubUnderGroup.Items[i];
                    if (((AmisysItem)cmbSubUnderGroup.Items[i]).Value == ObjCustomer.SubGroupNo__AM_SubGrpNo)
                    {
                        cmbSubUnderGroup.Text = oItem.Text;
                    }
                }

                // Only the flag 'F' clears the opening-balance box; any other character, including
                // an unset one, checks it.
                if (ObjCustomer.OpeningFlag__AM_OpeningFlag == 'F')
                {
                    chkOppBalance.Checked = false;
                }
                else
                {
                    chkOppBalance.Checked = true;
                }

                s += "AM_Opening: " + ObjCustomer.Opening__AM_Opening.ToString() + " , ";
                txtopeningBal.Text = ObjCustomer.Opening__AM_Opening.ToString();

                // Most fields here are read with ToString(), so a null in any of them throws
                // NullReferenceException and ends the fill. Only Email, Comm, MainParty, Extra1
                // and CashCredit are null-checked first. SubType, Prefix and CustType are assigned
                // directly without ToString, so a null in them does not throw.
                txtWhatsappNo.Text = ObjCustomer.WhatsappNo__AM_WhatsappNo.ToString();

                s += "AM_OpeningSign: " + ObjCustomer.OpeningSign__AM_OpeningSign.ToString() + " , ";
                cmbSign.Text = ObjCustomer.OpeningSign__AM_OpeningSign.ToString();

                s += "AM_Remarks: " + ObjCustomer.Remarks__AM_Remarks.ToString() + " , ";
                txtRemarks.Text = ObjCustomer.Remarks__AM_Remarks.ToString();
                txtAccSubType.Text = ObjCustomer.SubType__AM_SubType;
                txtPrefix.Text = ObjCustomer.Prefix__AM_Prefix;


                cmbCustType.Text = ObjCustomer.CustType__AM_CustType;

                s += "AD_CtPerson1: " + ObjCustomer.AccDetails.ContactPerson1__AD_CtPerson1.ToString() + " , ";
                txtCtPerson1.Text = ObjCustomer.AccDetails.ContactPerson1__AD_CtPerson1.ToString();
                
                s += "AD_CtPerson2: " + ObjCustomer.AccDetails.ContactPerson2__AD_CtPerson2.ToString() + " , ";
                txtCtPerson2.Text = ObjCustomer.AccDetails.ContactPerson2__AD_CtPerson2.ToString();
              
                txtCtPerson3.Text = ObjCustomer.AccDetails.ContactPerson3__AD_CtPerson3.ToString();
               
                txtCtMob1.Text = ObjCustomer.AccDetails.CtMob1__AD_CtMob1.ToString();
           
                txtCtMob2.Text = ObjCustomer.AccDetails.CtMob2__AD_CtMob2.ToString();
                
                txtCtMob3.Text = ObjCustomer.AccDetails.CtMob3__AD_CtMob3.ToString();

                // The fourth and fifth contacts go to the controls numbered 9 and 10
                // (txtCtPerson9/10, txtCtMob9/10, chk9/chk10), not to controls numbered 4 and 5.
                txtCtPerson9.Text = ObjCustomer.AccDetails.ContactPerson4__AD_CtPerson4.ToString();
                
                txtCtPerson10.Text = ObjCustomer.AccDetails.ContactPerson5__AD_CtPerson5.ToString();
                
                txtCtMob9.Text = ObjCustomer.AccDetails.CtMob4__AD_CtMob4.ToString();
                
                txtCtMob10.Text = ObjCustomer.AccDetails.CtMob5__AD_CtMob5.ToString();
               
                if (ObjCustomer.AccDetails.Email__AD_Email != null)
                {
                    txtEmail.Text = ObjCustomer.AccDetails.Email__AD_Email.ToString();
                }

                // Each contact check box is ticked only for the exact character 'T'; every other
                // value, lower-case 't' included, leaves it unticked.
                if (ObjCustomer.AccDetails.CtChk1__AD_CtChk1=='T')
                {
                    chk1.Checked=true;
                }
                else
                {
                    chk1.Checked =false;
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

                s += "AD_Address1: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtAddress1.Text = ObjCustomer.AccDetails.Address1__AD_Address1.ToString();
                
                s += "AD_Address2: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtAddress2.Text = ObjCustomer.AccDetails.Address2__AD_Address2.ToString();
                
                s += "AD_Address3: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtAddress3.Text = ObjCustomer.AccDetails.Address3__AD_Address3.ToString();
                
                txtBankName.Text = ObjCustomer.AccDetails.BankName__AD_BankName.ToString();
                
                txtBranchName.Text = ObjCustomer.AccDetails.BranchName__AD_BranchName.ToString();
                
                txtIFCSCode.Text = ObjCustomer.AccDetails.IFCSCode__AD_IFCSCode.ToString();

                s += "AD_Area: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtArea.Text = ObjCustomer.AccDetails.Area__AD_Area.ToString();

                s += "AD_City: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtCity.Text = ObjCustomer.AccDetails.City__AD_City.ToString();

                s += "AD_Pin: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtPinCode.Text = ObjCustomer.AccDetails.PinCode__AD_Pin.ToString();

                s += "AD_State: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtState.Text = ObjCustomer.AccDetails.State__AD_State.ToString();

                s += "AD_Mobile1: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtMobileNo.Text = ObjCustomer.AccDetails.Mobile1__AD_Mobile1.ToString();

                s += "AD_Phone_O1: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtOfficeNo.Text = ObjCustomer.AccDetails.Phone01__AD_Phone_O1.ToString();

                s += "AD_Phone_R: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtResidenceNo.Text = ObjCustomer.AccDetails.PhoneR__AD_Phone_R.ToString();

                s += "AD_Fax: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtFax.Text = ObjCustomer.AccDetails.Fax__AD_Fax.ToString();

                s += "AD_Discount: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtDiscount.Text = ObjCustomer.AccDetails.Discount__AD_Discount.ToString();
                txtDiscount2.Text = ObjCustomer.AccDetails.Discount2__AD_Discount2.ToString();
                txtDistance.Text = ObjCustomer.AccDetails.Distance__AD_Distance.ToString();
                txtRDRate.Text = ObjCustomer.AccDetails.RDRate__AD_RDRate.ToString();
                txtRange.Text = ObjCustomer.AccDetails.Range__AD_Range.ToString();
                txtEccNo.Text = ObjCustomer.AccDetails.EccNo__AD_ECCNo.ToString();

                s += "AD_CreditDays: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtPymtTerms.Text = ObjCustomer.AccDetails.creditDays__AD_CreditDays.ToString();

                s += "AD_Transport: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                // The transport id is turned into text and then parsed, so an empty or non-numeric
                // value throws FormatException and ends the fill here. The lookup control receives
                // its display text before its id.
                alstTransport.SelText = ObjCustomer.AccDetails.TransportName;
                alstTransport.SelId = Convert.ToInt32(ObjCustomer.AccDetails.TransportId__AD_TransportId.ToString());
                txtTransport.Text = ObjCustomer.AccDetails.Transport__AD_Transport.ToString();

                s += "AD_CSTNo: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtCSTNo.Text = ObjCustomer.AccDetails.CstNo__AD_CSTNo.ToString();
                txtLoginId.Text = ObjCustomer.AccDetails.LoginId__AD_LoginId.ToString();
                txtLoginPassword.Text = ObjCustomer.AccDetails.LoginPassword__AD_LoginPassword.ToString();
                txtcgstNo.Text = ObjCustomer.AccDetails.CGSTNo__AD_CGSTNo.ToString();
                // The SGST number fills txtMSMEno and the IGST number fills cmbMSME, so these two
                // controls show those detail fields.
                txtMSMEno.Text = ObjCustomer.AccDetails.SGSTNo__AD_SGSTNo.ToString();
                cmbMSME.Text = ObjCustomer.AccDetails.IGSTNo__AD_IGSTNo.ToString();
                cmbRegisterd.Text = ObjCustomer.AccDetails.GSTType__AD_GSTType.ToString();
                // IsExportIGST is assigned straight to Checked, so it is used as a bool and needs
                // no character test.
                chkIsIGST.Checked = ObjCustomer.AccDetails.IsExportIGST__AD_IsExportIGST;

                s += "AD_TinNo: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtTINNo.Text = ObjCustomer.AccDetails.TinNo__AD_TinNo.ToString();

                s += "AD_DLNo1: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtDLNo1.Text = ObjCustomer.AccDetails.DlNo1__AD_DLNo1.ToString();

                s += "AD_DLNo2: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtDLNo2.Text = ObjCustomer.AccDetails.DlNo2__AD_DLNo2.ToString();

                s += "AD_Division: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtDiv.Text = ObjCustomer.AccDetails.Division__AD_Division.ToString();

                // When Comm is null, both the log text and txtComm are skipped, and the box keeps
                // its earlier content.
                if (ObjCustomer.AccDetails.Comm__AD_Comm != null)
                {
                    s += "AD_Comm: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                    if (ObjCustomer.AccDetails.Comm__AD_Comm != null)
                    {
                        txtComm.Text = ObjCustomer.AccDetails.Comm__AD_Comm.ToString();
                    }
                }

                s += "AD_PANNo: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtIncomeTax.Text = ObjCustomer.AccDetails.PanNo__AD_PANNo.ToString();
                txtAadharNo.Text = ObjCustomer.AccDetails.AadharNo__AD_AadharNo.ToString();

                s += "AgentName1: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                alstAgent.SelText = ObjCustomer.AccDetails.AgentName1;
                // The agent, haste and rate-list ids are parsed the same way as the transport id,
                // and a non-numeric value throws. The haste control is the only one of these that
                // receives its id before its display text.
                s += "AD_AgentId1" + Convert.ToInt32(ObjCustomer.AccDetails.AgentId1__AD_AgentId1.ToString()) + " , ";
                alstAgent.SelId = Convert.ToInt32(ObjCustomer.AccDetails.AgentId1__AD_AgentId1.ToString());
                
                alsthaste.SelId = Convert.ToInt32(ObjCustomer.AccDetails.HasteId__AD_HasteId.ToString());
                alsthaste.SelText = ObjCustomer.AccDetails.HasteName;
                txtCINNo.Text = ObjCustomer.AccDetails.CINNo__AD_CINNo.ToString();
                
                alstRateList.SelText = ObjCustomer.AccDetails.RateListName;
                alstRateList.SelId = Convert.ToInt32(ObjCustomer.AccDetails.RateListId__AD_RateListId.ToString());

                // A credit limit of zero leaves txtPaymentLimit unchanged rather than showing 0.
                // With a stale form, a previous customer's limit can therefore remain in the box.
                if (ObjCustomer.AccDetails.Limit__AD_CreditLimit != 0)
                {
                    s += "AD_CreditLimit: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                    txtPaymentLimit.Text = ObjCustomer.AccDetails.Limit__AD_CreditLimit.ToString();
                }
                
                s += "AD_ShowInAll: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                cmbAllvouchers.Text = ObjCustomer.AccDetails.ShowAll__AD_ShowInAll.ToString();


                if (ObjCustomer.AccDetails.MainParty__AD_MainParty != null)
                {
                    s += "AD_MainParty: " + ObjCustomer.AccDetails.MainParty__AD_MainParty.ToString() + " , ";
                    cmboIsparty.Text = ObjCustomer.AccDetails.MainParty__AD_MainParty.ToString();
                }

                // int.Parse throws FormatException for a non-numeric party id and
                // OverflowException for one outside the Int32 range. Either one reaches the catch
                // before the party lookup is set.
                s += "AD_PartyId: " + int.Parse(ObjCustomer.AccDetails.PartyId__AD_PartyId.ToString()) + " , ";
                alstParty.SelText = ObjCustomer.AccDetails.PartName;
                alstParty.SelId = int.Parse(ObjCustomer.AccDetails.PartyId__AD_PartyId.ToString());

                // The blacklist flag maps 'T' to "Yes" and 'A' to "Allow". Any other value,
                // including an empty one, shows "No".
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

                // An empty Extra1 value leaves txtTransportDetail as it was. Only non-empty text
                // replaces it.
                if (ObjCustomer.AccDetails.Extra1__AD_ExtraNo1 != null)
                {
                    if (ObjCustomer.AccDetails.Extra1__AD_ExtraNo1.ToString() != "")
                    {
                        txtTransportDetail.Text = ObjCustomer.AccDetails.Extra1__AD_ExtraNo1.ToString();
                    }
                }

                txtRemarks1.Text = ObjCustomer.AccDetails.Remarks__AD_Remarks.ToString();
                txtDeliveryAt.Text = ObjCustomer.AccDetails.DeliveryAt__AD_DeliveryAt.ToString();
                txtCommRate.Text = ObjCustomer.AccDetails.CommRate__AD_CommRate.ToString();
                cmbCommtype.Text = ObjCustomer.AccDetails.CommType__AD_CommType.ToString();

                // CashCredit follows the same rule: null or empty keeps the combo's current text.
                if (ObjCustomer.AccDetails.CashCredit__AD_CashCredit != null)
                {
                    if (ObjCustomer.AccDetails.CashCredit__AD_CashCredit.ToString() != "")
                    {
                        cmbCashCredit.Text = ObjCustomer.AccDetails.CashCredit__AD_CashCredit.ToString();
                    }
                }
                // The GST state name, state code and the two day fields are assigned without
                // ToString, so a null in them does not throw.
                alstState.SelText = ObjCustomer.AccDetails.GState__AD_GState;
                txtGStateCode.Text = ObjCustomer.AccDetails.GStateCode__AD_GStateCode;
                txtChithiday.Text = ObjCustomer.AccDetails.Chithiday__AD_Chithiday;
                txtPaymentDay.Text = ObjCustomer.AccDetails.PaymentDay__AD_PaymentDay;
                
                // An unset date comes back as DateTime's default, and a DateTimePicker throws for
                // values before its MinDate. Such dates are skipped, so the picker keeps its
                // current value. The match compares the date part against DateTime.MinValue.
                if (ObjCustomer.AccDetails.BirthDate__AD_BirthDate.Date != DateTime.MinValue)
                {
                    dtpBirthDate.Value = ObjCustomer.AccDetails.BirthDate__AD_BirthDate;
                }

                // The three remaining date pairs follow the same MinValue rule as the birth date.
                // A missing date leaves its picker showing whatever it held before.
                if (ObjCustomer.AccDetails.FromTime__AD_FromTime.Date != DateTime.MinValue)
                {
                    dtpChithidayFrom.Value = ObjCustomer.AccDetails.FromTime__AD_FromTime;
                }

                if (ObjCustomer.AccDetails.ToTime__AD_ToTime.Date != DateTime.MinValue)
                {
                    dtpChithidayTo.Value = ObjCustomer.AccDetails.ToTime__AD_ToTime;
                }

                if (ObjCustomer.AccDetails.PaymentFrom__AD_PaymentFrom.Date != DateTime.MinValue)
                {
                    dtpPaymentdayFrom.Value = ObjCustomer.AccDetails.PaymentFrom__AD_PaymentFrom;
                }

                if (ObjCustomer.AccDetails.PaymentTo__AD_PaymentTo.Date != DateTime.MinValue)
                {
                    dtpPaymentdayTo.Value = ObjCustomer.AccDetails.PaymentTo__AD_PaymentTo;
                }

                // CIR is the only rate field converted with ToString. ItemRateType goes in
                // directly.
                cmbItemRateType.Text = ObjCustomer.AccDetails.ItemRateType__AD_ItemRateType;
                txtRateforInvoice.Text = ObjCustomer.AccDetails.CIR__AD_CIR.ToString();
                
                // Only 'N' and 'Y' set the TCS combo. Any other flag leaves its previous text in
                // place.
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
                
                
                // The record year and the current year are compared as strings. For example, a
                // record from year 2 opened while the current year is 3 disables the
                // opening-balance box, the sign combo, the opening check box and the opening
                // button. Nothing here re-enables them when the years match, so they stay in
                // whatever state they had before.
                if (ObjCustomer.Year__AM_Year.ToString() != Program.CurrentYear.ToString())
                {
                    txtopeningBal.Enabled = false;
                    cmbSign.Enabled = false;
                    chkOppBalance.Enabled = false;
                    btnOpening.Enabled = false;
                }

                // Only the exact, case-sensitive value "View" makes the form read-only. Any other
                // SaveFlag enables the work area and the save button.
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



                string ImageFile;
                // The image folder is the item-images path plus the company code, or the bare
                // item-images path when SaveMessgeFlag is "Y". For example, with path P, company C
                // and account 25, the file read is P + C + "\Account\25.jpeg".
                ImageFile = Program.oGlobal.ItemImagesPath + Program.oGlobal.CmpCode;
                if (Program.oGlobal.SaveMessgeFlag == "Y")
                {
                    ImageFile = Program.oGlobal.ItemImagesPath;
                }
                ImageFile = ImageFile + "\\Account\\" + ObjCustomer.Id__AM_AccId + ".jpeg";

                // When no file exists, pictureBox1 keeps any image it already shows. Filling a
                // second account can therefore leave the first account's picture visible.
                if (System.IO.File.Exists(ImageFile))
                {
                    // Image.FromFile keeps the file locked for as long as the Image is alive.
                    // Drawing it into a new 32-bit ARGB bitmap and disposing the original lets the
                    // picture be shown while the file stays free to replace or delete.
                    using (Image ImageFileroot = Image.FromFile(ImageFile))
                    {
                        Bitmap newBitmap = new Bitmap(ImageFileroot.Width, ImageFileroot.Height, PixelFormat.Format32bppArgb);
                        using (Graphics gr = Graphics.FromImage(newBitmap))
                        {
                            gr.DrawImage(ImageFileroot, 0, 0);
                        }
                        pictureBox1.Image = newBitmap;
                    }
                }
            }
            catch (Exception FillEx)
            {
                // The log line holds the form name, the method name from reflection, and the
                // exception message and source. The same text is shown to the user and then
                // written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + FillEx.Message + " Source : " + FillEx.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the printing address from eight string slots. Each non-empty address line ends
        /// with a newline. City, pin, district and state share one line, and each of these after
        /// the first non-empty one gets a " , " prefix. For example, Address1 "12 Main St", empty
        /// city, pin "400001", empty district and state "MH" give "12 Main St", a newline, then
        /// "400001 , MH". The emptiness tests compare with "", so text made only of spaces counts
        /// as present.
        /// </summary>
        public void printingAddress() {
            try {
                string[] addressArr = new string[8];

                if (txtAddress1.Text != "")
                {
                    addressArr[0] = txtAddress1.Text.ToString() + Environment.NewLine;
                }
                if (txtAddress2.Text != "")
                {
                    addressArr[1] = txtAddress2.Text.ToString() + Environment.NewLine;
                }
                if (txtAddress3.Text != "")
                {
                    addressArr[2] = txtAddress3.Text.ToString() + Environment.NewLine;
                }
                // Slot 3 is never assigned and stays null. The city therefore starts the last line
                // directly after the address lines.
                if (txtCity.Text != "")
                {
                    addressArr[4] = txtCity.Text.ToString() ;
                }
                if (txtPinCode.Text != "")
                {
                  
                    if (txtCity.Text.ToString().Length > 0 )
                        {
                            addressArr[5] = " , " + txtPinCode.Text.ToString() ;
                        }
                        else
                        {
                            addressArr[5] = txtPinCode.Text.ToString();
                        } 
                    
                }
                if (txtDistrict.Text != "")
                {
                  
                    // The district's separator depends on the pin or city boxes holding text, not
                    // on whether their slots were filled. Both tests agree here because each slot
                    // is filled exactly when its box is non-empty.
                    if (txtPinCode.Text.ToString().Length > 0 || txtCity.Text.ToString().Length > 0)
                    {
                        addressArr[6] =  " , " + txtDistrict.Text.ToString();
                    }
                    else
                    {
                        addressArr[6] = (txtDistrict.Text.ToString());
                    }  
                    
                }
                if (txtState.Text != "")
                {
                                       
                    if (txtPinCode.Text.ToString().Length > 0 || txtCity.Text.ToString().Length > 0 || txtDistrict.Text.ToString().Length>0)
                    {
                        addressArr[7] = " , " + txtState.Text.ToString();
                    }
                    else
                    {
                        addressArr[7] = txtState.Text.ToString();
                    } 
                    
                }

                // string.Concat treats null slots as empty strings. When every box is empty, the
                // printing address is set to an empty string.
                string[] ArrAddress = new string[8] { addressArr[0], addressArr[1], addressArr[2], addressArr[3], addressArr[4], addressArr[5], addressArr[6], addressArr[7] };
                string str = string.Concat(ArrAddress);
                txtprintingadd.Text = str.ToString();
            }
            catch (Exception FillEx) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + FillEx.Message + " Source : " + FillEx.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

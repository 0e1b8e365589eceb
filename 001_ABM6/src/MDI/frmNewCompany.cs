/*
 * Creates a new company from the entry form. A save first validates the name and code, then copies
 * the form's fields into a company object. Next it creates a database named after the three-letter
 * code and runs the table script on it, then builds a settings folder with an INI file and report
 * files. Last, it connects to the new database and saves the company row there. The code typed
 * into txtCompCode is the one key for the database, the folder, the INI file and the saved row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using ABM6_Account.DataLayer;
using ABM6_Account;

namespace ABM_6.MDI
{
    public partial class frmNewCompany : System.Windows.Forms.Form
    {
        /// <summary>
        /// One object serves every save; Set_DataObject overwrites its fields each time, so values
        /// from an earlier company do not carry over except the ID when SaveFlag matches neither
        /// branch.
        /// </summary>
        baseCmp ObjCompany = new baseCmp();
        CmpDL objCmpDL;
        /// <summary>
        /// Passed to both duplicate checks in Validate_Entry alongside the typed name or code.
        /// </summary>
        public int CmpId;
        public int Cid;        
        /// <summary>
        /// Set by the caller and read only by Set_DataObject to pick the ID source; "New" uses Cid,
        /// "Edit" uses Program.CmpId, and any other value leaves the ID unchanged.
        /// </summary>
        public string SaveFlag;

        public frmNewCompany()
        {
            // The data layer is built on the shared Program.MyCmp2 connection, which btnSave later
            // points at the new company's database.
            objCmpDL = new CmpDL(Program.MyCmp2,Program.oGlobal);
            InitializeComponent();
        }
        private void frmNewCompany_Load(object sender, EventArgs e)
              {
                  // Makes Esc act like the Cancel button, which closes the form.
                  this.CancelButton = this.btnCancel;
                  Weldano.AmiTheme.ApplyTheme(this);
              }
            private void btnCancel_Click(object sender, EventArgs e)
         {
             this.Close();
         }
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The database and its tables from Crete.txt come first, then the settings folder,
                // then the company's own row in its new database.
                if (Validate_Entry())
                {
                    Set_DataObject();
                    Create_NewdataBase();
                    Create_NewCompanyFolder();
                    ObjCompany.SaveFlag = "New";
                    // This must follow Create_NewdataBase, because the connection is switched to
                    // the database named by the code just created, and the save on the next line
                    // writes into it.
                    Program.MyCmp2.Connect(txtCompCode.Text);
                    new LorraTor.AmiDataDL(Program.MyCmp2, Program.oGlobal).Save(ObjCompany, txtCompCode.Text);
                    MessageBox.Show("Company Created...");
                    // The form stays open and emptied, so another company can be entered at once.
                    Clear_Controls();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ frmNewCompany ~ btnSave_Click :" + ex.Message);
            }
        }

        public void Create_NewCompanyFolder()
        {
            try
            {
                // Reads the base folder for company data from the program's main INI, defaulting
                // to an empty string.
                string DestPath = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.AmisysIni, "Local", "DBPath", "");
                // DBPath is joined by plain concatenation, so it must end with a separator. For
                // example, "D:\Data\" + "ABC" gives "D:\Data\ABC". A relative one is taken from the
                // program's folder, as the INI library reads it (Mono maps the backslashes of full
                // paths only).
                DestPath = Path.Combine(System.Windows.Forms.Application.StartupPath, DestPath + txtCompCode.Text.ToString());
                if (!Directory.Exists(DestPath))
                {
                    Directory.CreateDirectory(DestPath);
                }
                // With DBPath ending in a separator, this is the same file the copy below
                // produces, since the folder's last segment is the code; for code "ABC" both give
                // ...\ABC\ABC.ini.
                string iniDestPath = DestPath + @"\" + txtCompCode.Text.ToString() + ".ini";

                DirectoryInfo iniSourceDir = new DirectoryInfo(System.Windows.Forms.Application.StartupPath.ToString() + @"\AMI.ini");
                DirectoryInfo iniDestDir = new DirectoryInfo(DestPath);
                FileInfo iniSource = new FileInfo(iniSourceDir.ToString());

                // The program's AMI.ini is the template; copying with overwrite means a repeated
                // save for the same code replaces any earlier settings file.
                iniSource.CopyTo(System.IO.Path.Combine(iniDestDir.FullName, iniDestDir.Name + ".ini"), true);

                ClassLibrary1.INIAccess.INIWrite(iniDestPath, "Company", "CmpCode", txtCompCode.Text.ToString());
                ClassLibrary1.INIAccess.INIWrite(iniDestPath, "Company", "CmpName", txtCompName.Text.ToString());
                // CmpType is written with the company code as well, not with a separate value.
                ClassLibrary1.INIAccess.INIWrite(iniDestPath, "Company", "CmpType", txtCompCode.Text.ToString());

                string RptDestPath = DestPath + @"\rpts";
                Directory.CreateDirectory(RptDestPath);

                DirectoryInfo rptSourceDir = new DirectoryInfo(System.Windows.Forms.Application.StartupPath.ToString() + @"\rpts");
                DirectoryInfo[] rptDir = rptSourceDir.GetDirectories();

                iniDestDir = new DirectoryInfo(RptDestPath);
                // Only files at the top level of the program's rpts folder are copied into the
                // company's rpts folder, each overwriting a file of the same name.
                FileInfo[] arrFiles = rptSourceDir.GetFiles();
                foreach (FileInfo file in arrFiles)
                {
                    string temppath = Path.Combine(RptDestPath, file.Name);
                    file.CopyTo(temppath, true);
                }

            }
            catch (Exception e)
            {
                // Errors are shown and not rethrown, so btnSave still goes on to connect and save
                // the row.
                MessageBox.Show("Err ~ frmCompanyNew ~ Create_NewCompanyFolder :" + e.Message);
            }
        }

        public void Create_NewdataBase()
        {
            try
            {
                string textstring = "";
                string dbname = txtCompCode.Text.ToString();
                string Wfile = System.Windows.Forms.Application.StartupPath.ToString();
                Wfile = Wfile + @"\Crete.txt";

                // The database is created before the script is read, so a missing Crete.txt leaves
                // an empty database behind.
                objCmpDL.CreateDataBase(dbname);

                string[] AllLines = System.IO.File.ReadAllLines(Wfile);
                for (Int64 i = 0; i < AllLines.Length; i++)
                {
                    string wstrInsert = AllLines[i].ToString();
                    // Lines are joined with single spaces into one batch, so every statement in
                    // Crete.txt must end with its own semicolon; a line break alone does not
                    // separate statements.
                    textstring = textstring + wstrInsert + " ";
                }
               
                // Backticks in the code are doubled so the name stays one quoted identifier; for
                // example, code "A`B" gives "Use `A``B`; " before the script.
                textstring = "Use `" + dbname.Replace("`", "``") + "`; " + textstring;
                
                objCmpDL.CreateTable(textstring);
            }
            catch (Exception e)
            {
                // Like the folder step, a failure is only reported, and btnSave carries on with
                // the remaining steps.
                MessageBox.Show("Err ~ frmCompanyNew ~ Create_NewDataBase :" + e.Message);
            }
        }

        public void Set_DataObject()
        {
            try
            {
                if (SaveFlag == "New")
                {
                    ObjCompany.ID__Cmp_Id = Convert.ToInt32(Cid);
                }
                else if (SaveFlag == "Edit")
                {
                    ObjCompany.ID__Cmp_Id = Program.CmpId;
                }
                ObjCompany.Code__Cmp_Code = txtCompCode.Text;
                ObjCompany.CName__Cmp_Name = txtCompName.Text;
                ObjCompany.Address1__CMP_Address1 = txtCompAddress1.Text;
                ObjCompany.Address2__Cmp_Address2 = txtCompAddress2.Text;
                ObjCompany.Address3__Cmp_Address3 = txtCompAddress3.Text;
                ObjCompany.Area__Cmp_Area = txtArea.Text;
                ObjCompany.City__Cmp_City = txtCompCity.Text;
                ObjCompany.Pin__Cmp_Pin = txtCompPin.Text;
                ObjCompany.State__Cmp_State = txtCompState.Text;
                ObjCompany.Country__Cmp_Country = txtCompCountry.Text;
                ObjCompany.Phone01__Cmp_Phone_01 = txtPhoneNo1.Text;
                ObjCompany.Phone02__Cmp_Phone_02 = txtPhoneNo2.Text;
                ObjCompany.PhoneR__Cmp_Phone_R = txtResidenceNo.Text;
                ObjCompany.Fax__Cmp_Fax = txtFax.Text;
                ObjCompany.Mobile01__Cmp_Mobile1 = txtCompMob1.Text;
                ObjCompany.Mobile02__Cmp_Mobile2 = txtMobile2.Text;
                ObjCompany.Email__Cmp_Email = txtEmail.Text;
                ObjCompany.Website__Cmp_Website = txtWebPage.Text;
                ObjCompany.PrintingAddress__Cmp_PrintingAddress = txtPrintingAdd.Text;
                ObjCompany.DLNo1__Cmp_DLNo1 = txtDLNo1.Text;
                ObjCompany.DLNo2__Cmp_DLNo2 = txtDLNo2.Text;
                ObjCompany.CSTNo__Cmp_CstNo = txtCstNo.Text;
                ObjCompany.TinNo__Cmp_TinNo = txtTinNo.Text;
                ObjCompany.PANNo__Cmp_PanNo = txtPanNo.Text;
                ObjCompany.ServiceTaxNo__Cmp_ServiceTaxNo = txtServiceNo.Text;
                ObjCompany.ECCNo__Cmp_EccNo = txtEccNo.Text;
                ObjCompany.ESICNo__Cmp_EsicNo = txtEsicNo.Text;
                ObjCompany.OANo__Cmp_OANo = txtOANo.Text;
                ObjCompany.RegistrationNo__Cmp_RegistrationNo = txtRegno.Text;
                ObjCompany.PFNo__Cmp_PFNo = txtPfNo.Text;
                ObjCompany.Division__Cmp_Division = txtDivision.Text;
                ObjCompany.Range__Cmp_Range = txtRange.Text;  
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ Set_DataObject : Source=" + ex.Source + "error msg=" + ex.Message);
            }
        }
        public bool Validate_Entry()
        {
            bool Validate_Success = true;
            // Checks run in order and stop at the first empty name or short code; the duplicate
            // lookups run only when both fields pass.
            if (txtCompName.Text.Length == 0)
            {
                MessageBox.Show("Please enter CustomerName...");
                txtCompName.Focus();
                Validate_Success = false;
            }
            else if (txtCompCode.Text.Length < 3)
            {
                MessageBox.Show("Please enter CompanyCode In Three Later...");
                txtCompCode.Focus();
                Validate_Success = false;
            }
            else
            {
                // A true result means the name is taken. Both lookups always run here, so two
                // failures show two messages and focus ends on the code box.
                bool ok = objCmpDL.Validate_Name(txtCompName.Text,CmpId);
                if (ok)
                {
                    MessageBox.Show("Company Name Already Exist..");
                    txtCompName.Focus();
                    Validate_Success = false;
                }
                bool Check = objCmpDL.Validate_CodeCheck(txtCompCode.Text,CmpId);
                if (Check)
                {
                    MessageBox.Show("Company Code Already Exist...");
                    txtCompCode.Focus();
                    Validate_Success = false;
                }
            }
            return Validate_Success;
        }
        public void Clear_Controls()
        {
            txtCompName.Text = "";
            txtCompCode.Text = "";
            txtCompAddress1.Text = "";
            txtCompAddress2.Text = "";
            txtCompAddress3.Text = "";
            txtArea.Text = "";
            txtCompCity.Text = "";
            txtCompPin.Text = "";
            txtCompState.Text = "";
            txtCompCountry.Text = "";
            txtPhoneNo1.Text = "";
            txtPhoneNo2.Text = "";
            txtResidenceNo.Text = "";
            txtFax.Text = "";
            txtCompMob1.Text = "";
            txtMobile2.Text = "";
            txtEmail.Text = "";
            txtWebPage.Text = "";
            txtPrintingAdd.Text = "";
            txtDLNo1.Text = "";
            txtDLNo2.Text = "";
            txtCstNo.Text = "";
            txtTinNo.Text = "";
            txtPanNo.Text = "";
            txtServiceNo.Text = "";
            txtEccNo.Text = "";
            txtEsicNo.Text = "";
            txtOANo.Text = "";
            txtRegno.Text = "";
            txtPfNo.Text = "";
            txtDivision.Text = "";
            txtRange.Text = "";
        }

        private void frmNewCompany_Activated(object sender, EventArgs e)
             {
                 // Runs on every activation, not only on load, so the user's rights from
                 // Program.LstUserRights are applied again each time the form comes to the front.
                 Program.oGlobal.UserStatus(this, Program.LstUserRights);
             }
    }
}

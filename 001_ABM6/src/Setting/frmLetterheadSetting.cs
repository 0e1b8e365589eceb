/*
 * Edits a five-line letter head in a fixed grid. Load first adds five numbered blank rows, then
 * reads the saved letter heads flagged VisibleFlag and copies the first one's five sets of fields
 * into rows 0 to 4 through Set_Row. Save reads the same cells back through Cell into a new
 * LetterHeadSetting, taking field n+1 from grid row n. It then stamps the record with VisibleFlag
 * and passes it to Save. The grid allows no added or deleted rows, and both Set_Row and the save
 * code index rows 0 to 4 directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Utilites.Defination;
using Weldano;

namespace ABM_6.Setting
{
    /// <summary>
    /// The letter head of the printed reports (z_report_header through LetterHeadSetting): five
    /// lines each of heading, company name, address, phone and terms. The letter head in use is
    /// the one saved under Z_Visible 'T'; Save replaces it.
    /// </summary>
    public partial class frmLetterheadSetting : Form
    {
        private string LogMessage;
        /// <summary>
        /// The same flag selects the letter head on load and marks the one saved, so the screen
        /// reads back what it writes. ReadAll receives it as the string "T".
        /// </summary>
        const char VisibleFlag = 'T';

        public frmLetterheadSetting()
        {
            InitializeComponent();
        }

        private void frmLetterheadSetting_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                dgvLetterHead.Rows.Clear();
                // The rows exist before any data is read, so a company with no saved letter head
                // still gets five empty, numbered rows to fill in.
                for (int i = 1; i <= 5; i++)
                    dgvLetterHead.Rows.Add(i.ToString(), "", "", "", "", "");

                LetterHeadSetting ObjLetHed = new LetterHeadSetting(Program.MyCmp2, Program.oGlobal);
                List<LetterHeadSetting> lst = ObjLetHed.ReadAll(VisibleFlag.ToString());
                // When nothing is saved, the blank rows stay as they are.
                if (lst == null || lst.Count == 0)
                    return;
                // Only the first letter head returned is shown, even if several carry the flag.
                LetterHeadSetting L = lst[0];
                Set_Row(0, L.Ganesh1__Z_Ganesh1, L.CompanyName1__Z_CmpName1, L.Address1__Z_Add1, L.PhoneNo1__Z_Phone1, L.Term1__Z_Term1);
                Set_Row(1, L.Ganesh2__Z_Ganesh2, L.CompanyName2__Z_CmpName2, L.Address2__Z_Add2, L.PhoneNo2__Z_Phone2, L.Term2__Z_Term2);
                Set_Row(2, L.Ganesh3__Z_Ganesh3, L.CompanyName3__Z_CmpName3, L.Address3__Z_Add3, L.PhoneNo3__Z_Phone3, L.Term3__Z_Term3);
                Set_Row(3, L.Ganesh4__Z_Ganesh4, L.CompanyName4__Z_CmpName4, L.Address4__Z_Add4, L.PhoneNo4__Z_Phone4, L.Term4__Z_Term4);
                Set_Row(4, L.Ganesh5__Z_Ganesh5, L.CompanyName5__Z_CmpName5, L.Address5__Z_Add5, L.PhoneNo5__Z_Phone5, L.Term5__Z_Term5);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Row is a 0-based grid index. The Line column is not touched, so its number stays.
        /// </summary>
        void Set_Row(int Row, string Ganesh, string CmpName, string Address, string Phone, string Term)
        {
            dgvLetterHead.Rows[Row].Cells["colGanesh"].Value = Ganesh;
            dgvLetterHead.Rows[Row].Cells["colCmpName"].Value = CmpName;
            dgvLetterHead.Rows[Row].Cells["colAddress"].Value = Address;
            dgvLetterHead.Rows[Row].Cells["colPhone"].Value = Phone;
            dgvLetterHead.Rows[Row].Cells["colTerm"].Value = Term;
        }

        /// <summary>
        /// This maps a null cell value to an empty string, so every field handed to Save is a
        /// string. A cell set from a null property by Set_Row reads back as an empty string.
        /// </summary>
        string Cell(int Row, string Column)
        {
            object v = dgvLetterHead.Rows[Row].Cells[Column].Value;
            return v == null ? "" : v.ToString();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // This commits the cell being edited so its text is included in the save.
                dgvLetterHead.EndEdit();
                LetterHeadSetting L = new LetterHeadSetting(Program.MyCmp2, Program.oGlobal);
                // Grid row n becomes field n+1, the same mapping Load uses. For example, row 0 of
                // Heading goes to Ganesh1 and row 4 goes to Ganesh5.
                L.Ganesh1__Z_Ganesh1 = Cell(0, "colGanesh");
                L.Ganesh2__Z_Ganesh2 = Cell(1, "colGanesh");
                L.Ganesh3__Z_Ganesh3 = Cell(2, "colGanesh");
                L.Ganesh4__Z_Ganesh4 = Cell(3, "colGanesh");
                L.Ganesh5__Z_Ganesh5 = Cell(4, "colGanesh");
                L.CompanyName1__Z_CmpName1 = Cell(0, "colCmpName");
                L.CompanyName2__Z_CmpName2 = Cell(1, "colCmpName");
                L.CompanyName3__Z_CmpName3 = Cell(2, "colCmpName");
                L.CompanyName4__Z_CmpName4 = Cell(3, "colCmpName");
                L.CompanyName5__Z_CmpName5 = Cell(4, "colCmpName");
                L.Address1__Z_Add1 = Cell(0, "colAddress");
                L.Address2__Z_Add2 = Cell(1, "colAddress");
                L.Address3__Z_Add3 = Cell(2, "colAddress");
                L.Address4__Z_Add4 = Cell(3, "colAddress");
                L.Address5__Z_Add5 = Cell(4, "colAddress");
                L.PhoneNo1__Z_Phone1 = Cell(0, "colPhone");
                L.PhoneNo2__Z_Phone2 = Cell(1, "colPhone");
                L.PhoneNo3__Z_Phone3 = Cell(2, "colPhone");
                L.PhoneNo4__Z_Phone4 = Cell(3, "colPhone");
                L.PhoneNo5__Z_Phone5 = Cell(4, "colPhone");
                L.Term1__Z_Term1 = Cell(0, "colTerm");
                L.Term2__Z_Term2 = Cell(1, "colTerm");
                L.Term3__Z_Term3 = Cell(2, "colTerm");
                L.Term4__Z_Term4 = Cell(3, "colTerm");
                L.Term5__Z_Term5 = Cell(4, "colTerm");
                L.Visible__Z_Visible = VisibleFlag;
                // The message appears only when Save returns a positive number. Any other result
                // shows nothing.
                if (L.Save(L) > 0)
                    MessageBox.Show("Saved Successfully");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

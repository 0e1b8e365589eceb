/*
 * A list screen for version update records that shows them in a grid filtered by client, version,
 * date range and product. On load it sets the period from the first of the current month to
 * tomorrow, builds the grid columns and picks the product saved in the company INI file. FillGv
 * asks ObjVersionDL for matching records and rebuilds every row; changing the client, version or
 * product, or pressing Enter, runs it again. Edit opens frmVersionUpdateNew for the current row
 * and stores its Id in GvId and its index in intRow. When this form is activated again,
 * Update_Fill_GridView reloads that one row, and GvId is then reset to 0. Delete removes the
 * current record from the data layer and from the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM6_Complaint;
using ABM6_Utilites;
using ABM6_Account;
using ABM6_Complaint.DataLayer;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;

namespace ABM_6.Forms.Complaint
{
    public class frmVersionUpdateList : Form
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbContainer;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Version picker; FillGv uses its SelId as the version filter only when SelText is not
        /// empty.
        /// </summary>
        private ObbeNix.ObbeNix alstVersion;
        private System.Windows.Forms.Label label3;
        private ObbeNix.ObbeNix alstCustomer;
        private System.Windows.Forms.Panel pnlFilter;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.Panel pnlSubHeader;
        private System.Windows.Forms.ComboBox cmbProduct;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region ... Windows Form Designer generated code ...
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbContainer = new System.Windows.Forms.GroupBox();
            this.pnlSubHeader = new System.Windows.Forms.Panel();
            this.pnlFilter = new System.Windows.Forms.Panel();
            this.btnFilter = new System.Windows.Forms.Button();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.alstCustomer = new ObbeNix.ObbeNix();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.alstVersion = new ObbeNix.ObbeNix();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.cmbProduct = new System.Windows.Forms.ComboBox();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbContainer.SuspendLayout();
            this.pnlSubHeader.SuspendLayout();
            this.pnlFilter.SuspendLayout();
            this.gbWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.BackColor = System.Drawing.SystemColors.Control;
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbContainer);
            this.gbMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbMain.ForeColor = System.Drawing.Color.Purple;
            this.gbMain.Location = new System.Drawing.Point(7, -1);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1012, 719);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.pnlButtons);
            this.pnlFooter.Location = new System.Drawing.Point(15, 650);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(961, 54);
            this.pnlFooter.TabIndex = 2;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnDelete);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnEdit);
            this.pnlButtons.Location = new System.Drawing.Point(26, 5);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(374, 45);
            this.pnlButtons.TabIndex = 0;
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.ForeColor = System.Drawing.Color.Purple;
            this.btnDelete.Location = new System.Drawing.Point(137, 6);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(95, 35);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(235, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 35);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEdit.ForeColor = System.Drawing.Color.Purple;
            this.btnEdit.Location = new System.Drawing.Point(41, 6);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(95, 35);
            this.btnEdit.TabIndex = 0;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.btnFilter);
            this.pnlHeader.Location = new System.Drawing.Point(6, 13);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(970, 48);
            this.pnlHeader.TabIndex = 1;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(414, 4);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(335, 40);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "UPDATE LIST";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbContainer
            // 
            this.gbContainer.Controls.Add(this.pnlSubHeader);
            this.gbContainer.Controls.Add(this.gbWork);
            this.gbContainer.Location = new System.Drawing.Point(9, 68);
            this.gbContainer.Name = "gbContainer";
            this.gbContainer.Size = new System.Drawing.Size(995, 564);
            this.gbContainer.TabIndex = 2;
            this.gbContainer.TabStop = false;
            this.gbContainer.Enter += new System.EventHandler(this.gbContainer_Enter);
            // 
            // pnlSubHeader
            // 
            this.pnlSubHeader.Controls.Add(this.pnlFilter);
            this.pnlSubHeader.Location = new System.Drawing.Point(6, 15);
            this.pnlSubHeader.Name = "pnlSubHeader";
            this.pnlSubHeader.Size = new System.Drawing.Size(980, 70);
            this.pnlSubHeader.TabIndex = 44;
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.cmbProduct);
            this.pnlFilter.Controls.Add(this.amPeriod);
            this.pnlFilter.Controls.Add(this.alstCustomer);
            this.pnlFilter.Controls.Add(this.label6);
            this.pnlFilter.Controls.Add(this.label3);
            this.pnlFilter.Controls.Add(this.alstVersion);
            this.pnlFilter.Location = new System.Drawing.Point(6, 3);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Size = new System.Drawing.Size(983, 59);
            this.pnlFilter.TabIndex = 1;
            // 
            // btnFilter
            // 
            this.btnFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFilter.ForeColor = System.Drawing.Color.Purple;
            this.btnFilter.Location = new System.Drawing.Point(890, -2);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(53, 25);
            this.btnFilter.TabIndex = 25;
            this.btnFilter.Text = "&Filter";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Visible = false;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.amPeriod.Location = new System.Drawing.Point(14, 5);
            this.amPeriod.Month = "4";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.TabIndex = 2;
            // 
            // alstCustomer
            // 
            this.alstCustomer.Location = new System.Drawing.Point(422, 4);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.SelId = ((int)(0));
            this.alstCustomer.SelText = "";
            this.alstCustomer.SelText2 = "";
            this.alstCustomer.ShowDefault = false;
            this.alstCustomer.Size = new System.Drawing.Size(193, 29);
            this.alstCustomer.TabIndex = 4;
            this.alstCustomer.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstCustomer_SelIndexChanged);
            this.alstCustomer.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstCustomer_ShowList);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.Purple;
            this.label6.Location = new System.Drawing.Point(342, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 17);
            this.label6.TabIndex = 24;
            this.label6.Text = "ClientList:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Purple;
            this.label3.Location = new System.Drawing.Point(616, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 17);
            this.label3.TabIndex = 13;
            this.label3.Text = "Version:";
            // 
            // alstVersion
            // 
            this.alstVersion.Location = new System.Drawing.Point(684, 4);
            this.alstVersion.Name = "alstVersion";
            this.alstVersion.SelId = ((int)(0));
            this.alstVersion.SelText = "";
            this.alstVersion.SelText2 = "";
            this.alstVersion.ShowDefault = false;
            this.alstVersion.Size = new System.Drawing.Size(147, 29);
            this.alstVersion.TabIndex = 5;
            this.alstVersion.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstVersion_SelIndexChanged);
            this.alstVersion.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstVersion_ShowList);
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.dataGridView1);
            this.gbWork.Controls.Add(this.chkSelectAll);
            this.gbWork.Location = new System.Drawing.Point(6, 82);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(983, 476);
            this.gbWork.TabIndex = 183;
            this.gbWork.TabStop = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(6, 41);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(954, 429);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSelectAll.Location = new System.Drawing.Point(6, 15);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(86, 19);
            this.chkSelectAll.TabIndex = 43;
            this.chkSelectAll.Text = "Select &All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            // 
            // cmbProduct
            // 
            this.cmbProduct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProduct.FormattingEnabled = true;
            this.cmbProduct.Location = new System.Drawing.Point(837, 8);
            this.cmbProduct.Name = "cmbProduct";
            this.cmbProduct.Size = new System.Drawing.Size(115, 24);
            this.cmbProduct.TabIndex = 38;
            this.cmbProduct.SelectedIndexChanged += new System.EventHandler(this.cmbProduct_SelectedIndexChanged);
            // 
            // frmVersionUpdateList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1028, 746);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmVersionUpdateList";
            this.Text = "frmVersionUpdateList";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmVersionUpdateList_Load);
            this.Activated += new System.EventHandler(this.frmVersionUpdateList_Activated);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmVersionUpdateList_KeyPress);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmVersionUpdateList_KeyDown);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.gbContainer.ResumeLayout(false);
            this.pnlSubHeader.ResumeLayout(false);
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region ... Variables ...

        public string UpdateAFlag = "T";
        /// <summary>
        /// Data layer shared by every query and delete on this screen: the grid fill, the client
        /// and version lists, the single-row refresh and the delete.
        /// </summary>
        VersionDL ObjVersionDL = new VersionDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Complaint.Defination.VersionUpdateMaster ObjVersionUp = new ABM6_Complaint.Defination.VersionUpdateMaster();

        public string SaveFlag = "New";
        /// <summary>
        /// Id of the record in the row last edited or deleted, read from column 2;
        /// frmVersionUpdateList_Activated refreshes row intRow while this is non-zero.
        /// </summary>
        public long GvId;
        public int UpdateId;
        /// <summary>
        /// Grid row index paired with GvId.
        /// </summary>
        public int intRow;

        #endregion

        #region ... Constructor ...
        public frmVersionUpdateList()
        {
            InitializeComponent();
        }
        #endregion

        // Form Level Events..................
        #region ... Form Level Events...
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmVersionUpdateList_Load(object sender, EventArgs e)
        {
            // Pressing Esc now clicks btnCancel, which closes the form.
            this.CancelButton = this.btnCancel;
            this.WindowState = FormWindowState.Maximized;
            Weldano.AmiTheme.ApplyTheme(this);

            // Replaces the designer's MONTHWISE setting so the explicit FromDate and ToDate below
            // are used.
            amPeriod.Period = "DATEWISE";

            // Period starts on the first day of the current month
            string FromDate = System.DateTime.Now.Month.ToString();
            string FYear = System.DateTime.Now.Year.ToString();
            // Builds "01/<month>/<year>", for example "01/4/" plus the year in April.
            // It is parsed day-first with a fixed format, whatever the current culture.
            string fDate = "01/" + FromDate + "/" + FYear;
            amPeriod.FromDate = System.DateTime.ParseExact(fDate, "dd/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            // The end of the range is one day ahead of now, so the range that FillGv passes ends
            // with tomorrow's date.
            amPeriod.ToDate = System.DateTime.Now.AddDays(1);

            // Columns must exist before any FillGv call, because FillGv writes cells by index and
            // setting cmbProduct.Text below can already trigger it.
            AddColumn();
            cmbProduct.Items.Clear();
            // FillGv and alstVersion_ShowList pass cmbProduct.Text, so the shown name, not the
            // number, is what filters.
            cmbProduct.Items.Add(new Weldano.AmisysItem("ABM-5.2", 1));
            cmbProduct.Items.Add(new Weldano.AmisysItem("ABM-6.2", 2));
            cmbProduct.Items.Add(new Weldano.AmisysItem("ASRP", 3));

            // Reads the product name saved under the UpdateVersionList section of the company INI
            // file; if it matches an item, selecting it raises SelectedIndexChanged, which fills
            // the grid.
            string PName = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "UpdateVersionList", "PName", "ABM-6.2");
            cmbProduct.Text = PName;
        }
        #endregion
        // User Defined Functions................
        #region ... User Functions...

        public void AddColumn()
        {

            // Grid columns come from the stored layout named UpdateVersionList; FillGv needs at
            // least 15 columns and leaves columns 4 and 10 empty.
            Weldano.AmiGridView.SetGridViewList("UpdateVersionList", ref dataGridView1);
            // Full-row selection makes CurrentRow the row that Edit and Delete act on.
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        public void FillGv()
        {
            try
            {
                // Rows are rebuilt on every call, so row index i always matches Lst[i].
                dataGridView1.Rows.Clear();
                long ClientId = 0;
                long VersionId = 0;
                string From = "";
                string To = "";
                // ClientId and VersionId stay 0 when nothing is selected in the matching picker.
                if (alstCustomer.SelText != "")
                {
                    ClientId = alstCustomer.SelId;
                }
                if (alstVersion.SelText != "")
                {
                    VersionId = alstVersion.SelId;
                }
                // Dates go to the data layer as yyyy-MM-dd strings.
                From = amPeriod.FromDate.ToString("yyyy-MM-dd");
                To = amPeriod.ToDate.ToString("yyyy-MM-dd");
                List<ABM6_Complaint.Defination.VersionUpdateMaster> Lst = new List<ABM6_Complaint.Defination.VersionUpdateMaster>();
                Lst = ObjVersionDL.ReadALL_VersionUpdate(ClientId, VersionId, From, To, cmbProduct.Text.ToString());
                for (int i = 0; i < Lst.Count; i++)
                {
                    dataGridView1.Rows.Add();
                    // Each row's first cell is replaced by an unchecked checkbox cell.
                    DataGridViewCheckBoxCell dgvCmb = new DataGridViewCheckBoxCell();
                    dataGridView1.Rows[i].Cells[0] = dgvCmb;
                    dataGridView1[0, i].Value = false;
                    // Serial number: the first record shows 1, the second 2.
                    dataGridView1[1, i].Value = i + 1;
                    // Column 2 holds the record Id that Edit and Delete read back.
                    dataGridView1[2, i].Value = Lst[i].Id__V_Id; //BvId
                    dataGridView1[3, i].Value = Lst[i].VersionNumber__V_VersionNumber; //Version NO
                    dataGridView1[5, i].Value = Lst[i].Date__V_Date.ToString("dd/MM/yy"); //Date
                    dataGridView1[6, i].Value = Lst[i].ClienId__V_ClienId; //Client Id
                    dataGridView1[7, i].Value = Lst[i].ClientName; //Client Name
                    dataGridView1[8, i].Value = Lst[i].VersionId__V_VersionId; // Version Id
                    dataGridView1[9, i].Value = Lst[i].VersionName; // Version Name
                    dataGridView1[11, i].Value = Lst[i].BackUpDate__V_BackUpDate.ToString("dd/MM/yy"); // Backup Date
                    dataGridView1[12, i].Value = Lst[i].BugReport__V_BugReport; // Bug Report
                    dataGridView1[13, i].Value = Lst[i].Update__V_Update; // Update
                    dataGridView1[14, i].Value = Lst[i].Remarks__v_Remarks; // REmarks
                }
                if (this.dataGridView1.Rows.Count > 0)
                {
                    // The last row gets the program's highlight colours, and
                    // dataGridView1_CellEnter keeps that row read-only.
                    dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                    dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                }
            }
            catch (Exception EX)
            {
                // Any error is only shown, so rows added before it stay in the grid.
                MessageBox.Show(EX.Message);
            }
        }
        #endregion
        // Control Events............
        #region ... Controls Events..
        private void alstCustomer_ShowList()
        {
            // Places the drop-down list at an offset from gbContainer's position.
            alstCustomer.X_Axis = gbContainer.Location.X + 415;
            alstCustomer.Y_Axis = gbContainer.Location.Y - 27;
            alstCustomer.W_Width = 300;
            alstCustomer.H_Height = 350;

            List<ABM6_Account.Account> ListAccount = new List<ABM6_Account.Account>();
            // Accounts of the customer group are listed as "code - name" with the account id as
            // the item id, for example "C01 - North Store"; that id becomes SelId.
            ListAccount = ObjVersionDL.Read_ClientName(Program.oGlobal.GrpCustomer.ToString());
            // The list is rebuilt each time it is shown.
            alstCustomer.Items.Clear();
            for (int i = 0; i < ListAccount.Count; i++)
            {
                alstCustomer.Items.Add(new Weldano.AmisysItem(ListAccount[i].Code__AM_AccCode + " - " + ListAccount[i].Name__AM_AccName, ListAccount[i].Id__AM_AccId));
            }
        }

        private void alstVersion_ShowList()
        {
            alstVersion.X_Axis = gbContainer.Location.X + 690;
            alstVersion.Y_Axis = gbContainer.Location.Y - 27;
            alstVersion.W_Width = 300;
            alstVersion.H_Height = 350;

            List<ABM6_Complaint.Defination.VersionMaster> ListAccount = new List<ABM6_Complaint.Defination.VersionMaster>();
            // Versions are limited to the product currently chosen; each item shows the version
            // text and carries its id.
            ListAccount = ObjVersionDL.Read_VersionName(cmbProduct.Text);
            alstVersion.Items.Clear();
            for (int i = 0; i < ListAccount.Count; i++)
            {
                alstVersion.Items.Add(new Weldano.AmisysItem(ListAccount[i].Version__V_Version, ListAccount[i].Id__V_Id));
            }
        }
        #endregion

        private void gbContainer_Enter(object sender, EventArgs e)
        {

        }

        private void alstCustomer_SelIndexChanged()
        {
            // Choosing a client reloads the grid at once.
            FillGv();
        }

        private void alstVersion_SelIndexChanged()
        {
            FillGv();
        }
        private void btnFilter_Click(object sender, EventArgs e)
        {
            // btnFilter is hidden by the designer, so reloading normally comes from selection
            // changes or the Enter key.
            FillGv();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DialogResult DR = MessageBox.Show("Are You sure want to delete thid Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            switch (DR)
            {
                case DialogResult.Yes:
                    // Only a Yes answer deletes; No leaves the grid unchanged.
                    DELETE_Function();
                    break;
                case DialogResult.No:
                    break;
            }
        }
        public void DELETE_Function()
        {
            try
            {
                DataGridViewRow dgv = new DataGridViewRow();
                dgv = dataGridView1.CurrentRow;
                intRow = dgv.Index;
                // The record Id comes from column 2 of the current row.
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                // The data-layer delete runs before the grid row is removed, so an exception from
                // it leaves the row in the grid.
                ObjVersionDL.Delete_UpdateVersion(GvId);
                MessageBox.Show("Record Deleted Successfully");
                // Remaining rows keep their old serial numbers in column 1.
                dataGridView1.Rows.RemoveAt(intRow);
            }
            catch (Exception EX)
            {
                MessageBox.Show(EX.Message);
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell dgv = dataGridView1.CurrentCell;

            Int32 LastRow = dataGridView1.Rows.Count;
            int CurrentColIndex = dgv.ColumnIndex;
            int CurrentRowIndex = dgv.RowIndex;

            // Only the checkbox column of a row other than the last is editable; with 5 rows,
            // entering column 0 of row index 3 unlocks the grid, but row index 4 keeps it
            // read-only.
            if (CurrentColIndex == 0 && CurrentRowIndex != LastRow - 1)
            {
                dataGridView1.ReadOnly = false;
            }
            else
            {
                dataGridView1.ReadOnly = true;
            }

        }

        private void frmVersionUpdateList_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void frmVersionUpdateList_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is on, so Enter pressed in any child control reaches this handler and
            // reloads the grid.
            if (e.KeyChar == '\r')
            {
                FillGv();
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            DataGridViewRow dgv = new DataGridViewRow();
            dgv = dataGridView1.CurrentRow;
            // With no current row nothing is opened.
            if (dgv == null)
            {
                return;
            }
            intRow = dgv.Index;
            GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
            // The edit form is shown without blocking, so returning to this form raises Activated,
            // which uses GvId and intRow to refresh the edited row.
            frmVersionUpdateNew frm = new frmVersionUpdateNew();
            frm.SaveFlag = "Edit";
            frm.Flag = "N";
            frm.ItemId = Convert.ToInt64(GvId.ToString());
            frm.GvId = Convert.ToInt64(GvId.ToString());
            frm.Show();
            // The edit form joins the same MDI parent as this list.
            frm.MdiParent = this.MdiParent;
            // Loads the chosen record into the edit form's controls.
            frm.Fill_ControlsWithData(GvId);
        }

        /// <summary>
        /// Re-reads one record by Id and overwrites row i using the same column layout as FillGv,
        /// with the checkbox reset to unchecked and the serial number set to i + 1.
        /// </summary>
        public void Update_Fill_GridView(long Id, int i)
        {
            try
            {
                ABM6_Complaint.Defination.VersionUpdateMaster Lst = new ABM6_Complaint.Defination.VersionUpdateMaster();
                Lst = ObjVersionDL.Read_VersionUpdate(Id);
                dataGridView1[0, i].Value = false;
                dataGridView1[1, i].Value = i + 1;
                dataGridView1[2, i].Value = Lst.Id__V_Id; //BvId
                dataGridView1[3, i].Value = Lst.VersionNumber__V_VersionNumber; //Version NO
                dataGridView1[5, i].Value = Lst.Date__V_Date.ToString("dd/MM/yy"); //Date
                dataGridView1[6, i].Value = Lst.ClienId__V_ClienId; //Client Id
                dataGridView1[7, i].Value = Lst.ClientName; //Client Name
                dataGridView1[8, i].Value = Lst.VersionId__V_VersionId; // Version Id
                dataGridView1[9, i].Value = Lst.VersionName; // Version Name
                dataGridView1[11, i].Value = Lst.BackUpDate__V_BackUpDate.ToString("dd/MM/yy"); // Backup Date
                dataGridView1[12, i].Value = Lst.BugReport__V_BugReport; // Bug Report
                dataGridView1[13, i].Value = Lst.Update__V_Update; // Update
                dataGridView1[14, i].Value = Lst.Remarks__v_Remarks; // REmarks
            }
            catch (Exception EX)
            {
                MessageBox.Show(EX.Message);
            }
        }

        private void frmVersionUpdateList_Activated(object sender, EventArgs e)
        {
            // A row is refreshed only while an Id is waiting.
            if (GvId != 0 && intRow >= 0)
            {
                // Updating GridView....
                Update_Fill_GridView(GvId, intRow);
                // Clearing GvId stops later activations from reloading the same row again.
                GvId = 0;

            }
            else
            {
            }
        }

        private void cmbProduct_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the product reloads the grid with the new product name.
            FillGv();
        }

    }
}

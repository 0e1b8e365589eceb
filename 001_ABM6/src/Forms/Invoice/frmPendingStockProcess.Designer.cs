using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public class frmPendingStockProcess : Form
    {
        #region Local Declared Variables
        private string LogMessage;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPendingStockProcess));
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.imgSerch = new System.Windows.Forms.PictureBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgSerch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(224, 338);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(61, 24);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.imgSerch);
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Location = new System.Drawing.Point(2, 6);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new System.Drawing.Size(542, 331);
            this.gbWork1.TabIndex = 5;
            this.gbWork1.TabStop = false;
            // 
            // imgSerch
            // 
            this.imgSerch.BackColor = System.Drawing.Color.Transparent;
            this.imgSerch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgSerch.BackgroundImage")));
            this.imgSerch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.imgSerch.Location = new System.Drawing.Point(921, 14);
            this.imgSerch.Name = "imgSerch";
            this.imgSerch.Size = new System.Drawing.Size(27, 18);
            this.imgSerch.TabIndex = 20;
            this.imgSerch.TabStop = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(6, 11);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(529, 314);
            this.dataGridView1.TabIndex = 0;
            // 
            // frmPendingStockProcess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(547, 362);
            this.Controls.Add(this.gbWork1);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmPendingStockProcess";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmPendingStockProcess";
            this.Load += new System.EventHandler(this.frmPendingStockProcess_Load);
            this.gbWork1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgSerch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Local Declarations

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbWork1;
        private System.Windows.Forms.PictureBox imgSerch;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.ComponentModel.IContainer components = null;


        public long ItemId = 0;

        #endregion

        public frmPendingStockProcess()
        {
            InitializeComponent();
        }

        private void frmPendingStockProcess_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Applay Form Theme;
                AmiTheme.ApplyTheme(this);
                // Set User Rights;
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                //Call AddColumns Method;
                AddColumns();

                FillGV();

                CancelButton = btnCancel;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewList("StockPendingItemWise", ref dataGridView1);
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void FillGV()
        {
            try
            {
                dataGridView1.Rows.Clear();

                DataTable ObjDt = new DataTable();
                Program.ObjItemDL.ReadAll_StockSummaryMILEVIA(ref ObjDt, ItemId);

                dataGridView1.Enabled = false;

                if (ObjDt.Rows.Count > 0)
                {
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = ObjDt;

                    if (ObjDt.Compute("sum(L)", "") != null && ObjDt.Compute("sum(L)", "").ToString() != "")
                    {
                        dataGridView1["L", dataGridView1.Rows.Count - 1].Value = ObjDt.Compute("sum(L)", "");
                    }
                    if (ObjDt.Compute("sum(XL)", "") != null && ObjDt.Compute("sum(XL)", "").ToString() != "")
                    {
                        dataGridView1["XL", dataGridView1.Rows.Count - 1].Value = ObjDt.Compute("sum(XL)", "");
                    }
                    if (ObjDt.Compute("sum(XXL)", "") != null && ObjDt.Compute("sum(XXL)", "").ToString() != "")
                    {
                        dataGridView1["XXL", dataGridView1.Rows.Count - 1].Value = ObjDt.Compute("sum(XXL)", "");
                    }
                    if (ObjDt.Compute("sum(XXXL)", "") != null && ObjDt.Compute("sum(XXXL)", "").ToString() != "")
                    {
                        dataGridView1["XXXL", dataGridView1.Rows.Count - 1].Value = ObjDt.Compute("sum(XXXL)", "");
                    }
                    if (ObjDt.Compute("sum(Damage)", "") != null && ObjDt.Compute("sum(Damage)", "").ToString() != "")
                    {
                        dataGridView1["Damage", dataGridView1.Rows.Count - 1].Value = ObjDt.Compute("sum(Damage)", "");
                    }
                    if (ObjDt.Compute("sum(Stock)", "") != null && ObjDt.Compute("sum(Stock)", "").ToString() != "")
                    {
                        dataGridView1["Stock", dataGridView1.Rows.Count - 1].Value = ObjDt.Compute("sum(Stock)", "");
                    }

                    if (ObjDt.Compute("sum(Total)", "") != null && ObjDt.Compute("sum(Total)", "").ToString() != "")
                    {
                        dataGridView1["Total", dataGridView1.Rows.Count - 1].Value = ObjDt.Compute("sum(Total)", "");
                    }
                }

                if (dataGridView1.Rows.Count > 0)
                {
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


    }
}

/*
 * Shows one stored order record in a dialog, lets the user edit its LR number and the consignor
 * and consignee texts, and writes them back. On load, Fill_ControlsWithData reads the row for
 * ItemId into the controls and stores its Id and MacId on ObjInvoice. On save, Set_DataObject
 * copies the controls into that same ObjInvoice, which is then passed to the update call. ItemId
 * must therefore be set before the form loads. Each handler catches its own exceptions, shows the
 * message and writes it to the exception log.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;


namespace ABM_6.Forms.Order
{
    public class frmUpdateLRNoCALRIVIO : Form
    {
        public string SaveFlag;
        public string Flag;
        /// <summary>
        /// Record id read by Fill_ControlsWithData during Load; the caller sets it before showing
        /// the form.
        /// </summary>
        public long ItemId;
        private string LogMessage;
        private ObbeNix.ObbeNix alstCustomer;
        private DateTimePicker dtpDate;
        private TextBox txtInvoiceNo;
        private Label label5;
        private Label label4;
        private Label label1;
        private GroupBox gb;
        private TextBox txtid;
        private GroupBox gbMain;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        private Panel pnlFooter;
        private Button btnSave;
        private Button btnCancel;
        private TextBox txtConsigneeName;
        private TextBox txtConsigneeAdd;
        private TextBox txtConsignorName;
        private Label label49;
        private TextBox txtConsignorAdd;
        private Label label3;
        private Label label2;
        private Panel panel1;
        private RadioButton rdConsignor;
        private TextBox txtLrNo;
        private Label label12;
        private RadioButton rdTransporter;
        private Label label15;
        private RadioButton rdConsignee;
        private DateTimePicker dtpLrDate;
        private Label label6;
        /// <summary>
        /// Grows by one "label :value ," or "value ," piece per field on each Set_DataObject call,
        /// e.g. "Customer Id :5 ,Customer Name :ABC ,INV01 ,LR77 ,".
        /// </summary>
        string MasterLogString = "";
        /// <summary>
        /// Shared by load and save: the Id and MacId set while loading are what the update call
        /// receives alongside the edited fields.
        /// </summary>
        readonly IxveRix.Defination.Order ObjInvoice = new IxveRix.Defination.Order();
        public bool blnTransportId = false;
        IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);
        private IContainer components = null;

        public frmUpdateLRNoCALRIVIO()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Themes the form and applies user rights before filling, so the data goes into the final
        /// control states. Setting CancelButton lets Escape close the form through btnCancel.
        /// </summary>
        private void frmUpdateLRNoCALRIVIO_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                Fill_ControlsWithData(ItemId);
                txtLrNo.Focus();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the screen into ObjInvoice. When the customer text is empty it warns and returns
        /// before any field is copied.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ABM6_Account.Account objAccount = new ABM6_Account.Account();
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.alstCustomer.Focus();
                    return;
                }
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString += "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString += "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text.ToString(); 
                MasterLogString += txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text.ToString();
                MasterLogString += txtLrNo.Text.ToString() + " ,";
                // EntryDate is set only for a "New" save; otherwise ObjInvoice keeps whatever
                // EntryDate it already holds.
                if (this.SaveFlag == "New")
                { ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now; }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the date part drops the time of day, so 14/03/2024 17:45 becomes
                // 14/03/2024 00:00.
                ObjInvoice.Date__IM_Date = this.dtpDate.Value.Date; MasterLogString += ObjInvoice.Date__IM_Date.ToString() + " ,"; ObjInvoice.LRDate__IM_LRDate = this.dtpLrDate.Value.Date; MasterLogString += dtpLrDate.Value.ToString() + " ,";
                // The fields map crosswise to stored columns as they stand: consignor address to
                // Previous, consignor name to Next, consignee address to PaymentRemarks and
                // consignee name to AddInStock.
                ObjInvoice.Previous__IM_Previous = txtConsignorAdd.Text.ToString();
                ObjInvoice.Next__IM_Next = txtConsignorName.Text.ToString();
                ObjInvoice.PaymentRemarks__IM_PaymentRemarks = txtConsigneeAdd.Text.ToString();
                ObjInvoice.AddInStock__IM_AddInStock = txtConsigneeName.Text.ToString();
                // Encodes the party choice as 1 consignor, 2 consignee and 3 transporter. If no
                // button is checked, AgentCommPer is left unchanged.
                if (rdConsignor.Checked == true)
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = 1;
                }
                else if (rdConsignee.Checked == true)
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = 2;
                }
                else if (rdTransporter.Checked == true)
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = 3;
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the single record matching Id and reads only its first row. An empty result throws
        /// on Rows[0], and the catch then shows and logs the error while the controls keep their
        /// designer values.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                Weldano.InvoiceFilter objInvoiceFilter = new Weldano.InvoiceFilter();
                DataTable loDt1 = new DataTable();
                objInvoiceFilter.EditId = Id;
                objInvoiceFilter.OrderByFlag = "";
                ObjOrderDL.ReadALL_SalesOrder_CALRIVIO(objInvoiceFilter, ref loDt1);
                ObjInvoice.MacId__IM_MacId = int.Parse(loDt1.Rows[0]["IM_MacId"].ToString());
                ObjInvoice.Id__IM_Id = long.Parse(loDt1.Rows[0]["IM_Id"].ToString());
                txtid.Text = ObjInvoice.Id__IM_Id.ToString();
                this.txtInvoiceNo.Text = loDt1.Rows[0]["IM_InvoiceNo"].ToString();
                // Setting dtpDate raises dtpDate_ValueChanged, which copies this date into
                // dtpLrDate. The stored LR date must therefore be assigned afterwards, or it would
                // be overwritten.
                this.dtpDate.Value = DateTime.Parse(loDt1.Rows[0]["IM_Date"].ToString());
                alstCustomer.SelId = int.Parse(loDt1.Rows[0]["IM_CustId"].ToString());
                alstCustomer.SelText = loDt1.Rows[0]["CustName"].ToString();
                txtLrNo.Text = loDt1.Rows[0]["IM_LRNo"].ToString();
                dtpLrDate.Value = DateTime.Parse(loDt1.Rows[0]["IM_LRDate"].ToString());
                txtConsignorAdd.Text = loDt1.Rows[0]["IM_Previous"].ToString();
                txtConsignorName.Text = loDt1.Rows[0]["IM_Next"].ToString();
                txtConsigneeAdd.Text = loDt1.Rows[0]["IM_PaymentRemarks"].ToString();
                txtConsigneeName.Text = loDt1.Rows[0]["IM_AddInStock"].ToString();
                // Comparing as a double lets a stored "2.00" match 2. A value outside 1 to 3
                // leaves all three buttons unchecked.
                if (Convert.ToDouble(loDt1.Rows[0]["IM_AgentCommPer"].ToString()) == 1)
                {
                    rdConsignor.Checked = true;
                }
                if (Convert.ToDouble(loDt1.Rows[0]["IM_AgentCommPer"].ToString()) == 2)
                {
                    rdConsignee.Checked = true;
                }
                if (Convert.ToDouble(loDt1.Rows[0]["IM_AgentCommPer"].ToString()) == 3)
                {
                    rdTransporter.Checked = true;
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The update runs only when a customer text is present. A return value above zero counts
        /// as success, which clears the controls and closes the form. Any other value shows nothing
        /// and keeps the form open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Set_DataObject();
                // Set_DataObject has already warned and skipped the copy in this case; this check
                // stops the update from running on that partly filled object.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }
               long ret =  ObjOrderDL.UPdate_LRNo_Invoice_CALRIVIO(ObjInvoice);
               if (ret > 0)
               {
                   MessageBox.Show("Lr No Successfully Updated ");
                   AmiTheme.ClearFormControls(this);
                   this.Close();
               }
                    Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmUpdateLRNoCALRIVIO_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 13 is Enter. It is turned into a Tab so that Enter moves focus to the
                // next control.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtLrNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps the hidden LR date in step with the visible date, so a date change made here is
        /// saved as both Date and LRDate.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            dtpLrDate.Value = dtpDate.Value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The gb group, which holds the customer, the entry number, the date
        /// and the hidden id, is disabled, so only the LR number and the four consignor and
        /// consignee boxes can be edited. The three party radio buttons, the LR date picker and its
        /// label are hidden. The form has a fixed dialog border and opens centred on the screen.
        /// </summary>
        private void InitializeComponent()
        {
            this.alstCustomer = new ObbeNix.ObbeNix();
            this.dtpDate = new DateTimePicker();
            this.txtInvoiceNo = new TextBox();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label1 = new Label();
            this.gb = new GroupBox();
            this.txtid = new TextBox();
            this.gbMain = new GroupBox();
            this.pnlFooter = new Panel();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.gbWork = new GroupBox();
            this.label6 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.panel1 = new Panel();
            this.rdConsignor = new RadioButton();
            this.txtLrNo = new TextBox();
            this.label12 = new Label();
            this.rdTransporter = new RadioButton();
            this.label15 = new Label();
            this.rdConsignee = new RadioButton();
            this.dtpLrDate = new DateTimePicker();
            this.txtConsigneeName = new TextBox();
            this.txtConsigneeAdd = new TextBox();
            this.txtConsignorName = new TextBox();
            this.label49 = new Label();
            this.txtConsignorAdd = new TextBox();
            this.pnlHeader = new Panel();
            this.lblHeader = new Label();
            this.gb.SuspendLayout();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // alstCustomer
            // 
            this.alstCustomer.Location = new Point(308, 16);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.SelId = 0;
            this.alstCustomer.SelText = "";
            this.alstCustomer.SelText2 = "";
            this.alstCustomer.ShowDefault = false;
            this.alstCustomer.Size = new Size(353, 31);
            this.alstCustomer.TabIndex = 1;
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "dd/MM/yyyy - dddd";
            this.dtpDate.Format = DateTimePickerFormat.Custom;
            this.dtpDate.Location = new Point(478, 52);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new Size(183, 24);
            this.dtpDate.TabIndex = 4;
            this.dtpDate.ValueChanged += new EventHandler(this.dtpDate_ValueChanged);
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Enabled = false;
            this.txtInvoiceNo.Location = new Point(308, 53);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new Size(116, 24);
            this.txtInvoiceNo.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = Color.Purple;
            this.label5.Location = new Point(426, 54);
            this.label5.Name = "label5";
            this.label5.Size = new Size(47, 17);
            this.label5.TabIndex = 113;
            this.label5.Text = "Date:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = Color.Purple;
            this.label4.Location = new Point(216, 54);
            this.label4.Name = "label4";
            this.label4.Size = new Size(81, 17);
            this.label4.TabIndex = 110;
            this.label4.Text = "Entry No :";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.Purple;
            this.label1.Location = new Point(163, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(127, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Customer Name:";
            // 
            // gb
            // 
            this.gb.Controls.Add(this.txtid);
            this.gb.Controls.Add(this.alstCustomer);
            this.gb.Controls.Add(this.dtpDate);
            this.gb.Controls.Add(this.txtInvoiceNo);
            this.gb.Controls.Add(this.label5);
            this.gb.Controls.Add(this.label4);
            this.gb.Controls.Add(this.label1);
            this.gb.Enabled = false;
            this.gb.Location = new Point(37, 34);
            this.gb.Name = "gb";
            this.gb.Size = new Size(935, 86);
            this.gb.TabIndex = 1;
            this.gb.TabStop = false;
            // 
            // txtid
            // 
            this.txtid.Location = new Point(819, 16);
            this.txtid.Name = "txtid";
            this.txtid.Size = new Size(100, 24);
            this.txtid.TabIndex = 7;
            this.txtid.Visible = false;
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Location = new Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new Size(1019, 669);
            this.gbMain.TabIndex = 122;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Location = new Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new Size(1007, 43);
            this.pnlFooter.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = Color.Purple;
            this.btnSave.Location = new Point(415, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(95, 29);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = Color.Purple;
            this.btnCancel.Location = new Point(516, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(95, 29);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.label6);
            this.gbWork.Controls.Add(this.label3);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.panel1);
            this.gbWork.Controls.Add(this.txtConsigneeName);
            this.gbWork.Controls.Add(this.txtConsigneeAdd);
            this.gbWork.Controls.Add(this.txtConsignorName);
            this.gbWork.Controls.Add(this.gb);
            this.gbWork.Controls.Add(this.label49);
            this.gbWork.Controls.Add(this.txtConsignorAdd);
            this.gbWork.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.gbWork.ForeColor = Color.Purple;
            this.gbWork.Location = new Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new Size(1009, 560);
            this.gbWork.TabIndex = 0;
            this.gbWork.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label6.Location = new Point(205, 369);
            this.label6.Name = "label6";
            this.label6.Size = new Size(138, 17);
            this.label6.TabIndex = 174;
            this.label6.Text = "CONSIGNEE ADDRESS:";
            this.label6.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label3.Location = new Point(224, 319);
            this.label3.Name = "label3";
            this.label3.Size = new Size(119, 17);
            this.label3.TabIndex = 173;
            this.label3.Text = "CONSIGNEE NAME:";
            this.label3.TextAlign = ContentAlignment.MiddleRight;
            this.label3.Click += new EventHandler(this.label3_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label2.Location = new Point(202, 270);
            this.label2.Name = "label2";
            this.label2.Size = new Size(141, 17);
            this.label2.TabIndex = 172;
            this.label2.Text = "CONSIGNOR ADDRESS:";
            this.label2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.rdConsignor);
            this.panel1.Controls.Add(this.txtLrNo);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.rdTransporter);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.rdConsignee);
            this.panel1.Controls.Add(this.dtpLrDate);
            this.panel1.Location = new Point(345, 148);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(340, 56);
            this.panel1.TabIndex = 2;
            // 
            // rdConsignor
            // 
            this.rdConsignor.AutoSize = true;
            this.rdConsignor.Location = new Point(2, 30);
            this.rdConsignor.Name = "rdConsignor";
            this.rdConsignor.Size = new Size(97, 21);
            this.rdConsignor.TabIndex = 3;
            this.rdConsignor.TabStop = true;
            this.rdConsignor.Text = "CONSIGNOR";
            this.rdConsignor.UseVisualStyleBackColor = true;
            this.rdConsignor.Visible = false;
            // 
            // txtLrNo
            // 
            this.txtLrNo.Location = new Point(61, 3);
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Size = new Size(111, 24);
            this.txtLrNo.TabIndex = 1;
            this.txtLrNo.TextChanged += new EventHandler(this.txtLrNo_TextChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label12.ForeColor = Color.Purple;
            this.label12.Location = new Point(173, 6);
            this.label12.Name = "label12";
            this.label12.Size = new Size(40, 17);
            this.label12.TabIndex = 38;
            this.label12.Text = "Date:";
            this.label12.Visible = false;
            // 
            // rdTransporter
            // 
            this.rdTransporter.AutoSize = true;
            this.rdTransporter.Location = new Point(192, 29);
            this.rdTransporter.Name = "rdTransporter";
            this.rdTransporter.Size = new Size(111, 21);
            this.rdTransporter.TabIndex = 5;
            this.rdTransporter.TabStop = true;
            this.rdTransporter.Text = "TRANSPORTER";
            this.rdTransporter.UseVisualStyleBackColor = true;
            this.rdTransporter.Visible = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label15.ForeColor = Color.Purple;
            this.label15.Location = new Point(9, 6);
            this.label15.Name = "label15";
            this.label15.Size = new Size(51, 17);
            this.label15.TabIndex = 0;
            this.label15.Text = "L.R.No:";
            // 
            // rdConsignee
            // 
            this.rdConsignee.AutoSize = true;
            this.rdConsignee.Location = new Point(101, 30);
            this.rdConsignee.Name = "rdConsignee";
            this.rdConsignee.Size = new Size(94, 21);
            this.rdConsignee.TabIndex = 4;
            this.rdConsignee.TabStop = true;
            this.rdConsignee.Text = "CONSIGNEE";
            this.rdConsignee.UseVisualStyleBackColor = true;
            this.rdConsignee.Visible = false;
            // 
            // dtpLrDate
            // 
            this.dtpLrDate.CustomFormat = "dd/MM/yyyy";
            this.dtpLrDate.Format = DateTimePickerFormat.Custom;
            this.dtpLrDate.Location = new Point(211, 3);
            this.dtpLrDate.Name = "dtpLrDate";
            this.dtpLrDate.Size = new Size(88, 24);
            this.dtpLrDate.TabIndex = 2;
            this.dtpLrDate.Visible = false;
            // 
            // txtConsigneeName
            // 
            this.txtConsigneeName.Location = new Point(345, 314);
            this.txtConsigneeName.Name = "txtConsigneeName";
            this.txtConsigneeName.Size = new Size(340, 24);
            this.txtConsigneeName.TabIndex = 6;
            // 
            // txtConsigneeAdd
            // 
            this.txtConsigneeAdd.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.txtConsigneeAdd.Location = new Point(345, 339);
            this.txtConsigneeAdd.Multiline = true;
            this.txtConsigneeAdd.Name = "txtConsigneeAdd";
            this.txtConsigneeAdd.ScrollBars = ScrollBars.Both;
            this.txtConsigneeAdd.Size = new Size(340, 77);
            this.txtConsigneeAdd.TabIndex = 7;
            // 
            // txtConsignorName
            // 
            this.txtConsignorName.Location = new Point(345, 210);
            this.txtConsignorName.Name = "txtConsignorName";
            this.txtConsignorName.Size = new Size(340, 24);
            this.txtConsignorName.TabIndex = 4;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label49.Location = new Point(221, 214);
            this.label49.Name = "label49";
            this.label49.Size = new Size(122, 17);
            this.label49.TabIndex = 3;
            this.label49.Text = "CONSIGNOR NAME:";
            this.label49.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtConsignorAdd
            // 
            this.txtConsignorAdd.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.txtConsignorAdd.Location = new Point(345, 235);
            this.txtConsignorAdd.Multiline = true;
            this.txtConsignorAdd.Name = "txtConsignorAdd";
            this.txtConsignorAdd.ScrollBars = ScrollBars.Both;
            this.txtConsignorAdd.Size = new Size(340, 77);
            this.txtConsignorAdd.TabIndex = 5;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new Point(6, 12);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(1010, 25);
            this.pnlHeader.TabIndex = 122;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = Color.Turquoise;
            this.lblHeader.BorderStyle = BorderStyle.Fixed3D;
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 17F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = SystemColors.ControlLightLight;
            this.lblHeader.Location = new Point(378, 3);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(433, 20);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "LR FORM";
            this.lblHeader.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // frmUpdateLRNoCALRIVIO
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1029, 682);
            this.Controls.Add(this.gbMain);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "frmUpdateLRNoCALRIVIO";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "frmUpdateLRNoCALRIVIO";
            this.Load += new EventHandler(this.frmUpdateLRNoCALRIVIO_Load);
            this.KeyPress += new KeyPressEventHandler(this.frmUpdateLRNoCALRIVIO_KeyPress);
            this.gb.ResumeLayout(false);
            this.gb.PerformLayout();
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

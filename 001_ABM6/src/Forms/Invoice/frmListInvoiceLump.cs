/*
 * Declares the control fields, public state fields and disposal override for one part of a partial
 * Windows Forms form class. None of the fields has an initializer, so each starts at its type's
 * default until another part of the class assigns it. Dispose, the only method here, releases the
 * components container and then defers to the base Form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.Data.Common;
using System.Data.SqlClient;
namespace ABM_6.Forms.Invoice
{
	public partial class frmListInvoiceLump:Form
	{
		/// <summary>
		/// Windows Forms types are written with full names because the imported Excel interop
		/// namespace also defines types such as Button, Label, TextBox and CheckBox, and the short
		/// names would be ambiguous.
		/// </summary>
		private System.Windows.Forms.Panel pnlFooter;
		private System.Windows.Forms.Button btnFilter;
		private System.Windows.Forms.Panel pnlHeader;
		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.GroupBox gbWork;
		private System.Windows.Forms.GroupBox gbMain;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtInvoiceNo;
		private System.Windows.Forms.TextBox txtTransport;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtAmountTo;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtAmountFrom;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtLrNo;
		private System.Windows.Forms.CheckBox chkPrintPreview;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.ComboBox cmbCashCredit;
		private System.Windows.Forms.ComboBox cmbPaidType;
		private System.Windows.Forms.TextBox txtCity;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.CheckBox chkwithRate;
		private System.Windows.Forms.ComboBox cmbPrintList;
		private System.Windows.Forms.TextBox txtPaymentDays;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cmbsales;
		private System.Windows.Forms.Button btnSMSSeviceNew;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Button btnRCVD;
		private System.Windows.Forms.Button btnUpdateLRNo;
		private System.Windows.Forms.ComboBox cmbyesno;
		private System.Windows.Forms.DateTimePicker dtpDueDate;
		private System.Windows.Forms.Button BtnUpAComm;
		private System.Windows.Forms.TextBox txtAgnetCommPer;
		private System.Windows.Forms.Button btnGenerateComm;
		private AmisysPeriodL.AmisysPeriodL amPeriod;
		private System.Windows.Forms.ComboBox CmbUser;
		private ObbeNix.ObbeNixGrid alstFilter;
		private ObbeNix.ObbeNixGrid alstagent;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnPrintNew;
		private System.Windows.Forms.GroupBox gbWork1;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.CheckBox chkShowreference;
		private System.Windows.Forms.CheckBox chkshowLastyer;
		private System.Windows.Forms.CheckBox chkSelectAll;
		private System.Windows.Forms.TextBox txtSerch;
		private System.Windows.Forms.RadioButton rdwogeneomm;
		private System.Windows.Forms.RadioButton rdgeneomm;
		private System.Windows.Forms.RadioButton rdall;
		private System.Windows.Forms.CheckBox chkWithAddress;
		private System.Windows.Forms.Label label1;
		private ObbeNix.ObbeNix alstHaste;
		private System.Windows.Forms.TextBox txtDeliveryAt;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Button btnSelf;
		private System.Windows.Forms.CheckBox chkWithPymtDays;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label6;

		/// <summary>
		/// Public fields can be read and set by any code holding the form instance; until assigned,
		/// the numeric ones are zero and the strings and arrays are null.
		/// </summary>
		public long InvoiceId;
		public long GvId;
		public int UpdateId;
		public int intRow;
		public string DataField;
		public string DataValue;
		public string InvoiceType;
		public string Originaldup;
		public string UpdateFlag;
		public string[] itemType;
		public string[] ReportNameInvoice;
		string LogMessage;
		/// <summary>
		/// With no initializer, the DateTime fields hold DateTime.MinValue. Nothing in this code
		/// keeps them in step with the separate string fields strSDate and strEDate.
		/// </summary>
		public DateTime SDate;
		public DateTime EDate;
		public string strSDate;
		public string strEDate;
		/// <summary>
		/// Qualified with System.Data because Excel interop also has a DataTable type; the field is
		/// null until assigned.
		/// </summary>
		System.Data.DataTable dt;

		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			// Managed components are released only when disposing is true; on the finalizer path
			// they may already be finalized, so they are left alone.
			if (disposing) {
				// The container may never have been created, so it is checked before being
				// disposed.
				if (components != null) {
					components.Dispose();
				}
			}
			// The base call runs on both paths so the Form can release its own handle and child
			// controls.
			base.Dispose(disposing);
		}
		
    }
}

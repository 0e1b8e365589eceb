/*
 * Holds the form's webcam and stops its capture when button3 is clicked, provided a webcam object
 * has been assigned.
 */
using MySql.Data.MySqlClient;
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ObbeNix;
using Microsoft.Office.Interop.Excel;
using ABM6_Reports;
using System.Security.Cryptography;
using Excel = Microsoft.Office.Interop.Excel;
using ABM6_Invoice;

namespace ABM_6.Forms.Process
{
    public partial class frmJobworkInImageGARRERELNew : Form
    {
        /// <summary>
        /// Null until a WebCam is assigned to it, so code using it checks for null first.
        /// </summary>
        WebCam webcam;

        private void button3_Click(object sender, EventArgs e)
        {
            // Without this check, clicking before any webcam is assigned would throw a null
            // reference exception.
            if (webcam!=null)
            {
                webcam.Stop();
            }
        }
        private void txtid_TextChanged(object sender, EventArgs e)
        {

        }
    }
}

/*
 * Shows a Crystal report of compbalance rows for one class and division, filtered by balance. The
 * class, division and balance choice are read from the combo boxes of an open form named
 * SelectionCriteria, so that form must be open when this one loads. Each balance choice runs the
 * same steps with a different condition: fill a typed dataset, load the report file, bind the data
 * and show it. Closing only hides the form.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;

namespace FeeCollectionSystem
{
	public class CompReport : Form
	{
		private IContainer components = null;

		private SqlConnection scon;

		private SqlDataAdapter sdap;

		private ReportDocument rd;

		private CrystalReportViewer crystalReportViewer1;

		public CompReport()
		{
			InitializeComponent();
			scon = new SqlConnection(ConfigurationSettings.AppSettings["Constr"]);
		}

		private void CompReport_Load(object sender, EventArgs e)
		{
			// OpenForms returns null when no form with that name is open, and the member access
			// then throws. Controls[...] looks only at that form's direct children.
			string selectedClass = Application.OpenForms["SelectionCriteria"].Controls["comboBox1"].Text;
			string selectedDivision = Application.OpenForms["SelectionCriteria"].Controls["comboBox2"].Text;
			string selectedBalance = Application.OpenForms["SelectionCriteria"].Controls["comboBox4"].Text;
			// A balance text that matches none of the three choices leaves the viewer without a
			// report source.
			if (selectedBalance == "All")
			{
				// Because the connection is opened first, Fill leaves it open, and the Close at
				// the end of this branch closes it.
				scon.Open();
				sdap = new SqlDataAdapter("select * from compbalance where class=@class and division=@division order by class,division,rollno", scon);
				sdap.SelectCommand.Parameters.AddWithValue("@class", selectedClass);
				sdap.SelectCommand.Parameters.AddWithValue("@division", selectedDivision);
				rd = new ReportDocument();
				string startupPath = Application.StartupPath;
				// The report file is looked up above the "bin" folder. For example,
				// "D:\Fees\bin\Debug" becomes "D:\Fees\", so the file is
				// "D:\Fees\CompReport1.rpt". Without "bin" in the path, LastIndexOf returns -1 and
				// Substring throws.
				startupPath = startupPath.Substring(0, startupPath.LastIndexOf("bin"));
				rd.Load(startupPath + "CompReport1.rpt");
				DataSet1 dataSet = new DataSet1();
				// The table name given here has to match the typed dataset table that the report
				// reads when SetDataSource binds it.
				sdap.Fill(dataSet, "compbalance");
				rd.SetDataSource(dataSet);
				crystalReportViewer1.ReportSource = rd;
				scon.Close();
			}
			if (selectedBalance == "Nil")
			{
				scon.Open();
				// This query differs from the "All" one only by requiring balance=0.
				sdap = new SqlDataAdapter("select * from compbalance where class=@class and division=@division and balance=0 order by class,division,rollno", scon);
				sdap.SelectCommand.Parameters.AddWithValue("@class", selectedClass);
				sdap.SelectCommand.Parameters.AddWithValue("@division", selectedDivision);
				rd = new ReportDocument();
				string startupPath = Application.StartupPath;
				startupPath = startupPath.Substring(0, startupPath.LastIndexOf("bin"));
				rd.Load(startupPath + "CompReport1.rpt");
				DataSet1 dataSet = new DataSet1();
				sdap.Fill(dataSet, "compbalance");
				rd.SetDataSource(dataSet);
				crystalReportViewer1.ReportSource = rd;
				scon.Close();
			}
			if (selectedBalance == ">0")
			{
				scon.Open();
				// This query returns only rows whose balance is above zero.
				sdap = new SqlDataAdapter("select * from compbalance where class=@class and division=@division and balance>0 order by class,division,rollno", scon);
				sdap.SelectCommand.Parameters.AddWithValue("@class", selectedClass);
				sdap.SelectCommand.Parameters.AddWithValue("@division", selectedDivision);
				rd = new ReportDocument();
				string startupPath = Application.StartupPath;
				startupPath = startupPath.Substring(0, startupPath.LastIndexOf("bin"));
				rd.Load(startupPath + "CompReport1.rpt");
				DataSet1 dataSet = new DataSet1();
				sdap.Fill(dataSet, "compbalance");
				rd.SetDataSource(dataSet);
				crystalReportViewer1.ReportSource = rd;
				scon.Close();
			}
		}

		/// <summary>
		/// Load runs only before the first showing, so showing this hidden instance again keeps the
		/// report built then.
		/// </summary>
		private void CompReport_FormClosing(object sender, FormClosingEventArgs e)
		{
			Hide();
			e.Cancel = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CompReport));
			crystalReportViewer1 = new CrystalReportViewer();
			SuspendLayout();
			crystalReportViewer1.ActiveViewIndex = -1;
			crystalReportViewer1.BorderStyle = BorderStyle.FixedSingle;
			crystalReportViewer1.DisplayGroupTree = false;
			crystalReportViewer1.Dock = DockStyle.Fill;
			crystalReportViewer1.Location = new Point(0, 0);
			crystalReportViewer1.Name = "crystalReportViewer1";
			crystalReportViewer1.SelectionFormula = "";
			crystalReportViewer1.Size = new Size(600, 406);
			crystalReportViewer1.TabIndex = 0;
			crystalReportViewer1.ViewTimeSelectionFormula = "";
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(600, 406);
			Controls.Add(crystalReportViewer1);
			Icon = (Icon)resources.GetObject("$this.Icon");
			Name = "CompReport";
			Text = "CompReport";
			Load += new EventHandler(CompReport_Load);
			FormClosing += new FormClosingEventHandler(CompReport_FormClosing);
			ResumeLayout(false);
		}
	}
}

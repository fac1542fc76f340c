// Stand-in for Crystal Reports' viewer: no report layout is drawn; the rows of the report's data
// source are shown in a plain read-only grid.
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
	public class CrystalReportViewer : UserControl
	{
		private DataGridView grid = new DataGridView();

		private object reportSource;

		public int ActiveViewIndex { get; set; }

		public bool DisplayGroupTree { get; set; }

		public string SelectionFormula { get; set; }

		public string ViewTimeSelectionFormula { get; set; }

		public CrystalReportViewer()
		{
			grid.Name = "grid";
			grid.Dock = DockStyle.Fill;
			grid.ReadOnly = true;
			grid.AllowUserToAddRows = false;
			Controls.Add(grid);
		}

		public object ReportSource
		{
			get { return reportSource; }
			set
			{
				reportSource = value;
				ReportDocument rd = value as ReportDocument;
				grid.DataSource = rd == null || rd.DataSource == null ? null : rd.DataSource.Tables[0];
			}
		}
	}
}

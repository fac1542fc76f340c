// Stand-in for Crystal Reports' ReportDocument: it reads no .rpt and renders nothing; it keeps the
// report's file name and data source so that the stand-in viewer can show the rows.
using System.Data;

namespace CrystalDecisions.CrystalReports.Engine
{
	public class ReportDocument
	{
		internal string FileName;

		internal DataSet DataSource;

		public void Load(string filename)
		{
			FileName = filename;
		}

		public void SetDataSource(DataSet dataSet)
		{
			DataSource = dataSet;
		}
	}
}

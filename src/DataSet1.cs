using System.Data;

namespace FeeCollectionSystem
{
	/// <summary>
	/// The DataSet the computer fee report is designed against: it holds the report's table
	/// compbalance, whose columns come from the fill.
	/// </summary>
	public class DataSet1 : DataSet
	{
		public DataSet1()
		{
			DataSetName = "DataSet1";
			Tables.Add("compbalance");
		}
	}
}

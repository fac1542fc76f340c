/*
 * Seeds four compbalance rows and checks each balance filter chosen in SelectionCriteria. For 10G,
 * All lists every row, Nil lists the zero balances and >0 lists the positive one, in roll order.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FeeCollectionSystem.Tests
{
	public class CompReportTests : ProgramTest
	{
		[Fact]
		public void ReportShowsTheStudentsOfEachBalanceFilter()
		{
			Sql("insert into compbalance values ('10','G',1,'Asha',3000,3000,0); insert into compbalance values ('10','G',2,'Ravi',3000,1000,2000); insert into compbalance values ('10','G',3,'Mina',3000,3000,0); insert into compbalance values ('10','H',1,'Nina',3000,0,3000)");
			Form criteria = Open("compReportToolStripMenuItem", "SelectionCriteria");
			// Index 9 is class 10, and index 6 of its divisions A–H is G, so Nina in 10H must
			// never appear.
			Find<ComboBox>(criteria, "comboBox1").SelectedIndex = 9;
			Find<ComboBox>(criteria, "comboBox2").SelectedIndex = 6;
			ComboBox balance = Find<ComboBox>(criteria, "comboBox4");

			foreach (string[] filter in new[] { new[] { "All", "Asha", "Ravi", "Mina" }, new[] { "Nil", "Asha", "Mina" }, new[] { ">0", "Ravi" } })
			{
				balance.SelectedItem = filter[0];
				Click(criteria, "SHOW");
				// Each SHOW makes a new CompReport, so the last one opened is taken.
				Form report = Application.OpenForms.Cast<Form>().Last(form => form.Name == "CompReport");
				DataGridView grid = Find<DataGridView>(report, "grid");
				Assert.Equal(filter.Skip(1), grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells["name"].Value));
			}
		}
	}
}

/*
 * Tests the Vikas Nidhi balance screen by opening it from its menu item, picking a class and
 * division, clicking SHOW, and then checking the grid rows or the messages shown.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FeeCollectionSystem.Tests
{
	public class VikasNidhiBalanceTests : ProgramTest
	{
		private Form Show(int cls, int division)
		{
			Form form = Open("vikasNidhiBalanceToolStripMenuItem", "VikasNidhiBalance");
			// Class numbers start at one, so class 4 selects index 3.
			Find<ComboBox>(form, "comboBox1").SelectedIndex = cls - 1;
			Find<ComboBox>(form, "comboBox2").SelectedIndex = division;
			Click(form, "SHOW");
			return form;
		}

		[Fact]
		public void ShowListsTheChosenClassAndDivision()
		{
			Sql("insert into vnbalance values ('4','B',2,'Ravi',250,100,150); insert into vnbalance values ('4','B',1,'Asha',250,250,0); insert into vnbalance values ('4','C',1,'Mina',250,0,250)");
			DataGridView grid = Find<DataGridView>(Show(4, 1), "dataGridView1");

			// The 'C' row is left out, and Asha comes before Ravi even though Ravi was inserted
			// first.
			Assert.Equal(new[] { "Asha|0", "Ravi|150" }, grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells["name"].Value + "|" + row.Cells["balance"].Value));
		}

		[Fact]
		public void ShowAsksForAChoiceAndTellsWhenThereAreNoRows()
		{
			Form form = Open("vikasNidhiBalanceToolStripMenuItem", "VikasNidhiBalance");
			// With nothing selected, this click should only give the selection prompt.
			Click(form, "SHOW");
			form = Show(3, 3);

			Assert.Equal(new[] { "Please select Class and Division.", "Sorry Records doesn't exist for 3D" }, Messages);
			// Division index 3 has no rows, so the test expects panel2 to stay hidden.
			Assert.False(Find<Panel>(form, "panel2").Visible);
		}
	}
}

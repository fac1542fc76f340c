/*
 * Tests the class-wise fee window against feemaster, whose rows are read back as
 * class|totalcompfee|totalvnfee. The tests cover one zero row per class being added when the table
 * is empty, edited cells being submitted to their own class, and bad amounts being refused in a
 * cell.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FeeCollectionSystem.Tests
{
	public class ClassWiseFeeTests : ProgramTest
	{
		private DataGridView OpenOnEmptyFeemaster(out Form form)
		{
			Sql("delete from feemaster");
			form = Open("classWiseFeeToolStripMenuItem", "ClassWiseFee");
			return Find<DataGridView>(form, "dataGridView1");
		}

		[Fact]
		public void SeedsAnEmptyFeemasterAndSubmitsEditedFees()
		{
			Form form;
			DataGridView grid = OpenOnEmptyFeemaster(out form);
			Assert.Equal(10, grid.Rows.Count);
			Assert.Equal(new[] { "1|0|0", "2|0|0", "3|0|0", "4|0|0", "5|0|0", "6|0|0", "7|0|0", "8|0|0", "9|0|0", "10|0|0" }, Sql("select * from feemaster"));

			Type(grid, 4, "totalcompfee", "3000");
			Type(grid, 4, "totalvnfee", "250");
			Click(form, "SUBMIT");

			Assert.Equal(new[] { "Record has updated" }, Messages);
			Assert.Equal(new[] { "5|3000|250" }, Sql("select * from feemaster where class=@p0", "5"));
		}

		[Fact]
		public void SubmitWritesEachRowToItsOwnClassAndABlankFeeAsZero()
		{
			// Rows go in as '1', '10', '2', and class 1 has a null fee. Grid row 1 is class 10, so
			// its 5000 must land on '10' and not on '2', while the null comes back as 0.
			Sql("delete from feemaster; insert into feemaster values ('1',null,0); insert into feemaster values ('10',0,0); insert into feemaster values ('2',0,0)");
			Form form = Open("classWiseFeeToolStripMenuItem", "ClassWiseFee");
			Type(Find<DataGridView>(form, "dataGridView1"), 1, "totalcompfee", "5000");
			Click(form, "SUBMIT");

			Assert.Equal("Record has updated", Messages.Last());
			Assert.Equal(new[] { "1|0|0", "10|5000|0", "2|0|0" }, Sql("select * from feemaster"));
		}

		[Fact]
		public void RefusesANonNumericOrNegativeFee()
		{
			Form form;
			DataGridView grid = OpenOnEmptyFeemaster(out form);
			// Both inputs must leave the cell at its seeded 0; only the negative one is checked
			// for a message.
			Type(grid, 5, "totalcompfee", "abc");
			Assert.Equal(0, grid.Rows[5].Cells["totalcompfee"].Value);
			Type(grid, 5, "totalcompfee", "-5");
			Assert.Equal("Amount should not be less than 0", Messages.Last());
			Assert.Equal(0, grid.Rows[5].Cells["totalcompfee"].Value);
		}
	}
}

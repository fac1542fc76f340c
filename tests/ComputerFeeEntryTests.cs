/*
 * Tests the computer fee entry window: choosing a class and division, loading rows with SHOW,
 * submitting payments into compdetail and compbalance, adding and deleting records, and refusing
 * bad amounts. Each test seeds its own class and division, because all tests share one database
 * for the run and rows left by other tests would change the asserted counts.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace FeeCollectionSystem.Tests
{
	public class ComputerFeeEntryTests : ProgramTest
	{
		/// <summary>
		/// A class fee of 3000; in the division, Asha (roll 1) has records 1 and 2, Ravi (roll 2)
		/// record 1.
		/// </summary>
		private static void Seed(string cls, string division)
		{
			// Deleting first keeps a single feemaster row for the class even when the same class
			// is seeded again later in the run.
			Sql("delete from feemaster where class=@p0; insert into feemaster values (@p0,3000,0)", cls);
			Sql("insert into compdetail values (@p0,@p1,1,'Asha','',null,0,1); insert into compdetail values (@p0,@p1,1,'Asha','',null,0,2); insert into compdetail values (@p0,@p1,2,'Ravi','',null,0,1); insert into compbalance values (@p0,@p1,1,'Asha',0,0,0); insert into compbalance values (@p0,@p1,2,'Ravi',0,0,0)", cls, division);
		}

		private Form Choose(int cls, int division)
		{
			Form form = Open("computerFeeEntryToolStripMenuItem", "ComputerFeeEntry");
			// Picking the class rebuilds the division list, so the division is set after it; the
			// class index is the class minus 1.
			Find<ComboBox>(form, "comboBox1").SelectedIndex = cls - 1;
			Find<ComboBox>(form, "comboBox2").SelectedIndex = division;
			return form;
		}

		private DataGridView Show(Form form)
		{
			Click(form, "SHOW");
			return Find<DataGridView>(form, "dataGridView1");
		}

		[Fact]
		public void ShowsTheRowsAndSubmitsPaymentsIntoCompdetailAndCompbalance()
		{
			Seed("6", "B");
			Form form = Choose(6, 1);
			Assert.Equal("ABCDEF", string.Concat(Find<ComboBox>(form, "comboBox2").Items.Cast<char>()));
			// The class fee from feemaster shows as soon as the class is picked.
			Assert.Equal("3000", Find<TextBox>(form, "textBox1").Text);
			DataGridView grid = Show(form);
			// One grid row per compdetail record: two for Asha, one for Ravi.
			Assert.Equal(3, grid.Rows.Count);

			string[] paid = { "1000", "500", "3000" };
			for (int i = 0; i < 3; i++)
			{
				Type(grid, i, "receiptno", "R" + i);
				Type(grid, i, "date", "12/0" + (i + 1) + "/2026");
				Type(grid, i, "paidfee", paid[i]);
			}
			Click(form, "SUBMIT");

			Assert.Equal(new[] { "1|R0|1000|1", "1|R1|500|2", "2|R2|3000|1" }, Sql("select rollno,receiptno,paidfee,records from compdetail where class=@p0 and division=@p1 order by rollno,records", "6", "B"));
			Assert.Equal(new[] { "12/01/2026", "12/02/2026", "12/03/2026" }, Sql("select date from compdetail where class=@p0 order by date", "6").Select(d => d.Substring(0, 10)));
			// Roll 1 paid 1000 and 500 over its two records, so its balance row sums them: 3000 −
			// 1500 = 1500. Roll 2 paid 3000 and owes 0.
			Assert.Equal(new[] { "1|3000|1500|1500", "2|3000|3000|0" }, Sql("select rollno,totalfee,totalpaidfee,balance from compbalance where class=@p0 and division=@p1 order by rollno", "6", "B"));
		}

		[Fact]
		public void SubmitKeepsEachRecordsOwnDateOrNone()
		{
			Seed("8", "B");
			Form form = Choose(8, 1);
			Type(Show(form), 0, "date", "12/04/2026");
			Click(form, "SUBMIT");
			// After the first submit only record 2 of roll 1 lacks a date. After every date is
			// cleared and only row 1 is typed, only record 1 lacks one, so each grid row writes
			// its own date.
			Assert.Equal(new[] { "2" }, Sql("select records from compdetail where class=@p0 and division=@p1 and rollno=1 and date is null", "8", "B"));

			Sql("update compdetail set date=null where class=@p0", "8");
			Type(Show(form), 1, "date", "12/05/2026");
			Click(form, "SUBMIT");
			Assert.Equal(new[] { "1" }, Sql("select records from compdetail where class=@p0 and division=@p1 and rollno=1 and date is null", "8", "B"));
		}

		[Fact]
		public void SubmitRefusedByTheDatabaseCanBeTriedAgain()
		{
			Seed("8", "C");
			Form form = Choose(8, 2);
			DataGridView grid = Show(form);
			Type(grid, 2, "receiptno", new string('R', 21));
			// A 21-character receipt number is refused by the database. SHOW then reloads the
			// grid, and the corrected submit must succeed.
			Assert.Throws<SqlException>(() => Click(form, "SUBMIT"));

			grid = Show(form);
			Type(grid, 2, "receiptno", "R2");
			Click(form, "SUBMIT");
			Assert.Equal(new[] { "R2" }, Sql("select receiptno from compdetail where class=@p0 and division=@p1 and rollno=2", "8", "C"));
		}

		[Fact]
		public void RegainingFocusKeepsTheChoiceWhileTheGridIsShown()
		{
			Seed("7", "E");
			Form form = Choose(7, 4);
			DataGridView grid = Show(form);
			// Calls the protected OnActivated, as when the window regains focus; the choice and
			// the shown grid must survive, so AddNewRow still adds to 7E.
			typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { EventArgs.Empty });
			// Row 2 is Ravi, roll 2, record 1, so his next record is 2.
			grid.CurrentCell = grid.Rows[2].Cells[0];
			Click(form, "AddNewRow");

			Assert.Equal(new[] { "1|1", "1|2", "2|1", "2|2" }, Sql("select rollno,records from compdetail where class=@p0 and division=@p1 order by rollno,records", "7", "E"));
		}

		[Fact]
		public void AddNewRecordGivesTheCurrentStudentTheNextRecord()
		{
			Seed("7", "C");
			Form form = Choose(7, 2);
			DataGridView grid = Show(form);
			// Row 0 is Asha, roll 1; she gets record 3 after her records 1 and 2.
			grid.CurrentCell = grid.Rows[0].Cells[0];
			Click(form, "AddNewRow");

			Assert.Equal(new[] { "1|1", "1|2", "1|3", "2|1" }, Sql("select rollno,records from compdetail where class=@p0 and division=@p1 order by rollno,records", "7", "C"));
			Assert.Equal(4, grid.Rows.Count);
		}

		[Fact]
		public void DeleteRecordRemovesTheCurrentRow()
		{
			Seed("7", "D");
			Form form = Choose(7, 3);
			DataGridView grid = Show(form);
			// Row 1 is Asha's record 2, the one expected to go.
			grid.CurrentCell = grid.Rows[1].Cells[0];
			Click(form, "DeleteRecord");

			Assert.Equal(new[] { "One Record is deleted successfully" }, Messages);
			Assert.Equal(new[] { "1|1", "2|1" }, Sql("select rollno,records from compdetail where class=@p0 and division=@p1 order by rollno,records", "7", "D"));
			Assert.Equal(2, grid.Rows.Count);
		}

		[Fact]
		public void AClassWithNoFeeYetShowsAFeeOfZero()
		{
			Sql("delete from feemaster where class=@p0", "10");
			// With no feemaster row for class 10, the fee box shows 0.
			Assert.Equal("0", Find<TextBox>(Choose(10, 0), "textBox1").Text);
		}

		[Fact]
		public void ShowAsksForAChoiceAndTellsWhenThereAreNoRows()
		{
			Seed("8", "A");
			Form form = Open("computerFeeEntryToolStripMenuItem", "ComputerFeeEntry");
			// SHOW before any choice must only ask for one.
			Click(form, "SHOW");
			// Index 7 of class 8's divisions is H, which has no rows, so the grid panel must stay
			// hidden.
			form = Choose(8, 7);
			Show(form);

			Assert.Equal(new[] { "Please select Class and Division.", "Sorry! Records doesn't exist for 8H.\nFirst fill the Records in StudentRecordEntry Form" }, Messages);
			Assert.False(Find<Panel>(form, "panel2").Visible);
		}

		[Fact]
		public void RefusesAPaidFeeAboveTheClassFeeOrBelowZeroAndCancelSavesNothing()
		{
			Seed("9", "A");
			Form form = Choose(9, 0);
			DataGridView grid = Show(form);
			// 3000 is the seeded class fee, so 3001 is one over the limit; both refusals leave the
			// cell at 0.
			Type(grid, 2, "paidfee", "3001");
			Type(grid, 2, "paidfee", "-1");
			Assert.Equal(new[] { "Amount should not be greater than 3000", "Amount should not be less than 0" }, Messages);
			Assert.Equal(0, grid.Rows[2].Cells["paidfee"].Value);

			Type(grid, 2, "paidfee", "100");
			// CANCEL must hide the grid panel, re-enable the choice panel and write nothing, so
			// the typed 100 never reaches compdetail.
			Click(form, "CANCEL");
			Assert.False(Find<Panel>(form, "panel2").Visible);
			Assert.True(Find<Panel>(form, "panel1").Enabled);
			Assert.Equal(new[] { "0", "0", "0" }, Sql("select paidfee from compdetail where class=@p0", "9"));
		}
	}
}

/*
 * For each menu item, checks that its window opens visible and hides on Close, and that clicking
 * again shows the very same Form instance.
 */
using System.Windows.Forms;
using Xunit;

namespace FeeCollectionSystem.Tests
{
	public class MainFormTests : ProgramTest
	{
		[Fact]
		public void MenuShowsEachWindowAndTheSameOneAfterItIsClosed()
		{
			string[,] entries =
			{
				{ "classWiseFeeToolStripMenuItem", "ClassWiseFee" },
				{ "computerFeeEntryToolStripMenuItem", "ComputerFeeEntry" },
				{ "vikasNidhiBalanceToolStripMenuItem", "VikasNidhiBalance" },
				{ "compReportToolStripMenuItem", "SelectionCriteria" },
			};
			for (int i = 0; i < entries.GetLength(0); i++)
			{
				Form form = Open(entries[i, 0], entries[i, 1]);
				Assert.True(form.Visible);
				form.Close();
				Assert.False(form.Visible);
				// Assert.Same proves reuse: Close left the window undisposed, and the menu showed
				// it again.
				Assert.Same(form, Open(entries[i, 0], entries[i, 1]));
				Assert.True(form.Visible);
			}
		}
	}
}

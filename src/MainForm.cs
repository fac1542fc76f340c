/*
 * Builds the application window with a four-item menu strip and wires each item's Click to show
 * one of four child windows. The handlers only call Show, so a visible window stays as it is and a
 * hidden one reappears with its controls as they were left.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FeeCollectionSystem
{
	/// <summary>
	/// Main window: its menu shows each window. The windows hide on close, so each is created
	/// once and the same instance is shown again.
	/// </summary>
	public class MainForm : Form
	{
		private IContainer components = null;

		/// <summary>
		/// All four windows are built when MainForm is constructed, not on the first click; their
		/// Load handlers still wait for their first Show.
		/// </summary>
		private ClassWiseFee cwf = new ClassWiseFee();

		private ComputerFeeEntry cfe = new ComputerFeeEntry();

		private VikasNidhiBalance vnb = new VikasNidhiBalance();

		private SelectionCriteria sc = new SelectionCriteria();

		private MenuStrip menuStrip1;

		private ToolStripMenuItem classWiseFeeToolStripMenuItem;

		private ToolStripMenuItem computerFeeEntryToolStripMenuItem;

		private ToolStripMenuItem vikasNidhiBalanceToolStripMenuItem;

		private ToolStripMenuItem compReportToolStripMenuItem;

		public MainForm()
		{
			InitializeComponent();
		}

		private void classWiseFeeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			cwf.Show();
		}

		private void computerFeeEntryToolStripMenuItem_Click(object sender, EventArgs e)
		{
			cfe.Show();
		}

		private void vikasNidhiBalanceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			vnb.Show();
		}

		private void compReportToolStripMenuItem_Click(object sender, EventArgs e)
		{
			sc.Show();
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
			menuStrip1 = new MenuStrip();
			classWiseFeeToolStripMenuItem = new ToolStripMenuItem();
			computerFeeEntryToolStripMenuItem = new ToolStripMenuItem();
			vikasNidhiBalanceToolStripMenuItem = new ToolStripMenuItem();
			compReportToolStripMenuItem = new ToolStripMenuItem();
			menuStrip1.SuspendLayout();
			SuspendLayout();
			menuStrip1.Items.AddRange(new ToolStripItem[] { classWiseFeeToolStripMenuItem, computerFeeEntryToolStripMenuItem, vikasNidhiBalanceToolStripMenuItem, compReportToolStripMenuItem });
			menuStrip1.Location = new Point(0, 0);
			menuStrip1.Name = "menuStrip1";
			menuStrip1.Size = new Size(600, 24);
			menuStrip1.TabIndex = 0;
			classWiseFeeToolStripMenuItem.Name = "classWiseFeeToolStripMenuItem";
			classWiseFeeToolStripMenuItem.Text = "Class Wise Fee";
			classWiseFeeToolStripMenuItem.Click += new EventHandler(classWiseFeeToolStripMenuItem_Click);
			computerFeeEntryToolStripMenuItem.Name = "computerFeeEntryToolStripMenuItem";
			computerFeeEntryToolStripMenuItem.Text = "Computer Fee Entry";
			computerFeeEntryToolStripMenuItem.Click += new EventHandler(computerFeeEntryToolStripMenuItem_Click);
			vikasNidhiBalanceToolStripMenuItem.Name = "vikasNidhiBalanceToolStripMenuItem";
			vikasNidhiBalanceToolStripMenuItem.Text = "Vikas Nidhi Balance";
			vikasNidhiBalanceToolStripMenuItem.Click += new EventHandler(vikasNidhiBalanceToolStripMenuItem_Click);
			compReportToolStripMenuItem.Name = "compReportToolStripMenuItem";
			compReportToolStripMenuItem.Text = "Computer Fee Report";
			compReportToolStripMenuItem.Click += new EventHandler(compReportToolStripMenuItem_Click);
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(600, 400);
			Controls.Add(menuStrip1);
			MainMenuStrip = menuStrip1;
			Name = "MainForm";
			Text = "FeeCollectionSystem";
			menuStrip1.ResumeLayout(false);
			menuStrip1.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}

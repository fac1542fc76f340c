/*
 * Lets the user pick a class from 1 to 10, a division that depends on the class, and a balance
 * filter, then opens a new report window for each SHOW click. The class list is filled on Load.
 * Each class change rebuilds the division list, which drops any earlier division choice.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FeeCollectionSystem
{
	/// <summary>
	/// Picks the class, division and balance filter of the computer fee report. CompReport reads
	/// comboBox1, comboBox2 and comboBox4 from this form, so they sit directly on it.
	/// </summary>
	public class SelectionCriteria : Form
	{
		private IContainer components = null;

		private Label label1;

		private Label label3;

		private Label label4;

		private ComboBox comboBox1;

		private ComboBox comboBox2;

		private ComboBox comboBox4;

		private Button SHOW;

		public SelectionCriteria()
		{
			InitializeComponent();
		}

		private void SelectionCriteria_Load(object sender, EventArgs e)
		{
			for (int i = 1; i < 11; i++)
			{
				comboBox1.Items.Add(i);
			}
		}

		/// <summary>
		/// The same division rule as the other forms: class 1 gets A–C, 2–4 get A–D, 5 gets A–E,
		/// 6–7 get A–F and 8–10 get A–H.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			comboBox2.Items.Clear();
			// The letter at the class's index is its last division: class 6 has index 5, which
			// gives 'F', so the six chars 'A' to 'F' are added as items.
			for (char c = 'A'; c <= "CDDDEFFHHH"[comboBox1.SelectedIndex]; c++)
			{
				comboBox2.Items.Add(c);
			}
		}

		/// <summary>
		/// A new report each time, since a report reads this form's choices only when it loads.
		/// </summary>
		private void SHOW_Click(object sender, EventArgs e)
		{
			CompReport cr = new CompReport();
			cr.Show();
		}

		private void SelectionCriteria_FormClosing(object sender, FormClosingEventArgs e)
		{
			Hide();
			// Cancelling keeps the form undisposed, so MainForm's single instance can be shown
			// again.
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectionCriteria));
			label1 = new Label();
			label3 = new Label();
			label4 = new Label();
			comboBox1 = new ComboBox();
			comboBox2 = new ComboBox();
			comboBox4 = new ComboBox();
			SHOW = new Button();
			SuspendLayout();
			label1.AutoSize = true;
			label1.Font = new Font("Comic Sans MS", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			label1.Location = new Point(20, 20);
			label1.Name = "label1";
			label1.Size = new Size(59, 21);
			label1.TabIndex = 9;
			label1.Text = "Class :";
			label3.AutoSize = true;
			label3.Font = new Font("Comic Sans MS", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			label3.Location = new Point(20, 55);
			label3.Name = "label3";
			label3.Size = new Size(77, 21);
			label3.TabIndex = 11;
			label3.Text = "Division :";
			label4.AutoSize = true;
			label4.Font = new Font("Comic Sans MS", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			label4.Location = new Point(20, 90);
			label4.Name = "label4";
			label4.Size = new Size(77, 21);
			label4.TabIndex = 12;
			label4.Text = "Balance :";
			comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox1.FormattingEnabled = true;
			comboBox1.Location = new Point(110, 20);
			comboBox1.Name = "comboBox1";
			comboBox1.Size = new Size(83, 21);
			comboBox1.TabIndex = 13;
			comboBox1.SelectedIndexChanged += new EventHandler(comboBox1_SelectedIndexChanged);
			comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox2.FormattingEnabled = true;
			comboBox2.Location = new Point(110, 55);
			comboBox2.Name = "comboBox2";
			comboBox2.Size = new Size(83, 21);
			comboBox2.TabIndex = 14;
			comboBox4.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox4.FormattingEnabled = true;
			comboBox4.Items.AddRange(new object[] { "All", "Nil", ">0" });
			comboBox4.Location = new Point(110, 90);
			comboBox4.Name = "comboBox4";
			comboBox4.Size = new Size(83, 21);
			comboBox4.TabIndex = 15;
			SHOW.Location = new Point(110, 130);
			SHOW.Name = "SHOW";
			SHOW.Size = new Size(87, 27);
			SHOW.TabIndex = 16;
			SHOW.Text = "SHOW";
			SHOW.UseVisualStyleBackColor = true;
			SHOW.Click += new EventHandler(SHOW_Click);
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
			BackgroundImageLayout = ImageLayout.Stretch;
			ClientSize = new Size(300, 180);
			Controls.Add(SHOW);
			Controls.Add(comboBox4);
			Controls.Add(comboBox2);
			Controls.Add(comboBox1);
			Controls.Add(label4);
			Controls.Add(label3);
			Controls.Add(label1);
			Icon = (Icon)resources.GetObject("$this.Icon");
			Name = "SelectionCriteria";
			Text = "SelectionCriteria";
			Load += new EventHandler(SelectionCriteria_Load);
			FormClosing += new FormClosingEventHandler(SelectionCriteria_FormClosing);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}

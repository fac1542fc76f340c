/*
 * Lets the user pick a class and division, then lists the matching vnbalance rows in a read-only
 * grid. Classes 1 to 10 are added on load and re-added after clearing whenever visibility changes.
 * Picking a class refills the division list with letters, and how many letters depends on the
 * class's index. Show queries with both selections as parameters and shows the grid panel only
 * when rows come back. Closing hides the form and resets both panels.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace FeeCollectionSystem
{
	public class VikasNidhiBalance : Form
	{
		private IContainer components = null;

		/// <summary>
		/// The connection is built once from the "Constr" app setting. Fill opens and closes it for
		/// each query.
		/// </summary>
		private SqlConnection scon = new SqlConnection(ConfigurationSettings.AppSettings["Constr"]);

		private Panel panel2;

		private DataGridView dataGridView1;

		private Panel panel1;

		private Button SHOW;

		private ComboBox comboBox2;

		private ComboBox comboBox1;

		private Label label3;

		private Label label1;

		private DataSet ds;

		private string cmd2;

		private SqlDataAdapter sdap;

		public VikasNidhiBalance()
		{
			InitializeComponent();
		}

		private void VikasNidhiBalance_Load(object sender, EventArgs e)
		{
			for (int i = 1; i < 11; i++)
			{
				comboBox1.Items.Add(i);
			}
		}

		private void SHOW_Click(object sender, EventArgs e)
		{
			try
			{
				// SelectedItem is null until the user picks a value, so ToString throws here and
				// the first catch below shows the prompt instead.
				if (!(comboBox1.SelectedItem.ToString() == "") && !(comboBox2.SelectedItem.ToString() == ""))
				{
					ds = new DataSet();
					cmd2 = "select * from vnbalance where class=@class and division=@division order by rollno";
					sdap = new SqlDataAdapter(cmd2, scon);
					// With DropDownList style, Text is the selected item's text, for example "3"
					// for class 3 and "B" for division B.
					sdap.SelectCommand.Parameters.AddWithValue("@class", comboBox1.Text);
					sdap.SelectCommand.Parameters.AddWithValue("@division", comboBox2.Text);
					ds.Clear();
					sdap.Fill(ds);
					if (ds.Tables[0].Rows.Count > 0)
					{
						panel2.Visible = true;
						dataGridView1.DataSource = ds.Tables[0];
					}
					else
					{
						// The class and division are joined with no separator, for example "3B".
						MessageBox.Show("Sorry Records doesn't exist for " + comboBox1.Text + comboBox2.Text);
						panel2.Visible = false;
					}
				}
			}
			catch (NullReferenceException)
			{
				MessageBox.Show("Please select Class and Division.");
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Hiding instead of closing keeps the instance. Re-enabling the selection panel and hiding
		/// the grid make the next showing start without an old result.
		/// </summary>
		private void VikasNidhiBalance_FormClosing(object sender, FormClosingEventArgs e)
		{
			Hide();
			e.Cancel = true;
			panel1.Enabled = true;
			panel2.Visible = false;
		}

		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Class index maps to divisions as follows: 0 (class 1) gives A–C; 1–3 give A–D; 4
			// gives A–E; 5–6 give A–F; 7–9 give A–H. Each upper bound is exclusive, so c < 'I'
			// stops at 'H'.
			if (comboBox1.SelectedIndex == 0)
			{
				// Clearing drops any division picked under the previous class, so Show needs a new
				// division selection.
				comboBox2.Items.Clear();
				for (char c = 'A'; c < 'D'; c++)
				{
					comboBox2.Items.Add(c);
				}
			}
			if (comboBox1.SelectedIndex == 1 || comboBox1.SelectedIndex == 2 || comboBox1.SelectedIndex == 3)
			{
				comboBox2.Items.Clear();
				for (char c = 'A'; c < 'E'; c++)
				{
					comboBox2.Items.Add(c);
				}
			}
			if (comboBox1.SelectedIndex == 4)
			{
				comboBox2.Items.Clear();
				for (char c = 'A'; c < 'F'; c++)
				{
					comboBox2.Items.Add(c);
				}
			}
			if (comboBox1.SelectedIndex == 5 || comboBox1.SelectedIndex == 6)
			{
				comboBox2.Items.Clear();
				for (char c = 'A'; c < 'G'; c++)
				{
					comboBox2.Items.Add(c);
				}
			}
			if (comboBox1.SelectedIndex == 7 || comboBox1.SelectedIndex == 8 || comboBox1.SelectedIndex == 9)
			{
				comboBox2.Items.Clear();
				for (char c = 'A'; c < 'I'; c++)
				{
					comboBox2.Items.Add(c);
				}
			}
		}

		/// <summary>
		/// This runs on every repaint of the panel and assumes the result has at least seven
		/// columns. With fewer columns, indexing them throws. Column 3 is aligned left, while the
		/// default style centers every cell.
		/// </summary>
		private void panel2_Paint(object sender, PaintEventArgs e)
		{
			dataGridView1.Columns[0].Width = 30;
			dataGridView1.Columns[1].Width = 40;
			dataGridView1.Columns[2].Width = 40;
			dataGridView1.Columns[4].Width = 50;
			dataGridView1.Columns[5].Width = 50;
			dataGridView1.Columns[6].Width = 50;
			dataGridView1.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
		}

		/// <summary>
		/// Runs each time the form is shown or hidden, not when it only regains focus, and refills
		/// classes 1–10 after clearing, so the list never doubles up and the division list stays
		/// empty until a class is picked again.
		/// </summary>
		private void VikasNidhiBalance_VisibleChanged(object sender, EventArgs e)
		{
			comboBox1.Items.Clear();
			comboBox2.Items.Clear();
			for (int i = 1; i < 11; i++)
			{
				comboBox1.Items.Add(i);
			}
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
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(VikasNidhiBalance));
			panel2 = new Panel();
			dataGridView1 = new DataGridView();
			panel1 = new Panel();
			SHOW = new Button();
			comboBox2 = new ComboBox();
			comboBox1 = new ComboBox();
			label3 = new Label();
			label1 = new Label();
			panel2.SuspendLayout();
			((ISupportInitialize)dataGridView1).BeginInit();
			panel1.SuspendLayout();
			SuspendLayout();
			panel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			panel2.BackColor = Color.FromArgb(224, 224, 224);
			panel2.BorderStyle = BorderStyle.Fixed3D;
			panel2.Controls.Add(dataGridView1);
			panel2.Location = new Point(14, 66);
			panel2.Name = "panel2";
			panel2.Size = new Size(647, 348);
			panel2.TabIndex = 5;
			panel2.Visible = false;
			panel2.Paint += new PaintEventHandler(panel2_Paint);
			dataGridView1.AllowUserToAddRows = false;
			dataGridView1.AllowUserToDeleteRows = false;
			dataGridView1.AllowUserToResizeColumns = false;
			dataGridView1.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.Font = new Font("Bell MT", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle1.ForeColor = Color.FromArgb(64, 0, 0);
			dataGridViewCellStyle1.SelectionBackColor = Color.Silver;
			dataGridViewCellStyle1.SelectionForeColor = Color.Navy;
			dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Sunken;
			dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = SystemColors.Window;
			dataGridViewCellStyle2.Font = new Font("Bell MT", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle2.ForeColor = Color.FromArgb(64, 0, 0);
			dataGridViewCellStyle2.SelectionBackColor = Color.Silver;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.MenuHighlight;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
			dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
			dataGridView1.ImeMode = ImeMode.Off;
			dataGridView1.Location = new Point(9, 3);
			dataGridView1.MultiSelect = false;
			dataGridView1.Name = "dataGridView1";
			dataGridView1.ReadOnly = true;
			dataGridView1.Size = new Size(621, 329);
			dataGridView1.TabIndex = 0;
			panel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			panel1.BackColor = Color.FromArgb(224, 224, 224);
			panel1.BorderStyle = BorderStyle.Fixed3D;
			panel1.Controls.Add(SHOW);
			panel1.Controls.Add(comboBox2);
			panel1.Controls.Add(comboBox1);
			panel1.Controls.Add(label3);
			panel1.Controls.Add(label1);
			panel1.Location = new Point(133, 7);
			panel1.Name = "panel1";
			panel1.Size = new Size(426, 53);
			panel1.TabIndex = 4;
			SHOW.Location = new Point(325, 12);
			SHOW.Name = "SHOW";
			SHOW.Size = new Size(87, 27);
			SHOW.TabIndex = 16;
			SHOW.Text = "SHOW";
			SHOW.UseVisualStyleBackColor = true;
			SHOW.Click += new EventHandler(SHOW_Click);
			comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox2.FormattingEnabled = true;
			comboBox2.Location = new Point(222, 18);
			comboBox2.Name = "comboBox2";
			comboBox2.Size = new Size(83, 21);
			comboBox2.TabIndex = 14;
			comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox1.FormattingEnabled = true;
			comboBox1.Location = new Point(58, 15);
			comboBox1.Name = "comboBox1";
			comboBox1.Size = new Size(83, 21);
			comboBox1.TabIndex = 13;
			comboBox1.SelectedIndexChanged += new EventHandler(comboBox1_SelectedIndexChanged);
			label3.AutoSize = true;
			label3.Font = new Font("Comic Sans MS", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			label3.Location = new Point(149, 16);
			label3.Margin = new Padding(5, 0, 5, 0);
			label3.Name = "label3";
			label3.Size = new Size(77, 21);
			label3.TabIndex = 11;
			label3.Text = "Division :";
			label1.AutoSize = true;
			label1.Font = new Font("Comic Sans MS", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			label1.Location = new Point(5, 15);
			label1.Margin = new Padding(5, 0, 5, 0);
			label1.Name = "label1";
			label1.Size = new Size(59, 21);
			label1.TabIndex = 9;
			label1.Text = "Class :";
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
			BackgroundImageLayout = ImageLayout.Stretch;
			ClientSize = new Size(674, 421);
			Controls.Add(panel2);
			Controls.Add(panel1);
			Icon = (Icon)resources.GetObject("$this.Icon");
			Name = "VikasNidhiBalance";
			Text = "VikasNidhiBalance";
			Load += new EventHandler(VikasNidhiBalance_Load);
			VisibleChanged += new EventHandler(VikasNidhiBalance_VisibleChanged);
			FormClosing += new FormClosingEventHandler(VikasNidhiBalance_FormClosing);
			panel2.ResumeLayout(false);
			((ISupportInitialize)dataGridView1).EndInit();
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			ResumeLayout(false);
		}
	}
}

/*
 * Shows the feemaster table in an editable grid and writes the edited fee amounts back one class
 * at a time. On load, if the table has no rows, it inserts classes 1 to 10 with both amounts 0 and
 * binds the refreshed table. The Submit handler sends one update per grid row and opens and closes
 * the shared connection around each command. Cell validation rejects negative or non-numeric
 * amounts in the two fee columns and hides the close box while an entry is bad. Closing only hides
 * the form.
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
	public class ClassWiseFee : Form
	{
		private IContainer components = null;

		private SqlConnection scon;

		private DataSet ds = new DataSet();

		private string cmd2;

		private SqlCommand cm1;

		private SqlDataAdapter sdap;

		private DataGridView dataGridView1;

		private Button SUBMIT;

		public ClassWiseFee()
		{
			InitializeComponent();
			scon = new SqlConnection(ConfigurationSettings.AppSettings["Constr"]);
		}

		private void ClassWiseFee_Load(object sender, EventArgs e)
		{
			// Fill opens the closed connection and closes it again. The first table exists even
			// when the query returns no rows, so checking its row count is enough to detect an
			// empty feemaster.
			sdap = new SqlDataAdapter("select * from feemaster", scon);
			ds = new DataSet();
			ds.Clear();
			sdap.Fill(ds);
			if (ds.Tables[0].Rows.Count < 1)
			{
				for (int i = 1; i < 11; i++)
				{
					// For example, i = 3 builds "insert into feemaster values ('3',0,0)". The
					// values go into the table's columns in their declared order.
					cmd2 = "insert into feemaster values ('" + i + "',0,0)";
					cm1 = new SqlCommand(cmd2, scon);
					// The connection is kept closed between uses, so each ExecuteNonQuery needs
					// its own Open and Close.
					scon.Open();
					cm1.ExecuteNonQuery();
					scon.Close();
					// The table is re-read after every insert, so after the tenth pass the grid is
					// bound to all ten seeded rows.
					sdap = new SqlDataAdapter("select * from feemaster", scon);
					ds = new DataSet();
					ds.Clear();
					sdap.Fill(ds);
					dataGridView1.DataSource = ds.Tables[0];
				}
			}
			else
			{
				dataGridView1.DataSource = ds.Tables[0];
			}
		}

		/// <summary>
		/// Enter is reported as handled, so it does nothing in the grid or the form. Every other
		/// key goes through normal processing.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Return)
			{
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// An exception in one row stops the loop before the confirmation message, and rows already
		/// updated stay saved. A likely cause is text that Convert.ToInt32 can't parse.
		/// </summary>
		private void SUBMIT_Click(object sender, EventArgs e)
		{
			// Each row is written to the class in its own column 0, whatever order the rows come in.
			for (int i = 0; i < dataGridView1.Rows.Count; i++)
			{
				// Column 1 is the computer fee and column 2 the other fee; a blank cell is saved as 0.
				cmd2 = "update feemaster set totalcompfee=" + Convert.ToInt32(dataGridView1.Rows[i].Cells[1].Value is DBNull ? 0 : dataGridView1.Rows[i].Cells[1].Value) + ",totalvnfee=" + Convert.ToInt32(dataGridView1.Rows[i].Cells[2].Value is DBNull ? 0 : dataGridView1.Rows[i].Cells[2].Value) + " where class=@class";
				cm1 = new SqlCommand(cmd2, scon);
				// Only the class is passed as a parameter. The two amounts are already integers
				// when they are placed into the SQL text.
				cm1.Parameters.AddWithValue("@class", dataGridView1.Rows[i].Cells[0].Value);
				scon.Open();
				cm1.ExecuteNonQuery();
				scon.Close();
			}
			MessageBox.Show("Record has updated");
		}

		/// <summary>
		/// Cancelling the close and hiding keeps this same instance and its bound grid for the next
		/// time it is shown.
		/// </summary>
		private void ClassWiseFee_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				Hide();
				e.Cancel = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			try
			{
				// The grid's columns come from the bound table, so these names are the table's
				// column names.
				if ((dataGridView1.Columns[e.ColumnIndex].Name == "totalcompfee") || (dataGridView1.Columns[e.ColumnIndex].Name == "totalvnfee"))
				{
					// For example, "-5" fails here and keeps focus in the cell. Text such as "abc"
					// or an empty cell makes Convert.ToInt32 throw instead, which leads to the
					// catch below.
					if (Convert.ToInt32(e.FormattedValue) < 0)
					{
						MessageBox.Show("Amount should not be less than 0");
						e.Cancel = true;
						// Removing the control box takes away the title-bar close button until an
						// amount passes validation.
						ControlBox = false;
					}
					else
					{
						ControlBox = true;
					}
				}
			}
			catch (Exception)
			{
				MessageBox.Show("Please enter valid amount");
				ControlBox = false;
			}
		}

		/// <summary>
		/// With this empty handler attached, the grid shows no default error dialog for a data
		/// error, and the error is ignored.
		/// </summary>
		private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
		}

		private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ClassWiseFee));
			dataGridView1 = new DataGridView();
			SUBMIT = new Button();
			((ISupportInitialize)dataGridView1).BeginInit();
			SuspendLayout();
			dataGridView1.AllowUserToAddRows = false;
			dataGridView1.AllowUserToDeleteRows = false;
			dataGridView1.AllowUserToResizeColumns = false;
			dataGridView1.AllowUserToResizeRows = false;
			dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridView1.Location = new Point(60, 32);
			dataGridView1.Name = "dataGridView1";
			dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
			dataGridView1.Size = new Size(359, 190);
			dataGridView1.TabIndex = 0;
			dataGridView1.CellValidating += new DataGridViewCellValidatingEventHandler(dataGridView1_CellValidating);
			dataGridView1.DataError += new DataGridViewDataErrorEventHandler(dataGridView1_DataError);
			dataGridView1.CellContentClick += new DataGridViewCellEventHandler(dataGridView1_CellContentClick);
			SUBMIT.Location = new Point(263, 246);
			SUBMIT.Name = "SUBMIT";
			SUBMIT.Size = new Size(87, 27);
			SUBMIT.TabIndex = 17;
			SUBMIT.Text = "SUBMIT";
			SUBMIT.UseVisualStyleBackColor = true;
			SUBMIT.Click += new EventHandler(SUBMIT_Click);
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
			BackgroundImageLayout = ImageLayout.Stretch;
			ClientSize = new Size(478, 287);
			Controls.Add(SUBMIT);
			Controls.Add(dataGridView1);
			Icon = (Icon)resources.GetObject("$this.Icon");
			Name = "ClassWiseFee";
			Text = "ClassWiseFee";
			Load += new EventHandler(ClassWiseFee_Load);
			FormClosing += new FormClosingEventHandler(ClassWiseFee_FormClosing);
			((ISupportInitialize)dataGridView1).EndInit();
			ResumeLayout(false);
		}
	}
}

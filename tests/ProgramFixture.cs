using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FeeCollectionSystem.Tests
{
	/// <summary>
	/// Starts the SQL Server stand-in from stubs/ on a fresh database file for the whole run.
	/// </summary>
	public class ProgramFixture : IDisposable
	{
		private Process server;

		private string db = Path.Combine(Path.GetTempPath(), "fees-" + Guid.NewGuid() + ".db");

		[DllImport("__Internal")]
		private static extern int mono_runtime_set_main_args(int argc, string[] argv);

		public ProgramFixture()
		{
			string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
			string port = new SqlConnectionStringBuilder(ConfigurationSettings.AppSettings["Constr"]).DataSource.Split(',')[1];
			server = Process.Start(new ProcessStartInfo("dotnet", "\"" + root + "/stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll\" " + port + " \"" + db + "\" \"" + root + "/src/schema.sql\"") { UseShellExecute = false, RedirectStandardOutput = true });
			if (server.StandardOutput.ReadLine() == null)
			{
				throw new InvalidOperationException("The SQL Server stand-in did not start; is port " + port + " in use?");
			}
			// The test host runs from the SDK's folder; CompReport looks for its report above the
			// "bin" folder of the program's path, so the path is set to the program's own, as when
			// it is started.
			mono_runtime_set_main_args(1, new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FeeCollectionSystem.exe") });
		}

		public void Dispose()
		{
			server.Kill();
			File.Delete(db);
		}
	}

	[CollectionDefinition("program")]
	public class ProgramCollection : ICollectionFixture<ProgramFixture>
	{
	}

	/// <summary>
	/// Each test works a new main window. Message boxes are closed as they open, and their text is
	/// kept in Messages.
	/// </summary>
	[Collection("program")]
	public abstract class ProgramTest : IDisposable
	{
		protected MainForm Main = new MainForm();

		protected List<string> Messages = new List<string>();

		private System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 20 };

		protected ProgramTest()
		{
			closer.Tick += delegate
			{
				foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
				{
					Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
					box.Close();
				}
			};
			closer.Start();
			Main.Show();
			Pump();
		}

		public void Dispose()
		{
			closer.Dispose();
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
			{
				form.Dispose();
			}
		}

		protected Form Open(string menuItem, string form)
		{
			Main.MainMenuStrip.Items[menuItem].PerformClick();
			Pump();
			return Application.OpenForms[form];
		}

		protected static T Find<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		protected static void Click(Form form, string button)
		{
			Find<Button>(form, button).PerformClick();
			Pump();
		}

		/// <summary>
		/// Types into a grid cell and leaves it for the row's first cell, as a user does; the grid
		/// validates and commits the text then.
		/// </summary>
		protected static void Type(DataGridView grid, int row, string column, string text)
		{
			grid.CurrentCell = grid.Rows[row].Cells[column];
			grid.BeginEdit(true);
			grid.EditingControl.Text = text;
			grid.NotifyCurrentCellDirty(true);
			grid.CurrentCell = grid.Rows[row].Cells[0];
			Pump();
		}

		protected static void Pump()
		{
			for (int i = 0; i < 10; i++)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		/// <summary>
		/// Runs SQL through SqlClient and the stand-in, with values as @p0, @p1, ...; gives each
		/// row as its values joined by "|".
		/// </summary>
		protected static string[] Sql(string sql, params object[] values)
		{
			SqlDataAdapter sdap = new SqlDataAdapter(sql, ConfigurationSettings.AppSettings["Constr"]);
			for (int i = 0; i < values.Length; i++)
			{
				sdap.SelectCommand.Parameters.AddWithValue("@p" + i, values[i]);
			}
			DataTable table = new DataTable();
			sdap.Fill(table);
			return table.Rows.Cast<DataRow>().Select(row => string.Join("|", row.ItemArray)).ToArray();
		}
	}
}

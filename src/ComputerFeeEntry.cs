/*
 * Records computer-fee payments for students of a chosen class and division, working against the
 * compdetail and compbalance tables. Picking a class fills the division list and loads that
 * class's total fee from feemaster into the read-only box. SHOW then loads the matching compdetail
 * rows into the grid and swaps the selection panel for the editing panel. The add and delete
 * buttons insert or remove one compdetail row and reload the grid. SUBMIT writes each grid row's
 * receipt, date and paid amount back and recomputes each student's compbalance row. Closing the
 * form only hides it, and each new showing resets the selectors.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration;

namespace FeeCollectionSystem
{
    /// <summary>
    /// Two panels split the screen: panel1 picks class and division, and panel2 holds the grid and
    /// its buttons. The handlers set panel1.Enabled and panel2.Visible together, so only one of
    /// them is in use at a time.
    /// </summary>
    public class ComputerFeeEntry : Form
    {
        /// <summary>
        /// Shared result set that most handlers replace with a new instance. DeleteRecord_Click
        /// instead clears and refills the existing one, so it relies on an earlier handler having
        /// assigned it.
        /// </summary>
        DataSet ds;
        /// <summary>
        /// Holds the SQL text of the command being built; each handler overwrites it before use.
        /// </summary>
        string cmd2;
        SqlCommand cm1;
        /// <summary>
        /// The connection string comes from the "Constr" app setting when the form is constructed.
        /// Every adapter and command on this form shares this one connection.
        /// </summary>
        SqlConnection scon = new SqlConnection(ConfigurationSettings.AppSettings["Constr"]);
        SqlDataAdapter sdap;

        private Label label1;
        private Label label3;
        private ComboBox comboBox1;
        private ComboBox comboBox2;
        private Button SHOW;
        private Panel panel1;
        private Panel panel2;
        private Button SUBMIT;
        private DataGridView dataGridView1;
        private TextBox textBox1;
        private Label label2;
        private Button AddNewRow;
        private Button DeleteRecord;
        private Button CANCEL;
        private IContainer components = null;
        
        public ComputerFeeEntry()
        {
            InitializeComponent();
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The class list holds 1 to 10 in order, so index 0 is class 1. Each branch rebuilds the
        /// division list with letters from 'A' up to but not including the bound. Class 1 gets A–C,
        /// classes 2–4 get A–D, class 5 gets A–E, classes 6–7 get A–F and classes 8–10 get A–H. For
        /// example, index 4 is class 5 and yields A, B, C, D, E.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox1.SelectedIndex == 0)
            {
                comboBox2.Items.Clear();
                for (char i = 'A'; i < 'D'; i++)
                    comboBox2.Items.Add(i);
            }
            if (comboBox1.SelectedIndex == 1 || comboBox1.SelectedIndex == 2 || comboBox1.SelectedIndex == 3)
            {
                comboBox2.Items.Clear();
                for (char i = 'A'; i < 'E'; i++)
                    comboBox2.Items.Add(i);
            }
            if (comboBox1.SelectedIndex == 4)
            {
                comboBox2.Items.Clear();
                for (char i = 'A'; i < 'F'; i++)
                    comboBox2.Items.Add(i);
            }
            if (comboBox1.SelectedIndex == 5 || comboBox1.SelectedIndex == 6)
            {
                comboBox2.Items.Clear();
                for (char i = 'A'; i < 'G'; i++)
                    comboBox2.Items.Add(i);
            }
            if (comboBox1.SelectedIndex == 7 || comboBox1.SelectedIndex == 8 || comboBox1.SelectedIndex == 9)
            {
                comboBox2.Items.Clear();
                for (char i = 'A'; i < 'I'; i++)
                    comboBox2.Items.Add(i);
            }
          
            // After the divisions are set, the class's total computer fee is looked up so that
            // SUBMIT and cell validation have a limit to work against.
            ds = new DataSet();
            ds.Clear();
            cmd2 = "select totalcompfee from feemaster where class=@class";

            sdap = new SqlDataAdapter(cmd2, scon);
            // The selected item is an int boxed as object, so it is sent as its text, for example
            // "3" for class 3.
            sdap.SelectCommand.Parameters.AddWithValue("@class", comboBox1.SelectedItem.ToString());
            sdap.Fill(ds);
            // Reads the first row only. A class with no feemaster row has no fee yet, shown as 0,
            // as ClassWiseFee seeds it.
            textBox1.Text = ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0].ItemArray[0].ToString() : "0";
        }

        /// <summary>
        /// Fills the class list with 1 through 10. The VisibleChanged handler also clears and
        /// refills this same list each time the form is shown.
        /// </summary>
        private void ComputerFeeEntry_Load(object sender, EventArgs e)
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
                // With nothing selected, SelectedItem is null and ToString throws. The first catch
                // below turns that into the "select Class and Division" message.
                if (comboBox1.SelectedItem.ToString() == "" || comboBox2.SelectedItem.ToString() == "")
                {
                    
                }
                else
                {
                    ds = new DataSet();
                    // Text is used here rather than SelectedItem. With both lists set to
                    // DropDownList, Text matches the chosen item's text. Rows come back ordered by
                    // roll number, which SUBMIT and AddNewRow depend on.
                    sdap = new SqlDataAdapter("select *from compdetail where class=@class and division=@division order by rollno", scon);
                    sdap.SelectCommand.Parameters.AddWithValue("@class", comboBox1.Text);
                    sdap.SelectCommand.Parameters.AddWithValue("@division", comboBox2.Text);
                    ds.Clear();
                    sdap.Fill(ds);

                    // If rows are found, the selector panel is locked so class and division can't
                    // change under the grid. The grid is then bound straight to the table, so its
                    // column order follows compdetail's column order.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        panel1.Enabled = false;
                        panel2.Visible = true;
                        dataGridView1.DataSource = ds.Tables[0];
                    }
                    else
                    {
                        panel1.Enabled = true;
                        panel2.Visible = false;
                        // Class and division are joined with no separator in the message, for
                        // example "5" and 'B' give "5B".
                        MessageBox.Show("Sorry! Records doesn't exist for " + comboBox1.Text + comboBox2.Text + ".\nFirst fill the Records in StudentRecordEntry Form");
                    }
                }
            }
            catch(NullReferenceException)
            {
                MessageBox.Show("Please select Class and Division.");
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runs on every repaint of panel2 and reapplies widths and read-only flags. Columns 0–3
        /// (class, division, roll number, name) and 7 (record number) are locked. That leaves 4–6
        /// (receipt, date, paid fee) editable, the cells SUBMIT reads.
        /// </summary>
        private void panel2_Paint(object sender, PaintEventArgs e)
        {
            // Before the grid is bound it has fewer than eight columns. The index lookups then
            // throw, and the empty catch lets the paint go on.
            try
            {
                dataGridView1.Columns[0].Width = 30;
                dataGridView1.Columns[1].Width = 30;
                dataGridView1.Columns[2].Width = 30;
                dataGridView1.Columns[4].Width = 70;
                dataGridView1.Columns[5].Width = 90;
                dataGridView1.Columns[6].Width = 55;
                dataGridView1.Columns[7].Width = 30;
            
                dataGridView1.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                dataGridView1.Columns[0].ReadOnly = true;
                dataGridView1.Columns[1].ReadOnly = true;
                dataGridView1.Columns[2].ReadOnly = true;
                dataGridView1.Columns[3].ReadOnly = true;
                dataGridView1.Columns[7].ReadOnly = true;
            
            }
            catch(Exception ex)
            {
              
            }
        }

        /// <summary>
        /// Adds one more payment record for the student in the current grid row. It finds that
        /// student's highest records value and inserts a row numbered one above it. For example,
        /// with records 1 and 2 already present, the new row gets 3.
        /// </summary>
        private void AddNewRow_Click(object sender, EventArgs e)
        {
            ds = new DataSet();
            ds.Clear();
            cmd2 = "select max(records) from compdetail where class=@class and division=@division and rollno=@rollno";
           
            sdap = new SqlDataAdapter(cmd2, scon);
            sdap.SelectCommand.Parameters.AddWithValue("@class", comboBox1.SelectedItem.ToString());
            sdap.SelectCommand.Parameters.AddWithValue("@division", comboBox2.SelectedItem.ToString());
            // The roll number comes from grid column 2 of the selected row, so a row must be
            // current when the button is pressed.
            sdap.SelectCommand.Parameters.AddWithValue("@rollno", dataGridView1.CurrentRow.Cells[2].Value.ToString());
            sdap.Fill(ds);
            int i = Convert.ToInt32(ds.Tables[0].Rows[0].ItemArray[0].ToString());

            // The insert's column order gives the grid layout used throughout: class, division,
            // roll number, name, receipt (empty), date (null), paid fee (0), record number.
            cmd2 = "insert into compdetail values (@class,@division,@rollno,@name,'',null,0,@records)";

            cm1 = new SqlCommand(cmd2, scon);
            cm1.Parameters.AddWithValue("@class", comboBox1.SelectedItem.ToString());
            cm1.Parameters.AddWithValue("@division", comboBox2.SelectedItem.ToString());
            // Here the roll number is converted to int for the insert. The lookup above sends it
            // as text.
            cm1.Parameters.AddWithValue("@rollno", Convert.ToInt32(dataGridView1.CurrentRow.Cells[2].Value.ToString()));
            cm1.Parameters.AddWithValue("@name", dataGridView1.CurrentRow.Cells[3].Value.ToString());
            cm1.Parameters.AddWithValue("@records", i + 1);
            // SqlCommand needs the connection open, unlike the adapters, which open and close it
            // themselves during Fill.
            scon.Open();
            cm1.ExecuteNonQuery();
            scon.Close();
        
            ds = new DataSet();
            ds.Clear();
            // The reload orders by roll number and then record number. That keeps each student's
            // records on adjacent grid rows, which SUBMIT's row stepping relies on.
            cmd2 = "select * from compdetail where class=@class and division=@division order by class,division,rollno,records";
                      
           
            sdap = new SqlDataAdapter(cmd2, scon);
            sdap.SelectCommand.Parameters.AddWithValue("@class", comboBox1.SelectedItem.ToString());
            sdap.SelectCommand.Parameters.AddWithValue("@division", comboBox2.SelectedItem.ToString());
            sdap.Fill(ds);
            dataGridView1.DataSource = ds.Tables[0];
        }

        /// <summary>
        /// Cancelling the close keeps this instance alive for reuse. Hide raises VisibleChanged,
        /// which resets the selectors, and the panels are put back into selection mode.
        /// </summary>
        private void ComputerFeeEntry_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Hide();
            e.Cancel = true;
            panel1.Enabled = true;
            panel2.Visible = false;
        }

        /// <summary>
        /// The panels switch back to selection mode before any writes start. tf is the class total
        /// fee from the read-only box, so that box must hold a whole number.
        /// </summary>
        private void SUBMIT_Click(object sender, EventArgs e)
        {
            panel2.Visible = false;
            panel1.Enabled = true;
 
            int tf = Convert.ToInt32(textBox1.Text);
            int fp = 0;
            int b = 0;
            // n is the roll number on the last grid row. Since the grid is ordered by roll number,
            // that is the highest roll number shown, and the inner loop tries every roll number
            // from 1 to n against each row.
            int n = Convert.ToInt32(dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[2].Value.ToString());

            // For each grid row j, only the i that equals that row's roll number does any work.
            // The branch is picked by whether row j has a date and by how many compdetail records
            // that student has.
            for (int j = 0; j < dataGridView1.Rows.Count; j++)
            {
                for (int i =1 ; i <n+1; i++)
                {
                    if (dataGridView1.Rows[j].Cells[5].Value.ToString() != "")
                    {
                        ds = new DataSet();
                        ds.Clear();
                        cmd2 = "select rollno from compdetail where class=@class and division=@division and rollno=@rollno";
                        sdap = new SqlDataAdapter(cmd2, scon);
                        sdap.SelectCommand.Parameters.AddWithValue("@class", comboBox1.SelectedItem.ToString());
                        sdap.SelectCommand.Parameters.AddWithValue("@division", comboBox2.SelectedItem.ToString());
                        sdap.SelectCommand.Parameters.AddWithValue("@rollno", i);
                        // One result row comes back per compdetail record for roll number i, so
                        // the row count tells whether the student has one payment record or
                        // several.
                        sdap.Fill(ds);
                        
                        if (i == Convert.ToInt32(dataGridView1.Rows[j].Cells[2].Value.ToString()) && ds.Tables[0].Rows.Count > 1)
                        {      
                            // For a student with several records, this loop writes one grid row
                            // per record, starting at j and stepping j forward each time. It
                            // depends on the grid holding that student's records on consecutive
                            // rows. The remaining values of i are then compared against the row
                            // that follows.
                            for (int ro = 0; ro < ds.Tables[0].Rows.Count; ro++)
                            {
                                cmd2 = "update compdetail set receiptno=@receiptno,date=@date,paidfee=@paidfee where rollno=@rollno and class=@class and division=@division and records=@records";
                                cm1 = new SqlCommand(cmd2, scon);
                                cm1.Parameters.AddWithValue("@receiptno", dataGridView1.Rows[j].Cells[4].Value.ToString());
                                // Each record takes its own row's date, or null where that row has none.
                                cm1.Parameters.AddWithValue("@date", dataGridView1.Rows[j].Cells[5].Value.ToString() == "" ? (object)DBNull.Value : dataGridView1.Rows[j].Cells[5].Value.ToString());
                                cm1.Parameters.AddWithValue("@paidfee", dataGridView1.Rows[j].Cells[6].Value.ToString());
                                cm1.Parameters.AddWithValue("@rollno", i);
                                cm1.Parameters.AddWithValue("@class", comboBox1.SelectedItem.ToString());
                                cm1.Parameters.AddWithValue("@division", comboBox2.SelectedItem.ToString());
                                // The record number from grid column 7 picks which of the
                                // student's compdetail rows each grid row updates.
                                cm1.Parameters.AddWithValue("@records", dataGridView1.Rows[j].Cells[7].Value.ToString());
                                scon.Open();
                                try
                                {
                                    cm1.ExecuteNonQuery();
                                }
                                finally
                                {
                                    scon.Close();
                                }
                                // fp sums the paid fee across the student's records, and b is the
                                // remaining balance. For example, tf 1200 with payments of 500 and
                                // 300 gives fp 800 and b 400.
                                fp = fp + Convert.ToInt32(dataGridView1.Rows[j].Cells[6].Value.ToString());
                                b = tf - fp;
                                j++;
                            }
                            // compbalance gets the class total, the summed payments and the
                            // balance for this student. fp is then reset so the next student's sum
                            // starts at zero.
                            cmd2 = "update compbalance set totalfee=@totalfee,totalpaidfee=@totalpaidfee,balance=@balance where rollno=@rollno and class=@class and division=@division";
                            cm1 = new SqlCommand(cmd2, scon);
                            cm1.Parameters.AddWithValue("@totalfee", tf);
                            cm1.Parameters.AddWithValue("@totalpaidfee", fp);
                            cm1.Parameters.AddWithValue("@balance", b);
                            cm1.Parameters.AddWithValue("@rollno", i);
                            cm1.Parameters.AddWithValue("@class", comboBox1.SelectedItem.ToString());
                            cm1.Parameters.AddWithValue("@division", comboBox2.SelectedItem.ToString());
                            scon.Open();
                            cm1.ExecuteNonQuery();
                            scon.Close();
                            fp = 0;
         
                        }
                        
                        else if (i == Convert.ToInt32(dataGridView1.Rows[j].Cells[2].Value.ToString()) && ds.Tables[0].Rows.Count == 1)
                        {
                            // With only one record, no records filter is needed: class, division
                            // and roll number already match that single row.
                            cmd2 = "update compdetail set receiptno=@receiptno,date=@date,paidfee=@paidfee where rollno=@rollno and class=@class and division=@division";
                            cm1 = new SqlCommand(cmd2, scon);
                            cm1.Parameters.AddWithValue("@receiptno", dataGridView1.Rows[j].Cells[4].Value.ToString());
                            // This branch is only reached when the date cell is non-empty, so the
                            // text is passed to the server as it stands.
                            cm1.Parameters.AddWithValue("@date", dataGridView1.Rows[j].Cells[5].Value.ToString());
                            cm1.Parameters.AddWithValue("@paidfee", dataGridView1.Rows[j].Cells[6].Value.ToString());
                            cm1.Parameters.AddWithValue("@rollno", i);
                            cm1.Parameters.AddWithValue("@class", comboBox1.SelectedItem.ToString());
                            cm1.Parameters.AddWithValue("@division", comboBox2.SelectedItem.ToString());
                            scon.Open();
                            try
                            {
                                cm1.ExecuteNonQuery();
                            }
                            finally
                            {
                                scon.Close();
                            }
                            fp = fp + Convert.ToInt32(dataGridView1.Rows[j].Cells[6].Value.ToString());
                            b = tf - fp;
                        
                            cmd2 = "update compbalance set totalfee=@totalfee,totalpaidfee=@totalpaidfee,balance=@balance where rollno=@rollno and class=@class and division=@division";
                            cm1 = new SqlCommand(cmd2, scon);
                            cm1.Parameters.AddWithValue("@totalfee", tf);
                            cm1.Parameters.AddWithValue("@totalpaidfee", fp);
                            cm1.Parameters.AddWithValue("@balance", b);
                            cm1.Parameters.AddWithValue("@rollno", i);
                            cm1.Parameters.AddWithValue("@class", comboBox1.SelectedItem.ToString());
                            cm1.Parameters.AddWithValue("@division", comboBox2.SelectedItem.ToString());
                            scon.Open();
                            cm1.ExecuteNonQuery();
                            scon.Close();
                            fp = 0;
                        }
                       
                    }
                    else
                    {
                        // This is reached when row j's date cell is empty. It runs the same
                        // record-count lookup as the dated branch.
                        ds = new DataSet();
                        ds.Clear();
                        cmd2 = "select rollno from compdetail where class=@class and division=@division and rollno=@rollno";
                        sdap = new SqlDataAdapter(cmd2, scon);
                        sdap.SelectCommand.Parameters.AddWithValue("@class", comboBox1.SelectedItem.ToString());
                        sdap.SelectCommand.Parameters.AddWithValue("@division", comboBox2.SelectedItem.ToString());
                        sdap.SelectCommand.Parameters.AddWithValue("@rollno", i);
                        sdap.Fill(ds);
                        
                        if (i == Convert.ToInt32(dataGridView1.Rows[j].Cells[2].Value.ToString()) && ds.Tables[0].Rows.Count > 1)
                        {
                            for (int ro = 0; ro < ds.Tables[0].Rows.Count; ro++)
                            {
                                // Same as the dated branch: each record takes its own row's date, or null.
                                cmd2 = "update compdetail set receiptno=@receiptno,date=@date,paidfee=@paidfee where rollno=@rollno and class=@class and division=@division and records=@records";
                                cm1 = new SqlCommand(cmd2, scon);
                                cm1.Parameters.AddWithValue("@receiptno", dataGridView1.Rows[j].Cells[4].Value.ToString());
                                cm1.Parameters.AddWithValue("@date", dataGridView1.Rows[j].Cells[5].Value.ToString() == "" ? (object)DBNull.Value : dataGridView1.Rows[j].Cells[5].Value.ToString());
                                cm1.Parameters.AddWithValue("@paidfee", dataGridView1.Rows[j].Cells[6].Value.ToString());
                                cm1.Parameters.AddWithValue("@rollno", i);
                                cm1.Parameters.AddWithValue("@class", comboBox1.SelectedItem.ToString());
                                cm1.Parameters.AddWithValue("@division", comboBox2.SelectedItem.ToString());
                                cm1.Parameters.AddWithValue("@records", dataGridView1.Rows[j].Cells[7].Value.ToString());
                                scon.Open();
                                try
                                {
                                    cm1.ExecuteNonQuery();
                                }
                                finally
                                {
                                    scon.Close();
                                }
                                fp = fp + Convert.ToInt32(dataGridView1.Rows[j].Cells[6].Value.ToString());
                                b = tf - fp;
                                j++;
                            }
                            cmd2 = "update compbalance set totalfee=@totalfee,totalpaidfee=@totalpaidfee,balance=@balance where rollno=@rollno and class=@class and division=@division";
                            cm1 = new SqlCommand(cmd2, scon);
                            cm1.Parameters.AddWithValue("@totalfee", tf);
                            cm1.Parameters.AddWithValue("@totalpaidfee", fp);
                            cm1.Parameters.AddWithValue("@balance", b);
                            cm1.Parameters.AddWithValue("@rollno", i);
                            cm1.Parameters.AddWithValue("@class", comboBox1.SelectedItem.ToString());
                            cm1.Parameters.AddWithValue("@division", comboBox2.SelectedItem.ToString());
                            scon.Open();
                            cm1.ExecuteNonQuery();
                            scon.Close();
                            fp = 0;
                        }
                        
                        else if (i == Convert.ToInt32(dataGridView1.Rows[j].Cells[2].Value.ToString()) && ds.Tables[0].Rows.Count == 1)
                        {
                            // The date is set to null directly in the SQL, since this branch only
                            // runs for a row with no date.
                            cmd2 = "update compdetail set receiptno=@receiptno,date=null,paidfee=@paidfee where rollno=@rollno and class=@class and division=@division";
                            cm1 = new SqlCommand(cmd2, scon);
                            cm1.Parameters.AddWithValue("@receiptno", dataGridView1.Rows[j].Cells[4].Value.ToString());
                            cm1.Parameters.AddWithValue("@paidfee", dataGridView1.Rows[j].Cells[6].Value.ToString());
                            cm1.Parameters.AddWithValue("@rollno", i);
                            cm1.Parameters.AddWithValue("@class", comboBox1.SelectedItem.ToString());
                            cm1.Parameters.AddWithValue("@division", comboBox2.SelectedItem.ToString());
                            scon.Open();
                            try
                            {
                                cm1.ExecuteNonQuery();
                            }
                            finally
                            {
                                scon.Close();
                            }
                            // Same totalling as the dated single-record branch. A student with one
                            // record and a paid fee of 0 gets a balance equal to the full fee.
                            fp = fp + Convert.ToInt32(dataGridView1.Rows[j].Cells[6].Value.ToString());
                            b = tf - fp;
                            
                            cmd2 = "update compbalance set totalfee=@totalfee,totalpaidfee=@totalpaidfee,balance=@balance where rollno=@rollno and class=@class and division=@division";
                            cm1 = new SqlCommand(cmd2, scon);
                            cm1.Parameters.AddWithValue("@totalfee", tf);
                            cm1.Parameters.AddWithValue("@totalpaidfee", fp);
                            cm1.Parameters.AddWithValue("@balance", b);
                            cm1.Parameters.AddWithValue("@rollno", i);
                            cm1.Parameters.AddWithValue("@class", comboBox1.SelectedItem.ToString());
                            cm1.Parameters.AddWithValue("@division", comboBox2.SelectedItem.ToString());
                            scon.Open();
                            cm1.ExecuteNonQuery();
                            scon.Close();
                            fp = 0;
                        }
                    }
                }
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
           
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
          
        }

        private void dataGridView1_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dataGridView1_Validating(object sender, CancelEventArgs e)
        {
           
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Returning true marks Enter as handled, so it is not processed any further on this form.
        /// All other keys go through the base handling.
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
        /// Grid columns take their names from compdetail's columns through binding, so "paidfee"
        /// names the paid-fee column. A paid fee must fall between 0 and the class total. For
        /// example, with tf 1200, typing 1500 shows the message and sets Cancel, which keeps the
        /// cell in edit.
        /// </summary>
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                // The limit is re-read from the fee box on each validation, so it always follows
                // the class last picked.
                int tf = Convert.ToInt32(textBox1.Text);
                if (dataGridView1.Columns[e.ColumnIndex].Name == "paidfee")
                {
                    if (Convert.ToInt32(e.FormattedValue) <= tf)
                    {
                    }
                    else
                    {
                        MessageBox.Show("Amount should not be greater than " + tf);
                        e.Cancel = true;
                    }

                    if (Convert.ToInt32(e.FormattedValue) >= 0)
                    { 
                    }
                    else
                    {
                        MessageBox.Show("Amount should not be less than 0");
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Text that isn't a whole number, or an empty fee box, makes Convert.ToInt32
                // throw. That lands here and shows this message.
                MessageBox.Show("Please enter valid amount");
            }
            try
            {
                if (dataGridView1.Columns[e.ColumnIndex].Name == "date")
                {
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Please enter valid date");
            }
        }
      
        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        { 
         
        }

        /// <summary>
        /// The row to delete is keyed by class, division, roll number and record number, all read
        /// from the current grid row's own cells rather than from the selectors.
        /// </summary>
        private void DeleteRecord_Click(object sender, EventArgs e)
        {
            int row = dataGridView1.CurrentRow.Index;
           
            cmd2 = "delete from compdetail where class=@class and division=@division and rollno=@rollno and records=@records";
            cm1 = new SqlCommand(cmd2, scon);
            cm1.Parameters.AddWithValue("@class", dataGridView1.Rows[row].Cells[0].Value.ToString());
            cm1.Parameters.AddWithValue("@division", dataGridView1.Rows[row].Cells[1].Value.ToString());
            cm1.Parameters.AddWithValue("@rollno", dataGridView1.Rows[row].Cells[2].Value.ToString());
            cm1.Parameters.AddWithValue("@records", dataGridView1.Rows[row].Cells[7].Value.ToString());
            scon.Open();
            cm1.ExecuteNonQuery();
            scon.Close();

            // The existing ds is cleared and refilled in place, so the grid is rebound to a fresh
            // table ordered the same way as after AddNewRow.
            ds.Clear();
            sdap = new SqlDataAdapter("select * from compdetail where class=@class and division=@division order by class,division,rollno,records", scon);
            sdap.SelectCommand.Parameters.AddWithValue("@class", comboBox1.SelectedItem.ToString());
            sdap.SelectCommand.Parameters.AddWithValue("@division", comboBox2.SelectedItem.ToString());
            sdap.Fill(ds);
            dataGridView1.DataSource = ds.Tables[0];
            MessageBox.Show("One Record is deleted successfully");
        }

        /// <summary>
        /// Runs each time the form is shown or hidden, not when it only regains focus. It rebuilds
        /// the class list and clears the division list and fee box, so each showing starts afresh.
        /// </summary>
        private void ComputerFeeEntry_VisibleChanged(object sender, EventArgs e)
        {
            comboBox1.Items.Clear();
            comboBox2.Items.Clear();
            textBox1.Text = "";

            for (int i = 1; i < 11; i++)
            {
                comboBox1.Items.Add(i);
            }
        }

        /// <summary>
        /// With a handler attached, the grid doesn't show its own error dialog when a typed value
        /// can't be stored in the bound column, such as letters in paidfee.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
           
            try
            {
                if (dataGridView1.Columns[e.ColumnIndex].Name == "paidfee")
                {
                }
            }
            catch (Exception ex)
            {
                
            }
            
            try
            {
                if (dataGridView1.Columns[e.ColumnIndex].Name == "date")
                {
                }
            }
            catch (Exception ex)
            {
                 
            }
           
        }

        /// <summary>
        /// Returns to selection mode without writing anything. Grid edits made since the last load
        /// stay only in ds until SHOW reloads it.
        /// </summary>
        private void CANCEL_Click(object sender, EventArgs e)
        {
           panel2.Visible = false;
           panel1.Enabled = true;
        }

        /// <summary>
        /// Disposes the designer's component container when present, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires the controls. panel2 starts hidden, so the grid appears only after SHOW
        /// finds rows. Both combo boxes are DropDownList, so their Text always matches an item. The
        /// fee box is read-only, so its value comes only from the feemaster lookup. The grid stops
        /// users from adding or deleting rows directly, so rows change only through the add and
        /// delete buttons.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ComputerFeeEntry));
            this.label1 = new Label();
            this.label3 = new Label();
            this.comboBox1 = new ComboBox();
            this.comboBox2 = new ComboBox();
            this.SHOW = new Button();
            this.panel1 = new Panel();
            this.textBox1 = new TextBox();
            this.label2 = new Label();
            this.panel2 = new Panel();
            this.DeleteRecord = new Button();
            this.AddNewRow = new Button();
            this.SUBMIT = new Button();
            this.dataGridView1 = new DataGridView();
            this.CANCEL = new Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Comic Sans MS", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(5, 15);
            this.label1.Margin = new Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(59, 21);
            this.label1.TabIndex = 9;
            this.label1.Text = "Class :";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Comic Sans MS", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(149, 16);
            this.label3.Margin = new Padding(5, 0, 5, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(77, 21);
            this.label3.TabIndex = 11;
            this.label3.Text = "Division :";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new Point(58, 15);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(83, 21);
            this.comboBox1.TabIndex = 13;
            this.comboBox1.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new Point(222, 18);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new Size(83, 21);
            this.comboBox2.TabIndex = 14;
            // 
            // SHOW
            // 
            this.SHOW.Location = new Point(542, 14);
            this.SHOW.Name = "SHOW";
            this.SHOW.Size = new Size(87, 27);
            this.SHOW.TabIndex = 16;
            this.SHOW.Text = "SHOW";
            this.SHOW.UseVisualStyleBackColor = true;
            this.SHOW.Click += new EventHandler(this.SHOW_Click);
            // 
            // panel1
            // 
            this.panel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panel1.BackColor = Color.FromArgb(224, 224, 224);
            this.panel1.BorderStyle = BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.SHOW);
            this.panel1.Controls.Add(this.comboBox2);
            this.panel1.Controls.Add(this.comboBox1);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new Point(12, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(647, 53);
            this.panel1.TabIndex = 1;
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(449, 16);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new Size(71, 20);
            this.textBox1.TabIndex = 18;
            this.textBox1.TextChanged += new EventHandler(this.textBox1_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Comic Sans MS", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(321, 17);
            this.label2.Margin = new Padding(5, 0, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(130, 21);
            this.label2.TabIndex = 17;
            this.label2.Text = "Total Comp Fee:";
            // 
            // panel2
            // 
            this.panel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panel2.BackColor = Color.FromArgb(224, 224, 224);
            this.panel2.BorderStyle = BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.CANCEL);
            this.panel2.Controls.Add(this.DeleteRecord);
            this.panel2.Controls.Add(this.AddNewRow);
            this.panel2.Controls.Add(this.SUBMIT);
            this.panel2.Controls.Add(this.dataGridView1);
            this.panel2.Location = new Point(12, 59);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(647, 325);
            this.panel2.TabIndex = 2;
            this.panel2.Visible = false;
            this.panel2.Paint += new PaintEventHandler(this.panel2_Paint);
            // 
            // DeleteRecord
            // 
            this.DeleteRecord.Location = new Point(332, 274);
            this.DeleteRecord.Name = "DeleteRecord";
            this.DeleteRecord.Size = new Size(119, 27);
            this.DeleteRecord.TabIndex = 19;
            this.DeleteRecord.Text = "DELETE RECORD";
            this.DeleteRecord.UseVisualStyleBackColor = true;
            this.DeleteRecord.Click += new EventHandler(this.DeleteRecord_Click);
            // 
            // AddNewRow
            // 
            this.AddNewRow.Location = new Point(172, 274);
            this.AddNewRow.Name = "AddNewRow";
            this.AddNewRow.Size = new Size(133, 27);
            this.AddNewRow.TabIndex = 18;
            this.AddNewRow.Text = "ADD NEW RECORD";
            this.AddNewRow.UseVisualStyleBackColor = true;
            this.AddNewRow.Click += new EventHandler(this.AddNewRow_Click);
            // 
            // SUBMIT
            // 
            this.SUBMIT.Location = new Point(58, 274);
            this.SUBMIT.Name = "SUBMIT";
            this.SUBMIT.Size = new Size(87, 27);
            this.SUBMIT.TabIndex = 17;
            this.SUBMIT.Text = "SUBMIT";
            this.SUBMIT.UseVisualStyleBackColor = true;
            this.SUBMIT.Click += new EventHandler(this.SUBMIT_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Font = new Font("Bell MT", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = Color.FromArgb(64, 0, 0);
            dataGridViewCellStyle1.SelectionBackColor = Color.Silver;
            dataGridViewCellStyle1.SelectionForeColor = Color.Navy;
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Sunken;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Bell MT", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(64, 0, 0);
            dataGridViewCellStyle2.SelectionBackColor = Color.Silver;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.MenuHighlight;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.ImeMode = ImeMode.Off;
            this.dataGridView1.Location = new Point(9, 12);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new Size(620, 256);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellLeave += new DataGridViewCellEventHandler(this.dataGridView1_CellLeave);
            this.dataGridView1.CellValidating += new DataGridViewCellValidatingEventHandler(this.dataGridView1_CellValidating);
            this.dataGridView1.DataError += new DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.KeyDown += new KeyEventHandler(this.dataGridView1_KeyDown);
            this.dataGridView1.CellEnter += new DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.Validating += new CancelEventHandler(this.dataGridView1_Validating);
            this.dataGridView1.KeyPress += new KeyPressEventHandler(this.dataGridView1_KeyPress);
            this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // CANCEL
            // 
            this.CANCEL.Location = new Point(481, 274);
            this.CANCEL.Name = "CANCEL";
            this.CANCEL.Size = new Size(87, 27);
            this.CANCEL.TabIndex = 21;
            this.CANCEL.Text = "CANCEL";
            this.CANCEL.UseVisualStyleBackColor = true;
            this.CANCEL.Click += new EventHandler(this.CANCEL_Click);
            // 
            // ComputerFeeEntry
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(671, 398);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ComputerFeeEntry";
            this.Text = "ComputerFeeEntry";
            this.Load += new EventHandler(this.ComputerFeeEntry_Load);
            this.VisibleChanged += new EventHandler(this.ComputerFeeEntry_VisibleChanged);
            this.FormClosing += new FormClosingEventHandler(this.ComputerFeeEntry_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

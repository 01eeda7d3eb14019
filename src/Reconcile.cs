/*
 * Main window. Start calls GO on each checked comparer, which blocks for its dialogs and then
 * leaves the comparison on a worker thread. A one-second timer copies Master.Output into the text
 * box whenever the line counts differ. Closing aborts the registered threads, and resizing
 * recomputes the panel sizes from the form's size.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BillingReconciliation
{
    public partial class Reconcile : Form
    {
        public Reconcile()
        {
            InitializeComponent();
        }

        private void TxtOutput_TextChanged(object sender, EventArgs e)
        {
            // Each timer refresh replaces all the text, so the caret is moved to the end to keep
            // the newest lines in view.
            TxtOutput.SelectionStart = TxtOutput.TextLength;
            TxtOutput.ScrollToCaret();

        }

        private void Reconcile_Load(object sender, EventArgs e)
        {
            Master.WriteLog("Application launch at " + DateTime.Now.ToString() + " -----------------------------------------");
            Master.WriteLine("Application launch at " + DateTime.Now.ToString() + " -----------------------------------------");
            // The flag is set only if a WriteLog call failed, such as the launch entry just above.
            // In that case the log path is not shown.
            if (!Master.adminMessageGiven)
                Master.WriteLine("Log file located at: " + Master.logFilePath);
        }

        /// <summary>
        /// Writes to the same list as Master.WriteLine; the text appears on the next timer tick.
        /// </summary>
        public void WriteOutputLine(string input)
        {
            Master.Output.Add(input);
        }

        private void Update_Tick(object sender, EventArgs e)
        {
            // Only the line count is compared, so a Master.Write that extends the last line shows
            // up once a line is added.
            if (TxtOutput.Lines.Length != Master.Output.Count)
            {
                try
                {
                    // Copies the shared list each tick under its lock, which worker threads also
                    // take to add to it, so no copy is taken mid-add.
                    lock (Master.Output)
                        TxtOutput.Lines = Master.Output.ToArray();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

            }
        }

        /// <summary>
        /// Each branch builds a comparer with its output base name and calls GO. Each run gets its
        /// own folder prompt and thread.
        /// </summary>
        private void BtnStart_Click(object sender, EventArgs e)
        {
            if (AutotaskToNCentralContract.Checked)
            {
                Workstations workstations = new Workstations("WorkstationReconciliation");
                workstations.GO();
            }
            if (CountEDR.Checked)
            {
                EDRCounter edrCounter = new EDRCounter("EDRCount");
                edrCounter.GO();
            }
            if (CompareIngram.Checked)
            {
                Ingram ingram = new Ingram("IngramBillingReconciliation");
                ingram.GO();
            }
        }

        private void Reconcile_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Threads are aborted before the closing entry is written to the log.
            Master.TerminateAllThreads();
            Master.WriteLog("Application closing at " + DateTime.Now.ToString() + " -----------------------------------------");
        }

        private void Reconcile_SizeChanged(object sender, EventArgs e)
        {
            SetSizes();
        }

        private void SetSizes()
        {
            // Sizes are derived from this form; for an 800 wide form the text box becomes
            // 540 wide and the panel 550.
            TxtOutput.Size = Size;
            OutputPanel.Size = Size;
            TxtOutput.Width -= 260;
            OutputPanel.Width -= 250;
            TxtOutput.Height -= 75;
            OutputPanel.Height -= 65;
            // Example for a height of 450: the text box becomes 375 high, the output panel 385,
            // and the radio panel 320.
            RadioPanel.Height = Height - 130;
        }
    }
}

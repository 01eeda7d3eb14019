namespace BillingReconciliation
{
    partial class Reconcile
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton AutotaskToNCentralContract;
        private System.Windows.Forms.Panel RadioPanel;
        private System.Windows.Forms.Panel OutputPanel;
        private System.Windows.Forms.TextBox TxtOutput;
        private System.Windows.Forms.FolderBrowserDialog FolderBrowser;
        private System.Windows.Forms.OpenFileDialog FileBrowser;
        private System.Windows.Forms.ToolTip Tooltips;
        private System.Windows.Forms.Button BtnStart;
        private System.Windows.Forms.Timer TmrUpdate;
        private System.Windows.Forms.RadioButton CountEDR;
        private System.Windows.Forms.RadioButton CompareIngram;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Reconcile));
            this.AutotaskToNCentralContract = new System.Windows.Forms.RadioButton();
            this.RadioPanel = new System.Windows.Forms.Panel();
            this.CountEDR = new System.Windows.Forms.RadioButton();
            this.OutputPanel = new System.Windows.Forms.Panel();
            this.TxtOutput = new System.Windows.Forms.TextBox();
            this.FolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.FileBrowser = new System.Windows.Forms.OpenFileDialog();
            this.Tooltips = new System.Windows.Forms.ToolTip(this.components);
            this.BtnStart = new System.Windows.Forms.Button();
            this.TmrUpdate = new System.Windows.Forms.Timer(this.components);
            this.CompareIngram = new System.Windows.Forms.RadioButton();
            this.RadioPanel.SuspendLayout();
            this.OutputPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // AutotaskToNCentralContract
            // 
            this.AutotaskToNCentralContract.AutoSize = true;
            this.AutotaskToNCentralContract.Checked = true;
            this.AutotaskToNCentralContract.Location = new System.Drawing.Point(3, 3);
            this.AutotaskToNCentralContract.Name = "AutotaskToNCentralContract";
            this.AutotaskToNCentralContract.Size = new System.Drawing.Size(166, 17);
            this.AutotaskToNCentralContract.TabIndex = 1;
            this.AutotaskToNCentralContract.TabStop = true;
            this.AutotaskToNCentralContract.Text = "Autotask to NCentral Contract";
            this.AutotaskToNCentralContract.UseVisualStyleBackColor = true;
            // 
            // RadioPanel
            // 
            this.RadioPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RadioPanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.RadioPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.RadioPanel.Controls.Add(this.CompareIngram);
            this.RadioPanel.Controls.Add(this.CountEDR);
            this.RadioPanel.Controls.Add(this.AutotaskToNCentralContract);
            this.RadioPanel.Location = new System.Drawing.Point(588, 12);
            this.RadioPanel.Name = "RadioPanel";
            this.RadioPanel.Size = new System.Drawing.Size(200, 362);
            this.RadioPanel.TabIndex = 2;
            // 
            // CountEDR
            // 
            this.CountEDR.AutoSize = true;
            this.CountEDR.Checked = true;
            this.CountEDR.Location = new System.Drawing.Point(3, 26);
            this.CountEDR.Name = "CountEDR";
            this.CountEDR.Size = new System.Drawing.Size(124, 17);
            this.CountEDR.TabIndex = 2;
            this.CountEDR.TabStop = true;
            this.CountEDR.Text = "Count EDR Licenses";
            this.CountEDR.UseVisualStyleBackColor = true;
            // 
            // OutputPanel
            // 
            this.OutputPanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.OutputPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.OutputPanel.Controls.Add(this.TxtOutput);
            this.OutputPanel.Location = new System.Drawing.Point(12, 12);
            this.OutputPanel.Name = "OutputPanel";
            this.OutputPanel.Size = new System.Drawing.Size(570, 426);
            this.OutputPanel.TabIndex = 3;
            // 
            // TxtOutput
            // 
            this.TxtOutput.Location = new System.Drawing.Point(4, 3);
            this.TxtOutput.Multiline = true;
            this.TxtOutput.Name = "TxtOutput";
            this.TxtOutput.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.TxtOutput.Size = new System.Drawing.Size(559, 416);
            this.TxtOutput.TabIndex = 6;
            this.TxtOutput.TextChanged += new System.EventHandler(this.TxtOutput_TextChanged);
            // 
            // FileBrowser
            // 
            this.FileBrowser.InitialDirectory = "C:\\";
            // 
            // Tooltips
            // 
            this.Tooltips.AutomaticDelay = 100;
            this.Tooltips.AutoPopDelay = 32767;
            this.Tooltips.InitialDelay = 100;
            this.Tooltips.ReshowDelay = 20;
            // 
            // BtnStart
            // 
            this.BtnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnStart.Location = new System.Drawing.Point(588, 380);
            this.BtnStart.Name = "BtnStart";
            this.BtnStart.Size = new System.Drawing.Size(200, 53);
            this.BtnStart.TabIndex = 4;
            this.BtnStart.Text = "Start";
            this.BtnStart.UseVisualStyleBackColor = true;
            this.BtnStart.Click += new System.EventHandler(this.BtnStart_Click);
            // 
            // TmrUpdate
            // 
            this.TmrUpdate.Enabled = true;
            this.TmrUpdate.Interval = 1000;
            this.TmrUpdate.Tick += new System.EventHandler(this.Update_Tick);
            // 
            // CompareIngram
            // 
            this.CompareIngram.AutoSize = true;
            this.CompareIngram.Checked = true;
            this.CompareIngram.Location = new System.Drawing.Point(3, 49);
            this.CompareIngram.Name = "CompareIngram";
            this.CompareIngram.Size = new System.Drawing.Size(173, 17);
            this.CompareIngram.TabIndex = 3;
            this.CompareIngram.TabStop = true;
            this.CompareIngram.Text = "Autotask to Ingram (PREVIEW)";
            this.CompareIngram.UseVisualStyleBackColor = true;
            // 
            // Reconcile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.BtnStart);
            this.Controls.Add(this.OutputPanel);
            this.Controls.Add(this.RadioPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Reconcile";
            this.Text = "Billing Reconciliation...Version 1.3.10";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Reconcile_FormClosing);
            this.Load += new System.EventHandler(this.Reconcile_Load);
            this.SizeChanged += new System.EventHandler(this.Reconcile_SizeChanged);
            this.RadioPanel.ResumeLayout(false);
            this.RadioPanel.PerformLayout();
            this.OutputPanel.ResumeLayout(false);
            this.OutputPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}

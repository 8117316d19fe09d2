namespace MCC2CYREVO {
    partial class Form1 {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.textBoxInput = new System.Windows.Forms.TextBox();
            this.textBoxOutput = new System.Windows.Forms.TextBox();
            this.labelVstup = new System.Windows.Forms.Label();
            this.labelVýstup = new System.Windows.Forms.Label();
            this.labelConsole = new System.Windows.Forms.Label();
            this.textBoxConsole = new System.Windows.Forms.TextBox();
            this.buttonBrowIn = new System.Windows.Forms.Button();
            this.buttonBrowOut = new System.Windows.Forms.Button();
            this.buttonConvert = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // textBoxInput
            // 
            this.textBoxInput.AllowDrop = true;
            this.textBoxInput.Location = new System.Drawing.Point(95, 13);
            this.textBoxInput.Name = "textBoxInput";
            this.textBoxInput.Size = new System.Drawing.Size(377, 20);
            this.textBoxInput.TabIndex = 0;
            // 
            // textBoxOutput
            // 
            this.textBoxOutput.Location = new System.Drawing.Point(95, 44);
            this.textBoxOutput.Name = "textBoxOutput";
            this.textBoxOutput.Size = new System.Drawing.Size(377, 20);
            this.textBoxOutput.TabIndex = 1;
            // 
            // labelVstup
            // 
            this.labelVstup.AutoSize = true;
            this.labelVstup.Location = new System.Drawing.Point(12, 16);
            this.labelVstup.Name = "labelVstup";
            this.labelVstup.Size = new System.Drawing.Size(77, 13);
            this.labelVstup.TabIndex = 2;
            this.labelVstup.Text = "Vstupný súbor:";
            this.labelVstup.Click += new System.EventHandler(this.labelVstup_Click);
            // 
            // labelVýstup
            // 
            this.labelVýstup.AutoSize = true;
            this.labelVýstup.Location = new System.Drawing.Point(12, 47);
            this.labelVýstup.Name = "labelVýstup";
            this.labelVýstup.Size = new System.Drawing.Size(82, 13);
            this.labelVýstup.TabIndex = 3;
            this.labelVýstup.Text = "Výstupný súbor:";
            // 
            // labelConsole
            // 
            this.labelConsole.AutoSize = true;
            this.labelConsole.Location = new System.Drawing.Point(12, 108);
            this.labelConsole.Name = "labelConsole";
            this.labelConsole.Size = new System.Drawing.Size(48, 13);
            this.labelConsole.TabIndex = 4;
            this.labelConsole.Text = "Konzola:";
            // 
            // textBoxConsole
            // 
            this.textBoxConsole.Location = new System.Drawing.Point(12, 123);
            this.textBoxConsole.Multiline = true;
            this.textBoxConsole.Name = "textBoxConsole";
            this.textBoxConsole.Size = new System.Drawing.Size(540, 110);
            this.textBoxConsole.TabIndex = 5;
            // 
            // buttonBrowIn
            // 
            this.buttonBrowIn.Location = new System.Drawing.Point(478, 11);
            this.buttonBrowIn.Name = "buttonBrowIn";
            this.buttonBrowIn.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowIn.TabIndex = 6;
            this.buttonBrowIn.Text = "Prehľadávať";
            this.buttonBrowIn.UseVisualStyleBackColor = true;
            this.buttonBrowIn.Click += new System.EventHandler(this.buttonBrowIn_Click);
            // 
            // buttonBrowOut
            // 
            this.buttonBrowOut.Location = new System.Drawing.Point(478, 41);
            this.buttonBrowOut.Name = "buttonBrowOut";
            this.buttonBrowOut.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowOut.TabIndex = 7;
            this.buttonBrowOut.Text = "Prehľadávať";
            this.buttonBrowOut.UseVisualStyleBackColor = true;
            this.buttonBrowOut.Click += new System.EventHandler(this.buttonBrowOut_Click);
            // 
            // buttonConvert
            // 
            this.buttonConvert.Location = new System.Drawing.Point(478, 70);
            this.buttonConvert.Name = "buttonConvert";
            this.buttonConvert.Size = new System.Drawing.Size(75, 23);
            this.buttonConvert.TabIndex = 8;
            this.buttonConvert.Text = "Konvertovať";
            this.buttonConvert.UseVisualStyleBackColor = true;
            this.buttonConvert.Click += new System.EventHandler(this.buttonConvert_Click);
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(12, 100);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(540, 2);
            this.label1.TabIndex = 9;
            this.label1.Text = "label1";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // Form1
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(564, 246);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonConvert);
            this.Controls.Add(this.buttonBrowOut);
            this.Controls.Add(this.buttonBrowIn);
            this.Controls.Add(this.textBoxConsole);
            this.Controls.Add(this.labelConsole);
            this.Controls.Add(this.labelVýstup);
            this.Controls.Add(this.labelVstup);
            this.Controls.Add(this.textBoxOutput);
            this.Controls.Add(this.textBoxInput);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "Multicash partners to CYREVO";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxInput;
        private System.Windows.Forms.TextBox textBoxOutput;
        private System.Windows.Forms.Label labelVstup;
        private System.Windows.Forms.Label labelVýstup;
        private System.Windows.Forms.Label labelConsole;
        private System.Windows.Forms.TextBox textBoxConsole;
        private System.Windows.Forms.Button buttonBrowIn;
        private System.Windows.Forms.Button buttonBrowOut;
        private System.Windows.Forms.Button buttonConvert;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}

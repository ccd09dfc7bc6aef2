namespace VelleVan
{
    partial class Connect_Window
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.port_comboBox = new MetroFramework.Controls.MetroComboBox();
            this.connect_button = new MetroFramework.Controls.MetroButton();
            this.SuspendLayout();
            // 
            // port_comboBox
            // 
            this.port_comboBox.FormattingEnabled = true;
            this.port_comboBox.ItemHeight = 23;
            this.port_comboBox.Location = new System.Drawing.Point(23, 40);
            this.port_comboBox.Name = "port_comboBox";
            this.port_comboBox.Size = new System.Drawing.Size(254, 29);
            this.port_comboBox.TabIndex = 1;
            this.port_comboBox.UseSelectable = true;
            // 
            // connect_button
            // 
            this.connect_button.Location = new System.Drawing.Point(102, 90);
            this.connect_button.Name = "connect_button";
            this.connect_button.Size = new System.Drawing.Size(96, 32);
            this.connect_button.TabIndex = 2;
            this.connect_button.Text = "OK";
            this.connect_button.UseSelectable = true;
            this.connect_button.Click += new System.EventHandler(this.connect_button_Click);
            // 
            // Connect_Window
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 150);
            this.Controls.Add(this.port_comboBox);
            this.Controls.Add(this.connect_button);
            this.MaximizeBox = false;
            this.Name = "Connect_Window";
            this.Resizable = false;
            this.TextAlign = MetroFramework.Forms.MetroFormTextAlign.Center;
            this.ResumeLayout(false);

        }

        #endregion
        private MetroFramework.Controls.MetroComboBox port_comboBox;
        private MetroFramework.Controls.MetroButton connect_button;

        private Language Lang = new Language();
    }
}

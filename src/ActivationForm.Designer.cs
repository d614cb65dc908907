using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Management;
using System.ComponentModel;
using System.Security.Principal;
using System.Net.NetworkInformation;

#region ................................ ActivationForm (Form)....................
partial class ActivationForm
{
    private System.ComponentModel.IContainer components;

    private Button cancelButton;
    private Panel licensePanel;
    private Label captionLabel;
    private Label dotLabel3;
    private TextBox keyBox6;
    private TextBox keyBox1;
    private Label dotLabel5;
    private TextBox keyBox2;
    private Label dotLabel4;
    private Label dotLabel1;
    private TextBox keyBox5;
    private TextBox keyBox3;
    private TextBox keyBox4;
    private Label dotLabel2;
    private Panel devicePanel;
    private Button downloadButton;
    private Button cloneButton;
    private Label deviceInfoLabel;
    private Button updateButton;
    private Label errorLabel;
    private Label titleLabel;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ActivationForm));
        this.cancelButton = new Button();
        this.licensePanel = new Panel();
        this.dotLabel3 = new Label();
        this.keyBox6 = new TextBox();
        this.keyBox1 = new TextBox();
        this.dotLabel5 = new Label();
        this.keyBox2 = new TextBox();
        this.dotLabel4 = new Label();
        this.dotLabel1 = new Label();
        this.keyBox5 = new TextBox();
        this.keyBox3 = new TextBox();
        this.keyBox4 = new TextBox();
        this.dotLabel2 = new Label();
        this.captionLabel = new Label();
        this.devicePanel = new Panel();
        this.downloadButton = new Button();
        this.cloneButton = new Button();
        this.deviceInfoLabel = new Label();
        this.updateButton = new Button();
        this.errorLabel = new Label();
        this.titleLabel = new Label();
        this.licensePanel.SuspendLayout();
        this.devicePanel.SuspendLayout();
        this.SuspendLayout();

        this.cancelButton.BackColor = System.Drawing.Color.Silver;
        this.cancelButton.Cursor = Cursors.Default;
        this.cancelButton.FlatAppearance.BorderSize = 0;
        this.cancelButton.FlatStyle = FlatStyle.Flat;
        this.cancelButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.cancelButton.ForeColor = System.Drawing.Color.Black;
        this.cancelButton.Location = new System.Drawing.Point(509, 183);
        this.cancelButton.Name = "button1";
        this.cancelButton.Size = new System.Drawing.Size(77, 28);
        this.cancelButton.TabIndex = 148;
        this.cancelButton.Tag = string.Empty;
        this.cancelButton.Text = "Cancel";
        this.cancelButton.UseVisualStyleBackColor = false;
        this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);

        this.licensePanel.Controls.Add(this.dotLabel3);
        this.licensePanel.Controls.Add(this.keyBox6);
        this.licensePanel.Controls.Add(this.keyBox1);
        this.licensePanel.Controls.Add(this.dotLabel5);
        this.licensePanel.Controls.Add(this.keyBox2);
        this.licensePanel.Controls.Add(this.dotLabel4);
        this.licensePanel.Controls.Add(this.dotLabel1);
        this.licensePanel.Controls.Add(this.keyBox5);
        this.licensePanel.Controls.Add(this.keyBox3);
        this.licensePanel.Controls.Add(this.keyBox4);
        this.licensePanel.Controls.Add(this.dotLabel2);
        this.licensePanel.Controls.Add(this.captionLabel);
        this.licensePanel.Location = new System.Drawing.Point(12, 102);
        this.licensePanel.Name = "panel3";
        this.licensePanel.Size = new System.Drawing.Size(579, 68);
        this.licensePanel.TabIndex = 166;

        this.dotLabel3.AutoSize = true;
        this.dotLabel3.BackColor = System.Drawing.Color.Transparent;
        this.dotLabel3.Font = new System.Drawing.Font("Courier New", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.dotLabel3.ForeColor = System.Drawing.Color.Black;
        this.dotLabel3.Location = new System.Drawing.Point(277, 23);
        this.dotLabel3.Name = "label19";
        this.dotLabel3.Size = new System.Drawing.Size(25, 33);
        this.dotLabel3.TabIndex = 157;
        this.dotLabel3.Text = ".";

        this.keyBox6.BackColor = System.Drawing.Color.White;
        this.keyBox6.BorderStyle = BorderStyle.FixedSingle;
        this.keyBox6.Font = new System.Drawing.Font("Courier New", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.keyBox6.ForeColor = System.Drawing.Color.Black;
        this.keyBox6.Location = new System.Drawing.Point(483, 28);
        this.keyBox6.MaxLength = 3;
        this.keyBox6.Name = "textBox24";
        this.keyBox6.Size = new System.Drawing.Size(58, 31);
        this.keyBox6.TabIndex = 5;
        this.keyBox6.TextAlign = HorizontalAlignment.Center;
        this.keyBox6.TextChanged += new System.EventHandler(this.KeyBox_TextChanged);
        this.keyBox6.Enter += new System.EventHandler(this.KeyBox_Enter);
        this.keyBox6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyBox_KeyDown);

        this.keyBox1.BackColor = System.Drawing.Color.White;
        this.keyBox1.BorderStyle = BorderStyle.FixedSingle;
        this.keyBox1.Font = new System.Drawing.Font("Courier New", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.keyBox1.ForeColor = System.Drawing.Color.Black;
        this.keyBox1.Location = new System.Drawing.Point(38, 28);
        this.keyBox1.MaxLength = 3;
        this.keyBox1.Name = "textBox19";
        this.keyBox1.Size = new System.Drawing.Size(58, 31);
        this.keyBox1.TabIndex = 0;
        this.keyBox1.TextAlign = HorizontalAlignment.Center;
        this.keyBox1.TextChanged += new System.EventHandler(this.KeyBox_TextChanged);
        this.keyBox1.Enter += new System.EventHandler(this.KeyBox_Enter);
        this.keyBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyBox_KeyDown);

        this.dotLabel5.AutoSize = true;
        this.dotLabel5.BackColor = System.Drawing.Color.Transparent;
        this.dotLabel5.Font = new System.Drawing.Font("Courier New", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.dotLabel5.ForeColor = System.Drawing.Color.Black;
        this.dotLabel5.Location = new System.Drawing.Point(455, 23);
        this.dotLabel5.Name = "label20";
        this.dotLabel5.Size = new System.Drawing.Size(25, 33);
        this.dotLabel5.TabIndex = 160;
        this.dotLabel5.Text = ".";

        this.keyBox2.BackColor = System.Drawing.Color.White;
        this.keyBox2.BorderStyle = BorderStyle.FixedSingle;
        this.keyBox2.Font = new System.Drawing.Font("Courier New", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.keyBox2.ForeColor = System.Drawing.Color.Black;
        this.keyBox2.Location = new System.Drawing.Point(127, 28);
        this.keyBox2.MaxLength = 3;
        this.keyBox2.Name = "textBox23";
        this.keyBox2.Size = new System.Drawing.Size(58, 31);
        this.keyBox2.TabIndex = 1;
        this.keyBox2.TextAlign = HorizontalAlignment.Center;
        this.keyBox2.TextChanged += new System.EventHandler(this.KeyBox_TextChanged);
        this.keyBox2.Enter += new System.EventHandler(this.KeyBox_Enter);
        this.keyBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyBox_KeyDown);

        this.dotLabel4.AutoSize = true;
        this.dotLabel4.BackColor = System.Drawing.Color.Transparent;
        this.dotLabel4.Font = new System.Drawing.Font("Courier New", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.dotLabel4.ForeColor = System.Drawing.Color.Black;
        this.dotLabel4.Location = new System.Drawing.Point(366, 23);
        this.dotLabel4.Name = "label21";
        this.dotLabel4.Size = new System.Drawing.Size(25, 33);
        this.dotLabel4.TabIndex = 158;
        this.dotLabel4.Text = ".";

        this.dotLabel1.AutoSize = true;
        this.dotLabel1.BackColor = System.Drawing.Color.Transparent;
        this.dotLabel1.Font = new System.Drawing.Font("Courier New", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.dotLabel1.ForeColor = System.Drawing.Color.Black;
        this.dotLabel1.Location = new System.Drawing.Point(99, 23);
        this.dotLabel1.Name = "label17";
        this.dotLabel1.Size = new System.Drawing.Size(25, 33);
        this.dotLabel1.TabIndex = 52;
        this.dotLabel1.Text = ".";

        this.keyBox5.BackColor = System.Drawing.Color.White;
        this.keyBox5.BorderStyle = BorderStyle.FixedSingle;
        this.keyBox5.Font = new System.Drawing.Font("Courier New", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.keyBox5.ForeColor = System.Drawing.Color.Black;
        this.keyBox5.Location = new System.Drawing.Point(394, 28);
        this.keyBox5.MaxLength = 3;
        this.keyBox5.Name = "textBox20";
        this.keyBox5.Size = new System.Drawing.Size(58, 31);
        this.keyBox5.TabIndex = 4;
        this.keyBox5.TextAlign = HorizontalAlignment.Center;
        this.keyBox5.TextChanged += new System.EventHandler(this.KeyBox_TextChanged);
        this.keyBox5.Enter += new System.EventHandler(this.KeyBox_Enter);
        this.keyBox5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyBox_KeyDown);

        this.keyBox3.BackColor = System.Drawing.Color.White;
        this.keyBox3.BorderStyle = BorderStyle.FixedSingle;
        this.keyBox3.Font = new System.Drawing.Font("Courier New", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.keyBox3.ForeColor = System.Drawing.Color.Black;
        this.keyBox3.Location = new System.Drawing.Point(216, 28);
        this.keyBox3.MaxLength = 3;
        this.keyBox3.Name = "textBox21";
        this.keyBox3.Size = new System.Drawing.Size(58, 31);
        this.keyBox3.TabIndex = 2;
        this.keyBox3.TextAlign = HorizontalAlignment.Center;
        this.keyBox3.TextChanged += new System.EventHandler(this.KeyBox_TextChanged);
        this.keyBox3.Enter += new System.EventHandler(this.KeyBox_Enter);
        this.keyBox3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyBox_KeyDown);

        this.keyBox4.BackColor = System.Drawing.Color.White;
        this.keyBox4.BorderStyle = BorderStyle.FixedSingle;
        this.keyBox4.Font = new System.Drawing.Font("Courier New", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.keyBox4.ForeColor = System.Drawing.Color.Black;
        this.keyBox4.Location = new System.Drawing.Point(305, 28);
        this.keyBox4.MaxLength = 3;
        this.keyBox4.Name = "textBox22";
        this.keyBox4.Size = new System.Drawing.Size(58, 31);
        this.keyBox4.TabIndex = 3;
        this.keyBox4.TextAlign = HorizontalAlignment.Center;
        this.keyBox4.TextChanged += new System.EventHandler(this.KeyBox_TextChanged);
        this.keyBox4.Enter += new System.EventHandler(this.KeyBox_Enter);
        this.keyBox4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyBox_KeyDown);

        this.dotLabel2.AutoSize = true;
        this.dotLabel2.BackColor = System.Drawing.Color.Transparent;
        this.dotLabel2.Font = new System.Drawing.Font("Courier New", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.dotLabel2.ForeColor = System.Drawing.Color.Black;
        this.dotLabel2.Location = new System.Drawing.Point(188, 23);
        this.dotLabel2.Name = "label18";
        this.dotLabel2.Size = new System.Drawing.Size(25, 33);
        this.dotLabel2.TabIndex = 154;
        this.dotLabel2.Text = ".";

        this.captionLabel.AutoSize = true;
        this.captionLabel.BackColor = System.Drawing.Color.Transparent;
        this.captionLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.captionLabel.ForeColor = System.Drawing.Color.Black;
        this.captionLabel.Location = new System.Drawing.Point(38, 9);
        this.captionLabel.Name = "label25";
        this.captionLabel.Size = new System.Drawing.Size(140, 15);
        this.captionLabel.TabIndex = 2;
        this.captionLabel.Tag = "Changes current device label";
        this.captionLabel.Text = "Change device label to";

        this.devicePanel.BorderStyle = BorderStyle.FixedSingle;
        this.devicePanel.Controls.Add(this.downloadButton);
        this.devicePanel.Controls.Add(this.cloneButton);
        this.devicePanel.Controls.Add(this.deviceInfoLabel);
        this.devicePanel.Location = new System.Drawing.Point(12, 35);
        this.devicePanel.Name = "panel4";
        this.devicePanel.Size = new System.Drawing.Size(579, 68);
        this.devicePanel.TabIndex = 167;

        this.downloadButton.BackColor = System.Drawing.Color.Silver;
        this.downloadButton.Cursor = Cursors.Default;
        this.downloadButton.FlatAppearance.BorderSize = 0;
        this.downloadButton.FlatStyle = FlatStyle.Flat;
        this.downloadButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.downloadButton.ForeColor = System.Drawing.Color.Black;
        this.downloadButton.Location = new System.Drawing.Point(10, 27);
        this.downloadButton.Name = "button2";
        this.downloadButton.Size = new System.Drawing.Size(127, 28);
        this.downloadButton.TabIndex = 166;
        this.downloadButton.Tag = "Download";
        this.downloadButton.Text = "Download";
        this.downloadButton.UseVisualStyleBackColor = false;
        this.downloadButton.Click += new System.EventHandler(this.DownloadButton_Click);

        this.cloneButton.BackColor = System.Drawing.Color.Silver;
        this.cloneButton.Cursor = Cursors.Default;
        this.cloneButton.FlatAppearance.BorderSize = 0;
        this.cloneButton.FlatStyle = FlatStyle.Flat;
        this.cloneButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.cloneButton.ForeColor = System.Drawing.Color.Black;
        this.cloneButton.Location = new System.Drawing.Point(319, 28);
        this.cloneButton.Name = "button3";
        this.cloneButton.Size = new System.Drawing.Size(249, 28);
        this.cloneButton.TabIndex = 164;
        this.cloneButton.Tag = "Clone";
        this.cloneButton.Text = "Clone";
        this.cloneButton.UseVisualStyleBackColor = false;
        this.cloneButton.Click += new System.EventHandler(this.CloneButton_Click);

        this.deviceInfoLabel.BackColor = System.Drawing.Color.Transparent;
        this.deviceInfoLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.deviceInfoLabel.ForeColor = System.Drawing.Color.Black;
        this.deviceInfoLabel.Location = new System.Drawing.Point(7, 5);
        this.deviceInfoLabel.Name = "label26";
        this.deviceInfoLabel.Size = new System.Drawing.Size(566, 18);
        this.deviceInfoLabel.TabIndex = 165;
        this.deviceInfoLabel.Tag = string.Empty;

        this.updateButton.BackColor = System.Drawing.Color.Silver;
        this.updateButton.Cursor = Cursors.Default;
        this.updateButton.FlatAppearance.BorderSize = 0;
        this.updateButton.FlatStyle = FlatStyle.Flat;
        this.updateButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.updateButton.ForeColor = System.Drawing.Color.Black;
        this.updateButton.Location = new System.Drawing.Point(228, 183);
        this.updateButton.Name = "button6";
        this.updateButton.Size = new System.Drawing.Size(162, 28);
        this.updateButton.TabIndex = 168;
        this.updateButton.UseVisualStyleBackColor = false;
        this.updateButton.Visible = false;
        this.updateButton.Click += new System.EventHandler(this.UpdateButton_Click);

        this.errorLabel.BackColor = System.Drawing.Color.MistyRose;
        this.errorLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.errorLabel.ForeColor = System.Drawing.Color.Black;
        this.errorLabel.Location = new System.Drawing.Point(136, 183);
        this.errorLabel.Name = "label1";
        this.errorLabel.Size = new System.Drawing.Size(328, 28);
        this.errorLabel.TabIndex = 169;
        this.errorLabel.Tag = string.Empty;
        this.errorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.errorLabel.Visible = false;

        this.titleLabel.BackColor = System.Drawing.Color.Transparent;
        this.titleLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.titleLabel.ForeColor = System.Drawing.Color.Black;
        this.titleLabel.Location = new System.Drawing.Point(11, 6);
        this.titleLabel.Name = "label5";
        this.titleLabel.Size = new System.Drawing.Size(579, 24);
        this.titleLabel.TabIndex = 170;

        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(604, 223);
        this.Controls.Add(this.titleLabel);
        this.Controls.Add(this.updateButton);
        this.Controls.Add(this.errorLabel);
        this.Controls.Add(this.devicePanel);
        this.Controls.Add(this.licensePanel);
        this.Controls.Add(this.cancelButton);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "KeyForm";
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "RDP Controller Portable";
        this.FormClosing += new FormClosingEventHandler(this.ActivationForm_FormClosing);
        this.Shown += new System.EventHandler(this.ActivationForm_Shown);
        this.licensePanel.ResumeLayout(false);
        this.licensePanel.PerformLayout();
        this.devicePanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }

}
#endregion

/*
 * Shows an About dialog for one tool and sets its registration panel from a Registration object.
 * The constructor fills its own AboutRegistration from the caller's through Copy and then picks
 * one of four panel states. Outside the hidden and sponsored states it calls button_Register_Click
 * with a null sender, so the status text is set before the form appears. User clicks on Register
 * then go through that same path.
 */
using System;
using System.Windows.Forms;

namespace EvnoMex
{
	public class FormAbout : Form
	{
		public Registration AboutRegistration;

		private PictureBox pictureBox_Logo;

		private Button button_Register;

		private Button button_Close;

		private GroupBox groupBox_Registration;

		private Label label_Verified;

		private TextBox textBox_Code;

		private Label label_Code;

		private TextBox textBox_Mac_address;

		private Label label_Mac_address;

		private Label label_Developed_by;

		private Label label_Copyright;

		private Label label_Tool_to;

		private TextBox textBox_email;

		private LinkLabel linkLabel_Copyright;

		private System.ComponentModel.IContainer components = null;

		public FormAbout(Registration currentRegistration, string toolLabel)
		{
			this.InitializeComponent();
			this.AboutRegistration = new Registration(toolLabel);
			this.AboutRegistration.Copy(currentRegistration);
			this.label_Tool_to.Text = toolLabel;
			this.textBox_Mac_address.Text = this.AboutRegistration.MacAddress;
			// With no first tool id and no first tool name there is nothing to register, so the
			// code row and the Register button are hidden.
			if (this.AboutRegistration.ToolId[0] == 0L && this.AboutRegistration.ToolName[0].Length == 0)
			{
				this.label_Verified.Visible = false;
				this.label_Code.Visible = false;
				this.textBox_Code.Visible = false;
				this.button_Register.Visible = false;
			}
			else if (this.AboutRegistration.OkCodeVerified)
			{
				this.textBox_Code.Text = this.AboutRegistration.AuthorizationCodeEntered;
				// A null sender passes false to VerifyCodeEntered, so the stored code is checked
				// again and the status label is set without a user click.
				this.button_Register_Click(null, null);
			}
			else if (this.AboutRegistration.OkSponsored)
			{
				this.label_Verified.Visible = false;
				this.label_Code.Text = "Free to use as a courtesy of LANNOLOR until " + this.AboutRegistration.SponsorExpirationDate.ToString("MMMM dd, yyyy");
				this.textBox_Code.Visible = false;
				this.button_Register.Visible = false;
			}
			else
			{
				this.button_Register_Click(null, null);
			}
			base.ActiveControl = this.button_Close;
		}

		private void button_Register_Click(object sender, EventArgs e)
		{
			this.AboutRegistration.AuthorizationCodeEntered = this.textBox_Code.Text;
			// Cleared before each check so the debug text shown below holds only the messages from
			// this run.
			this.AboutRegistration.sDebugMessages = "";
			bool flag = this.AboutRegistration.VerifyCodeEntered(sender != null);
			if (flag)
			{
				this.textBox_Code.Text = this.AboutRegistration.AuthorizationCodeEntered;
				this.label_Verified.Text = "Registered";
				this.textBox_Code.ReadOnly = true;
				this.button_Register.Enabled = false;
				base.ActiveControl = this.button_Close;
				// Under 31 days the count is appended, for example 12 gives "Registered. 12 days
				// left."; otherwise the label reads "Registered version".
				if (this.AboutRegistration.RemainingDays < 31L)
				{
					Label label = this.label_Verified;
					label.Text = label.Text + ". " + this.AboutRegistration.RemainingDays.ToString("#0") + " days left.";
				}
				else
				{
					this.label_Verified.Text += " version";
				}
			}
			else if (this.AboutRegistration.RemainingDays != -99999L)
			{
				this.label_Verified.Text = "Code expired. Trial version";
			}
		else if (this.AboutRegistration.AuthorizationCodeEntered.Length == 0)
		{
			this.label_Verified.Text = "Trial version";
		}
		else
		{
			this.label_Verified.Text = "Wrong code. Trial version";
		}
		// Any non-empty code that is not verified opens this box, including a stored code
		// re-checked from the constructor before the form is shown.
		if (this.AboutRegistration.AuthorizationCodeEntered.Length > 0 && !this.AboutRegistration.OkCodeVerified)
		{
			MessageBox.Show("If this is the registration code provided, please make a printscreen of this windows and send it to support@example-tools.example for troubleshooting. Thanks!" + Environment.NewLine + Environment.NewLine + this.AboutRegistration.sDebugMessages, "Debug message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
	}

	private void button_Close_Click(object sender, EventArgs e)
	{
		base.Close();
	}

	private void linkLabel_Copyright_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		this.linkLabel_Copyright.LinkVisited = true;
		System.Diagnostics.Process.Start("http://www.example-tools.example/tools.html");
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAbout));
		this.pictureBox_Logo = new PictureBox();
		this.button_Register = new Button();
		this.button_Close = new Button();
		this.groupBox_Registration = new GroupBox();
		this.label_Verified = new Label();
		this.textBox_Code = new TextBox();
		this.label_Code = new Label();
		this.textBox_Mac_address = new TextBox();
		this.label_Mac_address = new Label();
		this.label_Developed_by = new Label();
		this.label_Copyright = new Label();
		this.label_Tool_to = new Label();
		this.textBox_email = new TextBox();
		this.linkLabel_Copyright = new LinkLabel();
		((System.ComponentModel.ISupportInitialize)this.pictureBox_Logo).BeginInit();
		this.groupBox_Registration.SuspendLayout();
		base.SuspendLayout();
		// pictureBox_Logo
		this.pictureBox_Logo.ErrorImage = (System.Drawing.Image)resources.GetObject("pictureBox_Logo.ErrorImage");
		this.pictureBox_Logo.Image = (System.Drawing.Image)resources.GetObject("pictureBox_Logo.Image");
		this.pictureBox_Logo.InitialImage = (System.Drawing.Image)resources.GetObject("pictureBox_Logo.InitialImage");
		this.pictureBox_Logo.Location = new System.Drawing.Point(12, 12);
		this.pictureBox_Logo.Name = "pictureBox_Logo";
		this.pictureBox_Logo.Size = new System.Drawing.Size(74, 82);
		this.pictureBox_Logo.SizeMode = PictureBoxSizeMode.StretchImage;
		this.pictureBox_Logo.TabIndex = 1;
		this.pictureBox_Logo.TabStop = false;
		// button_Register
		this.button_Register.Location = new System.Drawing.Point(100, 198);
		this.button_Register.Name = "button_Register";
		this.button_Register.Size = new System.Drawing.Size(68, 22);
		this.button_Register.TabIndex = 4;
		this.button_Register.Text = "Register";
		this.button_Register.UseVisualStyleBackColor = true;
		this.button_Register.Click += new EventHandler(this.button_Register_Click);
		// button_Close
		this.button_Close.Location = new System.Drawing.Point(242, 198);
		this.button_Close.Name = "button_Close";
		this.button_Close.Size = new System.Drawing.Size(68, 22);
		this.button_Close.TabIndex = 5;
		this.button_Close.Text = "Close";
		this.button_Close.UseVisualStyleBackColor = true;
		this.button_Close.Click += new EventHandler(this.button_Close_Click);
		// groupBox_Registration
		this.groupBox_Registration.Controls.Add(this.label_Verified);
		this.groupBox_Registration.Controls.Add(this.textBox_Code);
		this.groupBox_Registration.Controls.Add(this.label_Code);
		this.groupBox_Registration.Controls.Add(this.textBox_Mac_address);
		this.groupBox_Registration.Controls.Add(this.label_Mac_address);
		this.groupBox_Registration.Location = new System.Drawing.Point(14, 102);
		this.groupBox_Registration.Name = "groupBox_Registration";
		this.groupBox_Registration.Size = new System.Drawing.Size(370, 86);
		this.groupBox_Registration.TabIndex = 3;
		this.groupBox_Registration.TabStop = false;
		this.groupBox_Registration.Text = "Registration";
		// label_Verified
		this.label_Verified.AutoSize = true;
		this.label_Verified.Location = new System.Drawing.Point(225, 27);
		this.label_Verified.Name = "label_Verified";
		this.label_Verified.Size = new System.Drawing.Size(65, 13);
		this.label_Verified.TabIndex = 0;
		this.label_Verified.Text = "Trial Version";
		// textBox_Code
		this.textBox_Code.Location = new System.Drawing.Point(122, 49);
		this.textBox_Code.Name = "textBox_Code";
		this.textBox_Code.Size = new System.Drawing.Size(242, 20);
		this.textBox_Code.TabIndex = 2;
		// label_Code
		this.label_Code.AutoSize = true;
		this.label_Code.Location = new System.Drawing.Point(18, 53);
		this.label_Code.Name = "label_Code";
		this.label_Code.Size = new System.Drawing.Size(98, 13);
		this.label_Code.TabIndex = 0;
		this.label_Code.Text = "Authorization code:";
		// textBox_Mac_address
		this.textBox_Mac_address.Location = new System.Drawing.Point(95, 23);
		this.textBox_Mac_address.Name = "textBox_Mac_address";
		this.textBox_Mac_address.ReadOnly = true;
		this.textBox_Mac_address.Size = new System.Drawing.Size(110, 20);
		this.textBox_Mac_address.TabIndex = 1;
		// label_Mac_address
		this.label_Mac_address.AutoSize = true;
		this.label_Mac_address.Location = new System.Drawing.Point(18, 27);
		this.label_Mac_address.Name = "label_Mac_address";
		this.label_Mac_address.Size = new System.Drawing.Size(71, 13);
		this.label_Mac_address.TabIndex = 0;
		this.label_Mac_address.Text = "Mac address:";
		// label_Developed_by
		this.label_Developed_by.AutoSize = true;
		this.label_Developed_by.Location = new System.Drawing.Point(106, 49);
		this.label_Developed_by.Name = "label_Developed_by";
		this.label_Developed_by.Size = new System.Drawing.Size(77, 13);
		this.label_Developed_by.TabIndex = 0;
		this.label_Developed_by.Text = "Contact email: ";
		// label_Copyright
		this.label_Copyright.AutoSize = true;
		this.label_Copyright.Location = new System.Drawing.Point(106, 74);
		this.label_Copyright.Name = "label_Copyright";
		this.label_Copyright.Size = new System.Drawing.Size(93, 13);
		this.label_Copyright.TabIndex = 0;
		this.label_Copyright.Text = "Copyright (c) 2013";
		// label_Tool_to
		this.label_Tool_to.AutoSize = true;
		this.label_Tool_to.Location = new System.Drawing.Point(106, 24);
		this.label_Tool_to.Name = "label_Tool_to";
		this.label_Tool_to.Size = new System.Drawing.Size(43, 13);
		this.label_Tool_to.TabIndex = 0;
		this.label_Tool_to.Text = "Tool to ";
		// textBox_email
		this.textBox_email.Location = new System.Drawing.Point(189, 45);
		this.textBox_email.Name = "textBox_email";
		this.textBox_email.ReadOnly = true;
		this.textBox_email.Size = new System.Drawing.Size(176, 20);
		this.textBox_email.TabIndex = 1;
		this.textBox_email.Text = "support@example-tools.example";
		// linkLabel_Copyright
		this.linkLabel_Copyright.AutoSize = true;
		this.linkLabel_Copyright.Location = new System.Drawing.Point(209, 74);
		this.linkLabel_Copyright.Name = "linkLabel_Copyright";
		this.linkLabel_Copyright.Size = new System.Drawing.Size(158, 13);
		this.linkLabel_Copyright.TabIndex = 2;
		this.linkLabel_Copyright.TabStop = true;
		this.linkLabel_Copyright.Text = "Example Software Group";
		this.linkLabel_Copyright.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel_Copyright_LinkClicked);
		// FormAbout
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(394, 228);
		base.Controls.Add(this.linkLabel_Copyright);
		base.Controls.Add(this.textBox_email);
		base.Controls.Add(this.button_Register);
		base.Controls.Add(this.button_Close);
		base.Controls.Add(this.groupBox_Registration);
		base.Controls.Add(this.label_Developed_by);
		base.Controls.Add(this.label_Copyright);
		base.Controls.Add(this.label_Tool_to);
		base.Controls.Add(this.pictureBox_Logo);
		base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
		base.MaximizeBox = false;
		this.MaximumSize = new System.Drawing.Size(410, 267);
		this.MinimumSize = new System.Drawing.Size(410, 267);
		base.Name = "FormAbout";
		base.StartPosition = FormStartPosition.CenterScreen;
		this.Text = "About";
		((System.ComponentModel.ISupportInitialize)this.pictureBox_Logo).EndInit();
		this.groupBox_Registration.ResumeLayout(false);
		this.groupBox_Registration.PerformLayout();
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}
}

/*
 * Shows a tone mask choice as two public radio buttons in a group box, with North American checked
 * and All Tones On unchecked at start. The group box is created hidden, so a host must set its
 * Visible to true before either option appears.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DeviceManagerControlPrimatives
{
	/// <summary>
	/// Panel for selecting the tone mask.
	/// </summary>
	public class ToneMaskControl : System.Windows.Forms.UserControl
	{
		public System.Windows.Forms.GroupBox ToneMaskSelectGroup;
		public System.Windows.Forms.RadioButton ToneMaskAllTones;
		public System.Windows.Forms.RadioButton ToneMaskNorthAmerican;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ToneMaskControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        
        /// <summary>
        /// Both radio buttons sit in the same group box, so checking one unchecks the other.
        /// </summary>
        private void InitializeComponent()
        {
            this.ToneMaskSelectGroup = new System.Windows.Forms.GroupBox();
            this.ToneMaskAllTones = new System.Windows.Forms.RadioButton();
            this.ToneMaskNorthAmerican = new System.Windows.Forms.RadioButton();
            this.ToneMaskSelectGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToneMaskSelectGroup
            // 
            this.ToneMaskSelectGroup.Controls.Add(this.ToneMaskAllTones);
            this.ToneMaskSelectGroup.Controls.Add(this.ToneMaskNorthAmerican);
            this.ToneMaskSelectGroup.Location = new System.Drawing.Point(3, 3);
            this.ToneMaskSelectGroup.Name = "ToneMaskSelectGroup";
            this.ToneMaskSelectGroup.Size = new System.Drawing.Size(128, 72);
            this.ToneMaskSelectGroup.TabIndex = 78;
            this.ToneMaskSelectGroup.TabStop = false;
            this.ToneMaskSelectGroup.Text = "Tone Mask";
            this.ToneMaskSelectGroup.Visible = false;
            // 
            // ToneMaskAllTones
            // 
            this.ToneMaskAllTones.Location = new System.Drawing.Point(16, 32);
            this.ToneMaskAllTones.Name = "ToneMaskAllTones";
            this.ToneMaskAllTones.Size = new System.Drawing.Size(88, 16);
            this.ToneMaskAllTones.TabIndex = 1;
            this.ToneMaskAllTones.Text = "All Tones On";
            // 
            // ToneMaskNorthAmerican
            // 
            this.ToneMaskNorthAmerican.Checked = true;
            this.ToneMaskNorthAmerican.Location = new System.Drawing.Point(16, 16);
            this.ToneMaskNorthAmerican.Name = "ToneMaskNorthAmerican";
            this.ToneMaskNorthAmerican.Size = new System.Drawing.Size(104, 16);
            this.ToneMaskNorthAmerican.TabIndex = 0;
            this.ToneMaskNorthAmerican.TabStop = true;
            this.ToneMaskNorthAmerican.Text = "North American";
            // 
            // ToneMaskControl
            // 
            this.Controls.Add(this.ToneMaskSelectGroup);
            this.Name = "ToneMaskControl";
            this.Size = new System.Drawing.Size(134, 78);
            this.ToneMaskSelectGroup.ResumeLayout(false);
            this.ResumeLayout(false);

        }
	}
}

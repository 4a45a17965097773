using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalriRex
{
    partial class Zvuk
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
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch { }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_audio_channel = new System.Windows.Forms.Button();
            this.volume_picture = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.volume_picture)).BeginInit();
            this.SuspendLayout();
            // 
            // button_audio_channel
            // 
            this.button_audio_channel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(78)))), ((int)(((byte)(99)))));
            this.button_audio_channel.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.button_audio_channel.FlatAppearance.BorderSize = 3;
            this.button_audio_channel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_audio_channel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.button_audio_channel.ForeColor = System.Drawing.Color.White;
            this.button_audio_channel.Location = new System.Drawing.Point(306, -5);
            this.button_audio_channel.Name = "button_audio_channel";
            this.button_audio_channel.Size = new System.Drawing.Size(78, 44);
            this.button_audio_channel.TabIndex = 1;
            this.button_audio_channel.Text = "1/1";
            this.button_audio_channel.UseVisualStyleBackColor = false;
            this.button_audio_channel.MouseLeave += new System.EventHandler(this.button_audio_channel_MouseLeave);
            this.button_audio_channel.Click += new System.EventHandler(this.button_audio_channel_Click);
            this.button_audio_channel.MouseEnter += new System.EventHandler(this.button_audio_channel_MouseEnter);
            // 
            // volume_picture
            // 
            this.volume_picture.BackColor = System.Drawing.SystemColors.Control;
            this.volume_picture.BackgroundImage = global::TalriRex.Properties.Resources.bg_volume1;
            this.volume_picture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.volume_picture.Location = new System.Drawing.Point(0, 0);
            this.volume_picture.Name = "volume_picture";
            this.volume_picture.Size = new System.Drawing.Size(384, 35);
            this.volume_picture.TabIndex = 0;
            this.volume_picture.TabStop = false;
            this.volume_picture.MouseMove += new System.Windows.Forms.MouseEventHandler(this.volume_picture_MouseMove);
            this.volume_picture.MouseDown += new System.Windows.Forms.MouseEventHandler(this.volume_picture_MouseDown);
            this.volume_picture.Paint += new System.Windows.Forms.PaintEventHandler(this.volume_picture_Paint);
            this.volume_picture.MouseUp += new System.Windows.Forms.MouseEventHandler(this.volume_picture_MouseUp);
            // 
            // Zvuk
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(384, 35);
            this.Controls.Add(this.button_audio_channel);
            this.Controls.Add(this.volume_picture);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(250, 250);
            this.Name = "Zvuk";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Zvuk";
            this.TransparencyKey = System.Drawing.Color.Black;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Zvuk_Paint);
            this.Shown += new System.EventHandler(this.Zvuk_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.volume_picture)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private PictureBox volume_picture;
        private Button button_audio_channel;
    }
}

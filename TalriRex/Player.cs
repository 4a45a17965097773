/*
 * Drives a borderless, rounded playback panel that sends open, play, stop and seek requests to its
 * Platno owner and shows elapsed time against a known length. A Windows Forms timer calls
 * zmen_aktual_cas once a second; that method adds one second to aktual_cas, steps the slider and
 * refreshes the labels, and stops the clock once the length is passed. Lengths arrive through
 * zmen_cas and saved positions through reload, and both start the clock and set the slider's range
 * in seconds. The changing flag is shared by the tick and the ValueChanged handler so that clock
 * steps are not sent back to the player as seeks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Web;
using System.Threading;
using System.Runtime.InteropServices;

namespace TalriRex
{
    public class Player : System.Windows.Forms.Form
    {
        private Platno parent;
        /// <summary>
        /// Ticks on the UI thread, and each tick adds exactly one second to aktual_cas, so elapsed
        /// time counts ticks rather than reading the player's position.
        /// </summary>
        System.Windows.Forms.Timer Clock = new System.Windows.Forms.Timer();

        // su dane dlzky
        private TimeSpan dlzka;
        public TimeSpan aktual_cas;

        private System.Windows.Forms.Button open;
        private System.Windows.Forms.Button play;
        private System.Windows.Forms.Button stop;
        private System.Windows.Forms.Label nazov_text;
        private System.Windows.Forms.TrackBar trackBar;
        /// <summary>
        /// Set only by the tick just before it steps the slider, and cleared by the ValueChanged
        /// handler that step raises.
        /// </summary>
        private bool changing = false;

        private System.Windows.Forms.Button but_spat_menu;
        private System.Windows.Forms.Label cas_text;
        private System.Windows.Forms.Label dlzka_text;
        private System.ComponentModel.IContainer components = null;

        public Player(Platno parent)
        {
            // Must run first, because the rounded region built below reads Width and Height, which
            // are set here; the region spans (0,0) to (Width-10, Height-10) with 20 px corner
            // ellipses.
            InitializeComponent();

            // User painting with double buffering keeps the once-a-second label updates from
            // flickering.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.parent = parent;
            this.BackColor = Colors.cp_Background;

            Clock.Interval = 1000;
            Clock.Tick += new EventHandler(Timer_Tick);

            // Set the form region to the rounded rectangle
            this.Region = Win32.prevezmi_oblast(CreateRoundRectRgn(0, 0, this.Width - 10, this.Height - 10, 20, 20));

        }

        #region api

        [DllImport("Gdi32.dll")]
        private static extern IntPtr CreateRoundRectRgn(
            int nLeftRect,     // x-coordinate of upper-left corner
            int nTopRect,      // y-coordinate of upper-left corner
            int nRightRect,    // x-coordinate of lower-right corner
            int nBottomRect,   // y-coordinate of lower-right corner
            int nWidthEllipse, // width of ellipse
            int nHeightEllipse // height of ellipse
        );

        #endregion

        public void reload(int seek, int dlz)
        {
            // For example, reload(30, 90) puts the clock at 30 s of 1:30 and the thumb at 30 of
            // 90. The TrackBar rejects a seek outside 0..dlz with an exception.
            aktual_cas = new TimeSpan(0, 0, seek);
            dlzka = new TimeSpan(0, 0, dlz);
            // The slider spans the new length. Setting Value fires ValueChanged with the flag clear,
            // so a changed value also seeks the player.
            trackBar.Maximum = dlz;
            trackBar.Value = seek;
            Clock.Start();

            nazov_text.Text = "Nazov: " + parent.aktual_kanal.nazov;

            // The labels are blanked here, and the next tick fills them in again.
            if (parent.aktual_kanal.typ != "4")
            {
                cas_text.Text = string.Empty;
                dlzka_text.Text = string.Empty;
            }
            else
            {
                cas_text.Text = "";
                dlzka_text.Text = "";
            }
        }

        private void open_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "All|*.*";

            // The auto-hide thread is stopped while the dialog is open and started again
            // afterwards only if the autohide setting is on.
            if (parent.auto_hide_menu_t != null) parent.auto_hide_menu_t.Abort();

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                if (!ofd.FileName.Contains("dvd:"))
                {
                    // The display name is the text after the last backslash, so C:\video\clip.avi
                    // gives clip.avi; with no backslash LastIndexOf returns -1 and the whole path
                    // is used.
                    parent.zmen_aktual(ofd.FileName.Substring((ofd.FileName.LastIndexOf('\\') + 1)), ofd.FileName, "4");
                    nazov_text.Text = "Nazov: " + ofd.FileName.Substring((ofd.FileName.LastIndexOf('\\') + 1));
                }
                // Stop runs first so counters and slider are zeroed before playback restarts. This
                // also happens for paths containing "dvd:".
                stop_Click(sender, e);
                play_Click(sender, e);
            }


            if (TalriRex.Properties.Settings.Default.autohide)
            {
                parent.auto_hide_menu_t = new Thread(parent.auto_hide_menu_sleep);
                parent.auto_hide_menu_t.Start();
            }
        }

        private void play_Click(object sender, System.EventArgs e)
        {
            // Play only resets elapsed time to zero and does not start the clock; zmen_cas or
            // reload starts it.
            parent.prepni_kanal();

            aktual_cas = new TimeSpan();
        }

        private void stop_Click(object sender, System.EventArgs e)
        {
            parent.vlc_stop();

            aktual_cas = new TimeSpan();
            dlzka = new TimeSpan();
            dlzka_text.Text = "";
            cas_text.Text = "";
            Clock.Stop();
            // The slider stays disabled until zmen_cas receives a positive length.
            trackBar.Enabled = false;
            // When the thumb was elsewhere, this raises ValueChanged with the flag clear, so a
            // seek to 0 follows the stop.
            trackBar.Value = 0;
        }

        /// <summary>
        /// Stops ticks from reaching controls of a closing form.
        /// </summary>
        private void Player_FormClosing(object sender, FormClosingEventArgs e)
        {
            Clock.Stop();
        }

        private void but_spat_menu_Click(object sender, EventArgs e)
        {
            parent.save_activate_form(1);
            parent.get_activate_form();
            parent.redraw_all();
            Close();
        }

        public void zmen_cas(int dlz)
        {
            // Lengths under one second are ignored, so the slider stays disabled and never gets a
            // Maximum of zero.
            if (dlz < 1) return;

            // Length updates may come from another thread, so the call is re-posted onto the UI
            // thread before touching controls.
            if (InvokeRequired) { BeginInvoke((MethodInvoker)delegate { zmen_cas(dlz); }); return; }


            // For dlz = 90 the slider runs 0..90 and the length label will read 0:01:30. Maximum
            // is set before Value, and returning the thumb to 0 with the flag clear also seeks to
            // 0 if it was elsewhere.
            Clock.Start();
            trackBar.Enabled = true;
            trackBar.Maximum = dlz;
            trackBar.Value = 0;
            dlzka = new TimeSpan(0, 0, dlz);
            if(dlz < 1) dlzka_text.Text = "";
        }

        public void Timer_Tick(System.Object sender, EventArgs eArgs)
        {
            // Windows Forms timer ticks already arrive on the UI thread, so the InvokeRequired
            // branch in zmen_aktual_cas serves only callers on other threads.
            zmen_aktual_cas();
        }

        /// <summary>
        /// Labels show H:MM:SS, e.g. 3725 s gives "1:02:05". The hours are not padded.
        /// </summary>
        public void zmen_aktual_cas()
        {
            if (InvokeRequired) { BeginInvoke((MethodInvoker)delegate { zmen_aktual_cas(); }); return; }

            aktual_cas = aktual_cas + new TimeSpan(0, 0, 1);

            // With a 90 s length the labels stop at 0:01:30. The 91st tick stops the clock without
            // updating them.
            if (aktual_cas > dlzka)
            {
                Clock.Stop();
            }
            else
            {
                // Bounding the step by Maximum keeps Value in range once elapsed time reaches the
                // length exactly.
                if (trackBar.Value + 1 <= trackBar.Maximum)
                {
                    // Set before the programmatic step so that ValueChanged treats it as a clock
                    // tick and does not send a seek back to the player.
                    changing = true;
                    trackBar.Value += 1;
                }

                // TimeSpan.Hours drops whole days, so a length of 90000 s (one day and one hour)
                // shows as 1:00:00.
                dlzka_text.Text = "Dlzka: " + dlzka.Hours + ":" + dlzka.Minutes.ToString().PadLeft(2, '0') + ":" + dlzka.Seconds.ToString().PadLeft(2, '0');
                cas_text.Text = "Cas: " + aktual_cas.Hours + ":" + aktual_cas.Minutes.ToString().PadLeft(2, '0') + ":" + aktual_cas.Seconds.ToString().PadLeft(2, '0');
            }

        }

        /// <summary>
        /// Only a user move of the thumb seeks. A tick-driven change arrives with the flag set, and
        /// the flag is cleared here so the next user move is honoured.
        /// </summary>
        private void trackBar_ValueChanged(object sender, System.EventArgs e)
        {
            if (!changing)
            {
                // The slider's unit is one second, so a value of 75 sets aktual_cas to 75 s and
                // the next tick shows 0:01:16.
                aktual_cas = new TimeSpan(0, 0, trackBar.Value);

                parent.vlc_seek_to(trackBar.Value);
            }
            else
            {
                changing = false;
            }

        }

        /// <summary>
        /// Ticks are paused while the thumb is held, so the clock cannot move it under the mouse.
        /// MouseUp restarts them.
        /// </summary>
        private void trackBar_MouseDown(object sender, MouseEventArgs e)
        {
            Clock.Stop();
        }

        private void trackBar_MouseUp(object sender, MouseEventArgs e)
        {
            // The clock restarts on release even if passing the end had stopped it. After a seek
            // back the ticks count on; otherwise the next tick stops the clock again.
            Clock.Start();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The slider starts disabled with a Maximum of 100 until zmen_cas sets
        /// the real range, and because the form has no border, the rounded region from the
        /// constructor is its only outline.
        /// </summary>
        private void InitializeComponent()
        {
            this.open = new System.Windows.Forms.Button();
            this.play = new System.Windows.Forms.Button();
            this.stop = new System.Windows.Forms.Button();
            this.nazov_text = new System.Windows.Forms.Label();
            this.trackBar = new System.Windows.Forms.TrackBar();
            this.cas_text = new System.Windows.Forms.Label();
            this.dlzka_text = new System.Windows.Forms.Label();
            this.but_spat_menu = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // open
            // 
            this.open.FlatAppearance.BorderSize = 0;
            this.open.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.open.Image = global::TalriRex.Properties.Resources.player_open;
            this.open.Location = new System.Drawing.Point(12, 12);
            this.open.Name = "open";
            this.open.Size = new System.Drawing.Size(36, 36);
            this.open.TabIndex = 0;
            this.open.UseVisualStyleBackColor = true;
            this.open.Click += new System.EventHandler(this.open_Click);
            // 
            // play
            // 
            this.play.FlatAppearance.BorderSize = 0;
            this.play.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.play.Image = global::TalriRex.Properties.Resources.player_play;
            this.play.Location = new System.Drawing.Point(54, 12);
            this.play.Name = "play";
            this.play.Size = new System.Drawing.Size(36, 36);
            this.play.TabIndex = 1;
            this.play.UseVisualStyleBackColor = true;
            this.play.Click += new System.EventHandler(this.play_Click);
            // 
            // stop
            // 
            this.stop.FlatAppearance.BorderSize = 0;
            this.stop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.stop.Image = global::TalriRex.Properties.Resources.player_stop;
            this.stop.Location = new System.Drawing.Point(96, 12);
            this.stop.Name = "stop";
            this.stop.Size = new System.Drawing.Size(36, 36);
            this.stop.TabIndex = 2;
            this.stop.UseVisualStyleBackColor = true;
            this.stop.Click += new System.EventHandler(this.stop_Click);
            // 
            // nazov_text
            // 
            this.nazov_text.AutoSize = true;
            this.nazov_text.Location = new System.Drawing.Point(12, 65);
            this.nazov_text.Name = "nazov_text";
            this.nazov_text.Size = new System.Drawing.Size(41, 13);
            this.nazov_text.TabIndex = 3;
            this.nazov_text.Text = "Nazov:";
            // 
            // trackBar
            // 
            this.trackBar.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trackBar.Enabled = false;
            this.trackBar.Location = new System.Drawing.Point(3, 94);
            this.trackBar.Maximum = 100;
            this.trackBar.Name = "trackBar";
            this.trackBar.Size = new System.Drawing.Size(547, 45);
            this.trackBar.TabIndex = 4;
            this.trackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar.ValueChanged += new System.EventHandler(this.trackBar_ValueChanged);
            this.trackBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBar_MouseDown);
            this.trackBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBar_MouseUp);
            // 
            // cas_text
            // 
            this.cas_text.AutoSize = true;
            this.cas_text.Location = new System.Drawing.Point(13, 126);
            this.cas_text.Name = "cas_text";
            this.cas_text.Size = new System.Drawing.Size(28, 13);
            this.cas_text.TabIndex = 10;
            this.cas_text.Text = "Cas:";
            // 
            // dlzka_text
            // 
            this.dlzka_text.AutoSize = true;
            this.dlzka_text.Location = new System.Drawing.Point(13, 78);
            this.dlzka_text.Name = "dlzka_text";
            this.dlzka_text.Size = new System.Drawing.Size(37, 13);
            this.dlzka_text.TabIndex = 11;
            this.dlzka_text.Text = "Dlzka:";
            // 
            // but_spat_menu
            // 
            this.but_spat_menu.FlatAppearance.BorderSize = 0;
            this.but_spat_menu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.but_spat_menu.ForeColor = System.Drawing.Color.White;
            this.but_spat_menu.Image = global::TalriRex.Properties.Resources.back_menu;
            this.but_spat_menu.Location = new System.Drawing.Point(437, 10);
            this.but_spat_menu.Name = "but_spat_menu";
            this.but_spat_menu.Size = new System.Drawing.Size(100, 30);
            this.but_spat_menu.TabIndex = 9;
            this.but_spat_menu.UseVisualStyleBackColor = true;
            this.but_spat_menu.Click += new System.EventHandler(this.but_spat_menu_Click);
            // 
            // Player
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 164);
            this.Controls.Add(this.dlzka_text);
            this.Controls.Add(this.cas_text);
            this.Controls.Add(this.but_spat_menu);
            this.Controls.Add(this.trackBar);
            this.Controls.Add(this.nazov_text);
            this.Controls.Add(this.stop);
            this.Controls.Add(this.play);
            this.Controls.Add(this.open);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Player";
            this.ShowInTaskbar = false;
            this.Text = "player";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Player_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

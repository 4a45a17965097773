/*
 * Shows a borderless, rounded volume bar below the middle of the parent Platno window, with a
 * button that cycles the parent's audio channel. The parent holds the state: this form reads and
 * writes parent.volume on a 0 to 200 scale and audio_channel_selected, and calls
 * parent.end_volume_bar_thread after each volume change. Clicking or dragging on the track sets
 * the volume from the pointer's x position, and a click at the far left toggles mute. Methods that
 * other threads may call re-post themselves to the UI thread with BeginInvoke.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace TalriRex
{
    public partial class Zvuk : Form
    {
        /// <summary>
        /// Returns a rounded-rectangle region handle, which the constructor passes to
        /// Win32.prevezmi_oblast to set the form's Region.
        /// </summary>
        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect, int nWidthEllipse, int nHeightEllipse);

        private Platno parent;
        public bool mute = false;
        public bool first_time = true;
        /// <summary>
        /// True while the button is held after a press inside the track; MouseMove adjusts the
        /// volume only while it is set, and MouseUp clears it.
        /// </summary>
        private bool tlacitko = false;
        /// <summary>
        /// Volume restored on unmute, taken when muting or from the last slider position. Being static, it
        /// survives closing and reopening the form.
        /// </summary>
        private static int muted_volume = 100;

        /// <summary>
        /// Track bounds in volume_picture pixels, x from 30 to 296 and y from 10 to 25; both
        /// drawing and hit-testing use them.
        /// </summary>
        private static int X1 = 30;
        private static int X2 = 296;
        private static int Y1 = 10;
        private static int Y2 = 25;

        protected override CreateParams CreateParams
        {
            get
            {
         
                CreateParams cp = base.CreateParams;
                // 0x80 is WS_EX_TOOLWINDOW, which keeps the form out of the Alt+Tab list.
                cp.ExStyle |= 0x80;
                return cp;
            }
        }

        public Zvuk(Platno parent)
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.Region = Win32.prevezmi_oblast(CreateRoundRectRgn(0, 0, this.Width - 5, this.Height - 1, 10, 10));
            this.parent = parent;
            // Centres the form horizontally on the parent and places its bottom edge 10 px above
            // the parent's bottom edge.
            this.Location = new Point(parent.Location.X + parent.Width / 2 - this.Width / 2, parent.Location.Y + parent.Height - this.Height - 10);
            change_audiobutton_text();
            redraw_volume();
        }

        public void change_audiobutton_text()
        {
            if (this.InvokeRequired)
            {
                MethodInvoker d = new MethodInvoker(() =>
                                                   {
                                                       change_audiobutton_text();
                                                   });
                // BeginInvoke returns without waiting, so the label changes later on the UI
                // thread.
                this.BeginInvoke(d);
            }
            else
            {
                int kanaly = parent.audio_channels;
                int kanal = parent.audio_channel_selected;
                // A value of -1 in either field shows as 1, so with no channel information the
                // button reads 1/1.
                if (kanaly == -1)
                    kanaly = 1;
                if (kanal == -1)
                    kanal = 1;
                this.button_audio_channel.Text = kanal.ToString() + "/" + kanaly.ToString();
            }
        }

        private void button_audio_channel_Click(object sender, EventArgs e)
        {
            if (parent.audio_channels < 2)
                return;

            int kanal = parent.audio_channel_selected;
            // Cycles 1, 2, …, N and back to 1, with -1 counted as 1. Example with 3 channels: 3
            // becomes 4, which exceeds 3 and wraps to 1.
            if (kanal == 1 || kanal == -1)
                kanal = 2;
            else
                kanal++;

            if (kanal > parent.audio_channels)
                parent.audio_channel_selected = 1;
            else
                parent.audio_channel_selected = kanal;
            change_audiobutton_text();

            parent.prepni_kanal_now();

        }

        private void volume_picture_Paint(object sender, PaintEventArgs e)
        {
            redraw_volume(e.Graphics);
        }

        /// <summary>
        /// Draws into the given Graphics, a Paint event's, so the double-buffered picture keeps
        /// the bar; without one, straight onto the control.
        /// </summary>
        public void redraw_volume(Graphics g = null)
        {
            if (this == null)
                return;

            if (this.InvokeRequired)
            {
                MethodInvoker d = new MethodInvoker(() =>
                {
                    redraw_volume();
                });
                this.BeginInvoke(d);
            }
            else
            {
                try
                {
                    // Integer arithmetic, the division truncating: (296-30)*100/200 = 133 px.
                    int current = (X2 - X1) * parent.volume / 200;

                    Rectangle r = new Rectangle(X1, Y1, X2 - X1, Y2 - Y1);
                    // First the whole track in light blue, then the filled part in white.
                    Graphics kresba = g ?? this.volume_picture.CreateGraphics();
                    using (SolidBrush stetec = new SolidBrush(Colors.lightBlue))
                        kresba.FillRectangle(stetec, r);


                    r = new Rectangle(X1, Y1, current, Y2 - Y1);
                    using (SolidBrush stetec = new SolidBrush(Colors.white))
                        kresba.FillRectangle(stetec, r);
                    if (g == null)
                        kresba.Dispose();
                }
                catch { }
            }
        }

        public void safe_close()
        {
            if (this == null)
                return;

            if (this.InvokeRequired)
            {
                MethodInvoker d = new MethodInvoker(() =>
                {
                    safe_close();
                });
                this.BeginInvoke(d);
            }
            else
                this.Close();
        }

        public void handle_mute()
        {
            if (!mute)
            {
                volume_picture.BackgroundImage = Properties.Resources.bg_volume2;
                mute = true;
                // Saves the current volume before zeroing it, so the next call restores it.
                muted_volume = parent.volume;
                parent.volume = 0;
                parent.end_volume_bar_thread();
            }
            else
            {
                
                volume_picture.BackgroundImage = Properties.Resources.bg_volume1;
                mute = false;
                parent.volume = muted_volume;
                parent.end_volume_bar_thread();
            }
 
        }


        private void volume_picture_MouseDown(object sender, MouseEventArgs e)
        {
            // A click left of x=20 toggles mute, but not a drag that passes there. Because that is
            // also left of X1, the range check below then returns.
            if (e.X < X1 - 10 && !tlacitko)
            {
                handle_mute();
            }
            if (e.X < X1 || e.X > X2 || e.Y < Y1 || e.Y > Y2)
                return;

            // Touching the track while muted first unmutes, restoring the image and saved volume,
            // before the new position replaces it.
            if (mute)
            {
                volume_picture.BackgroundImage = Properties.Resources.bg_volume1;
                mute = false;
                parent.volume = muted_volume;
                parent.end_volume_bar_thread();
            }

            tlacitko = true;
            // Pixels per volume step: 266 / 200 = 1.33. Example: x = 163 gives (163 - 30) / 1.33 =
            // 100.
            double ratio = (double)(X2 - X1) / 200;
            int hodnota = (int)Math.Round((e.X - X1) / ratio);
            muted_volume = hodnota;
            if (hodnota > -1 && hodnota < 201)
            {
                parent.volume = hodnota;
                parent.end_volume_bar_thread();
            }
        }

        private void volume_picture_MouseMove(object sender, MouseEventArgs e)
        {
            if (tlacitko)
                volume_picture_MouseDown(sender, e);
        }

        private void volume_picture_MouseUp(object sender, MouseEventArgs e)
        {
            tlacitko = false;
        }

        private void button_audio_channel_MouseEnter(object sender, EventArgs e)
        {
            button_audio_channel.BackColor = Colors.yellow2;
        }

        private void button_audio_channel_MouseLeave(object sender, EventArgs e)
        {
            button_audio_channel.BackColor = Colors.lightBlue;
        }

        private void Zvuk_Shown(object sender, EventArgs e)
        {
            redraw_volume();
        }

        private void Zvuk_Paint(object sender, PaintEventArgs e)
        {
            // Redraws through CreateGraphics on the picture box, whereas volume_picture_Paint
            // draws into its own event's Graphics.
            redraw_volume();
        }
    }
}

/*
 * Borderless menu window that shows large icon buttons over a progress bar and status label, and
 * hands each choice back to the owning Platno before closing itself. Callers on any thread can
 * drive the progress bar, status text and repaint through methods that marshal onto the UI thread.
 * enable_buttons unlocks the menu buttons and crops the window region so the progress area is cut
 * off. Button clicks, right-clicks and Escape go through parent methods such as save_activate_form
 * and menu_k.zobraz_1 to zobraz_5, and the hover handlers swap icon images chosen by button name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;

namespace TalriRex
{
	/// <summary>
	/// Summary description for LiquidWindow.
	/// </summary>
	public class LiquidWindow : Form
	{
		public Button but_televizia;
		public Button but_radia;
		public Button but_kamery;
		public Button but_nastavenia;
		public ProgressBar progressBar;
		public Label stav_text;
		private Container components = null;
        public int volume = 100;
        private string _fileName = String.Empty;
        private Platno parent;
        private string vlcInstallDirectory;
        private String _defaultFile = String.Empty;
        public Button but_player;
        public Button but_archiv;
        public Panel panel1;
        String _Handle = String.Empty;
        String _Class = String.Empty;
        String _Text = String.Empty;
        String _Style = String.Empty;
        String _Rect = String.Empty;
        /// <summary>
        /// Stays false until enable_buttons runs; set_resolution does nothing while it is false, so
        /// the window keeps its taller region.
        /// </summary>
        bool progress_end = false;

        public SHDocVw.ShellWindows SWs;

        public SHDocVw.InternetExplorer IE;

        private Urls sites;

        /* SYSTEMPARAMETERSINFOW */
        [DllImport("user32.dll")]
        public static extern int SystemParametersInfo(UInt32 uiAction,UInt32 uiParam,IntPtr pvParam , UInt32 fWinIni);


        [DllImport("user32", CharSet = CharSet.Auto)]
        static extern bool SystemParametersInfo(
            int uAction,
            int uParam,
            bool lpvParam,
            int fuWinIni);

        [DllImportAttribute("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern bool SetProcessWorkingSetSize(IntPtr hProcess, int dwMinimumWorkingSetSize, int dwMaximumWorkingSetSize);

        [DllImport("gdi32.dll")]
        public static extern IntPtr ExtCreateRegion(int lpXform, int nCount, byte[] lpRgnData);


        [DllImport("user32.dll", EntryPoint = "SetWindowRgn")]
        internal static extern int SetWindowRgn(IntPtr hWnd, IntPtr hRgn, bool bRedraw);
      
        [DllImport("Gdi32.dll")]
        static extern IntPtr CreateRoundRectRgn(
            int nLeftRect,     // x-coordinate of upper-left corner
            int nTopRect,      // y-coordinate of upper-left corner
            int nRightRect,    // x-coordinate of lower-right corner
            int nBottomRect,   // y-coordinate of lower-right corner
            int nWidthEllipse, // width of ellipse
            int nHeightEllipse // height of ellipse
        );


        [DllImport("Gdi32.dll")]
        static extern IntPtr CreateRectRgn(
           int nLeftRect,     // x-coordinate of upper-left corner
           int nTopRect,      // y-coordinate of upper-left corner
           int nRightRect,    // x-coordinate of lower-right corner
           int nBottomRect   // y-coordinate of lower-right corner
       );
       
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool IsWindowVisible(IntPtr hWnd);

        public LiquidWindow(Platno parent)
        {
            vlcInstallDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).Substring(6);

            _defaultFile = vlcInstallDirectory + "\\media\\fish.mpg";
            _fileName = _defaultFile;
            this.parent = parent;
            InitializeComponent();

            // Painting the form itself in WM_PAINT into a double buffer keeps the custom region
            // and images from flickering on redraw.
            this.SetStyle(ControlStyles.UserPaint |
		      ControlStyles.AllPaintingInWmPaint |
		      ControlStyles.DoubleBuffer, true);

            // Clips the visible window to a rectangle starting 15 pixels down and ending 5 pixels
            // above the bottom; at the designed 789x210 size that is y 15 to 205, so the progress
            // bar at y 180 is still shown.
            this.Region = Win32.prevezmi_oblast(CreateRectRgn(0, 15, Width + 10, Height - 5));

            panel1.BackColor = Colors.cp_Background;
            BackColor = Colors.cp_Background;
            
            SystemParametersInfo(17, 0, false, 0);
            stav_text.Text = "";

            // The three leading line breaks push each caption down inside its 120-pixel square
            // button, and the caption comes from the parent's jaz object, so it follows the same
            // source as the tooltips.
            but_player.Text = Environment.NewLine + Environment.NewLine + Environment.NewLine + parent.jaz.PREHRAVAC;
            but_kamery.Text = Environment.NewLine + Environment.NewLine + Environment.NewLine + parent.jaz.MENUCAM;
            but_nastavenia.Text = Environment.NewLine + Environment.NewLine + Environment.NewLine + parent.jaz.MENUSETT;
            but_radia.Text = Environment.NewLine + Environment.NewLine + Environment.NewLine + parent.jaz.MENURADIO;
            but_televizia.Text = Environment.NewLine + Environment.NewLine + Environment.NewLine + parent.jaz.MENUTV;
            but_archiv.Text = Environment.NewLine + Environment.NewLine + Environment.NewLine + parent.jaz.ARCHIV;

            sites = new Urls();

            set_tooltips();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All buttons start disabled and but_player also starts hidden; the shared mouse and click
        /// handlers tell buttons apart by the Name strings set here, so renaming a button also
        /// needs the matching string in those handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LiquidWindow));
            this.progressBar = new ProgressBar();
            this.stav_text = new Label();
            this.but_archiv = new Button();
            this.but_player = new Button();
            this.but_televizia = new Button();
            this.but_kamery = new Button();
            this.but_radia = new Button();
            this.but_nastavenia = new Button();
            this.panel1 = new Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(3, 180);
            this.progressBar.Maximum = 1000;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(749, 10);
            this.progressBar.TabIndex = 54;
            this.progressBar.Visible = false;
            // 
            // stav_text
            // 
            this.stav_text.AutoSize = true;
            this.stav_text.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.stav_text.ForeColor = Color.White;
            this.stav_text.Location = new Point(-1, 153);
            this.stav_text.Name = "stav_text";
            this.stav_text.Size = new Size(45, 24);
            this.stav_text.TabIndex = 56;
            this.stav_text.Text = "Stav";
            // 
            // but_archiv
            // 
            this.but_archiv.Enabled = false;
            this.but_archiv.FlatAppearance.BorderSize = 0;
            this.but_archiv.FlatStyle = FlatStyle.Flat;
            this.but_archiv.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.but_archiv.ForeColor = Color.White;
            this.but_archiv.Image = ((Image)(resources.GetObject("but_archiv.Image")));
            this.but_archiv.Location = new Point(439, 22);
            this.but_archiv.Name = "but_archiv";
            this.but_archiv.Size = new Size(120, 120);
            this.but_archiv.TabIndex = 59;
            this.but_archiv.UseVisualStyleBackColor = true;
            this.but_archiv.MouseLeave += new EventHandler(this.but_nastavenia_MouseLeave);
            this.but_archiv.Click += new EventHandler(this.but_nastavenia_Click);
            this.but_archiv.MouseEnter += new EventHandler(this.but_nastavenia_MouseEnter);
            this.but_archiv.KeyDown += new KeyEventHandler(this.but_player_KeyDown);
            // 
            // but_player
            // 
            this.but_player.Enabled = false;
            this.but_player.FlatStyle = FlatStyle.Flat;
            this.but_player.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.but_player.ForeColor = Color.White;
            this.but_player.Image = ((Image)(resources.GetObject("but_player.Image")));
            this.but_player.Location = new Point(3, 22);
            this.but_player.Name = "but_player";
            this.but_player.Size = new Size(120, 120);
            this.but_player.TabIndex = 55;
            this.but_player.UseVisualStyleBackColor = true;
            this.but_player.Visible = false;
            this.but_player.MouseLeave += new EventHandler(this.but_nastavenia_MouseLeave);
            this.but_player.Click += new EventHandler(this.but_player_Click);
            this.but_player.MouseEnter += new EventHandler(this.but_nastavenia_MouseEnter);
            this.but_player.KeyDown += new KeyEventHandler(this.but_player_KeyDown);
            // 
            // but_televizia
            // 
            this.but_televizia.Enabled = false;
            this.but_televizia.FlatAppearance.BorderSize = 0;
            this.but_televizia.FlatStyle = FlatStyle.Flat;
            this.but_televizia.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.but_televizia.ForeColor = Color.White;
            this.but_televizia.Image = ((Image)(resources.GetObject("but_televizia.Image")));
            this.but_televizia.Location = new Point(61, 22);
            this.but_televizia.Name = "but_televizia";
            this.but_televizia.Size = new Size(120, 120);
            this.but_televizia.TabIndex = 56;
            this.but_televizia.UseVisualStyleBackColor = true;
            this.but_televizia.MouseLeave += new EventHandler(this.but_nastavenia_MouseLeave);
            this.but_televizia.Click += new EventHandler(this.but_nastavenia_Click);
            this.but_televizia.MouseEnter += new EventHandler(this.but_nastavenia_MouseEnter);
            this.but_televizia.KeyDown += new KeyEventHandler(this.but_player_KeyDown);
            // 
            // but_kamery
            // 
            this.but_kamery.Enabled = false;
            this.but_kamery.FlatAppearance.BorderSize = 0;
            this.but_kamery.FlatStyle = FlatStyle.Flat;
            this.but_kamery.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.but_kamery.ForeColor = Color.White;
            this.but_kamery.Image = ((Image)(resources.GetObject("but_kamery.Image")));
            this.but_kamery.Location = new Point(313, 22);
            this.but_kamery.Name = "but_kamery";
            this.but_kamery.Size = new Size(120, 120);
            this.but_kamery.TabIndex = 58;
            this.but_kamery.UseVisualStyleBackColor = true;
            this.but_kamery.MouseLeave += new EventHandler(this.but_nastavenia_MouseLeave);
            this.but_kamery.Click += new EventHandler(this.but_nastavenia_Click);
            this.but_kamery.MouseEnter += new EventHandler(this.but_nastavenia_MouseEnter);
            this.but_kamery.KeyDown += new KeyEventHandler(this.but_player_KeyDown);
            // 
            // but_radia
            // 
            this.but_radia.Enabled = false;
            this.but_radia.FlatAppearance.BorderSize = 0;
            this.but_radia.FlatStyle = FlatStyle.Flat;
            this.but_radia.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.but_radia.ForeColor = Color.White;
            this.but_radia.Image = ((Image)(resources.GetObject("but_radia.Image")));
            this.but_radia.Location = new Point(187, 22);
            this.but_radia.Name = "but_radia";
            this.but_radia.Size = new Size(120, 120);
            this.but_radia.TabIndex = 57;
            this.but_radia.UseVisualStyleBackColor = true;
            this.but_radia.MouseLeave += new EventHandler(this.but_nastavenia_MouseLeave);
            this.but_radia.Click += new EventHandler(this.but_nastavenia_Click);
            this.but_radia.MouseEnter += new EventHandler(this.but_nastavenia_MouseEnter);
            this.but_radia.KeyDown += new KeyEventHandler(this.but_player_KeyDown);
            // 
            // but_nastavenia
            // 
            this.but_nastavenia.Enabled = false;
            this.but_nastavenia.FlatAppearance.BorderSize = 0;
            this.but_nastavenia.FlatStyle = FlatStyle.Flat;
            this.but_nastavenia.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.but_nastavenia.ForeColor = Color.White;
            this.but_nastavenia.Image = ((Image)(resources.GetObject("but_nastavenia.Image")));
            this.but_nastavenia.Location = new Point(563, 22);
            this.but_nastavenia.Name = "but_nastavenia";
            this.but_nastavenia.Size = new Size(120, 120);
            this.but_nastavenia.TabIndex = 60;
            this.but_nastavenia.UseVisualStyleBackColor = true;
            this.but_nastavenia.MouseLeave += new EventHandler(this.but_nastavenia_MouseLeave);
            this.but_nastavenia.Click += new EventHandler(this.but_nastavenia_Click);
            this.but_nastavenia.MouseEnter += new EventHandler(this.but_nastavenia_MouseEnter);
            this.but_nastavenia.KeyDown += new KeyEventHandler(this.but_player_KeyDown);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.stav_text);
            this.panel1.Controls.Add(this.but_archiv);
            this.panel1.Controls.Add(this.progressBar);
            this.panel1.Controls.Add(this.but_player);
            this.panel1.Controls.Add(this.but_televizia);
            this.panel1.Controls.Add(this.but_kamery);
            this.panel1.Controls.Add(this.but_radia);
            this.panel1.Controls.Add(this.but_nastavenia);
            this.panel1.Location = new Point(12, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(755, 208);
            this.panel1.TabIndex = 57;
            // 
            // LiquidWindow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(789, 210);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "LiquidWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "TalriRex";
            this.Activated += new EventHandler(this.LiquidWindow_Activated);
            this.Click += new EventHandler(this.LiquidWindow_Click);
            this.KeyDown += new KeyEventHandler(this.LiquidWindow_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// nastavi sa extra style, pomocou neho sa da upravit prekreslovanie
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds extended style bit 0x80 to the window's creation parameters; it takes
                // effect whenever the window handle is created.
                cp.ExStyle |= 0x80;
                return cp;
            }
        }

        public void set_resolution()
        {
            // Cuts the bottom edge to 60 pixels above the window's bottom, e.g. y 15 to 150 at 210
            // pixels height, which hides both the status label at y 153 and the progress bar.
            if (progress_end)
                this.Region = Win32.prevezmi_oblast(CreateRectRgn(0, 15, Width + 10, Height - 60));
            
        }

        private void set_tooltips()
        {
            // One ToolTip instance serves all six buttons, using the same parent.jaz texts as the
            // captions.
            ToolTip t = new ToolTip();
            t.SetToolTip(but_archiv, parent.jaz.ARCHIV);
            t.SetToolTip(but_kamery, parent.jaz.MENUCAM);
            t.SetToolTip(but_nastavenia, parent.jaz.MENUSETT);
            t.SetToolTip(but_player, parent.jaz.PREHRAVAC);
            t.SetToolTip(but_radia, parent.jaz.MENURADIO);
            t.SetToolTip(but_televizia, parent.jaz.MENUTV);
        }

 
        public void enable_buttons()
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the call on the UI thread and returns at once, so the buttons
                // may not be enabled yet when this method returns to a background caller.
                BeginInvoke((MethodInvoker)delegate
                {
                    enable_buttons();
                });
            }
            else
            {
                try
                {
                   
                    // but_player is left disabled and hidden here; only the other five buttons are
                    // unlocked.
                    but_kamery.Enabled = true;
                    but_radia.Enabled = true;
                    but_televizia.Enabled = true;
                    but_archiv.Enabled = true;
                    but_nastavenia.Enabled = true;
                    // The flag must be set before set_resolution, which ignores the call while
                    // progress_end is false.
                    progress_end = true;
                    set_resolution();

                }
                catch
                {
                    ;
                }
            }
        
        }

        public void set_progressbar(int krok)
        {
            // Unlike the other cross-thread helpers this uses Invoke, so a background caller
            // blocks until the UI thread has applied the step.
            if (progressBar.InvokeRequired)
            {
                SetIntCallback d = new SetIntCallback(set_progressbar);
                Invoke(d, new object[] { krok });
            }

            else
            {
                // krok is either a step to add or a command: below -2 sets Maximum to its absolute
                // value, -1 shows the bar, -2 hides it, 0 resets Value. A step that would pass
                // Maximum is clamped first, e.g. Value 990 plus 20 with Maximum 1000 gives 1000.
                if (progressBar.Value + krok > progressBar.Maximum)
                    progressBar.Value = progressBar.Maximum;
                else
                    if (krok < -2)
                        progressBar.Maximum = Math.Abs(krok);

                    else  if (krok == -1)
                        progressBar.Visible = true;
                    else if (krok == -2)
                    {
                        progressBar.Visible = false;
                        // Repaints at once so the area the hidden bar occupied is cleared.
                        Refresh();
                    }
                    else if (krok == 0)
                        progressBar.Value = krok;
                    else
                        progressBar.Value += krok;
             }

        }

        /// <summary>
        /// Delegate used by set_progressbar to re-invoke itself on the UI thread with the same
        /// step.
        /// </summary>
        private delegate void SetIntCallback(int krok);
          
       
		private void OnButtonPlayClicked(object sender, EventArgs e)
		{
		}


        public void FlushMemory()
        {
            // Collecting and then waiting for finalizers lets objects freed by finalizers be
            // reclaimed before the working set is trimmed.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();

            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // Passing -1 for both sizes asks Windows to remove as many pages as possible from
                // the process working set.
                SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, -1);
            }

            

        }

        public static void CreateBorder(IntPtr hWnd)
        {
            // Draws a 3-pixel red frame onto the whole window, non-client area included, through
            // the window DC; the rectangle is the window size minus 3, e.g. 786 wide for a
            // 789-pixel window.
            var rect = new Win32.Rect { };

            Win32.GetWindowRect(hWnd, ref rect);
            var hDc = Win32.GetWindowDC(hWnd);
           

            if (hDc != IntPtr.Zero)
                using (var pen = new Pen(Color.Red, 3f))
                    using (var grpx = Graphics.FromHdc(hDc))
                        grpx.DrawRectangle(pen,0, 0, rect.right-rect.left-3, rect.bottom-rect.top-3);
            
            // The window DC is released after drawing so the handle obtained from GetWindowDC is
            // returned to the system.
            Win32.ReleaseDC(hWnd, hDc);
        }


        public static void BorderRefresh(IntPtr hWnd)
        {
            // Invalidating the whole client area and then redrawing with the frame flag repaints
            // the non-client area too, which paints over a frame drawn by CreateBorder.
            Win32.InvalidateRect(hWnd, IntPtr.Zero, 1);
            Win32.UpdateWindow(hWnd);
            Win32.RedrawWindow(hWnd, IntPtr.Zero, IntPtr.Zero, (uint)(Win32.RDW.INVALIDATE | Win32.RDW.FRAME | Win32.RDW.ALLCHILDREN | Win32.RDW.UPDATENOW));
        }
        #region but_

        /// <summary>
        /// Shared by every menu button: the hover image is chosen from the sender's Name, so each
        /// button swaps only its own icon.
        /// </summary>
        private void but_nastavenia_MouseEnter(object sender, EventArgs e)
        {
            Button but = (Button)sender;
            if (but.Name == "but_player") but.Image = Properties.Resources.play_hover;
            if (but.Name == "but_televizia") but.Image = Properties.Resources.tv_hover;
            if (but.Name == "but_radia") but.Image = Properties.Resources.radio_hover;
            if (but.Name == "but_kamery") but.Image = Properties.Resources.kamery_hover;
            if (but.Name == "but_obrazok") but.Image = Properties.Resources.jpg_hover;
            if (but.Name == "but_nastavenia") but.Image = Properties.Resources.nastavenie_hover;
            if (but.Name == "but_archiv") but.Image = Properties.Resources.archiv_hover;
        }

        /// <summary>
        /// Restores the normal icon for the button the pointer left, matched by the same Name
        /// strings as the hover handler.
        /// </summary>
        private void but_nastavenia_MouseLeave(object sender, EventArgs e)
        {
            Button but = (Button)sender;
            if (but.Name == "but_player") but.Image = Properties.Resources.play;
            if (but.Name == "but_televizia") but.Image = Properties.Resources.tv;
            if (but.Name == "but_radia") but.Image = Properties.Resources.radio;
            if (but.Name == "but_kamery") but.Image = Properties.Resources.kamery;
            if (but.Name == "but_obrazok") but.Image = Properties.Resources.jpg;
            if (but.Name == "but_nastavenia") but.Image = Properties.Resources.nastavenie;
            if (but.Name == "but_archiv") but.Image = Properties.Resources.archiv;
        }

        private void but_nastavenia_Click(object sender, EventArgs e)
        {
          Button but = (Button)sender;
            // Tells the parent which form to activate before the chosen menu is shown; the
            // right-click path passes 1 instead.
            parent.save_activate_form(2);
            // Each button maps to one menu view: televizia 1, radia 2, kamery 3, nastavenia 4,
            // archiv 5; the window then closes in every case.
            if (but.Name == "but_televizia")  parent.menu_k.zobraz_1();
            if (but.Name == "but_radia") parent.menu_k.zobraz_2();
            if (but.Name == "but_kamery")  parent.menu_k.zobraz_3();
            if (but.Name == "but_nastavenia") parent.menu_k.zobraz_4();
            if (but.Name == "but_archiv") parent.menu_k.zobraz_5();
            Close();
          }
        #endregion but_

        private void LiquidWindow_Click(object sender, EventArgs e)
        {
            // Only a right click acts, and only once parent.download_ok is true; before that the
            // window ignores it and stays open.
            MouseEventArgs eme = (MouseEventArgs)e;
            if (eme.Button  == System.Windows.Forms.MouseButtons.Right)
            {
                if (!parent.download_ok) return;
                parent.save_activate_form(1);
                Close();
            }
            
        }

        private void but_player_KeyDown(object sender, KeyEventArgs e)
        {

            // KeyPreview is not set, so keys go to the focused button; this handler repeats the
            // form's Alt+L and volume keys for that case.
            if (e.Alt && e.KeyCode.ToString() == "L") parent.show_logger();

            switch (e.KeyCode)
            {
                case Keys.Add:
                case Keys.VolumeUp:
                    parent.add_volume();
                    break;
                case Keys.Subtract:
                case Keys.VolumeDown:
                    parent.subtract_volume();
                    break;
                case Keys.Separator:
                    break;


            }

        }

        private void LiquidWindow_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.Alt && e.KeyCode.ToString() == "L") parent.show_logger();
            // Escape closes the menu only when parent.download_ok is true, after setting
            // parent.menu_hidden.
            if (e.KeyCode == Keys.Escape)
            {
                if (!parent.download_ok) return;
                parent.menu_hidden = true;
                Close();
            }

            switch (e.KeyCode)
            {
                case Keys.Add:
                case Keys.VolumeUp:
                    parent.add_volume();
                    break;
                case Keys.Subtract:
                case Keys.VolumeDown:
                    parent.subtract_volume();
                    break;
                case Keys.Separator:
                    break;


            }
            
        }


        private void but_player_Click(object sender, EventArgs e)
        {
            // The player button has its own handler: it asks the parent for a new player instead
            // of a menu view, then closes this window.
            parent.new_player();
            Close();
        }

        public void refresh_safe()
        {
            if (this.InvokeRequired)
            {
                // Queues the repaint on the UI thread when called from another thread; any
                // exception from Refresh is swallowed.
                BeginInvoke((MethodInvoker)delegate
                {
                    refresh_safe();
                });
            }
            else
            {
                try
                {
                    Refresh();
                }
                catch
                {
                    ;
                }
            }

        }

        public void stav_text_zmen(string text)
        {

            if (this.InvokeRequired)
            {
                // Queues the label update on the UI thread so any thread may set the status text;
                // exceptions from the update are swallowed.
                BeginInvoke((MethodInvoker)delegate
                {
                    stav_text_zmen(text);
                });
            }
            else
            {
                try
                {
                    stav_text.Text = text;
                }
                catch
                {
                    ;
                }
            }
        }

        
        private void LiquidWindow_Activated(object sender, EventArgs e)
        {
            // The parent.activated flag keeps the two windows from activating each other in a
            // loop: the first activation brings the parent forward and then reactivates this
            // window, and when that raises this event again the flag is found set and cleared for
            // the next time.
            if (!parent.activated)
            {
                parent.Activate();
                parent.activated = true;
                Activate();
            }
            else
                parent.activated = false;
        }



        private void but_navod_MouseEnter(object sender, EventArgs e)
        {
            Button but = (Button)sender;
            but.Image = Properties.Resources.close_hover_long;        
        }

        private void but_navod_MouseLeave(object sender, EventArgs e)
        {
            Button but = (Button)sender;
            but.Image = Properties.Resources.close_long;
        }

        private void but_forum_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(sites.FORUM_URL);
            }
            catch
            {

            }
        }

        private void but_navod_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(sites.NAVOD_URL);
            }
            catch
            {

            }
        }
     }
    
    
}

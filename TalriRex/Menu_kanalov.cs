/*
 * Shows one screen at a time on a borderless form: the channel buttons of one type, the
 * application settings in a property grid, or the recorded archive programmes. Each channel or
 * archive screen starts with vycisti, which empties the shared panel and detaches the grid, then
 * fills the panel and calls Show. Channel buttons belong to the Channels objects and are reused on
 * every visit, while archive buttons are created anew each time. A click hands the chosen channel
 * or programme to the parent canvas and hides the form, and leaving the settings screen saves the
 * settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalriRex
{
    /// <summary>
    /// The channel menu: the TV, radio and camera channels, the settings and the archive.
    /// </summary>
    public class Menu_kanalov : System.Windows.Forms.Form
    {
        /// <summary>
        /// The canvas that owns the channel list, the current channel and the player; every click
        /// is routed through it.
        /// </summary>
        private Platno parent;

        private System.Windows.Forms.Button but_spat_menu;
        private System.Windows.Forms.FlowLayoutPanel panel_kanaly;
        private System.Windows.Forms.PropertyGrid nastavenia;
        private System.ComponentModel.IContainer components = null;

        public Menu_kanalov(Platno parent)
        {
            InitializeComponent();

            this.parent = parent;
            // Set after InitializeComponent so it overrides the designer's colour.
            this.BackColor = Colors.cp_Background;
        }

        public void zobraz_1()
        {
            zobraz_kanaly("1");
        }

        public void zobraz_2()
        {
            zobraz_kanaly("2");
        }

        public void zobraz_3()
        {
            zobraz_kanaly("3");
        }

        public void zobraz_4()
        {
            // Hides the panel without calling vycisti, so its buttons stay but aren't seen; giving
            // the grid the settings object here is what makes leaving this screen save them.
            panel_kanaly.Visible = false;
            nastavenia.SelectedObject = Properties.Settings.Default;
            nastavenia.Visible = true;
            Show();
        }

        /// <summary>
        /// The recorded programmes of the archived channels; each plays in the Player.
        /// </summary>
        public void zobraz_5()
        {
            vycisti();
            foreach (Channels kanal in parent.kanaly)
            {
                if (!kanal.archived)
                    continue;

                foreach (Channel_info program in kanal.chan_info)
                {
                    if (!program.recorded)
                        continue;

                    Button tlacitko = new Button();
                    nastav_tlacitko(tlacitko, kanal.nazov + " " + program.cas.ToString("dd.MM. HH:mm") + Environment.NewLine + program.nazov, kanal.img);
                    // Each delegate captures this iteration's programme and channel, and
                    // new_player runs before reload and prepni_kanal use parent.player.
                    tlacitko.Click += delegate
                    {
                        parent.zmen_aktual(program.nazov, program.url, "5");
                        parent.new_player();
                        parent.player.reload(0, program.duration);
                        parent.prepni_kanal();
                        Hide();
                    };
                    panel_kanaly.Controls.Add(tlacitko);
                }
            }
            Show();
        }

        private void zobraz_kanaly(string typ)
        {
            vycisti();
            foreach (Channels kanal in parent.kanaly)
            {
                if (kanal.typ != typ)
                    continue;

                nastav_tlacitko(kanal.tlacitko, kanal.nazov, kanal.img);
                // A blocked channel is listed but disabled, so neither a mouse click nor
                // PerformClick switches to it.
                kanal.tlacitko.Enabled = !kanal.blocked;
                kanal.tlacitko.Tag = kanal;
                // The button outlives each visit, so the handler is removed before it is added;
                // otherwise a second visit would switch the channel twice per click.
                kanal.tlacitko.Click -= new EventHandler(tlacitko_Click);
                kanal.tlacitko.Click += new EventHandler(tlacitko_Click);
                panel_kanaly.Controls.Add(kanal.tlacitko);
            }
            Show();
        }

        private void vycisti()
        {
            nastavenia.Visible = false;
            nastavenia.SelectedObject = null;
            // Clear detaches the buttons without disposing them, so the reused channel buttons
            // stay usable.
            panel_kanaly.Controls.Clear();
            panel_kanaly.Visible = true;
        }

        private static void nastav_tlacitko(Button tlacitko, string text, Image img)
        {
            tlacitko.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            tlacitko.FlatAppearance.BorderSize = 0;
            tlacitko.ForeColor = System.Drawing.Color.White;
            tlacitko.Image = img;
            tlacitko.Text = text;
            tlacitko.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // In the panel's 736-pixel width, with the default 3-pixel margins, four 176-pixel
            // slots fit in a row (704) and a fifth would not (880); AutoScroll shows the further
            // rows.
            tlacitko.Size = new System.Drawing.Size(170, 90);
        }

        private void tlacitko_Click(object sender, EventArgs e)
        {
            parent.aktual_kanal = (Channels)((Button)sender).Tag;
            parent.prepni_kanal();
            Hide();
        }

        private void but_spat_menu_Click(object sender, EventArgs e)
        {
            parent.save_activate_form(1);
            parent.get_activate_form();
            Hide();
        }

        /// <summary>
        /// The settings are saved when the settings screen is left.
        /// </summary>
        private void Menu_kanalov_VisibleChanged(object sender, EventArgs e)
        {
            // Only the settings screen leaves an object in the grid, because vycisti clears it, so
            // hiding a channel list doesn't save.
            if (!Visible && nastavenia.SelectedObject != null)
                Properties.Settings.Default.Save();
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
        /// The panel and the grid share one location and size, and the screen methods keep just one
        /// of them visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.but_spat_menu = new System.Windows.Forms.Button();
            this.panel_kanaly = new System.Windows.Forms.FlowLayoutPanel();
            this.nastavenia = new System.Windows.Forms.PropertyGrid();
            this.SuspendLayout();
            // 
            // but_spat_menu
            // 
            this.but_spat_menu.FlatAppearance.BorderSize = 0;
            this.but_spat_menu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.but_spat_menu.ForeColor = System.Drawing.Color.White;
            this.but_spat_menu.Image = global::TalriRex.Properties.Resources.back_menu;
            this.but_spat_menu.Location = new System.Drawing.Point(648, 10);
            this.but_spat_menu.Name = "but_spat_menu";
            this.but_spat_menu.Size = new System.Drawing.Size(100, 30);
            this.but_spat_menu.TabIndex = 0;
            this.but_spat_menu.Text = "Späť";
            this.but_spat_menu.UseVisualStyleBackColor = true;
            this.but_spat_menu.Click += new System.EventHandler(this.but_spat_menu_Click);
            // 
            // panel_kanaly
            // 
            this.panel_kanaly.AutoScroll = true;
            this.panel_kanaly.Location = new System.Drawing.Point(12, 46);
            this.panel_kanaly.Name = "panel_kanaly";
            this.panel_kanaly.Size = new System.Drawing.Size(736, 372);
            this.panel_kanaly.TabIndex = 1;
            // 
            // nastavenia
            // 
            this.nastavenia.Location = new System.Drawing.Point(12, 46);
            this.nastavenia.Name = "nastavenia";
            this.nastavenia.Size = new System.Drawing.Size(736, 372);
            this.nastavenia.TabIndex = 2;
            this.nastavenia.Visible = false;
            // 
            // Menu_kanalov
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 430);
            this.Controls.Add(this.nastavenia);
            this.Controls.Add(this.panel_kanaly);
            this.Controls.Add(this.but_spat_menu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Menu_kanalov";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Menu kanalov";
            this.VisibleChanged += new System.EventHandler(this.Menu_kanalov_VisibleChanged);
            this.ResumeLayout(false);

        }
    }
}

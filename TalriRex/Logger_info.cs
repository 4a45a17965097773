/*
 * Keeps per-IP counters of pts, warnings and errors, plus a list of viewing records built from a
 * one-second Windows Forms timer. casovac_start stamps the start time, resets the tick count and
 * starts the timer. casovac_end stops the timer and appends a record only when more than 60 ticks
 * have passed. is_empty checks the three counters and clean zeroes them, leaving the viewing
 * records untouched.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TalriRex
{
    class Logger_info
    {
        public string ip = string.Empty;
        public int pts = 0;
        public int warnings = 0;
        public int errors = 0;
        public List<string> dlzka_pozerania = new List<string>();
        private string aktual_kanal = string.Empty;
        private int aktual_length = 0;
        private string start_time = string.Empty;
        private Timer casovac = new Timer();

        public Logger_info(string ip)
        {
            casovac.Interval = 1000;
            casovac.Tick += new EventHandler(casovac_Tick);
            this.ip = ip;
        }

        public void casovac_start(string kanal_id)
        {
            start_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            aktual_kanal = kanal_id;
            aktual_length = 0;
            casovac.Start();
        }

        public void casovac_end()
        {
            casovac.Stop();
            if (aktual_length > 60)
            {
                // For 90 ticks on channel X the entry reads "X|<start time>|90|0|0"; the two
                // trailing fields are always zero here.
                dlzka_pozerania.Add(aktual_kanal + "|" + start_time + "|" + aktual_length.ToString() + "|0|0");
            }
        }

        private void casovac_Tick(object sender, EventArgs e)
        {
            aktual_length++;
        }

        public bool has_watch_time()
        {
            if (dlzka_pozerania.Count == 0)
                return false;

            return true;
        }

        public bool is_empty()
        {
            if (pts != 0)
                return false;

            if (warnings != 0)
                return false;

            if (errors != 0)
                return false;

            return true;
        }

        public void clean()
        {
            pts = 0;
            warnings = 0;
            errors = 0;
        }
    }
}

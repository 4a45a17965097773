/*
 * Plain data record with public fields for one entry; each constructor fills a different subset of
 * the fields, and anything it skips keeps the default set here: empty strings, false, or zero. No
 * constructor sets duration, and every constructor overwrites the DateTime.Now default of cas with
 * its own argument.
 */
using System;

namespace TalriRex
{
    public class Channel_info
    {
        public DateTime cas = DateTime.Now;
        public string nazov = String.Empty;
        public string g_id = string.Empty;
        public string popis = string.Empty;
        public string url = string.Empty;
        public string length = string.Empty;
        public bool recorded = false;
        public int duration = 0;



        public Channel_info(DateTime cas, string nazov, string g_id, string popis, bool recorded)
        {
            this.cas = cas;
            this.nazov = nazov;
            this.g_id = g_id;
            this.popis = popis;
            this.recorded = recorded;
        }

        public Channel_info(DateTime cas, string nazov, string g_id, string popis, string url, string length, bool recorded)
        {
            this.cas = cas;
            this.nazov = nazov;
            this.g_id = g_id;
            this.popis = popis;
            this.url = url;
            this.length = length;
            this.recorded = recorded;
        }

        public Channel_info(DateTime cas)
        {
            this.cas = cas;
        }

      
    }
  
}

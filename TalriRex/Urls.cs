/*
 * Holds the service addresses and welcome texts the program uses, starting from built-in defaults
 * in the constructor and then overriding them from an encrypted XML file. read_from first copies
 * that file from the start directory into the application directory if it is not there yet. It
 * then decrypts the file with Sifrovanie.Decrypt and replaces a default only when its tag occurs
 * exactly once. Any failure leaves the defaults as they were. save_to rewrites one tag's text in
 * the same file and encrypts it back.
 */
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace TalriRex
{
    class Urls
    {
        public string ARCHIVE_HISTORY_SERVER_LINK;
        public string ARCHIVE_SCREEN_SERVER_LINK;
        public string PROGRAM_UPDATER_FILE;
        public string SOURCE_UPDATER_FILE;
        public string SOURCE_UPDATER_MULTICAST_FILE;
        public string SOURCE_EXPORT_WATCHTIME;

        public string NAVOD_URL;
        public string FORUM_URL;
        public string WELCOME_GOOD;
        public string WELCOME_BAD;
        public string JAZYK;
        public string PLAYER_VERSION;
        public string ICON_ZIP;
        public string EXPORT_ARCHIV_OLD;
        public string HELP_URL;

        public string STAT_ONLINE;
        public string STAT_WATCHTIME;

        /// <summary>
        /// Appended directly, with no separator added, to the paths returned by
        /// ApplicationDirectory.
        /// </summary>
        private string conf = "config.dat";

        public Urls()
        {
            HELP_URL = "http://www.isp.example/MANUAL_firewall.pdf";
            EXPORT_ARCHIV_OLD = "http://iptv.isp.example/export/program_info2";
            ARCHIVE_HISTORY_SERVER_LINK = "http://stb.tvmaster.isp.example/get_rtsp_server.php";
            ARCHIVE_SCREEN_SERVER_LINK = "http://203.0.113.105:82";
            PROGRAM_UPDATER_FILE = "http://vstb.tvmaster.isp.example/export_epg.php";
            SOURCE_UPDATER_FILE = "http://vstb.tvmaster.isp.example/export_channels.php";
            SOURCE_UPDATER_MULTICAST_FILE = "http://iptv.isp.example/export/zoznam_kanalov";
            SOURCE_EXPORT_WATCHTIME = "http://iptv.isp.example/import/watchtime";
            NAVOD_URL = "http://www.isptech.example/stb/";
            FORUM_URL = "http://forum.isp.example/";
            WELCOME_GOOD = "Vážený zákazník,||pre kvalitné sledovanie televízie vo vysokom rozlíšení (multicast) si zabezpečte správne nastavenie firewallu a ochranného softvéru na Vašom PC. Odporúčame nepoužívanie routrov, ale priame zapojenie. Väčšina routrov totiž nepodporuje prepúštanie multicastu.";
            WELCOME_BAD = "Vážený zákazník,||Vaša lokalita sa nachádza ešte v neprerobenej časti našej siete, a preto máte vo Virtual STB nastavené štandardné rozlíšenie (unicast) s menším počtom kanálov.";
            JAZYK = "Slovenčina";
            PLAYER_VERSION = "0.0.0";
            ICON_ZIP = "http://vstb.tvmaster.isp.example/common_content/channel_logo/75x56/logo.zip";
            STAT_ONLINE = "http://vstb.tvmaster.isp.example/stat_online.php";
            STAT_WATCHTIME = "http://vstb.tvmaster.isp.example/stat_watchtime.php";

            // Runs last so that values from the file override the defaults above; a field keeps
            // its default whenever its tag is missing or repeated.
            read_from();
        }

        private void read_from()
        {
                try
                {
                    string data = "";

                    // On first run the copy beside the program is copied once into the application
                    // directory; from then on, reads and save_to both use that copy only.
                    if (!File.Exists(ApplicationDirectory.getAppDirectory() + conf))
                        File.Copy(ApplicationDirectory.getStartDirectory() + conf, ApplicationDirectory.getAppDirectory() + conf);

                    data = File.ReadAllText(ApplicationDirectory.getAppDirectory() + conf);
                    // If reading, decryption or XML parsing throws, the empty catch at the end
                    // swallows it and every field keeps its value.
                    data = Sifrovanie.Decrypt(data);

                    XmlDocument doc = new XmlDocument();
                    // A null resolver keeps the parser from fetching external DTDs or entities
                    // while loading.
                    doc.XmlResolver = null;
                    doc.Load(new StringReader(data));

                    // GetElementsByTagName matches case-sensitively at any depth, and these
                    // lookups mix upper- and lower-case names, so the file must use exactly these
                    // spellings.
                    XmlNodeList ARCHIVE_HISTORY_SERVER_LINK = doc.GetElementsByTagName("ARCHIVE_HISTORY_SERVER_LINK");
                    XmlNodeList ARCHIVE_SCREEN_SERVER_LINK = doc.GetElementsByTagName("ARCHIVE_SCREEN_SERVER_LINK");

                    XmlNodeList IMG_SERVER_LINK = doc.GetElementsByTagName("IMG_SERVER_LINK");
                    XmlNodeList PROGRAM_UPDATER_FILE = doc.GetElementsByTagName("PROGRAM_UPDATER_FILE");
                    XmlNodeList SOURCE_UPDATER_FILE = doc.GetElementsByTagName("SOURCE_UPDATER_FILE");
                    XmlNodeList SOURCE_UPDATER_MULTICAST_FILE = doc.GetElementsByTagName("SOURCE_UPDATER_MULTICAST_FILE");
                    XmlNodeList SOURCE_EXPORT_WATCHTIME = doc.GetElementsByTagName("SOURCE_EXPORT_WATCHTIME");

            
                    XmlNodeList NAVOD_URL = doc.GetElementsByTagName("navod_url");
                    XmlNodeList FORUM_URL = doc.GetElementsByTagName("forum_url");
                    XmlNodeList WELCOME_TEXT = doc.GetElementsByTagName("welcome_text");
                    XmlNodeList JAZYK = doc.GetElementsByTagName("jazyk");
                    XmlNodeList PLAYER_VERSION = doc.GetElementsByTagName("player_version");
                    XmlNodeList URL_MULTICAST = doc.GetElementsByTagName("url_multicast");
                    XmlNodeList WELCOME_GOOD = doc.GetElementsByTagName("WELCOME_GOOD");
                    XmlNodeList WELCOME_BAD = doc.GetElementsByTagName("WELCOME_BAD");
                    XmlNodeList ICON_ZIP = doc.GetElementsByTagName("icon_zip");
                    XmlNodeList EXPORT_ARCHIV_OLD = doc.GetElementsByTagName("EXPORT_ARCHIV_OLD");
                    XmlNodeList HELP_URL = doc.GetElementsByTagName("HELP_URL");

                    XmlNodeList STAT_ONLINE = doc.GetElementsByTagName("stat_online");
                    XmlNodeList STAT_WATCHTIME = doc.GetElementsByTagName("stat_watchtime");
                    
                    // With zero matches the default stays; with two or more it also stays, rather
                    // than one match being chosen.
                    if (HELP_URL.Count == 1)
                        this.HELP_URL = HELP_URL[0].InnerText;

                    if (EXPORT_ARCHIV_OLD.Count == 1)
                        this.EXPORT_ARCHIV_OLD = EXPORT_ARCHIV_OLD[0].InnerText;

                    if (ARCHIVE_HISTORY_SERVER_LINK.Count == 1)
                        this.ARCHIVE_HISTORY_SERVER_LINK = ARCHIVE_HISTORY_SERVER_LINK[0].InnerText;

                    if (ARCHIVE_SCREEN_SERVER_LINK.Count == 1)
                        this.ARCHIVE_SCREEN_SERVER_LINK = ARCHIVE_SCREEN_SERVER_LINK[0].InnerText;

                    if (PROGRAM_UPDATER_FILE.Count == 1)
                        this.PROGRAM_UPDATER_FILE = PROGRAM_UPDATER_FILE[0].InnerText;

                    if (SOURCE_UPDATER_FILE.Count == 1)
                        this.SOURCE_UPDATER_FILE = SOURCE_UPDATER_FILE[0].InnerText;

                    if (SOURCE_UPDATER_MULTICAST_FILE.Count == 1)
                        this.SOURCE_UPDATER_MULTICAST_FILE = SOURCE_UPDATER_MULTICAST_FILE[0].InnerText;

                    if (SOURCE_EXPORT_WATCHTIME.Count == 1)
                        this.SOURCE_EXPORT_WATCHTIME = SOURCE_EXPORT_WATCHTIME[0].InnerText;
                    if (NAVOD_URL.Count == 1)
                        this.NAVOD_URL = NAVOD_URL[0].InnerText;
                    if (FORUM_URL.Count == 1)
                        this.FORUM_URL = FORUM_URL[0].InnerText;
                    if (JAZYK.Count == 1)
                        this.JAZYK = JAZYK[0].InnerText;
                    if (PLAYER_VERSION.Count == 1)
                        this.PLAYER_VERSION = PLAYER_VERSION[0].InnerText;
                    if (WELCOME_GOOD.Count == 1)
                        this.WELCOME_GOOD = WELCOME_GOOD[0].InnerText;
                    if (WELCOME_BAD.Count == 1)
                        this.WELCOME_BAD = WELCOME_BAD[0].InnerText;
                    if (ICON_ZIP.Count == 1)
                        this.ICON_ZIP = ICON_ZIP[0].InnerText;

                    if (STAT_ONLINE.Count == 1)
                        this.STAT_ONLINE = STAT_ONLINE[0].InnerText;

                    if (STAT_WATCHTIME.Count == 1)
                        this.STAT_WATCHTIME = STAT_WATCHTIME[0].InnerText;

                }
                catch { }
        }

        /// <summary>
        /// Takes a tag name and its new text. Reads and decrypts the application-directory file,
        /// then sets the text of every element with that tag, or appends a new element under the
        /// root config element when there is none. Finally it encrypts and writes the whole
        /// document back. Fields of this object are not updated; the new value is seen only by an
        /// Urls constructed later.
        /// </summary>
        public void save_to(string nazov, string text)
        {
            try
            {
                string data;

                data = File.ReadAllText(ApplicationDirectory.getAppDirectory() + conf);
                data = Sifrovanie.Decrypt(data);

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(new StringReader(data));

                {
                    XmlNodeList nazov_node = doc.GetElementsByTagName(nazov);
                    // If the document has no top-level config element, SelectSingleNode returns
                    // null, AppendChild throws, and the catch leaves the file unchanged.
                    if (nazov_node.Count == 0)
                    {
                        XmlNode root = doc.SelectSingleNode("config");
                        XmlNode tmp = doc.CreateNode(XmlNodeType.Element, nazov, null);
                        tmp.InnerText = text;
                        root.AppendChild(tmp);
                    }
                    else
                    {
                        // Every match is updated so that duplicates stay in step, but read_from
                        // still ignores a tag that occurs more than once.
                        foreach (XmlNode node in nazov_node)
                        {
                                node.InnerText = text;
                        }
                    }

                    data = Sifrovanie.Encrypt(doc.OuterXml);
                    // An empty encryption result is not written, so the existing file is kept
                    // rather than emptied.
                    if (data.Length > 0)
                    {
                        File.WriteAllText(ApplicationDirectory.getAppDirectory() + conf, data);
                    }
                }
            }
            catch { }
        }

    }
}

namespace TalriRex
{
    /// <summary>
    /// Texts of the menu's captions and tooltips.
    /// </summary>
    public class Jazyk
    {
        public string PREHRAVAC = "Prehrávač";
        public string MENUTV = "Televízia";
        public string MENURADIO = "Rádiá";
        public string MENUCAM = "Kamery";
        public string MENUSETT = "Nastavenia";
        public string ARCHIV = "Archív";
    }
}

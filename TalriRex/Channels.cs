/*
 * Holds one channel entry: its name, multicast and unicast stream addresses, type and id, archive
 * and block flags, a list of Channel_info records, and the image and button that show it in the
 * UI.
 */
using System.Windows.Forms;
using System.Collections.Generic;

namespace TalriRex
{
	public class Channels
	{
		public string nazov;//name of chanel
		public string kanal_multicast;//url of stream
		public string kanal_unicast;//url of stream
		public string typ;
		public string id;
		
		public bool archived = false;
		public bool blocked = false;
		
		/// <summary>
		/// Starts empty for every instance because the constructor never fills it, so entries have
		/// to be added after construction.
		/// </summary>
		public System.Collections.Generic.List<Channel_info> chan_info = new System.Collections.Generic.List<Channel_info>();
		
		public System.Drawing.Image img;//button image
		public System.Windows.Forms.Button tlacitko;//button control
		
		public Channels(string nazov, string kanal_multicast, string kanal_unicast, string typ, string id, System.Drawing.Image img, Button tlacitko, bool archived, bool blocked)
		{
			this.nazov = nazov;
			this.kanal_multicast = kanal_multicast;
			this.kanal_unicast = kanal_unicast;
			this.typ = typ;
			this.id = id;
			this.img = img;
			this.tlacitko = tlacitko;
			this.archived = archived;
			this.blocked = blocked;
		}
	}
}

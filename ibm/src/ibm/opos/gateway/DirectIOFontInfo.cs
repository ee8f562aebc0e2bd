/*
 * Holds a station, font number and file name for XML transfer. Fields missing from the XML keep
 * their -1 or empty defaults.
 */
namespace ibm.opos.gateway
{
	public class DirectIOFontInfo
	{	
		public int Station = -1;
		public int FontNumber = -1;
		public string FileName = "";
		public int Len;
		
		public DirectIOFontInfo()
		{
		}

		public DirectIOFontInfo(int station, int fontNumber, string fileName)
		{
			Station = station;
			FontNumber = fontNumber;
			FileName = fileName;
			Len = 0;
		}
	}
}

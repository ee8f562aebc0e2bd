
/*
 * Carries a single file name through XML for the DBCS font DirectIO calls.
 */
namespace ibm.opos.gateway
{
	public class DBCSFontInfo
	{
		public string fileName = "";

		public DBCSFontInfo()
		{
		}
		public DBCSFontInfo(string fn)
		{
			fileName = fn;
		}
		public void init()
		{
		}
	}
}

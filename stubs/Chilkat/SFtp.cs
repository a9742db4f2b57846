// Stand-in for Chilkat's SFtp client (the licence server connection), which can't be had here.
// LicenseManager only declares a field of it; the licence server is never reached.
namespace Chilkat
{
	public class SFtp
	{
	}
}

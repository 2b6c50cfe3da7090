/*
 * Cloud storage providers to choose from; None comes first, so it is the default value.
 */
namespace LanraVia.Live.Cloud
{
	public enum Providers
	{
		None, DropBox, OneDrive, GoogleDrive, Box, Ftp, Amazon
	}
}

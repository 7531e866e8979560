/*
 * How a ZipArchive opens its file: Create makes a new, empty archive; Open reads an existing one.
 */
namespace Renvaren.IO.Zip
{
	public enum ZipArchiveMode
	{
		Create,
		Open,
	}
}

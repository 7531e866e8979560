/*
 * Reports progress through an archive: the entry being processed and how far the job is, 0 to 100.
 */
namespace Renvaren.IO.Zip
{
	public delegate void ProgressDelegate(object sender, string name, int percent);
}

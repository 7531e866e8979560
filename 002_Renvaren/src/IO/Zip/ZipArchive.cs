/*
 * A standard ZIP file on disk, written and read through System.IO.Compression. In Create mode, files
 * queued with Add are compressed into it by Update; in Open mode, Extract unpacks its entries into a
 * folder. Archive paths use "\" for the root. The file stays open, and locked by the given share
 * mode, until Close.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Bcl = System.IO.Compression;

namespace Renvaren.IO.Zip
{
	public class ZipArchive
	{
		private FileStream m_stream;
		private List<string[]> m_pending = new List<string[]>();

		public ZipArchive(string archiveName, ZipArchiveMode mode, FileShare share)
		{
			if (mode == ZipArchiveMode.Create)
				m_stream = new FileStream(archiveName, FileMode.Create, FileAccess.ReadWrite, share);
			else
				m_stream = new FileStream(archiveName, FileMode.Open, FileAccess.Read, share);
		}

		/// <summary>
		/// Queues the disk file for the archive folder archivePath, under its own file name. An entry
		/// of that name already in the archive is replaced (the program always passes replace true).
		/// </summary>
		public void Add(string fileName, string archivePath, bool replace, ProgressDelegate progress)
		{
			m_pending.Add(new string[] { fileName, EntryName(archivePath, Path.GetFileName(fileName)) });
		}

		/// <summary>
		/// Writes the queued files into the archive.
		/// </summary>
		public void Update()
		{
			using (Bcl.ZipArchive zip = new Bcl.ZipArchive(m_stream, Bcl.ZipArchiveMode.Update, true))
			{
				foreach (string[] item in m_pending)
				{
					Bcl.ZipArchiveEntry existing = zip.GetEntry(item[1]);
					if (existing != null)
						existing.Delete();
					zip.CreateEntryFromFile(item[0], item[1]);
				}
			}
			m_pending.Clear();
		}

		/// <summary>
		/// Extracts every file under archivePath ("\" for all) into targetDirectory, overwriting, and
		/// reports each one with the share of the job done so far.
		/// </summary>
		public void Extract(string archivePath, string targetDirectory, ProgressDelegate progress)
		{
			string prefix = EntryName(archivePath, "");
			using (Bcl.ZipArchive zip = new Bcl.ZipArchive(m_stream, Bcl.ZipArchiveMode.Read, true))
			{
				List<Bcl.ZipArchiveEntry> entries = new List<Bcl.ZipArchiveEntry>();
				foreach (Bcl.ZipArchiveEntry entry in zip.Entries)
					if (entry.Name.Length > 0 && entry.FullName.Replace('\\', '/').StartsWith(prefix))
						entries.Add(entry);
				for (int i = 0; i < entries.Count; i++)
				{
					string relative = entries[i].FullName.Replace('\\', '/').Substring(prefix.Length);
					string target = Path.Combine(targetDirectory, relative.Replace('/', Path.DirectorySeparatorChar));
					Directory.CreateDirectory(Path.GetDirectoryName(target));
					entries[i].ExtractToFile(target, true);
					if (progress != null)
						progress(this, entries[i].FullName, (i + 1) * 100 / entries.Count);
				}
			}
		}

		public void CleanTemp()
		{
			// Update works on the archive file itself, so there are no temporary files to remove.
		}

		public void Close()
		{
			m_stream.Close();
		}

		/// <summary>
		/// "\" or "" is the root; "a\b" puts the name under a/b/.
		/// </summary>
		private static string EntryName(string archivePath, string name)
		{
			string folder = archivePath.Replace('\\', '/').Trim('/');
			return folder.Length == 0 ? name : folder + "/" + name;
		}
	}
}

/*
 * Stand-in for Xceed FTP for .NET Compact Framework (Xceed.Ftp). Real transfers through
 * System.Net.FtpWebRequest (binary, passive, no keep-alive): each call is one short FTP session,
 * so FtpClient only keeps host, port, login and current folder between calls, and checks the
 * login when Login is called. Remote paths may use "\" as the device code writes them; a path
 * starting with a separator is absolute, any other is relative to the login folder. Local paths
 * are used exactly as given. Failures are the WebException/IOException of the transfer.
 * Not done, as the program never asks for it: recursion, preserved paths, item progression.
 * Receive without replaceExisting leaves an existing local file as it is (no download).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace Xceed.Ftp
{
	public static class Licenser
	{
		public static string LicenseKey { get; set; }
	}

	public class FtpClient
	{
		string host;
		int port;
		NetworkCredential login;
		string folder = "";

		public void Connect(string hostName)
		{
			Connect(hostName, 21);
		}

		public void Connect(string hostName, int port)
		{
			host = hostName;
			this.port = port;
		}

		public void Login(string userName, string password)
		{
			login = new NetworkCredential(userName, password);
			QuickFtp.Request(host, port, login, "", WebRequestMethods.Ftp.PrintWorkingDirectory).GetResponse().Close();
		}

		public void ChangeCurrentFolder(string folder)
		{
			this.folder = QuickFtp.Join(this.folder, folder);
		}

		public void SendFile(string localFileName)
		{
			QuickFtp.Upload(host, port, login, QuickFtp.Join(folder, QuickFtp.Name(localFileName)), localFileName, null, 0, 0, null);
		}

		public void Disconnect()
		{
			login = null;
			folder = "";
		}
	}

	public class QuickFtpItem
	{
		internal QuickFtpItem(string fullName)
		{
			FullName = fullName;
		}

		public string FullName { get; private set; }
	}

	public static class QuickFtp
	{
		public delegate void ByteProgressionCallback(string currentItemName, long currentItemBytesProcessed, long currentItemTotalBytes, byte currentItemPercent, long allItemsBytesProcessed, long allItemsTotalBytes, byte allItemsPercent, object userParams);
		public delegate void ItemProgressionCallback(string currentItemName, long itemProcessed, long totalItemCount, byte totalItemPercent, ref bool abort, object userParams);

		// The items of one remote folder whose names match any of the masks (* and ?).
		public static QuickFtpItem[] GetFtpContents(string hostName, int port, string userName, string password, string remoteFolder, bool recursive, params string[] fileMasks)
		{
			NetworkCredential login = new NetworkCredential(userName, password);
			List<QuickFtpItem> items = new List<QuickFtpItem>();
			using (WebResponse response = Request(hostName, port, login, Join(remoteFolder, ""), WebRequestMethods.Ftp.ListDirectory).GetResponse())
			using (StreamReader reader = new StreamReader(response.GetResponseStream()))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					string name = Name(line);
					foreach (string mask in fileMasks)
					{
						string pattern = "^" + Regex.Escape(mask).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
						if (Regex.IsMatch(name, pattern, RegexOptions.IgnoreCase))
						{
							items.Add(new QuickFtpItem(Join(remoteFolder, name)));
							break;
						}
					}
				}
			}
			return items.ToArray();
		}

		// Downloads each remote file into localFolder under its own name.
		public static void Receive(string hostName, int port, string userName, string password, string localFolder, bool recursive, bool replaceExisting, bool preservePaths, ByteProgressionCallback byteProgression, ItemProgressionCallback itemProgression, object userParams, params string[] remoteFiles)
		{
			NetworkCredential login = new NetworkCredential(userName, password);
			long[] sizes = new long[remoteFiles.Length];
			long total = 0;
			for (int i = 0; i < remoteFiles.Length; i++)
				total += sizes[i] = Size(hostName, port, login, remoteFiles[i]);
			long done = 0;
			for (int i = 0; i < remoteFiles.Length; i++)
			{
				string local = localFolder + Name(remoteFiles[i]);
				if (!replaceExisting && File.Exists(local))
					continue;
				using (WebResponse response = Request(hostName, port, login, remoteFiles[i], WebRequestMethods.Ftp.DownloadFile).GetResponse())
				using (Stream from = response.GetResponseStream())
				using (Stream to = File.Create(local))
					done = Copy(from, to, remoteFiles[i], sizes[i], done, total, byteProgression, userParams);
			}
		}

		// Uploads each local file into remoteFolder under its own name.
		public static void Send(string hostName, int port, string userName, string password, string remoteFolder, bool recursive, bool replaceExisting, bool preservePaths, ByteProgressionCallback byteProgression, ItemProgressionCallback itemProgression, object userParams, params string[] localFiles)
		{
			NetworkCredential login = new NetworkCredential(userName, password);
			long total = 0;
			foreach (string file in localFiles)
				total += new FileInfo(file).Length;
			long done = 0;
			foreach (string file in localFiles)
				done = Upload(hostName, port, login, Join(remoteFolder, Name(file)), file, byteProgression, done, total, userParams);
		}

		internal static FtpWebRequest Request(string host, int port, NetworkCredential login, string path, string method)
		{
			path = path.Replace('\\', '/');
			if (path.StartsWith("/"))
				path = "%2F" + path.TrimStart('/');
			FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + host + ":" + port + "/" + path);
			request.Method = method;
			request.Credentials = login;
			request.UseBinary = true;
			request.UsePassive = true;
			request.KeepAlive = false;
			return request;
		}

		internal static string Join(string folder, string name)
		{
			folder = folder.Replace('\\', '/');
			return folder.Length == 0 || folder.EndsWith("/") ? folder + name : folder + "/" + name;
		}

		// The last part of a local or remote path, whichever separator it uses.
		internal static string Name(string path)
		{
			return path.Substring(path.LastIndexOfAny(new char[] { '/', '\\' }) + 1);
		}

		internal static long Upload(string host, int port, NetworkCredential login, string remotePath, string localFile, ByteProgressionCallback progression, long done, long total, object userParams)
		{
			FtpWebRequest request = Request(host, port, login, remotePath, WebRequestMethods.Ftp.UploadFile);
			using (Stream from = File.OpenRead(localFile))
			{
				using (Stream to = request.GetRequestStream())
					done = Copy(from, to, localFile, from.Length, done, total, progression, userParams);
			}
			request.GetResponse().Close();
			return done;
		}

		// The size for the progress bar; servers that refuse SIZE give an unknown size (0).
		static long Size(string host, int port, NetworkCredential login, string path)
		{
			try
			{
				using (WebResponse response = Request(host, port, login, path, WebRequestMethods.Ftp.GetFileSize).GetResponse())
					return Math.Max(response.ContentLength, 0);
			}
			catch (WebException)
			{
				return 0;
			}
		}

		// Copies one item and reports progress after each block, on the calling thread.
		static long Copy(Stream from, Stream to, string name, long size, long done, long total, ByteProgressionCallback progression, object userParams)
		{
			byte[] buffer = new byte[8192];
			long bytes = 0;
			int n;
			while ((n = from.Read(buffer, 0, buffer.Length)) > 0)
			{
				to.Write(buffer, 0, n);
				bytes += n;
				done += n;
				if (progression != null)
					progression(name, bytes, size, Percent(bytes, size), done, total, Percent(done, total), userParams);
			}
			return done;
		}

		static byte Percent(long part, long whole)
		{
			return whole > 0 ? (byte)Math.Min(100, part * 100 / whole) : (byte)0;
		}
	}
}

/*
 * Fetches one named file from the update host. SetNetPath must run first, because each URL is the
 * shared m_sNetPath plus the file name. A HEAD request records only the reported size. A GET
 * writes the body under the Documents path and records the length written. A caller polls IsLoadOK
 * and GetContentSize.
 */
using System;
using System.IO;
using System.Net;

// One file of update.txt for Lanch: RequestRes(true) asks only its size, RequestRes() (on a thread) fetches it from
// the update host into Documents.
public class DownLoad
{
	static string m_sNetPath = string.Empty;

	string m_Name;
	long m_ContentSize = 0;
	bool m_IsRequest = false;
	bool m_IsLoadOK = false;

	public static void SetNetPath()
	{
		m_sNetPath = "http://" + LoginData.tableupdateurl + "/GameData/";
	}

	public DownLoad(string name)
	{
		m_Name = name;
	}

	public void RequestRes()
	{
		RequestRes(false);
	}

	public void RequestRes(bool onlySize)
	{
		// Each instance requests only once, so a second call returns at once whatever its
		// onlySize.
		if (m_IsRequest)
		{
			return;
		}
		m_IsRequest = true;
		try
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(m_sNetPath + m_Name);
			request.Timeout = Util.getTimeout();
			if (onlySize)
			{
				request.Method = "HEAD";
				using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
				{
					// ContentLength is -1 when the host reports no length.
					m_ContentSize = response.ContentLength;
				}
			}
			else
			{
				request.Method = "GET";
				string fileName = Util.GetDocumentsPath() + m_Name;
				Directory.CreateDirectory(Path.GetDirectoryName(fileName));
				using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
				using (Stream stream = response.GetResponseStream())
				using (FileStream fs = File.Open(fileName, FileMode.Create, FileAccess.Write))
				{
					stream.CopyTo(fs);
					m_ContentSize = fs.Length;
				}
			}
		}
		catch (Exception ex)
		{
			UnityEngine.Debug.Log(m_Name + " : " + ex.Message);
		}
		// Set even when the request threw, so it means finished, not succeeded. The size then
		// keeps its earlier value.
		m_IsLoadOK = true;
	}

	public bool IsLoadOK()
	{
		return m_IsLoadOK;
	}

	public long GetContentSize()
	{
		return m_ContentSize;
	}
}

/*
 * Downloads one file over HTTP into memory and writes it to table/table.unity3d under pathName
 * once the stream ends. The constructor deletes any existing copy and opens the request. Each
 * update call then reads one chunk, and timeout is set when the request or a read throws a web or
 * IO error.
 */
using System;
using System.Net;
using System.IO;

public class SimpleNetUpdateManager : IDisposable
{	
	private HttpWebRequest m_WebRequest;
	private HttpWebResponse m_WebResponse;
	private Stream stream;
	
	private byte[] buffer = new byte[1024*512];
	private int bufferLength = 1024*512;
	private string pathName;
	
    public long downLoadedSize = 0;
	public long downTotalSize = 0;
	public bool UpdateFinished = false;
	public bool timeout = false;
	
	public SimpleNetUpdateManager(string url,string pathName) {
		
		try {
			// Deleting first means a failed download leaves no table file behind.
			if (System.IO.File.Exists (pathName +"table/table.unity3d")) {
				System.IO.File.Delete(pathName +"table/table.unity3d");
			}
		} catch(Exception ex){
			UnityEngine.Debug.Log (ex.ToString ());
		}
		
		try {
			
			this.pathName = pathName;
			m_WebRequest = (HttpWebRequest)WebRequest.Create (url);
			m_WebRequest.Method = "GET";
			// Util.getTimeout returns 5000, which is used here as milliseconds.
			m_WebRequest.Timeout = Util.getTimeout ();
			m_WebResponse = (HttpWebResponse)m_WebRequest.GetResponse ();
			downTotalSize = m_WebResponse.ContentLength;
			stream = m_WebResponse.GetResponseStream ();
		} catch (WebException) {
			timeout = true;
		}
	}
	
	private int offset=0;
	private int readCount=0;
	public void update(){
		
		if (UpdateFinished)
			return;
		
		if (stream == null)
			return;
		
		// A full buffer doubles before the next read, e.g. from 512 KiB to 1 MiB, and Array.Resize
		// keeps the bytes already read.
		if (offset == bufferLength) {
			bufferLength *= 2;
			Array.Resize (ref buffer, bufferLength);
		}
		
		try {
			readCount = stream.Read( buffer, offset, bufferLength-offset);
		} catch (IOException) {
			timeout = true;
			Destroy ();
			return;
		} catch (WebException) {
			timeout = true;
			Destroy ();
			return;
		}
		offset += readCount;
		downLoadedSize = offset;
		// A zero-byte read marks the end; only then is the whole buffer, up to offset, written to
		// disk.
		if (readCount==0) {
		    UpdateFinished = true;
			Destroy ();
			try{
				if (!System.IO.Directory.Exists (pathName + "table")) {
					UnityEngine.Debug.Log ("Create "+pathName + "table");
					System.IO.Directory.CreateDirectory (pathName + "table");
				}
				using (System.IO.FileStream fs = System.IO.File.Open(pathName +"table/table.unity3d",FileMode.Create, FileAccess.Write, FileShare.Write)) {
					fs.Write( buffer, 0, offset );
				}
			}catch (TimeoutException) {
				timeout = true;
			}catch (WebException) {
				timeout = true;
			}catch (Exception ex) {
				UnityEngine.Debug.Log (ex.ToString ());
			}
		}
	}
	private void Destroy()
	{
		if( stream != null ){
			stream.Close();
			stream = null;
		}
		
		if( m_WebRequest != null )
		{
			if( m_WebResponse != null )
				m_WebResponse.Close();
			m_WebRequest = null;
		}
	}

    public void Dispose()
    {
        Destroy();
    }
}

/*
 * Downloads one packed stream over HTTP, resuming from a byte offset, and unpacks it into
 * individual files under pathName. The constructor asks once for the full length and again with a
 * Range starting at the offset. update loops until the stream ends and the buffer is drained:
 * prosumer fills the NetFileReader, customer cuts marker-delimited packets and writes each file,
 * and progress, speed and the last written offset are posted through the Unity dispatcher. After
 * the loop the connections close and netFileUpdateFinish is posted.
 */
using UnityEngine;
using System;
using System.Net;
using System.IO;
using System.Threading;
using System.Text;

public class NetUpdateManager {
	/// <summary>
	/// Keeps the last count speed samples in a circular array and averages only those filled so
	/// far, e.g. pushes of 100, 200 and 300 give 200.
	/// </summary>
	private class AverageSpeed{
		private int count;
		private int index;
		private long[] array;
		private bool isFull;
		public AverageSpeed(int count){
			this.count = count;
			this.array = new long[this.count];
		}
		public void push(long value){
			array[index] = value;
			index++;
			if(index >= count){
				index %= count;
				isFull = true;
			}
		}
		public long getAverage(){
			int count = index;
			if(isFull)
				count = this.count;
			long ret = 0;
			for(int i = 0; i < count; i++){
				ret += array[i];
			}
			ret /= count;
			return ret;
		}
	}
	
	private HttpWebRequest m_WebRequest;
	private HttpWebResponse m_WebResponse;
	private Stream stream;
	private NetFileReader rd;
	private bool m_Finished = false;
	
	private long wholeSize = 0;
	private long downTotalSize = 0;
	private long downLoadedSize = 0;
	private bool UpdateFinished;
	
	int m_LastDownLoadOffset;
	private int m_offset;
	private string pathName;
	private bool isLarge;
	
	private bool init=false;

	DateTime lastTime = DateTime.Now;
	long lastDownLoadedSize = 0;
	int interval = 100;
	AverageSpeed average = new AverageSpeed(10);
	public NetUpdateManager(string url,int offset,string pathName,bool isLarge)
	{
		this.pathName = pathName;
		this.isLarge = isLarge;
		try{
			m_WebRequest = (HttpWebRequest)WebRequest.Create (url);
			m_WebRequest.Method = "GET";
			m_WebResponse = (HttpWebResponse)m_WebRequest.GetResponse();
			wholeSize = m_WebResponse.ContentLength;
			m_WebResponse.Close();
			m_WebRequest = (HttpWebRequest)WebRequest.Create (url);
			m_WebRequest.AddRange (offset);
			m_WebResponse = (HttpWebResponse)m_WebRequest.GetResponse ();
			downTotalSize = m_WebResponse.ContentLength;
			Debug.Log ("wholeSize " + wholeSize+" downToatalsize "+downTotalSize);
			stream = m_WebResponse.GetResponseStream ();
			rd = new NetFileReader (stream);
			m_LastDownLoadOffset = offset;
			m_offset = offset;
		}catch (Exception ex) {
			Debug.LogError (": " + ex.Source + ": " + ex.Message);
		}
		init = true;
	}

	public void Destroy()
	{
		if( stream != null )
			stream.Close();
		
		if( m_WebResponse != null )
			m_WebResponse.Close();
	}

	public void initSize()
	{
		UnityThreadHelper.Dispatcher.Dispatch (() => {
			ResourceUpdateBoardManager mgr = ResourceUpdateBoardManager.Get();
			if(mgr!=null){
		    	setProgress(mgr);
				mgr.SetDownloadSize( wholeSize );
			}
		});// init
	}
	private void setProgress(ResourceUpdateBoardManager mgr){
		// Progress counts the bytes already present before resuming, e.g. an offset of 1,000,000
		// plus 1,000,000 new bytes out of 4,000,000 gives 0.5.
		mgr.SetProgress ((m_offset + downLoadedSize) * 1.0f / wholeSize);
	}
	private void setDownloadSpeed(ResourceUpdateBoardManager mgr){
		DateTime curTime = DateTime.Now;
		TimeSpan ts = curTime - lastTime;
		// The first sample is taken after 100 ms and later ones after each full second; speed is
		// in bytes per second, e.g. 50,000 bytes over 500 ms gives 100,000.
		if(ts.TotalMilliseconds>interval){
			long speed = (long)((downLoadedSize - lastDownLoadedSize)/ts.TotalMilliseconds * 1000.0f);
			average.push(speed);
			mgr.SetDownloadSpeed(average.getAverage());
			lastDownLoadedSize = downLoadedSize;
			lastTime = curTime;
			interval = 1000;
		}
	}
	public void update()
	{
		// Parsing continues after the stream ends until every buffered byte has been consumed.
		while(!m_Finished || rd.length()!=0)
		{
			 if(!m_Finished)
			 {
			 	prosumer();
			 }
			 if(rd.length()!=0)
			 	customer(rd);
			 UnityThreadHelper.Dispatcher.Dispatch (() => {
					ResourceUpdateBoardManager mgr = ResourceUpdateBoardManager.Get();
					if(mgr!=null){
			        	setProgress(mgr);
						setDownloadSpeed(mgr);
					}
					if(isLarge)
						ResourceUpdateBoardManager.SetOffsetLarge( m_LastDownLoadOffset );
					else
						ResourceUpdateBoardManager.SetOffset( m_LastDownLoadOffset );
			});
			Thread.Sleep (0);
		}
		UpdateFinished = true;
		
		Destroy();
		
		UnityThreadHelper.Dispatcher.Dispatch (() => {
			ResourceUpdateBoardManager mgr = ResourceUpdateBoardManager.Get();
			if(mgr!=null)
				mgr.netFileUpdateFinish();
		});
	}	
	/// <summary>
	/// state and packetSize persist between calls, so a packet split across fills resumes at the
	/// same step.
	/// </summary>
	private int state = 0;
	private int packetSize;
	private void customer(NetFileReader rd){
		byte [] head = new byte[NetConstant.HEAD_SIZE];
		byte [] compartBytes = new byte[NetConstant.PACK_COMPART_SIZE];
		while (true) {
			if (state == 0) {
				if (rd.find (compartBytes)) {
					state = 1;
				} else {
					break;
				}
			}
			if (state == 1) {
				// The header is peeked rather than consumed, so the later read returns header and
				// payload together.
				if (rd.peek (head, head.Length)) {
					state = 2;
				} else {
					break;
				}
			}
			if (state == 2) {
				// BitConverter decodes the 4-byte payload length in the platform's byte order.
				packetSize = BitConverter.ToInt32 (head, 0);
				state = 3;
			}
			if (state == 3) {
				// The whole packet must be buffered before it is read; otherwise parsing waits for
				// more data.
				if(rd.length()>=(NetConstant.HEAD_SIZE+packetSize)){
					state = 4;
				}else{
					break;
				}
			}
			if (state == 4) {
				byte [] content = new byte[packetSize+NetConstant.HEAD_SIZE];
				rd.read (content, packetSize+NetConstant.HEAD_SIZE);
				writeToFile (content);
				// The saved offset grows by header plus payload for each written packet.
				m_LastDownLoadOffset += packetSize+NetConstant.HEAD_SIZE;
				packetSize = 0;
				state = 0;
			}
		}
	}

	/// <summary>
	/// A payload holds a zero-terminated ASCII file name followed by the file bytes; with payload
	/// 20 and name a/b.txt, the name ends at index 11 and 12 bytes are written starting at index
	/// 12.
	/// </summary>
	private void writeToFile(byte[] content){
		try {
			// 1. 获取文件名
			int fileNameEndIndex=0;
			string fileName = getFileName(content,ref fileNameEndIndex);
			// 2. 拼接文件全路径
			string fileFullName = pathName+fileName;
			// 3. 替换\\为/
			fileFullName = fileFullName.Replace('\\','/');
			// 4. 获取父路劲
			string parentPath = Directory.GetParent(fileFullName).ToString();
			// 5. 创建目录	
			if(!Directory.Exists(parentPath)){ 
				Directory.CreateDirectory(parentPath);
			}
			// 7. 创建文件
			using(FileStream fs = File.Open(fileFullName,FileMode.Create,FileAccess.Write,FileShare.Write)){
				fs.Write(content,fileNameEndIndex+1,content.Length-fileNameEndIndex-1);
			}
		}catch (Exception ex) {
			UnityEngine.Debug.LogError(": " + ex.Source + ": " + ex.Message);
		}
	}
	private string getFileName(byte[] content,ref int index){
		// 转换文件名
		index = NetConstant.HEAD_SIZE;
		while(content[index]!=0){
			index++;
		}
		return Encoding.ASCII.GetString (content, NetConstant.HEAD_SIZE, index-NetConstant.HEAD_SIZE);
	}
	private void prosumer(){
		int c = rd.fill();
		downLoadedSize += c;
		// A -1 from fill means the stream ended, which stops further reads.
		if(c==-1)
			m_Finished = true;
	}
}

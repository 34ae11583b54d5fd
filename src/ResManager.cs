/*
 * Caches one FileDirect per source name in m_ResList and tracks load progress in m_LoadFileData.
 * Init loads the client version table from persistent storage and the server one from the server
 * position. TickLoad waits for both, parses them with TableManager.ReadFile and then sets InitOK.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ResManager
{
	public ArrayList m_ResList;
	public Dictionary<string, float> m_LoadFileData;
	public Table m_ClientVersionTable;
	public Table m_ServerVersionTable;
	public string m_ClientTableName = "versionconfig_client";
	public string m_ServerTableName = "versionconfig_server";
	
	private FileLoader m_ClientTableLoader;
	private FileLoader m_ServerTableLoader;
	
	public  static ResManager m_sResMgr = null;
	
	private bool m_InitOk = false;
	
	public ResManager()
	{
		m_ResList = new  ArrayList();
		m_LoadFileData = new Dictionary<string,float>();
		m_ClientVersionTable = new Table();
		m_ServerVersionTable = new Table();
	}
	public static ResManager Get()
	{
		if(m_sResMgr == null)
			m_sResMgr = new ResManager();
		return m_sResMgr;
	}
	/// <summary>
	/// Looks files up by lowercased source name only, so a request with another posType returns the
	/// cached entry. A new entry gets progress 0 under m_LowerFileLoadName followed by the enum
	/// member name.
	/// </summary>
	public  FileDirect LoadDirect(FileLoader Loader, eResPosType posType = eResPosType.CLIENT)
	{
		for(int i=0; i<m_ResList.Count; i++)
		{
			if((m_ResList[i] as FileBase).m_LowerFileLoadName == Loader.m_SrcName.ToLower())
			{
			  	return m_ResList[i] as FileDirect;
			}
		}		
		FileDirect tempFd = new FileDirect(Loader.m_SrcName, Loader.m_FileType,posType);		
		tempFd.Load();	
		m_ResList.Add(tempFd);
        m_LoadFileData.Add(tempFd.m_LowerFileLoadName+posType, 0);
		return tempFd;
	}
	
	public int GetResCount()
	{
		return m_ResList.Count;
	}
	
	public void UpdateLoadProgress(string filename,float progress)
	{
		m_LoadFileData[filename] = progress;
	}
	public void Clear()
	{
		for(int i=0; i<m_ResList.Count; i++)
		{
			if((m_ResList[i] as FileDirect).GetRes()!= null)
			{
			(m_ResList[i] as FileDirect).Clear();
			Object.Destroy((m_ResList[i] as FileDirect).GetRes() as Object);
			}
		}
			m_ResList.Clear();
			m_LoadFileData.Clear();

	}
	
	/// <summary>
	/// The progress entry is removed under m_FileName and under the name joined with every
	/// eResPosType, because any position type may have been used at load time.
	/// </summary>
	public void Clear(FileDirect FD)
	{
		if(FD == null)
			return;
		for(int i=0; i<m_ResList.Count; i++)
		{
			if(m_ResList[i] as FileDirect == FD && (m_ResList[i] as FileDirect).GetRes()!= null)
			{
				(m_ResList[i] as FileDirect).Clear();
				m_LoadFileData.Remove(FD.m_FileName);
				foreach(eResPosType posType in System.Enum.GetValues(typeof(eResPosType)))
					m_LoadFileData.Remove(FD.m_LowerFileLoadName + posType);
				m_ResList.Remove(FD);
				break;
			}
		}
	}

	/// <summary>
	/// i-- keeps the index right after RemoveAt. The whole progress map is then emptied, not only
	/// the entries of removed files.
	/// </summary>
	public void ClearNoUse()
	{
		for(int i=0; i<m_ResList.Count; i++)
		{
			if((m_ResList[i] as FileDirect).GetRes()!= null&& (m_ResList[i] as FileDirect).IsNoUse() == true)
			{
				(m_ResList[i] as FileDirect).Clear();
				m_LoadFileData.Remove((m_ResList[i] as FileDirect).m_FileName);
				m_ResList.RemoveAt(i);
				i--;
			}
		}
			
			m_LoadFileData.Clear();
	}
	
	public void Init()
	{
		m_ClientTableLoader = FileLoader.GetLoader();			
		m_ClientTableLoader.Set(m_ClientTableName,FileType.FILE_TXT, TickLoad);
		m_ClientTableLoader.Load(LoadDirect(m_ClientTableLoader, eResPosType.CLIENT_PERSISTANT));
		
		m_ServerTableLoader = FileLoader.GetLoader();			
		m_ServerTableLoader.Set(m_ServerTableName,FileType.FILE_TXT, TickLoad);
		m_ServerTableLoader.Load(LoadDirect(m_ServerTableLoader, eResPosType.SERVER));
	}
	
	/// <summary>
	/// Needs both loaders loaded. An empty text leaves that version table's m_File as the empty
	/// dictionary from its constructor.
	/// </summary>
	bool TickLoad()
	{
		if(m_ClientTableLoader == null || !m_ClientTableLoader.IsLoadOK())
			return false;
	if(m_ServerTableLoader == null || !m_ServerTableLoader.IsLoadOK())
			return false;
		
		string str = m_ClientTableLoader.GetFile().GetTxt();
		if(str != null && str != string.Empty)	
		{
			m_ClientVersionTable.m_File = TableManager.ReadFile(str);
		}
		
		string str1 = m_ServerTableLoader.GetFile().GetTxt();
		if(str1 != null && str1 != string.Empty)	
		{
			m_ServerVersionTable.m_File = TableManager.ReadFile(str1);
		}
		m_InitOk = true;
		return true;
	}
	
	public bool InitOK
	{
		get{return m_InitOk;}
	}
}

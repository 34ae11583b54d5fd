using System.IO;
using UnityEngine;

// One file read through WWW, shared by all the FileLoaders of that name.
public class FileDirect : FileBase
{
	public WWW m_Loader;
	public bool m_LoadOK;
	public int m_UseCount;			// FileLoaders holding this file
	public bool m_UnloadAll;		// what the last loader asked for when the bundle is unloaded
	AssetBundle m_Bundle;

	public FileDirect(string name, FileType type, eResPosType posType)
	{
		m_FileName = name;
		m_LowerFileLoadName = name.ToLower();
		m_Type = type;
		m_PosType = posType;
		m_IsLoadType = LoadType.TYPE_WWW;
		m_FileExtendName = GetExtendName(type);
	}

	public static string GetExtendName(FileType type)
	{
		switch (type)
		{
		case FileType.FILE_BUNDLE:
			return ".unity3d";
		case FileType.FILE_GRAPH:
			return ".bytes";
		default:
			return ".txt";
		}
	}

	public string GetURL()
	{
		string file = m_FileName + m_FileExtendName;
		if (m_PosType == eResPosType.SERVER)
		{
			return LoginData.modelupdateurl + file;
		}
		// A copy in Documents wins over the packaged streaming copy, so a downloaded file replaces
		// the shipped one.
		if (m_PosType == eResPosType.CLIENT_PERSISTANT || File.Exists(Util.GetDocumentsPath() + file))
		{
			return "file://" + Util.GetDocumentsPath() + file;
		}
		if (Application.platform == RuntimePlatform.Android)
		{
			return Util.GetStreamingDataPath() + file;
		}
		return "file://" + Util.GetStreamingDataPath() + file;
	}

	public void Load()
	{
		if (m_IsSendLoad)
		{
			return;
		}
		m_IsSendLoad = true;
		m_Loader = new WWW(GetURL());
	}

	public bool IsLoadOK()
	{
		if (!m_LoadOK && m_Loader != null && m_Loader.isDone)
		{
			// A failed read still counts as loaded, with m_Bundle left null, so GetBundle and
			// GetRes return null for it.
			if (m_Loader.error != null)
			{
				Debug.LogWarning(m_Loader.url + " : " + m_Loader.error);
			}
			else if (m_Type == FileType.FILE_BUNDLE)
			{
				m_Bundle = m_Loader.assetBundle;
			}
			m_LoadOK = true;
		}
		return m_LoadOK;
	}

	public AssetBundle GetBundle()
	{
		return m_Bundle;
	}

	public string GetTxt()
	{
		return m_Loader.text;
	}

	public object GetRes()
	{
		return m_Bundle;
	}

	public bool IsNoUse()
	{
		return m_UseCount <= 0;
	}

	public void Clear()
	{
		if (m_Bundle != null)
		{
			// With m_UnloadAll true, Unity also destroys the objects already loaded from the
			// bundle.
			m_Bundle.Unload(m_UnloadAll);
		}
		if (m_Loader != null)
		{
			m_Loader.Dispose();
		}
	}
}

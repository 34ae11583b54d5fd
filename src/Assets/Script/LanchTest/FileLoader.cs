// A user's handle on a file: Set names it and gives the LoadFunc, Load takes the shared FileDirect
// (ResManager.LoadDirect) and runs the LoadFunc every frame, as a LoadCommond, until it returns true.
public class FileLoader
{
	public string m_SrcName;
	public FileType m_FileType;
	public FileDirect m_File;
	LoadFunc m_LoadFunc;

	public static FileLoader GetLoader()
	{
		return new FileLoader();
	}

	public void Set(string name, FileType type, LoadFunc func)
	{
		m_SrcName = name;
		m_FileType = type;
		m_LoadFunc = func;
	}

	public void Load(FileDirect file)
	{
		m_File = file;
		m_File.m_UseCount++;
		if (m_LoadFunc != null)
		{
			new LoadCommond(Tick);
		}
	}

	// A loader given up (Clear) before its file came stops calling its LoadFunc.
	bool Tick()
	{
		return m_File == null || m_LoadFunc();
	}

	public bool IsLoadOK()
	{
		return m_File != null && m_File.IsLoadOK();
	}

	public FileDirect GetFile()
	{
		return m_File;
	}

	// Gives the file up; it stays loaded for the next user until ResManager.ClearNoUse unloads it.
	public void Clear(bool unloadAllLoadedObjects)
	{
		if (m_File == null)
		{
			return;
		}
		m_File.m_UseCount--;
		m_File.m_UnloadAll = unloadAllLoadedObjects;
		m_File = null;
	}

	// Gives the file up and unloads it now unless another loader still holds it.
	public void ClearImmediately(bool unloadAllLoadedObjects)
	{
		if (m_File == null)
		{
			return;
		}
		m_File.m_UseCount--;
		m_File.m_UnloadAll = unloadAllLoadedObjects;
		if (m_File.IsNoUse())
		{
			ResManager.Get().Clear(m_File);
		}
		m_File = null;
	}
}

/*
 * Loads a UI atlas from an asset bundle. The constructor starts the load with TickLoad as the
 * callback. TickLoad returns false until the bundle is ready; it then instantiates the bundle's
 * main asset, keeps it across scene loads, takes its UIAtlas into m_Atlas and releases the loader.
 */
using UnityEngine;

public class AtlasLoadFile
{
    public FileLoader m_ResFile = null;
    public UIAtlas m_Atlas = null;

    public AtlasLoadFile(string PathName)
    {
        m_ResFile = FileLoader.GetLoader();
        m_ResFile.Set(PathName, FileType.FILE_BUNDLE, new LoadFunc(TickLoad));

        m_ResFile.Load(ResManager.Get().LoadDirect( m_ResFile, eResPosType.CLIENT));
    }


    public bool TickLoad()
    {
        // After a completed load m_ResFile is null, so further calls return true at once without
        // instantiating again.
        if (m_ResFile == null)
        { return true; }

        if (m_ResFile.IsLoadOK() == false)
            return false;

        //移到内存文件中
        GameObject go = (GameObject)GameObject.Instantiate(m_ResFile.GetFile().GetBundle().mainAsset);
        GameObject.DontDestroyOnLoad(go);
        {
            m_Atlas = go.GetComponent<UIAtlas>(); 
        }
        if (m_ResFile != null)
        {
            m_ResFile.ClearImmediately(false);
            m_ResFile = null;
        }
        return true;
    }
}

/*
 * Same loading flow as AtlasLoadFile, but for a font. TickLoad returns false until the bundle is
 * ready, then instantiates the bundle's main asset, keeps it across scene loads and stores its
 * UIFont in m_Font. m_greenFont, m_yellowFont and m_redFont are not filled here.
 */
using UnityEngine;

public class FontLoadFile
{
    public FileLoader m_ResFile = null;
    public UIFont m_Font = null;
    public UIFont m_greenFont = null;
    public UIFont m_yellowFont = null;
    public UIFont m_redFont = null;

    public FontLoadFile(string PathName)
    {
        m_ResFile = FileLoader.GetLoader();
        m_ResFile.Set(PathName, FileType.FILE_BUNDLE, new LoadFunc(TickLoad));


        m_ResFile.Load(ResManager.Get().LoadDirect(m_ResFile, eResPosType.CLIENT));
    }


    public bool TickLoad()
    {
        if (m_ResFile == null)
        { return true; }

        if (m_ResFile.IsLoadOK() == false)
            return false;

        //移到内存文件中
        GameObject go = (GameObject)GameObject.Instantiate(m_ResFile.GetFile().GetBundle().mainAsset);

        // DontDestroyOnLoad keeps the instantiated object, and with it the font, alive when scenes
        // change.
        GameObject.DontDestroyOnLoad(go);

        {
            m_Font = go.GetComponent<UIFont>(); 
        }

        // The loader is released and cleared only after the font is taken, which also makes later
        // TickLoad calls return true at once.
        if (m_ResFile != null)
        {
            m_ResFile.ClearImmediately(false);
            m_ResFile = null;
        }


        return true;
    }
}

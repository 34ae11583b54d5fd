/*
 * Holds load settings for one resource file; IsRemoteDownloadType reports true when the lowercased
 * file name begins with model/.
 */
using System;
using UnityEngine;

public class FileBase
{
    public string m_FileName, m_LowerFileLoadName;
    public string m_FileExtendName;
    public FileType m_Type;
    public LoadType m_IsLoadType;
    public bool m_IsSendLoad;
	public eResPosType m_PosType;
    public FileBase()
    {
        m_FileName = null;
    }

    public bool IsRemoteDownloadType()
    {
        return m_FileName.ToLower().StartsWith("model/");
    }
}

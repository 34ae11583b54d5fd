/*
 * Holds the resource-update screen's progress labels, bar and sprite, and registers itself with
 * ResourceUpdateBoardManager in Awake.
 */
using UnityEngine;

public class ResourceUpdateBoard : MonoBehaviour {
	
	public UILabel m_FilePercent;    	//当前下载进度

	public UIFilledSprite  m_ProgressBar;       //加载数据的方向条
	
	public UILabel m_FileSize;        	//当前加载大小
	
	public UISprite m_RunBoy;        	//跑开的小娃娃，指示负载下载

    public UILabel m_DownloadSpeed;       //资源更新速度
	public Transform downloadTS;
	
	void Awake ()
    {
        ResourceUpdateBoardManager.Get().m_board = this;
	}
}

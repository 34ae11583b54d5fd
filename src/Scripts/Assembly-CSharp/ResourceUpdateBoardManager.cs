/*
 * Drives the resource-update board through two download phases and decides when the game itself
 * may start. Lanch begins the table phase: Update polls updateMgr each frame, which steps a
 * SimpleNetUpdateManager, feeds its byte counts to the percent label, bar and running sprite, and
 * offers a retry popup on timeout. When the tables are done and GameUI reports InitOK, the client
 * resource version is compared with the remote one. That comparison either starts the game or
 * calls Lanch2, which runs a NetUpdateManager on a worker thread and sets switchMgr so that
 * polling stops. Download offsets, versions and the completion flag persist in PlayerPrefs between
 * runs.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class ResourceUpdateBoardManager : UIBase {
	public ResourceUpdateBoard m_board;	
	private ETimer m_Timer;
	private bool m_AnimStarted;
	private Lanch m_Lanch;
	private bool m_UpdateCompleted;
	private bool m_BeginLanch;
	
	/// <summary>
	/// Table-phase downloader, created by Lanch and built again by the timeout retry.
	/// </summary>
	private SimpleNetUpdateManager mgr; 
	/// <summary>
	/// Resource downloader for the second phase; Lanch2 destroys any previous instance before
	/// making a new one.
	/// </summary>
	private NetUpdateManager netMgr;
	
	/// <summary>
	/// Assigned in Init, so Get returns null until Init has run; there is no lazy creation here.
	/// </summary>
	private static ResourceUpdateBoardManager m_Instance = null;
	private bool m_GameInited;
	public static ResourceUpdateBoardManager Get(){
		return m_Instance;	
	}
	private float m_BeginLanchTime;
	public override void Init ()
	{
		m_Name 	 	= "ResourceUpdateBoardManager";
		m_SrcName 	= "ResourceUpdateBoard";
		m_Instance = this;
		m_BeginLanchTime = Time.fixedTime;
	}
	
	/// <summary>
	/// Starts the table phase: switchMgr 0 makes Update poll updateMgr, and m_BeginLanch lets
	/// updateMgr get past its first guard.
	/// </summary>
	public void Lanch(){
		Show(true);
		m_BeginLanch = true;
		mgr = new SimpleNetUpdateManager(getURL(), Util.GetDocumentsPath());
		switchMgr = 0;
	}
	/// <summary>
	/// Starts the resource phase and clears the flags so the running-sprite animation starts again.
	/// isFullResource selects the large-resource URL and offset with the documents root; otherwise
	/// it selects the level URL and offset with a "level/" subfolder.
	/// </summary>
	public void Lanch2(bool isFullResource){
		m_UpdateCompleted = false;
		m_AnimStarted = false;
		Show(true);
		if(netMgr != null){
			netMgr.Destroy();
			netMgr = null;
		}
		if(isFullResource){
			netMgr = new NetUpdateManager(getModelURL(), GetOffsetLarge(), Util.GetDocumentsPath(), true);
		}else
			netMgr = new NetUpdateManager(getLevelURL(), GetOffset(), Util.GetDocumentsPath()+"level/", false);
		// initSize and update run off the main thread, so this call returns at once; Update stops
		// polling because switchMgr becomes 3.
		UnityThreadHelper.CreateThread(()=>{
			netMgr.initSize();
			netMgr.update();
		});
		switchMgr = 3;
	}
	
	/// <summary>
	/// 0 while Update polls the table phase, 3 after Lanch2 hands downloading to a worker thread;
	/// Show and LazyShow hide the Plane object only while it is 0.
	/// </summary>
	private int switchMgr;
	public override void Update(){
		if(switchMgr == 0){
			updateMgr();	
		}
	}
	
	/// <summary>
	/// Set while the timeout popup is open; updateMgr does nothing until the retry callback clears
	/// it.
	/// </summary>
	private bool showTimeoutDialog;
	/// <summary>
	/// Per-frame step of the table phase in three stages: download until mgr finishes, wait for
	/// GameUI to finish initialising, then choose between a resource download and game start. The
	/// last stage runs once, because m_GameInited is set.
	/// </summary>
	private void updateMgr(){
		if(mgr == null || ! m_BeginLanch){
			return;
		}
		if(showTimeoutDialog){
			return;
		}
		if(!m_UpdateCompleted){
			if(!mgr.timeout){
				mgr.update();
				// Float division gives the fraction done: 30 MB of 120 MB is 0.25, shown as 25%.
				SetProgress((float)mgr.downLoadedSize/mgr.downTotalSize);
				SetDownloadSize(mgr.downTotalSize);
				
				if(mgr.UpdateFinished){
					m_UpdateCompleted = true;
					
					// Tables and the game UI are initialised only on the frame the download
					// reports finished; later frames go to the else-if below.
					TableManager.Get().Init();
					GameUI.Get().Init();
				}
			}else{
				showTimeOut();			
				showTimeoutDialog = true;
			}
		}
		else if( ! m_GameInited && GameUI.Get().InitOK){
			Show(false);
			m_GameInited = true;
			// Ordinal comparison, ignoring case and working character by character rather than by
			// numeric version parts; a negative result means the client is behind, so new
			// resources are fetched.
			if(String.Compare(LoginData.clientResVersion, LoginData.remoteResVersion, 
				StringComparison.OrdinalIgnoreCase) < 0){
					Debug.Log(LoginData.clientResVersion + " " +LoginData.remoteResVersion);
					// If the remote version differs from the one the saved offset was recorded
					// for, that offset no longer applies, so it is reset and the new version is
					// stored.
					if(PlayerPrefs.GetString("remoteBegan", string.Empty) != LoginData.remoteResVersion){
						PlayerPrefs.SetInt("DownloadOffset", 0);
						PlayerPrefs.SetString("remoteBegan", LoginData.remoteResVersion);
					}
					ResourceUpdateBoardManager.Get().Lanch2(false);
			}else{
				GameMain.m_sGameMain.Init();
				GameInitManager.Get().Load();  
			}
			
		}
	}
	
	/// <summary>
	/// Records a finished resource download: sets the completion flag, clears the level offset and
	/// raises the client version to the remote one. It then starts the game for the StartGame show
	/// type, or else sends completion messages to the server.
	/// </summary>
	public void netFileUpdateFinish(){
		PlayerPrefs.SetInt("DownloadComplete", 1);
		PlayerPrefs.SetInt("DownloadOffset", 0);
		PlayerPrefs.SetString("clientResVersion", LoginData.remoteResVersion);//客户端资源版本号
		Show(false);
		
		if(DownloadGameLevelDataBoardManager.Get().showType == DownloadGameLevelDataBoardManager.EShowType.StartGame){
			GameMain.m_sGameMain.Init();
			GameInitManager.Get().Load();
		}else{
			if(PlayerPrefs.GetInt("DownloadComplete", 0) == 1){
				SendNM_DOWNLOAD_APP_FINISH sme = new SendNM_DOWNLOAD_APP_FINISH();
				sme.Send();
				Debug.Log("Finsh send");
			}
			SendNM_DOWNLOAD_APP_LOADSCENESTATE sme1 = new SendNM_DOWNLOAD_APP_LOADSCENESTATE();
			sme1.roleid = GameMain.m_sGameMain.m_Me.GetGUID();	
			// Reads back the flag set at the top of this method, so the value is 1 here.
			sme1.isCompleted = (byte)PlayerPrefs.GetInt("DownloadComplete", 0);
			sme1.Send();
		}
	}
	
	/// <summary>
	/// Sets the progress.
	/// </summary>
	/// <param name='value'>
	/// Percent usually, but can exceed 1
	/// </param>
	public void SetProgress(float value){
		// Clamping keeps the label within 0% to 100% and the bar and sprite in range even when the
		// downloaded bytes exceed the total.
		value = Mathf.Clamp01(value);
		if(m_board == null)
			return;
		if(m_board.m_FilePercent == null)
			return;
		m_board.m_FilePercent.text = ((int)(value*100)).ToString() + "%";
		if(m_board.m_ProgressBar == null)
			return;
		m_board.m_ProgressBar.fillAmount = value;
			
		// Reached only when both the label and the bar exist, so the sprite does not move if
		// either is missing.
		SetRunBoyProgress(value);
	}
    /// <summary>
    /// The first call asks EUI to load the board with LazyShow as callback and passes isShow on;
    /// after that, only an existing board is toggled and recentred.
    /// </summary>
    public override void Show(bool isShow){
        if (isShow && switchMgr == 0){
            GameObject obj = GameObject.Find("Plane");
            if (obj != null)
            {
                obj.gameObject.active = false;
            }
        }
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName, LazyShow, isShow);
        }
        if (m_board != null)
        {
            m_board.gameObject.SetActiveRecursively(isShow);
            if (isShow)
                m_board.transform.localPosition = Vector3.zero;
        }
    }
	/// <summary>
	/// Load callback that applies the requested visibility, resets the labels to 0% and 0M and
	/// hides the speed row, so a freshly loaded board starts blank.
	/// </summary>
	private void LazyShow(bool isShow)
    {
        m_board.gameObject.SetActiveRecursively(isShow);
        this.m_board.m_FilePercent.text = "0%";
        m_board.m_FileSize.text = "0M";
        setDownloadSpeedVisible(false);
        if (isShow && switchMgr == 0) {
            GameObject obj = GameObject.Find("Plane");
            if (obj != null) {
                obj.gameObject.active = false;
            }
        }
    }
	/// <summary>
	/// Sets the progress Bar value
	/// </summary>
	/// <param name='value'>
	/// a value between 0 and 1
	/// </param>
	public void SetRunBoyProgress (float value)
	{
		if(m_board.m_RunBoy == null)
			return;
		// Maps 0 to 1 onto x from -300 to 300; for example, 0.25 gives -150 and 0.5 gives 0.
		int x = (int)(Mathf.Lerp(-300, 300, value));
		Vector3 position = m_board.m_RunBoy.cachedTransform.localPosition;
		position.x = x;
		m_board.m_RunBoy.cachedTransform.localPosition = position;
		
		// The sprite-swap coroutine starts once per download; Lanch2 clears m_AnimStarted so the
		// next phase starts it again.
		if(!m_AnimStarted)
		{
			m_board.StartCoroutine(StartRunBoyAnimation(0.2f));	
			m_AnimStarted = true;
		}
		// SetProgress clamps to exactly 1.0 when the download completes; this stops every
		// coroutine on the board, the sprite swap included.
		if(value == 1.0f)
		{
			m_board.StopAllCoroutines();
		}
	}
	
	/// <summary>
	/// Truncates bytes to whole megabytes: 5,767,168 bytes is 5.5 MB, shown as 5M.
	/// </summary>
	public void SetDownloadSize(long size){
		if(m_board != null && m_board.m_FileSize != null)
		m_board.m_FileSize.text = ((int)(size/1024f/1024f))+ "M";
	}
	
	public void SetDownloadSpeed(long bytes){
		if(m_board != null && m_board.m_FileSize != null){
			// Integer kilobytes, so 2,048,000 bytes gives 2000; anything above 9999 shows a fixed
			// text instead.
			long v = (bytes/1024);
			if(v > 9999){
				m_board.m_DownloadSpeed.text = "10000..";	
			}else{
				m_board.m_DownloadSpeed.text = "" + v ;		
			}
		}
	}
	/// <summary>
	/// Swaps the runner sprite between frames "1" and "2" every interval seconds; the loop never
	/// ends on its own, only when the board's coroutines stop.
	/// </summary>
	public IEnumerator StartRunBoyAnimation(float interval)
	{
		
		while(true)
		{
			yield return new WaitForSeconds(interval);
			if(m_board.m_RunBoy.spriteName == "1")
			{
				m_board.m_RunBoy.spriteName = "2";
			}
			else
				m_board.m_RunBoy.spriteName = "1";
			
		}
	}
	///<summary>
	///隐藏下载速度UI下方
	///</summary>
	public void setDownloadSpeedVisible(bool value){
		if(m_board != null){
			m_board.downloadTS.gameObject.SetActiveRecursively(value);
		}
	}
	
	
	/// <summary>
	/// Fills the XXXXX placeholder in the table URL with the config segment path and the client
	/// version without dots, so version 1.2.3 becomes 123.
	/// </summary>
	public string getURL(){
		return LoginData.tableupdateurl.Replace("XXXXX", 
			LoginData.clientcfgsegpath + "/"+LoginData.clientVersionString.Replace(".", string.Empty));
	}	
	/// <summary>
	/// Same substitution for the level-resource URL that Lanch2 uses.
	/// </summary>
	public string getLevelURL(){
		return LoginData.resupdateurl.Replace("XXXXX", 
			LoginData.clientcfgsegpath + "/"+LoginData.clientVersionString.Replace(".", string.Empty));
	}	
	/// <summary>
	/// Same substitution for the full-resource URL.
	/// </summary>
	public string getModelURL(){
		return LoginData.largeresupdateurl.Replace("XXXXX", 
			LoginData.clientcfgsegpath + "/"+LoginData.clientVersionString.Replace(".", string.Empty));
	}	
	
	public static float GetClientVersion(){
		return PlayerPrefs.GetFloat("ClientVersion",0);
	}
	public static void SetClientVersion(float ver){
		PlayerPrefs.SetFloat("ClientVersion",ver);
	}
	public static void SetOffset(int offset){
		PlayerPrefs.SetInt("DownloadOffset",offset);
	}
	/// <summary>
	/// Returns 0 when nothing was saved; Lanch2 passes this value to the level NetUpdateManager.
	/// </summary>
	public static int GetOffset(){
		return PlayerPrefs.GetInt("DownloadOffset");
	}
	public static void SetOffsetLarge(int offset){
		PlayerPrefs.SetInt("DownloadOffsetLarge",offset);
	}
	/// <summary>
	/// Separate saved offset for the full-resource download, also 0 when absent.
	/// </summary>
	public static int GetOffsetLarge(){
		return PlayerPrefs.GetInt("DownloadOffsetLarge");
	}
	
	/// <summary>
	/// Shows a one-button retry popup that forbids other operations; updateMgr stays idle while
	/// showTimeoutDialog is set.
	/// </summary>
	private void showTimeOut(){
		showTimeoutDialog = true;
		Deploy tempdep = new Deploy();
		tempdep.m_bIsFoibidOtherOperate = true;
		tempdep.m_needCenterBtn = true;
		tempdep.m_sCenterNotice = "下载数据表超时......";
		tempdep.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
		tempdep.m_sButText1 = "重新下载";
		tempdep.m_Function1 = showTimeOutBack;
		Popbox1Manager.Get().Show(tempdep, true);
	}
	/// <summary>
	/// Disposes the timed-out manager and builds a new one from the same URL; clearing the flag
	/// lets the next frame resume polling.
	/// </summary>
	private void showTimeOutBack(bool b){
		mgr.Dispose();
		mgr = new SimpleNetUpdateManager(getURL(), Util.GetDocumentsPath());
		showTimeoutDialog = false;
		Debug.Log("TimeOut table!");
	}
}

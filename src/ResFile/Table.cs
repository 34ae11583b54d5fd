/*
 * Loads text tables from one shared asset bundle and parses an INI-like format in which each
 * "[section]" holds key=value lines. TableManager keeps the list of names, creates one Table per
 * name and counts finished loads; when the count reaches the list size it releases the shared
 * bundle loader. TableData keeps a section's raw text plus its line lengths, and each lookup scans
 * them. ETimer objects register with the TimerManager singleton when constructed, and the manager
 * ticks them and drops the dead ones.
 */
using System.IO;
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Collections;

	public class Table 
	{
		public string m_Name = string.Empty;
		/// <summary>
		/// This loader is shared by every Table: the first LoadFrom creates it, and
		/// TableManager.Clear releases it and sets it to null.
		/// </summary>
		public static FileLoader m_ResFile = null;
	
		public Dictionary<string, TableData> m_File = null;

		public Table()
		{
			m_File = new Dictionary<string,TableData>(); 
		}
		
		public void SetName(string Name)
		{
			m_Name = Name;
		}
		
		public string GetName()
		{
			return m_Name;
		}
		
		public static string m_tableBundleName = string.Empty;
		public static void SetTableName()
		{
		}
		
		/// <summary>
		/// Only the first call, made while the shared loader is null, creates it for "table/table"
		/// and starts it. Later calls hand their TickLoad to a new LoadCommond instead of loading
		/// the bundle again.
		/// </summary>
		public void LoadFrom()
		{
            if (m_ResFile == null)
            {
                m_ResFile = FileLoader.GetLoader();
                m_ResFile.Set("table/table", FileType.FILE_BUNDLE, TickLoad);
                m_ResFile.Load(ResManager.Get().LoadDirect(m_ResFile, eResPosType.CLIENT));
            }
            else
            {

                new LoadCommond(TickLoad);
            }

		}

		/// <summary>
		/// Returns false until the bundle is loaded and true once this table is done. After the
		/// loader has been released it returns true without reading or counting anything.
		/// </summary>
		public  bool TickLoad()
		{
			if(m_ResFile == null)	
			{
				return true;
			}
			if(!m_ResFile.IsLoadOK())
				return false;
			
			// The "abuse" asset is a plain word list: it is split on CRLF, empty lines are dropped
			// and the rest lowercased, so "Foo\r\n\r\nBar" gives ["foo", "bar"]. The same
			// ArrayList goes to both managers.
			if(m_Name == "abuse")
			{
				Regex regex = new Regex("\r\n");
				var ta = m_ResFile.GetFile().GetBundle().Load(m_Name.ToLower()) as TextAsset;
				var text = ta.text;
				string[] aa = regex.Split(text);
				
				ArrayList templist = new ArrayList();
				foreach( string temp in aa)
				{
					if(temp != string.Empty)
						templist.Add(temp.ToLower());
				}
				CreateRoleManager.Get().abuselist = templist;
				ChatManager.Get().abuselist = templist; 
			}
			else
			{
				var ta = m_ResFile.GetFile().GetBundle().Load(m_Name.ToLower()) as TextAsset;
				var str = ta.text;
				if(str != null &  str != string.Empty)
				{
					m_File = TableManager.ReadFile(str);
				}
			}
			// Every finished table, the word list included, raises the counter. When it reaches
			// the number of configured names the loader is released, so the asset reads above must
			// come first.
			TableManager.Get().m_LoadOKCount ++;	
			if(TableManager.Get().m_LoadOKCount >= TableManager.Get().g_TableCfg.Count)
			{
				TableManager.Get().Clear();
			}
			return true;
		}
		
		public int GetIniCount()
		{
			return m_File.Count;		
		}
		
		/// <summary>
		/// A missing section logs a warning and yields "0". A missing key inside an existing
		/// section yields an empty string from TableData.
		/// </summary>
		public string GetIniData(string key1,string key2) 
		{
			string temp = "0";
			TableData tabledata;
			m_File.TryGetValue(key1,out tabledata);
			if(null != tabledata)
			{
				temp = tabledata[key2];
			}
			else
			{
			Debug.LogWarning(m_Name+" key1:"+key1 +" doesn't exist");
				
			}
			return temp;
		}
		

        public void AddData(string key, TableData data)
        {
            if (!m_File.ContainsKey(key))
            {
                m_File.Add(key,data);
            }
        }

        public void SetData(string key, TableData data)
        {
            if (m_File.ContainsKey(key))
            {
                m_File[key] = data;
            }
        }

        /// <summary>
        /// Overwrites the file with each section as a "[key]" line followed by its text with every
        /// '\n' removed, leaving only '\r' between its lines. The whole output is then lowercased.
        /// </summary>
        public void WriteToFile(string path)
        {
            string output = string.Empty;
            {
                foreach(KeyValuePair<string, TableData> kv in m_File)
                {
                    output += "[" + kv.Key + "]\n" + kv.Value.m_String.Replace("\n", string.Empty) + "\n";
                }
                StreamWriter sw = new StreamWriter(path, false);
                sw.Write(output.ToLower());
                sw.Close();
              }
        }
	}
	
	/// <summary>
	/// Holds one section. m_String is the raw text after "]". m_Indexs[0] counts the characters
	/// before the first '\n', and each later entry counts the characters of the next line, '\r'
	/// included. For "\r\na=1\r\nbc=2\r\n" the entries are [1,4].
	/// </summary>
	public class TableData
	{
		int m_Count;
		int m_CurID;
		
		public short[] m_Indexs;
		
		public string m_String;
		
		public TableData(int count, string str)
		{
			m_Count = count;
			m_Indexs = new short[m_Count];
			
			m_String = str;
		}
		
		public void AddData(short index)
		{
			if(m_CurID < m_Count)
			  m_Indexs[m_CurID++] = index;	
		}
		
		/// <summary>
		/// startpos tracks where line i begins. A line matches when it starts with aKey followed
		/// directly by '=', so "b" does not match "bc=". For key "bc" on "\r\na=1\r\nbc=2\r\n" with
		/// entries [1,4]: index 2 fails, startpos becomes 3, index 7 matches, and as the last line
		/// Substring(10) gives "2\r\n", which is trimmed to "2".
		/// </summary>
		public string Get_StrValue_ForKey(string aKey)
		{
			string s = string.Empty;
			
			int startpos = 1;
			for(int i=0; i<m_Count; i++)
			{
				bool bFind = false;
				int j = 0;
				for(j=0; j<aKey.Length; j++)
				{
					if(m_String[startpos + m_Indexs[i] + j] != aKey[j])
						break;
				}
				if(j == aKey.Length && m_String[startpos + m_Indexs[i] + j] == '=')
					bFind = true;
				
				if(bFind)
				{
					// For lines other than the last, the length is the next entry (this line's
					// length) minus the key length, which covers the value, '\r' and '\n'. For
					// example, "a=1\r" has entry 4, so 4-1 = 3 gives "1\r\n".
					if(i == m_Count - 1)
						s = m_String.Substring(startpos + m_Indexs[i] + j + 1);
					else
						s = m_String.Substring(startpos + m_Indexs[i] + j + 1, m_Indexs[i+1] - j);
					
					
					if(s.EndsWith("\r\n") == true)
						s = s.Substring(0, s.Length - 2);
					
					if(s.EndsWith("\r") == true
						|| s.EndsWith("\n") == true)
						s = s.Substring(0, s.Length - 1);
					
					// A present key with an empty value reads as "0", while a key that is never
					// found leaves s empty.
					if(s == string.Empty)
						s = "0";
					break;
				}
				
				startpos += (m_Indexs[i] + 1);
			}
			
			return s;
		}
		
		public int Get_DataCount()
		{
			return m_Count;
		}
		
		public string this[string key]
		{
			get{return Get_StrValue_ForKey(key);}		
		}
	}

public class Table_Info
{
    public string m_Name = string.Empty;
    public string m_PathName = string.Empty;
    public Table_Info(string Name, string path)
    { 
        m_Name = Name;
        m_PathName = path;
    }
}
	
	/// <summary>
	/// Singleton reached through Get. Table.TickLoad raises m_LoadOKCount, and both InitOK and the
	/// bundle release compare it with g_TableCfg.Count.
	/// </summary>
	public class TableManager
	{
		public ArrayList m_TableList;
		public static TableManager m_sTableMgr = null;
		
		public List<string> g_TableCfg;
        public int m_LoadOKCount = 0;   //用来记录已加载的table个数

		public TableManager()
		{
			m_TableList = new ArrayList();
			g_TableCfg = new List<string>();	
		}
		
		/// <summary>
		/// Each name is registered and then loaded through GetTableFrom, so a table that never
		/// completes keeps InitOK false.
		/// </summary>
		public void Init()
		{
            g_TableCfg.Add("abuse");
            g_TableCfg.Add("item_main");
            g_TableCfg.Add("equipbase");
            g_TableCfg.Add("equipupgrade");
            g_TableCfg.Add("equipdefault");
            g_TableCfg.Add("buff");
            g_TableCfg.Add("credits_shop");
			g_TableCfg.Add("shopdongtai");
            g_TableCfg.Add("vip");
            g_TableCfg.Add("map_name");
            g_TableCfg.Add("globalconf");
            g_TableCfg.Add("task_main");
            g_TableCfg.Add("loop_task_award");
            g_TableCfg.Add("npc_main");
            g_TableCfg.Add("dictionary");
            g_TableCfg.Add("clientscript");
            g_TableCfg.Add("npctalk");
            g_TableCfg.Add("skilltree");
            g_TableCfg.Add("skill_main");
            g_TableCfg.Add("tips");
            g_TableCfg.Add("firstname");
            g_TableCfg.Add("nanname");
            g_TableCfg.Add("nvname");
            g_TableCfg.Add("general_main");
            g_TableCfg.Add("newplayer");
            g_TableCfg.Add("equiprefine");
            g_TableCfg.Add("peiyangxiaoguo");
            g_TableCfg.Add("diedrelive");
            g_TableCfg.Add("supply");
            g_TableCfg.Add("prizetimes");
            g_TableCfg.Add("stages");
            g_TableCfg.Add("cycleprize");
            g_TableCfg.Add("mapgrade");
            g_TableCfg.Add("skill_effect");
            g_TableCfg.Add("pay_pp");
            g_TableCfg.Add("pay_app");
            g_TableCfg.Add("pay_91");
            g_TableCfg.Add("general_potential");
            g_TableCfg.Add("maopao");
            g_TableCfg.Add("total_pay");
            g_TableCfg.Add("tiangong");
            g_TableCfg.Add("yuanqipaihang");
            g_TableCfg.Add("affiche");
            g_TableCfg.Add("fubentongguan");
            g_TableCfg.Add("general_type_name");
            g_TableCfg.Add("skip");
            g_TableCfg.Add("yuanbaorefine");
            g_TableCfg.Add("pay_quyou");
			g_TableCfg.Add("zhuiqiu");
			g_TableCfg.Add("vipupgradecost");
			g_TableCfg.Add("charactorleveltopoints");
			g_TableCfg.Add("equipleveltopoint");
			g_TableCfg.Add("pointstolevel");
			g_TableCfg.Add("specialbounds");
			g_TableCfg.Add("difucost");
			g_TableCfg.Add("teamworkmapid");
			g_TableCfg.Add("teamworkoutput");
			g_TableCfg.Add("shengjiefangxiang");
			g_TableCfg.Add("fabaoupgrade");
			g_TableCfg.Add("wing_main");
			g_TableCfg.Add("wing_upgrade");
			g_TableCfg.Add("accumulateaward");
			g_TableCfg.Add("aimaward");
			g_TableCfg.Add("paracombin");
			g_TableCfg.Add("paracombindata");
			g_TableCfg.Add("nextfunction");
			g_TableCfg.Add("fabaocombinitem");
			g_TableCfg.Add("loop_task_require_num");
			g_TableCfg.Add("teamintroduction");
			// read first inside a furnace message, in the frame the table would start loading
			g_TableCfg.Add("bagualu");
			// read inside the player's main data (its mounts), in the frame the table would start loading
			g_TableCfg.Add("ride");
			// read first inside the boss tower's list and the cultivation board's Start
			g_TableCfg.Add("bosstower");
			g_TableCfg.Add("cultivateinfo");
			foreach(string temp in g_TableCfg)
			{
				GetTableFrom(temp);
			}
						
		}
		
		/// <summary>
		/// Requires at least one completed load, so an empty list never reports ready.
		/// </summary>
		public bool InitOK()
		{
			if(m_LoadOKCount > 0 && m_LoadOKCount >= g_TableCfg.Count)
				return true;
			return false;
		}
		
		/// <summary>
		/// Searches the list by name. An unknown name creates a Table and starts its load at once,
		/// so m_File may still be empty when it is returned.
		/// </summary>
		public Table GetTableFrom(string  Name)
		{
			for(int i=0; i<m_TableList.Count; i++)
			{
				if((m_TableList[i] as Table).GetName() == Name)
				{
					return m_TableList[i] as Table;
				}
			}
			Table tempTable = new Table();
			tempTable.SetName(Name);
			tempTable.LoadFrom();
			
			m_TableList.Add(tempTable);
			
			return tempTable;	
		}
		
		public static TableManager Get()
		{
			if(m_sTableMgr == null)	
				m_sTableMgr = new TableManager();
			return m_sTableMgr;
		}
		
		/// <summary>
		/// Splits the text on '['. In each fragment, the text up to the first ']' is the section
		/// name and the rest is its body. A fragment without ']', such as the empty text before the
		/// first '[', is skipped, and a repeated name keeps its first body. For example,
		/// "[1]\r\nhp=5\r\n[2]\r\nhp=7" gives sections "1" and "2".
		/// </summary>
		public static Dictionary<string , TableData>ReadFile(string TempString)
		{
		    Dictionary<string, TableData> tempfile = new Dictionary<string, TableData>();        
			
			string optionname = string.Empty;
		    string[] AllFile = TempString.Split(new char[] { '[' });
			for (int j = 0; j < AllFile.Length; j++)
			{
                 int curoptionindex = AllFile[j].IndexOf("]");
				if (curoptionindex != -1)
                	{
						    optionname = AllFile[j].Substring(0, curoptionindex);
						    
						    string tempoption =  AllFile[j].Substring(curoptionindex + 1);
						    TableData tempdata = GetTableData(tempoption);
						    if (tempfile.ContainsKey(optionname))
						         continue;
						    tempfile.Add(optionname, tempdata);
						    
						}
				}
			return tempfile;

		}
		
		/// <summary>
		/// After this, a pending Table.TickLoad returns at once, and the next LoadFrom builds a new
		/// loader.
		/// </summary>
		public void Clear()
		{
			Table.m_ResFile.ClearImmediately(false);
			Table.m_ResFile = null;
		}
		
		/// <summary>
		/// num counts the non-empty pieces between '\r' and '\n' and sizes m_Indexs. The loop
		/// records each '\n' offset in the remaining text while text follows it, so
		/// "\r\na=1\r\nbc=2\r\n" records 1 and then 4, and stops at the final '\n'.
		/// </summary>
		public static TableData GetTableData(string tempoption)
		{
			string[] temp = tempoption.Split(new char[] { '\r', '\n' });
            int num = 0;

            for (int j = 0; j < temp.Length; j++)
            {
                if (temp[j] != string.Empty)
                    num++;
            }
			TableData tempdata = new TableData(num, tempoption);
            while (true)
            {

                int curindex = tempoption.IndexOf("\n");

                tempoption = tempoption.Substring(curindex + 1, tempoption.Length - curindex - 1);
                if (curindex != -1 && tempoption.Length > 0)
                {
				   tempdata.AddData((short)curindex);
                }
                else
                   break;
			}
			return tempdata;
		}
	}

public abstract class TimerEvent
{
    public abstract void Excute();
    public abstract void EndExcute();
}

/// <summary>
/// Constructing a timer adds it to TimerManager, which ticks it until Destroy marks it dead. Stop
/// only pauses it.
/// </summary>
public class ETimer
{
    public float m_StartTime;
    public float m_TotalTime;
    public float m_LastTime;
    public TimerEvent m_Event = null;
    public bool m_IsDead = false;
    public bool m_IsStop = true;
    public bool m_bOnce = false;
    public ETimer() {  TimerManager.Get().Add(this); }
    /// <summary>
    /// Only a stopped, live timer starts. This form clears the event, so the timer is used by
    /// polling TimePass.
    /// </summary>
    public void Start()
    {
		if (m_IsDead)
			return;
		if (!m_IsStop)
			return;
			
	    m_IsStop = false;
	    m_StartTime = m_LastTime = Time.time;
	    m_Event = null;
    }
    public void Start(TimerEvent TEvent,float TtTime)
    {
        if (m_IsDead)
            return;
        if (!m_IsStop)
            return;
        m_IsStop = false;
        m_StartTime = m_LastTime = Time.time;
        m_Event = TEvent;
        m_TotalTime = TtTime;
    }

    public void Stop()
    {
        m_IsStop = true;
    }

    /// <summary>
    /// With m_bOnce false, Excute runs on every tick without end. With it true, after m_TotalTime
    /// seconds EndExcute runs once and the timer is destroyed.
    /// </summary>
    public void Tick()
    {
        if (m_IsStop || m_IsDead)
            return;
        m_LastTime = Time.time;
        if (m_Event != null)
        {
            m_Event.Excute();
            if (m_LastTime - m_StartTime >= m_TotalTime && m_bOnce == true)
            {
                m_StartTime = m_LastTime = Time.time;
                m_Event.EndExcute();
                Destroy();
            }
        }

    }
    /// <summary>
    /// m_LastTime moves only in Tick, so elapsed time is measured at the last manager tick. A true
    /// result restarts the window, so TimePass(1) fires about once per second.
    /// </summary>
    public bool TimePass(float TimeTime)
    {
        if (m_LastTime - m_StartTime >= TimeTime)
        {
            m_StartTime = m_LastTime = Time.time;
            return true;
        }
        return false;
    }
    public void Destroy()
    {
        m_IsDead = true;
    }

    /// <summary>
    /// Unlike the other Start forms, this one also restarts a running timer and sets m_bOnce.
    /// </summary>
    public void Start(TimerEvent TEvent, float TtTime,bool once)
    {
        if (m_IsDead)
            return;
        if (m_IsStop)
        {
            m_IsStop = false;
        }
        m_StartTime = m_LastTime = Time.time;
        m_Event = TEvent;
        m_TotalTime = TtTime;
        m_bOnce = once;
    }
    public void Reset()
    {
        if (!m_IsDead)
        {
            m_IsStop = false;
            m_StartTime = m_LastTime = Time.time;
        }
    }
}

public class TimerManager {

    public ArrayList m_TimerList = new ArrayList();
    public static TimerManager m_sTimerManager = null;
    public static TimerManager Get()
    {
        if (m_sTimerManager == null)
            m_sTimerManager = new TimerManager();
        return m_sTimerManager;
    }
    public void Init() { }
    /// <summary>
    /// i-- after RemoveAt keeps the next timer from being skipped. Count is reread each pass, so
    /// timers added during a tick are ticked in the same pass.
    /// </summary>
    public void Tick()
    {
        for (int i = 0; i < m_TimerList.Count; i++)
        {
            (m_TimerList[i] as ETimer).Tick();
            if ((m_TimerList[i] as ETimer).m_IsDead == true)
            {
                m_TimerList.RemoveAt(i);
                i--;
            }
        }
    }
    public int GetTimerNum()
    {
        if (m_TimerList != null)
            return m_TimerList.Count;
        return 0;
    }
    public void Add(ETimer T)
    {
        m_TimerList.Add(T);
    }

    /// <summary>
    /// Removes the timer without marking it dead, so nothing ticks it any more.
    /// </summary>
    public void Del(ETimer T)
    {
        m_TimerList.Remove(T);
    }

    public void Clear()
    {
		m_TimerList.Clear();
    }
   
	public class DefaultTimeEvent:TimerEvent{
		private ExcuteFunc m_EndFunc;
		private ExcuteFunc m_ExcuteFunc;
		public DefaultTimeEvent(ExcuteFunc EdFc,ExcuteFunc ExFc){
			m_EndFunc=EdFc;
			m_ExcuteFunc=ExFc;
		}
		public override void Excute()
		{
			if(m_ExcuteFunc!=null)
			{
				m_ExcuteFunc();
			}	
		}

		public override void EndExcute()
		{
			if(m_EndFunc!=null)
			{
				m_EndFunc();
			}	
		}
		
	}
	
	public ETimer AddTimer(TimerEvent cb,float time,bool once)
	{
		ETimer timer=new ETimer();
		timer.Start(cb,time,once);
		
		return timer;
	}
	
	/// <summary>
	/// Always one-shot: excf runs each tick for time seconds, then endf runs once.
	/// </summary>
	public ETimer AddTimer(ExcuteFunc endf,ExcuteFunc excf,float time)
	{
		DefaultTimeEvent e=new DefaultTimeEvent(endf,excf);
		return AddTimer(e,time,true);
	}
	
		public ETimer AddTimer(ExcuteFunc endf,ExcuteFunc excf,float time,bool once)
	{
		DefaultTimeEvent e=new DefaultTimeEvent(endf,excf);
		return AddTimer(e,time,once);
	}
}

/*
 * Holds a parsed version list both as an ordered list, used for saving, and as a dictionary keyed
 * by file name, used for lookups.
 */
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UpdateFile
{
	public ArrayList m_FileList;// FileNode
	public IDictionary< string, FileNode > m_Dic;
	
	public UpdateFile()
	{
		m_FileList = new ArrayList();
		m_Dic = new Dictionary< string, FileNode >();
	}	
	
	public bool IsContain( string S )
	{
		return m_Dic.ContainsKey( S );
	}
	
	public void LoadFile( string FileName )
	{
		StreamReader sr = new StreamReader(FileName);
		string fileData = sr.ReadToEnd();
		sr.Close();
		
		LoadString(fileData);
	}
	
	public void LoadString(string S)
	{
		int Length = S.Length;
		int Count = 0;
		
		while( Count < Length )
		{
			// Create returns the index of the closing bracket, which the else branch then steps
			// past on the next pass.
			if( S[Count] == '[' )
			{
				FileNode theNode = new FileNode();
				
				Count = theNode.Create( S, Count, Length );
				
				m_FileList.Add( theNode );
				// Dictionary.Add throws ArgumentException if two entries share a name.
				m_Dic.Add( theNode.m_Name, theNode );
			}
			else
				Count++;
		}
	}
	
	public void SaveFile( string FileName )
	{
		string saveStr = string.Empty;
		
		for(int i=0;i<m_FileList.Count;i++)
		{
			saveStr += (m_FileList[ i ] as FileNode).GetSaveStr();
		}
		
		StreamWriter sw = new StreamWriter(FileName);
		sw.Write( saveStr );
		sw.Close();
	}
}

/*
 * Parses one bracketed entry of the form [id:name:version] from a version list and writes it back
 * in the same form.
 */
using System;

public class FileNode
{
	public string m_IDStr = string.Empty;
	public string m_Name = string.Empty;
	public string m_Version = string.Empty;
	public int m_iVersion = 0;
	
	public FileNode() 
	{
	}
	
	/// <summary>
	/// Returns the index of the closing bracket, or MaxIndex if none is found, so the caller
	/// resumes scanning there; for [7:ui/a:12] it yields ID 7, name ui/a and version 12.
	/// </summary>
	public int Create( string S, int Index, int MaxIndex )
	{
		string theTemp = string.Empty;
		if( S[Index] == '[' )
			Index++;
		
		while( S[Index] != ']' )
		{
			theTemp += S[Index].ToString();
			if( ++Index >= MaxIndex )
				break;
		}
		
		bool isIDFill = false;
		bool isNameFill = false;
		bool isVersionFill = false;
		// Colons split the three fields, and any text after a third colon is dropped.
		for(int i=0;i<theTemp.Length;i++)
		{
			if( !isIDFill )
			{
				if( theTemp[i] != ':' )
					m_IDStr += theTemp[i].ToString();
				else
					isIDFill = true;
			}
			else if( !isNameFill )
			{
				if( theTemp[i] != ':' )
					m_Name += theTemp[i].ToString();
				else
					isNameFill = true;
			}
			else if( !isVersionFill )
			{
				if( theTemp[i] != ':' )
					m_Version += theTemp[i].ToString();
				else
					isVersionFill = true;	
			}
		}
		
		// Convert.ToInt32 throws FormatException on a non-numeric version, while an empty version
		// leaves m_iVersion at 0.
		if( m_Version != string.Empty )
			m_iVersion = Convert.ToInt32( m_Version );
		
		return Index;
	}
	
	public string GetSaveStr()
	{
		return "[" + m_IDStr + ":" + m_Name + ":" + m_Version.ToString() + "]\r\n";
	}
}

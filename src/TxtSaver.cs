/*
 * Writes text files line by line, either as whole strings through Write(string) or as records
 * built with the Add overloads and written out by Write(). The Add overloads join values with
 * semicolons. OpenStream must run before any write, and Close releases the writer and the file.
 */
using UnityEngine;
using System;
using System.IO;

public class TxtSaver
{
	FileStream		file_stream		= null;
	StreamWriter 	stream_writer	= null;
	String 			strWrite		= String.Empty;

	public TxtSaver() { }

	public void Close()
	{
		strWrite = String.Empty;
		
		if( stream_writer != null ) 
		{
			stream_writer.Close();	stream_writer = null ;
		}
		if( file_stream != null ) 
		{
			file_stream.Close();	file_stream= null ;
		}
	}
    
    public void DeleteFile(string strFile)
    {
        // The Unity .meta file beside the target is removed as well.
        string strMeta = strFile + ".meta";

        FileInfo MetaInfo = new FileInfo(strMeta);
        if (MetaInfo.Exists == true)
        {
            MetaInfo.Delete();
        }
        FileInfo file_info = new FileInfo(strFile);
        if (file_info.Exists == true)
        {
            file_info.Delete();
        }
    }

	public bool OpenStream( String strFile )
	{
		// OpenOrCreate does not truncate and writing starts at offset 0, so a shorter new text
		// leaves the old file's tail in place; this is why callers delete the file first.
		file_stream = new FileStream( strFile , FileMode.OpenOrCreate , FileAccess.Write );
		stream_writer = new StreamWriter( file_stream , System.Text.Encoding.Default );
		stream_writer.BaseStream.Seek(0, SeekOrigin.Begin);
		strWrite = String.Empty;
		return true;
	}	

    public void Write(String str)
    {
        stream_writer.WriteLine(str);
    }
	public void AddData( int nValue )
	{
		// No separator is added: Add(1) then AddData(2) builds "12".
		strWrite += nValue.ToString();
	}

	public void Add( int nValue )
	{
		// The separator goes only between values: Add(3), Add(4.5f) and Write() write "3;4.5"
		// under a culture that uses a dot as the decimal point.
		if( strWrite.Length > 0 ) strWrite += ";";
		strWrite += nValue.ToString();
	}
	public void Add( float fValue )
	{
		if( strWrite.Length > 0 ) strWrite += ";";
		strWrite += fValue.ToString();
	}
	public void Add( String str )
	{
		if( strWrite.Length > 0 ) strWrite += ";";
		strWrite += str;
	}
	public void Add( Vector3 vPos )
	{
		if( strWrite.Length > 0 ) strWrite += ";";
		
		strWrite += vPos.x.ToString();
		strWrite += ";";
		strWrite += vPos.y.ToString();
		strWrite += ";";
		strWrite += vPos.z.ToString();
	}	
	public void Add( Vector2 vPos )
	{
		if( strWrite.Length > 0 ) strWrite += ";";
		
		strWrite += vPos.x.ToString();
		strWrite += ";";
		strWrite += vPos.y.ToString();
	}
	public void Write()
	{
        // Clearing after the write starts the next record empty, so its first Add adds no leading
        // separator.
        stream_writer.WriteLine(strWrite); strWrite = String.Empty;
	}
}

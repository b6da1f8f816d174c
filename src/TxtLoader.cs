/*
 * Reads a semicolon-separated text table line by line, either from a TextAsset loaded with
 * ObjLoader or from the .txt file under Application.dataPath/Resources opened as a file stream.
 * Open and ReadLine use the asset whenever the application is playing. OpenFastChange,
 * ReadLineFastChange and ReadString use it only in a played build and read the disk file in the
 * editor. An open method must be paired with read calls that use the same test, so they read the
 * reader that was opened; Close releases whichever readers exist.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
 
public class TxtLoader
{
	TextAsset		txt_asset			= null;
	StringReader	string_reader		= null;
	
	String 			strRead;
	FileStream		file_stream			= null;
	StreamReader	stream_reader		= null;

	/// <summary>
	/// Every line is split on this; "a;b;;c" gives four fields, one of them empty.
	/// </summary>
	char []			fSep				= {';'};

	public TxtLoader() { }

	public void Close()
	{
		if( stream_reader != null )
		{
			stream_reader.Close();	stream_reader = null ;
		}
		if( file_stream != null )
		{
			file_stream.Close();	file_stream= null;
		}
        if( string_reader != null )
        {
            string_reader.Close();
            string_reader = null;
        }
		if( txt_asset != null )
		{
            txt_asset = null;
		}
	}
	/// <summary>
	/// strFile has no extension: it is a resource name in play mode, otherwise the path part before
	/// .txt.
	/// </summary>
	public bool Open( String strFile )
	{
		if( Application.isPlaying ) return OpenPlay( strFile );
		return OpenStream( Application.dataPath + "/Resources/" + strFile + ".txt" );
	}
	public bool OpenFastChange( String strFile )
	{
		if( Application.isPlaying && !Application.isEditor ) return OpenPlay(  strFile );
		return OpenStream( Application.dataPath + "/Resources/" + strFile + ".txt" );
	}
	public String ReadString()
	{
		// Uses the same test as the FastChange methods, so it pairs with OpenFastChange.
		if( Application.isPlaying && !Application.isEditor ) return string_reader.ReadLine();
		return stream_reader.ReadLine();
	}
	public int ReadLine( ref List<string> list )
	{
		if( Application.isPlaying ) return ReadLinePlay( ref list );		
		return ReadStreamLine( ref list );
	}
	public int ReadLineFastChange( ref List<string> list )
	{
		if( Application.isPlaying && !Application.isEditor ) return ReadLinePlay( ref list );
		return ReadStreamLine( ref list );
	}
	public bool OpenPlay( String strFile )
	{
		txt_asset = ObjLoader.LoadResource( strFile ) as TextAsset;

		if( txt_asset == null ) 
        {
            Debug.LogWarning(strFile);
            Debug.Log(" TxtLoader txt_asset == null  " + strFile);
            return false; 
        }

        Debug.Log("succ " + strFile + " =====================");

		string_reader = new StringReader( txt_asset.text );
		if( string_reader == null) return false;
		return true;
	}
	/// <summary>
	/// Returns 0 only at end of input; an empty line still yields one empty field, so it returns 1.
	/// The list is cleared first, so it holds only the current line.
	/// </summary>
	public int ReadLinePlay( ref List<string> list )
	{
		list.Clear();
		
		strRead = string_reader.ReadLine();
		if( strRead == null ) return 0;

		foreach( string as_string in strRead.Split( fSep ) )
		{
			list.Add( as_string );
		}
		return list.Count;
	}
	public bool OpenStream( String strFile )
	{
		FileInfo	file_info = new FileInfo(strFile);
		// A missing file returns false with nothing opened.
		if(file_info.Exists == false ) return false;
		
		file_stream 		= new FileStream( strFile, FileMode.Open, FileAccess.Read );
		stream_reader 		= new StreamReader( file_stream , System.Text.Encoding.Default  );
		
		return true;
	}
	public int ReadStreamLine( ref List<string> list )
	{
		
		list.Clear();
		
		strRead = stream_reader.ReadLine();
		if( strRead == null ) return 0;

		foreach( string as_string in strRead.Split( fSep ) )
		{
			list.Add( as_string );
		}
		return list.Count;
	}
}

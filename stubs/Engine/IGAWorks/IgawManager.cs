// Stand-in for IgawManager, the IGAWorks analytics / local push / notice plugin singleton: it records each call.
using System.Collections.Generic;

public class IgawManager
{
	public static readonly IgawManager Instance = new IgawManager();

	/// <summary>
	/// Every call, in order, as "Name arg,arg".
	/// </summary>
	public List<string> m_Calls = new List<string>();

	public void FirsttimeExperience(string _name)
	{
		m_Calls.Add("FirsttimeExperience " + _name);
	}

	public void SetClientPush(int _seconds, string _message, int _id, bool _isBigText)
	{
		m_Calls.Add("SetClientPush " + _seconds + "," + _message + "," + _id + "," + _isBigText);
	}

	public void CancleClientPush(int _id)
	{
		m_Calls.Add("CancleClientPush " + _id);
	}

	/// <summary>
	/// There is no notice page to open.
	/// </summary>
	public void OpenNotice()
	{
		m_Calls.Add("OpenNotice");
	}

	public void SetUserID(string _userId)
	{
		m_Calls.Add("SetUserID " + _userId);
	}

	public void Buying(string _productId)
	{
		m_Calls.Add("Buying " + _productId);
	}
}

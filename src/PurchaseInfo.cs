/*
 * Parses a colon-separated purchase result into named fields and formats them back into one log
 * line, alongside two plain data records.
 */
using UnityEngine;
using System;

public class FB_User {
	public string mId;
	public string mName;
}

public class GvGift {
	public int mValue;
	public int mSequence;
	public string mName;
}

public class PurchaseInfo {
	public string mItemId;
	public string mOrderId;
	public string mPurchaseTime;
	public string mToken;
	public string mSignature;
	public string mPayload;
	public string mState;
	
	public PurchaseInfo(string strRet)
	{
		// Fields are positional; missing trailing parts leave their fields null, e.g. "a:b" sets
		// only mItemId and mOrderId.
		string[] strArray = strRet.Split(':');
		int nLen = strArray.Length;
		if ( nLen > 0 ) mItemId = strArray[0];
		if ( nLen > 1 ) mOrderId = strArray[1];
		if ( nLen > 2 ) mPurchaseTime = strArray[2];
		if ( nLen > 3 ) mToken = strArray[3];
		if ( nLen > 4 ) mSignature = strArray[4];
		if ( nLen > 5 ) mPayload = strArray[5];
		if ( nLen > 6 ) mState = strArray[6];
	}
	
	public string GetLog()
	{
		// Null fields print as empty text, since string concatenation treats null as empty.
		string strRet = "PurchaseInfo ItemId:" + mItemId + " OrderId:" + mOrderId + " Time:" + mPurchaseTime + " Token:" + mToken + " Sign:" + mSignature + " Payload:" + mPayload + " State:" + mState;
		return strRet;
	}
}

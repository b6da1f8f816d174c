/*
 * Sends protocol 191 with the current user's index and a payment log record. The caller fills
 * cLogPayment after construction and before Send. When logging is on, every record field is
 * printed.
 */
using UnityEngine;

public class PK_CM_LOG_PAYMENT : PACKET 
{
	public CUserIndex			cUserIdx;			//User 고유 Index
	public CLog_LspPayment	cLogPayment;		//결제 Log

	public PK_CM_LOG_PAYMENT()
	{
		ptcl = 191;
		
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
		// Created here so callers can fill its fields in place without allocating a record.
		cLogPayment = new CLog_LspPayment();
	}
	
	public override void Send()
	{
		Initialize_REQ();
		
		SetData(ref cUserIdx);
		// The whole record is written with one SetData call, after the user index.
		SetData( ref cLogPayment);

		if( Util.IsLoging == true )
		{
			Util.Log("PK_CM_LOG_PAYMENT :: " + "\n cLogPayment.iUkey = " +cLogPayment.iUkey  + "\n cLogPayment.byMarket_Type = " +cLogPayment.byMarket_Type 
			         + "\n cLogPayment.sCurrency_Num = " +	cLogPayment.sCurrency_Num + "\n cLogPayment.pTransationCode = " +cLogPayment.pTransationCode  + "\n cLogPayment.iItemID = " +cLogPayment.iItemID 
			         + "\n cLogPayment.iItemCount = " +cLogPayment.iItemCount  + "\n cLogPayment.fAmount = " +cLogPayment.fAmount  + "\n cLogPayment.tchPhone_Number = " +	cLogPayment.tchPhone_Number
			         + "\n cLogPayment.tchPhone_Model = " +cLogPayment.tchPhone_Model  + "\n cLogPayment.tchApp_Ver = " +cLogPayment.tchApp_Ver);
		}
		Release_REQ(ref NetMgr.m_pServer);
	}
}

/*
 * Downloads the asset bundle list, then each listed bundle in turn, and stores the results in
 * BundleMgr.mBundles. CheckPatch must come first: it saves the base URL, fills bundle slots from
 * name=version lines, and reports the outcome through its callback. StartPatch then walks the
 * slots in BundleType order. _NextPatch starts one cached-or-downloaded request at a time, and
 * Update polls it every frame. Update reports progress, stores the finished bundle and moves on,
 * or ends the run with failure on the first error.
 */
using UnityEngine;
using System.Collections;

public class PatchLoader : MonoBehaviour
{
	public static PatchLoader	ins;
	
	public	delegate	void OnCheckPatch(bool bRet);
	public	delegate	void OnPatchStart(string strFile);
	public	delegate	void OnPatching(float fRate);
	public	delegate	void OnPatchEnd(bool bSuccess);
	
	string				mUrlPath;
	OnCheckPatch		mOnCheckPatch;
	
	bool				mPatching;
	OnPatchStart		mOnPatchStart;
	OnPatching			mOnPatching;
	OnPatchEnd			mOnPatchEnd;
	
	BundleType mCurBundle = BundleType.Invalid;
	
	
	/// <summary>
	/// The constructor sets the static instance, so the most recently created component becomes
	/// ins.
	/// </summary>
	public PatchLoader()
	{
		ins = this;
	}
	
	void Start()
	{
		// NGUI에서 강제로 셋팅하는 값이 있기 때문에 시작에서 셋팅 변경
		Caching.maximumAvailableDiskSpace = 300 * 1024 * 1024;
		
	}
	
	//파일 체크 패치 하기
	public	void	CheckPatch(string strUrlPath, string strInfoName, OnCheckPatch pCallback)
	{
		if (Util.IsLoging)
			Util.Log("$$$ PatchLoader.CheckPatch URL  :  " + strUrlPath + strInfoName);
		mUrlPath = strUrlPath;
		mOnCheckPatch = pCallback;
		StartCoroutine(_CheckPatch(strInfoName));
	}

	IEnumerator _CheckPatch(string strInfoName)
	{
		// Waits one frame at a time until Unity's cache is usable, because the list request and
		// later cached loads depend on it.
		while( !Caching.ready )
		{
			yield return null;
		}

		WWW www = new WWW(mUrlPath + strInfoName);
		
		yield return www;
		
		if(www.error != null)
		{
			if(mOnCheckPatch != null)
				mOnCheckPatch(false);
		}
		else
		{
			string strText = www.text;
			Util.Log("_CheckPatch strText === \n" + strText);

			if (strText == null || strText.Length == 0)
			{
				if(mOnCheckPatch != null)
					mOnCheckPatch(false);
				yield break;
			}
			
			// Example: "a=3\nb=5\n" is trimmed to "a=3\nb=5" and split on both '=' and newline
			// into a, 3, b, 5. Entries alternate name and version, so the count must equal twice
			// the number of bundle types.
			string[] pSub = strText.TrimEnd('\r', '\n').Split('=', '\n');
			// A wrong entry count reports false and stops reading the list.
			if (pSub.Length != ((int)BundleType.Count * 2))
			{
				if (mOnCheckPatch != null)
					mOnCheckPatch(false);
				yield break;
			}
			
			for(int i=0; i < (int)BundleType.Count; i++)
			{
				string strFile = pSub[i * 2];
				// A name written as "null" leaves that slot unset, and patching then skips that
				// type.
				if(strFile != "null")
				{
					BundleInfo	pInfo = new BundleInfo();
					BundleMgr.mBundles[i] = pInfo;
					pInfo.mFile  		= strFile;
					pInfo.mPatchVer		= int.Parse(pSub[i * 2 + 1]);
				}
			}

			if(mOnCheckPatch != null)
				mOnCheckPatch(true);
		}
	}
	
	//로컬 패치 시작
	public	void	StartPatch(OnPatchStart pStart, OnPatching pIng, OnPatchEnd pEnd)
	{
		mPatching = true;
		mOnPatchStart = pStart;
		mOnPatching = pIng;
		mOnPatchEnd = pEnd;
		
		mCurBundle = BundleType.Invalid;
		_NextPatch();
	}
	
	void _NextPatch()
	{
		// Each call moves mCurBundle one enum value forward. Reaching Count ends the run with
		// success.
		int index = (int)mCurBundle + 1;
		mCurBundle = (BundleType)index;
		
		if(mCurBundle == BundleType.Count)
		{
			_PatchEnd(true);
			return;
		}
			
		BundleInfo	pInfo = BundleMgr.mBundles[index];
		// Empty slots are skipped by recursing straight to the next type, so mOnPatchStart fires
		// only for bundles that are actually requested.
		if(pInfo == null)
		{
			_NextPatch();
		}
		else
		{
			pInfo.mWWW = WWW.LoadFromCacheOrDownload(mUrlPath + pInfo.mFile, pInfo.mPatchVer);
			
 			if(mOnPatchStart != null)
			{
				mOnPatchStart(pInfo.mFile);
			}
			
		}
	}
	
	void	_PatchEnd(bool bRet)
	{
		mPatching = false;		
		if(mOnPatchEnd != null)
			mOnPatchEnd(bRet);
	}
	
	void Update()
	{
		if(mPatching == false)
			return;
		
		// Update relies on the current slot holding a live request. _NextPatch provides one
		// whenever mPatching is still true.
		BundleInfo	pInfo = BundleMgr.mBundles[(int)mCurBundle];
		
		// An error on any bundle ends the whole run with false, and the remaining bundles are not
		// requested.
		if(pInfo.mWWW.error != null)
		{
			_PatchEnd(false);
			return;
		}
		
		if(pInfo.mWWW.isDone)
		{
			if (Util.IsLoging)
				Util.Log("PatchLoader Load Success = " + pInfo.mFile);
				
			// The bundle is stored only after the request finishes, so LoadRes sees each bundle
			// once its download completes.
			pInfo.mBundle = pInfo.mWWW.assetBundle;
			
			_NextPatch();
		}
		else
		{
			if(mOnPatching != null)
			{
				mOnPatching(pInfo.mWWW.progress);
			}
		}
	}
}

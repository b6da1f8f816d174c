/*
 * Holds the loaded asset bundles, one slot per bundle type, which PatchLoader fills. LoadRes
 * searches the slots in type order, skips empty ones, and returns the first bundle that has the
 * named asset, or null.
 */
using UnityEngine;

public class BundleInfo
{
	public WWW			mWWW;
	public string		mFile;
	public int			mPatchVer;	// 패치 모드에서 업데이트할 버전
	public AssetBundle	mBundle;
}

public static class BundleMgr
{
	public	static	BundleInfo[] mBundles = new BundleInfo[(int)BundleType.Count];
	
	
	public static Object LoadRes(string str)
	{
		for(int i=0;i<(int)BundleType.Count;++i)
		{
			if(mBundles[i] != null && mBundles[i].mBundle.Contains(str)==true)
			{
				return mBundles[i].mBundle.Load(str);
			}
		}
		
		return null;
	}
}

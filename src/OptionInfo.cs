/// <summary>
/// Holds sound, vibration and eleven push toggles, and both the constructor and SetDefault switch
/// every one on.
/// </summary>
public class OptionInfo
{
	public bool BgmOn = true;
	public bool EffectSoundOn = true;

	public bool VibOn = true;

	public bool[] _Push = new bool[ 11 ];
	public OptionInfo()
	{
		SetDefault();
	}
	
	public void SetDefault()
	{
		BgmOn = true;
		EffectSoundOn = true;
		VibOn = true;

		for ( int i=0; i<11; i++ )
		{
			_Push[i] = true;
		}
	}
}

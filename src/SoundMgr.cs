/*
 * Loads a fixed set of effect clips in Awake into an array indexed by eSoundEffType, and plays
 * them through one AudioSource added to the same GameObject. Because every effect shares that
 * source, starting one replaces whatever clip is playing, and StopEff stops the current one.
 */
using UnityEngine;

public class SoundMgr : MonoBehaviour
{
    AudioSource effAudioSource;
    /// <summary>
    /// Slots that Awake does not fill stay null.
    /// </summary>
    AudioClip[] EffClips = new AudioClip[(int)eSoundEffType.Max];

    public SoundMgr() { }

    public void Awake()
    {
        effAudioSource = new AudioSource();

        effAudioSource = gameObject.AddComponent("AudioSource") as AudioSource;

        // If a path is missing or the resource is not an AudioClip, the `as` cast leaves that slot
        // null.
        EffClips[(int)eSoundEffType.ProducingEnd ] = ObjLoader.LoadResource("UI_data/5_sound/se_ProducingEnd") as AudioClip;
        EffClips[(int)eSoundEffType.SecretBuying ] = ObjLoader.LoadResource("UI_data/5_sound/se_secret_Buying") as AudioClip;
        EffClips[(int)eSoundEffType.SecretBuyEnd ] = ObjLoader.LoadResource("UI_data/5_sound/se_secret_BuyEnd") as AudioClip;
        EffClips[(int)eSoundEffType.MapSelect] = ObjLoader.LoadResource("3D_data/sound/se_obj_select") as AudioClip;
        EffClips[(int)eSoundEffType.ButtonInput] = ObjLoader.LoadResource("UI_data/5_sound/se_touch") as AudioClip;
        EffClips[(int)eSoundEffType.LevelUp]    = ObjLoader.LoadResource("UI_data/5_sound/se_levelup") as AudioClip;
        EffClips[(int)eSoundEffType.MoneyUp1]   = ObjLoader.LoadResource("3D_data/sound/se_get_money_1") as AudioClip;
        EffClips[(int)eSoundEffType.MoneyUp2]   = ObjLoader.LoadResource("3D_data/sound/se_get_money_2") as AudioClip;


	    effAudioSource.loop = true;
	    // playOnAwake false keeps the source silent until a play method runs, and each play method
	    // sets loop itself.
	    effAudioSource.playOnAwake = false;		
    }
 
    public void StopEff()
    {
	    effAudioSource.Stop();
    }

    public void PlayEff( eSoundEffType _Type )
    {
        // Only starting an effect is gated by the option; an effect already playing keeps going
        // until StopEff is called.
        if( Global.m_Option.EffectSoundOn == false ) return;
    	
        effAudioSource.clip = EffClips[(int)_Type];
	    effAudioSource.loop = false;		
        effAudioSource.Play();
    }

    public void PlayEff_Loop( eSoundEffType _Type )
    {
        if( Global.m_Option.EffectSoundOn == false ) return;
    

        effAudioSource.clip = EffClips[(int)_Type];
	    effAudioSource.loop = true;		        
	    effAudioSource.Play();	
    
    }
}

/*
 * Unity component that attaches one PK_MC_LOAD_GIFT gift record to a GameObject.
 */
using UnityEngine;

public class GiftMono : MonoBehaviour {
    public PK_MC_LOAD_GIFT mGift;
}

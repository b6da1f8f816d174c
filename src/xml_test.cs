using UnityEngine;

/// <summary>
/// Empty MonoBehaviour; it adds no behaviour when attached.
/// </summary>
public class xml_test : MonoBehaviour {

	// Use this for initialization
    void Start()
    {
   
	}
	
	// Update is called once per frame
    void Update()
    {

	}
};

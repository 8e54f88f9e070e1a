using UnityEngine;

public class MessageBox : MonoBehaviour {

    public TextMesh myText;

    public static MessageBox Instance;

	// Use this for initialization
	void Awake () 
    {
        Instance = this;
	}
}

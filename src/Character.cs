/*
 * Each frame pins the shadow's world y to 1 and keeps its x and z.
 */
using UnityEngine;

public class Character : MonoBehaviour 
{
	public GameObject hat, mustache, hair, eyes, legs, skin, shirt,shadow;
	
	void Update () {
		Vector3 shadowPos = shadow.transform.position;
		shadowPos.y = 1;
		shadow.transform.position =  shadowPos;
	}
}

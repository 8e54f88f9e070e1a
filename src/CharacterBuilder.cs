/*
 * Start spawns ten characters. Each is a prefab clone whose seven body-part renderers get a
 * texture drawn at random from the matching array, and it is placed at a random spot on the ground
 * plane. CreateSingleTextureCharacter instead paints a generated 128 by 128 two-tone texture.
 */
using UnityEngine;

public class CharacterBuilder : MonoBehaviour 
{
	public Texture2D[] hat,mustache,hair,eyes,legs,skin,shirt;
	public GameObject characterPrefab;
	
	void Start()
	{
		int numClones = 10;
		for(int i = 0; i < numClones; i++)
		{
			CreateMultiTextureCharacter();
	
		}
	}
	public void CreateSingleTextureCharacter()
	{
		GameObject character = Instantiate(characterPrefab)as GameObject;
		
		// Create texture
		Texture2D texture = new Texture2D(128, 128);
		
		// attach texture to object
		this.renderer.material.mainTexture = texture;
		for (int y = 0; y < texture.height; y++) {
			for (int x = 0; x < texture.width; x++) {
				
				// For example, x=3 and y=1 give 3&1=1, so the pixel is white; x=2 and y=1 give 0,
				// so it is gray.
				if ((x & y) > 0)  
				{
					// white square
					texture.SetPixel(x, y, Color.white);
				} 
				else 
				{
					// gray square
					texture.SetPixel(x, y, Color.gray);
				}
			}
		}
		// Apply uploads the SetPixel changes, which stay invisible without it.
		texture.Apply();
		character.renderer.material.mainTexture = texture ;
	}
	
	
	public void CreateMultiTextureCharacter()
	{
		GameObject character = Instantiate(characterPrefab)as GameObject;
		Character charScript = character.GetComponentInChildren<Character>();
		
		// The int overload of Random.Range excludes its upper bound, so any index from 0 to
		// Length-1 can be drawn; an empty array throws.
		charScript.hat.renderer.material.mainTexture = hat[Random.Range(0,hat.Length)];		
		charScript.mustache.renderer.material.mainTexture = mustache[Random.Range(0,mustache.Length)];
		charScript.hair.renderer.material.mainTexture = hair[Random.Range(0,hair.Length)];
		charScript.eyes.renderer.material.mainTexture = eyes[Random.Range(0,eyes.Length)];
		charScript.legs.renderer.material.mainTexture = legs[Random.Range(0,legs.Length)];
		charScript.skin.renderer.material.mainTexture = skin[Random.Range(0,skin.Length)];
		charScript.shirt.renderer.material.mainTexture = shirt[Random.Range(0,shirt.Length)];
		
		character.transform.position = new Vector3(Random.Range(-10f,10f),1, Random.Range(-10f,10f));
	}
}

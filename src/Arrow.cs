/*
 * Spawns an arrow effect bound to a Target: Fire clones a prefab and registers its Arrow with the
 * target, then Shoot snaps the arrow to that target, parents it there and starts its particles.
 * Detach stops the particles, and SetParticle swaps their material by index.
 */
using UnityEngine;
using System.Collections;
 
public class Arrow : MonoBehaviour
{
	
	public Target myTarget;	
	public float speed;
	public ParticleSystem myParticles;
	public Material loveTextureQ;
	public Material loveTexture1;
	public Material loveTexture2;
	public Material loveTexture3;
	public Material loveTexture4;
	public Material loveTexture5;	
	
	public static void Fire(Target theTarget, GameObject prefab)
	{
		// The prefab must carry an Arrow component, because the GetComponent result is used
		// directly.
		GameObject newObj = Instantiate(prefab) as GameObject;
		Arrow newArrow = newObj.GetComponent<Arrow>();
		theTarget.AddArrow(newArrow);
		newArrow.Shoot(theTarget);

	}
	
	public void Shoot(Target theTarget)
	{
		myTarget = theTarget;
		transform.position = theTarget.transform.position;
		transform.parent = theTarget.transform;
		myParticles.Play(true);	
	}
	
	public IEnumerator Fly()
	{	
		Vector3 direction = myTarget.transform.position - transform.position;
		direction *=10;
		yield return new WaitForSeconds(0f);
	}
	
	public void Detach()
	{
		myParticles.Stop(true);
	}
	
	public void SetParticle(int i)
	{
		Debug.Log("set particle: "+i);
		// Indexes 0 to 5 each choose a material; any other value only logs and keeps the current
		// material.
		if(i==0)
		{
			myParticles.renderer.material=loveTextureQ;
		}
		else
		if(i==1)
		{
			myParticles.renderer.material=loveTexture1;
		}
		else
		if(i==2)
		{
			myParticles.renderer.material=loveTexture2;
		}
		else
		if(i==3)
		{
			myParticles.renderer.material=loveTexture3;
		}
		else
		if(i==4)
		{
			myParticles.renderer.material=loveTexture4;
		}
		else
		if(i==5)
		{
			myParticles.renderer.material=loveTexture5;
		}
	}
}

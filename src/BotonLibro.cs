using UnityEngine;

/// <summary>
/// Each call to VerPistas spawns a new copy of the libro object at the world origin with no
/// rotation.
/// </summary>
public class BotonLibro : MonoBehaviour 
{
	public GameObject libro;
	
	void VerPistas () 
	{
		Instantiate(libro,Vector3.zero, Quaternion.identity);
	}
}

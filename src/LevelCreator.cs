/*
 * Spawns a numberOfRow by numberOfCol grid of cubePrefab at whole x,y positions in Start; the
 * defaults make 30 cubes.
 */
using UnityEngine;


public class LevelCreator : MonoBehaviour
{

	public GameObject cubePrefab;
	public int numberOfRow = 6;
	public int numberOfCol = 5;
	void Start()
	{
	
		
		for (int x=0; x <numberOfRow; x++)
		{
			for (int y=0; y <numberOfCol; y++)
			{
				Instantiate(cubePrefab, new Vector3(x,y,0), Quaternion.identity);
			}
		}

	}
	void Update()
	{
		
	}
}

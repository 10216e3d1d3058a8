using UnityEngine;

/// <summary>
/// Lays the ground tiles of a ploughing level on a grid that starts at this object's position and
/// runs along z. Each tile (enableGrass) shows its grass once the plough passes over it.
/// </summary>
public class creatingPrefab : MonoBehaviour {

	public GameObject tilePrefab;
	public int columns = 8;
	public int rows = 50;
	public float spacing = 1;

	/// <summary>
	/// Tiles made for this level, and tiles revealed so far (enableGrass raises it).
	/// </summary>
	public static int Prefabcount = 0;
	public static int localSpriteCount = 0;

	/// <summary>
	/// Set by enableGrass once the level is ploughed, so SnowParticles stops the snow.
	/// </summary>
	public bool isLevelCompleted = false;

	// Use this for initialization
	void Start () {
		for(int z=0;z<rows;z++)
		{
			for(int x=0;x<columns;x++)
			{
				GameObject tile = (GameObject)Instantiate(tilePrefab);
				tile.transform.position = transform.position + new Vector3(x*spacing, 0, z*spacing);
				tile.SetActive(true);
			}
		}
		Prefabcount = rows*columns;
	}
}

/*
 * Sets the first four UV coordinates of this object's mesh at start, so the quad shows one region
 * of a shared texture chosen by Uvtype.
 */
using UnityEngine;
public enum uvtype
{
	one,
	two,
	three
}
public class uvchange : MonoBehaviour
{
	
	public uvtype Uvtype;
	void Start ()
    {
        // Get the mesh and its vertices
        Mesh mesh = GetComponent<MeshFilter>().mesh;
        Vector3[] vertices = mesh.vertices;
        // The mesh needs at least four vertices or the writes below go out of range; vertices past
        // the fourth keep UV (0,0).
        Vector2[] uvs = new Vector2[vertices.Length];
		// UV array
        uvs[0] = new Vector2(0,1f);
        uvs[1] = new Vector2(1f, 1f);
        uvs[2] = new Vector2(0,0);
		uvs[3] = new Vector2(1, 0);
		// Each case picks a half-width cell: one is the left half of the 0.25 to 0.5 band, two its
		// right half, three the left half of 0 to 0.25.
		if(Uvtype == uvtype.one)
		{
       		uvs[0] = new Vector2(0, 0.5f);
        	uvs[1] = new Vector2(0.5f, 0.5f);
        	uvs[2] = new Vector2(0, 0.25f);
			uvs[3] = new Vector2(0.5f, 0.25f);
		}
		else if(Uvtype == uvtype.two)
		{
			uvs[0] = new Vector2(0.5f, 0.5f);
        	uvs[1] = new Vector2(1, 0.5f);
        	uvs[2] = new Vector2(0.5f, 0.25f);
			uvs[3] = new Vector2(1,0.25f);
		}
		else if(Uvtype == uvtype.three)
		{
        	uvs[0] = new Vector2(0, 0.25f);
        	uvs[1] = new Vector2(0.5f, 0.25f);
        	uvs[2] = new Vector2(0, 0);
			uvs[3] = new Vector2(0.5f, 0);
		}
        mesh.uv = uvs;
    }
}
